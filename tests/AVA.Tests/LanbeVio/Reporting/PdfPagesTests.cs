using LanbeVio.Reporting.Logics;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace AVA.Tests.LanbeVio.Reporting
{
    /// <summary>
    /// A PDF file is turned into one picture a page for the cover pages of a report, as the
    /// print menu's PDF test does it (PdfConverter.ConvertDocumentToBitmaps).
    /// </summary>
    public class PdfPagesTests
    {
        [Fact]
        public void EachPageBecomesAPictureWithItsOwnSizeAndText()
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            builder.AddPage(PageSize.A4).AddText("Deckblatt Rohbau", 36, new PdfPoint(60, 700), font);
            builder.AddPage(PageSize.A4, false).AddText("Anhang", 12, new PdfPoint(60, 500), font);
            var path = Path.Combine(Path.GetTempPath(), "pdfpages-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(path, builder.Build());
            try
            {
                var pages = PdfConverter.ConvertDocumentToBitmaps(path);

                Assert.Equal(2, pages.Count);
                Assert.Equal((210, 297), ((int)Math.Round(pages[0].Page.PageWidth), (int)Math.Round(pages[0].Page.PageHeight)));
                Assert.Equal((297, 210), ((int)Math.Round(pages[1].Page.PageWidth), (int)Math.Round(pages[1].Page.PageHeight)));
                // the title's text is drawn in the upper part of the first page, which is white elsewhere
                var picture = pages[0].Picture;
                bool Dark(int x0, int y0, int x1, int y1)
                {
                    for (var y = y0; y < y1; y += 2)
                        for (var x = x0; x < x1; x += 2)
                            if (picture.GetPixel(x, y).GetBrightness() < 0.5f)
                                return true;
                    return false;
                }
                Assert.True(Dark(0, 0, picture.Width, picture.Height / 3));
                Assert.False(Dark(0, picture.Height / 2, picture.Width, picture.Height));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ALandscapePageIsDrawnAtTenPixelsPerMillimetre()
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            builder.AddPage(PageSize.A4, false).AddText("Bauzeitplan", 12, new PdfPoint(60, 500), font);
            var path = Path.Combine(Path.GetTempPath(), "pdfpages-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(path, builder.Build());
            try
            {
                // 297 by 210 mm less the 12.5 mm margins on each side, at 10 pixels per millimetre
                var picture = PdfConverter.ConvertDocumentToBitmaps(path)[0].Picture;
                Assert.InRange(picture.Width, 2715, 2725);
                Assert.InRange(picture.Height, 1845, 1855);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
