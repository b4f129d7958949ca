/*
 * Gives every additional position whose short text is "Beton liefern" a long text holding a
 * two-row table. It then prints the tender LV and exports the report to HTML and to DOCX. The HTML
 * is checked as text for the table's rows and cells in order. The DOCX is opened as a zip archive,
 * and its word/document.xml is read with LINQ to XML in the WordprocessingML namespace.
 */
using System.IO.Compression;
using System.Xml.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Config.Output;
using Xunit;

namespace AVA.Tests.LanbeVio.Reporting
{
    /// <summary>
    /// A position's long text with a table, printed in the tender LV and exported as the preview's
    /// export does it: the HTML file holds the table, the DOCX file a w:tbl with its cells.
    /// </summary>
    public partial class LvPrintTests
    {
        [Fact]
        public void LongTextTableIsExportedAsTableToHtmlAndDocx()
        {
            MakeLv();
            // Only matching positions get the table. "Schalung stellen" is expected after the
            // table in both exports, so the table must not move the text that follows it out of
            // order.
            foreach (Positionstext pt in _dc.Project.Zusatzpositionen)
                if (pt.GetKurztext() == "Beton liefern")
                    pt.SetLangtext("<p>Beton liefern nach Plan</p><table border=\"1\"><tr><td align=\"left\" valign=\"top\">Klasse</td><td align=\"left\" valign=\"top\">C25/30</td></tr>"
                        + "<tr><td align=\"left\" valign=\"top\">Menge</td><td align=\"left\" valign=\"top\">12,5</td></tr></table><p>Ende</p>");
            var dp = (DruckParamsPositionLvAusschreibung)_dc.Config.DpAusschreibung.Copy();
            var clv = Calculate(dp);
            var h = new Handler(_dc);
            var ae = new AvaError("Druck");

            h.PrintAusschreibungsLv(_dc.Project, _dc.Config, clv, _dc.Project.CurrentVariantengruppe, dp, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var html = Path.Combine(_root, "lv.html");
            h.Report.ExportToHtml(html);
            var doc = File.ReadAllText(html);
            // The search starts at the first "<table", so cells are looked for inside the table
            // and not in text before it. If no table were written, IndexOf would return -1 and
            // Substring would throw, failing the test.
            var table = doc.Substring(doc.IndexOf("<table", StringComparison.Ordinal));
            AssertInOrder(table, "<tr>", "<td", "Klasse", "</td>", "<td", "C25/30", "</tr>", "<tr>", "Menge", "12,5", "</tr>", "</table>");
            AssertInOrder(doc, "Beton liefern nach Plan", "<table", "</table>", "Ende", "Schalung stellen");

            var docx = Path.Combine(_root, "lv.docx");
            h.Report.ExportToDocx(docx);
            XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            XDocument xml;
            using (var zip = ZipFile.OpenRead(docx))
            using (var s = zip.GetEntry("word/document.xml").Open())
                xml = XDocument.Load(s);
            // Assert.Single requires exactly one w:tbl, so the long text table must be the only
            // Word table in the document.
            var tbl = Assert.Single(xml.Descendants(w + "tbl"));
            // Each row becomes an array of cell texts. Each cell joins all of its w:t runs, since
            // one cell's text may be split across several runs.
            var rows = tbl.Elements(w + "tr").Select(tr => tr.Elements(w + "tc").Select(tc => string.Concat(tc.Descendants(w + "t").Select(t => t.Value))).ToArray()).ToArray();
            Assert.Equal(new[] { new[] { "Klasse", "C25/30" }, new[] { "Menge", "12,5" } }, rows);
            // Each direct child of w:body becomes one string. The table yields "KlasseC25/30…"
            // because its cell texts are joined without a separator, and the order shows the table
            // stays between the paragraphs around it.
            var paragraphs = xml.Descendants(w + "body").Elements().Select(e => string.Concat(e.Descendants(w + "t").Select(t => t.Value))).ToList();
            AssertInOrder(string.Join("\n", paragraphs), "Beton liefern nach Plan", "KlasseC25/30", "Ende", "Schalung stellen");
        }
    }
}
