using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVAKalkulation;
using AVAKalkulation.KControls;
using LanbeVio;
using Xunit;

namespace AVA.Tests.AVAKalkulation
{
    /// <summary>
    /// The K sheets of the calculation window (material K4, personnel K3): their lines are entered
    /// in grids under the sheets' headings, and the amounts follow from what is entered.
    /// </summary>
    public sealed class KSheetTests : IDisposable
    {
        private readonly FormDriver _driver = new();
        private readonly FormCalcMain _form;

        public KSheetTests()
        {
            _form = new FormCalcMain(_driver.MakeLv(), true);
            _form.Show();
        }

        public void Dispose()
        {
            _form.Dispose();
            _driver.Dispose();
        }

        /// <summary>Types the value into the cell and ends the edit, as a user does.</summary>
        private static void Enter(DataGridView grid, int row, string column, string value)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = value;
            grid.EndEdit();
        }

        private static object Value(DataGridView grid, int row, string column) => grid.Rows[row].Cells[column].Value;

        [Fact]
        public void MaterialSheetWorksOutTheMaterialPriceOfANewLine()
        {
            FormDriver.Find<TabControl>(_form, "tabControl").SelectedTab = FormDriver.Find<TabPage>(_form, "tabPageK4");
            var k4 = FormDriver.Find<K4Control>(_form, "k4Control");
            var grid = FormDriver.Find<DataGridView>(k4, "dataGridView");
            FormDriver.Find<Button>(k4, "buttonNew").PerformClick();
            FormDriver.Find<Button>(k4, "buttonNew").PerformClick();

            // the printed sheet's headings, no property of the line
            Assert.Equal("Materialbezeichnung [B]", grid.Columns["ZbName"].HeaderText);
            Assert.DoesNotContain(grid.Columns.Cast<DataGridViewColumn>(), c => c.Visible && c.HeaderText == c.Name);
            // 100 from the supplier and 20 transport, 5 % overhead and 10 % overall surcharge
            Enter(grid, 0, "ZbName", "Stein");
            Enter(grid, 0, "ZdPreisAbLieferer", "100");
            Enter(grid, 0, "ZeTransportkosten", "20");
            Enter(grid, 0, "ZgZuschlagMaterialgemeinkosten", "5");
            Enter(grid, 0, "ZpZuschlag", "10");

            Assert.Equal(120m, Value(grid, 0, "ZfMaterialkostenFreiBau"));
            Assert.Equal(6m, Value(grid, 0, "ZhZuschlagMaterialgemeinkostenOnBase"));
            Assert.Equal(138.6m, Value(grid, 0, "ZqMaterialpreis"));
            var cd = (global::LanbeVio.DataTypes.Kalkulation.KalkulationData)typeof(FormCalcMain).GetField("_kalkulationData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(_form);
            Assert.Equal(138.6m, cd.K4.Lines["Stein"].ZqMaterialpreis);

            // the lines are found by their names, so a second "Stein" is refused
            Enter(grid, 1, "ZbName", "Stein");
            Assert.NotEqual("Stein", Value(grid, 1, "ZbName"));
            Assert.Equal(2, cd.K4.Lines.Count);
            Assert.Contains(_driver.Messages, m => m.Contains("bereits vorhanden"));
        }

        [Fact]
        public void PersonnelSheetSharesTheWagesByTheirCounts()
        {
            FormDriver.Find<TabControl>(_form, "tabControl").SelectedTab = FormDriver.Find<TabPage>(_form, "tabPageK3");
            var k3 = FormDriver.Find<K3Control>(_form, "k3Control");
            var grid = FormDriver.Find<DataGridView>(k3, "gridLohn");
            Assert.Equal(new[] { "Nr.", "Gruppe", "Bezeichnung", "KV-Entgelt", "Anzahl", "Anteil %", "Wert" },
                grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
            Assert.NotEmpty(FormDriver.Find<DataGridView>(k3, "gridArbeitszeit").Columns);

            // three workers at 20.00 and one at 30.00: shares 75 % and 25 %
            FormDriver.Find<Button>(k3, "buttonLohnNew").PerformClick();
            FormDriver.Find<Button>(k3, "buttonLohnNew").PerformClick();
            Enter(grid, 0, "KvEntgelt", "20");
            Enter(grid, 0, "Anzahl", "3");
            Enter(grid, 1, "KvEntgelt", "30");
            Enter(grid, 1, "Anzahl", "1");

            Assert.Equal(75m, Value(grid, 0, "Anteil"));
            Assert.Equal(25m, Value(grid, 1, "Anteil"));
            Assert.Equal(7.5m, Value(grid, 1, "GewichtWert"));
            Assert.True(k3.IsDirty);
        }
    }
}
