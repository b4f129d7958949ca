/*
 * Prints the error protocol and the bidder error protocol through ReportHandler's static methods,
 * exports each as text and checks the order and content of that text. The constructor prepares a
 * DataControl the way a program start does, in a temp folder of its own. It sets up the work
 * folder, runs the licence check, which records its refusal in an AvaError, and loads the
 * localisation. Dispose releases the DataControl before it deletes the folder.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Licensing;
using LanbeVio.Logics;
using LanbeVio.Reporting;
using Xunit;

namespace AVA.Tests.LanbeVio.Reporting
{
    /// <summary>
    /// Protocols printed through ReportHandler as the program prints them and written to a text
    /// file, as the preview's export writes them.
    /// </summary>
    public class ProtocolPrintTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
        private readonly DataControl _dc = new();

        /// <summary>
        /// The program as it stands after its start: own work and data folder, the licence check
        /// done (it refuses here, so the program runs as the demo version) and the print texts
        /// loaded.
        /// </summary>
        public ProtocolPrintTests()
        {
            // The work folder name begins with the name of the test's own folder, so every test
            // instance gets a work folder of its own.
            ProductConfig.Instance.TmpFolderName = Path.Combine(Path.GetFileName(_root), "work");
            Directory.CreateDirectory(Globals.PathWork);
            _dc.ConfigSys.PathHome = _root;
            var ae = new AvaError("Programmstart");
            // The start's AvaError is not checked, because the licence check is expected to refuse
            // here.
            _dc.AccessControl = new AccessControlClass(_dc, ae);
            _dc.ConfigSys.PathResources = Path.Combine(_root, "Resources");
            Directory.CreateDirectory(_dc.ConfigSys.PathResources);
            LocalizationManager.InitLocalizationManager(_dc, ae);
        }

        public void Dispose()
        {
            _dc.Dispose();
            // An IOException while deleting, such as a file still held open, is swallowed so that
            // cleanup does not fail a test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        private string ExportText(global::LanbeVio.Reporting.AvaReport report)
        {
            var path = Path.Combine(_root, "ausdruck.txt");
            // Every call writes the same file, so a second export in one test overwrites the first
            // before it is read.
            report.ExportToText(path);
            return File.ReadAllText(path);
        }

        [Fact]
        public void ErrorProtocolListsEachErrorUnderItsSeverity()
        {
            var ae = new AvaError("Druck");
            // The warning is listed first and the error second. The asserts require the protocol
            // to group entries by severity, errors before warnings, rather than keep list order.
            var errors = new List<IErrorContent>
            {
                new ErrorData("Pos. 01.01.02A", ErrorType.Warning, "Preis fehlt"),
                new ErrorData("Pos. 01.01.01A", ErrorType.Error, "Menge fehlt"),
            };

            var text = ExportText(ReportHandler.PrintErrorProtocol(_dc, "Prüfprotokoll", errors, _dc.Config, ae));

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Contains("Prüfprotokoll", text);
            // The newline after "Fehler" matches the heading only as a whole line, so a longer
            // word starting with "Fehler" is not taken for it.
            var errorsAt = text.IndexOf("Fehler\n", StringComparison.Ordinal);
            var warningsAt = text.IndexOf("Warnungen", StringComparison.Ordinal);
            Assert.True(errorsAt >= 0 && warningsAt > errorsAt, text);
            // The error entry must lie between the two headings, with position and message
            // separated by a tab.
            Assert.True(text.IndexOf("Pos. 01.01.01A\tMenge fehlt", StringComparison.Ordinal) is var e && e > errorsAt && e < warningsAt, text);
            Assert.True(text.IndexOf("Pos. 01.01.02A\tPreis fehlt", StringComparison.Ordinal) > warningsAt, text);
        }

        [Fact]
        public void BidderProtocolListsTheImportErrorsOnlyWhileTheyAreSwitchedOn()
        {
            // The heading is expected to combine the bidder's number and display name. The one
            // import error must be listed under the import section.
            var bieter = new BieterSpiegel { BieterNumber = 3, DisplayName = "Bau GmbH" };
            bieter.DtrImportErrors.Add(new ErrorData("Zeile 12", ErrorType.Error, "Preis unlesbar"));
            var vg = _dc.Project.CurrentVariantengruppe;

            var dp = new DruckParamsPositionLvProtokoll();
            var ae = new AvaError("Druck");
            var text = ExportText(ReportHandler.PrintBieterErrorProtocol(_dc, new BieterProtocol(_dc, _dc.Project, bieter, vg, dp), _dc.Config, dp, ae));

            Assert.Contains("Bieter 3: Bau GmbH", text);
            Assert.Contains("Datenträger-Import", text);
            Assert.Contains("Zeile 12\tPreis unlesbar", text);
            Assert.DoesNotContain("Kein Fehler gefunden", text);

            // With PrintDtrImportErrors off, a new BieterProtocol is built for the same bidder.
            // IsEmpty shows the import errors are already left out of the protocol, and the report
            // then prints the success line instead.
            dp.PrintDtrImportErrors = false;
            var protocol = new BieterProtocol(_dc, _dc.Project, bieter, vg, dp);
            text = ExportText(ReportHandler.PrintBieterErrorProtocol(_dc, protocol, _dc.Config, dp, new AvaError("Druck")));

            Assert.True(protocol.IsEmpty());
            Assert.DoesNotContain("Preis unlesbar", text);
            Assert.Contains("Bieter erfolgreich überprüft - Kein Fehler gefunden", text);
        }
    }
}
