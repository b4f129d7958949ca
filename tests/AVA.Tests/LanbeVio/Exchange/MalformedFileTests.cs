using System.Text;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Licensing;
using Xunit;

namespace AVA.Tests.LanbeVio.Exchange
{
    /// <summary>
    /// A file that breaks its format ends the import with the reader's own message and imports
    /// nothing, one reader family each: the XML reader of ÖNORM A2063 and GAEB DA XML, the
    /// GAEB 2000 and GAEB 90 readers, the ÖNORM B2063 reader and the Excel reader. The import runs
    /// as the import form runs it: the pre-import pass, whose exceptions the form writes into the
    /// error list, then, when that pass found no fatal error, the import, whose exception the form
    /// shows as the reason the import failed.
    /// </summary>
    public class MalformedFileTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "exchange-" + Guid.NewGuid().ToString("N"));

        public MalformedFileTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// Returns the exception that ended the import, or null.
        /// </summary>
        private Exception Import(DataExchangeFileFormat format, string fileName, byte[] content, AvaError ae, out LvImporter importer)
        {
            var path = Path.Combine(_dir, fileName);
            File.WriteAllBytes(path, content);
            var dc = new DataControl();
            // The protection stand-in refuses, so the program runs as the demo version.
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            // Excel files are read through ClosedXML.
            dc.ConfigPrg.UseClosedXmlApi = true;
            var ip = ImportParams.InitImportParams(dc, dc.Project.Positions, format);
            ip.FilePath = path;
            importer = LvImporter.InitialiseLvImporter(dc, ip, ae);
            try
            {
                importer.RunPreImport();
            }
            catch (Exception ex)
            {
                ae.OnError(ex, path);
            }
            if (!ae.IsSuccessful(true))
                return null;
            try
            {
                importer.Run();
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        private static byte[] Text(string s) => Encoding.UTF8.GetBytes(s);

        [Fact]
        public void TruncatedOnlvIsReported()
        {
            var ae = new AvaError("LV-Import");
            Import(DataExchangeFileFormat.A2063, "lv.onlv",
                Text("<?xml version=\"1.0\" encoding=\"utf-8\"?><onlv xmlns=\"http://www.oenorm.at/schema/A2063/2009-06-01\"><metadaten>"), ae, out var importer);

            Assert.Contains(ae.ErrorList, e => e.Type == ErrorType.Fatal && e.Message == "Fehler beim Laden des Datenträgerschemas!");
            Assert.Empty(importer.Project.Positions);
        }

        [Fact]
        public void GaebXmlWithoutGaebRootIsReported()
        {
            var ae = new AvaError("LV-Import");
            Import(DataExchangeFileFormat.GaebXml, "angebot.x84", Text("<?xml version=\"1.0\"?><Angebot><Position/></Angebot>"), ae, out _);

            Assert.Contains(ae.ErrorList, e => e.Type == ErrorType.Fatal && e.Message.Contains("GAEB"));
        }

        [Fact]
        public void Gaeb2000FileWithoutRecordsIsReportedByLine()
        {
            var ae = new AvaError("LV-Import");
            var failure = Import(DataExchangeFileFormat.Gaeb2000, "angebot.p84", Text("Dies ist keine GAEB-2000-Datei.\r\n"), ae, out _);

            Assert.Null(failure);
            Assert.False(ae.IsSuccessful(false));
            Assert.Contains(ae.ErrorList, e => e.Message.Contains("Zeile 1"));
            Assert.Contains(ae.ErrorList, e => e.Message == "Keine LV-Daten!");
        }

        [Fact]
        public void Gaeb90FileWithoutBillIsRefusedAfterItsLinesAreReported()
        {
            var ae = new AvaError("LV-Import");
            var failure = Import(DataExchangeFileFormat.Gaeb90, "angebot.d84", Encoding.GetEncoding(850).GetBytes("ÄÖÜ kein Satz\r\n12\r\n"), ae, out _);

            Assert.IsType<GaebException>(failure);
            Assert.Contains(ae.ErrorList, e => e.Prefix.StartsWith("Zeile 1"));
        }

        [Fact]
        public void B2063FileWithShortLineNamesTheLine()
        {
            var ae = new AvaError("LV-Import");
            var failure = Import(DataExchangeFileFormat.B2063, "lv.dtn", Text("xx\r\nkein Datensatz\r\n"), ae, out var importer);

            Assert.NotNull(failure);
            Assert.Contains("(1): xx", failure.Message);
            Assert.Empty(importer.Project.Positions);
        }

        [Fact]
        public void ExcelFileThatIsNoWorkbookIsReported()
        {
            var ae = new AvaError("LV-Import");
            Import(DataExchangeFileFormat.AbisExcel, "lv.xlsx", Text("keine Arbeitsmappe"), ae, out var importer);

            Assert.False(ae.IsSuccessful(true));
            Assert.Empty(importer.Project.Positions);
        }
    }
}
