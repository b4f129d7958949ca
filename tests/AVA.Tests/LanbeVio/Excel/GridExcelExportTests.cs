using System.Windows.Forms;
using AVA.Tests.AVAUI.Prices;
using AVA.Tests.LanbeVio.Core;
using ClosedXML.Excel;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.Licensing;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.LanbeVio.Excel
{
    /// <summary>A grid's "Excel export" from its context menu, with the ClosedXML setting on.</summary>
    [Collection(CoreFixture.Collection)]
    public class GridExcelExportTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        /// <summary>
        /// The file chosen in the save dialog gets the grid's headers in the first row and each
        /// cell below its header; then the user is asked whether to open the file. A text longer than
        /// an Excel cell holds stops the export: the error protocol shows instead.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ContextMenuExportWritesHeadersAndCellsInTheirColumns(bool tooLongText)
        {
            var path = Path.Combine(_f.Root, "tabelle.xlsx");
            var dc = new DataControl();
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            dc.ConfigPrg.UseClosedXmlApi = true;
            using var window = new Form();
            var grid = new AvaDataGridView { Dock = DockStyle.Fill };
            window.Controls.Add(grid);
            window.Show();
            grid.InitDataTable(dc.ConfigPrg.UiP);
            var dt = grid.InitDataColumns("Nummer", "Kurztext");
            dt.Rows.Add("01.0101", "Beton liefern");
            dt.Rows.Add("01.0102", tooLongText ? new string('x', 32768) : "Schalung");
            grid.InitExportOutput(dc, "Tabelle");

            var seen = new List<string>();
            var answered = new HashSet<Form>();
            var deadline = DateTime.Now.AddSeconds(60);
            using var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (_, _) =>
            {
                var dialogs = Application.OpenForms.Cast<Form>().Where(d => d != window && d.Visible && d.Modal).ToList();
                var fileDialog = dialogs.FirstOrDefault(d => PreisExcelImportTests.FileDialogOf(d) != null);
                if (DateTime.Now > deadline)
                {
                    seen.AddRange(dialogs.Select(d => "deadline: " + d.GetType().Name));
                    dialogs.ForEach(d => d.Close());
                }
                else if (fileDialog != null)
                {
                    // on a fresh home Mono's file dialog opens on a missing Desktop folder and says so
                    foreach (var box in dialogs.Where(d => d.GetType().Name == "MessageBoxForm" && answered.Add(d)))
                        box.BeginInvoke(new Action(box.Close));
                    if (dialogs.Count > 1 || !AVAUI.MainWindow.Shown(fileDialog) || !answered.Add(fileDialog))
                        return;
                    // Mono's save dialog checks its current folder even for a full path, and starts
                    // in the user's Desktop folder, which is missing here.
                    var fd = PreisExcelImportTests.FileDialogOf(fileDialog);
                    fd.CheckPathExists = false;
                    fileDialog.BeginInvoke(new Action(() => PreisExcelImportTests.Choose(fd, path)));
                }
                else
                {
                    // the question whether to open the written file: "Nein"
                    foreach (var dialog in dialogs.Where(answered.Add))
                    {
                        seen.Add(dialog.GetType().Name);
                        var no = AVAUI.Mb.FormDriver.All(dialog).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.No);
                        dialog.BeginInvoke(new Action(() => { if (no != null) no.PerformClick(); else dialog.Close(); }));
                    }
                }
            };
            timer.Start();
            grid.ContextMenuStrip.Items[0].PerformClick();
            timer.Stop();

            if (tooLongText)
            {
                Assert.Equal(["FormErrorProtocol"], seen);
                return;
            }
            Assert.Equal(["AvaMessageBoxDialog"], seen);
            using var wb = new XLWorkbook(path);
            var ws = wb.Worksheets.First();
            Assert.Equal(new[] { "Nummer", "Kurztext" }, new[] { 1, 2 }.Select(c => ws.Cell(1, c).GetString()));
            Assert.Equal(new[] { "01.0101|Beton liefern", "01.0102|Schalung" }, new[] { 2, 3 }.Select(r => ws.Cell(r, 1).GetString() + "|" + ws.Cell(r, 2).GetString()));
        }
    }
}
