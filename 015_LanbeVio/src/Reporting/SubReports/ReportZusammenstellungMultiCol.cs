/*
 * Builds compilation reports whose price columns come from multi-column subreports placed at the
 * right edge, with a currency column and text columns to their left. Each detail row has an
 * optional preceding band, a price band and a discount (Nachlass) band. The virtual hooks
 * InitPrecedingSubBand, InitAdditionPreisLine and LabelPreisOnBeforePrint let derived reports add
 * to or restyle that layout. Content is bound at print time. Each BeforePrint handler looks up the
 * ZusHeader.MemberData entry whose PosId matches the current PosId value and passes one of its
 * lists to a subreport. Positions are held in the shared CurrentXPosition and CurrentYPosition,
 * which InitSubReportMultiCol reads. They must therefore be set before each control is created.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports;

/// <summary>
///     Vorlage für Zusammenstellungen mit MultiColumn-Kopfzeilen
/// </summary>
public class ReportZusammenstellungMultiCol : ReportZusammenstellungBase
{
    #region Layout

    /// <summary>
    /// The header and content layouts share the column count and the total length, so header cells
    /// sit over content cells. They differ only in font: FontInfo for the header and FontInfoPreis
    /// for the content.
    /// </summary>
    protected LayoutParamsMultiColumn McLayoutColumnHeader;
    protected LayoutParamsMultiColumn McLayoutContent;

    #endregion

    public ReportZusammenstellungMultiCol(AvaReportParams avaRp, int levelCount, LayoutParamsZusammenstellung layout,
        AvaResource resource, AvaError ae) : base(avaRp, levelCount, layout, resource, ae)
    {
        CurrentXPosition = 0;
        // There is one column per price share plus one, and a second extra one when ExtraPaCol is
        // set. For example, 3 shares with ExtraPaCol give 5 columns.
        int preisCols = layout.PreisanteilCount + 1;
        if (layout.ExtraPaCol)
        {
            preisCols++;
        }

        McLayoutColumnHeader = new LayoutParamsMultiColumn(preisCols, layout.LengthPreisleiste, layout,
            layout.FontInfo);

        McLayoutContent = new LayoutParamsMultiColumn(preisCols, layout.LengthPreisleiste, layout,
            layout.FontInfoPreis);
    }

    protected override void InitReportHeaderContent(GroupHeaderBand groupHeader, SubBand sbHeaderTitle)
    {
        if (Layout.PrintMultiColHeader)
        {
            SubBand multiColHeader = AvaReport.InitTextSubBand();

            // The header is placed at the same x as the price subreports in the detail rows.
            CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.PageWidth;
            CurrentYPosition = Layout.SpacingY;

            XRSubreport srMultiColHeader = InitSubReportMultiCol(McLayoutColumnHeader);
            srMultiColHeader.BeforePrint += SubReportHeaderOnBeforePrint;
            multiColHeader.Controls.Add(srMultiColHeader);

            groupHeader.SubBands.Add(multiColHeader);
        }
    }

    /// <summary>
    /// This hook is empty here. It receives the price sub band before the standard controls are
    /// added, so an override can add controls to that band.
    /// </summary>
    protected virtual void InitAdditionPreisLine(Band contentBand)
    {
    }

    protected override void InitDetailContent(Band contentBand, int level)
    {
        base.InitDetailContent(contentBand, level);
        CurrentXPosition = 0;
        CurrentYPosition = Layout.SpacingY;

        SubBand? sbPreceding = InitPrecedingSubBand();
        if (sbPreceding != null)
        {
            contentBand.SubBands.Add(sbPreceding);
        }

        // Preise
        SubBand sbPreis = AvaReport.InitTextSubBand();

        CurrentXPosition = 0;
        // Lb Typ und Nummer
        XRLabel lbItemNumber = InitDynamicLabel("TypeNumber", Layout.FontInfoPosNumber,
            Layout.LengthTypeNumber, TextAlignment.MiddleLeft);
        lbItemNumber.BeforePrint += LabelStichwortBeforePrint;

        // Lb Währung
        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.PageWidth - Layout.SpacingX - Layout.LengthCurrency;
        // The currency label sits just left of the price block. With workspace 1800, price width
        // 1000, SpacingX 20 and LengthCurrency 100, it starts at 680.
        XRLabel lbMainPreisCurr = InitDynamicLabel(nameof(ZusHeader.Currency),
            Layout.FontInfoPreis, Layout.LengthCurrency, TextAlignment.MiddleRight);

        // SR Preiskopfzeile
        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.PageWidth;
        XRSubreport srPreis = InitSubReportMultiCol(McLayoutContent);
        // The price subreport is built by InitSubReportMultiCol, so its ReportSource is always a
        // ReportMultiColumnContent and the cast on the next line holds. That cast wires each price
        // cell label to LabelPreisOnBeforePrint.
        srPreis.BeforePrint += SubReportPreisOnBeforePrint;

        ((ReportMultiColumnContent)srPreis.ReportSource).ContentLabelBeforePrint += LabelPreisOnBeforePrint;

        // Lb Stichwort
        CurrentXPosition = Layout.LengthTypeNumber + Layout.SpacingX;
        // The width is chosen so the keyword label ends exactly where the currency label starts.
        // With LengthTypeNumber 200 and the figures above, it starts at 220, is 460 wide and ends
        // at 680.
        XRLabel lbPosStichwort = InitDynamicLabel("Stichwort", Layout.FontInfoStichwort,
            Layout.WorkspaceWidth - McLayoutContent.PageWidth - 2 * Layout.SpacingX -
            Layout.LengthTypeNumber - Layout.LengthCurrency, TextAlignment.MiddleLeft);
        lbPosStichwort.BeforePrint += LabelStichwortBeforePrint;

        InitAdditionPreisLine(sbPreis);
        sbPreis.Controls.AddRange([lbItemNumber, lbMainPreisCurr, lbPosStichwort, srPreis]);

        contentBand.SubBands.Add(sbPreis);

        //Nachlass

        SubBand sbNachlass = AvaReport.InitTextSubBand();
        // The whole discount band is cancelled per row unless the matching member asks for a
        // discount.
        sbNachlass.BeforePrint += SubNachlassOnBeforePrint;

        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.PageWidth;
        XRSubreport srZusNoTax = InitSubReportMultiCol(McLayoutContent);
        srZusNoTax.BeforePrint += NachlassOnBeforePrint;

        CurrentXPosition = Layout.WorkspaceWidth - McLayoutContent.PageWidth - Layout.SpacingX - Layout.LengthCurrency;
        XRSubreport srZusCurr = InitSubReportStringList(Layout.LengthCurrency, TextAlignment.MiddleRight,
            Layout.FontInfoPreis, McLayoutContent.SpacingY);
        srZusCurr.BeforePrint += CurrencyOnBeforePrint;

        // The row titles run from 0 up to one gap left of the currency column.
        int zoomX = CurrentXPosition - Layout.SpacingX;

        CurrentXPosition = 0;
        XRSubreport srZusTitle = InitSubReportStringList(zoomX, TextAlignment.MiddleRight, Layout.FontInfo,
            McLayoutContent.SpacingY);
        srZusTitle.BeforePrint += SubReportTitleOnBeforePrint;

        sbNachlass.Controls.AddRange([srZusNoTax, srZusCurr, srZusTitle]);

        contentBand.SubBands.Add(sbNachlass);
    }

    /// <summary>
    /// This hook returns null here, so no band is placed before the price band unless an override
    /// supplies one.
    /// </summary>
    protected virtual SubBand? InitPrecedingSubBand()
    {
        return null;
    }

    private void LabelStichwortBeforePrint(object? sender, CancelEventArgs e)
    {
        // This handler serves both the type/number label and the keyword label.
        if (sender is not XRLabel xrLabel)
        {
            return;
        }

        //Texte mit PosId -1 rechtsbündig
        if ((int)PosId.Value == -1)
        {
            // Rows whose PosId value is -1 are right-aligned, and all others are left-aligned.
            // Both branches set the alignment, so a reused label does not keep the style from an
            // earlier row.
            xrLabel.TextAlignment = TextAlignment.MiddleRight;
        }
        else
        {
            xrLabel.TextAlignment = TextAlignment.MiddleLeft;
        }

        //Hintergrundfarbe setzen
        if (xrLabel.Parent.Parent.Parent is not DetailReportBand report)
        {
            return;
        }

        // The colour is read from the "BackColor" column of the DetailReportBand three parents up.
        // A null value gives Color.Empty. When no such band is found, the colour is left unchanged
        // but the alignment above still applies.
        xrLabel.BackColor = (Color)(report.GetCurrentColumnValue("BackColor") ?? Color.Empty);
    }

    protected XRSubreport InitSubReportMultiCol(LayoutParamsMultiColumn mcLayout)
    {
        // InvertDirection is set on every price subreport built here.
        ReportMultiColumnContent report = new ReportMultiColumnContent(AvaRp, null, mcLayout, false,
            Resource, Ae) { InvertDirection = true };

        report.InitializeReport();
        report.Width = mcLayout.PageWidth;
        // Dpi 254 means the location and width are in tenths of a millimetre. The location comes
        // from the current position, which the caller must set first.
        XRSubreport sr = new XRSubreport
        {
            Dpi = 254,
            Location = new Point(CurrentXPosition, CurrentYPosition),
            ReportSource = report
        };
        return sr;
    }

    private void SubReportHeaderOnBeforePrint(object? sender, CancelEventArgs e)
    {
        // FirstOrDefault takes the first member with the current PosId. When none matches, the
        // subreport is given null.
        List<MultiColumnData>? multicolumnData = ZusHeader.MemberData
            .FirstOrDefault(md => md.PosId == (int)PosId.Value)?.ColumnHeaderMulti;

        if (((XRSubreport)sender).ReportSource is not ReportMultiColumnContent srMultiColHeader)
        {
            return;
        }

        srMultiColHeader.AssignDataSource(multicolumnData);
    }

    private void SubReportPreisOnBeforePrint(object? sender, CancelEventArgs e)
    {
        List<MultiColumnData>? preisMulti = ZusHeader.MemberData
            .FirstOrDefault(md => md.PosId == (int)PosId.Value)?.PreisMulti;

        if (((XRSubreport)sender).ReportSource is not ReportMultiColumnContent mcmPreis)
        {
            return;
        }

        mcmPreis.AssignDataSource(preisMulti);
    }

    private void SubNachlassOnBeforePrint(object? sender, CancelEventArgs e)
    {
        // Drucken von Nachlass hängt vom Nachlass-Setting ab

        bool printNachlass = ZusHeader.MemberData
                                 .FirstOrDefault(md => md.PosId == (int)PosId.Value)?.PrintNachlass ?? false;
        // A missing member counts as "no discount", so the band is cancelled.
        if (!printNachlass)
        {
            e.Cancel = true;
        }
    }

    private void NachlassOnBeforePrint(object? sender, CancelEventArgs e)
    {
        ZusammenstellungMemberData? member = ZusHeader.MemberData
            .FirstOrDefault(md => md.PosId == (int)PosId.Value);

        if (member == null)
        {
            return;
        }

        List<MultiColumnData>? noTaxMulti = member.NachlassMulti;

        // The second argument passes true for the discount rows, unlike the other data calls in
        // this class.
        if (sender is XRSubreport srZusTaxNo)
        {
            ((ReportMultiColumnContent)srZusTaxNo.ReportSource).AssignDataSource(noTaxMulti, true);
        }
    }

    private void CurrencyOnBeforePrint(object? sender, CancelEventArgs e)
    {
        ZusammenstellungMemberData? member = ZusHeader.MemberData
            .FirstOrDefault(md => md.PosId == (int)PosId.Value);

        // Für jede Nachlasszeile die Währung eintragen
        if (member == null || member.NachlassMulti.Count == 0)
        {
            return;
        }

        List<string> noTax = [];

        // The number of currency entries follows the Data count of the first discount entry. If
        // that entry holds 3 values, 3 currency strings are added. An empty NachlassMulti leaves
        // the subreport without data.
        for (int i = 0; i < member.NachlassMulti.First().Data.Count; i++)
        {
            noTax.Add(member.Currency);
        }

        if (((XRSubreport)sender).ReportSource is not ReportStringList srZusCurr)
        {
            return;
        }

        srZusCurr.AssignDataSource(noTax);
    }

    private void SubReportTitleOnBeforePrint(object? sender, CancelEventArgs e)
    {
        ZusammenstellungMemberData? member = ZusHeader.MemberData
            .FirstOrDefault(md => md.PosId == (int)PosId.Value);

        if (member == null)
        {
            return;
        }

        // RowHeaderMulti supplies one title per discount row, to the left of the currency column.
        List<string>? noTaxTitle = member.RowHeaderMulti;

        if (((XRSubreport)sender).ReportSource is not ReportStringList srZusTitle)
        {
            return;
        }

        srZusTitle.AssignDataSource(noTaxTitle);
    }

    protected virtual void LabelPreisOnBeforePrint(object? sender, CancelEventArgs printEventArgs)
    {
        if (sender is not XRLabel xrLabel)
        {
            return;
        }

        // Prices print bold only when the row has no discount and the layout is not a Preisleiste.
        // Otherwise the font is reset to regular, so a reused label does not keep bold from an
        // earlier row.
        if (!(bool)PrintNachlass.Value && !Layout.IsPreisleiste)
        {
            xrLabel.Font = new DXFont(xrLabel.Font, DXFontStyle.Bold);
            return;
        }

        xrLabel.Font = new DXFont(xrLabel.Font, DXFontStyle.Regular);
    }
}
