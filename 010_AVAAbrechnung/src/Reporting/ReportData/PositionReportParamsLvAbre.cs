using AVAAbrechnung.Logics.Calculation;
using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting.ReportData;
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.ReportData;

public class PositionReportParamsLvAbre : PositionReportParamsLv
{
    public AbreProjectData AbreData;
    public List<ICalcGroup> AuftragList;

    public PositionReportParamsLvAbre(DataControl dc, AbreProjectData abreData, List<ICalcGroup> auftragList, PrintOutputType ptt, DruckParamsPosition dp, AvaError ae, CalculatedLeistungsverzeichnisAbrechnung clv, HeaderFooterInfo headerFooter = null)
        : base(dc, ptt, dp, ae, clv)
    {
        AbreData = abreData;
        AuftragList = auftragList;
        Translations = null;
        Taxes = dc.Config.Taxes;
        Preisanteile = (int)dc.Config.Preisanteile;
        CurrentVg = null;
        Mro = dc.Config.Mro;
        SchlusstextPath = RichTextDocumentHandler.GetSchlusstextPath(RichTextDocumentHandler.PrintOutputTypeToTarget(ptt));
        AuswertungsKennZeichenList = abreData.AkzCol;
        PreisbasisDate = new AvaDateTime(abreData.Kenndaten.PreisbasisDate);
        AngebotsfristDate = new AvaDateTime();
        if (headerFooter != null)
        {
            // The copy takes every header setting from headerFooter but keeps the PrintDate
            // already in HeaderInfo, because the initializer reads the old value before the field
            // is replaced.
            HeaderInfo = new HeaderFooterInfo(headerFooter)
            {
                PrintDate = HeaderInfo.PrintDate
            };
        }
        if (HeaderInfo.AutoFillHeader2)
        {
            // Header2 (= Kopfzeile2): Konditionelle Auffüllung aktiv -> alle verfügbaren Projektdaten dort hineinschreiben (Auftragnehmer, Auftrag)
            List<string> headerItems = [];
            PrintResourceLanguage resourceLanguage = dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First;
            // A missing or empty contractor firm adds no entry.
            if (abreData.Kenndaten.AuftragnehmerFirma?.IsEmpty() == false)
            {
                headerItems.Add($"{Resource.GetString("Heading_Auftragnehmer", resourceLanguage)}: {abreData.Kenndaten.AuftragnehmerFirma.Name}");
            }
            // Orders are listed only for LvAuftrag output with a non-empty order list.
            if (ptt == PrintOutputType.LvAuftrag && auftragList != null && auftragList.Count > 0)
            {
                // Null orders and null designations show as Hauptauftrag, and duplicates are
                // dropped: [null, A, A] gives "Hauptauftrag, A".
                IEnumerable<string> bezeichnungList = auftragList.Select(auftrag => auftrag?.GetBezeichnung() ?? "Hauptauftrag").Distinct();
                headerItems.Add($"{Resource.GetString("Heading_Auftrag", resourceLanguage)}: {string.Join(", ", bezeichnungList)}");
            }
            // With no entries, Kopfzeile2 becomes an empty string.
            HeaderInfo.Kopfzeile2 = string.Join(" | ", headerItems);
        }
    }
}
