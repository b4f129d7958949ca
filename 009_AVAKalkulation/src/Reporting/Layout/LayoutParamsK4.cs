/*
 * Holds the fonts and fixed column widths for the K4 print layout and computes how many content
 * rows fit on a page. Heights come from measuring the title and content fonts. The page header
 * height inherited from the base is enlarged before GetMaxRowCount uses it.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;

namespace AVAKalkulation.Reporting.Layout;

public class LayoutParamsK4 : LayoutParams
{
    public PrintFormatObject FontInfoBigTitle;
    public PrintFormatObject FontInfoTitle;
    public PrintFormatObject FontInfoItalicTitle;
    public PrintFormatObject FontInfoContent;
    public PrintFormatObject FontInfoItalicSmall;
    public PrintFormatObject FontInfoBoldTitle;

    public int HeightHeaderRow;

    public int HeightContentRow;

    public int HeaderRowCount;

    public const int DevxPrintSecurityGap = 10;

    public int WidthColA;
    public int WidthColB;
    public int WidthColC;
    public int WidthColRegular;
    public int WidthColSmall;


    public LayoutParamsK4(DruckParamsKalkulationK4 dp, AvaResource resource)
            : base(dp, resource)
    {
        FontInfoBigTitle = dp.FBigTitle;
        FontInfoTitle = dp.FTitle;
        FontInfoItalicTitle = dp.FItalicTitle;
        FontInfoItalicSmall = dp.FItalicSmall;
        FontInfoContent = dp.FContent;
        FontInfoBoldTitle = dp.FBoldTitle;

        // Makes the header five times the base height; GetMaxRowCount subtracts this value from
        // the page.
        HeightPageHeader *= 5;

        HeightHeaderRow = PrintUtils.GetStringHeight(dp.FTitle.Font);
        // Each content row reserves two lines of content text, and one spacing is added below.
        HeightContentRow = PrintUtils.GetStringHeight(dp.FContent.Font) * 2;

        HeaderRowCount = 6;

        HeightHeaderRow += SpacingY * 3;
        HeightContentRow += SpacingY;

        WidthColA = 20;
        WidthColB = 110;
        WidthColC = 30;
        WidthColRegular = 59;
        WidthColSmall = 50;
    }

    /// <summary>
    /// Subtracts the margins, header, footer, a fixed gap and six header rows, then divides by the
    /// content row height with integer truncation.
    /// </summary>
    public int GetMaxRowCount()
    {
        var paperHeight = PageHeight - MarginTop - MarginBottom - HeightPageHeader - HeightPageFooter - DevxPrintSecurityGap;
        var reservedHeadHeight = HeightHeaderRow * HeaderRowCount;

        return (paperHeight - reservedHeadHeight) / HeightContentRow;
    }
}
