/*
 * Lays out a MenuStrip, a CadLinkStatusControl and that control's status label inside one panel,
 * positioning each by hand. The link control goes to the right of the menu when it fits its
 * MinimumContentWidth, and under the menu otherwise. The status label goes beside the menu when
 * the link has zero height and there is enough room; otherwise it goes below, shifted right past
 * any buttons that reach lower. The panel's Height is then set to fit, and _arranging blocks
 * re-entry caused by the link's Layout events.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanbeVio.UiControls
{
    public sealed class CadLinkMenuBar : Panel
    {
        readonly MenuStrip _menu;
        readonly CadLinkStatusControl _link;
        /// <summary>
        /// True while OnLayout is running, so layouts triggered by SetBounds do not start another
        /// pass.
        /// </summary>
        bool _arranging;
        readonly Label _status;

        public CadLinkMenuBar(MenuStrip menu, CadLinkStatusControl link)
        {
            _menu = menu;
            _link = link;
            Margin = Padding.Empty;
            _menu.Dock = _link.Dock = DockStyle.None;
            _menu.AutoSize = _link.AutoSize = false;
            // Adding the label to this panel's Controls below takes it out of its previous parent.
            _status = link.StatusAnzeige;
            _status.AutoEllipsis = true;
            _status.TextAlign = ContentAlignment.MiddleRight;
            Controls.AddRange(new Control[] { _menu, _link, _status });
            // Keeps the label above the link control wherever they overlap.
            _status.BringToFront();
            // Unsubscribed in Dispose.
            _link.Layout += LinkLayoutChanged;
        }
        void LinkLayoutChanged(object sender, LayoutEventArgs e)
        { if (!_arranging) PerformLayout(); }
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Also skips layout calls made before the constructor has assigned the fields.
            if (_arranging || _menu == null || _link == null || _status == null) return;
            _arranging = true;
            try
            {
                Size menuSize = _menu.GetPreferredSize(Size.Empty);
                Size linkSize = _link.GetPreferredSize(Size.Empty);
                int gap = Math.Max(4, Font.Height / 2);
                // For example, a client width of 600, a menu of 400 and a gap of 8 leave 192; if
                // MinimumContentWidth is 250, the link moves under the menu.
                bool underneath = ClientSize.Width - menuSize.Width - gap < _link.MinimumContentWidth;
                // The width is the space available, capped at the preferred width and never below
                // 1.
                int linkWidth = Math.Min(Math.Max(1, ClientSize.Width - (underneath ? 0 : menuSize.Width + gap)), linkSize.Width);
                _link.Width = linkWidth;
                // Asks for the height at the chosen width, so any wrapping within that width is
                // counted.
                Size preferredLink = _link.GetPreferredSize(new Size(linkWidth, 0));
                _menu.SetBounds(0, 0, Math.Min(ClientSize.Width, menuSize.Width), menuSize.Height);
                int statusHeight = _status.Font.Height + _status.Margin.Vertical;
                _status.TextAlign = ContentAlignment.MiddleRight;
                _link.SetBounds(underneath ? 0 : menuSize.Width + gap,
                    underneath ? menuSize.Height : 0, linkWidth, preferredLink.Height);
                // When the link has zero height and at least the scaled 120 remains, the status
                // label shares the menu's row.
                if (preferredLink.Height == 0 && ClientSize.Width - menuSize.Width - gap
                    >= AvaLayout.Scale(120, this))
                {
                    _status.SetBounds(menuSize.Width + gap, 0, ClientSize.Width - menuSize.Width - gap
                        - _status.Margin.Right, Math.Max(menuSize.Height, statusHeight));
                    Height = Math.Max(_status.Bottom, _link.Bottom);
                    return;
                }
                // Uses the lowest image button's bottom in panel coordinates; DefaultIfEmpty gives
                // 0 when there is none, so the menu height wins.
                int linkBottom = preferredLink.Height == 0 ? menuSize.Height : Math.Max(menuSize.Height,
                    _link.Top + _link.Controls.OfType<CadLinkImageButton>().Select(button => button.Bottom).DefaultIfEmpty().Max());
                int left = _status.Margin.Left;
                // Any button that reaches below linkBottom pushes the label's left edge past that
                // button's right side.
                foreach (var button in _link.Controls.OfType<Button>())
                    if (preferredLink.Height > 0 && _link.Top + button.Bottom > linkBottom)
                        left = Math.Max(left, _link.Left + button.Right + button.Margin.Right);
                // With less than the scaled 120 left, the label drops under the whole link control
                // at full width.
                if (ClientSize.Width - left < AvaLayout.Scale(120, this))
                {
                    linkBottom = Math.Max(menuSize.Height, _link.Bottom);
                    left = _status.Margin.Left;
                }
                _status.SetBounds(left, linkBottom, Math.Max(1, ClientSize.Width - left - _status.Margin.Right), statusHeight);
                Height = Math.Max(_status.Bottom, _link.Bottom);
            }
            finally { _arranging = false; }
        }
        protected override void Dispose(bool disposing)
        {
            // Detaches from the link control's Layout event so it stops calling PerformLayout on
            // this panel.
            if (disposing) _link.Layout -= LinkLayoutChanged;
            base.Dispose(disposing);
        }
    }
}
