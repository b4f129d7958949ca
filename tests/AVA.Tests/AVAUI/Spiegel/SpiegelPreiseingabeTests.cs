using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVALibrary.PreisspiegelUi;
using AVAUI.Spiegel;
using LanbeVio;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI.Spiegel
{
    /// <summary>
    /// A new bidder's prices typed in the main window's price comparison (tab Angebotsprüfung,
    /// "Neuer Bieter"), behind the licence check (see MainWindow).
    /// </summary>
    public class SpiegelPreiseingabeTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        /// <summary>Clicks the button; a window that refuses to close then ends anyway, so that the test goes on.</summary>
        private static void Close(Form form, string button)
        {
            FormDriver.Find<Button>(form, button).PerformClick();
            if (form.Visible)
                form.Dispose();
        }

        /// <summary>
        /// Lohn, Sonstiges and a unit price that doesn't match them are typed in one row: the check
        /// comes once the row is left, and the unit price typed in its correction dialog carries the
        /// two shares, so Ja stores them.
        /// </summary>
        [Fact]
        public void TypedPricesAreCheckedWhenTheRowIsLeftAndCorrectedInTheDialog()
        {
            _mw.Show();
            var aushub = _mw.AddPosition("Aushub", 4m);
            _mw.AddPosition("Beton", 10m, "02");
            // this client's seat in the module, and the tabs as IsTabPageEnabled leaves them when the licence owns it
            _mw.HoldSeat(ProgramModule.Angebotspruefung);
            var tabs = _mw.Field<TabControl>("tabControlMain");
            tabs.Selecting -= (TabControlCancelEventHandler)Delegate.CreateDelegate(typeof(TabControlCancelEventHandler), _mw.Form, "PageTab_Selecting");
            tabs.SelectedTab = _mw.Field<TabPage>("tabPageAngebotspruefung");
            var corrections = 0;
            var shareBoxes = false;
            string positionspreis = null;
            Exception error = null;

            _mw.Answer<FormSpiegelPreiseingabe>(() => _mw.Answer<FormSpiegelNeuerBieter>(() => _mw.Field<Button>("buttonNeuBieter").PerformClick(), d =>
            {
                FormDriver.Find<TextBox>(d, "textBoxBieterName").Text = "Bau-Maier";
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            }), pe =>
            {
                var grid = FormDriver.Find<AvaDataGridView>(pe, "dataGridView");
                void Type(string column, int row, string text)
                {
                    grid.CurrentCell = grid[column, row];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = text;
                }
                try
                {
                    // the check of the row's prices (RowLeave) opens the correction dialog
                    _mw.Answer<FormSpiegelEingabeFehler>(() =>
                    {
                        Type("Preisanteil1", 0, "20");
                        Type("Preisanteil2", 0, "5");
                        Type("Einheitspreis", 0, "30");
                        grid.CurrentCell = grid["Preisanteil1", 1];
                    }, f =>
                    {
                        corrections++;
                        var shares = FormDriver.Find<FlowLayoutPanel>(f, "flowLayoutPanel1").Controls;
                        shareBoxes = shares.ContainsKey("textBoxPa2") && !shares.ContainsKey("textBoxPa3");
                        FormDriver.Find<TextBox>(f, "textBoxEinheitpreis").Text = "25";
                        positionspreis = FormDriver.Find<TextBox>(f, "textBoxPositionspreis").Text;
                        Close(f, "buttonOK");
                    });
                }
                catch (Exception e)
                {
                    error = e;
                }
                Close(pe, "buttonOkay");
            });

            Assert.Null(error);
            Assert.True(shareBoxes, "the dialog shows the two share boxes of the LV");
            Assert.Equal("100,00 €", positionspreis);
            Assert.Equal(1, corrections);
            var preis = _mw.Dc.Project.Spiegel.BieterDictionary.Values.Single(b => b.Name == "Bau-Maier").ProjectPreise[aushub.PosIndex];
            Assert.Equal([20m, 5m, 25m], new[] { preis.GetPreisanteil(1), preis.GetPreisanteil(2), preis.GetGesamtpreis() });
            Assert.Empty(_mw.Messages);
        }
    }
}
