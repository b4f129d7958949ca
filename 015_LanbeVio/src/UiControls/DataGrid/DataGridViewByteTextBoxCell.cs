/*
 * Shows byte-array cell values as text by decoding them as UTF-16 (Encoding.Unicode) and passing
 * the string to the base text formatting.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace LanbeVio.UiControls.DataGrid;

public class DataGridViewByteTextBoxCell : DataGridViewTextBoxCell
{
    public override Type FormattedValueType => typeof(string);
    public override Type ValueType => typeof(byte[]);

    protected override object GetFormattedValue(object? value, int rowIndex,
        ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter? valueTypeConverter,
        System.ComponentModel.TypeConverter? formattedValueTypeConverter,
        DataGridViewDataErrorContexts context)
    {
        var strValue = "";
        try
        {
            // DBNull, a null value and any decoding error all leave the empty string, so the cell
            // shows blank; errors only reach the console.
            if (value is not DBNull)
            {
                strValue = Encoding.Unicode.GetString((byte[])value!);
            }
        }
        catch (Exception e)
        {
            System.Console.WriteLine(e.Message);
        }
        return base.GetFormattedValue(strValue, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context)!;
    }
}
