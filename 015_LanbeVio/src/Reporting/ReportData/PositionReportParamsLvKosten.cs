using LanbeVio.Logics.Calculations;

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
    }
}
