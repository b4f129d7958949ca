using System.Windows.Forms;
using AVAUI.Misc;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using LanbeVio.UiControls.FontDialog;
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
        private readonly string _sysConfigPath = Path.Combine(ConfigLoadHandler.GetConfigPath(), ProductConfig.Instance.SystemCfgFileName);
        // the server configuration is kept in the program folder
        private readonly string _serverConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AvaServer.scfg");
        private readonly Dictionary<string, byte[]> _saved = [];

        public SettingsTests()
        {
            Directory.CreateDirectory(ConfigLoadHandler.GetConfigPath());
            foreach (var path in new[] { _prgConfigPath, _sysConfigPath, _serverConfigPath })
                _saved[path] = File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        public void Dispose()
        {
            foreach (var saved in _saved)
                if (saved.Value != null)
                    File.WriteAllBytes(saved.Key, saved.Value);
                else
                    File.Delete(saved.Key);
            _driver.Dispose();
        }

        /// <summary>The LV, with the program's folders and price tables as the start reads them.</summary>
        private DataControl MakeLvWithPrices()
        {
            var dc = _driver.MakeLv();
            dc.ConfigSys.PathHome = _driver.Dir;
            dc.ConfigSys.PathPrices = Path.Combine(_driver.Dir, "Preise");
            Directory.CreateDirectory(dc.ConfigSys.PathPrices);
            dc.Prt.InitPreistabellenManager(dc, new AvaError("Preise"), new AvaError("Preise"));
            return dc;
        }

        [Fact]
        public void AdvancedOptionIsSavedAndBackAfterARestart()
        {
            var dc = MakeLvWithPrices();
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

        /// <summary>
        /// The print fonts of the advanced options: the standard font and the first gap type made
        /// bold and applied to the tender and the offer printouts, then, with the print fonts opened
        /// again, made italic as well without applying it; the printouts keep what they were given.
        /// </summary>
        [Fact]
        public void PrintoutsKeepTheAppliedFontAndGapsWhenTheDefaultsAreEditedAgain()
        {
            var dc = MakeLvWithPrices();

            // As the menu Einstellungen / Erweiterte Einstellungen opens it, and there its button for the print fonts.
            using (var f = new FormAdvancedOptions(dc, dc.CurrentModule))
            {
                _driver.Answer<FormAdvancedOptions>(() => f.ShowDialog(), d =>
                {
                    _driver.Answer<FormAdvancedOptionsPrint>(() => Find<Button>(d, "button1").PerformClick(), p =>
                    {
                        EditStandardFont(p, "checkBoxBold");
                        // and the first gap type (the one shown when the dialog opens) made bold
                        Find<CheckBox>(p, "checkBoxBold").Checked = true;
                        Find<CheckBox>(p, "checkBoxDpAusschreibung").Checked = true;
                        Find<CheckBox>(p, "checkBoxDpAngebot").Checked = true;
                        // the question whether to apply is answered with OK
                        Find<Button>(p, "buttonApply").PerformClick();
                        Find<Button>(p, "buttonClose").PerformClick();
                    });
                    _driver.Answer<FormAdvancedOptionsPrint>(() => Find<Button>(d, "button1").PerformClick(), p =>
                    {
                        EditStandardFont(p, "checkBoxItalic");
                        Find<CheckBox>(p, "checkBoxItalic").Checked = true;
                        Find<Button>(p, "buttonClose").PerformClick();
                    });
                    Find<Button>(d, "buttonOK").PerformClick();
                });
                Assert.True(f.DialogResult == DialogResult.OK, string.Join(" / ", _driver.Messages));
            }

            Assert.Equal(new[] { (true, true), (true, false), (true, false) },
                new[] { dc.ConfigPrg.DefaultFontSettings.FStandard, dc.Config.DpAusschreibung.FStandard, dc.Config.DpAngebot.FStandard }
                    .Select(p => (p.Font.FontValue.Bold, p.Font.FontValue.Italic)));
            Assert.Equal(new[] { (true, true), (true, false), (true, false) },
                new[] { dc.ConfigPrg.DefaultFontSettings.LueckenAB, dc.Config.DpAusschreibung.LueckenAB, dc.Config.DpAngebot.LueckenAB }
                    .Select(l => (l.DisplayLueckenBold, l.DisplayLueckenItalic)));
        }

        /// <summary>The print font Standard (the first row, chosen when the dialog opens) edited: the style box checked in the font dialog.</summary>
        private void EditStandardFont(FormAdvancedOptionsPrint form, string style) =>
            _driver.Answer<AvaFontDialog>(() => Find<Button>(form, "buttonEditFonts").PerformClick(), fd =>
            {
                Assert.Equal("Schriftart: Standard", fd.Text);
                Find<CheckBox>(fd, style).Checked = true;
                Find<Button>(fd, "btnOK").PerformClick();
            });

        /// <summary>
        /// An option changed and the dialog closed; the question whether to save answered Ja, and the
        /// restart question that OK then asks answered Abbrechen: the dialog stays open with the change.
        /// </summary>
        [Fact]
        public void ClosingWithSaveWhoseRestartIsCancelledKeepsTheDialogOpen()
        {
            var dc = MakeLvWithPrices();
            var disable = !dc.ConfigPrg.DisableBackgroundImagesFormMain;
            var kept = false;
            using (var f = new FormAdvancedOptions(dc, dc.CurrentModule))
                _driver.Answer<FormAdvancedOptions>(() => f.ShowDialog(), d =>
                {
                    Find<CheckBox>(d, "checkBoxDisabelBackgroundImages").Checked = disable;
                    // the save question comes first, then the restart question
                    _driver.Answer<Form>(() => _driver.Answer<Form>(d.Close,
                            restart => All(restart).OfType<Button>().Single(b => b.Text == "Abbrechen").PerformClick()),
                        save => All(save).OfType<Button>().Single(b => b.Text == "Ja").PerformClick());
                    kept = d.Visible && Find<CheckBox>(d, "checkBoxDisabelBackgroundImages").Checked == disable;
                    if (d.Visible)
                        _driver.Answer<Form>(d.Close, save => All(save).OfType<Button>().Single(b => b.Text == "Nein").PerformClick());
                });

            Assert.True(kept, string.Join(" / ", _driver.Messages));
            Assert.NotEqual(disable, dc.ConfigPrg.DisableBackgroundImagesFormMain);
        }

        [Fact]
        public void EnterpriseSettingsAreSavedAndBackAfterARestart()
        {
            var dc = _driver.MakeLv();
            var ignoreOldIni = !dc.ConfigSys.IgnoreOldIni;
            var hideLbWarning = !dc.ConfigPrg.HideSimilarLbWarning;

            // As the menu Einstellungen / Enterprise opens it.
            using (var f = new FormEnterprise(dc))
            {
                _driver.Answer<FormEnterprise>(() => f.ShowDialog(), d =>
                {
                    Find<CheckBox>(d, "checkBoxIgnoreOldIni").Checked = ignoreOldIni;
                    Find<CheckBox>(d, "checkBoxHideLbSimilarWarnings").Checked = hideLbWarning;
                    Find<Button>(d, "buttonOK").PerformClick();
                });
                Assert.True(f.DialogResult == DialogResult.OK, string.Join(" / ", _driver.Messages));
            }

            var ae = new AvaError("Einstellungen");
            new FileSaver(dc, ae).WriteSysConfig();
            new FileSaver(dc, ae).WritePrgConfig();
            var sys = FileLoader.LoadSystemConfig(_sysConfigPath, ae);
            var prg = FileLoader.LoadProgramConfig(_prgConfigPath, ae);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal(ignoreOldIni, sys.IgnoreOldIni);
            Assert.Equal(hideLbWarning, prg.HideSimilarLbWarning);
        }

        [Fact]
        public void ServerConfigurationIsSavedInTheProgramFolderAndShownAgain()
        {
            var dc = _driver.MakeLv();
            File.Delete(_serverConfigPath);

            // As the menu Einstellungen / Server-Konfiguration erstellen opens it; OK asks for the folder.
            var onScreen = false;
            using (var f = new FormServerConfig(dc))
                _driver.Answer<FormServerConfig>(() => f.ShowDialog(), d =>
                {
                    // the billing group filled the form under Mono, and what follows it lay below the edge
                    onScreen = new[] { "radioButtonAbreUseNewAbre", "checkBoxHideLbSimilarWarnings", "labelSaveInfo", "buttonOkay" }.All(n => OnScreen(Find<Control>(d, n)));
                    Find<CheckBox>(d, "checkBoxSerialNumber").Checked = true;
                    Find<TextBox>(d, "textBoxSerialnumber").Text = "4711";
                    _driver.Answer<Form>(() => Find<Button>(d, "buttonOkay").PerformClick(),
                        folder => All(folder).OfType<Button>().Single(b => b.Text.Replace("&", "") == "OK").PerformClick());
                    if (d.Visible)
                        d.Close();
                });

            Assert.True(onScreen);
            Assert.True(File.Exists(_serverConfigPath), string.Join(" / ", _driver.Messages));
            using (var f = new FormServerConfig(dc))
            {
                f.Show();
                Assert.True(Find<CheckBox>(f, "checkBoxSerialNumber").Checked);
                Assert.Equal("4711", Find<TextBox>(f, "textBoxSerialnumber").Text);
            }
        }
    }
}
