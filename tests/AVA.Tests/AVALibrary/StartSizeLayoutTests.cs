using AVA.Tests.LanbeVio.Core;
using AVALibrary.Misc;
using AVALibrary.PrintUi;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Backup.BackupRestoreLogic;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>
    /// Windows shown at the size they start with: the controls a user needs lie whole inside every
    /// parent up to the window, and the buttons show their whole caption.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class StartSizeLayoutTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        /// <summary>Shows the window and lets it load and lay out; no dialog is opened, so this returns.</summary>
        private static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void AssertWhollyShown(Form form, string name)
        {
            var control = form.Controls.Find(name, true).Single();
            for (var c = control; c != form; c = c.Parent)
                Assert.True(c.Parent.ClientRectangle.Contains(c.Bounds), $"{name}: {c.Name} {c.Bounds} lies outside {c.Parent.Name} {c.Parent.ClientRectangle}");
            if (control is Button button)
                Assert.True(TextRenderer.MeasureText(button.Text, button.Font).Width < button.Width,
                    $"{name}: caption \"{button.Text}\" is wider than the button ({button.Width})");
        }

        [Fact]
        public void TheSumSheetShowsItsReferenceLinesButton()
        {
            var dc = _f.Dc;
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            dc.Project.Spiegel = new PreisSpiegel(dc.Project);
            using var form = Shown(new FormSpiegelSummenBlatt(dc, new DruckParamsPositionSpiegel(dc.Config.DpPosSpiegel)));
            AssertWhollyShown(form, "buttonStatReferenzlinien");
            AssertWhollyShown(form, "buttonOkay");
        }

        [Fact]
        public void TheBackupRestoreShowsItsButtonsWithTheirCaptions()
        {
            using var form = Shown(new FormBackupRestore(_f.Dc, new List<BackupFile>()));
            AssertWhollyShown(form, "buttonRestore");
            AssertWhollyShown(form, "buttonShowResults");
        }
    }
}
