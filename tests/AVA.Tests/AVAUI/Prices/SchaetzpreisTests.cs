using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVAUI.Print;
using LanbeVio;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI.Prices
{
    /// <summary>
    /// Estimated prices typed in the main window's Kostenschätzung grid, behind the licence check
    /// (see MainWindow).
    /// </summary>
    public class SchaetzpreisTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        [Fact]
        public void PriceShareTypedWithDecimalCommaIsStored()
        {
            _mw.Show();
            var pos = _mw.AddPosition("Estrich", 10m);
            // this client's seat in the module, and the tabs as IsTabPageEnabled leaves them when the licence owns it
            _mw.HoldSeat(ProgramModule.Kostenschaetzung);
            _mw.ShowTab("tabPageKostenschaetzung");
            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);
            var grid = _mw.Field<AvaDataGridView>("dataGridViewMain");
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Stichwort"].Value as string == "Estrich");

            grid.CurrentCell = row.Cells["PaKs1"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "7,5";
            grid.EndEdit();

            Assert.Equal(7.5m, _mw.Dc.Project.GetLocalSchaetzpreis(pos).MittelPreis.GetPreisanteil(1));
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// Drucken > Kostenschätzung: "Seitenansicht" clicked, and while its preview is still being
        /// built (the progress window stands) the quantities switched off and "Seitenansicht" clicked
        /// again. The dialog says a preview is already being built, and the stored print settings
        /// keep the quantities of the first click.
        /// </summary>
        [Fact]
        public void SecondPreviewClickWhileTheFirstIsBuiltLeavesTheSettings()
        {
            _mw.Show();
            _mw.AddPosition("Estrich", 10m);
            _mw.HoldSeat(ProgramModule.Kostenschaetzung);
            _mw.ShowTab("tabPageKostenschaetzung");
            // an estimate price table in the price folder, as "Preistabellen verwalten" leaves it
            var table = (PreistabelleEst)_mw.Dc.Prt.GetPreistabelle("Schätzung 2026", Preistabelle.Type.Schaetzpreise, true);
            Assert.True(_mw.Dc.Prt.SavePreisTable(table, new SchaetzDatenPreisCollection(), new SchaetzDatenPreisCollection()), _mw.Dc.Prt.Ae.PrintToString());

            bool? stored = null;
            _mw.Answer<FormPrintKostenschaetzung>(() => _mw.Click("menuDruckenKostenschaetzung"), d =>
            {
                try
                {
                    MainWindow.WaitFor(() => !((FormPrintKostenschaetzung)d).IsLoading, 60, "for the print dialog");
                    FormDriver.Find<TextBox>(d, "textBoxPreistabelle").Text = "Schätzung 2026";
                    var quantities = FormDriver.Find<CheckBox>(d, "checkBoxMengen");
                    var preview = FormDriver.Find<Button>(d, "buttonPdf");
                    quantities.Checked = true;
                    preview.PerformClick();
                    Assert.Contains(Application.OpenForms.OfType<LengthyOperation>(), f => f.Visible);

                    quantities.Checked = false;
                    preview.PerformClick();
                    stored = _mw.Dc.Config.DpKostenschaetzung.PrintMenge;

                    MainWindow.WaitFor(() => !Application.OpenForms.OfType<LengthyOperation>().Any(), 60, "for the first preview");
                    foreach (var f in Application.OpenForms.OfType<FormReporting>().ToList())
                        f.Close();
                    quantities.Checked = true;
                }
                finally
                {
                    d.Close();
                }
            });

            Assert.True(stored, "the quantities switched off during the build were stored");
            Assert.Contains(_mw.Messages, m => m.Contains("Es wird bereits eine Druckansicht erstellt"));
        }
    }
}
