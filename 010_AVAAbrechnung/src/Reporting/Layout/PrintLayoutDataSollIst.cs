/*
 * Layout data for the Soll/Ist report. It keeps the calculated comparison, runs the base
 * configuration and position setup, then records whether any given position has an estimated
 * Sollmenge.
 */
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Calculation;
using LanbeVio.Config;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Reporting.Layout;

namespace AVAAbrechnung.Reporting.Layout;

public class PrintLayoutDataSollIst : PrintLayoutData
{
    public CalculatedSollIst Csi;

    public bool SollMengeEstimatedExists;

    public PrintLayoutDataSollIst(CalculatedSollIst csi, ProjectConfig prjConfig, PositionCollection positions)
    {
        Csi = csi;
        InitConfig(prjConfig);
        InitPositions(positions);
        SollMengeEstimatedExists = LogicAbreProject.EstimatedSollmengeExists(positions);
    }
}
