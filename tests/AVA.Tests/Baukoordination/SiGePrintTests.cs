using AVA.Tests.AVAUI.Mb;
using Baukoordination;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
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
            // the print texts, which the program's start reads (OpenEnvironmentSiGe)
            f.Dc.ConfigSys.PathResources = Path.Combine(f.Root, "Resources");
            Directory.CreateDirectory(f.Dc.ConfigSys.PathResources);
            LocalizationManager.InitLocalizationManager(f.Dc, new AvaError("Programmstart"));
            f.Dc.CurrentModule = ProgramModule.Baukoordination;
            using (var form = new FormPrintBauzeitplan(f.Dc, f.Dc.Config.DpSiGeBauzeitplan))
            {
                form.SetData(data.ProjectItems, data.Bauteile);
                _driver.Answer<FormPrintBauzeitplan>(() => form.ShowDialog(), d =>
                {
                    // Mono shows the dialog before its Load has run and drops a close until then
                    void Cancel() => FormDriver.Find<Button>(d, "buttonCancel").PerformClick();
                    if (AVAUI.MainWindow.Shown(d)) Cancel();
                    else d.Shown += (_, _) => d.BeginInvoke(new Action(Cancel));
                });
            }

            Assert.Empty(_driver.Messages);
        }
    }
}
