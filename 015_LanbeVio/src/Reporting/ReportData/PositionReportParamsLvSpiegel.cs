using LanbeVio.AvaText.DevX;
using LanbeVio.Logics.Calculations;
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit;

namespace LanbeVio.Reporting.ReportData
{
    /// <summary>
    /// Klasse PositionReportParamsLvSpiegel
    /// </summary>
    public class PositionReportParamsLvSpiegel : PositionReportParamsLv
    {
        /// <summary>
        /// Berechnung Spiegel, sofern dies angefordert wird.
        /// </summary>
        public CalculatedSpiegel Cs;

        // Zusatzdaten - Richtext-Kopfzeilen für Info-Seite im Lv-Spiegel
        /// <summary>
        /// RichText im Kopf Lv-Spiegel
        /// </summary>
        public RichEditDocumentServer reds;
        /// <summary>
        /// Parameter für den Rich-Texteditor beim Lv-Spiegel
        /// </summary>
        public ParseParamsDevX pp;

    }
}
