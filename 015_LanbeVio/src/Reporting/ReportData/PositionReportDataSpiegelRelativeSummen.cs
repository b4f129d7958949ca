/*
 * Builds a bidder comparison of relative sums over the summary groups rather than a position list.
 * The constructor forces the Sonderauswertung parameter type and turns off mean/min/max and the
 * deviation outputs. InitLayout sizes the layout for the active bidders and caps the bidder rows
 * per page. FilterPositions only removes groups without quantities. AfterInitPositions then builds
 * the bidder header names, the summary, one statistics entry for the whole summary and one per
 * member, the end summary header, and finally the row background colours.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataSpiegelRelativeSummen : PositionReportDataSpiegel
    {
        private readonly DruckParamsPositionSpiegelSonderauswertung _dp;

        public ZusammenstellungHeaderData Zusammenstellung;
        public int MaxLevel;

        public PositionReportDataSpiegelRelativeSummen(PositionReportParamsLvSpiegel prp, System.Drawing.Size bieterCellSize, int bieterCount, int offset = 0)
            : base(prp, bieterCellSize, bieterCount, offset)
        {
            // A direct cast, unlike the sibling reports: parameters of another type raise an
            // exception here instead of being skipped.
            _dp = (DruckParamsPositionSpiegelSonderauswertung)Dp;
            _dp.PrintMittelMinMax = false;
            _dp.PrintPositionDeviationAbsolut = _dp.PrintPositionDeviationRelative = _dp.PrintPositionspreisGraphical = false;

            SpiegelStatsGroupData = new Dictionary<int, SpiegelGroupStatsData>();
            HeaderBieterMultiData = new List<string>();
            MaxLevel = 5;
        }

        public override void InitLayout()
        {
            // SkontoExists becomes true as soon as any bidder in the comparison has cash discount
            // data.
            PrintLayoutData pld = new(Project, Config, Cs.Positions, Cs.GetMaxPreisReportValue())
            {
                SkontoExists = Project.Spiegel.BieterDictionary.Any(b => b.Value.SkontoData.IsExisting)
            };
            // The layout is sized for the number of active bidders that GetListOfActiveBieter
            // returns for the current variant group, bidder count, offset and sort order.
            Layout =
                new LayoutParamsPositionSpiegel(new LanbeVio.Reporting.Logics.PosNumberPrintStructure(Positions, _dp.PrintOgUnited), pld, _dp, Cs.GetListOfActiveBieter(Project.CurrentVariantengruppe, BieterCount, Offset, _dp.CalculatePosWise, _dp.BieterSortOrder).Count, Resource);

            MaxBieterCount = LayoutParamsPositionSpiegel.GetMaxBieterRowCount(Positions, pld, _dp, Resource);
            // A non-positive row count means the settings leave no room for a bidder row. A
            // warning is raised and the count is forced to 1, so printing still proceeds.
            if (MaxBieterCount <= 0)
            {
                Ae.OnError("Drucklayout Relative Summen", LanbeVio.DataTypes.Error.ErrorType.Warning, "Die aktuellen Einstellungen erlauben kein sauberes Layout");
                MaxBieterCount = 1;
            }
        }

        protected override void FilterPositions()
        {
            // Removes only groups without quantities, passing PrintUnusedPositions on; the base
            // filter is not called.
            Positions = Positions.RemoveNoMengenGroupsFromPosCollection(Msp, _dp.PrintUnusedPositions);
        }

        protected override void AfterInitPositions()
        {
            HeaderBieterMultiData = SetBieterHeaderData(Cs, Msp.CalcGroup, BieterCount, Offset);
                
            Zusammenstellung = new ZusammenstellungHeaderData(-1, GetZusammenstellungPositionenFromPrintPositionen(true), 7, this, _dp);
            // Statistics for the whole summary are stored under key -1 with a fresh PositionData.
            // Members with PosId -1 are skipped, so that key is never added twice, which
            // Dictionary.Add would reject.
            PositionData stats = new PositionData(Resource);
            SpiegelStatsGroupData.Add(-1, new SpiegelGroupStatsData(stats, Cs, Msp.CalcGroup, _dp, Resource));
            foreach (ZusammenstellungMemberData zusammenstellungMemberData in Zusammenstellung.MemberData)
            {
                if (zusammenstellungMemberData.PosId != -1)
                {
                    // Each other member's statistics come from its printed row, so every member
                    // PosId must exist in PositionsPrint.
                    SpiegelStatsGroupData.Add(zusammenstellungMemberData.PosId,
                        new SpiegelGroupStatsData(PositionsPrint[zusammenstellungMemberData.PosId], Cs, Msp.CalcGroup, _dp, Resource));
                }
            }

            // Builds the end summary header from the tax configuration, using the same bidder
            // count and offset as the header names.
            Zusammenstellung.InitEndZusammenstellungHeader(Dc.Config.Taxes, Cs, Msp.CalcGroup, _dp, Resource, BieterCount, Offset);

            foreach (ZusammenstellungMemberData zusammenstellungMemberData in Zusammenstellung.MemberData)
            {
                if (zusammenstellungMemberData.PosId != -1)
                {
                    // Every member row and all of its price cells get the background colour of its
                    // position, so the colour covers the whole row.
                    System.Drawing.Color posBgColor = ZusammenstellungMemberData.GetBgColor(GetZusammenstellungPositionenFromPrintPositionen(true)[zusammenstellungMemberData.PosId], _dp);

                    foreach (MultiColumnData multiColumnData in zusammenstellungMemberData.PreisMulti)
                    {
                        multiColumnData.BgColor = posBgColor;
                    }

                    zusammenstellungMemberData.BackColor = posBgColor;
                }
            }
        }

        private List<string> SetBieterHeaderData(LanbeVio.Logics.Calculations.CalculatedSpiegel cs, LanbeVio.Logics.Calculations.CalcEnums.ICalcGroup cg, int bieterCount, int offset = 0)
        {
            List<string> res = new();

            // Names follow the order of GetListOfActiveBieter for the given calc group, count and
            // offset, and for _dp.BieterSortOrder.
            foreach (LanbeVio.DataTypes.Project.Spiegel.BieterSpiegel bs in cs.GetListOfActiveBieter(cg, bieterCount, offset, _dp.CalculatePosWise, _dp.BieterSortOrder))
            {
                res.Add(bs.Name);
            }

            return res;
        }
    }
}
