/*
 * Helper methods for building DevExpress reports. They turn a page format into sizes and margins,
 * set up static and data-bound labels, prepare a rich text document server sized to the printable
 * area, measure cells and wrap text in styled HTML spans. FinalizeReport runs over the finished
 * page list and reads marker strings stored in brick values. It uses them to hide header cells and
 * bricks, fill a group header from a hidden brick, and link references to their targets with page
 * numbers.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;

using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.Office;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraPrinting.NativeBricks;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;

using System.Drawing;
using System.Drawing.Printing;

namespace LanbeVio.Reporting.Logics;

public static class ReportUtils
{
    public enum RichTextContent
    {
        Rtf,
        Html,
        Text,

        // Names the billing module (010) uses.
        Manual,
        /// <summary>
        /// An alias with the same underlying value as Rtf, so both names compare equal.
        /// </summary>
        RtfContent = Rtf,
    }

    /// <summary>
    /// Width and height come from the page format, each converted with DecimalToSizeInt.
    /// </summary>
    public static Size SetPageSizeFromPageFormat(PageFormat pf)
    {
        return new Size(pf.PageWidth.DecimalToSizeInt(), pf.PageHeight.DecimalToSizeInt());
    }

    public static Margins SetPageMarginsFromPageFormat(PageFormat pf)
    {
        return new Margins(
                    pf.MarginLeft.DecimalToSizeInt(),
                    pf.MarginRight.DecimalToSizeInt(),
                    pf.MarginTop.DecimalToSizeInt(),
                    pf.MarginBottom.DecimalToSizeInt()
                    );
    }

    /// <summary>
    /// A zero width means the caption is measured with the font and that size is used instead,
    /// replacing any given height too; Dpi 254 makes location and size count in tenths of a
    /// millimetre.
    /// </summary>
    public static void InitStaticLabel(XRLabel label, string caption, Point location, PrintFormatObject font, Size size = default)
    {
        if (size.Width == 0)
        {
            size = PrintUtils.GetStringSize(caption, font.Font, GraphicsUnit.Millimeter);
        }

        label.Dpi = 254f;
        label.Size = size;
        label.Text = caption;
        label.Location = location;
        label.Font = (DXFont)font.Font.FontValue;
        label.ForeColor = font.Color;
        label.WordWrap = false;
    }

    public static void InitDynamicLabel(XRLabel label, string? dataBindName, Point location, Size size, PrintFormatObject font, DevExpress.XtraPrinting.TextAlignment ta)
    {
        label.Dpi = 254f;

        // With a null name no binding is added.
        if (dataBindName != null)
            label.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, dataBindName) });

        label.Location = location;

        label.Size = size;

        label.Font = (DXFont)font.Font.FontValue;
        label.ForeColor = font.Color;
        label.WordWrap = false;

        label.TextAlignment = ta;
    }

    /// <summary>
    /// The page size becomes the page minus its margins, converted from millimetres to document
    /// units.
    /// </summary>
    public static RichEditDocumentServer InitRichEditDocumentServerContent(DruckParams dp)
    {
        var drEHelper = new RichEditDocumentServer();
        drEHelper.Document.Sections[0].Page.PaperKind = DXPaperKind.Custom;
        drEHelper.Document.Sections[0].Page.Width = ConvertDecimalToServerFloat(dp.Page.PageWidth - dp.Page.MarginLeft - dp.Page.MarginRight);
        drEHelper.Document.Sections[0].Page.Height = ConvertDecimalToServerFloat(dp.Page.PageHeight - dp.Page.MarginTop - dp.Page.MarginBottom);

        // In landscape only the width is replaced, by the printable height; the height stays as
        // set above.
        if (dp.Page.IsLandscape)
        {
            drEHelper.Document.Sections[0].Page.Width = ConvertDecimalToServerFloat(dp.Page.PageHeight - dp.Page.MarginTop - dp.Page.MarginBottom);
        }

        // For two languages side by side, 20 units are taken off the width and the rest is halved,
        // so 1000 becomes 490.
        if (dp is DruckParamsPositionLv dpp && dpp.PrintSecondLanguage && dpp.PrintSecondLanguageHorizontal)
        {
            drEHelper.Document.Sections[0].Page.Width = (drEHelper.Document.Sections[0].Page.Width - 20f) / 2f;
        }

        return drEHelper;
    }

    #region Private functions

    /// <summary>
    /// Document units are 1/300 inch, so 25.4 mm becomes 300.
    /// </summary>
    private static float ConvertDecimalToServerFloat(decimal d)
    {
        return DevExpress.XtraPrinting.GraphicsUnitConverter.Convert((float)d, GraphicsUnit.Millimeter, System.Drawing.GraphicsUnit.Document);
    }

    #endregion

    #region LGdruck functions

    #region Report Helper


    /// <summary>
    /// Page_ bricks show the page index plus startPage, so index 2 with startPage 1 gives 3. Links
    /// are resolved only after all pages have been scanned, so a link may point to a target on a
    /// later page.
    /// </summary>
    public static void FinalizeReport(PageList pages, int startPage)
    {
        List<VisualBrick> lbList = [];
        List<TargetBrick> navList = [];
        // Declared outside the page loop, so a page with an OgHeader brick but no OgT_ brick takes
        // its text from the last sample found on an earlier page.
        VisualBrick? sampleBrick = null;
        foreach (var item in pages)
        {
            if (item is Page page)
            {
                var setHeader = false;
                VisualBrick? ogHeaderBrick = null;

                // ReSharper disable once LoopCanBeConvertedToQuery
                var headerReq = false;
                var enumerator = new NestedBrickIterator(page.InnerBricks);

                // loop used to find queried header object
                while (enumerator.MoveNext())
                {
                    if (enumerator.CurrentBrick is VisualBrick reqBrick && reqBrick.Value?.ToString() == "headerReq")
                    {
                        // check if the required header object exists
                        headerReq = true;
                        break;
                    }
                }

                // reset the enumerator before moving on
                enumerator.Reset();

                while (enumerator.MoveNext())
                {
                    // Without a headerReq marker on the page, every cell marked Header in a
                    // headerTable row is hidden.
                    if (!headerReq)
                    {
                        if (enumerator.CurrentBrick is TableBrick tableHeaderBrick && tableHeaderBrick.Value?.ToString() == "headerTable")
                        {
                            foreach (var row in tableHeaderBrick.Bricks)
                            {
                                if (row.BrickType == "Row")
                                {
                                    foreach (var cell in row.Bricks)
                                    {
                                        if (cell.Value != null && cell.Value.ToString() == "Header")
                                        {
                                            cell.IsVisible = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (enumerator.CurrentBrick is VisualBrick brick && brick.Value != null)
                    {
                        var brickText = brick.Value.ToString();
                        // Link_ and Page_ both have five characters, so the later cut of five
                        // characters gives the reference name for either.
                        if (brickText != null && (brickText.StartsWith("Link_") || brickText.StartsWith("Page_")))
                        {
                            lbList.Add(brick);
                        }

                        if (brickText != null && brickText.StartsWith("Target_"))
                        {
                            navList.Add(new TargetBrick
                            {
                                Brick = brick,
                                Page = page,
                            });
                        }

                        if (brickText != null && brickText.Equals("OgHeader"))
                        {
                            ogHeaderBrick = brick;
                        }

                        // OgT_ bricks are hidden; the first one on each page becomes the sample,
                        // since setHeader is reset for each page.
                        if (brickText != null && brickText.StartsWith("OgT_"))
                        {
                            brick.IsVisible = (false);
                            if (!setHeader)
                            {
                                sampleBrick = brick;
                            }

                            setHeader = true;
                        }
                    }
                }

                if (ogHeaderBrick != null)
                {
                    if (sampleBrick != null)
                    {
                        // Cuts the four-character OgT_ prefix, so OgT_ABC gives the header text
                        // ABC.
                        ogHeaderBrick.Text = sampleBrick.Value?.ToString()?[4..];
                    }
                }
            }
        }

        foreach (var lb in lbList)
        {
            // ReSharper disable once PossibleNullReferenceException
            var refString = lb.Value.ToString()[5..]; // cut Link_
            var navElement =
                navList.Find(targetBrick => (string)targetBrick.Brick.Value == "Target_" + refString);

            var text = lb.Value.ToString();

            // References without a matching target keep their text and get no link.
            if (navElement != null)
            {
                lb.NavigationPair = BrickPagePair.Create(navElement.Brick, navElement.Page);
                if (text is { } && text.StartsWith("Page_"))
                {
                    lb.Text = (navElement.Page.Index + startPage).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Initialize the cell size for a given set of rows.
    /// </summary>
    /// <param name="valuesX">List containing all sizes of X of the text in the column below.</param>
    /// <param name="minX">Minimum size.</param>
    /// <param name="maxX">Maximum size.</param>
    /// <param name="valuesY">List containing all sizes of Y of the text in the column below.</param>
    /// <returns>Array containing X and Y; 2 values.</returns>
    public static Size InitCellSize(List<int> valuesX, int minX, int maxX, List<int> valuesY)
    {
        // Cut X off to the maximum size, if possible
        var maxXOut = valuesX.Max();
        // The maximum is applied first and then the minimum, so a minimum above the maximum wins.
        // Example: widths 50 and 120 with max 100 and min 60 give 100. A zero limit is ignored,
        // and an empty valuesX or valuesY list makes Max throw.
        if (maxX != 0)
        {
            maxXOut = Math.Min(maxX, maxXOut);
        }

        if (minX != 0)
        {
            maxXOut = Math.Max(minX, maxXOut);
        }

        // The height is the tallest value, with no limits applied.
        return new Size(maxXOut,
                        valuesY.Max()
                        );
    }

    /// <summary>
    /// Invariant culture keeps a dot as the decimal separator in the size, e.g. 10.5pt; the colour
    /// becomes an HTML colour string and the text is inserted as given.
    /// </summary>
    public static string AdeptXmlString(PrintFormatObject font, string text)
    {
        const string stringTemplate = "<span style = \"font-size:{0}pt;font-family:{1};color:{2}\">{3}</span>";
        return string.Format(System.Globalization.CultureInfo.InvariantCulture, stringTemplate,
            font.Font.FontValue.Size,
            font.Font.FontValue.Name,
            System.Drawing.ColorTranslator.ToHtml(font.Color),
            text);
    }
    #endregion
    #endregion

}
