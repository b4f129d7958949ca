/*
 * These tests check the print-parameter objects that ProjectConfig holds. They save a changed
 * config with FileSaver.WriteProjectConfig, read it back with ProjectConfigLoader, and compare
 * each parameter group with IsEqual. They check that Copy gives an object of the same runtime type
 * whose nested lists and settings are separate from the source, and that the keyword list and the
 * Og flag follow the values they are built from. They also send LV settings through
 * ExportConfigToProjectIni and ImportProjectIniToConfig, and build a price-index line from share
 * names and index values.
 */
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.FileOperations.Internal;
using LanbeVio;
using Xunit;

namespace AVA.Tests.LanbeVio.Reporting
{
    /// <summary>
    /// The print parameters are fields of the project config: what a saved config brings back, and
    /// how copies and the old INI project file keep them.
    /// </summary>
    public class DruckParamsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, and files
        /// written by one test can't be read by another.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dp-" + Guid.NewGuid().ToString("N"));

        public DruckParamsTests() => Directory.CreateDirectory(_dir);

        /// <summary>
        /// The delete is recursive, so the saved config and the INI file go with the folder.
        /// </summary>
        public void Dispose() => Directory.Delete(_dir, true);

        [Fact]
        public void SavedProjectConfigBringsBackThePrintParameters()
        {
            // The changes below reach each of the ten groups compared later, so each IsEqual call
            // meets at least one value that isn't the default.
            var cfg = new ProjectConfig();
            cfg.DpAusschreibung.PrintModeNummer = PrintEnums.PrintContentNummerierung.ForNummer;
            cfg.DpAusschreibung.PrintDeckblatt = true;
            cfg.DpAusschreibung.LimitDeckblattPages = 2;
            cfg.DpAusschreibung.Preisanteil1Leiste = "____";
            cfg.DpAusschreibung.Documents.Add("anhang.pdf");
            cfg.DpAusschreibung.SettingsEndZus.PrintTax = false;
            cfg.DpAusschreibung.NfpPreise.DecimalDigits = 3;
            cfg.DpAngebot.FPreis = new PrintFormatObject("Preis", new Font("Arial", 11f, FontStyle.Bold), Color.DarkBlue);
            cfg.DpKostenschaetzung.HidePreisindex = true;
            cfg.DpBauzeitplan.ColorL2 = Color.FromArgb(0x12, 0x34, 0x56);
            cfg.DpBauzeitplan.SelectedBauteile.Add("Dach");
            cfg.DpMbProtokoll.Mode = PrintEnums.MbProtocolMode.Sum;
            // Only the HTML string is set; the check on BgColorSum after loading shows that the
            // color is made from this string.
            cfg.DpMbProtokoll.BgColorSumHtml = "#FF0000";
            cfg.DpAbreAbschlagsrechnung.AuftragsSumDisplay = PrintEnums.AuftragssummeDisplayMode.Detailed;
            cfg.DpKostenmengenAuswertung.PrintLz = false;
            cfg.DpSiGeMassnahmenplan.ColWidthZeitraum = 4.2m;
            cfg.DpKalkulationKalkulationK3.LohnGehalt = DruckParamsKalkulationK3.K3LohnGehalt.Gehalt;
            cfg.DpKalkulationKalkulationK7.PrintZuschlagCol = false;
            var path = Path.Combine(_dir, "projekt.cfg");
            // One error object collects both the write and the load, so a failure in either step
            // fails the assertion that follows.
            var ae = new AvaError("Test");

            FileSaver.WriteProjectConfig(path, cfg, ae);
            var loaded = new ProjectConfigLoader(path, ae).Run();

            Assert.True(ae.IsSuccessful(true));
            Assert.True(loaded.DpAusschreibung.IsEqual(cfg.DpAusschreibung));
            Assert.True(loaded.DpAngebot.IsEqual(cfg.DpAngebot));
            Assert.True(loaded.DpKostenschaetzung.IsEqual(cfg.DpKostenschaetzung));
            Assert.True(loaded.DpBauzeitplan.IsEqual(cfg.DpBauzeitplan));
            Assert.True(loaded.DpMbProtokoll.IsEqual(cfg.DpMbProtokoll));
            Assert.True(loaded.DpAbreAbschlagsrechnung.IsEqual(cfg.DpAbreAbschlagsrechnung));
            Assert.True(loaded.DpKostenmengenAuswertung.IsEqual(cfg.DpKostenmengenAuswertung));
            Assert.True(loaded.DpSiGeMassnahmenplan.IsEqual(cfg.DpSiGeMassnahmenplan));
            Assert.True(loaded.DpKalkulationKalkulationK3.IsEqual(cfg.DpKalkulationKalkulationK3));
            Assert.True(loaded.DpKalkulationKalkulationK7.IsEqual(cfg.DpKalkulationKalkulationK7));
            // Colors are compared by ToArgb because a System.Drawing Color also compares its name,
            // so a loaded color could differ from the one set even with the same ARGB value.
            Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56).ToArgb(), loaded.DpBauzeitplan.ColorL2.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), loaded.DpMbProtokoll.BgColorSum.ToArgb());
            // A default config differs from the changed one, so the comparison above is not empty.
            Assert.False(new ProjectConfig().DpAusschreibung.IsEqual(loaded.DpAusschreibung));
        }

        [Fact]
        public void CopyKeepsTheTypeAndIsIndependentOfItsSource()
        {
            var source = new DruckParamsPositionLvAngebot();
            source.Documents.Add("a.pdf");

            // The variable's static type is the base class, so IsType checks that Copy kept the
            // derived runtime type.
            DruckParams copy = source.Copy();
            var angebot = Assert.IsType<DruckParamsPositionLvAngebot>(copy);
            Assert.True(angebot.IsEqual(source));

            // Each change reaches a different kind of member: a list, a nested settings object, a
            // number-format object and a position-number format. Any of them shared with the
            // source would show up in the checks below.
            angebot.Documents.Add("b.pdf");
            angebot.SettingsEndZus.PrintTax = !source.SettingsEndZus.PrintTax;
            angebot.PosNumberFormat.AfterHg = "/";
            angebot.NfpMengen.DecimalDigits = 5;

            // The source still holds only "a.pdf", so the Documents list was not shared.
            Assert.Single(source.Documents);
            Assert.NotEqual(angebot.SettingsEndZus.PrintTax, source.SettingsEndZus.PrintTax);
            Assert.NotEqual("/", source.PosNumberFormat.AfterHg);
            Assert.NotEqual(5, source.NfpMengen.DecimalDigits);
            Assert.False(angebot.IsEqual(source));
        }

        [Fact]
        public void MasterDataCopyKeepsItsOwnGapFormats()
        {
            var source = new DruckParamsPositionStammdaten();
            var copy = (DruckParamsPositionStammdaten)source.Copy();

            // The gap format is nested in the master-data parameters; the source keeping false
            // shows the copy has its own instance.
            copy.LueckenAB.DisplayLueckenBold = true;

            Assert.False(source.LueckenAB.DisplayLueckenBold);
            Assert.False(copy.IsEqual(source));
        }

        [Fact]
        public void KeywordListTakesTheSettingsOfTheLvItIsPrintedFrom()
        {
            var cfg = new ProjectConfig();
            cfg.DpAngebot.PrintModeLangtext = PrintEnums.PrintContentLangtext.NoLangtext;
            cfg.DpAngebot.FStichwort = new PrintFormatObject("Stichwort", new Font("Arial", 12f), Color.Green);

            // The keyword-list parameters are built from the offer parameters, so the long-text
            // mode and keyword format set just above have to come through.
            var dp = new DruckParamsPositionLvStichwortliste(cfg.DpAngebot);

            Assert.Equal(PrintEnums.PrintContentLangtext.NoLangtext, dp.PrintModeLangtext);
            Assert.True(dp.FStichwort.IsEqual(cfg.DpAngebot.FStichwort));
        }

        [Fact]
        public void OgUnitedFollowsTheOgPrintMode()
        {
            var dp = new DruckParamsPositionLvAusschreibung();
            // With the default Og mode the combined flag is false; it turns true only from
            // PrintModeOg, with nothing set on it directly.
            Assert.False(dp.PrintOgUnited);
            dp.PrintModeOg = PrintEnums.PrintContentOGs.OgZusammengefasstWithEinzelmengen;
            Assert.True(dp.PrintOgUnited);
        }

        [Fact]
        public void OldProjectIniBringsBackTheLvPrintSettings()
        {
            var cfg = new ProjectConfig();
            cfg.DpAusschreibung.PrintModeNummer = PrintEnums.PrintContentNummerierung.ForNummer;
            cfg.DpAusschreibung.PrintModeLangtext = PrintEnums.PrintContentLangtext.OnlyZPos;
            cfg.DpAusschreibung.PrintMenge = false;
            cfg.DpAusschreibung.PageBreakHg = false;
            cfg.DpAusschreibung.CustomIndentLeft = true;
            cfg.DpAusschreibung.IndentLeftCm = 1.5m;
            cfg.DpAusschreibung.Startseite = 3;
            cfg.DpAusschreibung.Preisanteil2Kennzeichen = "Sonst.";
            cfg.DpAusschreibung.EinheitspreisLeiste = "----";
            cfg.DpAusschreibung.FStichwort = new PrintFormatObject("Stichwort", new Font("Arial", 12f, FontStyle.Bold), Color.Blue);
            var path = Path.Combine(_dir, "AVAW.INI");
            var ae = new AvaError("Test");
            // The export writes the settings into the old INI project file at this path.
            cfg.ExportConfigToProjectIni(new IniFile(path), false, ae);

            var imported = new ProjectConfig();
            // A new config holds only defaults, so the changed values can only come from the INI
            // file.
            imported.ImportProjectIniToConfig(path, out _, ae);

            var dp = imported.DpAusschreibung;
            Assert.Equal(PrintEnums.PrintContentNummerierung.ForNummer, dp.PrintModeNummer);
            Assert.Equal(PrintEnums.PrintContentLangtext.OnlyZPos, dp.PrintModeLangtext);
            Assert.False(dp.PrintMenge);
            Assert.False(dp.PageBreakHg);
            Assert.True(dp.CustomIndentLeft);
            Assert.Equal(1.5m, dp.IndentLeftCm);
            Assert.Equal(3, dp.Startseite);
            Assert.Equal("Sonst.", dp.Preisanteil2Kennzeichen);
            Assert.Equal("----", dp.EinheitspreisLeiste);
            // The font is checked by its bold flag and point size, and the color by ARGB.
            Assert.True(dp.FStichwort.Font.FontValue.Bold);
            Assert.Equal(12f, dp.FStichwort.Font.FontValue.SizeInPoints);
            Assert.Equal(Color.Blue.ToArgb(), dp.FStichwort.Color.ToArgb());
            // The offer LV is read from the same keys.
            Assert.Equal(PrintEnums.PrintContentNummerierung.ForNummer, imported.DpAngebot.PrintModeNummer);
        }

        [Fact]
        public void PriceIndexLineNamesEachPriceShare()
        {
            var names = new PreisanteilNames();
            names[0] = "Lohn";
            names[1] = "Sonstiges";
            // The remaining share names are cleared so that only the two named shares appear in
            // the line.
            for (int i = 2; i < names.Values.Length; i++) names[i] = "";
            var index = new PreisIndex();
            // Only the first share gets an index; the second is not set and prints as 100,00.
            // Blank-named shares are left out, which gives exactly two entries.
            index[0] = 104.5m;

            var line = DruckParamsPositionLvKosten.KostenschaetzungPreisIndexString(new DruckParamsPositionLvKosten(), index, names);

            // Values use German formatting with a decimal comma, so 104.5m prints as "104,50".
            Assert.Equal("Preisindex Lohn: 104,50, Sonstiges: 100,00", line);
        }
    }
}
