/*
 * Builds a variant protocol of positions switched on or off between the current calc group
 * selection and a list of original groups. The constructor flag chooses the direction, and
 * FilterPositions applies it and marks the output unstructured. The empty AfterInitPositions
 * replaces the base step.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using System.Collections.Generic;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataVarProtokollOnOff : PositionReportDataLv
    {
        private readonly DruckParamsPositionLvProtokoll _dp;
        private readonly List<ICalcGroup> _originalVg;
        /// <summary>
        /// True lists positions that left the variant; false lists positions that entered it.
        /// </summary>
        private readonly bool _notUsedInVar;

        public PositionReportDataVarProtokollOnOff(PositionReportParamsLv prp, bool notUsedInVar, List<ICalcGroup> oVg)
            : base(prp)
        {
            _originalVg = oVg;
            _notUsedInVar = notUsedInVar;
            _dp = Dp as DruckParamsPositionLvProtokoll;
        }

        public override void InitLayout()
        {
            Layout = new LayoutParamsPositionProtokoll(
                new PosNumberPrintStructure(Positions, _dp.PrintOgUnited), new PrintLayoutData(this, null, Positions, Config, Dp), _dp, Resource);
        }

        protected override void FilterPositions()
        {
            // Without protocol print parameters nothing is filtered.
            if (_dp is null)
            {
                return;
            }

            PositionCollection newPositions = new();
            foreach (Position pos in Positions)
            {
                // Switched off: in the original groups but not in the current selection. The else
                // branch is the reverse, in the current selection but not in the original groups.
                if (_notUsedInVar && pos.IsPosInCalcGroup(_originalVg) && !pos.IsPosInCalcGroup(Msp))
                {
                    newPositions.Add(pos);
                }
                else if (!_notUsedInVar && pos.IsPosInCalcGroup(Msp) && !pos.IsPosInCalcGroup(_originalVg))
                {
                    newPositions.Add(pos);
                }
            }

            Positions = newPositions;
            Structure.Unstructured = true;
        }

        /// <summary>
        /// An empty override, so the base implementation does not run for this report.
        /// </summary>
        protected override void AfterInitPositions()
        {
        }
    }
}
