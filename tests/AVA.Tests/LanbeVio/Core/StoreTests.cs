/*
 * Runs each of the program's stores against a temporary folder tree and checks that what one
 * session saves, another session loads. The constructor points the system configuration's data
 * paths into the fixture's root and replaces the static book collection. Dispose restores that
 * collection, because it is state shared by the whole program. NewSession builds a second
 * DataControl on the same configuration, so each reload goes through fresh managers that start
 * without the first session's objects.
 */
using LanbeVio;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.Internal.Kalkulation;
using LanbeVio.FileOperations.Internal.Prices;
using LanbeVio.Logics;
using Xunit;

namespace AVA.Tests.LanbeVio.Core
{
    /// <summary>
    /// The program's stores in the user's data folders: each loads, in a new session, what an
    /// earlier one saved.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class StoreTests : IDisposable
    {
        private readonly CoreFixture _f = new();
        /// <summary>
        /// Kept so that Dispose can put back the program-wide collection that the constructor
        /// replaces.
        /// </summary>
        private readonly LeistungsbuchCollection _lbs = Globals.LbDictionary;

        public StoreTests()
        {
            // the user's data folders as the program sets them from its system configuration
            var cs = _f.Dc.ConfigSys;
            cs.PathTexts = Path.Combine(_f.Root, "Texte");
            cs.PathPrices = Path.Combine(_f.Root, "Preise");
            cs.PathCompanies = Path.Combine(_f.Root, "Firmen");
            cs.PathResources = Path.Combine(_f.Root, "Ressourcen");
            cs.PathBKindex = Path.Combine(_f.Root, "BkIndex");
            cs.PathCalculation = Path.Combine(_f.Root, "Kalkulation");
            foreach (var dir in new[] { cs.PathTexts, cs.PathPrices, cs.PathCompanies, cs.PathResources, cs.PathBKindex })
                Directory.CreateDirectory(dir);
            // Called only after all paths are set, because the index test takes its folder from
            // Globals.PathBkIndex and not from the configuration.
            cs.InitGlobalPaths();
            Globals.LbDictionary = new LeistungsbuchCollection();
        }

        public void Dispose()
        {
            Globals.LbDictionary = _lbs;
            _f.Dispose();
        }

        /// <summary>A session of the program on the same folders.</summary>
        private DataControl NewSession()
        {
            var dc = new DataControl();
            // Sharing ConfigSys puts the new session on the same folders, while everything else in
            // it starts new.
            dc.ConfigSys = _f.Dc.ConfigSys;
            return dc;
        }

        [Fact]
        public async Task ContactsLoadWhatWasSaved()
        {
            var cm = new ContactManager();
            cm.InitContactManager(new AvaError("Kontakte"));
            await cm.LoadContacts(ContactManager.DefaultFilePath);
            cm.AddGewerk(new Gewerk("1", "Baumeister"));
            var firma = new ContactInfoDb { FirmenName = "Bau Huber GmbH", Adressdaten = new Address { Ort = "Linz" } };
            // The trade is given both to the company and to the manager's list, and the last
            // assert checks that the list came back as well as the company's copy.
            firma.Gewerke.Add(new Gewerk("1", "Baumeister"));
            cm.AddContact(firma);

            Assert.True(await cm.TryCommitChangesAsync(), cm.Ae.PrintToString());

            // A second manager is loaded so that the asserted values must come from what was saved
            // and not from the first manager's memory.
            var loaded = new ContactManager();
            loaded.InitContactManager(new AvaError("Kontakte"));
            await loaded.LoadContacts(ContactManager.DefaultFilePath);
            Assert.True(loaded.Ae.IsSuccessful(true), loaded.Ae.PrintToString());
            var huber = Assert.Single(loaded.Contacts);
            Assert.Equal("Bau Huber GmbH", huber.FirmenName);
            Assert.Equal("Linz", huber.Adressdaten.Ort);
            Assert.Equal("Baumeister", Assert.Single(huber.Gewerke).Bezeichnung);
            Assert.Contains(loaded.Gewerke, g => g.Bezeichnung == "Baumeister");
        }

        [Fact]
        public async Task ContactEditedBackBeforeSavingKeepsItsSavedValue()
        {
            var cm = new ContactManager();
            cm.InitContactManager(new AvaError("Kontakte"));
            await cm.LoadContacts(ContactManager.DefaultFilePath);
            cm.AddContact(new ContactInfoDb { FirmenName = "Bau Huber GmbH", Adressdaten = new Address { Ort = "Linz" } });
            Assert.True(await cm.TryCommitChangesAsync(), cm.Ae.PrintToString());

            // the user changes the place, then sets it back before saving
            var saved = cm.GetContact("Bau Huber GmbH");
            // Each edit is a new object built from the one before it, and UpdateContact takes the
            // old object and then the new one.
            var edited = new ContactInfoDb(saved) { Adressdaten = new Address { Ort = "Wels" } };
            cm.UpdateContact(saved, edited);
            cm.UpdateContact(edited, new ContactInfoDb(edited) { Adressdaten = new Address { Ort = "Linz" } });

            Assert.Equal("Linz", cm.GetContact("Bau Huber GmbH").Adressdaten.Ort);
            // After two edits that end at the saved value, the manager must report nothing to
            // save.
            Assert.False(cm.IsDirty);
        }

        /// <summary>
        /// Material (K4) and equipment (K6) sheets of the calculation are saved and loaded again:
        /// the comment and the line numbers the user gave stay.
        /// </summary>
        [Fact]
        public void CalculationSheetsLoadWithTheirCommentAndLineNumbers()
        {
            // CreateDirectory also creates PathCalculation itself, which the constructor leaves
            // out of the folders it creates.
            var dir = Path.Combine(_f.Dc.ConfigSys.PathCalculation, K4Data.FolderName);
            Directory.CreateDirectory(dir);
            var k4 = new K4Data { Bezeichnung = "Material", Kommentar = "Preise 2026" };
            k4.Lines.Add(new K4Line { ZaNr = 1, ZbName = "Ziegel", ZdPreisAbLieferer = 100m });
            var k6 = new K6Data { Bezeichnung = "Geraete" };
            k6.Lines.Add(new K6Line { ZaNr = 2, ZbBezeichnung = "Bagger" });
            // Line numbers 2 and 5 leave a gap, and the last assert expects 2 and 5 back, so
            // loading must not renumber the lines as 1 and 2.
            k6.Lines.Add(new K6Line { ZaNr = 5, ZbBezeichnung = "Kran" });
            FileHandlerCalc.SaveK4File(k4, Path.Combine(dir, "Material" + K4Data.FileExtension));
            FileHandlerCalc.SaveK6File(k6, Path.Combine(dir, "Geraete.AK6"));

            var ae = new AvaError("Kalkulation");
            // Both loads write into one error log, so the single check below covers both files.
            var loadedK4 = FileHandlerCalc.LoadK4File(Path.Combine(dir, "Material" + K4Data.FileExtension), null, ae);
            var loadedK6 = FileHandlerCalc.LoadK6File(Path.Combine(dir, "Geraete.AK6"), null, ae);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal("Preise 2026", loadedK4.Kommentar);
            Assert.Equal(new[] { 2, 5 }, loadedK6.Lines.GetListBySortId().Select(l => l.ZaNr));
        }

        /// <summary>
        /// A new Leistungsbuch is written as .LBT text files with its .LBInfo; a calculated price
        /// table refers to its texts. The next session finds the book at its start, its texts and
        /// the table's prices.
        /// </summary>
        [Fact]
        public async Task TextBookAndPriceTableLoadWhatWasSaved()
        {
            var dc = _f.Dc;
            var lb = new Leistungsbuch(dc.ConfigSys.PathTexts) { Nummer = "77" };
            lb.Kenndaten.Bezeichnung = "Eigene Texte";
            var pt = new Positionstext(lb, "01", "02", null, null, null, "03", null, true);
            pt.SetKurztext("Mauerwerk 25 cm");
            pt.SetEinheit(new EinheitClass("m2"));
            // The position is stashed before CommitNewLb, and the next session's lookup shows that
            // it was written together with the book.
            dc.Ptm.AddPosToStash(pt);
            var ae = new AvaError("Leistungsbuch");
            await dc.Ptm.CommitNewLb(lb, ae);
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            // The book is registered under its number so the price table built below can refer to
            // its texts.
            Globals.LbDictionary[lb.Nummer] = lb;

            dc.Prt.InitPreistabellenManager(dc, new AvaError("Preise"), new AvaError("Preise laden"));
            // The third argument true is passed only here, where the table is new; the reloading
            // session calls without it and then loads the table explicitly.
            var table = (PreistabelleCalc)dc.Prt.GetPreistabelle("Preise 2026", Preistabelle.Type.KalkuliertePreise, true);
            var preis = new KalkulierterPreis(pt);
            preis.SetPreisanteil(1, 48.5m);
            Assert.True(dc.Prt.SavePreisTable(table, new KalkulierterPreisCollection { preis }), dc.Prt.Ae.PrintToString());

            // the next start
            Globals.LbDictionary = new LeistungsbuchCollection();
            var next = NewSession();
            var aeStart = new AvaError("Programmstart");
            next.Ptm.InitPosTextManager(new FileLoader(next, aeStart), aeStart);
            var lbLoaded = Globals.LbDictionary["77"];
            Assert.Equal("Eigene Texte", lbLoaded.Kenndaten.Bezeichnung);
            // The index comes from the original text but points at the loaded book, so the lookup
            // goes to the book this session loaded and not to the object written before.
            var ptLoaded = next.Ptm.GetPositionstextStamm(new TextIndexClass(pt) { Leistungsbuch = lbLoaded }, aeStart);
            Assert.True(aeStart.IsSuccessful(true), aeStart.PrintToString());
            Assert.Equal("Mauerwerk 25 cm", ptLoaded.GetKurztext(0));

            next.Prt.InitPreistabellenManager(next, new AvaError("Preise"), new AvaError("Preise laden"));
            var tableLoaded = (PreistabelleCalc)next.Prt.GetPreistabelle("Preise 2026", Preistabelle.Type.KalkuliertePreise);
            Assert.True(next.Prt.LoadPreistabelle(tableLoaded), next.Prt.Ae.PrintToString());
            // Prices are keyed by text index, so the original text's index must find the loaded
            // price, 48.5 in share 1.
            Assert.Equal(48.5m, tableLoaded.PreisDictionary[pt.TextIndex].GetPreisanteil(1));
        }

        [Fact]
        public void PriceIndicesLoadWhatWasSaved()
        {
            var path = Path.Combine(Globals.PathBkIndex, "Indizes.bki");
            var bki = new BkIndex { Name = new BkIndexName { Sachgebiet = "H", Lg = "01" } };
            var ae = new AvaError("Indizes");
            var store = new BkIndexStore(path);
            // Load yields the draft collection that the index is added to, and Save's result
            // carries the success flag checked below.
            var draft = store.Load(ae);
            draft.Add(bki);

            var saved = store.Save(draft, ae);

            Assert.True(saved.Succeeded, ae.PrintToString());
            // A new store on the same path must read the index from the file and not from the
            // first store's draft.
            var loaded = new BkIndexStore(path).Load(ae);
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal("01", Assert.Single(loaded).Name.Lg);
        }

        [Fact]
        public void LanguagesOfTheLocalisationLoadWhatWasSaved()
        {
            var ae = new AvaError("Lokalisierung");
            // LocalizationManager is static, so the second Init replaces the state built here and
            // must read the saved languages back.
            LocalizationManager.InitLocalizationManager(_f.Dc, ae);
            LocalizationManager.Languages.Add(new Language("en", "Englisch"));

            LocalizationManager.SaveLocalizationManager(ae);
            // One error log spans init, save and reload, so the single check covers all three.
            LocalizationManager.InitLocalizationManager(NewSession(), ae);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal("Englisch", LocalizationManager.GetLangById("en").Bezeichnung);
        }
    }
}
