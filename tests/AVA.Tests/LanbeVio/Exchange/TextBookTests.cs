/*
 * Drives the book and catalogue importers the way the import forms do and checks what arrives in
 * the program. The book tests either export a book with the A2063 writer or write a B2062 file
 * line by line, import it as a new book through Run and FinalizeImport, and compare
 * identification, positions, units and long text. The parameter-list test writes an A2063 file
 * inline and reads it into the import parameters. The global text path and book collection are
 * shared static state, so the constructor points the path at the test folder and Dispose removes
 * the imported book.
 */
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.Licensing;
using Xunit;

namespace AVA.Tests.LanbeVio.Exchange
{
    /// <summary>
    /// Catalogues come into the program as its import forms bring them: text books (LB) as a new
    /// book with its number, the format's importer, Run and FinalizeImport; parameter lists and
    /// classification systems (ÖNORM A2063 BGS) into the import parameters the form shows.
    /// </summary>
    public class TextBookTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "textbook-" + Guid.NewGuid().ToString("N"));

        public TextBookTests()
        {
            Directory.CreateDirectory(_dir);
            VersionSpecific.InitOenormValues();
            // Both the global text path and the configuration's path are set, so code that reads
            // either one finds the test folder.
            Globals.PathTexts = _dir;
        }

        public void Dispose()
        {
            // The imports register their book under this number in the static collection, which
            // would otherwise outlive the test.
            Globals.LbDictionary.Remove("TB");
            Directory.Delete(_dir, true);
        }

        private DataControl NewDataControl()
        {
            var dc = new DataControl();
            // The protection stand-in refuses, so the program runs as the demo version.
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            dc.ConfigSys.PathTexts = _dir;
            return dc;
        }

        /// <summary>
        /// Calls Run and then FinalizeImport, in the order the forms use, and returns the
        /// importer's own error log for the asserts.
        /// </summary>
        private (LbImporter, AvaError) Import(LbImporter importer)
        {
            importer.Run();
            importer.FinalizeImport();
            return (importer, importer.Ae);
        }

        /// <summary>
        /// A book with one service group, subgroup and position is written as ÖNORM A2063 text
        /// book and read back as a new book.
        /// </summary>
        [Fact]
        public void A2063TextBookComesBackWithItsPosition()
        {
            var dc = NewDataControl();
            var lb = new Leistungsbuch(_dir) { Nummer = "TB" };
            lb.Kenndaten.LbKennung = "TB";
            lb.Kenndaten.Bezeichnung = "Testbuch";
            lb.Kenndaten.VersionsNummer = 1;
            lb.Kenndaten.VersionsDatum = new global::LanbeVio.DataTypes.AvaDateTime(2024, 1, 1);
            var lg = new Positionstext(lb, "01", null, null, null, null, null, null);
            lg.SetKurztext("Betonarbeiten");
            var ulg = new Positionstext(lb, "01", "01", null, null, null, null, null);
            ulg.SetKurztext("Ortbeton");
            // The service group, subgroup and position are three texts told apart by how many
            // index parts they fill, and only the position gets the last flag and a unit.
            var pos = new Positionstext(lb, "01", "01", null, null, null, "01", null, true);
            pos.SetKurztext("Beton liefern");
            pos.SetLangtext("<p>Beton <b>C25/30</b> liefern</p>");
            pos.SetEinheit(new EinheitClass("m3"));
            var path = Path.Combine(_dir, "tb.onlb");
            var aeExport = new AvaError("LB-Export");
            // The collection hands the writer the group and the subgroup together with the
            // position.
            OnLbExport.ExportLb(dc, path, lb, new PositionstextCollection { lg, ulg, pos }, new ExportParamsLb(dc.ConfigPrg, dc.Config), aeExport);
            Assert.True(aeExport.IsSuccessful(false), aeExport.PrintToString());

            // The target is a new, empty book with the same number; IsNewLb marks it as new, and
            // the assert below expects its name to come from the file.
            var target = new Leistungsbuch(_dir) { Nummer = "TB" };
            var ip = new ImportParamsLb { FilePath = path, IsNewLb = true };
            var (importer, ae) = Import(new LbImportA2063(dc, target, ip, new AvaError("LB-Import")));

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Assert.Equal("Testbuch", target.Kenndaten.Bezeichnung);
            var back = Assert.Single(importer.LbTexte.Cast<Positionstext>(), t => t.Grundpositionsnummer == "01");
            Assert.Equal("Beton liefern", back.GetKurztext());
            Assert.Equal("<p>Beton <b>C25/30</b> liefern</p>", back.GetLangtext(0));
            // The unit written as m3 comes back as m³, so the assert compares the displayed text.
            Assert.Equal("m³", EinheitClass.ToString(back.GetEinheit(), false));
            // The import registers exactly this target object under its number, and Dispose
            // removes it again.
            Assert.Same(target, Globals.LbDictionary["TB"]);
        }
    
        [Fact]
        public void A2063ParameterListIsReadWithItsParameter()
        {
            var path = Path.Combine(_dir, "pl.onbgs");
            File.WriteAllText(path,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<onbgs xmlns=\"http://www.oenorm.at/schema/A2063/2021-03-01\">" +
                "<metadaten><erstelltam>2024-01-02T10:00:00</erstelltam><dateiname>pl.onbgs</dateiname>" +
                "<programmsystem>Katalog</programmsystem><programmversion>2.1</programmversion></metadaten>" +
                "<parameterlisten><parameterliste>" +
                "<kenndaten><bezeichnung>Betonbau</bezeichnung><kennung>PL_BETON</kennung>" +
                "<versionsnummer>3</versionsnummer><versionsdatum>2024-01-01</versionsdatum><status>freigegeben</status></kenndaten>" +
                "<parameterset><bezeichnung>Allgemein</bezeichnung><eintraege>" +
                "<parameter><parameterkennung>Festigkeit</parameterkennung><bezeichnung>Festigkeitsklasse</bezeichnung>" +
                "<typ><text-einzeilig/></typ></parameter>" +
                "</eintraege></parameterset>" +
                "</parameterliste></parameterlisten></onbgs>");
            var dc = NewDataControl();
            // The parameters are built for the A2063 format over the project's positions, and only
            // the file path is set by hand.
            var ip = ImportParams.InitImportParams(dc, dc.Project.Positions, DataExchangeFileFormat.A2063);
            ip.FilePath = path;
            var ae = new AvaError("Parameterlisten");

            new ParGldImportA2063(ip, ae).DoImport();

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            // The program system and the version from the metadata are joined with a space.
            Assert.Equal("Katalog 2.1", ip.ShortInfo.ProgramSystem);
            Assert.Equal(1, ip.ShortInfo.ParameterlistenCount);
            var pl = Assert.Single(ip.ImportedParameterLists.Cast<global::LanbeVio.DataTypes.Pos.Text.KennwertParameter.ParameterList>());
            Assert.Equal("PL_BETON", pl.Kennung);
            Assert.Equal(3, pl.Version);
            var par = Assert.Single(pl.Parameters.Cast<global::LanbeVio.DataTypes.Pos.Text.KennwertParameter.ParameterDef>());
            Assert.Equal("Festigkeit", par.Kennung);
            // The parameter keeps a reference to the set it was listed in, whose name comes from
            // that set's bezeichnung.
            Assert.Equal("Allgemein", par.Set.Bezeichnung);
        }
    
        /// <summary>
        /// One line of a ÖNORM B2062 text book: the index (service group from column 4), the set
        /// letter in column 12, the text from column 19 and the set's fields from column 62.
        /// </summary>
        private static string B2062Line(string index, char set, string text, string fields = "") =>
            (index.PadRight(12) + set).PadRight(19) + text.PadRight(43) + fields;

        /// <summary>
        /// A text book in ÖNORM B2062 (code page 437): identification with the number's digit
        /// split, a service group, a subgroup and a position with unit and long text.
        /// </summary>
        [Fact]
        public void B2062TextBookIsReadInCodePage437()
        {
            var path = Path.Combine(_dir, "tb.dtn");
            // B2062Line pads the index to 12 characters, puts the letter at position 12, pads to
            // 19 and then pads the text to 43, so the fields start at 19 + 43 = 62. PadRight never
            // shortens a string, so a longer text would shift the fields to the right.
            File.WriteAllLines(path, new[]
            {
                B2062Line("", 'B', "Testbuch B2062", "TB01202401" + "2021G"),
                B2062Line("    01", 'F', "Betonarbeiten", "  01202401"),
                B2062Line("    0101", 'H', "Ortbeton"),
                B2062Line("    010101A", 'N', "Beton für Decken", "           m3 "),
                B2062Line("    010101A", 'O', "Beton C25/30 für Decken liefern"),
                B2062Line("", 'Z', "000000000006"),
            }, System.Text.Encoding.GetEncoding(437));
            var dc = NewDataControl();
            var lb = new Leistungsbuch(_dir) { Nummer = "TB" };
            // IsNewLb lets the import fill the empty book's name and code from the identification
            // line.
            var ip = new ImportParamsLb { FilePath = path, IsNewLb = true };

            var (importer, ae) = Import(new global::LanbeVio.FileOperations.Dtr.B2062.LbImportB2062(dc, lb, ip, new AvaError("LB-Import")));

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Assert.Equal("Testbuch B2062", lb.Kenndaten.Bezeichnung);
            Assert.Equal("TB", lb.Kenndaten.LbKennung);
            // The position is the one whose index ends in A; that letter becomes its follow-up
            // number, and the digits split into 01, 01 and 01.
            var pos = Assert.Single(importer.LbTexte.Cast<Positionstext>(), t => t.Folgepositionsnummer == "A");
            Assert.Equal(("01", "01", "01"), (pos.Leistungsgruppe, pos.Unterleistungsgruppe, pos.Grundpositionsnummer));
            Assert.Equal("Beton für Decken", pos.GetKurztext());
            // The long text only has to contain the line's words, so any markup around them is
            // left open.
            Assert.Contains("Beton C25/30 für Decken liefern", pos.GetLangtext(0));
            Assert.Equal("m³", EinheitClass.ToString(pos.GetEinheit(), false));
        }
    }
}
