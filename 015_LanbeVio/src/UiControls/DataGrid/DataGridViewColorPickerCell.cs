/*
 * Grid cell whose value is a Color, edited with ColorPickerControl and drawn as a swatch followed
 * by the color's name. When editing starts, the cell copies its color into the picker and presses
 * the picker's first button. Parsing accepts hex text by prefixing 0x before handing it to the
 * base parser.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace LanbeVio.UiControls.DataGrid;

public class DataGridViewColorPickerCell : DataGridViewTextBoxCell
{
	public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
	{
		base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

		if (DataGridView.EditingControl is not ColorPickerControl ctl)
		{
			return;
		}

		if (Value is Color v)
		{
			ctl.Color = v;
		}
		ctl.PerformClick(ctl.Properties.Buttons.First());
	}

	public override Type EditType => typeof(ColorPickerControl);
	public override Type ValueType => typeof(Color);
	public override object DefaultNewRowValue => Color.White;

	protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
		DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
		DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
	{
		// A null formatted value keeps the base from drawing text; the color name is drawn after
		// the swatch instead.
		base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, null, errorText, cellStyle, advancedBorderStyle, paintParts);

		var colorBoxBounds = new Rectangle();
		GetDisplayLayout(cellBounds, ref colorBoxBounds, out var textBoxBounds);

		// The swatch is drawn only when the background part is requested.
		if ((paintParts & DataGridViewPaintParts.Background) != DataGridViewPaintParts.Background)
		{
			return;
		}

		// A value that is not a Color gets a swatch in the cell's back color with an outline and
		// no text.
		using var colorBoxBrush = new SolidBrush(value is Color c ? c : cellStyle.BackColor);
		graphics.FillRectangle(colorBoxBrush, colorBoxBounds);
		graphics.DrawRectangle(Pens.Black, colorBoxBounds);

		if (value is Color c2)
		{
			graphics.DrawString(c2.Name, cellStyle.Font, Brushes.Black, textBoxBounds);
		}
	}

	public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
	{
		// "FF0000" parses as hex, so "0xFF0000" goes to the base; "Red" does not, so it is passed
		// unchanged.
		return int.TryParse(formattedValue?.ToString(), NumberStyles.HexNumber, null, out _)
			? base.ParseFormattedValue($"0x{formattedValue}", cellStyle, formattedValueTypeConverter, valueTypeConverter)
			: base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
	}

	/// <summary>
	/// For a cell at x 10, y 20, width 150, height 22, the swatch is at (12, 21) and 25 by 18, and
	/// the text spans from (42, 23) to (158, 39).
	/// </summary>
	protected virtual void GetDisplayLayout(Rectangle cellRect, ref Rectangle colorBoxRect,
		out RectangleF textBoxRect)
	{
		colorBoxRect.X = cellRect.X + 2;
		colorBoxRect.Y = cellRect.Y + 1;
		colorBoxRect.Size = new Size(25, cellRect.Height - 4);
		textBoxRect = RectangleF.FromLTRB(colorBoxRect.X + colorBoxRect.Width + 5, colorBoxRect.Y + 2, cellRect.X + cellRect.Width - 2,
			colorBoxRect.Y + colorBoxRect.Height);
	}
}
