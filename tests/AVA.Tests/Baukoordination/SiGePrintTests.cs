using AVA.Tests.AVAUI.Mb;
using Baukoordination;
using LanbeVio;
using Xunit;

namespace AVA.Tests.Baukoordination
{
    /// <summary>The coordination window's menu Drucken → Bauzeitplan: its print options dialog.</summary>
    [Collection(SiGeFixture.Collection)]
    public class SiGePrintTests(SiGeFixture f) : IDisposable
    {
        private readonly FormDriver _driver = new();
        private readonly ProgramModule _module = f.Dc.CurrentModule;

        public void Dispose()
        {
            f.Dc.CurrentModule = _module;
            _driver.Dispose();
        }

        [Fact]
        public void ScheduleOptionsClosedAsOpenedAskNothing()
        {
            // the schedule's span that the overall range shows was stored as the dates of a chosen
            // range, and closing asked to save the print settings
            var data = f.NewPlan("Druck");
            f.Dc.CurrentModule = ProgramModule.Baukoordination;
            using (var form = new FormPrintBauzeitplan(f.Dc, f.Dc.Config.DpSiGeBauzeitplan))
            {
                form.SetData(data.ProjectItems, data.Bauteile);
                _driver.Answer<FormPrintBauzeitplan>(() => form.ShowDialog(), d => FormDriver.Find<Button>(d, "buttonCancel").PerformClick());
            }

            Assert.Empty(_driver.Messages);
        }
    }
}
