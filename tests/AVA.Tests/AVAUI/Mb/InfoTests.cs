/*
 * Tests the info menu: the about dialog runs modally, and the driver's callback collects its label
 * texts and then cancels it, so that the texts can be checked afterwards. The remote support
 * handler is called directly, and its error object must report the missing program.
 */
using System.Windows.Forms;
using AVALibrary.Misc;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.External;
using Xunit;
using static AVA.Tests.AVAUI.Mb.FormDriver;

namespace AVA.Tests.AVAUI.Mb
{
    /// <summary>The info menu: the about dialog and the remote support, which is an outside program.</summary>
    public class InfoTests : IDisposable
    {
        private readonly FormDriver _driver = new();

        public void Dispose() => _driver.Dispose();

        [Fact]
        public void AboutShowsTheProgramCustomerNumberAndLicenceKind()
        {
            var dc = _driver.MakeLv();
            // This number must match the expected "Kundennummer: 4711" below.
            dc.ConfigSys.KundenNummer = 4711;
            string text = null;

            // As the menu Info / Info opens it.
            using (var f = new FormAbout(dc))
                _driver.Answer<FormAbout>(() => f.ShowDialog(), d =>
                {
                    // The texts are read while the dialog is open, because the using block
                    // disposes it after ShowDialog returns.
                    text = string.Join(" ", All(d).OfType<Label>().Select(l => l.Text));
                    // Cancelling ends ShowDialog, so that Answer can return.
                    d.CancelButton.PerformClick();
                });

            Assert.Contains(ProductConfig.Instance.ProgramName, text);
            Assert.Contains("Kundennummer: 4711", text);
            Assert.Contains("Lizenzart: " + dc.AccessControl.ProgramMode, text);
        }

        [Fact]
        public void RemoteSupportReportsTheMissingProgram()
        {
            // As the menu Info / Fernwartung starten runs it.
            var ae = new AvaError("Fernwartung");
            SydanixSupportHandler.RunTeamViewer(ae);

            // The test expects failure here, because the outside program is not present where the
            // test runs.
            Assert.False(ae.IsSuccessful(true));
            Assert.Contains("Das Fernwartungsprogramm wurde nicht gefunden", ae.PrintToString());
        }
    }
}
