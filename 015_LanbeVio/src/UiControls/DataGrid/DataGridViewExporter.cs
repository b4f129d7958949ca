/*
 * Exports an AvaDataGridView to a file in three steps: Export asks for a target name, RunExport
 * copies the visible grid content on the UI thread, and a subclass's ExportData writes the copy on
 * a worker task. The copy is taken between the optional PrepareForExport and RestoreAfterExport
 * callbacks. The copy is a GridExportData of parallel lists, so the writer never touches the
 * control. Progress and errors from every stage go into the shared AvaError Ae. Export reads Ae
 * afterwards to show a report and offer to open the file. The static helpers only build a
 * CsvExport or ExcelExport and call Export.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Properties;

namespace LanbeVio.UiControls.DataGrid;

/// <summary>
///     Class to export AvaDataGridView data
/// </summary>
public abstract class DataGridViewExporter : IDisposable {
    /// <summary>
    ///     File name to write data into
    /// </summary>
    protected string OutputFileName;

    /// <summary>
    ///     Extension of export file
    /// </summary>
    protected string FileExtension;

    /// <summary>
    /// Blocks a second Export while one is running. This matters because RunExport pumps window
    /// messages while it waits, so a button click can reach Export again.
    /// </summary>
    private bool _exportInProgress;

    /// <summary>
    /// Number of rows between two progress reports in the subclasses.
    /// </summary>
    protected const int ReportStep = 20;

    protected DataControl Dc;
    protected AvaDataGridView Dgv;
    /// <summary>
    /// Shared sink for progress and errors. Subclasses write into it from the worker task, and
    /// Export reads it afterwards to decide what to show.
    /// </summary>
    protected AvaError Ae;

    /// <summary>
    ///     Called to export data
    /// </summary>
    /// <param name="data">Grid data to export</param>
    protected abstract void ExportData(GridExportData data);

    /// <summary>
    /// Snapshot of the grid. Headers, ColumnNames and ColumnWidths hold one entry per exported
    /// column. Rows, Styles and CellMetas hold one inner list per exported row, and the entries at
    /// the same row and column index describe the same cell.
    /// </summary>
    protected class GridExportData {
        public List<string> Headers { get; set; } = new();
        public List<string> ColumnNames { get; set; } = new();
        public List<int> ColumnWidths { get; set; } = new();
        public List<List<object>> Rows { get; set; } = new();
        public List<List<DataGridViewCellStyle>> Styles { get; set; } = new();
        public List<List<CellMeta>> CellMetas { get; set; } = new();
    }

    /// <summary>
    /// NumberFormat is a .NET custom format string built in CopyGridData, or empty when the column
    /// type has no format.
    /// </summary>
    protected class CellMeta {
        public AvaDataType DataType { get; set; }
        public string NumberFormat { get; set; }
    }

    /// <summary>
    /// The extension is forced here, so "report.txt" passed with ".csv" becomes "report.csv"; this
    /// name only seeds the save dialog.
    /// </summary>
    protected DataGridViewExporter(DataControl dc, AvaDataGridView dgv, string outputFileName, string fileExtension) {
        Dc = dc;
        Dgv = dgv;
        Ae = new AvaError(string.Format(Resources.DataGridViewExporter_Title, fileExtension));
        OutputFileName = Path.ChangeExtension(outputFileName, fileExtension);
        FileExtension = fileExtension;
    }

    /// <summary>
    ///     Little helper
    /// </summary>
    /// <param name="exportFileName"></param>
    public static void ExportDataGridToCsv(DataControl dc, AvaDataGridView dgv, string exportFileName) {
        // Each helper builds its exporter and runs Export at once. The user's choice in the save
        // dialog replaces the file name given here.
        var exporter = new CsvExport(dc, dgv, exportFileName);
        exporter.Export();
    }

    /// <summary>
    ///     Little helper
    /// </summary>
    /// <param name="exportFileName"></param>
    public static void ExportDataGridToExcel(DataControl dc, AvaDataGridView dgv, string exportFileName) {
        var exporter = new ExcelExport(dc, dgv, exportFileName);
        exporter.Export();
    }

    /// <summary>
    ///     Little helper
    /// </summary>
    /// <param name="exportParams"></param>
    public static void ExportDataGridToExcel(DataControl dc, AvaDataGridView dgv, ExcelExportParams exportParams) {
        var exporter = new ExcelExport(dc, dgv, exportParams);
        exporter.Export();
    }

    /// <summary>
    /// </summary>
    /// <param name="exportFileName"></param>
    /// <param name="prepareForExport">Action that is called just before the export starts</param>
    /// <param name="restoreAfterExport">Action that is called after the export ends</param>
    public static void ExportDataGridToExcel(DataControl dc, AvaDataGridView dgv, string exportFileName,
        Action<AvaDataGridView> prepareForExport, Action<AvaDataGridView> restoreAfterExport) {
        // The callbacks are set before Export runs; RunExport calls them around the snapshot copy.
        var exporter = new ExcelExport(dc, dgv, exportFileName) {
            PrepareForExport = prepareForExport,
            RestoreAfterExport = restoreAfterExport
        };
        exporter.Export();
    }

    /// <summary>
    /// </summary>
    public static void ExportDataGridToExcel(DataControl dc, AvaDataGridView dgv, ExcelExportParams exportParams,
        Action<AvaDataGridView> prepareForExport, Action<AvaDataGridView> restoreAfterExport) {
        var exporter = new ExcelExport(dc, dgv, exportParams) {
            PrepareForExport = prepareForExport,
            RestoreAfterExport = restoreAfterExport
        };
        exporter.Export();
    }

    /// <summary>
    ///     Action that is called just before the export starts
    /// </summary>
    public Action<AvaDataGridView> PrepareForExport { get; set; }

    /// <summary>
    ///     Action that is called after the export ends
    /// </summary>
    public Action<AvaDataGridView> RestoreAfterExport { get; set; }

    /// <summary>
    ///     Main export method
    /// </summary>
    public void Export() {
        // A call made while an export is running returns without doing anything.
        if (_exportInProgress) {
            return;
        }

        _exportInProgress = true;

        // When CanExportData returns false, the dialog and the export are skipped, but control
        // still reaches the report step below.
        if (CanExportData()) {
            var fileDialog = new SaveFileDialog {
                Title = string.Format(Resources.DataGridViewExporter_Title, FileExtension),
                Filter = $"(*{FileExtension})|*{FileExtension}",
                FileName = Path.ChangeExtension(OutputFileName, FileExtension) ?? string.Empty
            };
            // Cancelling clears the flag and leaves before the error report and the open prompt.
            if (fileDialog.ShowDialog() != DialogResult.OK) {
                _exportInProgress = false;
                return;
            }

            // The extension is forced again, so a name typed as "data" is saved as "data.xlsx" by
            // the Excel exporter.
            OutputFileName = Path.ChangeExtension(fileDialog.FileName, FileExtension);
            RunExport();
        }

        // The open-file prompt depends on this result and on OutputFileName being set.
        if (Ae.ShowReportWhenError(Dc, $"Fehler beim Exportieren der Tabelle als {FileExtension}", false)) {
            if (OutputFileName != null && AvaMessageBox.Show(
                    Resources.DataGridViewExporter_Export_QWannaOpenFileAfterExcelExportSuccess,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes) {
                try {
                    // UseShellExecute lets the operating system open the file with the program
                    // associated with its extension.
                    Process.Start(new ProcessStartInfo(OutputFileName) { UseShellExecute = true });
                } catch (Exception ex) {
                    Ae.OnError(ex, "");
                }

                // A failure to open the file is reported on its own, after the export report.
                Ae.ShowReportWhenError(Dc, "Fehler beim Öffnen der Tabelle", false);
            }
        }

        _exportInProgress = false;
    }

    /// <summary>
    /// Copies the grid, then runs ExportData on a worker task while a progress window stays open.
    /// </summary>
    private void RunExport() {
        GridExportData exportData;

        // The finally block makes sure RestoreAfterExport runs even when PrepareForExport or the
        // copy throws; that exception still propagates out of RunExport.
        try {
            PrepareForExport?.Invoke(Dgv);
            // The copy must happen here on the UI thread, because WinForms controls may only be
            // read from the thread that owns them.
            exportData = CopyGridData();
        } finally {
            RestoreAfterExport?.Invoke(Dgv);
        }

        var lengthyOperation =
            new LengthyOperation(Dc, Ae, string.Format(Resources.DataGridViewExporter_Title, FileExtension));
        lengthyOperation.Show();
        try {
            // ExportData runs on a thread-pool thread and receives only the snapshot.
            var task = Task.Run(() => {
                ExportData(exportData);
            });
            // Pumping messages with Application.DoEvents keeps the UI, including the progress
            // window, repainting while the task runs.
            while (!task.IsCompleted) {
                Application.DoEvents();
            }

            // A failed export throws its own exception here, into the report below.
            task.GetAwaiter().GetResult();
        } catch (Exception ex) {
            // Any exception from the task is recorded as a fatal error instead of being thrown, so
            // Export goes on to its report.
            Ae.OnError("Export Excel", ErrorType.Fatal, $"Vorgang abgebrochen!\r\n{ex.Message}");
        }

        // The progress window is closed after both success and failure, because the catch above
        // does not rethrow.
        lengthyOperation.Close();
        lengthyOperation.Dispose();
    }

    /// <summary>
    ///     Can be overriden to do some extra checks before trying to export
    /// </summary>
    /// <returns>Yes when export should proceed</returns>
    protected virtual bool CanExportData() {
        // The default implementation always allows the export.
        return true;
    }

    /// <summary>
    ///     Called anytime an Dispose is executed
    /// </summary>
    protected virtual void Dispose(bool disposing) {
    }

    /// <summary>
    /// Only columns that are visible and wider than one pixel are copied, along with visible rows.
    /// For each cell, the value, its style and a CellMeta are copied.
    /// </summary>
    private GridExportData CopyGridData() {
        var exportData = new GridExportData();

        for (var c = 0; c < Dgv.Columns.Count; c++) {
            if (Dgv.Columns[c].Visible && Dgv.Columns[c].Width > 1) {
                exportData.Headers.Add(Dgv.Columns[c].HeaderText);
                exportData.ColumnNames.Add(Dgv.Columns[c].Name);
                exportData.ColumnWidths.Add(Dgv.Columns[c].Width);
            }
        }

        for (var r = 0; r < Dgv.Rows.Count; r++) {
            // Hidden rows are left out, so only the rows the user can see are exported.
            if (Dgv.Rows[r].Visible) {
                var cellValues = new List<object>();
                var cellStyles = new List<DataGridViewCellStyle>();
                var metaList = new List<CellMeta>();
                for (var c = 0; c < Dgv.Columns.Count; c++) {
                    if (Dgv.Columns[c].Visible && Dgv.Columns[c].Width != 1) {
                        // The indexer takes the column first and the row second.
                        var cell = Dgv[c, r];
                        var dgvDataType = Dgv.GetColumnDataType(c);
                        // The value of an image cell becomes an Image, whether the cell held an
                        // Image or image bytes. Any other value becomes null, and the cell is
                        // always tagged Img.
                        if (cell is DataGridViewImageCell imgCell) {
                            Image img = null;
                            if (imgCell.Value is Image image) {
                                img = image;
                            } else if (imgCell.Value is byte[] imgData) {
                                img = FormUtils.ByteArrayToImage(imgData, Ae);
                            }

                            cellValues.Add(img);
                            metaList.Add(new CellMeta { DataType = AvaDataType.Img, NumberFormat = "" });
                        } else if (cell.Value is byte[] imgData) {
                            cellValues.Add(imgData);
                            metaList.Add(new CellMeta { DataType = AvaDataType.Byte, NumberFormat = "" });
                        } else {
                            cellValues.Add(cell.Value);
                            // The decimal separator comes from the current culture; with "." as
                            // the separator, Number2Digits gives "#.00" and Percent2Digits gives
                            // "#.00%". With Number0Digits ("#"), 1234.6 formats as "1235", and 0
                            // formats as an empty string.
                            var decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                            string format;
                            switch (dgvDataType) {
                                case AvaDataType.Number0Digits:
                                    format = "#";
                                    break;
                                case AvaDataType.Number2Digits:
                                    format = "#" + decimalSeparator + "00";
                                    break;
                                case AvaDataType.Number3Digits:
                                    format = "#" + decimalSeparator + "000";
                                    break;
                                case AvaDataType.Number4Digits:
                                    format = "#" + decimalSeparator + "0000";
                                    break;
                                case AvaDataType.Euro2Digits:
                                    format = "€#" + decimalSeparator + "00";
                                    break;
                                case AvaDataType.Euro3Digits:
                                    format = "€#" + decimalSeparator + "000";
                                    break;
                                case AvaDataType.Percent2Digits:
                                    format = "#" + decimalSeparator + "00%";
                                    break;
                                // Types without a number format get an empty string, and the
                                // exporters skip formatting for an empty string.
                                default:
                                    format = "";
                                    break;
                            }

                            metaList.Add(new CellMeta { DataType = dgvDataType, NumberFormat = format });
                        }

                        // The style is kept for every copied cell; ExcelExport reads its font.
                        cellStyles.Add(cell.Style);
                    }
                }

                exportData.Rows.Add(cellValues);
                exportData.Styles.Add(cellStyles);
                exportData.CellMetas.Add(metaList);
            }
        }

        return exportData;
    }

    /// <summary>
    /// Standard dispose pattern; the base Dispose(bool) does nothing, and subclasses may override
    /// it.
    /// </summary>
    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
