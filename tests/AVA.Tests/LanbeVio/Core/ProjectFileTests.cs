/*
 * Round-trips projects through their file formats. NewProject builds an LV with one value of each
 * kind; FileHandler.SaveXmlProject writes it as .ATX with a .cpt beside it, and
 * FileLoader.OpenXmlProject reads it into an empty LvProjectData. Other tests open hand-written
 * XML (truncated, or under a different root name). They also pass a BieterSpiegel through
 * BieterSaver and BieterLoader, and elements through WriteOldSaves and ReadOldSaves.
 * SavedAndOpenedInTheOldFormat redirects XDG_CONFIG_HOME and sets the system paths, contacts and
 * price tables. It then writes with WriteOemProject and opens the .AT0 with OpenProject.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.Internal.Spiegel;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.Licensing;
using Xunit;

namespace AVA.Tests.LanbeVio.Core
{
    /// <summary>
    /// A project saved as .ATX (encrypted in the demo version) opens again with its values.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class ProjectFileTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so every test gets its own fixture and
        /// temporary root, deleted in Dispose.
        /// </summary>
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        /// <summary>
        /// Each collection gets exactly one entry, so Assert.Single after the load checks both that
        /// the entry came back and that it was not duplicated.
        /// </summary>
        private LvProjectData NewProject()
        {
            // The cast tells the compiler to use the constructor overload that takes a
            // LeistungsbuchCollection for the null argument.
            var p = new LvProjectData((LeistungsbuchCollection)null, false)
            {
                Id = new ProjectName { Name = "Schule", LeistungsverzeichnisName = "LV1", AvaProjectPath = _f.Root }
            };
            p.Kenndaten.Vorhaben = "Neubau Volksschule";
            p.Kenndaten.LvCode = "LV-07";
            p.Kenndaten.Bieternummer = 4;
            p.Hauptgruppen.Add(new Hauptgruppe("01", "Rohbau", true));
            p.AkzCol.Add(new AuswertungsKennZeichen { Number = "1", Bezeichnung = "Bauteil A" });
            p.Varianten.Add(new Variantengruppe("A", "Variante Holz"));
            // The key is a position number ending in a letter and the value is not a whole number,
            // so both the key's form and the decimal's fraction must survive the file.
            p.Kostenkontrolle.Schaetzpreise["01.02.03A"] = 12.5m;
            p.LastSelectedHg = "01";
            p.TextBlock.Text = "Vorbemerkungen zum Projekt";
            return p;
        }

        [Fact]
        public void SavedProjectIsEncryptedAndOpensWithItsValues()
        {
            var p = NewProject();
            var ae = new AvaError("Projekt speichern");
            FileHandler.SaveXmlProject(_f.Dc, p, ae, true, null);
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());

            // The .ATX and .cpt paths differ from ProjektFilePathWork only in their extension,
            // e.g. X.ATX beside X.cpt.
            var atx = Path.ChangeExtension(p.ProjektFilePathWork, ".ATX");
            Assert.True(File.Exists(Path.ChangeExtension(atx, ".cpt")));
            // The test looks for a known plain value in the raw file text; finding it there would
            // mean the content was stored readable.
            Assert.DoesNotContain("Neubau Volksschule", File.ReadAllText(atx));

            // The empty target carries only a ProjectName built from the saved project's Id; every
            // other value asserted below must come from the file.
            var loaded = new LvProjectData((LeistungsbuchCollection)null, false) { Id = new ProjectName(p.Id) };
            var aeOpen = new AvaError("Projekt öffnen");
            // The out value reports the licence mode the file was opened under; the fixture's
            // refused licence check makes it Demo.
            new FileLoader(_f.Dc, aeOpen).OpenXmlProject(loaded, _f.Dc.Config, atx, out var mode);

            Assert.True(aeOpen.IsSuccessful(true), aeOpen.PrintToString());
            Assert.Equal(AccessControlClass.LizenzMode.Demo, mode);
            Assert.Equal("Schule", loaded.Id.Name);
            Assert.Equal("LV1", loaded.Id.LeistungsverzeichnisName);
            Assert.Equal("Neubau Volksschule", loaded.Kenndaten.Vorhaben);
            Assert.Equal("LV-07", loaded.Kenndaten.LvCode);
            Assert.Equal(4, loaded.Kenndaten.Bieternummer);
            // Assert.Single returns the only element, so the following checks run on the group
            // that was loaded.
            var hg = Assert.Single(loaded.Hauptgruppen);
            Assert.Equal("Rohbau", hg.Bezeichnung);
            // The true given to the Hauptgruppe constructor in NewProject must come back as
            // IsOgUnited.
            Assert.True(hg.IsOgUnited);
            Assert.Equal("Bauteil A", Assert.Single(loaded.AkzCol).Bezeichnung);
            Assert.Equal("Variante Holz", Assert.Single(loaded.Varianten).Bezeichnung);
            Assert.Equal(12.5m, loaded.Kostenkontrolle.Schaetzpreise["01.02.03A"]);
            Assert.Equal("01", loaded.LastSelectedHg);
            Assert.Equal("Vorbemerkungen zum Projekt", loaded.TextBlock.Text);
        }

        [Fact]
        public void DamagedProjectFileGivesTheProgramsErrorNotACrash()
        {
            var p = NewProject();
            var atx = Path.ChangeExtension(p.ProjektFilePathWork, ".ATX");
            Directory.CreateDirectory(Path.GetDirectoryName(atx)!);
            // The elements are opened but never closed, so the file is not well-formed XML.
            File.WriteAllText(atx, "<SYDANIX-AVA-Projekt><Kenndaten>");

            var ae = new AvaError("Projekt öffnen");
            // There is no try/catch here, so an exception leaving OpenXmlProject would fail the
            // test; the error must arrive in ae as Fatal instead.
            new FileLoader(_f.Dc, ae).OpenXmlProject(new LvProjectData((LeistungsbuchCollection)null, false), _f.Dc.Config, atx, out _);

            Assert.False(ae.IsSuccessful(true));
            Assert.Contains(ae.ErrorList, e => e.Type == ErrorType.Fatal);
        }

        [Fact]
        public void ProjectOfAnOlderVersionWithItsOwnRootNameOpens()
        {
            var atx = Path.Combine(_f.Root, "Alt.ATX");
            // The root element has a different name and a Version attribute; Vorhaben must still
            // be read from inside Kenndaten.
            File.WriteAllText(atx, "<ABIS-AVA-Projekt Version=\"2.5\"><ProjectName>Alt</ProjectName><Kenndaten><Vorhaben>Umbau</Vorhaben></Kenndaten></ABIS-AVA-Projekt>");
            // No Id is set on this target, so ProjectName and Kenndaten can only come from the
            // file.
            var loaded = new LvProjectData((LeistungsbuchCollection)null, false);
            var ae = new AvaError("Projekt öffnen");

            new FileLoader(_f.Dc, ae).OpenXmlProject(loaded, _f.Dc.Config, atx, out _);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal("Umbau", loaded.Kenndaten.Vorhaben);
        }

        /// <summary>The gaps filled in a position's text and the project's own parameter lists are saved with it.</summary>
        [Fact]
        public void PositionGapsAndLocalParameterListsComeBackWithTheProject()
        {
            // MakeLv supplies the LV; the 10 and 20 asserted below are its quantity and price
            // values, which come back alongside the gap and the parameter list.
            var p = CalculationTests.MakeLv(_f);
            p.Id = new ProjectName { Name = "Schule", LeistungsverzeichnisName = "LV2", AvaProjectPath = _f.Root };
            var lp = p.Positions.OfType<LeistungsPosition>().First(x => x.Typ == PosTyp.UngeteiltePosition);
            lp.Positionsluecken.Add(new Positionsluecke(LueckenType.Al, 1) { Text = "Hochlochziegel" });
            p.LocalParameterLists.Add(new ParameterList { Kennung = "PL-W", Bezeichnung = "Wände" });
            var ae = new AvaError("Projekt speichern");
            FileHandler.SaveXmlProject(_f.Dc, p, ae, true, null);
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());

            var loaded = new LvProjectData((LeistungsbuchCollection)null, false) { Id = new ProjectName(p.Id) };
            var aeOpen = new AvaError("Projekt öffnen");
            new FileLoader(_f.Dc, aeOpen).OpenXmlProject(loaded, _f.Dc.Config, Path.ChangeExtension(p.ProjektFilePathWork, ".ATX"), out _);

            Assert.True(aeOpen.IsSuccessful(true), aeOpen.PrintToString());
            // The position is looked up under the index it had before saving, so the check also
            // requires the index to survive.
            var loadedLp = (LeistungsPosition)loaded.Positions[lp.PosIndex];
            Assert.Equal(10m, loadedLp.GetSum(SettingsMengenRounding.DefaultCalcRounding));
            Assert.Equal(20m, loaded.LocalBieter.ProjectPreise[lp.PosIndex].GetPreisanteil(1));
            var gap = Assert.Single(loadedLp.Positionsluecken);
            // Text is cast to string so that the comparison is with the text's string form.
            Assert.Equal("Hochlochziegel", (string)gap.Text);
            Assert.Equal("Wände", Assert.Single(loaded.LocalParameterLists).Bezeichnung);
        }

        /// <summary>
        /// A bidder's file of the price comparison keeps its import errors and its corrected prices,
        /// each in its own list.
        /// </summary>
        [Fact]
        public void BiddersFileKeepsItsImportErrorsAndCorrectedPricesApart()
        {
            var p = CalculationTests.MakeLv(_f);
            var lp = p.Positions.OfType<LeistungsPosition>().First(x => x.Typ == PosTyp.UngeteiltePosition);
            var b = new BieterSpiegel(p.LocalBieter, 1, p.Positions, false);
            b.DtrImportErrors.Add(new ErrorData("Zeile 12", ErrorType.Error, "Preis unlesbar"));
            // One entry goes to each of the two lists, so Assert.Single on each after loading
            // shows that neither list received the other's entry.
            b.PreisInputErrors.AppendError(new PriceInputError(new InputPreis(true, true, false, lp, 10m, "m3"), new PreisClass(), PreisanteileMode.ZweiPreisanteile));
            var path = Path.Combine(_f.Root, "1.bieter");
            // The using block disposes the saver before the loader opens the same path.
            using (var saver = new BieterSaver(b, path, null))
                saver.Run();

            // The variable is passed by ref, so the loader may assign a different instance to it;
            // the assertions read whatever it holds afterwards.
            var loaded = new BieterSpiegel();
            var ae = new AvaError("Bieter laden");
            new BieterLoader(ref loaded, p, _f.Dc.Config, _f.Dc.Pvm, path, ae).ReadBieterSpiegel();

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal("Preis unlesbar", Assert.Single(loaded.DtrImportErrors).Message);
            Assert.Single(loaded.PreisInputErrors);
        }

        /// <summary>
        /// An element of the project with a description and no base value is written to the old
        /// element file and comes back with its description.
        /// </summary>
        [Fact]
        public void ElementInTheOldElementFileKeepsItsDescription()
        {
            var p = CalculationTests.MakeLv(_f);
            // The expected value at the end has no <p> tags, so after reading back, the
            // description's string form is the text alone.
            var element = new Element { Name = "WAND", Beschreibung = "<p>Ziegelwand verputzt</p>" };
            element.Positions.Add(new ElementPosition(p.Zusatzpositionen.First(), "", 1m));
            var path = Path.Combine(_f.Root, "ELEMENTE");
            var ae = new AvaError("Elemente");
            new WriteOldSaves(_f.Dc, p, ae).WriteElemente(path, new ElementCollection { element });

            var loaded = new ElementCollection();
            // The write and the read share one AvaError, so the single success check covers both.
            new ReadOldSaves(_f.Dc, ae).ReadElemente(_f.Dc, path, loaded);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal("Ziegelwand verputzt", (string)Assert.Single(loaded).Beschreibung);
        }

        /// <summary>
        /// A project of the older versions (.AT0 positions, .AT1 selection, .AT2 texts, as the
        /// program still writes them for the old modules) opens through the old reader.
        /// </summary>
        [Fact]
        public async Task ProjectInTheOldFormatOpens()
        {
            // A change that does nothing gives the plain LV, saved and opened.
            var (p, loaded) = await SavedAndOpenedInTheOldFormat(_ => { });
            var lp = p.Positions.OfType<LeistungsPosition>().First(x => x.Typ == PosTyp.UngeteiltePosition);

            // An equal count shows the old reader neither drops nor adds positions.
            Assert.Equal(p.Positions.Count, loaded.Positions.Count);
            var loadedLp = (LeistungsPosition)loaded.Positions[lp.PosIndex];
            Assert.Equal(10m, loadedLp.GetSum(SettingsMengenRounding.DefaultCalcRounding));
            // The units are compared by their string form.
            Assert.Equal(lp.Einheit.ToString(), loadedLp.Einheit.ToString());
            Assert.Equal(20m, loaded.LocalBieter.ProjectPreise[lp.PosIndex].GetPreisanteil(1));
        }

        /// <summary>
        /// The project's elements, which the old format keeps in the file ELEMENTE beside the
        /// project files, come back when the project opens from its .AT0.
        /// </summary>
        [Fact]
        public async Task ElementsOfAProjectInTheOldFormatComeBackWhenItOpens()
        {
            var (_, loaded) = await SavedAndOpenedInTheOldFormat(lv =>
            {
                // The element is given the Leistungsbuch of the additional position it holds.
                var element = new Element { Name = "WAND", Beschreibung = "<p>Ziegelwand</p>", Leistungsbuch = lv.Zusatzpositionen.First().Leistungsbuch };
                element.Positions.Add(new ElementPosition(lv.Zusatzpositionen.First(), "", 1m));
                lv.ElementCol.Add(element);
            });

            Assert.Equal("WAND", Assert.Single(loaded.ElementCol).Name);
        }

        /// <summary>
        /// The LV of CalculationTests, changed by <paramref name="change"/>, written in the old format
        /// and opened from its .AT0.
        /// </summary>
        private async Task<(LvProjectData saved, LvProjectData loaded)> SavedAndOpenedInTheOldFormat(Action<LvProjectData> change)
        {
            var xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Settings written while saving go under the fixture root; the finally block restores
            // the previous value.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_f.Root, "config"));
            try
            {
                var dc = _f.Dc;
                var cs = dc.ConfigSys;
                cs.PathProjects = Path.Combine(_f.Root, "Projekte");
                cs.PathCompanies = Path.Combine(_f.Root, "Firmen");
                cs.PathCalculation = Path.Combine(_f.Root, "Kalkulation");
                cs.PathPrices = Path.Combine(_f.Root, "Preise");
                // Only the price folder is created here, before InitGlobalPaths runs on these
                // values.
                Directory.CreateDirectory(cs.PathPrices);
                cs.InitGlobalPaths();
                // Created after InitGlobalPaths, from whatever PathBackup holds at that point.
                Directory.CreateDirectory(Globals.PathBackup);
                // what the start sets up: contacts and price tables
                dc.ContactMgr.InitContactManager(new AvaError("Kontakte"));
                // The AvaErrors given to the contact and price-table setup are not checked
                // afterwards.
                dc.Prt.InitPreistabellenManager(dc, new AvaError("Preise"), new AvaError("Preise laden"));
                var p = CalculationTests.MakeLv(_f);
                // The project is placed under the PathProjects just set, so its folder lies inside
                // the fixture root.
                p.Id = new ProjectName { Name = "Altbau", LeistungsverzeichnisName = "LV3", AvaProjectPath = cs.PathProjects };
                // the old format keeps the Leistungsbuch of the positions as the selected one
                p.SelectedLb = p.Positions.OfType<LeistungsPosition>().First(x => x.Typ == PosTyp.UngeteiltePosition).Leistungsbuch;
                change(p);
                // The project folder is created before the writer runs.
                Directory.CreateDirectory(p.ProjektDirectoryPath);
                var ae = new AvaError("Projekt speichern");
                await new FileSaver(dc, ae).WriteOemProject(p);
                Assert.True(ae.IsSuccessful(true), ae.PrintToString());

                var loaded = new LvProjectData((LeistungsbuchCollection)null, false) { Id = new ProjectName(p.Id) };
                // A fresh configuration is passed by ref, so OpenProject may replace it with the
                // one it loads.
                var cfg = new ProjectConfig();
                var aeOpen = new AvaError("Projekt öffnen");
                // The .AT0 path comes from ProjektFilePath, whereas the XML tests use
                // ProjektFilePathWork.
                var opened = new FileLoader(dc, aeOpen).OpenProject(loaded, ref cfg, aeOpen, false, Path.ChangeExtension(p.ProjektFilePath, ".AT0"));

                // The boolean result is checked, with the collected errors as the failure message.
                Assert.True(opened, aeOpen.PrintToString());
                return (p, loaded);
            }
            finally
            {
                // Runs even after a failed assertion, so later tests see the original settings
                // folder.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdg);
            }
        }
    }
}
