/*
 * Holds the page geometry, fonts, watermark settings and number formats that a report layout is
 * drawn with, plus the widths of the fixed header and footer texts measured with the standard
 * font. The print-parameter constructor first chains to the font constructor for defaults. SetPage
 * then turns the page format into sizes and margins, and the text widths and header and footer
 * heights are measured from FontInfo. The header and footer widths are worked out from the stored
 * fields on each read, so they follow later changes to margins or spacing.
 */
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;

using System.Drawing.Printing;

namespace LanbeVio.Reporting.Layout;
[Serializable]
public class LayoutParams
{
    /// <summary>
    /// Set by every constructor: the default constructor makes a fresh font object, and the font
    /// constructor keeps the caller's own instance.
    /// </summary>
    public PrintFormatObject FontInfo = null!;

    /// <summary>
    /// Start value for both text block widths in the print-parameter constructor.
    /// </summary>
    protected const int MinimumMaxMenge = 100;
    protected const int MinimumMaxPreis = 10000;
    /// <summary>
    /// Filled into both number slots of the page info text before it is measured, so LengthPageInfo
    /// holds the width of that filled text.
    /// </summary>
    protected const int MaxPageCount = 7777;

    // Page, Margin, Spacing
    public int LengthPageInfo;
    public int LengthAbis;
    public int LengthHeaderDate;

    /// <summary>
    /// Measured from FontInfo on each read; HeightPageHeader and HeightPageFooter store a value
    /// taken once in the constructor and do not follow later font changes.
    /// </summary>
    public int HeightStandardLine => PrintUtils.GetStringHeight(FontInfo.Font);

    public int PageHeight;
    public int PageWidth;
    /// <summary>
    /// Example: PageWidth 2100 with margins 200 and 150 gives 1750.
    /// </summary>
    public int WorkspaceWidth => PageWidth - MarginLeft - MarginRight;

    public int MarginLeft;
    public int MarginRight;
    public int MarginTop;
    public int MarginBottom;

    public bool MirrorHorizontalMargins;

    public bool IsLandscape;

    public bool PrintWatermark;
    public string? WatermarkText;
    public PrintFormatObject WatermarkFont;
    public WatermarkDirection WatermarkDirection;
    public int WatermarkTransparency;

    public int SpacingX;
    public int SpacingY;

    public int IndentLeft;
    public int IndentRight;

    public int HeightPageHeader;
    public int HeightPageFooter;

    /// <summary>
    /// Room left for the header title beside the wider of page info and date, less one gap.
    /// Example: workspace 1750, page info 300, date 400 and SpacingX 10 give 1340.
    /// </summary>
    public int LengthHeader => WorkspaceWidth - Math.Max(LengthPageInfo, LengthHeaderDate) - SpacingX;
    /// <summary>
    /// Width left beside the fixed program name text measured into LengthAbis.
    /// </summary>
    public int LengthFooter => WorkspaceWidth - LengthAbis;

    public bool PrintDate;

    public bool PrintSecondLanguage;
    public bool PrintSecondLanguageHorizontal;

    public int FirstPage;

    public NumberFormatParams NfpMengen;
    public NumberFormatParams NfpPreise;
    public string? CurrencyPrint;
    public string? SecondCurrencyPrint;

    public bool PrintHeaderTextblock;

    public int LengthTextblockLeft;
    public int LengthTextblockRight;

    public LayoutParams()
    {
        FontInfo = new PrintFormatObject();
    }

    /// <summary>
    /// Builds a copy whose fonts and number formats are new objects built from the source's, while
    /// strings and value fields are assigned directly; the source's FontInfo and WatermarkFont must
    /// not be null, since their Name is read.
    /// </summary>
    public LayoutParams(LayoutParams layout)
    {
        FontInfo = new PrintFormatObject(layout.FontInfo.Name, layout.FontInfo);

        // Page, Margin, Spacing
        LengthPageInfo = layout.LengthPageInfo;
        LengthAbis = layout.LengthAbis;
        LengthHeaderDate = layout.LengthHeaderDate;

        PageHeight = layout.PageHeight;
        PageWidth = layout.PageWidth;

        MarginLeft = layout.MarginLeft;
        MarginRight = layout.MarginRight;
        MarginTop = layout.MarginTop;
        MarginBottom = layout.MarginBottom;

        MirrorHorizontalMargins = layout.MirrorHorizontalMargins;

        IsLandscape = layout.IsLandscape;

        PrintWatermark = layout.PrintWatermark;
        WatermarkText = layout.WatermarkText;
        WatermarkFont = new PrintFormatObject(layout.WatermarkFont.Name, layout.WatermarkFont);
        WatermarkDirection = layout.WatermarkDirection;
        WatermarkTransparency = layout.WatermarkTransparency;

        SpacingX = layout.SpacingX;
        SpacingY = layout.SpacingY;

        IndentLeft = layout.IndentLeft;
        IndentRight = layout.IndentRight;

        HeightPageHeader = layout.HeightPageHeader;
        HeightPageFooter = layout.HeightPageFooter;

        PrintDate = layout.PrintDate;

        PrintSecondLanguage = layout.PrintSecondLanguage;
        PrintSecondLanguageHorizontal = layout.PrintSecondLanguageHorizontal;

        FirstPage = layout.FirstPage;

        NfpMengen = new NumberFormatParams(layout.NfpMengen);
        NfpPreise = new NumberFormatParams(layout.NfpPreise);
        CurrencyPrint = layout.CurrencyPrint;
        SecondCurrencyPrint = layout.SecondCurrencyPrint;

        PrintHeaderTextblock = layout.PrintHeaderTextblock;
        LengthTextblockLeft = layout.LengthTextblockLeft;
        LengthTextblockRight = layout.LengthTextblockRight;
    }

    /// <summary>
    /// Sets the defaults the print-parameter constructor builds on; the given font is kept as
    /// FontInfo itself, and the watermark font is derived from it.
    /// </summary>
    public LayoutParams(PrintFormatObject fontInfo)
    {
        FontInfo = fontInfo;
        MarginLeft = MarginRight = 0;
        PageWidth = 0;
        SpacingX = 10;
        SpacingY = 8;
        WatermarkFont = new PrintFormatObject("Wasserzeichen", fontInfo);
        WatermarkDirection = WatermarkDirection.Diagonal;
        PrintDate = false;
    }

    public LayoutParams(DruckParams dp, AvaResource resource) : this(dp.FStandard)
    {
        // Margins, page size and watermark from the page format replace the zero margins, zero
        // width and watermark font set by the chained constructor.
        SetPage(dp);
        LengthPageInfo = PrintUtils.GetStringLength(
            string.Format("{0} {1}/{1}", resource.GetString("PageHeader_Seite", PrintResourceLanguage.First), MaxPageCount),
            FontInfo.Font.FontValue);
        LengthAbis = PrintUtils.GetStringLength("Programmsystem \"ABIS - AVA\" ", FontInfo.Font.FontValue);
        // Zero when no date is printed, so LengthHeader then reserves space for the page info
        // alone; otherwise the date text is measured in the second language when that language is
        // printed.
        LengthHeaderDate = dp.PrintDate
            ? PrintUtils.GetStringLength(resource
            .GetDruckDateString(dp.PrintDateContent, dp.PrintTime, null,
                        dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First),
            FontInfo.Font.FontValue)
            : 0;
        // Two standard lines plus three gaps: with a line height of 40 and SpacingY 8 this is 104.
        HeightPageHeader = HeightStandardLine * 2 + SpacingY * 3;
        HeightPageFooter = HeightStandardLine * 2 + SpacingY * 3;
        PrintDate = dp.PrintDate;

        PrintSecondLanguage = dp.PrintSecondLanguage;
        PrintSecondLanguageHorizontal = dp.PrintSecondLanguageHorizontal;

        FirstPage = dp.Startseite;

        NfpMengen = new NumberFormatParams(dp.NfpMengen);
        NfpPreise = new NumberFormatParams(dp.NfpPreise);
        CurrencyPrint = dp.CurrencyPrint;
        SecondCurrencyPrint = dp.SecondCurrencyPrint;

        // Is later initialized, but set here so that format will be correctly set initially for statistics
        LengthTextblockLeft = MinimumMaxMenge;
        LengthTextblockRight = MinimumMaxMenge;
    }

    /// <summary>
    /// Can be called again to apply another page format; it replaces margins, size, orientation and
    /// all watermark settings but leaves the measured text widths and header heights as they were.
    /// </summary>
    public void SetPage(DruckParams dp)
    {
        var margins = ReportUtils.SetPageMarginsFromPageFormat(dp.Page);
        MarginLeft = margins.Left;
        MarginRight = margins.Right;
        MarginTop = margins.Top;
        MarginBottom = margins.Bottom;
        MirrorHorizontalMargins = dp.Page.MirrorHorizontalMargins;

        var pageSize = ReportUtils.SetPageSizeFromPageFormat(dp.Page);
        PageWidth = pageSize.Width;
        PageHeight = pageSize.Height;
        IsLandscape = dp.Page.IsLandscape;

        PrintWatermark = dp.Page.PrintWatermark;
        WatermarkText = dp.Page.WatermarkText;
        WatermarkFont = new PrintFormatObject("Wasserzeichen", dp.Page.FontWatermark);
        WatermarkDirection = dp.Page.WatermarkDirection;
        WatermarkTransparency = dp.Page.WatermarkTransparency;
    }

    /// <summary>
    /// Swaps the left and right margins; calling it twice restores the original values.
    /// </summary>
    public void SwitchHorizontalMargins()
    {
        var l = MarginRight;
        var r = MarginLeft;
        MarginLeft = l;
        MarginRight = r;
    }
}
