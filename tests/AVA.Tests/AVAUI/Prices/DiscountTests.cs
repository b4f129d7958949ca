using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVALibrary.PreisUi;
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
    }
}
