/*
 * Tests converting long texts between the internal markup and the GAEB text model. RoundTrip
 * exports internal text to an FText, imports it back and passes the result through
 * Global.InternalToInternal. Normalized applies only that last step, so expected and actual
 * strings go through the same normalization before they are compared. Other tests check that owner
 * gaps come back with their content, how a picture's width in millimetres becomes pixels, and that
 * list starts and text widths survive the XmlSerializer. Contents flattens nested text content so
 * a test can search it for one element type.
 */
using LanbeVio.AvaText;
using LanbeVio.AvaText.Gaeb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Logics.Parser;
using Xunit;
using GaebImage = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.Image;

namespace AVA.Tests.LanbeVio.Exchange
{
    /// <summary>
    /// A long text goes from the internal form through the tree into the GAEB text model and back,
    /// as the GAEB writer and reader convert it: formatting and owner gaps survive the way.
    /// </summary>
    public class LongTextTests
    {
        /// <summary>
        /// Findings of the export and the import land in the caller's ae, so the caller can assert
        /// success afterwards.
        /// </summary>
        private static string RoundTrip(string internalText, AvaError ae)
        {
            var pp = new ParseParams(new IRefItem("Test"), ae);
            Export.FromInternal(internalText, pp, out FText text);
            LargeString back = Import.ToInternal(text, pp);
            return Global.InternalToInternal(back, pp);
        }

        /// <summary>
        /// Uses a fresh error object whose findings are dropped; only the normalized string matters
        /// as the comparison baseline.
        /// </summary>
        private static string Normalized(string internalText) =>
            Global.InternalToInternal(internalText, new ParseParams(new IRefItem("Test"), new AvaError("Text")));

        [Fact]
        public void FormattedParagraphsComeBackUnchanged()
        {
            var ae = new AvaError("Text");
            const string text = "<p>Beton <b>C25/30</b> liefern und <i>einbauen</i>.</p><p>Zweiter Absatz</p>";

            Assert.Equal(Normalized(text), RoundTrip(text, ae));
            Assert.True(ae.IsSuccessful(true));
        }

        [Fact]
        public void OwnerGapComesBackAsGapWithItsContent()
        {
            var ae = new AvaError("Text");
            // The long text holds the gap's place, the position's gap list its content.
            var pp = new ParseParams(new IRefItem("Test"), ae)
            {
                ListLuecken = new PositionslueckenList { new Positionsluecke(LueckenType.Al, 1) { Text = "Muster" } }
            };
            const string text = "<p>Fabrikat <al/> liefern</p>";

            // Only the text with complements holds gaps; the plain formatted text leaves them out.
            Export.FromInternal(text, pp, out FTextTC withComplements);
            // This overload hands the gaps back as their own list; the imported text only keeps
            // each gap's place.
            LargeString back = Import.ToInternal(withComplements, pp, null, out PositionslueckenList gaps);

            Assert.Equal(Global.InternalToInternal(text, pp), Global.InternalToInternal(back, pp));
            var gap = Assert.Single(gaps);
            // Compares the short display of the types instead of the type objects themselves.
            Assert.Equal(LueckenType.Al.ShortDisplay, gap.Typ.ShortDisplay);
            Assert.Contains("Muster", (string)gap.Text);
        }

        [Fact]
        public void ColouredAndEnlargedWordsKeepTheirFormatWithoutCompatibilityMode()
        {
            var ae = new AvaError("Text");
            // The LV import's compatibility mode unticked: colours and sizes are taken over.
            var pp = new ParseParams(new IRefItem("Test"), ae) { CompatibilityMode = false };
            const string text = "<p>Beton <span style=\"color:red\">rot</span> und <span style=\"font-size:14pt\">gross</span></p>";

            Export.FromInternal(text, pp, out FText gaeb);
            // Not normalized and checked with Contains, so the spans are looked for in the raw
            // import output.
            string back = Import.ToInternal(gaeb, pp);

            Assert.Contains("<span style=\"color:red\">rot</span>", back);
            Assert.Contains("<span style=\"font-size:14pt\">gross</span>", back);
        }

        [Fact]
        public void EveryCellOfARightAlignedTableRowStaysRightAligned()
        {
            var ae = new AvaError("Text");
            const string text = "<table><tr align=\"right\" style=\"font-size:10pt\"><td>a</td><td>b</td><td>c</td></tr></table>";

            string back = RoundTrip(text, ae);

            // The expected text moves the row's right alignment onto each of the three cells, adds
            // border="1" and drops the row's font-size style.
            Assert.Equal("<table border=\"1\"><tr><td align=\"right\">a</td><td align=\"right\">b</td><td align=\"right\">c</td></tr></table>", back);
        }

        [Fact]
        public void ACentredBlockKeepsItsAlignmentWhenTheTextIsRead()
        {
            // No export is involved: only reading the text through the normalization must keep the
            // div's alignment character for character.
            const string text = "<p>Vorbemerkung</p><div style=\"align:center\">Mitte</div>";

            Assert.Equal(text, Normalized(text));
        }

        [Fact]
        public void PictureNarrowerThanAnInchKeepsItsWidth()
        {
            var ae = new AvaError("Text");
            // A directory unique to each run; the finally block deletes it with its contents even
            // when an assertion fails.
            var dir = Path.Combine(Path.GetTempPath(), "longtext-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var file = Path.Combine(dir, "Detail.png");
                // A real PNG is written so that the src path in the markup points at an existing
                // file.
                using (var bitmap = new System.Drawing.Bitmap(100, 100))
                    bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);

                // a picture 20 mm wide goes into the GAEB text with its width in pixels
                Export.FromInternal($"<p><img src=\"{file}\" width=\"20\" height=\"20\" imgAlign=\"Left\"/></p>", new ParseParams(new IRefItem("Test"), ae), out FText text);

                // The picture may sit nested inside a paragraph, so the content tree is flattened
                // before the search.
                var picture = Assert.Single(Contents(text.content).OfType<GaebImage>());
                using var stream = new MemoryStream(picture.buffer);
                using var written = System.Drawing.Image.FromStream(stream);
                // Expected pixels are millimetres / 25.4 × the written image's dpi, truncated by
                // the cast: at 96 dpi, 20 / 25.4 × 96 = 75.59, which gives 75.
                Assert.Equal((int)(20 / 25.4M * (decimal)written.HorizontalResolution), picture.width.Value.Value);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void NumberedListKeepsItsStartThroughTheXmlSerializer()
        {
            // The start is set to 3 so that the check does not pass on a default of 0 or 1.
            var list = new TextContent.OrderedList { start = 3, entries = [new TextContent.ListEntry(), new TextContent.ListEntry()] };

            Assert.Equal(3, ThroughXmlSerializer(list).start);
        }

        [Fact]
        public void MultiLanguageTextKeepsItsWidthThroughTheXmlSerializer()
        {
            Export.FromInternal("<p>Beton</p>", new ParseParams(new IRefItem("Test"), new AvaError("Text")), out MLText gaeb);
            // The width is set after the export, so only the serializer is tested, not the
            // exporter.
            gaeb.textwidth = new TextContent.TextWidth { width = "120mm" };

            Assert.Equal("120mm", ThroughXmlSerializer(gaeb).textwidth.width);
        }

        [Fact]
        public void FormattedTextKeepsItsWidthThroughTheXmlSerializer()
        {
            Export.FromInternal("<p>Beton</p>", new ParseParams(new IRefItem("Test"), new AvaError("Text")), out FText gaeb);
            gaeb.textwidth = new TextContent.TextWidth { width = "120mm" };

            Assert.Equal("120mm", ThroughXmlSerializer(gaeb).textwidth.width);
        }

        /// <summary>
        /// Serializes into a string and deserializes a new instance of the same type, so a field
        /// survives only if XmlSerializer writes and reads it.
        /// </summary>
        private static T ThroughXmlSerializer<T>(T text)
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            using var writer = new StringWriter();
            serializer.Serialize(writer, text);
            using var reader = new StringReader(writer.ToString());
            return (T)serializer.Deserialize(reader);
        }

        /// <summary>
        /// Depth first: each element comes before the elements of its public field named content,
        /// found by reflection when that field holds TextContent items. A null list gives an empty
        /// sequence.
        /// </summary>
        private static IEnumerable<TextContent> Contents(IEnumerable<TextContent> content) =>
            content?.SelectMany(c => new[] { c }.Concat(Contents(c.GetType().GetField("content")?.GetValue(c) as IEnumerable<TextContent>))) ?? [];
    }
}
