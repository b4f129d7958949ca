/*
 * Gathers what the invoice position report needs: the calculated invoice and its original, the
 * keyed invoice and calculation dictionaries, sum layout, selected period, price basis,
 * closing-text path and header text blocks. Resources, sum layout and the Schlusstext path are
 * derived from the output type and the print parameters.
 */
using AVAAbrechnung.Logics.Calculation;
using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Config.Settings;
using System.Collections.Generic;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.ReportData;

public class PositionReportParamsAbre : PositionReportParams
{
    public CalculatedRechnung Cre;

    public CalculatedRechnung CreOriginal;

    public Dictionary<string, CalculatedRechnung> KtCreCol;

    public Rechnung Rechnung;

    public Dictionary<string, Rechnung> KtRechnungCol;

    public SumLayoutStructure Sp;

    public AuswertungsZeitraum SelectedAz;

    public AvaDateTime PreisbasisDate;

    public int Preisanteile;

    public string SchlusstextPath;

    public AvaResourceAbre Resource;

    public List<string> HeaderTextblockLeft;

    public List<string> HeaderTextblockRight;

    public PositionReportParamsAbre(DataControl dc, PrintOutputType ptt, PositionCollection positions, CalculatedLeistungsverzeichnisAbrechnung clv, CalculatedRechnung cre, CalculatedRechnung creOriginal, Dictionary<string, CalculatedRechnung> ktCreCol, Rechnung r, Dictionary<string, Rechnung> ktRechnungCol, AvaDateTime preisbasisDate, DruckParamsPositionAbrechnung dp, AvaError ae)
        : base(dc, ptt, dp, ae)
    {
        Resource = new AvaResourceAbre(ptt, dp, ae);
        // The sum layout sits on a number structure built from the given positions, with the
        // PrintOgUnited option passed through.
        Sp = new SumLayoutStructure(new PosNumberPrintStructure(positions, dp.PrintOgUnited), dp);
        Clv = clv;
        Cre = cre;
        CreOriginal = creOriginal;
        KtCreCol = ktCreCol;
#pragma warning disable CS0618
        Rechnung = r;
#pragma warning restore CS0618
        KtRechnungCol = ktRechnungCol;
        // The evaluation period is taken from the invoice's parent, so r is required.
        SelectedAz = r.Parent;
        // A value of 0 switches price shares off; otherwise the configured Preisanteile value is
        // used as an int.
        Preisanteile = (dp.PrintPreisanteile ? ((int)dc.Config.Preisanteile) : 0);
        PreisbasisDate = preisbasisDate;
        SchlusstextPath = RichTextDocumentHandler.GetSchlusstextPath(RichTextDocumentHandler.PrintOutputTypeToTarget(ptt));
        #pragma warning disable CS0618
        // A block whose print flag is off becomes an empty list instead of the stored text.
        HeaderTextblockLeft = r.HeaderTextblock.PrintTextblockLeft ? r.HeaderTextblock.HeaderTextblockLeft : new List<string>();
        HeaderTextblockRight = r.HeaderTextblock.PrintTextblockRight ? r.HeaderTextblock.HeaderTextblockRight : new List<string>();
        #pragma warning restore CS0618
    }
}
