using System.Reflection;
using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVAUI.Print;
using LanbeVio;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Reporting;
using LanbeVio.UiControls.DataGrid;
using Xunit;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVA.Tests.AVAUI.Spiegel
{
    /// <summary>
    /// The special evaluations of the price comparison (Drucken → Sonderauswertungen), opened from
    /// the main window's menu over two bidders, behind the licence check (see MainWindow).
    /// </summary>
    public class SpiegelSonderauswertungTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose()
        {
            foreach (var preview in Application.OpenForms.OfType<FormReporting>().ToList())
                preview.Dispose();
            _mw.Dispose();
        }

        /// <summary>
        /// Aushub 100 m2 and Beton 20 m2; Alpha offers 10 and 100 (1.000 + 2.000 = 3.000), Beta 8
        /// and 120 (800 + 2.400 = 3.200).
        /// </summary>
        private void TwoBidders()
        {
            _mw.Show();
            var p = _mw.Dc.Project;
            var positions = new[] { _mw.AddPosition("Aushub", 100m), _mw.AddPosition("Beton", 20m, "02") };
            foreach (var pos in positions)
                p.LocalBieter.ProjectPreise.Add(new PositionPreis(pos));
            p.Spiegel = new PreisSpiegel(p);
            foreach (var (nr, prices) in new[] { (1, new[] { 10m, 100m }), (2, new[] { 8m, 120m }) })
            {
                var b = new BieterSpiegel(p.LocalBieter, nr, p.Positions, false) { IsActive = true };
                for (var i = 0; i < positions.Length; i++)
                    b.ProjectPreise[positions[i].PosIndex].SetPreisanteil(1, prices[i]);
                p.Spiegel.BieterDictionary[nr] = b;
            }
            _mw.HoldSeat(ProgramModule.Angebotspruefung);
            _mw.ShowTab("tabPageAngebotspruefung");
        }

        /// <summary>The menu item's print dialog, loaded, handed to <paramref name="handle"/> and then cancelled.</summary>
        private void Open(string menuItem, Action<FormPrintSpiegelSonderauswertung> handle)
        {
            Exception error = null;
            _mw.Answer<FormPrintSpiegelSonderauswertung>(() => _mw.Click(menuItem), f =>
            {
                try
                {
                    MainWindow.WaitFor(() => !f.IsLoading || f.IsDisposed, 60, "for the print dialog");
                    handle(f);
                }
                catch (Exception e)
                {
                    error = e;
                }
                f.Dispose();
            });
            Assert.Null(error);
        }

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(o);

        /// <summary>
        /// Switched in its type box from the deviation analysis to the ABC analysis: the ABC page is
        /// shown, and its preview holds each bidder's shares (Beton 2.000 of 3.000 is 66,67 % for
        /// Alpha, 2.400 of 3.200 is 75 % for Beta).
        /// </summary>
        [Fact]
        public void SwitchedToAbcAnalysisItShowsItsPageAndPrintsTheShares()
        {
            TwoBidders();
            string text = null;
            var shown = false;

            Open("menuDruckenSonderauswertungMittelpreisabweichung", f =>
            {
                FormDriver.Find<ComboBox>(f, "comboBoxSpiegelSonderauswertungType").SelectedIndex = 4;
                MainWindow.WaitFor(() => f.Text == "ABC-Analyse", 30, "for the ABC page");
                var page = FormDriver.Find<TabPage>(f, "tabPageAbcAnalyse");
                shown = page.Visible && FormDriver.Find<TabControl>(f, "tabControlPrintOptions").SelectedTab == page;
                FormDriver.Find<CheckBox>(f, "checkBoxAbcWeight").Checked = true;
                FormDriver.Find<Button>(f, "buttonPdf").PerformClick();
                MainWindow.WaitFor(() => Application.OpenForms.OfType<FormReporting>().Any(), 60, "for the preview");
                var file = Path.Combine(_mw.Root, "abc.txt");
                Field<AvaReport>(Application.OpenForms.OfType<FormReporting>().Single(), "_report").ExportToText(file);
                text = File.ReadAllText(file);
            });

            Assert.True(shown, "the ABC page is shown");
            Assert.Contains("66,67%(A)", text);
            Assert.Contains("75,00%(A)", text);
        }

        /// <summary>The sums sheet's levels are listed with their type, check box and colour only.</summary>
        [Fact]
        public void SumSharesListTheLevelsWithTypeActiveAndColour()
        {
            TwoBidders();
            string[] columns = null;

            Open("menuDruckenSonderauswertungPreisanteile", f =>
            {
                var grid = FormDriver.Find<AvaDataGridView>(FormDriver.Find<Control>(f, "tabPrintSpiegelSonderauswertungSummenanteile"), "dataGridView");
                columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name).ToArray();
            });

            Assert.Equal(["Typ", "Aktiv", "Hintergrundfarbe"], columns);
        }

        /// <summary>The ABC analysis names the level of each reference check box.</summary>
        [Fact]
        public void AbcAnalysisNamesItsReferenceLevels()
        {
            TwoBidders();
            string[] texts = null;

            Open("menuDruckenSonderauswertungAbcAnalyse", f =>
                texts = new[] { "referenceLg", "referenceUlg" }.Select(n => FormDriver.Find<CheckBox>(f, n).Text).ToArray());

            Assert.Contains("LG", texts[0]);
            Assert.Contains("ULG", texts[1]);
        }
    }
}
