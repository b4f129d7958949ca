/*
 * Carries the data a Soll-Ist comparison report reads. The constructor takes the orders and the LV
 * positions from a CalculatedSollIst, and the project config from the DataControl. The base
 * receives the same LV with the SollIstVergleich output type.
 */
using System.Collections.Generic;
using AVAAbrechnung.Logics.Calculation;
using LanbeVio.Config;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting.ReportData;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.Reporting.InitData;

/// <summary>
/// PositionReportParams für Soll-Ist-Vergleich
/// </summary>
public class PositionReportParamsSollIst : PositionReportParams
{
    public List<ICalcGroup> Auftraege;
    public PositionCollection Positionen;
    public ProjectConfig Config;
    public CalculatedSollIst Csi;

    /// <summary>
    /// The printed positions are those of the calculated comparison's LV.
    /// </summary>
    public PositionReportParamsSollIst(LanbeVio.DataControl dc, LanbeVio.Config.Output.DruckParamsPositionSollIst dp, LanbeVio.DataTypes.Error.AvaError ae, CalculatedSollIst csi)
        : base(dc, LanbeVio.Config.Datatypes.PrintEnums.PrintOutputType.SollIstVergleich, dp, ae, csi.Clv)
    {
        Csi = csi;
        Auftraege = csi.Auftraege!;
        // Taken from the same Clv given to the base, so the positions belong to the printed LV.
        Positionen = csi.Clv!.Positions;
        Config = dc.Config;
    }
}
