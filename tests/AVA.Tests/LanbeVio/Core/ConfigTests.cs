/*
 * Round-trips configuration through the program's own writer and reader. A project configuration
 * goes out through FileSaver.WriteProjectConfig and comes back through
 * FileLoader.LoadProjectConfig. A missing file yields a usable default object plus an Error entry.
 * Editing a user variable sets IsDirty. The system, program and machine settings written by a
 * FileSaver instance are read by ConfigLoadHandler into a second DataControl. Each test builds its
 * own CoreFixture with its own temporary root and deletes it afterwards.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using System.Drawing;
using Xunit;

namespace AVA.Tests.LanbeVio.Core
{
    /// <summary>
    /// The project configuration (.cpt) is written by the serializer and read back by the
    /// program's own element reader: both must agree on every name.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class ConfigTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for every test, so every test gets a fresh fixture
        /// and temporary root, released again in Dispose.
        /// </summary>
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        [Fact]
        public void ProjectConfigurationLoadsWhatWasSaved()
        {
            var cfg = new ProjectConfig
            {
                DisplayName = "Schule Nord",
                Validator = ValidatorType.B2063,
                LastSelectedKalkPreistabelle = "Preise 2026",
                AutoCalcMb = false
            };
            cfg.Mro.EnableRound = true;
            cfg.Mro.RoundMultiplier = 0.5m;
            cfg.DpMbProtokoll.PrintBorder = true;
            // FPreis is never set here, so the 8 expected for it at the end is the size it carries
            // after loading without having been set.
            cfg.DpKostenmengenAuswertung.FSumme = new PrintFormatObject("Summe", new Font("Arial", 20f, FontStyle.Bold));
            // The Schule folder is not created before the write, so the success check also covers
            // the write into a folder that did not exist yet.
            var path = Path.Combine(_f.Root, "Schule", "LV1.cpt");
            // One AvaError collects the errors of both the write and the load, so the single
            // IsSuccessful check covers both steps.
            var ae = new AvaError("Konfiguration");

            FileSaver.WriteProjectConfig(path, cfg, ae);
            var loaded = FileLoader.LoadProjectConfig(path, ae, false);

            // PrintToString is the failure message, so a failing run shows the collected errors
            // instead of a bare false.
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal("Schule Nord", loaded.DisplayName);
            Assert.Equal(ValidatorType.B2063, loaded.Validator);
            Assert.Equal("Preise 2026", loaded.LastSelectedKalkPreistabelle);
            Assert.False(loaded.AutoCalcMb);
            Assert.True(loaded.Mro.EnableRound);
            Assert.Equal(0.5m, loaded.Mro.RoundMultiplier);
            Assert.True(loaded.DpMbProtokoll.PrintBorder);
            // Both font sizes are compared as one tuple, so a mismatch shows both values together.
            Assert.Equal((20f, 8f), (loaded.DpKostenmengenAuswertung.FSumme.Font.FontValue.Size, loaded.DpKostenmengenAuswertung.FPreis.Font.FontValue.Size));
        }

        [Fact]
        public void MissingProjectConfigurationGivesDefaultsAndTheProgramsMessage()
        {
            var ae = new AvaError("Konfiguration");

            // No file was written at this path, so the loader must handle the missing-file case;
            // the test expects an Error entry in ae and no exception.
            var loaded = FileLoader.LoadProjectConfig(Path.Combine(_f.Root, "fehlt.cpt"), ae, false);

            Assert.NotNull(loaded.DpMbProtokoll);
            Assert.Contains(ae.ErrorList, e => e.Type == ErrorType.Error);
        }

        [Fact]
        public void EditedUserVariableMakesTheConfigurationDirty()
        {
            var cfg = new ProjectConfig();
            cfg.UserVariables.Add(new VariableItem("Bauherr", "Stadt"));
            // Reset after the Add, so that only the later value edit can set the flag again;
            // without it the assertion could pass because of the Add alone.
            cfg.IsDirty = false;

            cfg.UserVariables["Bauherr"].Value = "Land";

            Assert.True(cfg.IsDirty);
        }

        /// <summary>
        /// The start loads the system, program and machine configuration from the user's settings
        /// folder, where the program saved them.
        /// </summary>
        [Fact]
        public void SystemProgramAndMachineConfigurationLoadWhatWasSaved()
        {
            // The previous value is kept so the finally block can restore it; the variable belongs
            // to the whole process.
            var xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Points the user settings folder into the fixture root, so the files are written and
            // read there and removed with the root.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_f.Root, "config"));
            try
            {
                var dc = _f.Dc;
                dc.ConfigSys.PathProjects = Path.Combine(_f.Root, "Projekte");
                dc.ConfigSys.KundenNummer = 4711;
                dc.ConfigPrg.MbLineJump = 5;
                dc.ConfigMch.WsFormMain = "10;10;800;600";
                var ae = new AvaError("Konfiguration speichern");
                // One FileSaver and one AvaError serve all three writes, so the one check that
                // follows covers each of them.
                var fs = new FileSaver(dc, ae);
                fs.WriteSysConfig();
                fs.WritePrgConfig();
                fs.WriteMchConfig();
                Assert.True(ae.IsSuccessful(true), ae.PrintToString());

                // A fresh DataControl holds none of dc's in-memory values, so each value asserted
                // below can only have come from the files.
                using var next = new DataControl();
                var aeLoad = new AvaError("Programmstart");
                new ConfigLoadHandler(next, aeLoad).LoadConfig();

                Assert.True(aeLoad.IsSuccessful(true), aeLoad.PrintToString());
                // GetFullPath normalises both paths before they are compared, so a different way
                // of writing the same path does not fail the test.
                Assert.Equal(Path.GetFullPath(dc.ConfigSys.PathProjects), Path.GetFullPath(next.ConfigSys.PathProjects));
                Assert.Equal(4711, next.ConfigSys.KundenNummer);
                Assert.Equal(5, next.ConfigPrg.MbLineJump);
                Assert.Equal("10;10;800;600", next.ConfigMch.WsFormMain);
                // Loading also sets the process-wide Globals.PathProjects, one reason these tests
                // share a collection that does not run in parallel.
                Assert.Equal(Path.GetFullPath(dc.ConfigSys.PathProjects), Path.GetFullPath(Globals.PathProjects));
            }
            finally
            {
                // Runs even when an assertion throws, so later tests see the original settings
                // folder.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdg);
            }
        }
    }
}
