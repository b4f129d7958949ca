/*
 * Holds the layout settings for protocol prints of positions. It copies the gap and evaluation
 * flags from the print parameters and builds a quantity/unit sub-layout. MengeEinheitPageWidth is
 * that sub-layout's width plus the horizontal spacing. The fonts for gap text and titles are taken
 * from the parameters.
 */
using System.Drawing;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout;

[Serializable]
public class LayoutParamsPositionProtokoll : LayoutParamsPosition {
    public bool PrintAusschreiberluecken;
    public bool PrintBieterluecken;
    public bool PrintRechenwertAuswertung;
    public bool PrintProtokollWesentlich;
    public bool PrintProtokollGarantie;
    public bool PrintProtokollRegie;
    /// <summary>
    /// Recomputed on every access from the title font, so it depends on FontInfoTitel having been
    /// assigned in the constructor.
    /// </summary>
    public int  HeightTitel => PrintUtils.GetStringHeight(FontInfoTitel.Font);

    public readonly LayoutParamsMengeEinheit MengeEinheit;

    public PrintFormatObject FontInfoLueckentext;
    public PrintFormatObject FontInfoTitel;

    public int MengeEinheitPageWidth;

    public LayoutParamsPositionProtokoll(PosNumberPrintStructure pnpStructure, PrintLayoutData pld, DruckParamsPositionLvProtokoll dp, AvaResource resource) : base(pnpStructure, pld, dp, resource) {
        PrintAusschreiberluecken = dp.PrintAusschreiberluecken;
        PrintBieterluecken       = dp.PrintBieterluecken;
        PrintRechenwertAuswertung = dp.PrintRechenwertAuswertung;
        PrintProtokollWesentlich = dp.PrintProtokollWesentlich;
        PrintProtokollGarantie = dp.PrintProtokollGarantie;
        PrintProtokollRegie = dp.PrintProtokollRegie;
        MengeEinheit           = new LayoutParamsMengeEinheit(pld, dp, null, resource);
        MengeEinheitPageWidth  = MengeEinheit.PageWidth + SpacingX;

        FontInfoLueckentext = dp.FLueckentext;
        FontInfoTitel       = dp.FTitel;
    }
}
