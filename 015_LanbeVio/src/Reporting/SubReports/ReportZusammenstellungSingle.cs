/*
 * Builds the layout of the single-column summary report, one detail band per level. Each level
 * gets a container sub-band with the keyword, the position number, the price and the currency,
 * followed by a discount (Nachlass) sub-band. At the start level, a summary heading and a wider
 * number field are shown; deeper levels are indented from the left, and their price column moves
 * left as the level grows. At print time, the labels take their back color from the current row,
 * and the discount subreports look up their member data by PosId. The discount band is cancelled
 * when PrintNachlass is false.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.Layout;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using DevExpress.Drawing;

namespace LanbeVio.Reporting.SubReports;

public class ReportZusammenstellungSingle : ReportZusammenstellungBase
{
    /// <summary>
    /// Constructor of the ReportZusammenstellung, creates the template for given levels.
    /// </summary>
    /// <param name="avaRp">Properties of the report</param>
    /// <param name="levelCount">Maximum number of sublevels which are linked into the data structure</param>
    /// <param name="layout">Information object about code-data template</param>
    /// <param name="resource">Resource ressource for all languages used in report</param>
    public ReportZusammenstellungSingle(AvaReportParams avaRp, int levelCount,
        LayoutParamsZusammenstellung layout, AvaResource resource, AvaError ae)
        : base(avaRp, levelCount, layout, resource, ae)
    {
    }


    /// <summary>
    /// The base content is built first; then the start level and the sub-levels get different
    /// left-hand layouts, and all levels share the same price and currency placement.
    /// </summary>
    protected override void InitDetailContent(Band contentBand, int level)
    {
        base.InitDetailContent(contentBand, level);

        var containerBand = AvaReport.InitTextSubBand();

        CurrentXPosition = 0;
        CurrentYPosition = 0;

        // The start level stacks the keyword on its own line, then the heading and the type number
        // on the next line, which is HeightPreisStichwortLine lower.
        if (level == StartLevel)
        {
            CurrentYPosition = Layout.SpacingY;

            var titleDynamic = InitDynamicLabel("Stichwort",
                Layout.FontInfoStichwort,
                Layout.WorkspaceWidth, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            titleDynamic.BeforePrint += LabelColorBeforePrint;
            containerBand.Controls.Add(titleDynamic);

            CurrentYPosition += Layout.HeightPreisStichwortLine;
            containerBand.Controls.Add(InitStaticLabel(Resource.GetString("Heading_Summe",PrintResourceLanguage.First), Layout.FontInfo, Layout.LengthSumme, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));

            CurrentXPosition += Layout.LengthSumme + Layout.SpacingX;
            // The number fills the space up to the currency column. For example, with a workspace
            // of 1000, Preisleiste 150, SpacingX 10, currency 50 and X 110, the width is 1000 -
            // 150 - 10 - 50 - 110 = 640.
            var width = Layout.WorkspaceWidth - Layout.LengthPreisleiste - Layout.SpacingX - Layout.LengthCurrency - CurrentXPosition;
            var postNumberDynamic = InitDynamicLabel("TypeNumber", Layout.FontInfoPosNumber, width, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            postNumberDynamic.BeforePrint += LabelColorBeforePrint;
            containerBand.Controls.Add(postNumberDynamic);
            //# Price
            CurrentXPosition = Layout.WorkspaceWidth - Layout.LengthPreisleiste;
        }
        else
        {
            CurrentYPosition = Layout.SpacingY;

            // The left indent grows by one step per level past StartLevel + 1. With StartLevel 1,
            // level 2 gets 0 and level 3 gets one LevelIndentLeft.
            CurrentXPosition = (level - StartLevel - 1) * Layout.LevelIndentLeft;
            var postNumberDynamic = InitDynamicLabel("TypeNumber", Layout.FontInfoPosNumber, Layout.LengthTypeNumber, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            postNumberDynamic.BeforePrint += LabelColorBeforePrint;
            containerBand.Controls.Add(postNumberDynamic);

            CurrentXPosition += Layout.LengthTypeNumber + Layout.SpacingX;
            // The keyword width also subtracts the right-hand indent, so the text cannot run into
            // the price column, which moves left at deeper levels.
            var width = Layout.WorkspaceWidth - Layout.LengthPreisleiste - Layout.SpacingX - Layout.LengthCurrency - (level - StartLevel - 1) * Layout.LevelIndentRight - CurrentXPosition;
            var descriptionDynamic = InitDynamicLabel("Stichwort", Layout.FontInfoStichwort, width, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            descriptionDynamic.BeforePrint += LabelColorBeforePrint;
            containerBand.Controls.Add(descriptionDynamic);
        }

        // For the start level, level - StartLevel - 1 is -1, so it is clamped to 0 and the price
        // stays at the right edge.
        var iLevel = level - StartLevel - 1;
        if (iLevel < 0)
            iLevel = 0;

        // The price is right-aligned and shifted left by one LevelIndentRight per level. For
        // example, 1000 - 150 - 2 * 20 = 810.
        CurrentXPosition = Layout.WorkspaceWidth - Layout.LengthPreisleiste - iLevel * Layout.LevelIndentRight;
        var priceDynamic = InitDynamicLabel("Preis", Layout.FontInfoPreis, Layout.LengthPreisleiste, DevExpress.XtraPrinting.TextAlignment.MiddleRight);
        priceDynamic.BeforePrint += LabelPreisOnBeforePrint;
        containerBand.Controls.Add(priceDynamic);
        CurrentXPosition -= (Layout.SpacingX + Layout.LengthCurrency);
        containerBand.Controls.Add(InitDynamicLabel("Currency", Layout.FontInfoPreis, Layout.LengthCurrency, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));

        contentBand.SubBands.Add(containerBand);
        contentBand.SubBands.Add(InitNachlassBand(level));
        // The content band gets no height of its own; only its sub-bands take up space.
        contentBand.Height = 0;
    }

    /// <summary>
    /// Climbs three parents to reach the detail report band, and does nothing if the sender or that
    /// ancestor has another type. A missing BackColor value gives Color.Empty.
    /// </summary>
    private void LabelColorBeforePrint(object sender, CancelEventArgs e)
    {
        if (sender is not XRLabel label)
            return;
        if (label.Parent.Parent.Parent is not DetailReportBand bandSingle)
            return;
        label.BackColor = (System.Drawing.Color)(bandSingle.GetCurrentColumnValue("BackColor") ?? System.Drawing.Color.Empty);
    }

    /// <summary>
    /// Left empty, so this report adds no group header content.
    /// </summary>
    protected override void InitGroupHeaderContent(Band headerContent, int level)
    {
    }

    /// <summary>
    /// Uses the same right-to-left layout as the price row: the discount amounts line up under the
    /// price, followed by the currency and then the right-aligned discount texts.
    /// </summary>
    private SubBand InitNachlassBand(int level)
    {
        var detailContent = AvaReport.InitTextSubBand();
        detailContent.BeforePrint += NachlassBandOnBeforePrint;

        var iLevel = level - StartLevel - 1;
        if (iLevel < 0)
            iLevel = 0;

        CurrentYPosition = Layout.SpacingY;
        CurrentXPosition = Layout.WorkspaceWidth - Layout.LengthPreisleiste - iLevel * Layout.LevelIndentRight;

        var priceItem = InitSubReportStringList(Layout.LengthPreisleiste, DevExpress.XtraPrinting.TextAlignment.MiddleRight,
            Layout.FontInfoPreis, Layout.SpacingY);
        priceItem.BeforePrint += ReportNachlassContentOnBeforePrint;

        CurrentXPosition -= (Layout.SpacingX + Layout.LengthCurrency);
        var currencyItem = InitSubReportStringList(Layout.LengthCurrency, DevExpress.XtraPrinting.TextAlignment.MiddleLeft,
            Layout.FontInfoPreis, Layout.SpacingY);
        currencyItem.BeforePrint += ReportNachlassCurrencyBeforePrint;


        var xPositionSubtitel = CurrentXPosition;
        CurrentXPosition = 0;
        var subtitleItem = InitSubReportStringList(xPositionSubtitel - Layout.SpacingX,
            DevExpress.XtraPrinting.TextAlignment.MiddleRight, Layout.FontInfo, Layout.SpacingY);
        subtitleItem.BeforePrint += ReportNachlassTitleBeforePrint;

        detailContent.Controls.AddRange([priceItem, currencyItem, subtitleItem]);
        return detailContent;
    }

    private void ReportNachlassTitleBeforePrint(object sender, CancelEventArgs e)
    {
        // Finds the member data of the current position. If none matches, no data source is
        // assigned.
        var item = ZusHeader.MemberData.FirstOrDefault(md => md.PosId == (int)PosId.Value);
        if (item != null)
        {
            ((ReportStringList)((XRSubreport)sender).ReportSource).AssignDataSource(item.Nachlass.Lines.Select(i => i.Text).ToList(), false);
        }
    }

    private void ReportNachlassCurrencyBeforePrint(object sender, CancelEventArgs e)
    {
        var item = ZusHeader.MemberData.FirstOrDefault(md => md.PosId == (int)PosId.Value);
        if (item != null)
        {
            List<string> currencyList = new();
            // Adds one currency string per discount line, so the currency rows line up with the
            // amount rows.
            for (var i = 0; i < item.Nachlass.Lines.Count; i++)
            {
                currencyList.Add(item.Currency);
            }
            ((ReportStringList)((XRSubreport)sender).ReportSource).AssignDataSource(currencyList, false);
        }
    }

    private void ReportNachlassContentOnBeforePrint(object sender, CancelEventArgs e)
    {
        var item = ZusHeader.MemberData.FirstOrDefault(md => md.PosId == (int)PosId.Value);
        if (item != null)
        {
            // For LvAusschreibung output, each discount line shows the Preisleiste value instead
            // of a computed price.
            if (Resource.Ptt == Config.Datatypes.PrintEnums.PrintOutputType.LvAusschreibung)
            {
                ((ReportStringList)((XRSubreport)sender).ReportSource).AssignDataSource(
                        item.Nachlass.Lines.Select(_=> ZusHeader.Preisleiste).ToList(), false);
            }
            else
            {
                ((ReportStringList)((XRSubreport)sender).ReportSource).AssignDataSource(
                        item.Nachlass.Lines.Select(p => p.Price.GetGesamtpreisString(Layout, 1m)).ToList(), true);
            }

        }
    }

    /// <summary>
    /// The row color is applied except for LvAusschreibung. When no discount is printed and
    /// IsPreisleiste is false, the price is shown in bold.
    /// </summary>
    private void LabelPreisOnBeforePrint(object sender, CancelEventArgs printEventArgs)
    {
        if (Resource.Ptt != Config.Datatypes.PrintEnums.PrintOutputType.LvAusschreibung)
        {
            LabelColorBeforePrint(sender,printEventArgs);
        }

        if (!(bool)PrintNachlass.Value)
        {
            if (!Layout.IsPreisleiste)
            {
                var control = (XRLabel)sender;

                control.Font = new(control.Font,
                    DXFontStyle.Bold);
            }
        }
    }

    /// <summary>
    /// Cancelling the band hides the whole discount block whenever PrintNachlass is false.
    /// </summary>
    private void NachlassBandOnBeforePrint(object sender, CancelEventArgs e)
    {
        if (!(bool)PrintNachlass.Value)
        {
            e.Cancel = true;
        }
    }
}
