/*
 * Writes the grid snapshot to an .xlsx file through an ExcelEngine. The engine keeps a current row
 * and column, and most setter calls act on the cell at that position. The header row comes first,
 * then the column widths, then each data row starting one row below the headers. A cell whose
 * column is the target of an active formula rule gets a formula; every other cell gets a value
 * according to its type. Font styles are copied for every cell. The document is saved and the
 * engine disposed at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Logics.Excel;

namespace LanbeVio.UiControls.DataGrid;

/// <summary>
///     Class to export data grids to excel (xlsx)
/// </summary>
public class ExcelExport : DataGridViewExporter {
    /// <summary>
    /// Created in the constructor and disposed at the end of ExportData.
    /// </summary>
    private readonly ExcelEngine _ee;
    /// <summary>
    /// Empty when the exporter is built from a file name alone, so no formulas are written in that
    /// case.
    /// </summary>
    private readonly List<ExcelFormulaRule> _formulaRules;

    /// <summary>
    /// </summary>
    /// <param name="dc">To know is this a windows or web app</param>
    /// <param name="dgv">Data grid to export</param>
    /// <param name="exportFileName">Excel (.xlsx) file to write data into</param>
    public ExcelExport(DataControl dc, AvaDataGridView dgv, string exportFileName)
        : base(dc, dgv, exportFileName, ".xlsx") {
        _ee = ExcelEngine.InitExcelEngine(dc.ConfigPrg.UseClosedXmlApi, Ae);
        _formulaRules = new List<ExcelFormulaRule>();
    }

    /// <summary>
    ///     Excel-Export mit Formelregeln
    /// </summary>
    /// <param name="dc"></param>
    /// <param name="dgv"></param>
    /// <param name="exportParams">Die Parameter mit den zu schreibenden Daten</param>
    public ExcelExport(DataControl dc, AvaDataGridView dgv, ExcelExportParams exportParams)
        : base(dc, dgv, exportParams.FileName, ".xlsx") {
        _ee = ExcelEngine.InitExcelEngine(dc.ConfigPrg.UseClosedXmlApi, Ae);
        _formulaRules = exportParams.FormulaRules;
    }

    protected override void ExportData(GridExportData exportData) {
        _ee.InitEngine();
        Ae.Report(5, "Erstelle Spalten");

        //Schreibe Spaltenüberschriften
        foreach (var val in exportData.Headers) {
            _ee.SetCellTextValue(val);
            _ee.CurrentColumn++;
        }

        //Setze Spaltenbreiten
        for (var i = 0; i < exportData.ColumnWidths.Count; i++) {
            //Aus irgendwelchen Gründen muss man die Spaltenbreite für Excel durch 5 teilen
            var colWidth = exportData.ColumnWidths[i] / 5;
            if (colWidth > 255) {
                colWidth = 255;
            }

            _ee.SetColumnWidth(colWidth, _ee.StartColumn + i);
        }

        //Mapping ColumnName -> Index im exportData.Headers/ColumnNames
        var colNameToExportIndex = new Dictionary<string, int>();
        for (var i = 0; i < exportData.ColumnNames.Count; i++) {
            // Maps each exported column name to its position; with duplicate names, the last
            // position wins.
            colNameToExportIndex[exportData.ColumnNames[i]] = i;
        }

        //Nur gültige Regeln (alle benötigten Spalten wirklich exportiert)
        var activeFormulaRules = _formulaRules
            .Where(r =>
                colNameToExportIndex.ContainsKey(r.ResultColumn) &&
                r.InputColumns.All(colNameToExportIndex.ContainsKey))
            .ToDictionary(r => r.ResultColumn);

        // Data starts on the row below the header row.
        _ee.CurrentRow = _ee.StartRow + 1;
        for (var r = 0; r < exportData.Rows.Count; r++) {
            // Each row starts again at the first column.
            _ee.CurrentColumn = _ee.StartColumn;
            for (var c = 0; c < exportData.Rows[r].Count; c++) {
                var cellValue = exportData.Rows[r][c];
                var cellStyle = exportData.Styles[r][c];
                var meta = exportData.CellMetas[r][c];
                var colName = exportData.ColumnNames[c];

                // A rule is active only when its result column and all of its input columns were
                // exported. A formula replaces the cell's value entirely. Two rules with the same
                // result column make ToDictionary throw an exception, which ends the export as a
                // fatal error.
                if (activeFormulaRules.TryGetValue(colName, out var rule)) {
                    _ee.SetCellFormula(BuildFormula(rule, colNameToExportIndex), _ee.CurrentRow,
                        _ee.StartColumn + c);
                    if (!string.IsNullOrEmpty(meta.NumberFormat)) {
                        _ee.SetCellNumberFormat(meta.NumberFormat);
                    }
                } else if (meta.DataType == AvaDataType.Byte) {
                    // Bytes are decoded as UTF-16 text; any other value leaves the cell empty.
                    if (cellValue is byte[] bytes) {
                        _ee.SetCellTextValue(System.Text.Encoding.Unicode.GetString(bytes));
                    }
                } else if (meta.DataType == AvaDataType.Img) {
                    if (cellValue is Image img) {
                        _ee.SetCellPicture(img);
                    }
                } else if (meta.DataType != AvaDataType.Bool && meta.DataType != default) {
                    if (cellValue != null && !string.IsNullOrEmpty(cellValue.ToString())) {
                        var newDecimal = cellValue.ToString().StringToDecimalInternal();
                        _ee.SetCellNumberValue(newDecimal);
                        // The value is written again, divided by 100, because Excel's "%" format
                        // multiplies by 100. For example, 12.5 is stored as 0.125 and displayed as
                        // 12.50%.
                        if (meta.DataType == AvaDataType.Percent2Digits) {
                            _ee.SetCellNumberValue(newDecimal / 100M);
                        }
                    } else {
                        _ee.SetCellTextValue("");
                    }

                    if (!string.IsNullOrEmpty(meta.NumberFormat)) {
                        _ee.SetCellNumberFormat(meta.NumberFormat);
                    }
                } else {
                    var val = cellValue != null ? cellValue.ToString() : null;
                    if (val == null) {
                        val = "";
                    }

                    _ee.SetCellTextValue(val);
                    // Text containing line breaks gets wrapping, so every line shows.
                    if (val.Contains('\n')) {
                        _ee.SetCellWrapText();
                    }

                    if (!string.IsNullOrEmpty(meta.NumberFormat)) {
                        _ee.SetCellNumberFormat(meta.NumberFormat);
                    }
                }

                // A cell style without its own font falls back to the grid's default font.
                var font = cellStyle.Font ?? Dgv.DefaultCellStyle.Font;
                if (font.Bold) {
                    _ee.SetCellBold(_ee.CurrentColumn);
                }

                if (font.Italic) {
                    _ee.SetCellItalic();
                }

                if (font.Underline) {
                    _ee.SetCellUnderline();
                }

                _ee.CurrentColumn++;
            }

            _ee.CurrentRow++;

            //nur alle 20 Zeilen Update
            if (_ee.CurrentRow % ReportStep == 0) {
                Ae.Report((int)(100.0 * r / exportData.Rows.Count), $"Schreibe Zeile {_ee.CurrentRow}");
            }
        }

        Ae.Report(95, "Finalisierung");
        _ee.SaveDocument(OutputFileName);
        _ee.Dispose();
    }

    /// <summary>
    /// Builds a formula that refers to cells of the current sheet row. Each input column's letter
    /// comes from its export index plus one, so index 0 becomes A. Example: inputs at indexes 2 and
    /// 3 on row 5 with MultiplyRound2 give "=ROUND(C5*D5,2)". Subtract chains all of its inputs, as
    /// in "=C5-D5-E5". Divide uses only the first two inputs and yields 0 when Excel reports an
    /// error.
    /// </summary>
    private string BuildFormula(ExcelFormulaRule rule, Dictionary<string, int> colMap) {
        var currentRow = _ee.CurrentRowAddress;
        var refs = rule.InputColumns
            .Select(c => $"{ExcelColLetter(colMap[c] + 1)}{currentRow}").ToArray();

        switch (rule.Operation) {
            case ExcelFormulaOperation.Add:
                return "=SUM(" + string.Join(",", refs) + ")";
            case ExcelFormulaOperation.MultiplyRound2:
                return "=ROUND(" + string.Join("*", refs) + ",2)";
            case ExcelFormulaOperation.Subtract:
                return "=" + string.Join("-", refs);
            case ExcelFormulaOperation.Divide:
                return $"=IFERROR({refs[0]}/{refs[1]},0)";
            default:
                // An operation not handled above throws an exception, and RunExport records it as
                // a fatal error.
                throw new ArgumentOutOfRangeException(nameof(rule.Operation));
        }
    }

    /// <summary>
    /// Converts a 1-based column number to letters in base 26 without a zero digit. For example, 28
    /// gives remainder 1 ("B"), then 1 gives "A", so the result is "AB"; 26 gives "Z". A value of 0
    /// or less returns an empty string.
    /// </summary>
    private static string ExcelColLetter(int col) {
        var letter = "";
        while (col > 0) {
            var rem = (col - 1) % 26;
            letter = (char)('A' + rem) + letter;
            col = (col - 1) / 26;
        }

        return letter;
    }

    protected override bool CanExportData() {
        return true;
    }
}
