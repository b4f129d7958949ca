/*
 * Extends the multi-column invoice summary with rows of conversion percentages, a currency column,
 * row titles and original-value rows. The constructor builds a second column layout for original
 * values. InitPrecedingSubBand places the subreports from right to left using the shared
 * CurrentXPosition/CurrentYPosition, and InitAdditionPreisLine adds an original-price row below
 * the content. At print time, each subreport's BeforePrint handler finds the
 * ZusammenstellungMemberDataRechnung whose PosId equals the current PosId value and assigns the
 * matching list as its data source.
 */
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Properties;
using AVAAbrechnung.Reporting.DataTypes;
using AVAAbrechnung.Reporting.Layout;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.SubReports;

public class ReportZusammenstellungMultiColRechnung : ReportZusammenstellungMultiCol 
{
    /// <summary>
    /// Column layout for the original-value rows, using the original-price font.
    /// </summary>
    protected LayoutParamsMultiColumn McLayoutContentOriginal;

    private readonly LayoutParamsZusammenstellungRechnung _layout;
    public ReportZusammenstellungMultiColRechnung(AvaReportParams avaRp, int levelCount, LayoutParamsZusammenstellungRechnung layout, AvaResource resource, AvaError ae) : base(avaRp, levelCount, layout, resource, ae)
    {
        _layout = layout;

        // One column per price share plus one, and one more with ExtraPaCol. Example:
        // PreisanteilCount 3 with ExtraPaCol gives 5 columns.
        var cols = layout.PreisanteilCount+1;
        if (layout.ExtraPaCol)
        {
            cols++;
        }

        McLayoutContentOriginal = new LayoutParamsMultiColumn(cols, layout.LengthPreisleiste, layout, layout.FontInfoPreisOriginal);
    }

    protected override SubBand InitPrecedingSubBand()
    {
        // The whole preceding band can be suppressed by its BeforePrint handler, independent of
        // the subreports inside it.
        var result = InitTextSubBand();

        result.BeforePrint += SubUmrechnungsprozenteOnBeforePrint;

        // The percentage block is right-aligned. Example: WorkspaceWidth 1800 and PageWidth 600
        // give X = 1200.
        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.PageWidth;

        var multiColSub = InitSubReportMultiCol(McLayoutContent);
        multiColSub.BeforePrint += UmrechnungsprozenteOnBeforePrint;

        // The currency column sits left of the block with a SpacingX gap. Continuing the example
        // with SpacingX 20 and LengthCurrency 100, X = 1800 - 600 - 20 - 100 = 1080.
        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.PageWidth - Layout.SpacingX - Layout.LengthCurrency;
        var currencySub = InitSubReportStringList(Layout.LengthCurrency, TextAlignment.MiddleRight, Layout.FontInfoPreis, McLayoutContent.SpacingY);
        currencySub.BeforePrint += CurrencyOnBeforePrint;

        // The title column fills the space from 0 up to the currency column minus a gap: in the
        // example 1080 - 20 = 1060 wide.
        var spaLength = CurrentXPosition - Layout.SpacingX;
        CurrentXPosition = 0;
        var titleSub = InitSubReportStringList(spaLength, TextAlignment.MiddleRight, Layout.FontInfo, McLayoutContent.SpacingY);
        titleSub.BeforePrint += SubReportTitleOnBeforePrint;
            
        result.Controls.AddRange([multiColSub, currencySub, titleSub]);

        if (_layout.PrintOriginalValues)
        {
            CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.PageWidth;
            // The original percentages go one standard line lower, less twice the spacing, so they
            // sit under the current percentages.
            CurrentYPosition += (McLayoutContent.HeightStandardLine - 2 * Layout.SpacingY);
            var multiColOriginalSub = InitSubReportMultiCol(McLayoutContentOriginal);
            multiColOriginalSub.BeforePrint += UmrechnungsprozenteOriginalOnBeforePrint;
            result.Controls.Add(multiColOriginalSub);
            // Y is reset to Layout.SpacingY rather than to its value before this block.
            CurrentYPosition = Layout.SpacingY;
        }
        return result;
    }

    protected override void InitAdditionPreisLine(Band contentBand)
    {
        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.PageWidth;
        // The original-price row is placed one standard line, less the spacing, below the current
        // Y.
        CurrentYPosition += (McLayoutContent.HeightStandardLine - Layout.SpacingY);

        var multiColSub = InitSubReportMultiCol(McLayoutContentOriginal);

        multiColSub.BeforePrint += SubReportPreisOnBeforePrint;
        contentBand.Controls.Add(multiColSub);
    }

    private void SubReportPreisOnBeforePrint(object? sender, CancelEventArgs e)
    {
        // Without a matching member of type ZusammenstellungMemberDataRechnung, a null data source
        // is assigned.
        var data = (ZusHeader.MemberData.FirstOrDefault((ZusammenstellungMemberData md) => md.PosId == (int)PosId.Value) as ZusammenstellungMemberDataRechnung)?.PreisMultiOriginal;
        ((ReportMultiColumnContent)((XRSubreport)sender!).ReportSource).AssignDataSource(data, false);
    }

    private void SubUmrechnungsprozenteOnBeforePrint(object? sender, CancelEventArgs e)
    {
        // The band prints only for the first entry of MemberData, and only when its
        // UmrechnungDisplayMode is OnlyPre, OnlyDifferences or PreAndDifferences. A missing match,
        // any later member or any other mode cancels it.
        var data = ZusHeader.MemberData.FirstOrDefault((ZusammenstellungMemberData md) => md.PosId == (int)PosId.Value) as ZusammenstellungMemberDataRechnung;
        var isXml = !ReferenceEquals(data, ZusHeader.MemberData.ToList().First());
        var canCancel = isXml || data?.UmrechnungDisplayMode is not (UmrechnungDisplayMode.OnlyPre or UmrechnungDisplayMode.OnlyDifferences or UmrechnungDisplayMode.PreAndDifferences);
        if (canCancel)
        {
            e.Cancel = true;
        }
    }

    private void UmrechnungsprozenteOnBeforePrint(object? sender, CancelEventArgs e)
    {
        var data = ZusHeader.MemberData.FirstOrDefault((ZusammenstellungMemberData md) => md.PosId == (int)PosId.Value) as ZusammenstellungMemberDataRechnung;

        // Without a match, the data source is left unchanged and printing is not cancelled.
        if (data == null)
        {
            return;
        }

        var percentages = data.UmrechnungsprozenteMulti;

        if (sender is XRSubreport subReport)
        {
            ((ReportMultiColumnContent)subReport.ReportSource).AssignDataSource(percentages, false);
        }
    }

    private void UmrechnungsprozenteOriginalOnBeforePrint(object? sender, CancelEventArgs e)
    {
        var data = ZusHeader.MemberData.FirstOrDefault((ZusammenstellungMemberData md) => md.PosId == (int)PosId.Value) as ZusammenstellungMemberDataRechnung;

        // Unlike the current percentages, a missing match cancels this subreport.
        if (data == null)
        {
            e.Cancel = true;
            return;
        }

        var originalPercentages = data.UmrechnungsprozenteOriginalMulti;

        if (sender is XRSubreport subReport)
        {
            ((ReportMultiColumnContent)subReport.ReportSource).AssignDataSource(originalPercentages, false);
        }
    }

    private void CurrencyOnBeforePrint(object? sender, CancelEventArgs e)
    {
        var data = ZusHeader.MemberData.FirstOrDefault((ZusammenstellungMemberData md) => md.PosId == (int)PosId.Value) as ZusammenstellungMemberDataRechnung;

        // With no match or no percentage entries, the currency list is left unchanged.
        if (data == null || data.UmrechnungsprozenteMulti.Count == 0)
        {
            return;
        }

        var currencies = new List<string>();

        // One copy of data.Currency is added per item in the first percentage entry's Data.
        // Example: 4 items give four identical currency strings.
        for (var i = 0; i < data.UmrechnungsprozenteMulti.First().Data.Count; i++)
        {
            currencies.Add(data.Currency);
        }

        ((ReportStringList)((XRSubreport)sender!).ReportSource).AssignDataSource(currencies, false);
    }

    private void SubReportTitleOnBeforePrint(object? sender, CancelEventArgs e)
    {
        var data = ZusHeader.MemberData.FirstOrDefault((ZusammenstellungMemberData md) => md.PosId == (int)PosId.Value) as ZusammenstellungMemberDataRechnung;

        if (data == null)
        {
            return;
        }

        // The row headers become the data of the title column placed left of the currency column.
        var rowHeaders = data.RowHeaderMultiPre;
            
        ((ReportStringList)((XRSubreport)sender!).ReportSource).AssignDataSource(rowHeaders, false);
    }
}
