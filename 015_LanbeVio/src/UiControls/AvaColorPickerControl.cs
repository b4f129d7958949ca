using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Colour field: shows <see cref="Color"/> and lets the user pick another one in the colour
/// dialog on a click.
/// </summary>
public class AvaColorPickerControl : Button
{
    private Color _color = Color.Empty;

    public event EventHandler ColorChanged;

    public AvaColorPickerControl()
    {
        FlatStyle = FlatStyle.Flat;
    }

    public Color Color
    {
        get => _color;
        set
        {
            if (_color == value) return;
            _color = value;
            BackColor = value.IsEmpty || value.A == 0 ? SystemColors.Window : value;
            Text = value.IsEmpty || value.A == 0 ? "" : $"{value.R}, {value.G}, {value.B}";
            ColorChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        using var dialog = new ColorDialog { Color = Color, FullOpen = true };
        if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
            Color = dialog.Color;
    }
}
