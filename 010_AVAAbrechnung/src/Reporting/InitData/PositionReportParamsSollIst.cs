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
    /// <summary>
    /// All four start null despite the non-null type; the creator must set them before the report
    /// reads them.
    /// </summary>
    public List<ICalcGroup> Auftraege = null!;
    public PositionCollection Positionen = null!;
    public ProjectConfig Config = null!;
    public CalculatedSollIst Csi = null!;
}
