/*
 * Holds the layout for the Stammdaten position report: the base position layout plus a quantity
 * and unit sub-layout measured with the Stichwort font, two print flags copied from the parameters
 * and a fixed Stichwort-to-quantity spacing. The parameterless constructor leaves every field at
 * its default.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout
{
    [Serializable]
    public class LayoutParamsPositionStammdaten : LayoutParamsPosition
    {
        public LayoutParamsMengeEinheit MengeEinheit;
        public int SpacingStichwortMenge;
        public int LengthMengePreis;
        public bool PrintLbVertragsbestimmungen;   // striLBvertrag
        public bool PrintOverview;                 // striStichwortuebersicht

        public LayoutParamsPositionStammdaten()
        { }

        public LayoutParamsPositionStammdaten(PosNumberPrintStructure pnpStructure, PrintLayoutData pld,
                   DruckParamsPositionStammdaten dp,
                   AvaResource resource) : base(pnpStructure, pld, dp, resource)
        {
            MengeEinheit = new LayoutParamsMengeEinheit(pld, dp, dp.FStichwort, resource);
            // The width is copied once here, so a later change to MengeEinheit.PageWidth does not
            // reach LengthMengePreis.
            LengthMengePreis = MengeEinheit.PageWidth;
            PrintLbVertragsbestimmungen = dp.PrintLbVertragsbestimmungen; // KE # 441
            PrintOverview = dp.PrintOverview; // #300
            SpacingStichwortMenge = 10; // in Points (= 1/72 Inch),  nicht in mm wie sonst... #435
        }
    }
}
