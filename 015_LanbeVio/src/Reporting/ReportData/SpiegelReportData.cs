/*
 * Collects display-ready data for the price comparison overview: per-variant headers with
 * bar-chart entries, per-bidder price lines and per-bidder comments. The caller fills one
 * SpiegelReportOverviewData through AddVariante, AddBieterData and AddBieterKommentar, each
 * appending to one of the public lists. Price values are formatted to strings from a variant's
 * summary entry, keyed by bidder number, using the print parameters passed to the constructor.
 * Rich-text notes are converted through the given document server, and empty notes are left unset.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Localization;
using LanbeVio.AvaText;
using LanbeVio.AvaText.DevX;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Preis;
using LanbeVio.UiControls.ChartControl;

namespace LanbeVio.Reporting.ReportData;

/// <summary>
/// Accumulator for the overview report; each list grows by one entry per Add call.
/// </summary>
public class SpiegelReportOverviewData
{
    public List<SpiegelReportOverviewPositionData> BieterPositionData { get; set; }
    public List<SpiegelReportOverviewHeaderData> HeaderData { get; set; }
    public List<SpiegelReportOverviewBieterKommentarData> BieterKommentarData { get; set; }

    private AvaResource _resource;
    private readonly DruckParamsPositionSpiegel _dp;

    public SpiegelReportOverviewData(AvaResource resource, DruckParamsPositionSpiegel dp)
    {
        _resource = resource;
        _dp = dp;
        BieterPositionData = new List<SpiegelReportOverviewPositionData>();
        HeaderData = new List<SpiegelReportOverviewHeaderData>();
        BieterKommentarData = new();
    }

    public void AddVariante(CalculatedSpiegel cs, Variantengruppe vg, bool printBrutto, bool printSkonto, DevExpress.XtraRichEdit.RichEditDocumentServer reds
        , ParseParamsDevX pp, List<int> customSortOrder)
    {
        // One chart bar per bidder in the variant summary, identified by the two-digit bidder
        // number, for example 7 gives "07". The ranking colour is used unless it is empty, then
        // the bidder's own colour.
        var chartData = cs.GetCalculatedSpiegelVariante(vg).Zusammenstellung.Select(czs => new SummaryBarChart(czs.Key.ToString("00"), czs.Value.Bieter.Name, czs.Value.GetSumme(printBrutto, printSkonto), czs.Value.GetPercentageValue(printBrutto, printSkonto), czs.Value.Bieter.ColorRanking != System.Drawing.Color.Empty ? czs.Value.Bieter.ColorRanking : czs.Value.Bieter.Color)).ToList();

        // With a custom order, listed bidders come first in that order, then the rest by number.
        // Bidders 1, 2, 3, 5 with order [3, 9, 1] give 3, 1, 2, 5; 9 is ignored.
        if (customSortOrder != null && customSortOrder.Count > 0)
        {
            // Sort by custom order while keeping all entries
            var chartDataDict = chartData.ToDictionary(c => int.Parse(c.Identifier), c => c);
            var sortedList = new List<SummaryBarChart>();

            // First add entries that exist in the custom sort order
            var orderedSet = new HashSet<int>();
            foreach (var nr in customSortOrder)
            {
                if (chartDataDict.TryGetValue(nr, out var chart))
                {
                    sortedList.Add(chart);
                    orderedSet.Add(nr);
                }
            }

            // Then add remaining entries that weren't in the custom sort order (sorted by Bieternummer)
            var remainingEntries = chartData
                .Where(c => !orderedSet.Contains(int.Parse(c.Identifier)))
                .OrderBy(c => int.Parse(c.Identifier));
            sortedList.AddRange(remainingEntries);

            chartData = sortedList;
        }

        // The list is stored reversed, so the example order ends up as 5, 2, 1, 3 in ChartData.
        chartData.Reverse();
        HeaderData.Add(new SpiegelReportOverviewHeaderData(vg, chartData, reds, pp, _resource));
    }

    public void AddBieterData(CalculatedSpiegel cs, LvProjectData project, Variantengruppe vg, int bieterNr)
    {
        var cv = cs.GetCalculatedSpiegelVariante(vg);
        // The bidder must exist in the project's bidder dictionary and in the variant summary,
        // both keyed by bidder number.
        var bs = project.Spiegel.BieterDictionary[bieterNr];
        var data = new SpiegelReportOverviewPositionData(cv, bs, _dp);
        BieterPositionData.Add(data);
    }

    public void AddBieterKommentar(BieterSpiegel bs, DevExpress.XtraRichEdit.RichEditDocumentServer reds, ParseParamsDevX pp)
    {
        // Bidders without a note add no comment entry.
        if (LargeString.IsEmpty(bs.Notiz)) return;
        var data = new SpiegelReportOverviewBieterKommentarData(bs, reds, pp, _resource);
        BieterKommentarData.Add(data);
    }

}

public class SpiegelReportOverviewHeaderData
{
    public string Var { get; set; }
    public string VarTitle { get; set; }
    public string VarNotiz { get; set; }
    public List<SummaryBarChart> ChartData { get; set; }

    public SpiegelReportOverviewHeaderData(Variantengruppe vg, List<SummaryBarChart> chartData, DevExpress.XtraRichEdit.RichEditDocumentServer reds, ParseParamsDevX pp, AvaResource resource)
    {
        // Without a variant group, Var is empty and VarNotiz stays null.
        Var = vg != null ? vg.Nummer : "";
        ChartData = chartData;
        VarTitle = resource.GetVarTitleLv(vg, false, PrintResourceLanguage.First);
        if (vg != null && !LargeString.IsEmpty(vg.Notiz))
        {
            VarNotiz = Global.InternalToDevXRtf(reds, vg.Notiz, pp);
        }
    }
}

public class SpiegelReportOverviewPositionData
{
    public string Var { get; set; }

    public string BieterNumber { get; set; }
    public string BieterName { get; set; }

    public string GesamtPreis { get; set; }
    public string NachlassPercent { get; set; }
    public string NachlassEur { get; set; }

    /// <summary>
    /// Netto after Nachlass
    /// </summary>
    public string NettoPreis { get; set; }
    public string BruttoPreis { get; set; }
    public string Skonto { get; set; }
    public string Angebotspreis { get; set; }

    /// <summary>
    /// angebotspreis raw value in percentage
    /// </summary>
    public string AngebotspreisPercentValue { get; set; }
    public string BieterNotiz { get; set; }


    public string Umsatzsteuer { get; set; }

    public SpiegelReportOverviewPositionData(CalculatedSpiegelVariante csv, BieterSpiegel bs, DruckParamsPositionSpiegel dp)
    {
        // Every price field below comes from this bidder's summary entry for the variant.
        var zus = csv.Zusammenstellung[bs.BieterNumber];
        Var = csv.CurrentVg != null ? csv.CurrentVg.Nummer : "";
        BieterNumber = bs.BieterNumber.ToString("00");
        BieterName = bs.Name;
        // The total-discount setting switches both the gross total and the discount amount and
        // percentage between the total discount and the end discount.
        GesamtPreis = dp.PrintSummenblattUseTotalDiscount ? zus.AngebotsPreisNettoWithoutDiscount.GetGesamtpreisString(dp) : zus.AngebotspreisNetto.GetGesamtpreisString(dp);
        NachlassEur = dp.PrintSummenblattUseTotalDiscount ? zus.TotalDiscount.GetGesamtpreisString(dp) : zus.EndDiscount.GetGesamtpreisString(dp);
        NachlassPercent = ConvertUtils.DecimalToString(dp.PrintSummenblattUseTotalDiscount ? zus.PercentageValueTotalDiscount : zus.PercentageValueDiscount, dp.NfpMengen, 2) + "%";


        // When cash discount is printed and taken from net, net, gross and VAT all use the
        // after-cash-discount values; VAT is always gross minus net of the same branch.
        if (dp.SettingsEndZus.PrintSkonto && dp.SettingsEndZus.PrintSkontoVonNetto)
        {
            NettoPreis = zus.AngebotspreisNettoAfterEndDiscountAndSkonto.GetGesamtpreisString(dp);
            BruttoPreis = zus.AngebotspreisBruttoAfterSkonto.GetGesamtpreisString(dp);
            Umsatzsteuer = PreisClass.SubtractPreis(zus.AngebotspreisBruttoAfterSkonto, zus.AngebotspreisNettoAfterEndDiscountAndSkonto).GetGesamtpreisString(dp);
        }
        else
        {
            NettoPreis = zus.AngebotspreisNettoAfterEndDiscount.GetGesamtpreisString(dp);
            BruttoPreis = zus.AngebotspreisBrutto.GetGesamtpreisString(dp);
            Umsatzsteuer = PreisClass.SubtractPreis(zus.AngebotspreisBrutto, zus.AngebotspreisNettoAfterEndDiscount).GetGesamtpreisString(dp);
        }
        // The stored cash discount is scaled by 100, so 0.03 appears as 3, without the percent
        // sign the other percentage fields get.
        Skonto = ConvertUtils.DecimalToString(bs.SkontoData.Value * 100, dp.NfpMengen, 2);

        // The offer price is always gross after cash discount, whichever branch set the other
        // prices.
        Angebotspreis = zus.AngebotspreisBruttoAfterSkonto.GetGesamtpreisString(dp);
        AngebotspreisPercentValue = ConvertUtils.DecimalToString(zus.PercentageValueSumBruttoSkonto, dp.NfpMengen, 2) + "%";
    }
}

public class SpiegelReportOverviewBieterKommentarData
{
    public string BieterTitle { get; set; }
    public string BieterNotiz { get; set; }

    public SpiegelReportOverviewBieterKommentarData(BieterSpiegel bs, DevExpress.XtraRichEdit.RichEditDocumentServer reds, ParseParamsDevX pp, AvaResource resource)
    {
        // The title joins the resource text, the two-digit number and the name, for example "… -
        // 04: name".
        BieterTitle = resource.GetString("Title_Preisspiegel_Bieterbeschreibung") + " - " + bs.BieterNumber.ToString("00") + ": " + bs.Name;
        if (!LargeString.IsEmpty(bs.Notiz))
        {
            BieterNotiz = Global.InternalToDevXRtf(reds, bs.Notiz, pp);
        }
    }
}
