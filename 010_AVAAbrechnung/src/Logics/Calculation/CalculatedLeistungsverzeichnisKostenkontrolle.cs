/*
 * Extends the billing calculation for cost control. Replacement unit prices, keyed by position
 * index, take precedence over the project prices. When estimated quantities are requested, the
 * forecast is raised to the actual quantity if that is larger. The entry method stores the
 * replacement prices before delegating, so they are in place for the whole calculation run.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;

#endregion

namespace AVAAbrechnung.Logics.Calculation
{
    public class CalculatedLeistungsverzeichnisKostenkontrolle : CalculatedLeistungsverzeichnisAbrechnung
    {
        /// <summary>
        /// May be null, in which case every lookup falls back to the base price.
        /// </summary>
        public PositionPreisCollection ReplacePrices;
        public void CalculatedLeistungsverzeichnis(PositionCollection positions, PositionPreisCollection preise, NachlassCollection? nachlaesse, List<ICalcGroup> zusatzauftragList, PositionPreisCollection? replacePreise, SettingsCalculation co)
        {
            // Ersatzpreise vergeben
            ReplacePrices = replacePreise;
            CalculatedLeistungsverzeichnis(positions, preise, nachlaesse, zusatzauftragList, co);
        }

        public override PositionPreis? GetPreis(Position pos, bool discountedPos, bool currencyConversion)
        {
            if (ReplacePrices != null && ReplacePrices.Contains(pos.Index)) 
            {
                // Replacement prices go through the same currency conversion as normal prices; the
                // discountedPos flag is not used for them.
                return new PositionPreis(GetConvertedPreis(ReplacePrices[pos.Index], currencyConversion), pos);
            }

            return base.GetPreis(pos, discountedPos, currencyConversion);
        }

        protected override PositionPreis? GetEinheitsPreisZusammenstellung(Position pos, PositionPreisCollection ppr)
        {
            if (ReplacePrices != null && ReplacePrices.Contains(pos.Index))
            {
                // The summary receives the stored replacement price without currency conversion.
                return ReplacePrices[pos.Index];
            }

            return base.GetEinheitsPreisZusammenstellung(pos, ppr);
        }

        protected override decimal GetMenge(Position pos, MengenSelectParams msp)
        {
            if (pos.Art == PosArt.Eventualposition ||
                Cd.Positions[pos.PosIndex] is not AbrePosition absPos)
                return 0;

            if (msp.UseEstimatedMenge)
            {
                // Start from the position's own sum, overridden by the estimated target quantity
                // if one is set.
                var posMenge = pos.GetSum(msp);
                if (absPos.SollMengeEstimated.HasValue)
                    posMenge = absPos.SollMengeEstimated.Value;

                // Actual entries are summed directly, without the position's unit or the selection
                // parameters.
                var absMenge = absPos.IstMenge.Entries.Sum(x => x.Value);

                // The larger value wins: an estimate of 100 with actual entries 70 and 50 gives
                // max(100, 120) = 120.
                return Math.Max(posMenge, absMenge);
            }

            return absPos.Menge.GetSum(pos.Einheit, msp);
        }
    }
}
