/*
 * Shows an icon-only pen button whose image is redrawn for the control's current DPI when the
 * handle is created, when the DPI changes after the parent, or when the DPI layout is applied
 * again. Each redraw scales the 16-pixel logical icon, centers it on a 20-pixel logical canvas and
 * swaps in the new bitmap, then disposes the previous one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.Properties;

namespace LanbeVio.UiControls;

public class AvaPenButton : AvaButton
{
    private const int LogicalIconSize = 16;
    private const int LogicalImageCanvasSize = 20;
    /// <summary>
    /// Owns the bitmap currently assigned to Image.
    /// </summary>
    private Image _scaledImage;

    [Category("Layout")]
    [DefaultValue(typeof(Padding), "0, 3, 0, 3")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Padding Margin
    {
        get => base.Margin;
        set => base.Margin = value;
    }

    public AvaPenButton()
    {
        Role = ButtonRole.Icon;
        ImageAlign = ContentAlignment.MiddleCenter;
        Text = string.Empty;
        HandleCreated += (_, _) => ApplyPenImage();
        this.AddDpiChangedAfterParent((_, _) => ApplyPenImage());
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            _scaledImage?.Dispose();
        base.Dispose(disposing);
    }

    protected override Padding GetLogicalMargin()
    {
        return AvaLayout.PenButtonMargin;
    }

    internal override void ApplyDpiLayout()
    {
        base.ApplyDpiLayout();
        ApplyPenImage();
    }

    private void ApplyPenImage()
    {
        var dpi = AvaLayout.GetDpi(this);
        // Example: at 144 dpi the icon is 24 pixels and the canvas 30, so the icon is drawn at
        // offset 3.
        var iconSize = Math.Max(1, (int)Math.Round(LogicalIconSize * dpi / 96d));
        var imageCanvasSize = Math.Max(iconSize, (int)Math.Round(LogicalImageCanvasSize * dpi / 96d));
        // The 32-pixel source is used above 96 dpi so the image is mostly scaled down; it is
        // disposed after drawing, because only the canvas is kept.
        using var penImage = dpi > 96 ? Resources.PenColor_32x32 : Resources.PenColor_16x16;
        var backgroundImage = new Bitmap(imageCanvasSize, imageCanvasSize);
        using var graphics = Graphics.FromImage(backgroundImage);
        var position = (imageCanvasSize - iconSize) / 2;
        graphics.DrawImage(penImage, new Rectangle(position, position, iconSize, iconSize));

        // The old bitmap is disposed only after Image points at the new one, so the button never
        // holds a disposed image.
        var previousImage = _scaledImage;
        _scaledImage = backgroundImage;
        Image = backgroundImage;
        previousImage?.Dispose();
    }
}
