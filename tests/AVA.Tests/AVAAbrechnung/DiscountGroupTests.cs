/*
 * Builds the discount dialog directly on a billing without Ogs and switches to its second tab. The
 * group selector there should offer only LG 01 and start on the LG itself. Choosing subgroup 02
 * should move it to FF01.02, and no message may be shown along the way.
 */
using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVALibrary.PreisUi;
using AVALibrary.Selectors;
using LanbeVio.DataTypes.Pos;
using Xunit;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>The billing's discount dialog (Nachlässe/Aufschläge) on an LV without main groups and Ogs.</summary>
    [Collection(CoreFixture.Collection)]
    public sealed class DiscountGroupTests : IDisposable
    {
        private readonly CoreFixture _f = new();
        private readonly FormDriver _driver = new();

        public void Dispose()
        {
            _driver.Dispose();
            _f.Dispose();
        }

        [Fact]
        public void GroupTabOffersTheLgAndItsSubgroupsOfAnLvWithoutOgs()
        {
            var p = new BilledProject(_f);
            Assert.Empty(p.Abre.Obergruppen);
            // Show rather than ShowDialog leaves the test running while the form is open, and the
            // using statement closes it at the end.
            using var form = new FormNachlass(p.Dc, p.Abre, p.Abre.Discounts, null, p.Abre.Kenndaten.Currency);
            form.Show();
            FormDriver.Find<TabControl>(form, "tabControl").SelectedIndex = 1;
            var groups = FormDriver.Find<GroupSelector>(form, "groupSelector");

            Assert.Equal(new[] { "01" }, groups.ComboBoxLG.Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal("FF01.", ((Position)groups.SelectedPos).PosIndex);
            groups.ComboBoxULG.SelectedItem = "02";
            Assert.Equal("FF01.02", ((Position)groups.SelectedPos).PosIndex);
            // The driver recorded no message box while the tab and the selector were worked.
            Assert.Empty(_driver.Messages);
        }
    }
}
