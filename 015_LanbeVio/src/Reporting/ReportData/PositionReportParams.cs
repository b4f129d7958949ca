/*
 * Holds the shared inputs for a position report: data control, output type,
 * CalculatedLeistungsverzeichnis, a copy of the print parameters, error object, header/footer info
 * and resources. Each derived parameter class runs its protected constructor. That constructor
 * picks the header/footer source and print date from the runtime type of the print parameters.
 */
using LanbeVio.Config;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics.Calculations;

namespace LanbeVio.Reporting.ReportData;

public class PositionReportParams
{
    public DataControl Dc;
    public PrintOutputType Ptt;
    public CalculatedLeistungsverzeichnis Clv;
    public DruckParamsPosition Dp;
    public HeaderFooterInfo HeaderInfo;
    public AvaResource Resource;
    public AvaError Ae;
    
    protected PositionReportParams(DataControl dc, PrintOutputType ptt, DruckParamsPosition dp, AvaError ae, 
        CalculatedLeistungsverzeichnis clv = null)
    {
        Dc = dc;
        Ptt = ptt;
        Clv = clv;
        // Dp holds the result of dp.Copy() cast back to DruckParamsPosition. The type checks below
        // and the resource still use the passed dp.
        Dp = (DruckParamsPosition)dp.Copy();
        // The branches are tried in order, so a dp that matches several types takes the first one.
        // Every branch except DruckParamsPositionKmA dates the header with
        // dc.Project.Kenndaten.BearbeitungsstandDate.
        if (dp is DruckParamsPositionSpiegel spiegel)
        {
            HeaderInfo = new HeaderFooterInfo(spiegel.HeaderFooter){PrintDate = dc.Project.Kenndaten.BearbeitungsstandDate};
        }
        else if (dp is DruckParamsPositionLv lv)
        {
            // DruckParamsPositionLvProtokoll, DruckParamsPositionLvBieterLueckenVergleich and
            // Stichwortliste output use the header/footer from dc.Config instead of the one on lv.
            if (lv is DruckParamsPositionLvProtokoll || lv is DruckParamsPositionLvBieterLueckenVergleich || ptt == PrintOutputType.Stichwortliste)
            {
                HeaderInfo = new HeaderFooterInfo(dc.Config.HeaderFooter){PrintDate = dc.Project.Kenndaten.BearbeitungsstandDate};
            }
            else
            {
                HeaderInfo = new HeaderFooterInfo(lv.HeaderFooter){PrintDate = dc.Project.Kenndaten.BearbeitungsstandDate};
            }
        }
        else if (dp is DruckParamsPositionKmA akmPos)
        {
            // The print date here comes from dc.AbreData.Kenndaten.AuftragsKenndaten rather than
            // from dc.Project.
            HeaderInfo = new HeaderFooterInfo(akmPos.HeaderFooter) {PrintDate = dc.AbreData.Kenndaten.AuftragsKenndaten.BearbeitungsstandDate};
        }
        else
        {
            HeaderInfo = new HeaderFooterInfo(dc.Config.HeaderFooter){PrintDate = dc.Project.Kenndaten.BearbeitungsstandDate};
        }
        Resource = new AvaResource(ptt, dp, ae);
        Ae = ae;
    }
}
