/*
 * Supplies the data for the Kma position report. Rows are built by ReportDataCreatorExt.ReportKma
 * from ir.KmData, and the quantity/unit entries are built from those rows. The layout is built
 * from the full ir.Positions. Once the rows exist, AfterInitPositions keeps sum lines, position
 * lines or both, depending on the two print flags.
 */
using AVAAbrechnung.KostenMengen;
using AVAAbrechnung.Reporting.DataTypes;
using AVAAbrechnung.Reporting.InitData;
using AVAAbrechnung.Reporting.Layout;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Logics;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;

namespace AVAAbrechnung.Reporting.ReportData;

public class PositionReportDataKma(PositionReportParamsKma ir) : PositionReportData(ir)
{
    /// <summary>
    /// Taken unchanged from the parameters and may be null.
    /// </summary>
    public KmaSettings? Ks = ir.Ks;
    /// <summary>
    /// The cast throws InvalidCastException unless the parameters carry a DruckParamsPositionKmA,
    /// so this report cannot run with other print parameters.
    /// </summary>
    private readonly DruckParamsPositionKmA _dp = (DruckParamsPositionKmA)ir.Dp;
    // The grand total the report footer prints, in the price format of the rows.
    public string? Gesamtpreis { get; set; } = ConvertUtils.DecimalToString(ir.KmData.GetGesamtpreis(), ir.Dp.NfpPreise, 2);

    protected override SortedDictionary<int, MengeEinheitData> InitMengeEinheitData()
    {
        // Quantity/unit entries are derived from the current PositionsPrint rows, not from
        // ir.Positions.
        return ReportDataCreatorExt.ReportMengeEinheit(PositionsPrint, ir.Dp);
    }

    public override void InitLayout()
    {
        var posNumberPrintStructure = new PosNumberPrintStructure(ir.Positions, false);
        var positionsInit = new PrintLayoutData(ir.Positions, ir.AkzIndexes, ir.MaxPreis);

        // The layout is built from the complete ir.Positions list, so it does not shrink when
        // AfterInitPositions filters the printed rows.
        Layout = new LayoutParamsPositionKma(posNumberPrintStructure, positionsInit, _dp, Resource);
    }

    protected override PositionDataCollection InitPrintPositions()
    {
        // The printed rows come from ir.KmData rather than from the base position list.
        return ReportDataCreatorExt.ReportKma(Dc, ir.KmData, _dp, Ae);
    }

    protected override void AfterInitPositions()
    {
        // With both flags set every row is printed, so the list from InitPrintPositions stays as
        // it is.
        if (_dp.PrintSummen && _dp.PrintPositionen)
        {
            return;
        }

        // Rows that are not PositionDataKma are dropped here. If neither flag is set, the result
        // is empty. Example: PrintPositionen true and PrintSummen false keeps only rows whose
        // IsSumLine is false.
        var positions = new PositionDataCollection();

        foreach (var pos in PositionsPrint)
        {
            if (pos is not PositionDataKma posKma)
            {
                continue;
            }

            if (_dp.PrintPositionen && !posKma.IsSumLine)
            {
                positions.Add(pos);
            }
            else if (_dp.PrintSummen && posKma.IsSumLine)
            {
                positions.Add(pos);
            }
        }

        PositionsPrint = positions;
    }
}
