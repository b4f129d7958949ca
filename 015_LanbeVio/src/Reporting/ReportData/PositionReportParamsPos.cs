/*
 * A parameter object for a position text report: it hands data control, output type, print
 * parameters and error handler to the base and keeps the position text collection.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;


namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportParamsPos : PositionReportParams
    {
        public PositionstextCollection Positions;
        public PositionReportParamsPos(DataControl dc, PositionstextCollection positions, PrintOutputType ptt, DruckParamsPosition dp, AvaError ae)
            : base(dc, ptt, dp, ae)
        {
            Positions = positions;
        }
    }
}
