using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Parser;
using static LanbeVio.Config.Datatypes.PrintEnums;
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

        /// <summary>
        /// A price comparison has no single LV calculation, so the base gets none. The rich-text
        /// server and its parse parameters render the bidders' comments in the comparison's
        /// long-text format.
        /// </summary>
        public PositionReportParamsLvSpiegel(DataControl dc, LvProjectData project, CalculatedSpiegel cs, Variantengruppe vg, PrintOutputType ptt, DruckParamsPosition dp, AvaError ae)
            : base(dc, project, vg, ptt, dp, ae, null)
        {
            Cs = cs;
            reds = new RichEditDocumentServer();
            pp = new ParseParamsDevX(dp, dp.FLangtext, new IRefItem("Spiegel"), ae);
        }

    }
}
