/*
 * Paints a toggle button as a rounded box with a text label and a pill-shaped switch whose thumb
 * sits on the right when Checked. Mouse enter and leave track hover state and repaint. The nested
 * accessibility object reports the Checked state to assistive tools and clicks the button as its
 * default action. Colors come from fixed values or from system colors, and high-contrast mode
 * replaces them all with system colors.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LanbeVio.UiControls
{
    public sealed partial class CadLinkDirectionButton : AvaToggleButton
    {
        /// <summary>
        /// Set by the mouse enter and leave handlers; it only changes the fill while the button is
        /// enabled and unchecked.
        /// </summary>
        bool _hover;
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); _hover = true; Invalidate(); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); _hover = false; Invalidate(); }
        public CadLinkDirectionButton()
        {
            // With AutoCheck off, a click raises Click without flipping Checked, so Checked
            // changes only when code sets it.
            AutoCheck = false;
            // UserPaint with double buffering means OnPaint draws every pixel, including the
            // background cleared at the start, without flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            AccessibleRole = AccessibleRole.CheckButton;
        }
        protected override Size GetLogicalRoleSize() => new Size(198, 34);
        protected override AccessibleObject CreateAccessibilityInstance() => new ToggleAccessibleObject(this);

        sealed partial class ToggleAccessibleObject : ControlAccessibleObject
        {
            CadLinkDirectionButton _owner;
            public ToggleAccessibleObject(CadLinkDirectionButton owner) : base(owner) { _owner = owner; }
            /// <summary>
            /// Adds the Checked flag to the base state so a screen reader can announce on or off.
            /// </summary>
            public override AccessibleStates State => base.State | (_owner.Checked ? AccessibleStates.Checked : 0);
            public override string DefaultAction => CadLinkUiText.Get("Toggle");
            /// <summary>
            /// Does nothing while disabled; otherwise it goes through PerformClick, the same path
            /// as a mouse click.
            /// </summary>
            public override void DoDefaultAction() { if (_owner.Enabled) _owner.PerformClick(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Active needs Enabled, so a disabled checked button gets the unchecked colors, but
            // the thumb position below still follows Checked.
            bool active = Enabled && Checked;
            Color fill = active ? Color.FromArgb(32, 105, 167) : _hover && Enabled ? SystemColors.ControlLight : SystemColors.Control;
            Color ink = !Enabled ? SystemColors.GrayText : active ? Color.White : SystemColors.ControlText;
            if (SystemInformation.HighContrast) { fill = active ? SystemColors.Highlight : SystemColors.Control; ink = active ? SystemColors.HighlightText : Enabled ? SystemColors.ControlText : SystemColors.GrayText; }
            // Clearing to the parent's color makes the corners outside the rounded path blend with
            // the surroundings.
            e.Graphics.Clear(Parent?.BackColor ?? SystemColors.Control);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The one-pixel inset and the minus three keep the one-pixel outline inside the client
            // area.
            var bounds = new Rectangle(1, 1, Width - 3, Height - 3);
            // The radius is 6 at 96 DPI and 7 at 120 DPI (7.5 is truncated), and never less than
            // 4.
            int radius = Math.Max(4, (int)(6f * this.GetDeviceDpi() / 96));
            using var path = new GraphicsPath();
            path.AddArc(bounds.Left, bounds.Top, radius * 2, radius * 2, 180, 90);
            path.AddArc(bounds.Right - radius * 2, bounds.Top, radius * 2, radius * 2, 270, 90);
            path.AddArc(bounds.Right - radius * 2, bounds.Bottom - radius * 2, radius * 2, radius * 2, 0, 90);
            path.AddArc(bounds.Left, bounds.Bottom - radius * 2, radius * 2, radius * 2, 90, 90);
            path.CloseFigure();
            using var brush = new SolidBrush(fill);
            using var outline = new Pen(SystemColors.ControlDark);
            e.Graphics.FillPath(brush, path);
            e.Graphics.DrawPath(outline, path);
            // Track size is 30 by 16 at 96 DPI and 45 by 24 at 144 DPI.
            int knobWidth = (int)(30f * this.GetDeviceDpi() / 96), knobHeight = (int)(16f * this.GetDeviceDpi() / 96);
            // The track sits 9 pixels in from the box's right edge and is centered vertically.
            var knob = new Rectangle(bounds.Right - knobWidth - 9, bounds.Top + (bounds.Height - knobHeight) / 2, knobWidth, knobHeight);
            using var track = new GraphicsPath();
            // Two half-circles with a diameter of knobHeight, joined by CloseFigure, form the
            // pill-shaped track.
            track.AddArc(knob.Left, knob.Top, knobHeight, knobHeight, 90, 180);
            track.AddArc(knob.Right - knobHeight, knob.Top, knobHeight, knobHeight, 270, 180);
            track.CloseFigure();
            using var trackBrush = new SolidBrush(active ? Color.FromArgb(180, 212, 236) : SystemColors.ControlDark);
            e.Graphics.FillPath(trackBrush, track);
            using var thumb = new SolidBrush(Enabled ? Color.White : SystemColors.ControlLight);
            // The thumb is inset 2 pixels on each side, so at 96 DPI it is 12 pixels across.
            int knobSize = knobHeight - 4;
            e.Graphics.FillEllipse(thumb, Checked ? knob.Right - knobSize - 2 : knob.Left + 2, knob.Top + 2, knobSize, knobSize);
            // The label area starts 7 pixels in and ends 10 pixels left of the track.
            var textBounds = new Rectangle(bounds.Left + 7, bounds.Top, knob.Left - bounds.Left - 10, bounds.Height);
            // Shows Text, two spaces and the localized "Active" or "Off", or a dash when the
            // button is disabled.
            TextRenderer.DrawText(e.Graphics, Text + "  " + (Enabled ? CadLinkUiText.Get(Checked ? "Active" : "Off") : "—"), Font, textBounds, ink, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(bounds, -4, -4), ink, fill);
        }
    }
}
