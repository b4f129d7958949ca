using System.Text;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.Licensing;
using Xunit;

namespace AVA.Tests.LanbeVio.Exchange
{
    /// <summary>
    /// A file that breaks its format ends in the importer's error list, one reader family each: the
    /// XML reader of ÖNORM A2063 and GAEB DA XML, the GAEB 2000 and GAEB 90 readers, the ÖNORM
    /// B2063 reader and the Excel reader. The import runs as the import form runs it: the pre-import
    /// pass, whose exceptions the form writes into the error list, then the import only when that
    /// pass found no fatal error.
    /// </summary>
    public class MalformedFileTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "exchange-" + Guid.NewGuid().ToString("N"));

        public MalformedFileTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// Returns the importer after its run. Exceptions that stand for a crash (a null reference,
        /// an index or cast fault) are not caught, so they fail the test.
        /// </summary>
        private LvImporter Import(DataExchangeFileFormat format, string fileName, byte[] content, AvaError ae)
        {
            var path = Path.Combine(_dir, fileName);
            File.WriteAllBytes(path, content);
            var dc = new DataControl();
            // The protection stand-in refuses, so the program runs as the demo version.
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            var ip = ImportParams.InitImportParams(dc, dc.Project.Positions, format);
            ip.FilePath = path;
            var importer = LvImporter.InitialiseLvImporter(dc, ip, ae);
            try
            {
                importer.RunPreImport();
            }
            catch (Exception ex) when (ex is not (NullReferenceException or IndexOutOfRangeException or InvalidCastException or ArgumentOutOfRangeException))
            {
                ae.OnError(ex, path);
            }
            if (ae.IsSuccessful(true))
                importer.Run();
            return importer;
        }

        private static byte[] Text(string s) => Encoding.UTF8.GetBytes(s);

        [Fact]
        public void TruncatedOnlvIsReportedAndImportsNothing()
        {
            var ae = new AvaError("LV-Import");
            var importer = Import(DataExchangeFileFormat.A2063, "lv.onlv",
                Text("<?xml version=\"1.0\" encoding=\"utf-8\"?><onlv xmlns=\"http://www.oenorm.at/schema/A2063/2009-06-01\"><metadaten>"), ae);

            Assert.False(ae.IsSuccessful(true));
            Assert.Contains(ae.ErrorList, e => e.Message == "Fehler beim Laden des Datenträgerschemas!");
            Assert.Empty(importer.Project.Positions);
        }

        [Fact]
        public void GaebXmlWithoutGaebRootIsReported()
        {
            var ae = new AvaError("LV-Import");
            Import(DataExchangeFileFormat.GaebXml, "angebot.x84", Text("<?xml version=\"1.0\"?><Angebot><Position/></Angebot>"), ae);

            Assert.False(ae.IsSuccessful(true));
        }

        [Fact]
        public void Gaeb2000FileWithoutRecordsIsReported()
        {
            var ae = new AvaError("LV-Import");
            Import(DataExchangeFileFormat.Gaeb2000, "angebot.p84", Text("Dies ist keine GAEB-2000-Datei.\r\n"), ae);

            Assert.False(ae.IsSuccessful(true));
        }

        [Fact]
        public void Gaeb90FileWithBrokenLinesIsReported()
        {
            var ae = new AvaError("LV-Import");
            Import(DataExchangeFileFormat.Gaeb90, "angebot.d84", Encoding.GetEncoding(850).GetBytes("ÄÖÜ kein Satz\r\n12\r\n"), ae);

            Assert.False(ae.IsSuccessful(true));
        }

        [Fact]
        public void B2063FileWithBrokenLinesIsReported()
        {
            var ae = new AvaError("LV-Import");
            var importer = Import(DataExchangeFileFormat.B2063, "lv.dtn", Text("xx\r\nkein Datensatz\r\n"), ae);

            Assert.False(ae.IsSuccessful(true));
            Assert.Empty(importer.Project.Positions);
        }

        [Fact]
        public void ExcelFileThatIsNoWorkbookIsReported()
        {
            var ae = new AvaError("LV-Import");
            var importer = Import(DataExchangeFileFormat.AbisExcel, "lv.xlsx", Text("keine Arbeitsmappe"), ae);

            Assert.False(ae.IsSuccessful(true));
            Assert.Empty(importer.Project.Positions);
        }
    }
}
