/*
 * Holds the fonts, column widths, row heights and option flags for the K3 print layout, read from
 * the K3 print parameters. Each wage/salary and purpose choice becomes its own boolean, so at most
 * one flag per group is true. GetMaxRowCount reports the page space left below the fixed header
 * block.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;

namespace AVAKalkulation.Reporting.Layout;

public class LayoutParamsK3 : LayoutParams
{
    public PrintFormatObject FontInfoTitle;
    public PrintFormatObject FontInfoTitleBold;
    public PrintFormatObject FontInfoBigTitle;
    public PrintFormatObject FontInfoBezeichnung;
    public PrintFormatObject FontInfoBmpl;
    public PrintFormatObject FontInfoTitleItalic;
    public PrintFormatObject FontInfoTitleSmaller;
    public PrintFormatObject FontInfoItalicSmall;

    public int HeightHeaderRow;

    public int HeightContentRow;

    public int HeaderRowCount;

    public const int DevxPrintSecurityGap = 10;

    public int WidthColBez;
    public int WidthColBmpl;

    public bool GehaltChecked;
    public bool LohnChecked;
    public bool VorfertigungChecked;
    public bool MontageChecked;
    public bool RegieChecked;

    public LayoutParamsK3(DruckParamsKalkulationK3 dp, AvaResource resource)
            : base(dp, resource)
    {
        FontInfoBigTitle = dp.FBigTitle;
        FontInfoTitle = dp.FTitle;
        FontInfoTitleBold = dp.FTitleBold;
        FontInfoBezeichnung = dp.FBezeichnung;
        FontInfoBmpl = dp.FBmpl;
        FontInfoTitleItalic = dp.FTitleItalic;
        FontInfoTitleSmaller = dp.FTitleSmaller;
        FontInfoItalicSmall = dp.FItalicSmall;

        WidthColBez = 500;
        WidthColBmpl = 250;


        HeightHeaderRow = PrintUtils.GetStringHeight(dp.FTitle.Font);
        HeightContentRow = 1;

        // The header block is reserved as 41 title-height rows. Content rows count as height 1, so
        // GetMaxRowCount effectively returns the leftover height.
        HeaderRowCount = 41;

        HeightHeaderRow += SpacingY * 3;

        GehaltChecked = dp.LohnGehalt == DruckParamsKalkulationK3.K3LohnGehalt.Gehalt;
        LohnChecked = dp.LohnGehalt == DruckParamsKalkulationK3.K3LohnGehalt.Lohn;
        VorfertigungChecked = dp.Zweck == DruckParamsKalkulationK3.K3Zweck.Vorfertigung;
        MontageChecked = dp.Zweck == DruckParamsKalkulationK3.K3Zweck.Montage;
        RegieChecked = dp.Zweck == DruckParamsKalkulationK3.K3Zweck.Regie;
    }

    /// <summary>
    /// Uses integer arithmetic. With 1000 usable units and a 20-unit header row, 41 × 20 = 820 are
    /// reserved and 180 is returned. A header block taller than the page gives a negative result.
    /// </summary>
    public int GetMaxRowCount()
    {
        var paperHeight = PageHeight - MarginTop - MarginBottom - HeightPageHeader - HeightPageFooter - DevxPrintSecurityGap;
        var reservedHeadHeight = HeightHeaderRow * HeaderRowCount;

        return (paperHeight - reservedHeadHeight) / HeightContentRow;
    }
}
