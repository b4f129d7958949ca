/*
 * Builds a variant protocol of the positions whose quantity in the current calc group differs from
 * their quantity in an original variant group. FilterPositions keeps only those positions.
 * AfterInitPositions prints them a second time against the original group, so each position has
 * current and original rows and quantity/unit data for comparison.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using System.Collections.Generic;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataVarProtokollChangedMenge : PositionReportDataLv
    {
        /// <summary>
        /// The variant group that the current quantities are compared against.
        /// </summary>
        private readonly Variantengruppe _originalVg;
        public SortedDictionary<int, MengeEinheitData> MengeEinheitOriginal;
        public PositionDataCollection PositionsPrintOriginal;
        private readonly DruckParamsPositionLvProtokoll _dp;

        public PositionReportDataVarProtokollChangedMenge(PositionReportParamsLv prp, Variantengruppe oVg)
            : base(prp)
        {
            _dp = Dp as DruckParamsPositionLvProtokoll;
            _originalVg = oVg;
        }

        public override void InitLayout()
        {
            Layout = new LayoutParamsPositionProtokoll(
                new PosNumberPrintStructure(Positions, _dp.PrintOgUnited), new PrintLayoutData(this, null, Positions, Config, _dp), _dp, Resource);
        }
        
        protected override void FilterPositions()
        {
            // With other print parameters nothing is filtered and all positions stay.
            if (Dp is not DruckParamsPositionLvProtokoll)
            {
                return;
            }

            PositionCollection newPositions = new();
            foreach (Position pos in Positions)
            {
                if (pos.IsPosInCalcGroup(Msp))
                {
                    decimal pp = pos.GetSum(Msp);
                    // The original sum uses the same Mro as the current selection, so only the
                    // variant group differs. For example, 12 now against 10 before keeps the
                    // position, while 10 against 10 drops it.
                    decimal op = pos.GetSum(new MengenSelectParams(_originalVg) { Mro = Msp.Mro });
                    if (pp != op)
                    {
                        newPositions.Add(pos);
                    }
                }
            }

            Positions = newPositions;
            Structure.Unstructured = true;
        }

        protected override void AfterInitPositions()
        {
            // Uses the same sorted positions and gap list as the current rows, so the original
            // rows line up with them; the base step is not called.
            List<Position> positions = SortPositionsLv();

            PositionsPrintOriginal = ReportDataCreator.ReportLeistungspositionen(Dc, Project, Ptt, positions, PositionsLuecken, _originalVg, _dp, Structure.Unstructured, Ae);
            MengeEinheitOriginal = ReportDataCreator.ReportMengeEinheit(PositionsPrintOriginal, _dp);
        }
    }
}
