using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVALibrary.PreisUi;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI.Prices
{
    /// <summary>The discount dialog as the menu Bearbeiten / Nachlass opens it.</summary>
    [Collection(CoreFixture.Collection)]
    public class DiscountTests
    {
        /// <summary>
        /// Positions directly under the main groups (no Og): the overview lists each main group at
        /// the top level with its groups below.
        /// </summary>
        [Fact]
        public void OverviewOfAnLvWithPositionsDirectlyUnderTheMainGroups()
        {
            using var driver = new FormDriver();
            var dc = driver.MakeLv();
            string[] groups = null;

            driver.Answer<FormNachlass>(() =>
            {
                using var fn = new FormNachlass(dc, dc.Project, dc.Project.LocalBieter);
                fn.ShowDialog();
            }, f =>
            {
                groups = FormDriver.Find<TreeView>(f, "treeViewNachlassOverview").Nodes.Cast<TreeNode>().Select(n => n.Text + "/" + n.Nodes.Count).ToArray();
                f.Close();
            });

            // each main group with its Lg, under the grand total's line
            Assert.Equal(new[] { "Keine Nachlässe oder Aufschläge/0", "01 HG 01/1", "02 HG 02/1" }, groups);
        }

        /// <summary>
        /// A skonto typed in, the dialog closed, the save question cancelled; then a discount of
        /// 5 % on the whole bill and OK: the discount is stored.
        /// </summary>
        [Fact]
        public void DiscountAddedAfterCancellingTheCloseIsStored()
        {
            using var driver = new FormDriver();
            var dc = driver.MakeLv();

            driver.Answer<FormNachlass>(() =>
            {
                using var fn = new FormNachlass(dc, dc.Project, dc.Project.LocalBieter);
                fn.ShowDialog();
            }, f =>
            {
                FormDriver.Find<SydanixPercentTextBox>(f, "textBoxSkontoValue").DecimalValue = 2;
                driver.Answer<Form>(f.Close, mb => FormDriver.All(mb).OfType<Button>().Single(b => b.Text == "Abbrechen").PerformClick());

                FormDriver.Find<Button>(f, "buttonAdd").PerformClick();
                var grid = FormDriver.Find<AvaDataGridView>(f, "dataGridView");
                grid.CurrentCell = grid.Rows[0].Cells["Wert"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "5";
                FormDriver.Find<Button>(f, "buttonOK").Focus();
                Application.DoEvents();
                FormDriver.Find<Button>(f, "buttonOK").PerformClick();
            });

            var entry = Assert.Single(dc.Project.LocalBieter.Discounts.Cast<Nachlass>().SelectMany(n => n.Entries.Cast<NachlassEntry>()));
            Assert.Equal(0.05m, entry.Value);
        }

        /// <summary>A skonto of 150 % typed in and OK: the box holds at most 100 %, and so does the LV.</summary>
        [Fact]
        public void SkontoTypedAboveHundredPercentIsStoredAsHundred()
        {
            using var driver = new FormDriver();
            var dc = driver.MakeLv();

            driver.Answer<FormNachlass>(() =>
            {
                using var fn = new FormNachlass(dc, dc.Project, dc.Project.LocalBieter);
                fn.ShowDialog();
            }, f =>
            {
                var skonto = FormDriver.Find<SydanixPercentTextBox>(f, "textBoxSkontoValue");
                skonto.Focus();
                skonto.SelectAll();
                skonto.SelectedText = "150";
                FormDriver.Find<Button>(f, "buttonOK").Focus();
                Application.DoEvents();
                FormDriver.Find<Button>(f, "buttonOK").PerformClick();
            });

            Assert.Equal(1m, dc.Project.LocalBieter.SkontoData.Value);
        }
    }
}
