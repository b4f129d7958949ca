/*
 * Report parameters for the cost-and-quantity evaluation. They store the settings and the items,
 * and derive the positions, the Akz indexes and the total price from the item collection.
 */
using AVAAbrechnung.KostenMengen;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Reporting.ReportData;
using System.Collections.Generic;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.ReportData;

public class PositionReportParamsKma : PositionReportParams
{
    public KmaSettings Ks;

    public KmDataCollection KmData;
    
    public PositionCollection Positions;

    public List<string> AkzIndexes;

    public decimal MaxPreis;

    public PositionReportParamsKma(DataControl dc, KmDataCollection kmData, KmaSettings ks, PrintOutputType ptt, DruckParamsPositionKmA dp, AvaError ae)
        : base(dc, ptt, dp, ae)
    {
        Ks = ks;
        KmData = kmData;
        Positions = kmData.GetPositions();
        AkzIndexes = kmData.GetAkzList();
        // MaxPreis takes the collection's total from GetGesamtpreis.
        MaxPreis = kmData.GetGesamtpreis();
    }
}
