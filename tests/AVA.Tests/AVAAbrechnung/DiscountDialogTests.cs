/*
 * Takes the LV over into a billing and opens the discount dialog through its menu item. It adds a
 * line, types 5 into the line's value cell and confirms with OK. It then checks that the billing
 * holds exactly one discount with one entry, stored as 0.05.
 */
using System.Windows.Forms;
using AVA.Tests.AVAUI;
using AVALibrary.PreisUi;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.UiControls.DataGrid;
using Xunit;
using static AVA.Tests.AVAUI.Mb.FormDriver;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>The discount and surcharge dialog (Nachlass/Aufschlag) of a billing taken over from the main window's LV.</summary>
    public class DiscountDialogTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        [Fact]
        public void DiscountTypedIntoTheGridIsKeptForTheBilling()
        {
            MeasurementSheetTests.TakeOverIntoBilling(_mw);

            // a new line, 5 typed into its value cell, then OK
            Exception error = null;
            // The dialog runs modally inside Answer, so an exception in the handler is kept and
            // the form is closed. Without that the dialog would stay open, and the error is
            // asserted only after it has gone.
            _mw.Answer<FormNachlass>(() => _mw.Click("menuBearbeitenNachlassAufschlagAbre"), f =>
            {
                try
                {
                    Find<Button>(f, "buttonAdd").PerformClick();
                    var grid = Find<AvaDataGridView>(f, "dataGridView");
                    grid.CurrentCell = grid.Rows[0].Cells["Wert"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "5";
                    // Moving the focus to OK and letting pending messages run lets the grid leave
                    // the edited cell before the click, so the typed 5 reaches the line.
                    Find<Button>(f, "buttonOK").Focus();
                    Application.DoEvents();
                    Find<Button>(f, "buttonOK").PerformClick();
                }
                catch (Exception e)
                {
                    error = e;
                    f.Close();
                }
            });
            Assert.Null(error);

            var entry = Assert.Single(Assert.Single(_mw.Dc.AbreData.Discounts.Cast<Nachlass>()).Entries.Cast<NachlassEntry>());
            // The typed 5 is kept as the fraction 0.05, that is 5 divided by 100.
            Assert.Equal(0.05m, entry.Value);
        }
    }
}
