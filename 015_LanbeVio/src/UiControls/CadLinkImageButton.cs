/*
 * Draws an icon-only button: the base paints first, then one of several vector symbols is drawn on
 * top. The symbols are laid out on a 20-unit grid that is scaled and centered to the target size.
 * The graphics state is saved and restored, so these transforms do not leak into later painting.
 * Reset, Refresh, Colors and Xray each have their own branch, and any other symbol falls through
 * to the last drawing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LanbeVio.UiControls
{
    public sealed class CadLinkImageButton : AvaButton
    {
        public CadLinkImageButton(CadLinkSymbol symbol)
        {
            Symbol = symbol;
            Role = ButtonRole.Icon;
            Text = string.Empty;
            // Because Text is empty, the accessible name comes from the localized enum name and
            // falls back to that name itself.
            AccessibleName = CadLinkUiText.Get(symbol.ToString());
        }

        public CadLinkSymbol Symbol { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            const float design = 20f;
            int target = AvaLayout.Scale(16, this);
            // Restore in the finally block also runs after the early returns in each symbol
            // branch.
            GraphicsState state = e.Graphics.Save();
            try
            {
                // Centers the icon; for example, a width of 28 with a target of 16 shifts it by 6.
                e.Graphics.TranslateTransform((Width - target) / 2f, (Height - target) / 2f);
                // If target is 16, the factor is 0.8, so the 20-unit grid fills 16 pixels.
                e.Graphics.ScaleTransform(target / design, target / design);
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                Color ink = Enabled ? SystemColors.ControlText : SystemColors.GrayText;
                // The accent falls back to the ink color when the button is disabled or high
                // contrast is on.
                Color accent = Enabled && !SystemInformation.HighContrast
                    ? Color.FromArgb(32, 105, 167) : ink;
                using var pen = new Pen(ink, 1.25f) { LineJoin = LineJoin.Round };
                using var accentPen = new Pen(accent, 1.5f) { LineJoin = LineJoin.Round };
                // The three faces of a box, meeting at (10,11), which several branches reuse.
                var top = new PointF[] { new(10, 3), new(17, 7), new(10, 11), new(3, 7) };
                var left = new PointF[] { new(3, 7), new(10, 11), new(10, 18), new(3, 14) };
                var right = new PointF[] { new(10, 11), new(17, 7), new(17, 14), new(10, 18) };
                // An arc that starts at 210 degrees and sweeps 290 degrees, plus a short arrowhead
                // at its open end.
                if (Symbol == CadLinkSymbol.Reset) { e.Graphics.DrawArc(accentPen, 3, 3, 14, 14, 210, 290); e.Graphics.DrawLines(accentPen, new Point[] { new(1, 3), new(3, 8), new(7, 5) }); return; }
                // The lens circle is filled with the control color first, which hides the box
                // lines underneath before the outline and handle are drawn.
                if (Symbol == CadLinkSymbol.Refresh) { e.Graphics.DrawPolygon(accentPen, top); e.Graphics.DrawPolygon(accentPen, left); e.Graphics.DrawPolygon(accentPen, right); using var back = new SolidBrush(SystemColors.Control); e.Graphics.FillEllipse(back, 10, 10, 7, 7); e.Graphics.DrawEllipse(pen, 10, 10, 7, 7); e.Graphics.DrawLine(pen, 16, 16, 19, 19); return; }
                // Faces are filled with their own colors, or with the control color when disabled
                // or in high contrast, and are then outlined in ink.
                if (Symbol == CadLinkSymbol.Colors) { Color[] colors = { Color.FromArgb(239, 140, 0), Color.FromArgb(46, 125, 50), Color.FromArgb(198, 40, 40) }; var faces = new[] { top, left, right }; for (int i = 0; i < faces.Length; i++) { using var brush = new SolidBrush(Enabled && !SystemInformation.HighContrast ? colors[i] : SystemColors.Control); e.Graphics.FillPolygon(brush, faces[i]); e.Graphics.DrawPolygon(pen, faces[i]); } return; }
                // Dotted lines from the center show the hidden edges of the outlined box.
                if (Symbol == CadLinkSymbol.Xray) { e.Graphics.DrawPolygon(pen, top); e.Graphics.DrawPolygon(pen, left); e.Graphics.DrawPolygon(pen, right); using var size = new Pen(accent, 1.2f) { DashStyle = DashStyle.Dot }; e.Graphics.DrawLine(size, 10, 3, 10, 10); e.Graphics.DrawLine(size, 10, 10, 3, 14); e.Graphics.DrawLine(size, 10, 10, 17, 14); e.Graphics.DrawEllipse(accentPen, 7.5f, 8, 5, 5); return; }
                // The box is shrunk to 70% and moved by (3,2); then the scale is undone before the
                // translation so the net transform returns to the grid, and the four corner
                // brackets are drawn at full size.
                e.Graphics.TranslateTransform(3, 2); e.Graphics.ScaleTransform(.7f, .7f); e.Graphics.DrawPolygon(accentPen, top); e.Graphics.DrawPolygon(accentPen, left); e.Graphics.DrawPolygon(accentPen, right); e.Graphics.ScaleTransform(10f / 7f, 10f / 7f); e.Graphics.TranslateTransform(-3, -2); e.Graphics.DrawLines(pen, new Point[] { new(5, 1), new(1, 1), new(1, 5) }); e.Graphics.DrawLines(pen, new Point[] { new(15, 1), new(19, 1), new(19, 5) }); e.Graphics.DrawLines(pen, new Point[] { new(1, 15), new(1, 19), new(5, 19) }); e.Graphics.DrawLines(pen, new Point[] { new(15, 19), new(19, 19), new(19, 15) });
            }
            finally { e.Graphics.Restore(state); }
        }
    }
}
