/*
 * Drives the main window end to end: it adds a position, takes the LV over into the billing
 * through the data transfer dialog, creates order "1" in the orders dialog with its quantity lock
 * set, then saves the project, starts a new one, opens the saved one and reloads the billing. The
 * order must come back with its title and lock and be offered again in the billing's order grid.
 * Every dialog is answered through _mw.Answer, which clicks the menu item and works the dialog
 * that opens.
 */
using System.Windows.Forms;
using AVA.Tests.AVAUI;
using AVALibrary.ExchangeUi;
using AVAAbrechnung.UiControls;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using Xunit;
using static AVA.Tests.AVAUI.Mb.FormDriver;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>The orders (Aufträge) of a billing taken over from the main window's LV.</summary>
    public class OrderTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        /// <summary>
        /// The column's value in every row, with null for an empty cell.
        /// </summary>
        private static IEnumerable<string> Keys(DataGridView grid, string column) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value?.ToString());

        [Fact]
        public void AnOrderCreatedInTheOrdersDialogIsOfferedAndKeptWithItsLockAfterSaveAndOpen()
        {
            _mw.Show();
            _mw.AddPosition("Mauerwerk", 20m);
            _mw.HoldSeat(ProgramModule.Abrechnung);
            _mw.Answer<FormDatenuebergabeAbrechnung>(() => _mw.Click("menuZusaetzeDatenuebergabeAbrechnung"),
                f => Find<Button>(f, "buttonOkay").PerformClick());
            // The take-over is awaited by polling until the billing holds positions.
            MainWindow.WaitFor(() => _mw.Dc.AbreData.Positions.Count > 0, 60, "for the take-over");

            _mw.Answer<FormZusatzauftrag>(() => _mw.Click("menuBearbeitenAuftraege"), d =>
            {
                Find<TextBox>(d, "TextBoxIdentifier").Text = "1";
                Find<TextBox>(d, "TextBoxData").Text = "Erdarbeiten";
                Find<Button>(d, "ButtonInsert").PerformClick();
                // The number entered as "1" is keyed as "001"; the lock is set on that item
                // directly.
                d.CurrentItems["001"].LockZusatzauftragMengen = true; // its "MS" tick
                Find<Button>(d, "ButtonOk").PerformClick();
            });
            // The billing control is read from a private field of the main window.
            var abre = _mw.Field<global::AVAAbrechnung.AbreControl>("_abreControl");
            var selector = Find<AvaDataGridView>(abre, "dataGridViewAuftrag");
            Assert.Contains("001", Keys(selector, "ANr"));

            _mw.Answer<FormProjectSaveDialog>(() => _mw.Click("menuProjektSaveAs"), d =>
            {
                Find<ComboBox>(d, "comboBoxProject").Text = "Schule";
                Find<ComboBox>(d, "comboBoxLv").Text = "Rohbau";
                Find<Button>(d, "buttonOK").PerformClick();
            });
            // A new project empties the window first, so what follows comes from the saved files.
            _mw.Click("menuProjektNew");
            _mw.WaitIdle();
            _mw.Answer<FormProjectOpenDialog>(() => _mw.Click("menuProjektOpen"), d =>
            {
                var tree = Find<TreeView>(d, "ProjectTreeView");
                tree.SelectedNode = tree.Nodes["Schule"].Nodes["Rohbau"];
                Find<Button>(d, "buttonOK").PerformClick();
            });
            _mw.WaitIdle();
            // the billing as the window loads it with the project when the licence owns the billing
            abre.ResetAbre();
            var ae = new AvaError("Abrechnung laden");
            Assert.True(abre.LoadAbre(ae), ae.PrintToString());
            abre.AfterUpdateAbreProject(_mw.Form, EventArgs.Empty);

            var order = _mw.Dc.AbreData.ZusatzauftragCol["001"];
            Assert.Equal("Erdarbeiten", order.Title);
            Assert.True(order.LockZusatzauftragMengen);
            Assert.Contains("001", Keys(selector, "ANr"));
            // One message is let through; any further message fails the test.
            Assert.Empty(_mw.Messages.Skip(1));
        }
    }
}
