/*
 * Holds the fonts and nine fixed column widths for the K6 print layout and computes the number of
 * entries per page. Like the K4 layout, it enlarges the inherited page header fivefold. Header and
 * content row heights are measured from the title and content fonts.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;

namespace AVAKalkulation.Reporting.Layout;

public class LayoutParamsK6 : LayoutParams
{
    public PrintFormatObject FontInfoBigTitle;
    public PrintFormatObject FontInfoTitle;
    public PrintFormatObject FontInfoItalicTitle;
    public PrintFormatObject FontInfoItalicBoldTitle;
    public PrintFormatObject FontInfoContent;
    public PrintFormatObject FontInfoBoldTitle;

    public int HeightHeaderRow;

    public int HeightContentRow;

    public int HeaderRowCount;

    public const int DevxPrintSecurityGap = 10;

    public int WidthColA;
    public int WidthColB;
    public int WidthColC;
    public int WidthColD;
    public int WidthColE;
    public int WidthColF;
    public int WidthColG;
    public int WidthColM;
    public int WidthColN;

    public LayoutParamsK6(DruckParamsKalkulationK6 dp, AvaResource resource)
            : base(dp, resource)
    {
        FontInfoBigTitle = dp.FBigTitle;
        FontInfoTitle = dp.FTitle;
        FontInfoItalicTitle = dp.FItalicTitle;
        FontInfoItalicBoldTitle = dp.FItalicBoldTitle;
        FontInfoContent = dp.FContent;
        FontInfoBoldTitle = dp.FBoldTitle;

        HeightPageHeader *= 5;

        HeightHeaderRow = PrintUtils.GetStringHeight(dp.FTitle.Font);
        // A content row is two lines of content text plus one spacing.
        HeightContentRow = PrintUtils.GetStringHeight(dp.FContent.Font) * 2;

        HeaderRowCount = 6;

        HeightHeaderRow += SpacingY * 3;
        HeightContentRow += SpacingY;

        WidthColA = 20;
        WidthColB = 158;
        WidthColC = 50;
        WidthColD = 52;
        WidthColE = 78;
        WidthColF = 50;
        WidthColG = 77;
        WidthColM = 52;
        WidthColN = 75;
    }

    /// <summary>
    /// Divides the space left after six header rows by twice the content row height, because each
    /// entry takes two content rows. For example, 600 units left with 30-unit rows gives 600 / 60 =
    /// 10.
    /// </summary>
    public int GetMaxRowCount()
    {
        var paperHeight = PageHeight - MarginTop - MarginBottom - HeightPageHeader - HeightPageFooter - DevxPrintSecurityGap;
        var reservedHeadHeight = HeightHeaderRow * HeaderRowCount;

        return (paperHeight - reservedHeadHeight) / (HeightContentRow * 2);
    }
}
