using LanbeVio.Reporting.Layout;

namespace LanbeVio.Reporting
{
    /// <summary>
    /// Interface zum dynamischen Erstellen von Berichten
    /// </summary>
    public interface IReportGenerate
    {
        /// <summary>
        /// Generieren des Berichtes
        /// </summary>
        /// <returns>ReportSingle</returns>
        LanbeVio.Reporting.MainReports.ReportSingle Generate();

        /// <summary>
        /// Layout des Berichtes
        /// </summary>
        LayoutParams Layout { get; }

        /// <summary>
        /// Unlike Generate, this returns nothing, so any result stays inside the implementation.
        /// </summary>
        void GenerateReport();
    }
}
