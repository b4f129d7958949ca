using AVA.Tests.AVAUI;
using AVA.Tests.AVAUI.Mb;
using AVALibrary.Misc;
using LanbeVio;
using Xunit;

namespace AVA.Tests.Licence
{
    /// <summary>The licence dialog as Hilfe → Info → "Lizenzen..." of the main window opens it.</summary>
    public class LicenceDialogTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        [Fact]
        public void InfoShowsTheLicencesAndItsCloseReturnsToTheProgramKeepingTheSeat()
        {
            // it opened the dialog of a module switch: this client's seat was given up and its close ended the program
            _mw.Show();
            var seat = Path.Combine(_mw.Dc.ConfigSys.PathHome, "Lizenzen", $"{Environment.MachineName}_{Environment.UserName}.seat");

            string caption = null;
            var onScreen = false;

            _mw.Answer<FormAbout>(() => _mw.Click("menuInfoInfo"), about =>
                _mw.Answer<FormLicense>(() => FormDriver.All(about).OfType<Button>().Single(b => b.Text == "Lizenzen...").PerformClick(), licence =>
                {
                    var close = FormDriver.Find<Button>(licence, "buttonLeaveProgram");
                    (caption, onScreen) = (close.Text, FormDriver.OnScreen(close));
                    close.PerformClick();
                }));
            MainWindow.WaitFor(() => !Application.OpenForms.OfType<FormAbout>().Any() || _mw.Form.IsDisposed, 10, "for the info to close");

            Assert.Equal("Schließen", caption);
            Assert.True(onScreen);
            Assert.False(_mw.Form.IsDisposed);
            Assert.True(File.Exists(seat));
            Assert.Equal(ProgramModule.Ausschreibung, _mw.Dc.CurrentModule);
        }
    }
}
