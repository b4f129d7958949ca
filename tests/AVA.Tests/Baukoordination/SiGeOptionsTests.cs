/*
 * Tests the coordination program's options dialog on the shared folder fixture. The first test
 * checks the layout the dialog is built with. The second changes the autosave span, cancels, and
 * checks that the program setting kept the new value. Each test first gives the fixture's data
 * control a fresh plan.
 */
using AVA.Tests.AVAUI.Mb;
using Baukoordination;
using Xunit;

namespace AVA.Tests.Baukoordination
{
    /// <summary>
    /// Shares the one fixture with the other coordination tests, and the collection runs them one
    /// at a time.
    /// </summary>
    [Collection(SiGeFixture.Collection)]
    public class SiGeOptionsTests(SiGeFixture f)
    {
        /// <summary>The options dialog is built with the layout its DPI scaling sets: two rows, three button cells.</summary>
        [Fact]
        public void OptionsDialogIsBuiltWithItsLayout()
        {
            f.NewPlan("Optionen");
            using var form = new FormSiGeOptions(f.Dc);

            var main = (TableLayoutPanel)form.Controls.Find("tableLayoutPanelMain", true).Single();
            var buttons = (TableLayoutPanel)form.Controls.Find("tableLayoutPanel3", true).Single();
            Assert.Equal((DockStyle.Fill, 2), (main.Dock, main.RowStyles.Count));
            Assert.Equal(3, buttons.ColumnStyles.Count);
            Assert.Equal(0, main.GetRow(form.Controls.Find("tabControl", true).Single()));
            Assert.Equal("OK", form.AcceptButton is Control ok ? ok.Text : null);
        }

        /// <summary>A changed autosave span, then Abbrechen: the dialog asks to save it, and "Ja" keeps it.</summary>
        [Fact]
        public void ChangedProgramSettingIsAskedAboutOnCancel()
        {
            f.NewPlan("Optionen");
            // Picks a value that differs from the current one, so the change shows whatever the
            // setting held: 7 becomes 8, and anything else becomes 7.
            var autosave = f.Dc.ConfigPrg.AutoSaveMin == 7 ? 8 : 7;
            using var driver = new FormDriver();
            using var form = new FormSiGeOptions(f.Dc);
            driver.Answer<FormSiGeOptions>(() => form.ShowDialog(), d =>
            {
                // Waits up to 30 seconds for the dialog to finish loading before touching its
                // controls.
                AVAUI.MainWindow.WaitFor(() => !d.IsLoading, 30, "for the options");
                FormDriver.Find<NumericUpDown>(d, "numericUpDownAutosave").Value = autosave;
                FormDriver.Find<Button>(d, "buttonCancel").PerformClick();
            });

            // The new value is kept only because the question asked on cancel was answered "Ja".
            Assert.Equal(autosave, f.Dc.ConfigPrg.AutoSaveMin);
        }
    }
}
