using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.Licensing;
using Xunit;

namespace AVA.Tests.LanbeVio.Exchange
{
    /// <summary>
    /// Text books (LB) come into the program's text store as the text-book import form brings
    /// them: a new book with its number, the format's importer, Run and FinalizeImport.
    /// </summary>
    public class TextBookTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "textbook-" + Guid.NewGuid().ToString("N"));

        public TextBookTests()
        {
            Directory.CreateDirectory(_dir);
            VersionSpecific.InitOenormValues();
            Globals.PathTexts = _dir;
        }

        public void Dispose()
        {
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
            var pos = new Positionstext(lb, "01", "01", null, null, null, "01", null, true);
            pos.SetKurztext("Beton liefern");
            pos.SetLangtext("<p>Beton <b>C25/30</b> liefern</p>");
            pos.SetEinheit(new EinheitClass("m3"));
            var path = Path.Combine(_dir, "tb.onlb");
            var aeExport = new AvaError("LB-Export");
            OnLbExport.ExportLb(dc, path, lb, new PositionstextCollection { lg, ulg, pos }, new ExportParamsLb(dc.ConfigPrg, dc.Config), aeExport);
            Assert.True(aeExport.IsSuccessful(false), aeExport.PrintToString());

            var target = new Leistungsbuch(_dir) { Nummer = "TB" };
            var ip = new ImportParamsLb { FilePath = path, IsNewLb = true };
            var (importer, ae) = Import(new LbImportA2063(dc, target, ip, new AvaError("LB-Import")));

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Assert.Equal("Testbuch", target.Kenndaten.Bezeichnung);
            var back = Assert.Single(importer.LbTexte.Cast<Positionstext>(), t => t.Grundpositionsnummer == "01");
            Assert.Equal("Beton liefern", back.GetKurztext());
            Assert.Equal("<p>Beton <b>C25/30</b> liefern</p>", back.GetLangtext(0));
            Assert.Equal("m³", EinheitClass.ToString(back.GetEinheit(), false));
            Assert.Same(target, Globals.LbDictionary["TB"]);
        }
    }
}
