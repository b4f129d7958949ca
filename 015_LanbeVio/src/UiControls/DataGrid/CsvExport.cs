/*
 * Writes the grid snapshot as semicolon-separated text: one header line, then one line per copied
 * row. Every value, the last one included, is followed by a semicolon. Each cell is formatted
 * according to the metadata recorded with it. The whole text is built in memory and written to the
 * file once at the end. A write failure is recorded on the shared error object instead of being
 * thrown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LanbeVio.DataTypes;
using LanbeVio.Logics;

namespace LanbeVio.UiControls.DataGrid;

/// <summary>
///     Exports a datagridview control in csv format
/// </summary>
public class CsvExport : DataGridViewExporter {
    /// <summary>
    /// </summary>
    /// <param name="dc">To know is this a windows or web app</param>
    /// <param name="dgv">Data grid to export</param>
    /// <param name="fileName"></param>
    public CsvExport(DataControl dc, AvaDataGridView dgv, string fileName)
        : base(dc, dgv, fileName, ".csv") {
    }

    /// <summary>
    /// RunExport runs this on a worker task, so it reads only the copied snapshot and never touches
    /// the grid control itself.
    /// </summary>
    protected override void ExportData(GridExportData exportData) {
        var result = new StringBuilder();

        //Zeile 0: Headers
        foreach (var header in exportData.Headers) {
            result.Append(header).Append(';');
        }

        result.AppendLine();

        for (var r = 0; r < exportData.Rows.Count; r++) {
            for (var c = 0; c < exportData.Rows[r].Count; c++) {
                var cellValue = exportData.Rows[r][c];
                // CellMetas has the same row and column indexes as Rows, because CopyGridData adds
                // exactly one meta entry for each copied value.
                var meta = exportData.CellMetas[r][c];
                string formatted;

                if (cellValue is byte[] bytes) {
                    // Byte arrays are read as UTF-16, like the spreadsheet export and the grid.
                    formatted = Encoding.Unicode.GetString(bytes);
                } else if (meta.DataType == AvaDataType.Img) {
                    // An image has no text form, but an empty field is still written so that the
                    // following values stay under their headers.
                    formatted = "";
                } else if (meta.DataType != AvaDataType.Bool && meta.DataType != default) {
                    if (cellValue != null && !string.IsNullOrEmpty(cellValue.ToString())) {
                        // The value is parsed with the current culture; text that does not parse
                        // as a decimal is written unchanged.
                        if (decimal.TryParse(cellValue.ToString(), out var newDecimal)) {
                            if (!string.IsNullOrEmpty(meta.NumberFormat)) {
                                // The euro sign and percent sign are stripped so that only the
                                // number is written, and .NET does not apply percent scaling. For
                                // example "#.00%" becomes "#.00", so 12.5 is written as "12.50"
                                // and not "1250.00".
                                var format = meta.NumberFormat.Replace("€", "")
                                    .Replace("%", "");
                                formatted = newDecimal.ToString(format);
                            } else {
                                formatted = newDecimal.ToString(CultureInfo.CurrentCulture);
                            }
                        } else {
                            formatted = cellValue.ToString();
                        }
                    } else {
                        formatted = "";
                    }
                } else if (meta.DataType == AvaDataType.Bool) {
                    // bool.TryParse accepts "True" or "False" in any letter case; null or any
                    // other text gives an empty field.
                    if (bool.TryParse(cellValue != null ? cellValue.ToString() : null, out var newBool)) {
                        formatted = newBool.ToString();
                    } else {
                        formatted = "";
                    }
                } else {
                    var val = cellValue != null ? cellValue.ToString() : null;
                    if (val == null) {
                        val = "";
                    }

                    formatted = val;
                }

                result.Append(formatted).Append(';');
            }

            result.AppendLine();

            // Progress is reported on rows 0, 20, 40 and so on; row 40 of 200 reports 20 percent.
            if (r % ReportStep == 0) {
                Ae.Report((int)(100.0 * r / exportData.Rows.Count), $"Schreibe Zeile {r}");
            }
        }

        try {
            // The encoding writes a UTF-8 byte order mark ahead of the text.
            File.WriteAllText(OutputFileName, result.ToString(), new UTF8Encoding(true));
        } catch (Exception ex) {
            Ae.OnError(ex, "");
        }
    }
}
