/*
 * Invoice calculation for cost control that uses replacement unit prices and adds a forecast step
 * after the actual quantities are set. The replacement prices are fixed at construction and may be
 * null, in which case the base unit price lookup is always used.
 */
#region Using directives
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Config;
using System.Linq;
using static LanbeVio.Logics.Calculations.CalcEnums;
#endregion

namespace AVAAbrechnung.Logics.Calculation
{
    public class CalculatedRechnungKostenkontrolle : CalculatedRechnung
    {
        public PositionPreisCollection ReplacePrices;

        public CalculatedRechnungKostenkontrolle(PositionPreisCollection? replacePrices)
        {
            ReplacePrices = replacePrices;
        }

        protected override void SetIstMengen(Rechnung rechnung, PositionCollection positions, AbreAmBlCollection abreAmBlCollection, AbreProjectData abreData, SettingsCalculationRechnung co)
        {
            // Actual quantities are set first; the forecast call below then works on the same
            // positions.
            LogicAbreProject.SetIstMenge(positions,
                abreAmBlCollection,
                abreData.AkzCol,
                abreData.LzCol,
                co.IgnoreUpdatedMengen,
                co.Rr,
                co.TsrAzMap,
                rechnung);

            // The last LzCol entry goes to the forecast; it is null when the collection is empty.
            var lz = abreData.LzCol.LastOrDefault();
            // Only the list returned by GetActiveList(true) feeds the forecast.
            var zusAbsList = abreData.ZusatzauftragCol.GetActiveList(true);

            LogicAbreProject.SetIstMengenKostenkontrollePrognose(positions, abreData.CurrentAz, lz, zusAbsList);
        }

        protected override PositionPreis? GetEinheitsPreisZusammenstellung(Position pos, PositionPreisCollection ppr)
        {
            // A replacement price for the position index bypasses the base unit price lookup and
            // is returned as stored.
            if (ReplacePrices != null && ReplacePrices.Contains(pos.Index))
            {
                return ReplacePrices[pos.Index];
            }

            return base.GetEinheitsPreisZusammenstellung(pos, ppr);
        }
    }
}
