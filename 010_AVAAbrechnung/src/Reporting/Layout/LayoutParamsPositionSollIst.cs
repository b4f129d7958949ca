/*
 * Computes the column widths and line height for a report that sets Soll and Ist values per
 * position side by side, from the print parameters (dp), the position data (pld.Csi.PosInfoCol)
 * and localized column headers. The constructor sizes each enabled column as the larger of its
 * widest formatted value and its header. A column that is switched off keeps width 0, so it takes
 * no space in the sums. LengthStichwort then gives whatever width is left to the keyword column.
 * The overview widths are derived from the position column widths, so they must be computed after
 * those.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using AVAAbrechnung.Logics.Calculation;
using System.Drawing;
using static LanbeVio.Logics.ConvertUtils;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.Layout;

/// <summary>
/// All layout values are public fields filled by the constructor. With the parameterless
/// constructor every width is 0 and MengeEinheitIst is null, so LengthStichwort needs
/// MengeEinheitIst to be assigned before it is read.
/// </summary>
[Serializable]
public class LayoutParamsPositionSollIst : LayoutParamsPosition
{
    public PrintFormatObject FontInfoEinheitspreis;
    public PrintFormatObject FontInfoSollMenge;
    public PrintFormatObject FontInfoIstMenge;
    /// <summary>
    /// The normal, Unter and Ueber difference fonts are all measured for the percent and difference
    /// columns. Those columns therefore fit a value in whichever of the three fonts it is drawn.
    /// </summary>
    public PrintFormatObject FontInfoDifferenzBetrag;
    public PrintFormatObject FontInfoDifferenzBetragUnter;
    public PrintFormatObject FontInfoDifferenzBetragUeber;

    public int LengthEinheitspreis;
    public int LengthSollMenge;
    /// <summary>
    /// Stays 0 unless PrintSollmengeEstimated is true.
    /// </summary>
    public int LengthSollMengeEstimated;
    public int LengthIstMengePercent;
    public int LengthSollBetrag;
    public int LengthIstBetrag;
    public int LengthDifferenzBetrag;
    public int LengthDifferenzBetragGesamtPercent;
    /// <summary>
    /// Height of the tallest of the six value fonts, so one content line fits any of them.
    /// </summary>
    public int HeightContentLine;

    /// <summary>
    /// Widths of the overview block, derived in the constructor from the position column widths.
    /// </summary>
    public int LengthOverviewTitle;
    public int LengthOverviewBetrag;
    public int LengthOverviewPercent;
    public int LengthOverviewDifferenzbetrag;
    public int LengthOverviewGesamtPercent;

    public bool PrintSollmengeEstimated;
    public bool SchwellfilterActive;
    public bool SortPositionsByDifferenz;
    public bool SortPositionsByIstPercent;

    public Color BgColorHg;
    public Color BgColorOg;
    public Color BgColorLg;
    public Color BgColorUlg;

    /// <summary>
    /// Set in both constructor branches. Its WorkspaceWidth is subtracted from the keyword width
    /// and added into LengthOverviewPercent.
    /// </summary>
    public LayoutParamsMengeEinheit MengeEinheitIst;

    #region Properties

    public override int LengthStichwort
    {
        get
        {
            // The keyword column gets the workspace width minus every other column. Example:
            // WorkspaceWidth 1000 with the other columns summing to 900 gives 100.
            var lg = WorkspaceWidth
                     - LengthFullPosNumber
                     - LengthEinheitspreis
                     - LengthSollMenge
                     - LengthSollMengeEstimated
                     - LengthIstMengePercent
                     - MengeEinheitIst.WorkspaceWidth
                     - LengthSollBetrag
                     - LengthIstBetrag
                     - LengthDifferenzBetrag
                     - LengthDifferenzBetragGesamtPercent;

            // Any result of 50 or less, including a negative one, is raised to 50. For example,
            // other columns summing to 980 of 1000 leave 20, which becomes 50. The row can then be
            // wider than WorkspaceWidth.
            if (lg <= 50)
            {
                return 50;
            }

            return lg;
        }
    }

    #endregion

    public LayoutParamsPositionSollIst()
    { }

    public LayoutParamsPositionSollIst(PosNumberPrintStructure pnpStructure, PrintLayoutDataSollIst pld,
                                       DruckParamsPositionSollIst dp, AvaResource resource) : base(pnpStructure, pld, dp, resource)
    {
        FontInfoEinheitspreis = dp.FMengeEinheit;
        FontInfoSollMenge = dp.FMengeEinheit;
        FontInfoIstMenge = dp.FIstMengen;
        FontInfoDifferenzBetrag = dp.FDifferenzbetrag;
        FontInfoDifferenzBetragUnter = dp.FDifferenzbetragUnter;
        FontInfoDifferenzBetragUeber = dp.FDifferenzbetragUeber;

        // Group headlines print only when positions are not sorted.
        PrintGroupHeadlines = dp.PrintGroupHeadlines && !dp.SortPositions;
        // The estimated column appears only if it is requested and the data actually contains
        // estimated quantities.
        PrintSollmengeEstimated = dp.PrintSollMengeEstimated && pld.SollMengeEstimatedExists;

        // Wahre Breiten ermitteln.
        if (dp.PrintPositionen)
        {
            if (dp.PrintEinheitspreis)
            {
                // Values are measured in the value font and the header in FontInfo. Example:
                // widest price 80 and header 95 give 95.
                LengthEinheitspreis = Math.Max(
                    PrintUtils.GetMaxLengthFromListOfString125(pld.Csi.PosInfoCol.Select(
                        pi => ConvertUtils.DecimalToString(pi.PreisDecimal, dp.NfpPreise)).ToList(), FontInfoEinheitspreis.Font),
                    PrintUtils.GetStringLength125(resource.GetString("ColHeader_Einheitspreis"), FontInfo.Font));
            }

            if (dp.PrintSollMenge)
            {
                // When the estimated column is shown, this column uses the "original" header, and
                // its width is measured against that text.
                LengthSollMenge = Math.Max(
                    PrintUtils.GetMaxLengthFromListOfString125(pld.Csi.PosInfoCol.Select(
                        pi => ConvertUtils.DecimalToString(pi.SollMenge, dp.NfpMengen)).ToList(), FontInfoSollMenge.Font),
                    PrintUtils.GetStringLength125(PrintSollmengeEstimated
                                                      ? resource.GetString("ColHeader_SollMengeOriginal")
                                                      : resource.GetString("ColHeader_SollMenge"), FontInfo.Font));
            }

            if (PrintSollmengeEstimated)
            {
                LengthSollMengeEstimated = Math.Max(
                    PrintUtils.GetMaxLengthFromListOfString125(pld.Csi.PosInfoCol.Select(
                        pi => ConvertUtils.DecimalToString(pi.SollMengeEstimated, dp.NfpMengen)).ToList(), FontInfoSollMenge.Font),
                    PrintUtils.GetStringLength125(resource.GetString("ColHeader_SollMengeEstimated"), FontInfo.Font));
            }

            // The Ist quantity and unit column is measured only when positions print. Otherwise an
            // empty instance is used, whose width feeds the sums below.
            MengeEinheitIst = new LayoutParamsMengeEinheit(pld, dp, FontInfoIstMenge, resource);
        }
        else
        {
            MengeEinheitIst = new LayoutParamsMengeEinheit();
        }

        // This check sits outside the PrintPositionen block, so the width is computed whenever the
        // flag is set. Each value is formatted with NfpMengen plus "%", and the widest result
        // across the three difference fonts and the header wins.
        if (dp.PrintIstMengePercent)
        {
            LengthIstMengePercent = new[]
            {
                PrintUtils.GetMaxLengthFromListOfString125(
                    pld.Csi.PosInfoCol.Select(pi => ConvertUtils.DecimalToString(pi.IstPercent, dp.NfpMengen) + @"%").ToList(),
                    FontInfoDifferenzBetrag.Font),
                PrintUtils.GetMaxLengthFromListOfString125(
                    pld.Csi.PosInfoCol.Select(pi => ConvertUtils.DecimalToString(pi.IstPercent, dp.NfpMengen) + @"%").ToList(),
                    FontInfoDifferenzBetragUnter.Font),
                PrintUtils.GetMaxLengthFromListOfString125(
                    pld.Csi.PosInfoCol.Select(pi => ConvertUtils.DecimalToString(pi.IstPercent, dp.NfpMengen) + @"%").ToList(),
                    FontInfoDifferenzBetragUeber.Font),
                PrintUtils.GetStringLength125(resource.GetString("ColHeader_IstPercent"), FontInfo.Font)
            }.Max();
        }

        if (dp.PrintSollBetrag)
        {
            // The Soll amount is measured in FontInfoSollMenge, which the constructor set to
            // dp.FMengeEinheit.
            LengthSollBetrag = new[]
            {
                PrintUtils.GetMaxLengthFromListOfString125(
                    pld.Csi.PosInfoCol.Select(pi => ConvertUtils.DecimalToString(pi.SollBetrag, dp.NfpPreise)).ToList(),
                    FontInfoSollMenge.Font),
                PrintUtils.GetStringLength125(resource.GetString("ColHeader_SollBetrag"), FontInfo.Font)
            }.Max();
        }

        if (dp.PrintIstBetrag)
        {
            // The Ist amount is measured in the Ist quantity font.
            LengthIstBetrag = new[]
            {
                PrintUtils.GetMaxLengthFromListOfString125(
                    pld.Csi.PosInfoCol.Select(pi => ConvertUtils.DecimalToString(pi.IstBetrag, dp.NfpPreise)).ToList(),
                    FontInfoIstMenge.Font),
                PrintUtils.GetStringLength125(resource.GetString("ColHeader_IstBetrag"), FontInfo.Font)
            }.Max();
        }

        if (dp.PrintDifferenzBetrag)
        {
            LengthDifferenzBetrag = new[]
            {
                PrintUtils.GetMaxLengthFromListOfString125(
                    pld.Csi.PosInfoCol.Select(pi => ConvertUtils.DecimalToString(pi.DifferenzBetrag, dp.NfpPreise)).ToList(),
                    FontInfoDifferenzBetrag.Font),
                PrintUtils.GetMaxLengthFromListOfString125(
                    pld.Csi.PosInfoCol.Select(pi => ConvertUtils.DecimalToString(pi.DifferenzBetrag, dp.NfpPreise)).ToList(),
                    FontInfoDifferenzBetragUnter.Font),
                PrintUtils.GetMaxLengthFromListOfString125(
                    pld.Csi.PosInfoCol.Select(pi => ConvertUtils.DecimalToString(pi.DifferenzBetrag, dp.NfpPreise)).ToList(),
                    FontInfoDifferenzBetragUeber.Font),
                PrintUtils.GetStringLength125(resource.GetString("ColHeader_DifferenzBetrag"), FontInfo.Font)
            }.Max();
        }

        if (dp.PrintDifferenzBetragGesamtPercent)
        {
            LengthDifferenzBetragGesamtPercent = new[]
            {
                PrintUtils.GetMaxLengthFromListOfString125(
                    pld.Csi.PosInfoCol.Select(pi => ConvertUtils.DecimalToString(pi.GesamtPercent, dp.NfpMengen) + @"%").ToList(),
                    FontInfoDifferenzBetrag.Font),
                PrintUtils.GetMaxLengthFromListOfString125(
                    pld.Csi.PosInfoCol.Select(pi => ConvertUtils.DecimalToString(pi.GesamtPercent, dp.NfpMengen) + @"%").ToList(),
                    FontInfoDifferenzBetragUnter.Font),
                PrintUtils.GetMaxLengthFromListOfString125(
                    pld.Csi.PosInfoCol.Select(pi => ConvertUtils.DecimalToString(pi.GesamtPercent, dp.NfpMengen) + @"%").ToList(),
                    FontInfoDifferenzBetragUeber.Font),
                PrintUtils.GetStringLength125(resource.GetString("ColHeader_DifferenzBetragGesamtPercent"), FontInfo.Font)
            }.Max();
        }

        // Computed from all six fonts, whether or not their columns print.
        HeightContentLine = new[]
        {
            PrintUtils.GetStringHeight(FontInfoEinheitspreis.Font), PrintUtils.GetStringHeight(FontInfoSollMenge.Font),
            PrintUtils.GetStringHeight(FontInfoIstMenge.Font), PrintUtils.GetStringHeight(FontInfoDifferenzBetrag.Font),
            PrintUtils.GetStringHeight(FontInfoDifferenzBetragUnter.Font),
            PrintUtils.GetStringHeight(FontInfoDifferenzBetragUeber.Font)
        }.Max();

        // The two sort flags are mutually exclusive through SortPositionsMode, and both are false
        // when SortPositions is off.
        SchwellfilterActive = dp.UseSchwellwertRestriction;
        SortPositionsByDifferenz = dp.SortPositions && dp.SortPositionsMode == PrintSollIstSortMode.Differenz;
        SortPositionsByIstPercent = dp.SortPositions && dp.SortPositionsMode == PrintSollIstSortMode.IstPercent;

        //Overview

        LengthOverviewGesamtPercent = new[]
        {
            LengthDifferenzBetragGesamtPercent,
            PrintUtils.GetStringLength(resource.GetString("ColHeader_DifferenzBetragGesamtPercent"), FontInfo.Font)*
            2
        }.Max();

        // Each overview column is the larger of the position columns it spans and twice its header
        // length, measured with GetStringLength rather than the 125 variant. Example: difference
        // 100, Soll 120 and Ist 120 give 340; a header of 60 gives 120, so the width is 340.
        LengthOverviewDifferenzbetrag = new[]
        {
            LengthDifferenzBetrag + LengthSollBetrag + LengthIstBetrag,
            PrintUtils.GetStringLength(resource.GetString("ColHeader_DifferenzBetrag"), FontInfo.Font)*2
        }.Max();

        // The percent overview spans the Ist percent column plus the Ist quantity and unit block.
        LengthOverviewPercent = new[]
        {
            LengthIstMengePercent + MengeEinheitIst.WorkspaceWidth,
            PrintUtils.GetStringLength(resource.GetString("ColHeader_IstPercent"), FontInfo.Font)*2
        }.Max();

        // This width is checked against twice the DifferenzBetrag header, not a header of its own.
        LengthOverviewBetrag = new[]
        {
            LengthSollBetrag + LengthIstBetrag,
            PrintUtils.GetStringLength(resource.GetString("ColHeader_DifferenzBetrag"), FontInfo.Font)*2
        }.Max();

        // The title gets the rest of the workspace. Unlike LengthStichwort, it is not clamped to a
        // minimum.
        LengthOverviewTitle = WorkspaceWidth - LengthOverviewGesamtPercent - LengthOverviewDifferenzbetrag -
                              LengthOverviewBetrag - LengthOverviewPercent;

        //Colors
        BgColorHg = dp.BgColorHg;
        BgColorOg = dp.BgColorOg;
        BgColorLg = dp.BgColorLg;
        BgColorUlg = dp.BgColorUlg;
    } //LayoutParamsPositionSollIst
} //class
