/*
 * Checks the price-table import from an Excel sheet in two ways: through the whole dialog, and
 * through the importer on its own. The theory writes a small workbook with ClosedXML and installs
 * the main window's thread context. It then shows the import form modally and drives it from a
 * timer. The timer answers the file dialog with the sheet's path, records and closes any other
 * dialog, and closes the form once the background read has filled the importer's table. The fact
 * builds a table by hand, maps its columns to position number, price share 1 and index 1, and
 * fills an estimate price table directly. FileDialogOf and Choose find and answer the file dialog
 * through its non-public fields.
 */
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using AVAUI.ImportExport;
using ClosedXML.Excel;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.Licensing;
using LanbeVio.UiControls.DataGrid;
using AVA.Tests.LanbeVio.Core;
using Xunit;

namespace AVA.Tests.AVAUI.Prices
{
    /// <summary>The price-table import from an Excel sheet, as the main window opens it.</summary>
    [Collection(CoreFixture.Collection)]
    public class PreisExcelImportTests : IDisposable
    {
        /// <summary>
        /// A fresh fixture for each test, disposed in Dispose; its Root folder holds the workbook
        /// and the prices folder.
        /// </summary>
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        /// <summary>
        /// The dialog asks for the sheet, reads it in the background and shows it in its grid; the
        /// importer that turns the assigned columns into prices gets the same table.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SheetReachesGridAndImporter(bool closedXml)
        {
            var path = Path.Combine(_f.Root, "preise.xlsx");
            using (var wb = new XLWorkbook())
            {
                var ws = wb.Worksheets.Add("Preise");
                // A header row, then two positions whose EP are 12.5 and 40.
                ws.Cell(1, 1).Value = "Pos."; ws.Cell(1, 2).Value = "Kurztext"; ws.Cell(1, 3).Value = "EP";
                ws.Cell(2, 1).Value = "01.0101"; ws.Cell(2, 2).Value = "Beton liefern"; ws.Cell(2, 3).Value = 12.5;
                ws.Cell(3, 1).Value = "01.0102"; ws.Cell(3, 2).Value = "Schalung"; ws.Cell(3, 3).Value = 40;
                wb.SaveAs(path);
            }
            // The current AutoInstall flag and context are saved and restored in finally.
            // AutoInstall is off so that creating the form's controls does not replace the context
            // set here with a WindowsFormsSynchronizationContext.
            var autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
            var previousContext = SynchronizationContext.Current;
            WindowsFormsSynchronizationContext.AutoInstall = false;
            var context = new MainWindow.ThreadContext();
            SynchronizationContext.SetSynchronizationContext(context);
            var messages = new List<string>();
            try
            {
                var dc = new DataControl();
                dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
                dc.ConfigPrg.UseClosedXmlApi = closedXml;
                // The prices folder under the fixture's root is created before the price-table
                // manager is initialised on it.
                dc.ConfigSys.PathPrices = Path.Combine(_f.Root, "Preise");
                Directory.CreateDirectory(dc.ConfigSys.PathPrices);
                dc.Prt.InitPreistabellenManager(dc, new AvaError("Preise"), new AvaError("Preise laden"));
                dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);

                using var form = new FormPreisImport(dc, Preistabelle.Type.KalkuliertePreise);
                T Field<T>(string name) => (T)typeof(FormPreisImport).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form);
                // Mono's file dialog opens in the last folder it saw, else on a Desktop that may not exist (a message box then)
                Field<OpenFileDialog>("openFileDialog").InitialDirectory = _f.Root;
                // Each dialog is handled once: HashSet.Add returns false for one already answered,
                // so later ticks neither retype the path nor close it again.
                var answered = new HashSet<Form>();
                // After one minute the modal forms are closed from the last opened back, so
                // ShowDialog returns. The "timed out" entry then fails the test.
                var end = DateTime.Now.AddMinutes(1);
                using var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (_, _) =>
                {
                    if (DateTime.Now > end)
                    {
                        timer.Stop();
                        messages.Add("timed out");
                        foreach (var open in Application.OpenForms.Cast<Form>().Where(d => d.Modal).Reverse().ToList())
                            open.Close();
                        return;
                    }
                    // a dialog's buttons take a click only once Mono has shown it
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(d => d != form && d.Visible && d.Modal && MainWindow.Shown(d) && answered.Add(d)).ToList())
                    {
                        // The path is typed and the button clicked through BeginInvoke, so this
                        // runs after the tick has returned, on the dialog's own message loop.
                        if (FileDialogOf(dialog) is FileDialog fd)
                            dialog.BeginInvoke(new Action(() => Choose(fd, path)));
                        else
                        {
                            // Any other dialog, such as an error box, is recorded with its type,
                            // caption, message-box text (read by reflection where the field
                            // exists) and its controls' texts, then closed. Assert.Empty then
                            // shows that text.
                            messages.Add(dialog.GetType().Name + ": " + dialog.Text + " " + typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm")?.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog) + string.Join(" ", Mb.FormDriver.All(dialog).Select(c => c.Text)));
                            dialog.BeginInvoke(new Action(dialog.Close));
                        }
                    }
                    // This is the only way the form closes on success: a dialog has been answered,
                    // the background worker has finished, and the importer's table has rows.
                    if (answered.Count > 0 && form.Visible && !Field<System.ComponentModel.BackgroundWorker>("backgroundWorkerPreisImport").IsBusy
                        && Field<PreisExcelImport>("_excelImporter").Dt?.Rows.Count > 0)
                        form.Close();
                };
                timer.Start();
                form.ShowDialog();

                Assert.Empty(messages);
                var dt = Field<PreisExcelImport>("_excelImporter").Dt;
                // The grid shows the very table the importer will turn into prices, not a copy.
                Assert.Same(Field<AvaDataGridView>("dataGridView").DataTable, dt);
                var rows = dt.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToList();
                // The joined rows use the culture's number format, so 12.5 may read "12,5" or
                // "12.5"; the check therefore takes the prefix "12" and a "5" anywhere.
                Assert.Contains(rows, r => r.StartsWith("01.0101|Beton liefern|12") && r.Contains("5"));
                Assert.Contains(rows, r => r.StartsWith("01.0102|Schalung|40"));
            }
            finally
            {
                // The restore runs in the order opposite to the setup; the context is disposed
                // last, once it is no longer current.
                SynchronizationContext.SetSynchronizationContext(previousContext);
                WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
                context.Dispose();
            }
        }

        /// <summary>
        /// Estimate prices from a sheet whose first row gives its own index for price share 1 and
        /// whose second row gives none: the second price takes the general index, the first keeps
        /// its own, and the general index stays as it was entered.
        /// </summary>
        [Fact]
        public void RowIndexOfOneEstimatePriceIsNotTakenByTheNextRow()
        {
            var dc = new DataControl();
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            var lb = new Leistungsbuch(_f.Root) { Nummer = "77" };
            Positionstext Text(string gpos)
            {
                // Both texts share the Leistungsbuch and its first two levels and differ only in
                // the last argument. Each text is registered with the text manager, where the
                // importer looks up the position numbers of the rows.
                var pt = new Positionstext(lb, "01", "01", null, null, null, gpos, null, true);
                dc.Ptm.TextDictionaryAddUpdatePos(pt);
                return pt;
            }
            var beton = Text("01");
            var schalung = Text("02");
            var dt = new DataTable();
            dt.Columns.Add("Pos."); dt.Columns.Add("PA 1"); dt.Columns.Add("Index 1");
            // Row 1 carries its own index 110 for price share 1; row 2 leaves it empty.
            dt.Rows.Add("01.0101", "12,5", "110");
            dt.Rows.Add("01.0102", "40", "");
            var ae = new AvaError("Preise");
            // Errors go to ae. The table has no header row, so no lines are ignored, and the map
            // ties table columns 0, 1 and 2 to the three import fields.
            var import = new PreisExcelImport(dc, dt, ae);
            import.Eib.ImportData.IgnorierteZeilen = 0;
            import.Eib.ImportData.Map = new ExcelImportDataModel.ColMapCollection
            {
                new ExcelImportDataModel.ColMap { ColInDefintion = (int)ExcelImportIndexes.Positionsnummer, ColInDgv = 0 },
                new ExcelImportDataModel.ColMap { ColInDefintion = (int)ExcelImportIndexes.Preisanteil1, ColInDgv = 1 },
                new ExcelImportDataModel.ColMap { ColInDefintion = (int)ExcelImportIndexes.Preisindex1, ColInDgv = 2 },
            };
            // The general index is new and left unchanged; the asserts expect its value at 0 to be
            // 100.
            var general = new PreisIndex();

            import.PopulatePreistabelleEst(lb, new PreistabelleEst(_f.Root, "Schätzpreise"), general);

            // The error text is passed as the assert message, so a failure shows what the import
            // reported.
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            // Row 1 keeps 110, and row 2 falls back to the general 100 instead of taking 110.
            // General stays at 100, so row 1's value was not written into it.
            Assert.Equal(110m, import.EstPreise[beton.Index].PreisIndex[0]);
            Assert.Equal(100m, import.EstPreise[schalung.Index].PreisIndex[0]);
            Assert.Equal(100m, general[0]);
        }

        /// <summary>The file dialog whose window this is (Mono shows a file dialog as a form of its own).</summary>
        internal static FileDialog FileDialogOf(Form dialog)
        {
            // The type chain is walked because GetField on a derived type does not return private
            // fields declared in its base classes. Null comes back when no level has an "owner"
            // field holding a FileDialog, as for a message box.
            for (var t = dialog.GetType(); t != null; t = t.BaseType)
                if (t.GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog) is FileDialog fd)
                    return fd;
            return null;
        }

        /// <summary>Types the file name into the dialog and presses its open/save button.</summary>
        internal static void Choose(FileDialog fd, string path)
        {
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(fd)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(fd)).PerformClick();
        }
    }
}
