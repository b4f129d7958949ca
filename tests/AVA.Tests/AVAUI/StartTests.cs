/*
 * Drives the program's start in two steps. The developer dialog's key handler is called directly,
 * and each key must set its start mode and the OK result. Then a LoadingScreen subclass runs the
 * licence step on a DataControl whose home, working folder and XDG_CONFIG_HOME all point into a
 * new temporary folder. The assertions show that this step fails with a fatal error and that
 * afterwards no module can reserve a licence. Dispose restores the environment variable and the
 * working folder before it deletes the folder.
 */
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using AVALibrary.Launcher;
using Launcher;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// The main program's start as Launcher's Program runs it: the developer dialog chooses what to
    /// start, then the start screen's licence step refuses, so no module can be reserved.
    /// </summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// A new folder for each test instance, named with a GUID, so runs that happen at the same
        /// time do not share settings.
        /// </summary>
        private readonly string _home = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The previous value may be null. SetEnvironmentVariable with null removes the variable
        /// again in Dispose.
        /// </summary>
        private readonly string _xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string _cwd = Environment.CurrentDirectory;

        public StartTests()
        {
            // the refused start writes its configuration into the settings folder: the test's own
            Directory.CreateDirectory(_home);
            Environment.CurrentDirectory = _home;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_home, "config"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _xdg);
            Environment.CurrentDirectory = _cwd;
            // Deletes recursively. This is done after the working folder is restored, because the
            // process must not be inside the folder it deletes.
            Directory.Delete(_home, true);
        }

        /// <summary>The start screen's licence step, as the screen's worker runs it first.</summary>
        private sealed class StartScreen : LoadingScreen
        {
            /// <summary>
            /// Exists only to call the protected InitSchutz and to expose the protected Ae error
            /// list to the test.
            /// </summary>
            public StartScreen(DataControl dc) : base(dc) { }

            public bool CheckLicence() => InitSchutz(Dc);

            public AvaError Errors => Ae;
        }

        [Theory]
        [InlineData(Keys.S, StartMode.Normal)]
        [InlineData(Keys.B, StartMode.SiGe)]
        [InlineData(Keys.K, StartMode.Kalk)]
        [InlineData(Keys.A, StartMode.Abre)]
        [InlineData(Keys.O, StartMode.KostenKontrolle)]
        public void DeveloperDialogKeyChoosesTheProgramAndClosesWithOk(Keys key, StartMode expected)
        {
            using var form = new FormDevParams();
            form.Show();
            // The private key handler is called through reflection, with the form as the sender,
            // just as a key press would call it.
            typeof(FormDevParams).GetMethod("DevParams_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)!
                .Invoke(form, new object[] { form, new KeyEventArgs(key) });

            Assert.Equal(expected, form.StartMode);
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        [Fact]
        public void StartReachesTheLicenceCheckWhichRefuses()
        {
            // The order matters: the globals are initialised first, the home path is set before
            // the screen is built, and InitVariables reads the configuration afterwards.
            var dc = new DataControl { StartFile = Path.Combine(_home, "Projekt.atx") };
            Globals.InitGlobalStatic();
            // The German UI culture makes the start produce its German texts.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");
            dc.ConfigSys.PathHome = _home;
            using var screen = new StartScreen(dc);
            Globals.InitVariables(dc.ConfigPrg);

            Assert.False(screen.CheckLicence());
            Assert.False(screen.Errors.IsSuccessful(true));
            Assert.Contains(screen.Errors.ErrorList, e => e.Type == ErrorType.Fatal);
            // Both reservations fail after the refused check, so no program module can be opened.
            Assert.False(dc.AccessControl.ReserveLicForModule(ProgramModule.Ausschreibung));
            Assert.False(dc.AccessControl.ReserveLicForModule(ProgramModule.Kalkulation));
        }
    }
}
