/*
 * Drives Excel and Word through COM interop to build, load, save and read spreadsheets for the
 * base ExcelEngine. InitEngine must run first: it starts both applications, creates a workbook and
 * sets the current worksheet, which most other members then use. Cell and row setters write at the
 * inherited CurrentRow and CurrentColumn cursor, or at an explicit column in the current row.
 * ConvertFileToDataTable runs its own Excel instance and turns a file's active sheet into string
 * rows, converting non-.xls files to a temporary .xls first. Dispose quits both applications and
 * releases the COM objects.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Parser;
using Microsoft.Office.Interop.Excel;
using TestSchutzNet;

namespace LanbeVio.Logics.Excel
{
    /// <summary>
    /// Excel engine that uses the Office interop libraries, with 1-based row and column indexes.
    /// </summary>
    public class ExcelEngineMicrosoft : ExcelEngine
    {
        // The most basic COM-objects

        private Application _excelApp;
        /// <summary>
        /// Word instance that ImportWord uses to open documents before embedding them in the sheet.
        /// </summary>
        private Microsoft.Office.Interop.Word.Application _wordApp;
        /// <summary>
        /// Current worksheet; CreateSelectWorksheet and InitEngine replace it, and picture, merge
        /// and OLE operations target it.
        /// </summary>
        private Worksheet _xlWorkSheet;
        private Workbook _xlWorkBook;

        /// <summary>
        /// The cursor starts at 1,1 because Excel cells are 1-based.
        /// </summary>
        public ExcelEngineMicrosoft(AvaError ae) : base(ae)
        {
            CurrentColumn = 1;
            CurrentRow = 1;
        }
        
        /// <summary>
        /// The first usable row and column are 1, matching Excel's indexing.
        /// </summary>
        public override int StartRow => 1;
        public override int StartColumn => 1;
        
        // Initialization and disposing

        public override void InitEngine()
        {
            // Alerts are turned off so that saves and closes don't stop on dialogs waiting for a
            // user.
            _excelApp = new Application
            {
                DisplayAlerts = false
            };
            
            // Word is started together with Excel so that ImportWord can open documents without
            // further setup.
            _wordApp = new Microsoft.Office.Interop.Word.Application();

            _xlWorkBook = _excelApp.Application.Workbooks.Add(System.Reflection.Missing.Value);
            _xlWorkSheet = _xlWorkBook.Sheets[1];
            // The "@" format makes every cell text, so written strings are not reinterpreted as
            // numbers or dates.
            _xlWorkSheet.Cells.NumberFormat = "@";

            CurrentColumn = 1;
            CurrentRow = 1;
        }

        /// <summary>
        /// The id is zero-based and maps to sheet id + 1. If the workbook has fewer sheets, one
        /// sheet is appended after the last. With one sheet, id 0 selects sheet 1, and id 1 or id 4
        /// both add sheet 2.
        /// </summary>
        public override void CreateSelectWorksheet(int id)
        {
            _xlWorkSheet = _xlWorkBook.Sheets.Count < id + 1
                ? _xlWorkBook.Sheets.Add(After: _xlWorkBook.Sheets[_xlWorkBook.Sheets.Count])
                : _xlWorkBook.Sheets[id + 1];
            
            // Selecting matters because the column, row and cell setters go through _excelApp,
            // which acts on the active sheet.
            _xlWorkSheet.Select();
        }

        // I/O
        
        public override void LoadDocument(string fileName)
        {
            try
            {
                Workbooks books = _excelApp.Application.Workbooks;
                // The opened workbook replaces _xlWorkBook, but _xlWorkSheet still points to the
                // previous sheet until CreateSelectWorksheet runs.
                _xlWorkBook = books.Open(fileName, ReadOnly: false);
            }
            catch (Exception ex)
            {
                Ae.ReportAndLog("Datei laden", MsgTypeId.Fatal, ex.Message);
            }
        }
        
        public override void SaveDocument(string fileName)
        {
            try
            {
                // Saves whatever workbook is active, not necessarily _xlWorkBook, under the given
                // name with the default format.
                _excelApp.ActiveWorkbook.SaveAs(fileName, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // Marking the workbook as saved keeps a later Quit from treating it as having
                // unsaved changes.
                _excelApp.ActiveWorkbook.Saved = true;
            }
            catch (Exception ex)
            {
                Ae.ReportAndLog("Datei speichern", MsgTypeId.Fatal, ex.Message);
            }
        }

        // Column operations

        public override void SetWorksheetName(string name) { _xlWorkSheet.Name = name; }

        public override void SetColumnHidden(int col) { _excelApp.Columns[col].Hidden = true; }

        public override void SetColumnWidth(int width, int col) { _excelApp.Columns[col].ColumnWidth = width; }

        public override void SetColumnAlignment(HorizontalAlignment ha, int col) { _excelApp.Columns[col].HorizontalAlignment = EeHorizontalAlignmentToExcel(ha);  }

        public override void SetRowBold() { _excelApp.Rows[CurrentRow].Font.Bold = true; }

        public override void SetRowAlignment(HorizontalAlignment ha) { _excelApp.Rows[CurrentRow].HorizontalAlignment = EeHorizontalAlignmentToExcel(ha); }

        public override void SetColumnNumberFormat(string format, int col) { _excelApp.Columns[col].NumberFormat = format; }

        /// <summary>
        /// Returns the cell's address string, so callers can refer to the written cell in other
        /// formulas.
        /// </summary>
        public override string SetCellFormula(string formula, int row, int col)
        {
            _excelApp.Cells[row, col].Formula = formula;
            return (string)_excelApp.Cells[row, col].Address;
        }

        // Cell manipulation
        
        public override void SetCellNumberFormat(string format)
        {
            _excelApp.Cells[CurrentRow, CurrentColumn].NumberFormat = format;
        }

        public override void SetCellBackgroundColor(Color color, int col)
        {
            // ColorTranslator.ToOle turns the .NET Color into the OLE color integer that Excel's
            // Interior.Color takes.
            _excelApp.Cells[CurrentRow, col].Interior.Color = ColorTranslator.ToOle(color);
        }
        
        /// <summary>
        /// Quits both applications before releasing the COM references to them, the workbook and
        /// the sheet.
        /// </summary>
        public override void Dispose()
        {
            _excelApp.Quit();

            _wordApp.Quit(); // Word doesn't always close in the Process Manager

            Marshal.FinalReleaseComObject(_excelApp);
            Marshal.FinalReleaseComObject(_wordApp);
            Marshal.FinalReleaseComObject(_xlWorkBook);
            Marshal.FinalReleaseComObject(_xlWorkSheet);
        }

        // Basic cell operations which are sometimes implemented differently in the Excel component libraries

        public override void ClearColumn(int column) { _excelApp.Columns[column].Value = ""; }

        /// <summary>
        /// Assigning to the cell writes its value; with the text format from InitEngine it is
        /// stored as text.
        /// </summary>
        public override void SetCellTextValue(string value) { _excelApp.Cells[CurrentRow, CurrentColumn] = value; }
        public override void SetCellText(string value, int col) { _excelApp.Cells[CurrentRow, col] = value; }

        public override void SetCellNumberValue(decimal value) { _excelApp.Cells[CurrentRow, CurrentColumn] = value; }
        public override void SetCellNumberValue(decimal value, int col) { _excelApp.Cells[CurrentRow, col] = value; }

        /// <summary>
        /// The image is written to a file because AddPicture takes a path. It is embedded rather
        /// than linked, so the file can be deleted afterwards.
        /// </summary>
        public override void SetCellPicture(Image image)
        {
            try
            {
                string path = DataControl.GetGrafikFileName(Ae, true);

                image.Save(path);

                Range range = (Range)_xlWorkSheet.Cells[CurrentRow, CurrentColumn];

                // Left and Top come back boxed as double, so each is unboxed before narrowing to
                // float.
                float left = (float)(double)range.Left;
                float top = (float)(double)range.Top;
                // The one-point offset places the picture just inside the cell border. The image's
                // pixel width and height are passed as the shape size.
                _xlWorkSheet.Shapes.AddPicture(path, Microsoft.Office.Core.MsoTriState.msoFalse,
                    Microsoft.Office.Core.MsoTriState.msoCTrue, left + 1, top + 1, image.Width, image.Height);

                if (File.Exists(path)) File.Delete(path);
            }
            catch (Exception ex)
            {
                // Any failure, from the save to the insert, is reported through Ae instead of
                // being thrown.
                Ae.OnError(ex, "", true);
            }
        }
        public override void SetCellAlignment(HorizontalAlignment ha, int col) { _excelApp.Cells[CurrentRow, col].HorizontalAlignment = EeHorizontalAlignmentToExcel(ha); }
        
        public override void SetCellBold(int col) { _excelApp.Cells[CurrentRow, col].Font.Bold = true; }
        public override void SetCellItalic() { _excelApp.Cells[CurrentRow, CurrentColumn].Font.Italic = true; }
        public override void SetCellUnderline() { _excelApp.Cells[CurrentRow, CurrentColumn].Font.Underline = true; }

        // Getters
        
        public override string GetWorksheetName() { return _xlWorkSheet.Name; }
        
        /// <summary>
        /// Uses Excel's last-cell marker on the active sheet, which can lie beyond the last cell
        /// that holds a value.
        /// </summary>
        public override int GetLastFilledRow()
        {
            return _excelApp.Cells.SpecialCells(XlCellType.xlCellTypeLastCell, Type.Missing).Row;
        } 
        
        /// <summary>
        /// A column of -1 stands for no column and yields an empty string; an empty cell also
        /// yields an empty string.
        /// </summary>
        public override String GetCellValue(int col) { return col == -1 ? string.Empty : (_excelApp.Cells[CurrentRow, col].Value2?.ToString() ?? string.Empty); }

        public override Boolean GetCellValueExists(int col) { return _excelApp.Cells[CurrentRow, col].Value2 != null; }
        
        /// <summary>
        /// The active sheet's used range is found with a backward "*" search, by rows for the last
        /// row and by columns for the last column. One DataTable column is added for each sheet
        /// column, named "1", "2" and so on. Each sheet row becomes a string row.
        /// </summary>
        public override void ConvertFileToDataTable(ref DataTable dt, string filePath)
        {
            bool fileChanged = false;
            // A path that changes means a temporary .xls copy was made, and it is deleted at the
            // end.
            string newFile = ConvertFileToXls(filePath);
            if (filePath != newFile) fileChanged = true;
            filePath = newFile;
            object rowCounter = 0;

            Ae.Report(1, "Lade " + filePath);

            Application _app = new Application { DisplayAlerts = false };
            Workbook workBook = null;
            // The open runs on a task so the wait can end through the cancellation token; the
            // workbook is opened read-only.
            Task.Run(() => workBook = _app.Workbooks.Open(filePath, 0, true, 5, "", "", true, XlPlatform.xlWindows, "\t", false, false, 0,
                    true, 1, 0), Ae.Ct).Wait(Ae.Ct);
            
            Worksheet worksheet = (Worksheet)workBook.ActiveSheet;
            
            int worksheetLastRow =
                worksheet.Cells.Find("*", Missing.Value, Missing.Value, Missing.Value,
                    XlSearchOrder.xlByRows, XlSearchDirection.xlPrevious, false, Missing.Value, Missing.Value)
                    .Row;
            int worksheetLastColum =
                worksheet.Cells.Find("*", Missing.Value, Missing.Value, Missing.Value,
                    XlSearchOrder.xlByColumns, XlSearchDirection.xlPrevious, false, Missing.Value, Missing.Value)
                    .Column;

            // The do-while adds at least one column. With a last column of 3, columns "1" to "3"
            // are added and colCounter ends at 4.
            int colCounter = 1;
            do
            {
                dt.Columns.Add(colCounter.ToString());
                colCounter++;
            } while (worksheetLastColum >= colCounter);

            rowCounter = Convert.ToInt32(rowCounter) + 1;
            // This is one more than the number of columns, which is why the row copy loop below
            // uses c < dataTableColumns.
            int dataTableColumns = colCounter;

            colCounter = 1;

            // rowCounter gives the sheet row to read, starting at 1. colCounter only counts
            // passes, so rows 1 to worksheetLastRow are read, and at least one row is read.
            do
            {
                // Cancellation is checked before each row and throws, so the Close and release
                // steps below are skipped.
                if (Ae.Ct.IsCancellationRequested)
                    throw new OperationCanceledException();
                DataRow dr = dt.NewRow();
                for (int c = 1; c < dataTableColumns; c++) dr[c - 1] = Convert.ToString(((Range)worksheet.Cells[rowCounter, c]).Value2 ?? "");
                dt.Rows.Add(dr);

                rowCounter = Convert.ToInt32(rowCounter) + 1;
                // Progress is reported every 50 rows as a percentage. After row 49, rowCounter is
                // 50; with 200 rows that gives 50 * 100 / 200 = 25.
                if ((int)rowCounter % 50 == 0)
                {
                    Ae.Report((int)(((int)rowCounter * 100) / (decimal)worksheetLastRow),
                        string.Format("Lese Zeile {0}/{1}", rowCounter, worksheetLastRow));
                }

                colCounter++;
            } while (worksheetLastRow >= colCounter);

            // Closes this method's own Excel instance and releases it, the workbook and the sheet.
            _app.Workbooks.Close();
            Marshal.FinalReleaseComObject(_app);
            Marshal.FinalReleaseComObject(workBook);
            Marshal.FinalReleaseComObject(worksheet);

            if (fileChanged)
                FileOperations.FileHandler.DeleteFile(filePath, Ae);
        }

        /// <summary>
        /// Opens the document in the engine's Word instance, applies ReplaceVariableFields, and
        /// embeds the saved file as an OLE object on the current sheet.
        /// </summary>
        public override void ImportWord(string filePath)
        {
            Microsoft.Office.Interop.Word.Document wordDoc = _wordApp.Documents.Open(filePath);
            
            ReplaceVariableFields(wordDoc);

            _xlWorkSheet.OLEObjects().Add(Filename: wordDoc.FullName, Link: false, DisplayAsIcon: false, IconIndex: 0,
                IconFileName: "", IconLabel: "", Left: 0, Top: 0, Width: 0, Height: 0);
        }

        /// <summary>
        /// For each property of Globals.Tv, a VariableItem with a value, or each item of a
        /// VariableCollection, goes to Find.Execute. The search text is the cleaned key, case is
        /// matched, and the value is passed in the replace-with position. Null properties are
        /// skipped.
        /// </summary>
        private void ReplaceVariableFields(Microsoft.Office.Interop.Word.Document wordDoc)
        {
            foreach (PropertyInfo propInfo in Globals.Tv.GetType().GetProperties())
            {
                object? tmp = propInfo.GetValue(Globals.Tv, null);
                if (tmp != null)
                {
                    if (tmp is VariableItem item)
                    {
                        if (item.Value is not null)
                            wordDoc.Content.Find.Execute(TextVariables.CleanVariableKey(item.Key, true), true, Type.Missing,
                                Type.Missing,
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                item.Value);
                    }

                    if (tmp is not VariableCollection collection) continue;
                    foreach (VariableItem? subItem in collection)
                    {
                        wordDoc.Content.Find.Execute(TextVariables.CleanVariableKey(subItem!.Key, true), true, Type.Missing,
                            Type.Missing,
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                            subItem.Value);
                    }
                }

                // The document is saved once per property, so the file read by ImportWord's OLE
                // insert includes all the changes.
                wordDoc.Save();
            }
        }

        // Micosoft engine related functions
        public override void MergeCells(int colStart, int colEnd) {     _xlWorkSheet.Range[_xlWorkSheet.Cells[CurrentRow, colStart], _xlWorkSheet.Cells[CurrentRow, colEnd]].Merge(); }
        
        /// <summary>
        /// Startet die Konvertation der übergebenen Datei in das Excel 97-2003-Format (.xls)
        /// </summary>
        /// <param name="filePath">Pfad der zu konvertierenden Datei</param>
        /// <returns>Der Pfad der nun konvertierten Datei im .xls-Format</returns>
        private string ConvertFileToXls(string filePath)
        {
            // Check if file is not in correct excelformat
            if (!string.Equals(Path.GetExtension(filePath), ".xls", StringComparison.OrdinalIgnoreCase))
            {
                //open workbook
            Application excel = new Application { DisplayAlerts = false };
            // A separate Excel instance with alerts off does the conversion, independent of
            // _excelApp.
            Microsoft.Office.Interop.Excel.Workbooks workbooks = excel.Application.Workbooks;
            Workbook xlWorkbook = workbooks.Open(filePath);
            
                //save copy as .xls and close
                string xlsPath = Path.GetFileNameWithoutExtension(filePath) + ".xls";
                // The .xls copy goes into the source file's folder when the path has one, so
                // "a/b.xlsx" becomes "a/b.xls".
                if (Path.GetDirectoryName(filePath) is { } tmp)
                {
                    xlsPath = Path.Combine(tmp, Path.GetFileNameWithoutExtension(filePath) + ".xls");
                }
            // A copy is written first and then reopened, so the source workbook is never changed.
            xlWorkbook.SaveCopyAs(xlsPath);

                //open saved file, change to xls format, update sheets
            Workbook xlWorkbookxls = workbooks.Open(xlsPath);
            // Saving as xlWorkbookNormal stores the copy in the Excel 97-2003 format that its .xls
            // name implies.
            xlWorkbookxls.SaveAs(xlsPath, XlFileFormat.xlWorkbookNormal, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            Worksheet xlsWorksheet = xlWorkbookxls.Sheets[1];
            
                //set new path, close books, release objects
            filePath = xlsPath;
            // The converted book is closed with saving and the source without, before the
            // collection is closed and the instance quits.
            xlWorkbookxls.Close(true);
            xlWorkbook.Close(false);
            workbooks.Close();
                Marshal.ReleaseComObject(xlWorkbook);
                Marshal.ReleaseComObject(workbooks);
                if (xlsWorksheet != null) Marshal.ReleaseComObject(xlsWorksheet);
            excel.Quit();
                Marshal.FinalReleaseComObject(excel);
        }
            
            // Returns the .xls path when a conversion took place, otherwise the original path.
            return filePath;
        }
        
        // Translation of own enumerations to types known to the respective libraries

        private XlHAlign EeHorizontalAlignmentToExcel(HorizontalAlignment eha)
        {
            // Alignments with no match fall back to left alignment.
            XlHAlign retValue = eha switch
            {
                HorizontalAlignment.Left => XlHAlign.xlHAlignLeft,
                HorizontalAlignment.Right => XlHAlign.xlHAlignRight,
                HorizontalAlignment.Center => XlHAlign.xlHAlignCenter,
                _ => XlHAlign.xlHAlignLeft
            };

            return retValue;
        }
    }
}
