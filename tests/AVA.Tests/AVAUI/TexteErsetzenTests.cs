using AVA.Tests.AVAUI.Mb;
using AVAUI.General;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// Replace texts (LV utilities): the short text is plain text, the long text keeps its tags and
    /// attributes; the count is the number of hits replaced.
    /// </summary>
    public class TexteErsetzenTests
    {
        [Fact]
        public void AReplacedShortTextShowsInTheLvAndASearchFindsIt()
        {
            using var mw = new MainWindow();
            mw.Show();
            mw.AddPosition("Aushub Baugrube", 5m);
            var found = -1;
            mw.Answer<FormTexteErsetzen>(() => mw.Click("menuZusaetzeTexteErsetzen"), f =>
            {
                try
                {
                    FormDriver.Find<TextBox>(f, "textBoxSearch").Text = "Baugrube";
                    FormDriver.Find<TextBox>(f, "textBoxReplace").Text = "Grube";
                    FormDriver.Find<Button>(f, "buttonSearch").PerformClick();
                    // the report of the replacements is answered by the window's driver
                    FormDriver.Find<Button>(f, "buttonReplace").PerformClick();
                    FormDriver.Find<TextBox>(f, "textBoxSearch").Text = "Grube";
                    FormDriver.Find<Button>(f, "buttonSearch").PerformClick();
                    found = FormDriver.Find<AvaDataGridView>(f, "dataGridViewPositions").Rows.Count;
                }
                finally
                {
                    f.Close();
                }
            });

            Assert.Equal(1, found);
            Assert.Contains(mw.Form.dataGridViewMain.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["Stichwort"].Value == "Aushub Grube");
            Assert.Equal(new[] { "AvaMessageBoxDialog: 1 Vorkommnisse von 'Baugrube' wurden erfolgreich ersetzt!" }, mw.Messages);
        }

        [Fact]
        public void LongTextReplacesWholeWordsOutsideTheTagsOnly()
        {
            LargeString html = "<p class=\"Beton\">Beton C25 und Betonstahl</p>";

            var count = FormTexteErsetzen.ReplaceHtmlText(ref html, "beton", "Mörtel", false, true);

            Assert.Equal(1, count);
            Assert.Equal("<p class=\"Beton\">Mörtel C25 und Betonstahl</p>", (string)html);
        }

        [Fact]
        public void ShortTextReplacesEveryCaseSensitiveHit()
        {
            var text = "Beton, beton, Betonstahl";

            var count = FormTexteErsetzen.ReplacePlainText(ref text, "Beton", "Kies", true, false);

            Assert.Equal(2, count);
            Assert.Equal("Kies, beton, Kiesstahl", text);
        }
    }
}
