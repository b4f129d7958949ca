using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Reporting.ReportData
{
    /// <summary>
    /// Klasse PositionReportParamsLvKosten
    /// </summary>
    public class PositionReportParamsLvKosten : PositionReportParamsLv
    {
        /// <summary>
        /// Berechnung der Kostenschätzung, sofern dies angefordert wird.
        /// </summary>
        public CalculatedKostenschaetzung Cks;

        /// <summary>
        /// An estimate has no LV calculation, so the base gets none.
        /// </summary>
        public PositionReportParamsLvKosten(DataControl dc, LvProjectData project, CalculatedKostenschaetzung cks, Variantengruppe vg, PrintOutputType ptt, DruckParamsPosition dp, AvaError ae)
            : base(dc, project, vg, ptt, dp, ae, null)
        {
            Cks = cks;
        }
    }
}
