/*
 * Report data for a list of position texts passed in through the parameters rather than taken from
 * an LV. Its Leistungsbuecher are derived from those positions. The print rows are rendered from
 * them in the order given, with or without group structure depending on Structure.Unstructured.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataPos : PositionReportData
    {
        #region Eigenschaften

        public PositionstextCollection Positions;

        #endregion

        #region Felder

        private readonly DruckParamsPosition _dp;

        #endregion

        #region Konstruktoren

        public PositionReportDataPos(PositionReportParamsPos prp) : base(prp)
        {
            _dp = (DruckParamsPosition) Dp;

            Positions = prp.Positions;
        }

        #endregion

        #region Methoden

        protected override List<Leistungsbuch> InitLbs()
        {
            // Positions without a Leistungsbuch are ignored, and each Leistungsbuch appears only
            // once.
            return Positions.Where(pos => pos.Leistungsbuch != null).Select(pos => pos.Leistungsbuch).Distinct().ToList();
        }

        protected override PositionDataCollection InitPrintPositions()
        {
            PositionDataCollection positionstextData = ReportDataCreator.ReportPositionstexte(Dc, Ptt,
                Positions.ToList(), _dp, Structure.Unstructured, Ae);
            SetTableOfContentsPosTyp(positionstextData, _dp);
            return positionstextData;
        }

        #endregion
    }
}
