/*
 * Lays out the closing block of a cost compilation, with one line per tax and a rule, followed by
 * an end-total row. It also builds a column header table that lines up with the cost columns. The
 * layout step sets CurrentXPosition and CurrentYPosition before each Init helper is called,
 * because those helpers read the current position. Each subreport is filled later, when its
 * BeforePrint handler hands it a list from ZusHeader. The tax rows and the end-total row start at
 * the same x position, so their columns line up.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LanbeVio.Config.Datatypes;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports;

/// <summary>
///     Unteren Standardkosten (U.) - Drucken der Kosten im unteren Teil
/// </summary>
internal class
    ReportZusammenstellungKostenEnd : ReportZusammenstellungKosten
{
    /// <summary>
    /// Set once from data.Taxes.Count and never updated. It sizes the tax subreport, the vertical
    /// offset of the rule below it and the number of currency entries.
    /// </summary>
    private readonly int _taxCount;

    private readonly PositionReportDataKosten _data;
    private readonly LayoutParamsPositionKosten _layout;

    public ReportZusammenstellungKostenEnd(AvaReportParams avaRp, int levelCount,
        PositionReportDataKosten data) : base(avaRp, levelCount, data)
    {
        _data = data;
        // Because of the "as" cast, _layout is null when the layout is not a
        // LayoutParamsPositionKosten, and the header method then fails on first use.
        _layout = _data.Layout as LayoutParamsPositionKosten;
        _taxCount = data.Taxes.Count;
    }

    protected override void InitFooterContent(GroupFooterBand groupFooter)
    {
        // When PrintTax is off, the group footer gets no tax or end-total section at all.
        if (!Layout.PrintTax)
        {
            return;
        }

        groupFooter.SubBands.Add(PrintTaxSection());
    }

    protected override void InitReportHeaderContent(GroupHeaderBand groupHeader, SubBand sbHeaderTitle)
    {
        // Spaltenüberschriften ins Layout der reelen Kosten schieben
        XRTable layoutTable = InitTable(1, _layout.WorkspaceWidth);
        XRTableRow trLayout = InitTableRow(_layout.WorkspaceWidth);
        layoutTable.Rows.Add(trLayout);

        // This blank spacer fills everything to the left of the cost block, so the header cells
        // that follow sit over the cost columns at the right edge.
        InitTableHeaderCell(trLayout,
            _layout.WorkspaceWidth - _layout.KostenschaetzungContentLayout.WorkspaceWidth, "",
            TextAlignment.MiddleLeft);

        foreach (string header in _data.KostenHeaderData)
        {
            int cellWidth = _layout.KostenschaetzungContentLayout.ColumnWidth;
            // Every header except the first also takes the spacing before its column plus one.
            // With ColumnWidth 300 and spacing 20, the widths are 300, 321, 321 and so on. A
            // header string equal to the first entry also gets the narrow width.
            if (header != _data.KostenHeaderData.First())
            {
                cellWidth += _layout.KostenschaetzungContentLayout.SpacingBetweenColumns + 1;
            }

            InitTableHeaderCell(trLayout, cellWidth, header, TextAlignment.MiddleRight);
        }

        sbHeaderTitle.Controls.Add(layoutTable);
    }

    private SubBand PrintTaxSection()
    {
        SubBand sbTax = AvaReport.InitTextSubBand();

        // The block is right-aligned: the tax values start where the cost content begins, at the
        // workspace width minus the content width.
        CurrentYPosition = Layout.SpacingY;
        CurrentXPosition = Layout.WorkspaceWidth - KostenLayout.KostenschaetzungContentLayout.WorkspaceWidth;

        // The multi-column tax subreport is sized with _taxCount, so it gives one row per tax.
        XRSubreport srTax = InitSubReportMultiCol(KostenLayout.KostenschaetzungContentLayout, true, _taxCount);
        srTax.BeforePrint += SubReportTaxOnBeforePrint;
        sbTax.Controls.Add(srTax);

        // This steps left past one gap and the currency width. With workspace 1800, content 1000,
        // SpacingX 20 and LengthCurrency 100, the tax values sit at 800 and the currency column at
        // 680.
        CurrentXPosition -= Layout.SpacingX + Layout.LengthCurrency;

        XRSubreport srTaxCurr = InitSubReportStringList(Layout.LengthCurrency,
            TextAlignment.MiddleLeft,
            Layout.FontInfoPreis, KostenLayout.KostenschaetzungContentLayout.SpacingY);
        srTaxCurr.BeforePrint += ReportTaxCurrencyOnBeforePrint;
        sbTax.Controls.Add(srTaxCurr);

        // zoomX keeps the currency column's left edge. The tax titles then run from 0 to zoomX
        // minus SpacingX, which is 660 in the example above.
        int zoomX = CurrentXPosition;

        CurrentXPosition = 0;

        XRSubreport srTaxTitle = InitSubReportStringList(zoomX - Layout.SpacingX,
            TextAlignment.MiddleRight, Layout.FontInfo,
            KostenLayout.KostenschaetzungContentLayout.SpacingY);
        srTaxTitle.BeforePrint += SrTaxTitleOnBeforePrint;
        sbTax.Controls.Add(srTaxTitle);

        //Summenzeile in der gleichen Zeile

        CurrentYPosition += _taxCount * Layout.HeightStandardLine + Layout.SpacingY;
        // The rule starts one gap left of the values and is the content width plus one gap wide,
        // so it ends exactly at the workspace width (780 + 1020 = 1800).
        CurrentXPosition = Layout.WorkspaceWidth - KostenLayout.KostenschaetzungContentLayout.WorkspaceWidth -
                           Layout.SpacingX;

        sbTax.Controls.Add(AvaReport.InitSolidLine(CurrentYPosition,
            KostenLayout.KostenschaetzungContentLayout.WorkspaceWidth +
            Layout.SpacingX, CurrentXPosition));
        CurrentYPosition += Layout.SpacingY;

        //Spalte erhalten -> gleiches xPos wie bei Steuern (subreport mehrspaltig muss übereinstimmen!)
        CurrentXPosition = Layout.WorkspaceWidth - KostenLayout.KostenschaetzungContentLayout.WorkspaceWidth;
        // This one-row subreport must use the same x and layout as the tax subreport, so the
        // end-total values fall under the tax columns.
        XRSubreport srZusNoTax = InitSubReportMultiCol(KostenLayout.KostenschaetzungContentLayout, true, 1);
        srZusNoTax.BeforePrint += SubReportAngebotOnBeforePrint;
        sbTax.Controls.Add(srZusNoTax);

        CurrentXPosition -= Layout.SpacingX + Layout.LengthCurrency;
        XRLabel lbZusCurr = InitDynamicLabel(nameof(ZusHeader.Currency), Layout.FontInfoPreis,
            Layout.LengthCurrency, TextAlignment.MiddleRight);
        sbTax.Controls.Add(lbZusCurr);
        CurrentXPosition = 0;

        // The title is a fixed resource text, not data. It reuses zoomX so it right-aligns against
        // the same currency column as the tax titles.
        XRLabel lbZusTitle = InitStaticLabel(
            Resource.GetString("Zusammenstellung_ENDSUMME", PrintEnums.PrintResourceLanguage.First),
            Layout.FontInfoStichwort, zoomX - Layout.SpacingX,
            TextAlignment.MiddleRight);
        sbTax.Controls.Add(lbZusTitle);

        return sbTax;
    }

    protected override void InitLabelTitle(XRLabel labelTitle)
    {
        base.InitLabelTitle(labelTitle);
        labelTitle.Tag = "headerReq";
        // The label grows to 1.5 times its height plus SpacingY above and below. A height of 50
        // with SpacingY 10 gives 95.
        labelTitle.Height = (int)(labelTitle.Height * 1.5 + Layout.SpacingY * 2);
        labelTitle.TextAlignment = TextAlignment.MiddleCenter;
        labelTitle.Font = new DevExpress.Drawing.DXFont(labelTitle.Font.Name,
            Layout.FontInfo.Font.FontValue.Size * 1.5f);
        labelTitle.Borders = BorderSide.Bottom;
    }

    /// <summary>
    /// The body is left empty and the base is not called, so this report adds nothing to the report
    /// footer band.
    /// </summary>
    protected override void InitReportFooter(ReportFooterBand reportFooterBand)
    {
    }

    private void ReportTaxCurrencyOnBeforePrint(object sender, CancelEventArgs e)
    {
        // Erstelle Einträge entsprechend der Anzahl der Steuerzeilen
        List<string> noTax = [];
        // One currency string is added per tax. The count comes from the constructor-time
        // _taxCount, so it lines up with the titles only when PreisTax has the same number of
        // keys.
        for (int i = 0; i < _taxCount; i++)
        {
            noTax.Add(ZusHeader.Currency);
        }

        if (((XRSubreport)sender).ReportSource is not ReportStringList zusSr)
        {
            return;
        }

        zusSr.AssignDataSource(noTax);
    }

    private void SrTaxTitleOnBeforePrint(object sender, CancelEventArgs e)
    {
        if (((XRSubreport)sender).ReportSource is not ReportStringList srZus)
        {
            return;
        }

        // The tax titles are the keys of PreisTax, and they print as one row each, in the order
        // the keys are enumerated.
        srZus.AssignDataSource(ZusHeader.PreisTax.Keys.ToList());
    }

    private void SubReportTaxOnBeforePrint(object sender, CancelEventArgs e)
    {
        if (((XRSubreport)sender).ReportSource is not ReportMultiColumnContent srZusTax)
        {
            return;
        }

        srZusTax.AssignDataSource(ZusHeader.PreisTaxMulti);
    }

    private void SubReportAngebotOnBeforePrint(object sender, CancelEventArgs e)
    {
        if (((XRSubreport)sender).ReportSource is not ReportMultiColumnContent srZus)
        {
            return;
        }

        // EndPreisMulti fills the single end-total row placed under the rule.
        srZus.AssignDataSource(ZusHeader.EndPreisMulti);
    }
}
