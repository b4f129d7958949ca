using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting.ReportData;
using Baukoordination.DataTypes;
using System.Collections.Generic;

namespace Baukoordination.Reporting
{
    /// <summary>
    /// Overloaded ReportParameters Class to use with LanbeVio PositionReport
    /// </summary>
    public class PositionReportParamsSiGe : PositionReportParams
    {
        /// <summary>
        /// SiGe data object
        /// </summary>
        public SiGeClass SiGe;
        /// <summary>
        /// List of SiGeItemProjekt
        /// </summary>
        public List<SiGeItemProjekt> SiGePositions;
        /// <summary>
        /// SiGe print parameters
        /// </summary>
        public DruckParamsPositionSiGe Dp;

        /// <summary>
        /// Overload constructor for reports without Leistungsverzeichnis Positions
        /// </summary>
        /// <param name="dc">Datacontrol</param>
        /// <param name="siGePositions">List of all SiGePositions</param>
        /// <param name="dp">Print Parameters</param>
        /// <param name="ae">Avaerror</param>
        public PositionReportParamsSiGe(
            DataControl dc,
            List<SiGeItemProjekt> siGePositions,
            DruckParamsPositionSiGe dp,
            AvaError ae) :
            base(dc, LanbeVio.Config.Datatypes.PrintEnums.PrintOutputType.SiGeMassnahmenplan, dp, ae, null)
        {
            Dp = dp;
            // dc.SiGe must hold a SiGeClass instance; any other type throws InvalidCastException
            // here.
            SiGe = (SiGeClass)dc.SiGe;
            SiGePositions = siGePositions;

            // The print date is the project's processing-status date instead of the current date,
            // so reprints keep the same date.
            HeaderInfo = new HeaderFooterInfo(dc.Config.HeaderFooter) { PrintDate = ((SiGeClass)dc.SiGe).Kenndaten.BearbeitungsstandDate };
        }
    }

}
