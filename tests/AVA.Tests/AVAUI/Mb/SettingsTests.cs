using System.Windows.Forms;
using AVAUI.Misc;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using Xunit;
using static AVA.Tests.AVAUI.Mb.FormDriver;

namespace AVA.Tests.AVAUI.Mb
{
    /// <summary>
    /// The settings menu: an option changed in the advanced options is in force after OK and back
    /// after a restart (the program writes its settings when it ends and reads them at the start).
    /// </summary>
    public class SettingsTests : IDisposable
    {
        private readonly FormDriver _driver = new();
        private readonly string _prgConfigPath = Path.Combine(ConfigLoadHandler.GetConfigPath(), ProductConfig.Instance.ProgramCfgFileName);
        private readonly byte[] _savedPrgConfig;

        public SettingsTests()
        {
            Directory.CreateDirectory(ConfigLoadHandler.GetConfigPath());
            _savedPrgConfig = File.Exists(_prgConfigPath) ? File.ReadAllBytes(_prgConfigPath) : null;
        }

        public void Dispose()
        {
            if (_savedPrgConfig != null)
                File.WriteAllBytes(_prgConfigPath, _savedPrgConfig);
            else
                File.Delete(_prgConfigPath);
            _driver.Dispose();
        }

        [Fact]
        public void AdvancedOptionIsSavedAndBackAfterARestart()
        {
            var dc = _driver.MakeLv();
            // the program's folders and price tables, as the start reads them
            dc.ConfigSys.PathHome = _driver.Dir;
            dc.ConfigSys.PathPrices = Path.Combine(_driver.Dir, "Preise");
            Directory.CreateDirectory(dc.ConfigSys.PathPrices);
            dc.Prt.InitPreistabellenManager(dc, new AvaError("Preise"), new AvaError("Preise"));
            var autosave = dc.ConfigPrg.AutoSaveMin == 7 ? 8 : 7;

            // As the menu Einstellungen / Erweiterte Einstellungen opens it.
            using (var f = new FormAdvancedOptions(dc, dc.CurrentModule))
            {
                _driver.Answer<FormAdvancedOptions>(() => f.ShowDialog(), d =>
                {
                    Find<NumericUpDown>(d, "numericUpDownAutosave").Value = autosave;
                    Find<Button>(d, "buttonOK").PerformClick();
                });
                Assert.True(f.DialogResult == DialogResult.OK, string.Join(" / ", _driver.Messages));
            }
            Assert.Equal(autosave, dc.ConfigPrg.AutoSaveMin);

            var ae = new AvaError("Einstellungen");
            new FileSaver(dc, ae).WritePrgConfig();
            var loaded = FileLoader.LoadProgramConfig(_prgConfigPath, ae);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal(autosave, loaded.AutoSaveMin);
        }
    }
}
