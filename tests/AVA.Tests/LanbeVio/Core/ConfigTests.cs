using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics.Validator;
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
            var path = Path.Combine(_f.Root, "Schule", "LV1.cpt");
            var ae = new AvaError("Konfiguration");

            FileSaver.WriteProjectConfig(path, cfg, ae);
            var loaded = FileLoader.LoadProjectConfig(path, ae, false);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal("Schule Nord", loaded.DisplayName);
            Assert.Equal(ValidatorType.B2063, loaded.Validator);
            Assert.Equal("Preise 2026", loaded.LastSelectedKalkPreistabelle);
            Assert.False(loaded.AutoCalcMb);
            Assert.True(loaded.Mro.EnableRound);
            Assert.Equal(0.5m, loaded.Mro.RoundMultiplier);
            Assert.True(loaded.DpMbProtokoll.PrintBorder);
        }

        [Fact]
        public void MissingProjectConfigurationGivesDefaultsAndTheProgramsMessage()
        {
            var ae = new AvaError("Konfiguration");

            var loaded = FileLoader.LoadProjectConfig(Path.Combine(_f.Root, "fehlt.cpt"), ae, false);

            Assert.NotNull(loaded.DpMbProtokoll);
            Assert.Contains(ae.ErrorList, e => e.Type == ErrorType.Error);
        }
    }
}
