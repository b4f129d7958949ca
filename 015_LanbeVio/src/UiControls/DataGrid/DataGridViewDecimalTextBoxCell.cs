using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio.Logics;

namespace LanbeVio.UiControls.DataGrid;

/// <summary>
/// Cell of a decimal column: a typed number is read as the program reads typed numbers, with a
/// decimal comma or point (<see cref="ConvertUtils.StringToDecimal(string, out bool, Config.Output.NumberFormatParams)"/>),
/// whatever the system's culture; other text is left to the grid's own parsing.
/// </summary>
public class DataGridViewDecimalTextBoxCell : DataGridViewTextBoxCell
{
    public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
        TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
    {
        if (formattedValue is string text)
        {
            var value = text.StringToDecimal(out var success);
            if (success)
                return value;
        }
        return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
    }
}
