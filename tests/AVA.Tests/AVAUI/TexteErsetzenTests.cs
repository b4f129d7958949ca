using AVAUI.General;
using LanbeVio.DataTypes.Pos.Text;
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
