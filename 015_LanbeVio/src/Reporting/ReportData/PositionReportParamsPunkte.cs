/*
 * Parameters for the PunkteBewertung report. The output type is fixed and no
 * CalculatedLeistungsverzeichnis is passed. It stores the criteria mode and the Eignungs- and
 * Zuschlagskriterien from dc.Project.Vergabe, and calls GetZuschlagskriterienSum on the
 * CalculatedSpiegel for the active bidders.
 */
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics.Calculations;

namespace LanbeVio.Reporting.ReportData;
#pragma warning disable CS0108
public class PositionReportParamsPunkte : PositionReportParams
{
    /// <summary>
    /// Hides the base Dp with the concrete type, with CS0108 suppressed for this. This field gets
    /// the passed dp itself, while base.Dp holds the copy.
    /// </summary>
    public DruckParamsPositionPunkteBewertung Dp;
    public PunkteKriterienMode KriterienMode;
    public KriteriumCollection Eignungskriterien;
    public KriteriumCollection Zuschlagskriterien;


    public PositionReportParamsPunkte(DataControl dc, CalculatedSpiegel cs, PunkteKriterienMode punkteMode, Variantengruppe vg, 
                                      DruckParamsPositionPunkteBewertung dp, AvaError ae)
            : base(dc, PrintOutputType.PunkteBewertung, dp, ae)
    {
        Dp = dp;
        KriterienMode = punkteMode;
        Eignungskriterien = dc.Project.Vergabe.Eignungskriterien;
        Zuschlagskriterien = dc.Project.Vergabe.Zuschlagskriterien;

        // Virtual bidders are filtered out, and each remaining active bidder is passed together
        // with vg.
        foreach (BieterSpiegel bapsd in cs.GetListOfActiveBieter().Where(bs => bs.IsVirtualBieter is false))
        {
            cs.GetZuschlagskriterienSum(bapsd, vg);
        }
    }
}
#pragma warning restore CS0108
