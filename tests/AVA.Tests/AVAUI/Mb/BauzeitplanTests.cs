/*
 * Drives the schedule form over a fresh project. Dates typed into a position's row reach the
 * position only when OK is pressed and every date in the row parses. A bad date leaves the
 * position untouched and raises the error protocol; once it is corrected, a second OK stores both
 * dates.
 */
using System.Windows.Forms;
using AVAUI.Misc;
using Xunit;
using static AVA.Tests.AVAUI.Mb.FormDriver;

namespace AVA.Tests.AVAUI.Mb
{
    /// <summary>The schedule (menu Zusätze / Bauzeitplan): the dates entered are kept with the positions.</summary>
    public class BauzeitplanTests : IDisposable
    {
        private readonly FormDriver _driver = new();

        public void Dispose() => _driver.Dispose();

        [Fact]
        public void EnteredDatesAreKeptWithThePositionAndAWrongDateIsReported()
        {
            var dc = _driver.MakeLv();
            var mauerwerk = Position(dc, "Mauerwerk");
            using var form = new FormBauzeitplan(dc, dc.Project.Positions);
            form.Show();
            var grid = Find<DataGridView>(form, "dataGridView");
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Stichwort"].Value == "Mauerwerk");

            row.Cells["Start"].Value = "3.3.2025";
            // The 31st of February does not exist, so OK must refuse the whole row: even the valid
            // start date is not stored.
            row.Cells["End"].Value = "31.02.2025";
            Find<Button>(form, "buttonOkay").PerformClick();
            Assert.Contains(_driver.Messages, m => m.StartsWith("FormErrorProtocol"));
            Assert.False(global::LanbeVio.DataTypes.AvaDateTime.IsValid(mauerwerk.BzpStartDate));

            // Only the end date is corrected; the start date typed before is still in its cell and
            // is saved with it.
            row.Cells["End"].Value = "28.03.2025";
            Find<Button>(form, "buttonOkay").PerformClick();
            Assert.Equal(new DateTime(2025, 3, 3), mauerwerk.BzpStartDate.ToDateTime());
            Assert.Equal(new DateTime(2025, 3, 28), mauerwerk.BzpEndDate.ToDateTime());
        }
    }
}
