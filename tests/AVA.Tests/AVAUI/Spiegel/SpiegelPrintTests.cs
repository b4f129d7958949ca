using System.Reflection;
using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVALibrary.PrintUi;
using AVAUI.Print;
using DevExpress.XtraPrinting;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Reporting;
using Xunit;

namespace AVA.Tests.AVAUI.Spiegel
{
    /// <summary>
    /// The price comparison's print (Drucken > Preisspiegel) for two bidders, behind the licence
    /// check (see MainWindow): its preview is exported as the user exports it.
    /// </summary>
    public class SpiegelPrintTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        /// <summary>A bidder's unit prices for the positions, inserted into the price comparison as the import inserts it.</summary>
        private void AddBidder(int number, string name, params decimal[] prices)
        {
            var p = _mw.Dc.Project;
            var b = new BieterClass { DisplayName = name };
            var positions = p.Positions.Cast<Position>().OfType<LeistungsPosition>().Where(lp => EinheitClass.IsSet(lp.Einheit)).ToList();
            for (var i = 0; i < positions.Count; i++)
            {
                var pp = new PositionPreis(positions[i]);
                pp.SetPreisanteil(1, prices[i]);
                b.ProjectPreise.Add(pp);
            }
            p.Spiegel ??= new PreisSpiegel(p);
            LogicProject.InsertBieter(p.Spiegel, new BieterSpiegel(b, number, p.Positions, true), new ErrorDataCollection());
        }

        private static T Field<T>(object o, string name, Type type = null) =>
            (T)(type ?? o.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(o);

        /// <summary>Drucken > Preisspiegel (or <paramref name="open"/>), its settings made by <paramref name="set"/>, then Seitenansicht in its dialog: the preview that opens.</summary>
        private FormReporting PrintPreview(Action<FormPrintSpiegel> set = null, Action open = null)
        {
            FormReporting preview = null;
            _mw.Answer<FormPrintSpiegel>(open ?? (() => _mw.Click("menuDruckenPreisspiegel")), d =>
            {
                try
                {
                    MainWindow.WaitFor(() => !((FormPrintSpiegel)d).IsLoading, 60, "for the print dialog");
                    FormDriver.Find<CheckBox>(d, "checkBoxPreisbasis").Checked = false;   // no price basis date in this project
                    set?.Invoke((FormPrintSpiegel)d);
                    FormDriver.Find<Button>(d, "buttonPdf").PerformClick();
                    var end = DateTime.Now.AddSeconds(60);
                    while ((preview = Application.OpenForms.OfType<FormReporting>().FirstOrDefault()) == null && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                }
                finally
                {
                    d.Close();
                }
            });
            Assert.True(preview != null, "no preview; " + string.Join("; ", _mw.Messages));
            return preview;
        }

        /// <summary>Export > PDF in the preview, the file typed in its save dialog (the standard output folder); the question whether to open it is answered No.</summary>
        private string ExportPdf(FormReporting preview)
        {
            var save = Field<SaveFileDialog>(preview, "saveFileDialog");
            var folder = ConfigLoadHandler.GetStandardPrintOutputPath(_mw.Dc.Project.ProjektDirectoryPath, _mw.Dc.ConfigPrg, _mw.Dc.Config);
            Directory.CreateDirectory(folder);
            var typed = Path.Combine(folder, "Preisspiegel");
            // the save dialog comes first, then the question
            _mw.Answer<Form>(() => _mw.Answer<Form>(() => Field<ToolStripMenuItem>(preview, "PdfToolStripMenuItem").PerformClick(),
                open => FormDriver.All(open).OfType<Button>().Single(b => b.Text == "Nein").PerformClick()), dialog =>
            {
                Assert.Same(Field<Form>(save, "form", typeof(FileDialog)), dialog);
                Field<ComboBox>(save, "fileNameComboBox", typeof(FileDialog)).Text = typed;
                Field<Button>(save, "openSaveButton", typeof(FileDialog)).PerformClick();
            });
            return typed + ".pdf";
        }

        /// <summary>
        /// A PDF page's text as it reads, its lines from the top: the words of about one baseline
        /// make a line, left to right (as the report stand-in reads a PDF). A printed row's texts
        /// stand fractions of a point apart (the bidders' rows are taller than the position's, their
        /// prices larger), so the order of the words by their exact baselines is no reading order.
        /// </summary>
        private static string PageText(UglyToad.PdfPig.Content.Page page)
        {
            var words = page.GetWords().OrderByDescending(w => w.BoundingBox.Bottom).ThenBy(w => w.BoundingBox.Left).ToList();
            var lines = new List<string>();
            while (words.Count > 0)
            {
                double baseline = words[0].BoundingBox.Bottom;
                var line = words.TakeWhile(w => Math.Abs(w.BoundingBox.Bottom - baseline) < 2).ToList();
                words.RemoveRange(0, line.Count);
                lines.Add(string.Join(" ", line.OrderBy(w => w.BoundingBox.Left).Select(w => w.Text)));
            }
            return string.Join(" ", lines);
        }

        /// <summary>Free-text positions of main group 01 and its group 01, as typed in Ausschreibung (HG, OG, LB FF, then Pos).</summary>
        private void AddPositions(params (string number, string text, decimal quantity)[] positions)
        {
            var dc = _mw.Dc;
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            var hg = new Hauptgruppe("01", "Rohbau", true);
            dc.Project.Hauptgruppen.Add(hg);
            var og = new Obergruppe("01", "Erdarbeiten", lb, hg);
            dc.Project.Obergruppen.Add(og);
            foreach (var (number, text, quantity) in positions)
            {
                var pt = new Positionstext(lb, "01", "01", null, null, null, number, null, true);
                pt.SetKurztext(text);
                pt.SetEinheit(new EinheitClass("m2"));
                dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt)) { Hauptgruppe = hg, Obergruppe = og };
                lp.UpdatePositionPerPositionstext(pt, 0);
                var ae = new AvaError("LV");
                new LogicPos.PosInserter(dc, dc.Project, ae, null).InsertPositionByPosition(dc.Project, lp, true);
                Assert.True(ae.IsSuccessful(false), ae.PrintToString());
                ((LeistungsPosition)dc.Project.Positions[lp.PosIndex]).Menge.SetMenge(MType.Input, quantity);
            }
        }

        /// <summary>
        /// Two bidders' unit prices for 10 m2 and 4 m2 of an LV with main group and group: the
        /// exported PDF lists each bidder's position prices on the position page under the column
        /// header with the bidders' names (it was left out when a page break came before the first
        /// position), and their sums.
        /// </summary>
        [Fact]
        public void ExportedPreisspiegelHoldsTheBiddersPricesUnderTheirNames()
        {
            _mw.Show();
            AddPositions(("01", "Aushub", 10m), ("02", "Beton", 4m));
            AddBidder(1, "Bau-Maier", 20m, 50m);   // 200 + 200: 400
            AddBidder(2, "Hoch-AG", 15m, 60m);     // 150 + 240: 390

            using var preview = PrintPreview();
            var pdf = ExportPdf(preview);
            preview.Close();

            using var doc = UglyToad.PdfPig.PdfDocument.Open(pdf);
            var pages = doc.GetPages().Select(PageText).ToList();
            var positions = pages.Single(t => t.Contains("Aushub"));
            Assert.Contains("Mittel Min Max Hoch-AG Bau-Maier", positions);
            Assert.Contains("10,00 m² PP 150,00 200,00", positions);
            Assert.Contains("4,00 m² PP 240,00 200,00", positions);
            Assert.Contains(pages, t => t.Contains("GESAMTSUMME EUR 390,00 400,00"));
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// Angebotsprüfung → Auswertung → Drucken → Seitenansicht: the preview belongs to the
        /// evaluation window, so it stays in front of it once the print dialog is closed (it was
        /// given the main window, and the evaluation window covered it).
        /// </summary>
        [Fact]
        public void PreviewOfTheEvaluationsPrintBelongsToTheEvaluationWindow()
        {
            _mw.Show();
            AddPositions(("01", "Aushub", 10m));
            AddBidder(1, "Bau-Maier", 20m);
            _mw.HoldSeat(global::LanbeVio.ProgramModule.Angebotspruefung);
            _mw.ShowTab("tabPageAngebotspruefung");
            _mw.Field<Button>("buttonAuswertung").PerformClick();
            var evaluation = Application.OpenForms.OfType<global::AVAUI.Spiegel.FormSpiegelAuswertung>().Single();
            MainWindow.WaitFor(() => !evaluation.IsLoading, 60, "for the evaluation");

            using var preview = PrintPreview(open: () => FormDriver.Find<Button>(evaluation, "buttonOK").PerformClick());
            Assert.Same(evaluation, preview.Owner);
            preview.Close();
            evaluation.Close();
        }

        /// <summary>
        /// The sum sheet's options (Optionen beside Summenblatt): the overview table shows the
        /// tax instead of the net sum when so chosen; its page's header has the print date (the
        /// first page of a report had its header's values left empty).
        /// </summary>
        [Fact]
        public void SumSheetOverviewShowsTheColumnsChosenInItsOptions()
        {
            _mw.Show();
            AddPositions(("01", "Aushub", 10m), ("02", "Beton", 4m));
            AddBidder(1, "Bau-Maier", 20m, 50m);   // 400, tax 80
            AddBidder(2, "Hoch-AG", 15m, 60m);     // 390, tax 78

            using var preview = PrintPreview(d => _mw.Answer<FormSpiegelSummenBlatt>(() => FormDriver.Find<Button>(d, "buttonOptionsSummenblatt").PerformClick(), s =>
            {
                FormDriver.Find<CheckBox>(s, "checkBoxNettosumme").Checked = false;
                FormDriver.Find<CheckBox>(s, "checkBoxUmsatzsteuer").Checked = true;
                FormDriver.Find<Button>(s, "buttonOkay").PerformClick();
            }));
            var overview = BrickSelector.GetBricks(Field<AvaReport>(preview, "_report").Pages[0]).OfType<VisualBrick>().Where(b => b.IsVisible && b.Rect.Width > 0).Select(b => b.Text).ToList();
            preview.Close();

            Assert.Contains("USt", overview);
            Assert.Contains("78,00", overview);
            Assert.Contains("80,00", overview);
            Assert.DoesNotContain("Netto", overview);
            Assert.Contains(overview, t => t.StartsWith("Ausdruck vom "));
            Assert.Empty(_mw.Messages);
        }
    }
}
