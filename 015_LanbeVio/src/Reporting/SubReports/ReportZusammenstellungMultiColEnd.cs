/*
 * Builds the closing part of the multi-column summary report. It adds a discount (Skonto) section
 * and a tax section to the group footer and leaves the report footer empty. Each section lays out
 * its controls by moving the shared CurrentXPosition and CurrentYPosition cursors from right to
 * left: first the amount subreport, then the currency column, then a right-aligned title that
 * fills the remaining width. The subreports get their data only at print time, through BeforePrint
 * handlers that read the ZusHeader totals. TaxCount, set in the constructor, fixes how many
 * currency strings the tax section prints.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.Layout;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LanbeVio.Reporting.SubReports;

public class ReportZusammenstellungMultiColEnd : ReportZusammenstellungMultiCol
{
    /// <summary>
    /// Number of currency strings produced for the tax currency column; it is set once in the
    /// constructor and read in ReportTaxCurrencyOnBeforePrint.
    /// </summary>
    int TaxCount;

    /// <summary>
    /// Constructor of the ReportZusammenstellung, creates the template for given levels.
    /// </summary>
    /// <param name="avaRp">Properties of the report</param>
    /// <param name="levelCount">Maximum number of sublevels which are linked into the data structure</param>
    /// <param name="taxCount">Number of tax lines printed in the tax section</param>
    /// <param name="layout">Information object about code-data template</param>
    /// <param name="resource">Resource ressource for all languages used in report</param>
    public ReportZusammenstellungMultiColEnd(AvaReportParams avaRp, int levelCount,int taxCount,
        LayoutParamsZusammenstellung layout, AvaResource resource, AvaError ae)
        : base(avaRp, levelCount, layout, resource, ae)
    {
        TaxCount = taxCount;
    }
    /// <summary>
    /// Where the Skonto section goes depends on PrintSkontoVonNetto: when it is true, the section
    /// comes before the tax section, otherwise after it. The two conditions exclude each other, so
    /// the Skonto section is added at most once.
    /// </summary>
    protected override void InitFooterContent(GroupFooterBand groupFooter)
    {
        if (Layout.PrintSkonto && Layout.PrintSkontoVonNetto)
        {
            groupFooter.SubBands.Add(PrintSkontoSection());
        }

        if (Layout.PrintTax)
        {
            groupFooter.SubBands.Add(PrintTaxSection());
        }

        if (Layout.PrintSkonto && !Layout.PrintSkontoVonNetto)
        {
            groupFooter.SubBands.Add(PrintSkontoSection());
        }
    }

    protected override void InitLabelTitle(XRLabel labelTitle)
    {
        base.InitLabelTitle(labelTitle);

        // The title grows to one and a half times its height plus spacing above and below. For
        // example, a height of 20 with SpacingY 5 gives 20 * 1.5 + 10 = 40; the int cast drops any
        // fraction.
        labelTitle.Height = (int)(labelTitle.Height * 1.5 + Layout.SpacingY * 2);
        labelTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        // The size comes from the layout font, not from the label's current font. For example, a
        // layout size of 10 gives a size of 15, while the label's own font family is kept.
        labelTitle.Font = new (labelTitle.Font.Name,Layout.FontInfo.Font.FontValue.Size*1.5f);
        labelTitle.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
    }

    private SubBand PrintTaxSection()
    {
        var bandTax = AvaReport.InitTextSubBand();
        // Each sub-band has its own coordinates, so the shared Y cursor must be reset here;
        // otherwise this section would start where the last one ended.
        CurrentYPosition = Layout.SpacingY;

        // This right-aligns the amounts: with a workspace of 1000 and content of 600, the
        // subreport starts at 400 and ends at the right edge.
        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.WorkspaceWidth;
        var reportSumma = InitSubReportMultiCol(McLayoutContent);
        reportSumma.BeforePrint += SubReportTaxOnBeforePrint;

        // The currency column sits left of the amounts with a gap: continuing the example, 400 -
        // (10 + 50) = 340 for SpacingX 10 and LengthCurrency 50.
        CurrentXPosition -= Layout.SpacingX + Layout.LengthCurrency;
        var reportCurrency = InitSubReportStringList(
            Layout.LengthCurrency, DevExpress.XtraPrinting.TextAlignment.MiddleRight,
            Layout.FontInfoPreis, McLayoutContent.SpacingY);
        reportCurrency.BeforePrint += ReportTaxCurrencyOnBeforePrint;

        // SUBTITEL
        var xPositionSubtitel = CurrentXPosition;
        // The title column runs from 0 up to SpacingX before the currency column, so its width is
        // xPositionSubtitel - SpacingX.
        CurrentXPosition = 0;
        var reportSubtitle = InitSubReportStringList(xPositionSubtitel - Layout.SpacingX,
            DevExpress.XtraPrinting.TextAlignment.MiddleRight, Layout.FontInfo, McLayoutContent.SpacingY);
        reportSubtitle.BeforePrint += SrTaxTitleOnBeforePrint;


        bandTax.Controls.AddRange([reportSumma, reportCurrency, reportSubtitle]);

        CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;
        //separator
        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.WorkspaceWidth - Layout.SpacingX;
        // The line starts SpacingX left of the amount column and is SpacingX wider than it, so it
        // covers the gap and ends exactly at the right edge of the workspace.
        bandTax.Controls.Add(AvaReport.InitSolidLine(CurrentYPosition,
            McLayoutContent.WorkspaceWidth + Layout.SpacingX, CurrentXPosition)
        );

        CurrentYPosition += Layout.SpacingY;
        // add Angebotssumme
        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.WorkspaceWidth;
        // The offer total row reuses the right-aligned X of the tax amounts, so its columns line
        // up with them.
        var reportAngebot = InitSubReportMultiCol(
            McLayoutContent);
        reportAngebot.BeforePrint += SubReportAngebotOnBeforePrint;

        bandTax.Controls.Add(reportAngebot);
        CurrentXPosition -= (Layout.SpacingX + Layout.LengthCurrency);
        // The currency label is bound to the "Currency" field and is placed in the same column as
        // the tax currencies.
        bandTax.Controls.Add(InitDynamicLabel("Currency", Layout.FontInfoPreis, Layout.LengthCurrency,
            DevExpress.XtraPrinting.TextAlignment.MiddleRight));


        CurrentXPosition = 0;
        // The resource text is taken in the second print language when PrintSecondLanguage is set,
        // otherwise in the first.
        bandTax.Controls.Add(InitStaticLabel(Resource.GetString("Zusammenstellung_Angebotssumme", Layout.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First),
            Layout.FontInfoStichwort, xPositionSubtitel - Layout.SpacingX,
        DevExpress.XtraPrinting.TextAlignment.MiddleRight));
        return bandTax;
    }

    private SubBand PrintSkontoSection()
    {
        // Has the same three-column layout as the tax section, but here the title and currency are
        // dynamic labels, not string-list subreports.
        var bandSkonto = AvaReport.InitTextSubBand();
        CurrentYPosition = Layout.SpacingY;

        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.WorkspaceWidth;
        var reportEndPreis = InitSubReportMultiCol(
            McLayoutContent);
        reportEndPreis.BeforePrint += SubReportSkontoOnBeforePrint;
        bandSkonto.Controls.Add(reportEndPreis);
        CurrentXPosition -= (Layout.SpacingX + Layout.LengthCurrency);
        bandSkonto.Controls.Add(InitDynamicLabel("Currency", Layout.FontInfoPreis, Layout.LengthCurrency,
            DevExpress.XtraPrinting.TextAlignment.MiddleRight));

        // SUBTITEL
        var xPositionSubtitel = CurrentXPosition;
        CurrentXPosition = 0;
        bandSkonto.Controls.Add(InitDynamicLabel("SkontoTitle", Layout.FontInfo, xPositionSubtitel - Layout.SpacingX,
            DevExpress.XtraPrinting.TextAlignment.MiddleRight));

        CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;
        // Skonto separator
        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.WorkspaceWidth - Layout.SpacingX;
        bandSkonto.Controls.Add(AvaReport.InitSolidLine(CurrentYPosition,
            McLayoutContent.WorkspaceWidth + Layout.SpacingX, CurrentXPosition)
        );

        CurrentYPosition += Layout.SpacingY;
        // Angebotssumme incl. Skonto
        CurrentXPosition = Layout.WorkspaceWidth - Layout.LengthPreisleiste;
        // This assignment decides the X position; it puts the total including Skonto right-aligned
        // under the Skonto amount.
        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.WorkspaceWidth;
        var reportEndPreisIncludingSkonto = InitSubReportMultiCol(
            McLayoutContent);
        reportEndPreisIncludingSkonto.BeforePrint += SubReportSkontoEndPreisOnBeforePrint;

        bandSkonto.Controls.Add(reportEndPreisIncludingSkonto);
        CurrentXPosition -= (Layout.SpacingX + Layout.LengthCurrency);
        bandSkonto.Controls.Add(InitDynamicLabel("Currency", Layout.FontInfoPreis, Layout.LengthCurrency,
            DevExpress.XtraPrinting.TextAlignment.MiddleRight));


        CurrentXPosition = 0;
        bandSkonto.Controls.Add(InitStaticLabel(Resource.GetString("Zusammenstellung_ENDSUMME",Layout.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First),
            Layout.FontInfoStichwort, xPositionSubtitel - Layout.SpacingX,
            DevExpress.XtraPrinting.TextAlignment.MiddleRight));
        return bandSkonto;
    }

    #region Overrides

    /// <summary>
    /// Overridden with an empty body, so the base report footer is never added to this report.
    /// </summary>
    protected override void InitReportFooter(ReportFooterBand reportFooterBand)
    {
        //do not add footer            
    }

    #endregion




    #region Groupheader Events

    /// <summary>
    /// Each of these handlers binds its multi-column subreport to one ZusHeader total just before
    /// it prints, so the values shown are the ones current at print time.
    /// </summary>
    private void SubReportTaxOnBeforePrint(object sender, CancelEventArgs e)
    {
        ((ReportMultiColumnContent)((XRSubreport)sender).ReportSource).AssignDataSource(ZusHeader.PreisTaxMulti, false);
    }
    private void SubReportAngebotOnBeforePrint(object sender, CancelEventArgs e)
    {
        ((ReportMultiColumnContent)((XRSubreport)sender).ReportSource).AssignDataSource(ZusHeader.EndPreisMulti, false);
    }

    private void SubReportSkontoOnBeforePrint(object sender, CancelEventArgs printEventArgs)
    {
        ((ReportMultiColumnContent)((XRSubreport)sender).ReportSource).AssignDataSource(ZusHeader.SkontoPreisMulti, false);
    }

    private void SubReportSkontoEndPreisOnBeforePrint(object sender, CancelEventArgs printEventArgs)
    {
        ((ReportMultiColumnContent)((XRSubreport)sender).ReportSource).AssignDataSource(ZusHeader.EndPreisIncludingSkontoMulti, false);
    }

    /// <summary>
    /// Builds TaxCount copies of the header currency; when TaxCount is 0, the list is empty and the
    /// subreport gets no rows.
    /// </summary>
    private void ReportTaxCurrencyOnBeforePrint(object sender, CancelEventArgs e)
    {            
        List<string> currencyList = new ();
        for (int i = 0; i < TaxCount; i++)
        {
            currencyList.Add(ZusHeader.Currency);
        }
        

        ((ReportStringList)((XRSubreport)sender).ReportSource).AssignDataSource(currencyList, false);
    }

    /// <summary>
    /// The tax titles are the keys of PreisTax, listed in the order those keys are enumerated.
    /// </summary>
    private void SrTaxTitleOnBeforePrint(object sender, CancelEventArgs e)
    {
        ((ReportStringList)((XRSubreport)sender).ReportSource).AssignDataSource(ZusHeader.PreisTax.Keys.ToList(), false);
    }
    #endregion
}
