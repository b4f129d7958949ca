using System.Windows.Forms;
using LanbeVio;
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
    }
}
