/*
 * Builds a deviation analysis of one bidder's prices, position by position, against a reference
 * taken from the print parameters. The constructor limits the calculation to the current variant
 * group. FilterPositions keeps positions whose deviation passes the filter, and InitPrintPositions
 * turns them into printed rows. AfterInitPositions then fills MpDevHeaderData and MpDevData in the
 * same column order: relative deviation, absolute deviation, price components, unit price and
 * position price. Each column appears only when its print flag is set, so headers and cells must
 * keep matching flag checks.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataSpiegelAbweichungsanalyse : PositionReportData
    {
        /// <summary>
        /// Column headers of the deviation block, appended by SetHeaderData in the order that
        /// SetPositionData adds cells.
        /// </summary>
        public List<string> MpDevHeaderData;
        /// <summary>
        /// Deviation cells per printed position, keyed by PositionData.Id. AfterInitPositions
        /// creates it anew, so it is null before that step.
        /// </summary>
        public SortedDictionary<int, List<MultiColumnData>> MpDevData;
        public int ActiveBieterCount;
        /// <summary>
        /// Name of the active bidder whose number equals DeviationFilterReferenceBieterNumber; it
        /// stays null when no active bidder matches.
        /// </summary>
        public string SelectedCustomBieter;

        public PositionCollection Positions;
        public LanbeVio.DataTypes.Project.LvProjectData Project;
        public BieterSpiegel Bs;

        private readonly CalculatedSpiegel _cs;
        private readonly DruckParamsPositionSpiegelSonderauswertung _dp;

        public PositionReportDataSpiegelAbweichungsanalyse(PositionReportParamsLvSpiegel prp, BieterSpiegel bs)
            : base(prp)
        {
            MpDevHeaderData = new List<string>();
            ActiveBieterCount = prp.Cs.BieterCount;
            Project = prp.Project;
            Positions = prp.Project.Positions;
            // Replaces the selected calc groups with only the current variant group from the
            // parameters.
            Msp.CalcGroups = new List<ICalcGroup> { prp.CurrentVg };
            Bs = bs;
            _cs = prp.Cs;
            _dp = prp.Dp as DruckParamsPositionSpiegelSonderauswertung;
            // Zur Anzeige des Filter-Bieters
            BieterSpiegel selectedBieter = Project.Spiegel.BieterDictionary.Values.FirstOrDefault(b => b.IsActive && b.BieterNumber == _dp.DeviationFilterReferenceBieterNumber);
            if (selectedBieter is not null)
            {
                SelectedCustomBieter = selectedBieter.Name;
            }
        }

        public override void InitLayout()
        {
            Layout = new LayoutParamsPositionAbweichungsanalyse(
                new PosNumberPrintStructure(Positions, _dp.PrintOgUnited), new PrintLayoutData(Project, Config, Positions, _cs.GetMaxPreisReportValue()), _dp, Resource);
        }

        protected override void FilterPositions()
        {
            PositionCollection newPositions = new();
            // Keeps positions whose unit is set, that exist in the calculated variant, and that
            // FilterDeviationFits accepts for bidder Bs. The dictionary check matters because
            // SetPositionData later reads every printed position from the same dictionary through
            // its indexer.
            CalculatedSpiegelVariante cv = _cs.GetCalculatedSpiegelVariante(Msp.CalcGroup, _dp.CalculatePosWise);
            foreach (Position pos in Positions)
            {
                if (
                    EinheitClass.IsSet(pos.Einheit) && cv.SpiegelPositionDictionary.ContainsKey(pos.PosIndex) &&
                    _cs.FilterDeviationFits(cv, pos, Bs, _dp)
                )
                {
                    newPositions.Add(pos);
                }
            }

            Positions = newPositions;
            // Marks the output as unstructured; InitPrintPositions passes this flag on to
            // ReportLeistungspositionen.
            Structure.Unstructured = true;
        }
        protected override PositionDataCollection InitPrintPositions()
        {
            // Builds the printed rows from the filtered positions with no gap list. The current
            // calc group is cast to Variantengruppe, which gives null for any other ICalcGroup.
            PositionDataCollection res = ReportDataCreator.ReportLeistungspositionen(Dc, Project, Ptt, Positions.ToList(), null, Msp.CalcGroup as Variantengruppe, _dp, Structure.Unstructured, Ae);
            if (res != null)
            {
                // Runs only when rows were produced; a null result is returned as it is.
                SetTableOfContentsPosTyp(res, _dp);
            }

            return res;
        }
        protected override SortedDictionary<int, MengeEinheitData> InitMengeEinheitData()
            => ReportDataCreator.ReportMengeEinheit(PositionsPrint, _dp);
        protected override void AfterInitPositions()
        {
            // The base step runs first, then the headers, then the cells. MpDevData is recreated
            // here so the cells start empty.
            base.AfterInitPositions();
            SetHeaderData(_dp);

            MpDevData = new SortedDictionary<int, List<MultiColumnData>>();
            SetPositionData(_cs, Bs, Msp.CalcGroup, _dp);
        }

        private void SetHeaderData(DruckParamsPositionSpiegelSonderauswertung dp)
        {
            // Each header is added under the same flag and in the same order as the matching cell
            // in SetPositionData.
            if (dp.PrintPositionDeviationRelative)
            {
                MpDevHeaderData.Add("%" + Resource.GetString("ColHeader_Abw", LanbeVio.Config.Datatypes.PrintEnums.PrintResourceLanguage.First));
            }

            if (dp.PrintPositionDeviationAbsolut)
            {
                MpDevHeaderData.Add(Resource.GetString("ColHeader_Abw", LanbeVio.Config.Datatypes.PrintEnums.PrintResourceLanguage.First));
            }

            if (dp.PrintPreisanteileRelative || dp.PrintPreisanteileAbsolut)
            {
                // Price components get columns only when the configuration has more than one. With
                // three components, the headers are the three Kennzeichen texts; any component
                // beyond the third gets an empty header.
                if ((int)Dc.Config.Preisanteile > 1)
                {
                    for (int i = 0; i < (int)Dc.Config.Preisanteile; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                MpDevHeaderData.Add(dp.Preisanteil1Kennzeichen);
                                break;
                            case 1:
                                MpDevHeaderData.Add(dp.Preisanteil2Kennzeichen);
                                break;
                            case 2:
                                MpDevHeaderData.Add(dp.Preisanteil3Kennzeichen);
                                break;
                            default:
                                MpDevHeaderData.Add("");
                                break;
                        }
                    }
                }
            }

            if (dp.PrintEinheitspreis)
            {
                MpDevHeaderData.Add(dp.EinheitspreisKennzeichen);
            }

            if (dp.PrintPositionspreisAbsolut)
            {
                MpDevHeaderData.Add(dp.PositionspreisKennzeichen);
            }
        }
        private void SetPositionData(CalculatedSpiegel cs, BieterSpiegel bs, ICalcGroup vg, DruckParamsPositionSpiegelSonderauswertung dp)
        {
            // Subtracted from the percentage so the column shows the deviation rather than the
            // ratio: a price at 112 % of the reference prints as 12%, one at 95 % as -5%.
            const int oneHundredPercent = 100;
            foreach (PositionData pd in PositionsPrint)
            {
                // Clears the Zz and Pv texts of every printed row for this report.
                pd.Zz = "";
                pd.Pv = "";

                // Direct indexer lookup; it relies on FilterPositions having dropped positions
                // that are missing from this dictionary.
                CalculatedSpiegelPosition csp = cs.GetCalculatedSpiegelVariante(vg, _dp.CalculatePosWise).SpiegelPositionDictionary[pd.PosIndex];
                // The bidder's discounted price for this position, shared by the price component,
                // unit price and position price columns.
                PreisClass pp = cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, _dp.CalculatePosWise);

                List<MultiColumnData> actualData = new();

                if (dp.PrintPositionDeviationRelative)
                {
                    actualData.Add(new MultiColumnData(LanbeVio.Logics.ConvertUtils.DecimalToString(
                        csp.GetPricePercentageOrNull(_dp.DeviationFilterReference, cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, _dp.CalculatePosWise).Gesamtpreis, cs.GetCalculatedSpiegelVariante(vg, _dp.CalculatePosWise).BestBieter, _dp.DeviationFilterReferenceBieterNumber, bs.BieterNumber) - oneHundredPercent, dp.NfpPreise)
                        + "%"));
                }

                if (dp.PrintPositionDeviationAbsolut)
                {
                    // The quantity factor is 1 when PrintPositionDeviationAbsolutEp is set, and
                    // the position quantity csp.Menge otherwise.
                    actualData.Add(new MultiColumnData(LanbeVio.Logics.ConvertUtils.DecimalToString(
                        csp.GetPriceDifferenceOrNull(_dp.DeviationFilterReference, cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, _dp.CalculatePosWise), cs.GetCalculatedSpiegelVariante(vg, _dp.CalculatePosWise).BestBieter, _dp.PrintPositionDeviationAbsolutEp ? 1 : csp.Menge, _dp.DeviationFilterReferenceBieterNumber, bs.BieterNumber)
                        , dp.NfpPreise)));
                }

                if (dp.PrintPreisanteileRelative || dp.PrintPreisanteileAbsolut)
                {
                    if ((int)Dc.Config.Preisanteile > 1)
                    {
                        for (int i = 0; i < (int)Dc.Config.Preisanteile; i++)
                        {
                            // One cell per price component. It holds the percentage text when
                            // relative printing is on, otherwise the absolute amount for quantity
                            // 1; if both flags are set, the relative form wins.
                            actualData.Add(dp.PrintPreisanteileRelative ? new MultiColumnData(pp.GetPreisanteilPercentageString(i + 1, dp)) : new MultiColumnData(pp.GetPreisanteilString(i + 1, dp, 1)));
                        }
                    }
                }

                if (dp.PrintEinheitspreis)
                {
                    // Factor 1 gives the unit price; the position price below uses factor
                    // csp.Menge instead.
                    actualData.Add(new MultiColumnData(pp.GetGesamtpreisString(dp, 1)));
                }

                if (dp.PrintPositionspreisAbsolut)
                {
                    actualData.Add(new MultiColumnData(pp.GetGesamtpreisString(dp, csp.Menge)));
                }

                // SortedDictionary.Add throws on a repeated key, so every printed position must
                // carry its own Id.
                MpDevData.Add(pd.Id, actualData);
            }
        }
    }
}
