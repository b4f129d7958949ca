using Baukoordination;
using Xunit;

namespace AVA.Tests.Baukoordination
{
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
    }
}
