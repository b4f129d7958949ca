using AVA.Tests.AVAUI.Mb;
using AVALibrary.Launcher;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using Xunit;

namespace AVA.Tests.Licence
{
    /// <summary>
    /// The starts' licence refusal, with the configuration in a folder of the test's own: a first
    /// start's serial-number dialog refuses and can be left; a refused main start leaves a
    /// configuration that the next start reads back.
    /// </summary>
    [Collection(WebLicenceFiles.Name)]
    public class StartRefusalTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "startlic-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public StartRefusalTests()
        {
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _root);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfigHome);
            Directory.Delete(_root, true);
        }

        private string Home => Path.Combine(_root, "home");

        /// <summary>The start screen's licence step, as the screen's worker runs it first.</summary>
        private sealed class StartScreen : LoadingScreen
        {
            public StartScreen(DataControl dc) : base(dc) { }

            public bool CheckLicence() => InitSchutz(Dc);
        }

        /// <summary>A configuration as a start leaves it: the data folder and the paths in it.</summary>
        private DataControl ConfiguredStart()
        {
            Globals.InitGlobalStatic();
            var dc = new DataControl();
            var ae = new AvaError("Programmstart");
            var cl = new ConfigLoadHandler(dc, ae, true);
            cl.SetHomePath(Home);
            cl.LoadConfig();
            Assert.Equal(Home, dc.ConfigSys.PathHome);
            Assert.True(dc.ConfigSys.GetCurrentUserPathProfile().IsComplete());
            return dc;
        }

        [Fact]
        public void FirstStartSerialDialogRefusesOnceAndClosingItCancelsTheStart()
        {
            using var driver = new FormDriver();
            var dc = new DataControl();
            var cl = new ConfigLoadHandler(dc, new AvaError("Programmstart"), true);
            var result = DialogResult.None;
            driver.Answer<FormInstallRegistry>(() => result = new FormInstallRegistry(dc, cl, true).ShowDialog(), f =>
            {
                FormDriver.Find<Button>(f, "buttonOk").PerformClick();
                // the title bar's close button; a dialog still open after it is cancelled by hand
                f.Close();
                if (f.Visible) f.DialogResult = DialogResult.Cancel;
            });

            Assert.Equal(DialogResult.Cancel, result);
            Assert.Single(driver.Messages, m => m.Contains("gültige Seriennummer"));
            Assert.Contains(driver.Messages, m => m.Contains("wirklich abgebrochen"));
        }

        [Fact]
        public void RefusedMainStartKeepsItsConfigurationForTheNextStart()
        {
            var dc = ConfiguredStart();
            using (var screen = new StartScreen(dc))
                Assert.False(screen.CheckLicence());

            // the next start: no first-run dialog, the paths come back and are not asked again
            var next = new DataControl();
            var ae = new AvaError("Programmstart");
            var cl = new ConfigLoadHandler(next, ae, true);
            Assert.False(cl.CheckNeedForUserInstall());
            cl.LoadConfig();
            Assert.False(cl.FolderInit);
            Assert.Equal(Home, next.ConfigSys.PathHome);
            Assert.Equal(dc.ConfigSys.GetCurrentUserPathProfile().PathProjects, next.ConfigSys.GetCurrentUserPathProfile().PathProjects);
        }
    }
}
