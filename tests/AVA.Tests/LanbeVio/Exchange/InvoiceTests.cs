/*
 * Builds a small billing project with one position and one measurement sheet, exports it as an
 * ÖNORM A2063 OnRe file that holds only the quantity determination, and reads the file back
 * through the A2063 reader to compare the values. The constructor fills the ÖNORM values before
 * any export, and each test writes into its own temporary folder. A second test shows that the
 * same export type with the older schema is turned down with a message in the error log.
 */
using AVAAbrechnung.FileOperations;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.Licensing;
using Xunit;

namespace AVA.Tests.LanbeVio.Exchange
{
    /// <summary>
    /// An invoice of the billing goes out as ÖNORM A2063 invoice file (OnRe) as the invoice export
    /// form writes it, and the invoice reader reads it back.
    /// </summary>
    public class InvoiceTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "invoice-" + Guid.NewGuid().ToString("N"));

        public InvoiceTests()
        {
            Directory.CreateDirectory(_dir);
            // Runs before every test, ahead of any export parameters or file writing.
            VersionSpecific.InitOenormValues();
        }

        public void Dispose() => Directory.Delete(_dir, true);

        [Fact]
        public void QuantityDeterminationComesBackWithItsMeasurementSheet()
        {
            var dc = new DataControl();
            // The protection stand-in refuses, so the program runs as the demo version.
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            var abre = new AbreProjectData();
            abre.Kenndaten.LvCode = "LV1";
            abre.Kenndaten.AuftragsKenndaten.LvBezeichnung = "Rohbau";
            abre.Kenndaten.Vorhaben = "Neubau Volksschule";
            abre.Kenndaten.AuftragCode = "A-17";
            // a measurement sheet with the measured quantity of position 01.0101
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            // A book with an empty path, set up for freely worded positions, carries the position,
            // so no book files are needed.
            lb.InitFreiFormuliert();
            var pos = new AbrePosition
            {
                Leistungsbuch = lb, Leistungsgruppe = "01", Unterleistungsgruppe = "01", Grundpositionsnummer = "01",
                UngeteiltePosition = true, Stichwort = "Beton liefern", Einheit = new EinheitClass("m3")
            };
            abre.Positions.Add(pos);
            var sheet = new AbreAmBl("1", abre.CurrentAz) { AmBlName = "Decke EG" };
            var line = new MblAbrePosition(pos, null);
            line.SetResult(12.5m);
            // measured in March 2024
            var lz = new LeistungsZeitraum(2024, 3);
            abre.LzCol.Add(lz);
            // The line takes the period's index, which is read after the period has been added to
            // the project's list.
            line.SetLz(lz.Index);
            sheet.AmBr.Add(line);
            abre.AmBlCol.Add(sheet);
            var path = Path.Combine(_dir, "rechnung.onre");
            var ep = new ExportParamsAbrechnung(abre, dc.ConfigPrg, dc.Config)
            {
                FilePath = path,
                RechnungsTyp = ReType.NurMengenermittlung,
                // quantity determinations exist from the 2015 schema on
                A2063Version = Schema.Version.E20150715
            };
            var ae = new AvaError("OnRe - Datei schreiben");

            // ExportOnRe returns 0 on success, and both the code and the error log are checked
            // because either can report a failure.
            var result = FileHandlerOnRe.ExportOnRe(dc, abre, null, null, ep, ae);

            Assert.True(result == 0, ae.PrintToString());
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var aeRead = new AvaError("OnRe lesen");
            using var reader = new A2063Reader(aeRead);
            // Init and Load each return 0 on success, and the using declaration disposes the
            // reader at the end of the test.
            Assert.Equal(0, reader.Init());
            Assert.Equal(0, reader.Load(path));
            var onRe = new global::LanbeVio.FileOperations.Dtr.A2063.Def.Import.OnRe(reader);
            // onre() yields the type that matches the file's invoice kind, so IsType fails if the
            // export wrote any other kind.
            var back = Assert.IsType<NurMengenErmittlung>(onRe.onre());
            Assert.True(aeRead.IsSuccessful(false), aeRead.PrintToString());
            Assert.Equal(Schema.Version.E20150715.Name, onRe.Schemaversion.Name);
            Assert.Equal("LV1", back.kd.LvCode);
            Assert.Equal("Rohbau", back.kd.Lvbezeichnung);
            var ambl = Assert.Single(back.listAMBL);
            Assert.Equal("Decke EG", ambl.bezeichnung);
            // The measured 12.5 is found in the only line of the only sheet, which shows that both
            // the sheet and its result came through.
            Assert.Equal(12.5m, Assert.Single(ambl.p_zeilen).p.ergebnis.Value);
        }

        /// <summary>The 2009 schema knows no quantity determination: its export is refused with a message.</summary>
        [Fact]
        public void QuantityDeterminationIsRefusedFor2009Schema()
        {
            var dc = new DataControl();
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            var abre = new AbreProjectData();
            abre.Kenndaten.LvCode = "LV1";
            abre.Kenndaten.AuftragsKenndaten.LvBezeichnung = "Rohbau";
            var ep = new ExportParamsAbrechnung(abre, dc.ConfigPrg, dc.Config)
            {
                FilePath = Path.Combine(_dir, "rechnung.onre"),
                RechnungsTyp = ReType.NurMengenermittlung,
                A2063Version = Schema.Version.E20090601
            };
            var ae = new AvaError("OnRe - Datei schreiben");

            // The return value is not checked here; the test only looks for the message about
            // schema support in the log.
            FileHandlerOnRe.ExportOnRe(dc, abre, null, null, ep, ae);

            Assert.Contains("Datenträger Typ wird von Schema-Version nicht unterstützt", ae.PrintToString());
        }
    }
}
