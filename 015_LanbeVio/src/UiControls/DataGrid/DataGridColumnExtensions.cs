using System;
using System.Drawing;

namespace LanbeVio.UiControls.DataGrid;

/// <summary>
///     Extension methods for encoding data type of data grid column into column name
/// </summary>
public static class DataGridColumnExtensions {
    /// <summary>
    ///     Method to extend DataGrid column with decimal data type.
    ///     Structure grid must know how to convert data from DataTable
    /// </summary>
    /// <param name="columnName"></param>
    /// <returns>Tuple with columnName and data type info</returns>
    public static object AsDecimal(this string columnName) {
        // Returns the name paired with decimal as an object so it can be passed where a plain
        // column name is accepted; the grid tells the two apart by type.
        return new Tuple<string, Type>(columnName, typeof(decimal));
    }

    /// <summary>
    ///     Method to extend DataGrid column with bool data type.
    ///     Structure grid must know how to convert data from DataTable
    /// </summary>
    /// <param name="columnName"></param>
    /// <returns>Tuple with columnName and data type info</returns>
    public static object AsBool(this string columnName) {
        // Same pattern as AsDecimal, pairing the name with bool.
        return new Tuple<string, Type>(columnName, typeof(bool));
    }

    /// <summary>
    ///     Method to extend DataGrid column with color data type.
    ///     Structure grid must know how to convert data from DataTable
    /// </summary>
    /// <param name="columnName"></param>
    /// <returns>Tuple with columnName and data type info</returns>
    public static object AsColor(this string columnName) {
        // Same pattern, pairing the name with Color.
        return new Tuple<string, Type>(columnName, typeof(Color));
    }

    /// <summary>
    ///     Method to extend DataGrid column with byte data type.
    ///     Structure grid must know how to convert data from DataTable
    /// </summary>
    /// <param name="columnName"></param>
    /// <returns>Tuple with columnName and data type info</returns>
    public static object AsByteArray(this string columnName) {
        // Same pattern, pairing the name with a byte array.
        return new Tuple<string, Type>(columnName, typeof(byte[]));
    }
}
