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

            string caption = null, title = null;
            var onScreen = false;
            var cut = new List<string>();
            var cutCaptions = new List<string>();

            _mw.Answer<FormAbout>(() => _mw.Click("menuInfoInfo"), about =>
                _mw.Answer<FormLicense>(() => FormDriver.All(about).OfType<Button>().Single(b => b.Text == "Lizenzen...").PerformClick(), licence =>
                {
                    var close = FormDriver.Find<Button>(licence, "buttonLeaveProgram");
                    (caption, onScreen, title) = (close.Text, FormDriver.OnScreen(close), licence.Text);
                    // the licence texts of the first column and the status beside them
                    cut.AddRange(FormDriver.All(licence).OfType<Label>().Where(l => l.Visible && l.Width < l.PreferredWidth).Select(l => l.Text));
                    cutCaptions.AddRange(FormDriver.All(licence).OfType<Button>().Where(b => b.Visible && TextRenderer.MeasureText(b.Text, b.Font).Width >= b.Width).Select(b => b.Text));
                    close.PerformClick();
                }));
            MainWindow.WaitFor(() => !Application.OpenForms.OfType<FormAbout>().Any() || _mw.Form.IsDisposed, 10, "for the info to close");

            Assert.Equal("Schließen", caption);
            // it had the title of a module switch that found no licence ("Kann Zielmodul nicht lizenzieren ...")
            Assert.Equal("Lizenzen", title);
            // the first column was 160 px: "0 von 0 Lizenzen in"
            Assert.Empty(cut);
            // a module button of the 100 px command role in the 146 px column cut "Mengenberechnung"
            Assert.Empty(cutCaptions);
            Assert.True(onScreen);
            Assert.False(_mw.Form.IsDisposed);
            Assert.True(File.Exists(seat));
            Assert.Equal(ProgramModule.Ausschreibung, _mw.Dc.CurrentModule);
        }
    }
}
