using LanbeVio.AvaText;
using LanbeVio.AvaText.Gaeb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Logics.Parser;
using Xunit;
using Gaeb2000 = LanbeVio.FileOperations.Dtr.Gaeb.V2000.File;

namespace AVA.Tests.LanbeVio.Exchange
{
    /// <summary>
    /// A GAEB 2000 long text goes as RTF: the text model is written into a rich text document and
    /// saved as RTF, and read back the same way.
    /// </summary>
    public class LongTextRtfTests
    {
        [Fact]
        public void TableInACellComesBackNested()
        {
            var ae = new AvaError("Text");
            var pp = new ParseParams(new IRefItem("Test"), ae);
            const string cell = "<td align=\"left\" valign=\"top\">";
            const string text = "<p>Vor</p><table border=\"1\"><tr>" + cell + "<p>A</p><table border=\"1\"><tr>" + cell + "x</td>" + cell + "y</td></tr></table></td>"
                + cell + "B</td></tr></table><p>Nach</p>";

            Export.FromInternal(text, pp, out FTextTC content);
            string rtf = Gaeb2000.TextConverterExport.TextContentToRtf(content.content, pp.RefItem, ae);
            Assert.True(Gaeb2000.TextConverterImport.RtfToTextContent(ref rtf, out var back, pp.RefItem, ae));
            string result = Global.InternalToInternal(Import.ToInternal(new FTextTC { content = back }, pp), pp);

            // the document begins with the empty spacing paragraph that the writer puts in front
            Assert.EndsWith(Global.InternalToInternal(text, pp), result);
            Assert.True(ae.IsSuccessful(true));
        }
    }
}
