using System.Reflection;
using AVA.Tests.LanbeVio.Core;
using AVAUI.Spiegel;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI.Spiegel
{
    /// <summary>
    /// The evaluation window of the price comparison, opened as the main window opens it for a
    /// project with two bidders: once loaded, its overview lists each bidder's sum beside the chart.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class SpiegelAuswertungTests : IDisposable
    {
        private readonly CoreFixture _f = new();
        private readonly SynchronizationContext _previous = SynchronizationContext.Current;
        private readonly bool _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
        private readonly Control _thread = new();

        /// <summary>The window's awaits continue on this thread, as on the program's UI thread.</summary>
        private sealed class ThreadContext(Control control) : SynchronizationContext
        {
            public override SynchronizationContext CreateCopy() => this;
            public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);
            public override void Send(SendOrPostCallback d, object state) => control.Invoke(d, state);
        }

        public SpiegelAuswertungTests()
        {
            _thread.CreateControl();
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new ThreadContext(_thread));
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(_previous);
            WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;
            _thread.Dispose();
            _f.Dispose();
        }

        [Fact]
        public void OverviewListsTheSumOfEachBidder()
        {
            var p = CalculationTests.MakeLv(_f);
            _f.Dc.Project = p;
            var lps = p.Positions.OfType<LeistungsPosition>().Where(lp => lp.Typ == PosTyp.UngeteiltePosition).ToList();
            var b1 = new BieterSpiegel(p.LocalBieter, 1, p.Positions, false) { IsActive = true };   // 10 m3 at 20, 4 m3 at 50: 400
            var b2 = new BieterSpiegel(p.LocalBieter, 2, p.Positions, false) { IsActive = true };
            b2.ProjectPreise[lps[0].PosIndex].SetPreisanteil(1, 15m);
            b2.ProjectPreise[lps[1].PosIndex].SetPreisanteil(1, 60m);                              // 150 + 240: 390
            p.Spiegel = new PreisSpiegel(p);
            p.Spiegel.BieterDictionary[1] = b1;
            p.Spiegel.BieterDictionary[2] = b2;

            using var form = new FormSpiegelAuswertung(_f.Dc, p);
            form.Show();
            var end = DateTime.Now.AddSeconds(60);
            while (form.IsLoading && !form.IsDisposed && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.False(form.IsDisposed, "the window closed while loading");
            var summary = (AvaDataGridView)typeof(FormSpiegelAuswertung).GetField("dataGridViewSummary", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form);
            var sums = summary.DataTable.Rows.Cast<System.Data.DataRow>().ToDictionary(r => Convert.ToInt32(r["Nr"]), r => (decimal)r["NETTO"]);
            Assert.Equal(400m, sums[1]);
            Assert.Equal(390m, sums[2]);
            form.Close();
        }
    }
}
