using System.Reflection;
using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVALibrary.ExchangeUi;
using AVAUI.Print;
using AVAUI.Spiegel;
using LanbeVio;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.RichTextEdit;
using Xunit;

namespace AVA.Tests.AVAUI.Spiegel
{
    /// <summary>
    /// The points evaluation of the price comparison (menu Punktebewertung of the tab
    /// Angebotsprüfung), behind the licence check (see MainWindow): an LV of two positions and two
    /// bidders whose prices are typed in through "Neuer Bieter".
    /// </summary>
    public class PunktebewertungTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        /// <summary>Putz 100 m2 and Estrich 10 m2; Bau-Maier offers 6 + 4 and 12 + 8 (1.200), Huber 7 + 5 and 20 + 10 (1.500).</summary>
        private void PricedProject()
        {
            _mw.Show();
            _mw.AddPosition("Putz", 100m);
            _mw.AddPosition("Estrich", 10m, "02");
            _mw.HoldSeat(ProgramModule.Angebotspruefung);
            _mw.ShowTab("tabPageAngebotspruefung");
            NewBidder("Bau-Maier", "6", "4", "12", "8");
            NewBidder("Huber", "7", "5", "20", "10");
        }

        /// <summary>"Neuer Bieter"; Lohn and Sonstiges typed row by row, the unit price following them.</summary>
        private void NewBidder(string name, params string[] shares) =>
            _mw.Answer<FormSpiegelPreiseingabe>(() => _mw.Answer<FormSpiegelNeuerBieter>(() => _mw.Field<Button>("buttonNeuBieter").PerformClick(), d =>
            {
                FormDriver.Find<TextBox>(d, "textBoxBieterName").Text = name;
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            }), pe =>
            {
                FormDriver.Find<CheckBox>(pe, "checkBoxEinheitspreis").Checked = false;
                var grid = FormDriver.Find<AvaDataGridView>(pe, "dataGridView");
                for (var i = 0; i < shares.Length; i++)
                {
                    grid.CurrentCell = grid["Preisanteil" + (i % 2 + 1), i / 2];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = shares[i];
                }
                Click(pe, "buttonOkay");
                if (pe.Visible)
                    pe.Dispose();
            });

        /// <summary>Clicks the button as a user does: the focus moves to it first, which ends a cell's edit.</summary>
        private static void Click(Form form, string button)
        {
            var b = FormDriver.Find<Button>(form, button);
            b.Focus();
            Application.DoEvents();
            b.PerformClick();
        }

        private static T Named<T>(Form form, string text) where T : Control =>
            FormDriver.All(form).OfType<T>().First(c => c.Text == text);

        /// <summary>
        /// Kriterien festlegen: the suitability criterion "Referenzen" with its long text, the award
        /// criteria "Preis" (60 %, ratio to the best offer) and "Qualität" (40 %, points typed in).
        /// </summary>
        private void DefineCriteria()
        {
            _mw.Answer<FormKriterienManager>(() => _mw.Click("menuPunktebewertungKriterienFestlegen"), m =>
            {
                var tabs = FormDriver.Find<TabControl>(m, "tabControl");
                tabs.SelectedIndex = 0;
                _mw.Answer<FormKriterienNewEignung>(() => FormDriver.Find<Button>(m, "buttonNeu").PerformClick(), e =>
                {
                    FormDriver.All(e).OfType<TextBox>().ElementAt(1).Text = "Referenzen";
                    FormDriver.All(e).OfType<DevXEditor>().Single().RichEditControl.AppendText("Drei Bauten gleicher Art");
                    Named<Button>(e, "OK").PerformClick();
                });
                tabs.SelectedIndex = 1;
                AddZuschlag(m, "Preis", 60m, true);
                AddZuschlag(m, "Qualität", 40m, false);
                FormDriver.Find<Button>(m, "buttonOK").PerformClick();
            });
        }

        private void AddZuschlag(Form manager, string name, decimal weight, bool price) =>
            _mw.Answer<FormKriterienNewZuschlag>(() => FormDriver.Find<Button>(manager, "buttonNeu").PerformClick(), z =>
            {
                FormDriver.Find<TextBox>(z, "textBoxName").Text = name;
                FormDriver.Find<SydanixPercentTextBox>(z, "textBoxWeight").DecimalValue = weight;
                FormDriver.Find<RadioButton>(z, price ? "radioButtonWertPreis" : "radioButtonWertCustom").Checked = true;
                var model = FormDriver.Find<ComboBox>(z, "comboBox");
                model.SelectedIndex = model.FindString((price ? PunkteBerechnung.VerhaeltnisBestwert : PunkteBerechnung.Manuell).FullDisplay);
                FormDriver.Find<AbisMengenTextBox>(z, "textBoxMaxPunkte").DecimalValue = price ? 100m : 10m;
                FormDriver.Find<Button>(z, "buttonOK").PerformClick();
            });

        /// <summary>Punkte eingeben: Bau-Maier meets the suitability criterion and gets 5 of 10 for quality, Huber 10 of 10.</summary>
        private void EnterPoints() =>
            _mw.Answer<FormKriterienPunkteEingabe>(() => _mw.Click("menuPunktebewertungPunkteEingeben"), f =>
            {
                var grids = FormDriver.All(f).OfType<DataGridView>().ToList();
                grids[0].Rows[0].Cells[1].Value = true;
                grids[0].Rows[1].Cells[1].Value = true;
                grids[1].Rows[0].Cells[1].Value = 5m;
                grids[1].Rows[1].Cells[1].Value = 10m;
                Named<Button>(f, "OK").PerformClick();
            });

        private Dictionary<string, decimal> PointsColumn()
        {
            var grid = _mw.Field<AvaDataGridView>("dataGridViewSpiegel");
            _mw.WaitForSpiegel(2);
            return grid.DataTable.Rows.Cast<System.Data.DataRow>().ToDictionary(r => (string)r["Bezeichnung"], r => Math.Round((decimal)r["Punktebewertung"], 2));
        }

        /// <summary>
        /// The criteria set in Kriterien festlegen and the points entered are kept after OK and over
        /// saving and opening the project, the long text of the suitability criterion with them;
        /// once saved, "Neu" does not ask to save the points again.
        /// </summary>
        [Fact]
        public void CriteriaAndPointsAreKeptOverSaveAndOpen()
        {
            PricedProject();
            DefineCriteria();
            EnterPoints();
            PointsColumn();
            Assert.Empty(_mw.Messages);

            _mw.Answer<FormProjectSaveDialog>(() => _mw.Click("menuProjektSaveAs"), d =>
            {
                FormDriver.Find<ComboBox>(d, "comboBoxProject").Text = "Schule";
                FormDriver.Find<ComboBox>(d, "comboBoxLv").Text = "Rohbau";
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            });
            _mw.WaitIdle();
            _mw.Click("menuProjektNew");
            _mw.WaitIdle();
            ((ToolStripMenuItem)_mw.Item("menuProject")).DropDownItems.OfType<ToolStripMenuItem>()
                .First(i => i.Text == "Schule | LV: Rohbau").PerformClick();
            _mw.WaitIdle();

            var vergabe = _mw.Dc.Project.Vergabe;
            Assert.Equal("Referenzen", vergabe.Eignungskriterien["01"].Bezeichnung);
            Assert.Contains("Drei Bauten gleicher Art", (string)vergabe.Eignungskriterien["01"].Langtext);
            var preis = (ZuschlagsKriterium)vergabe.Zuschlagskriterien["01"];
            var qualitaet = (ZuschlagsKriterium)vergabe.Zuschlagskriterien["02"];
            Assert.Equal(("Preis", 60m, PunkteSource.PunkteSourceType.Preis, PunkteBerechnung.VerhaeltnisBestwert.Name),
                (preis.Bezeichnung, preis.Weighting, preis.PointSource.Type, preis.ScoreCalc.Name));
            Assert.Equal(("Qualität", 40m, 10m), (qualitaet.Bezeichnung, qualitaet.Weighting, qualitaet.MaxPoints));
            var maier = _mw.Dc.Project.Spiegel.BieterDictionary.Values.Single(b => b.Name == "Bau-Maier");
            Assert.True(((KriteriumPunkteEignung)maier.Eignungskriterien["01"]).Value);
            Assert.Equal(5m, ((KriteriumPunkteZuschlag)maier.Zuschlagskriterien["02"]).ScoreValue);
            Assert.Same(preis, maier.Zuschlagskriterien["01"].Kriterium);
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// Points typed in for quality and the price criterion computed from the offers: the main
        /// window's column sums the weighted points (Bau-Maier 60 + 20, Huber 1.200 / 1.500 * 60 + 40).
        /// </summary>
        [Fact]
        public void PointsSumThePriceAndTheEnteredCriteria()
        {
            PricedProject();
            DefineCriteria();
            EnterPoints();

            Assert.Equal(new Dictionary<string, decimal> { ["Bau-Maier"] = 80m, ["Huber"] = 88m }, PointsColumn());
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// A bidder whose offer is 0 is the best price: Bau-Maier's 1.200 has the ratio 0 to it and
        /// gets no price points, only his 20 for quality; the free offer gets 60 + 40.
        /// </summary>
        [Fact]
        public void AnOfferAboveAZeroBestPriceGetsNoPricePoints()
        {
            _mw.Show();
            _mw.AddPosition("Putz", 100m);
            _mw.AddPosition("Estrich", 10m, "02");
            _mw.HoldSeat(ProgramModule.Angebotspruefung);
            _mw.ShowTab("tabPageAngebotspruefung");
            NewBidder("Bau-Maier", "6", "4", "12", "8");
            NewBidder("Gratis", "0", "0", "0", "0");
            DefineCriteria();
            EnterPoints();

            Assert.Equal(new Dictionary<string, decimal> { ["Bau-Maier"] = 20m, ["Gratis"] = 100m }, PointsColumn());
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// The weights changed in Kriterien festlegen's grid after the points were entered (price
        /// 50 %, quality 50 %): the sum follows them (Bau-Maier 50 + 25, Huber 40 + 50).
        /// </summary>
        [Fact]
        public void WeightsChangedInTheGridCountInTheSum()
        {
            PricedProject();
            DefineCriteria();
            EnterPoints();

            _mw.Answer<FormKriterienManager>(() => _mw.Click("menuPunktebewertungKriterienFestlegen"), m =>
            {
                FormDriver.Find<TabControl>(m, "tabControl").SelectedIndex = 1;
                var grid = FormDriver.Find<AvaDataGridView>(m, "dataGridViewZuschlag");
                foreach (var row in new[] { 0, 1 })
                {
                    grid.CurrentCell = grid["Gewichtung", row];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "50";
                    grid.EndEdit();
                }
                FormDriver.Find<Button>(m, "buttonOK").PerformClick();
            });

            Assert.Equal(50m, ((ZuschlagsKriterium)_mw.Dc.Project.Vergabe.Zuschlagskriterien["01"]).Weighting);
            Assert.Equal(new Dictionary<string, decimal> { ["Bau-Maier"] = 75m, ["Huber"] = 90m }, PointsColumn());
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// The price criterion's maximum set to 50 in Kriterien festlegen's grid, then the criterion
        /// opened with "Bearbeiten" and confirmed as it is: its form shows its own 50 points, and
        /// the 50 stay after OK.
        /// </summary>
        [Fact]
        public void PriceCriterionOpenedForEditingKeepsItsPoints()
        {
            PricedProject();
            DefineCriteria();
            _mw.Answer<FormKriterienManager>(() => _mw.Click("menuPunktebewertungKriterienFestlegen"), m =>
            {
                FormDriver.Find<TabControl>(m, "tabControl").SelectedIndex = 1;
                var grid = FormDriver.Find<AvaDataGridView>(m, "dataGridViewZuschlag");
                grid.CurrentCell = grid["Maximum", 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "50";
                grid.EndEdit();
                FormDriver.Find<Button>(m, "buttonOK").PerformClick();
            });

            decimal shown = -1;
            _mw.Answer<FormKriterienManager>(() => _mw.Click("menuPunktebewertungKriterienFestlegen"), m =>
            {
                FormDriver.Find<TabControl>(m, "tabControl").SelectedIndex = 1;
                var grid = FormDriver.Find<AvaDataGridView>(m, "dataGridViewZuschlag");
                grid.CurrentCell = grid["Zuschlagskriterium", 0];
                _mw.Answer<FormKriterienNewZuschlag>(() => FormDriver.Find<Button>(m, "buttonEdit").PerformClick(), z =>
                {
                    shown = FormDriver.Find<AbisMengenTextBox>(z, "textBoxMaxPunkte").DecimalValue;
                    FormDriver.Find<Button>(z, "buttonOK").PerformClick();
                });
                FormDriver.Find<Button>(m, "buttonOK").PerformClick();
            });

            Assert.Equal(50m, shown);
            Assert.Equal(50m, ((ZuschlagsKriterium)_mw.Dc.Project.Vergabe.Zuschlagskriterien["01"]).MaxPoints);
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// Drucken > Punktebewertung with the award criteria's single points: the preview's PDF
        /// holds the bidders' points in the overview, its columns side by side, and in the details.
        /// </summary>
        [Fact]
        public void PrintedEvaluationHoldsThePoints()
        {
            PricedProject();
            DefineCriteria();
            EnterPoints();
            var preview = PrintEvaluation(details: true);
            var pdf = Path.Combine(_mw.Root, "punkte.pdf");
            ReportOf(preview).ExportToPdf(pdf);
            preview.Close();
            using var doc = UglyToad.PdfPig.PdfDocument.Open(pdf);
            var words = doc.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text).ToList();
            var text = string.Join(" ", words);
            Assert.True(text.Contains("88,00") && text.Contains("80,00") && text.Contains("5,00"), text);
            // Huber in the two overviews and in the details of both criteria and of the sum
            Assert.Equal(5, words.Count(w => w == "Huber"));
        }

        /// <summary>
        /// A suitability criterion added after the points were entered has no points yet: the
        /// printed overview shows "?" for both bidders in its column, beside the first criterion's
        /// ticks.
        /// </summary>
        [Fact]
        public void SuitabilityCriterionAddedAfterThePointsPrintsWithoutPoints()
        {
            PricedProject();
            DefineCriteria();
            EnterPoints();
            _mw.Answer<FormKriterienManager>(() => _mw.Click("menuPunktebewertungKriterienFestlegen"), m =>
            {
                FormDriver.Find<TabControl>(m, "tabControl").SelectedIndex = 0;
                _mw.Answer<FormKriterienNewEignung>(() => FormDriver.Find<Button>(m, "buttonNeu").PerformClick(), e =>
                {
                    FormDriver.All(e).OfType<TextBox>().ElementAt(1).Text = "Zertifikat";
                    Named<Button>(e, "OK").PerformClick();
                });
                FormDriver.Find<Button>(m, "buttonOK").PerformClick();
            });
            var preview = PrintEvaluation(details: false);
            var txt = Path.Combine(_mw.Root, "punkte.txt");
            ReportOf(preview).ExportToText(txt);
            preview.Close();
            var text = File.ReadAllText(txt);
            Assert.Contains("Bau-Maier\t✓\t?", text);
            Assert.Contains("Huber\t✓\t?", text);
        }

        /// <summary>Drucken > Punktebewertung, with or without the criteria's details, to the preview.</summary>
        private FormReporting PrintEvaluation(bool details)
        {
            FormReporting preview = null;
            _mw.Answer<FormPrintPunktebewertung>(() => _mw.Click("menuDruckenPunktebewertung"), d =>
            {
                FormDriver.Find<CheckBox>(d, "checkBoxZuschlagDetail").Checked = details;
                FormDriver.Find<Button>(d, "buttonPdf").PerformClick();
                for (var wait = DateTime.Now.AddSeconds(60); preview == null && DateTime.Now < wait; Thread.Sleep(20))
                {
                    Application.DoEvents();
                    preview = Application.OpenForms.OfType<FormReporting>().FirstOrDefault();
                }
                d.Close();
            });
            Assert.True(preview != null, string.Join(" / ", _mw.Messages));
            return preview;
        }

        /// <summary>The report the preview shows.</summary>
        private static AvaReport ReportOf(FormReporting preview) =>
            (AvaReport)typeof(FormReporting).GetField("_report", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(preview);
    }
}
