using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung.UiControls;
using LanbeVio.DataTypes.Preis;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>The price matrix (Preismatrix) of a billing, as its tab in the billing shows it.</summary>
    [Collection(CoreFixture.Collection)]
    public class PriceMatrixTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        [Fact]
        public void ThreePriceSharesShowThePositionsSharesInThePa1AndPa2Columns()
        {
            var p = new BilledProject(_f);
            // the project is priced in three price shares
            p.Dc.Config.Preisanteile = PreisanteileMode.DreiPreisanteile;
            using var form = new Form();
            var matrix = new PreisControl { Dock = DockStyle.Fill };
            form.Controls.Add(matrix);
            matrix.InitControl(p.Dc);
            form.Show();
            matrix.InitData(p.Abre);

            var grid = FormDriver.Find<AvaDataGridView>(matrix, "dataGridView");
            Assert.True(grid.Columns["PA1"].Visible);
            Assert.True(grid.Columns["PA2"].Visible);
            // position 01 is priced at 20 in its first share
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Stichwort"].Value == "Position 01");
            Assert.Equal(20m, row.Cells["PA1"].Value);
            Assert.Equal(0m, row.Cells["PA2"].Value);
        }
    }
}
