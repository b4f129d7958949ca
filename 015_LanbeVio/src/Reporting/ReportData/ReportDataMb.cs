/*
 * Header data for a Mengenberechnung or Ausmassblatt protocol report. A constructor stores the
 * MblDataCollection, its title and its formatted maximum price. InitLayout later builds the
 * protocol layout from that data.
 */
using LanbeVio.Config;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;

namespace LanbeVio.Reporting.ReportData;

public class ReportDataMb : HeaderData
{
    /// <summary>
    /// The output type follows dp's runtime type: DruckParamsAusmassblatt gives Ausmassblatt, and
    /// any other DruckParamsMbProtocol gives Mengenberechnung.
    /// </summary>
    public ReportDataMb(DataControl dc, MblDataCollection data, ProjectConfig projectConfig, DruckParamsMbProtocol dp, AvaError ae)
        : base(dc,(dp is DruckParamsAusmassblatt) ? PrintOutputType.Ausmassblatt : PrintOutputType.Mengenberechnung, projectConfig, dp, ae)
    {
        _dp = dp;
        Data = data;
        MbTitle = data.MbTitle;
        // data.MaxPreis is formatted with the price number format from dp.NfpPreise.
        Gesamtpreis = ConvertUtils.DecimalToString(data.MaxPreis, dp.NfpPreise);
    }

    /// <summary>
    /// Reuses header data built elsewhere instead of creating it from a DataControl.
    /// </summary>
    public ReportDataMb(HeaderData hd, MblDataCollection data, DruckParamsMbProtocol dp)
        : base(hd)
    {
        _dp = dp;
        Data = data;
        MbTitle = data.MbTitle;
        Gesamtpreis = ConvertUtils.DecimalToString(data.MaxPreis, dp.NfpPreise);
    }
    public string MbTitle { get; set; }
    public string Gesamtpreis { get; set; }
    public DruckParamsMbProtocol DpProto => _dp;

    private readonly DruckParamsMbProtocol _dp;
    public readonly MblDataCollection Data;
    /// <summary>
    /// Must be set before InitLayout, because it is only read there to swap the horizontal margins.
    /// </summary>
    public bool SwitchMargins = false;

    public override void InitLayout()
    {
        PrintLayoutData printLayoutData = new PrintLayoutData(this.Data);
        Layout = new LayoutParamsMbProtokoll(printLayoutData, _dp, this.Resource);
        if (SwitchMargins)
        {
            Layout.SwitchHorizontalMargins();
        }
    }
}
