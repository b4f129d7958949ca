/*
 * Draws all tab headers itself and paints an optional background image behind the client area. The
 * image is either the control's own, sampled from its top-left corner, or shared with the parent,
 * sampled at this control's Location so it lines up with the parent's copy. AbrechnungTabPage
 * reads the image and BackgroundOrigin to keep painting the same picture. Changing the image
 * repaints the control and its pages. Moving a control with a shared image also repaints them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AVAAbrechnung
{
    public class AbrechnungTabControl : TabControl
    {
        private Image? _backgroundImage;
        private bool _sharesParentBackground;

        /// <summary>
        /// This is the image point that maps to client (0,0). For example, a shared control at
        /// (10,40) samples from (10,40), while an own image always starts at (0,0).
        /// </summary>
        internal Point BackgroundOrigin =>
            _sharesParentBackground
                ? Location
                : Point.Empty;

        public AbrechnungTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
            // With UserPaint set, OnPaint draws the tabs. OptimizedDoubleBuffer with
            // AllPaintingInWmPaint renders the background and the tabs into one buffer.
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public void SetBackgroundImage(Image bgImage)
        {
            SetBackgroundImage(bgImage, sharesParentBackground: false);
        }

        internal void SetSharedBackgroundImage(Image bgImage)
        {
            SetBackgroundImage(bgImage, sharesParentBackground: true);
        }

        private void SetBackgroundImage(Image? bgImage, bool sharesParentBackground)
        {
            // The check is by reference, so an equal but distinct Image object still triggers a
            // repaint.
            if (ReferenceEquals(_backgroundImage, bgImage) &&
                _sharesParentBackground == sharesParentBackground)
            {
                return;
            }

            _backgroundImage = bgImage;
            _sharesParentBackground = sharesParentBackground;
            // Passing true also invalidates the child tab pages, which paint slices of this same
            // image.
            Invalidate(true);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            // Only the shared mode depends on Location; an own image is always sampled from (0,0).
            if (_sharesParentBackground)
            {
                Invalidate(true);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (_backgroundImage != null)
            {
                // The source rectangle has the client size, so the image is drawn unscaled at one
                // pixel per pixel.
                e.Graphics.DrawImage(
                    _backgroundImage, 
                    ClientRectangle,
                    new Rectangle(BackgroundOrigin, ClientSize),
                        GraphicsUnit.Pixel);
            }
        }

        public Image? GetBackgroundImage()
        {
            return _backgroundImage;
        }

        /// <summary>
        /// This draws every header in one pass. The selected tab gets a lighter fill and bold text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            // Paint tabs and also draw custom borders
            for (int i = 0; i < TabCount; i++)
            {
                var tabRect = GetTabRect(i);
                var isSelected = i == SelectedIndex;

                // Paint background of tab
                using (var backgroundBrush = new SolidBrush(isSelected ? SystemColors.ControlLight : SystemColors.Control))
                {
                    g.FillRectangle(backgroundBrush, tabRect); ;
                }

                // Draw tab border
                ControlPaint.DrawBorder(g, tabRect, SystemColors.ControlDark, ButtonBorderStyle.Solid);

                // Draw tab text
                var tabText = TabPages[i].Text;
                // The bold font is created per selected tab and disposed in finally. Other tabs
                // use the control's Font, which must not be disposed here.
                var font = isSelected ? new Font(Font, FontStyle.Bold) : null;
                try
                {
                    var drawFont = font != null ? font : Font;
                    TextRenderer.DrawText(g, tabText, drawFont, tabRect, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                }
                finally
                {
                    font?.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws one header for e.Index with a plain fill and ForeColor text, without the
        /// selected-tab styling used in OnPaint.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
            ControlPaint.DrawBorder(e.Graphics, e.Bounds, 
                SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(
                e.Graphics,
                TabPages[e.Index].Text,
                Font,
                e.Bounds,
                ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }
    }
}
