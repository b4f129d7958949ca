/*
 * Keeps a menu strip's items in step with the form's font and DPI. On handle creation it installs
 * a renderer that does three things: it resizes check glyphs to their image rectangle, draws
 * DPI-sized submenu arrows, and vertically centers text on fixed-size items. ApplyDpiScaling runs
 * after a DPI change and whenever a tracked drop-down opens. It copies the form's font, scales the
 * image size, clears item fonts and sets each menu item's height recursively. TrackDropDown
 * unsubscribes before subscribing, so its repeated calls leave one handler per item.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LanbeVio.UiControls
{
    /// <summary>
    /// Draws checkmarks, submenu arrows, and menu text with DPI-scaled metrics.
    /// </summary>
    internal class DpiGlyphRenderer : ToolStripProfessionalRenderer
    {
        private readonly AvaMenuStrip _owner;

        public DpiGlyphRenderer(AvaMenuStrip owner)
        {
            _owner = owner;
        }

        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            Rectangle rectangle = e.ImageRectangle;
            // The base class draws when there is no image, an empty rectangle, or an image already
            // the right size. Otherwise a resized copy of the glyph is drawn and then disposed.
            if (e.Image is null || rectangle.Width <= 0 || rectangle.Height <= 0 || e.Image.Size == rectangle.Size)
            {
                base.OnRenderItemCheck(e);
                return;
            }

            using Image scaledGlyph = new Bitmap(e.Image, rectangle.Size);
            base.OnRenderItemCheck(new ToolStripItemImageRenderEventArgs(e.Graphics, e.Item, scaledGlyph, rectangle));
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // With 144 DPI the scale is 1.5, giving an arrow 10 pixels high (7 × 1.5 = 10.5,
            // truncated) and 6 wide.
            float scale = ((_owner.FindForm()?.GetDeviceDpi() ?? _owner.GetDeviceDpi()) / 96.0f);
            int height = (int)(7.0f * scale);
            int width = (int)(4.0f * scale);
            Rectangle rectangle = e.ArrowRectangle;
            int centerX = rectangle.Left + rectangle.Width / 2;
            int centerY = rectangle.Top + rectangle.Height / 2;

            using var brush = new SolidBrush(e.Item.Enabled ? SystemColors.ControlText : SystemColors.GrayText);
            // A right-pointing triangle: both left corners sit half the width left of center, and
            // the tip sits half the width right of center.
            e.Graphics.FillPolygon(brush, new[]
            {
                new Point(centerX - width / 2, centerY - height / 2),
                new Point(centerX + width / 2, centerY),
                new Point(centerX - width / 2, centerY + height / 2)
            });
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // Only fixed-size items with text get custom placement; auto-sized items already fit
            // their text.
            if (e.Item.AutoSize || string.IsNullOrEmpty(e.Text))
            {
                base.OnRenderItemText(e);
                return;
            }

            var item = e.Item;
            var graphics = e.Graphics;
            var font = e.TextFont ?? item.Font;
            var textSize = TextRenderer.MeasureText(graphics, e.Text, font, Size.Empty,
                TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
            // The top is centered in the item's full height; for a 30-pixel item and 17-pixel text
            // it is 6. If that does not lie below the text rectangle's top, base rendering is
            // kept.
            int textTop = (item.Height - textSize.Height) / 2;
            if (textTop <= e.TextRectangle.Top)
            {
                base.OnRenderItemText(e);
                return;
            }

            // Disabled items are grayed, and a highlighted drop-down item uses the highlight text
            // color; everything else uses the menu text color.
            var color = !item.Enabled
                ? SystemColors.GrayText
                : item.Selected && item.IsOnDropDown
                    ? SystemColors.HighlightText
                    : SystemColors.MenuText;

            TextRenderer.DrawText(graphics, e.Text, font,
                new Rectangle(e.TextRectangle.Left, textTop, e.TextRectangle.Width, textSize.Height),
                color,
                e.TextFormat | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>
    /// Aligns MenuStrip item text with the form's font.
    /// Restoring each item font lets WinForms apply the form DPI scale once.
    /// </summary>
    public class AvaMenuStrip : MenuStrip
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Renderer = new DpiGlyphRenderer(this);
        }

        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            ApplyDpiScaling();
        }

        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);
            if (e.Item is ToolStripMenuItem item)
            {
                TrackDropDown(item);
            }
        }

        /// <summary>
        /// Removing first means the calls from OnItemAdded and ResetFontsAndHeights never stack
        /// duplicate handlers.
        /// </summary>
        private void TrackDropDown(ToolStripMenuItem item)
        {
            item.DropDownOpening -= OnDropDownOpening;
            item.DropDownOpening += OnDropDownOpening;
        }

        private void OnDropDownOpening(object? sender, EventArgs e)
        {
            ApplyDpiScaling();
        }

        internal void ApplyDpiScaling()
        {
            var form = FindForm();
            if (form != null)
            {
                // Without a form, the strip keeps its current font.
                this.Font = form.Font;
            }

            float scale = ((form?.GetDeviceDpi() ?? this.GetDeviceDpi()) / 96.0f);
            // Images are 16 logical pixels; at 120 DPI the scale is 1.25, giving 20 × 20.
            ImageScalingSize = new Size((int)(16 * scale), (int)(16 * scale));

            ResetFontsAndHeights(this.Items);
            PerformLayout();
        }

        private void ResetFontsAndHeights(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                // A null font makes the item use the strip's font again, so the form's DPI scale
                // is applied once rather than on top of an item's own scaled font.
                item.Font = null;
                if (item is ToolStripMenuItem menuItem)
                {
                    TrackDropDown(menuItem);
                    // The height is the larger of text height plus 6 and image height plus 4; for
                    // 17-pixel text and 20-pixel images, that is max(23, 24) = 24.
                    int minHeight = Math.Max(
                        TextRenderer.MeasureText(item.Text, item.Font ?? Font, Size.Empty, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine).Height + 6,
                        ImageScalingSize.Height + 4);
                    // AutoSize must end false, or automatic sizing would override the height set
                    // next.
                    item.AutoSize = true;
                    item.AutoSize = false; // Force recalculation of AutoSize metrics
                    item.Height = minHeight;

                    if (menuItem.HasDropDownItems)
                    {
                        // Sub-items get the same reset, and their own drop-downs are tracked too.
                        ResetFontsAndHeights(menuItem.DropDownItems);
                    }
                }
            }
        }
    }
}
