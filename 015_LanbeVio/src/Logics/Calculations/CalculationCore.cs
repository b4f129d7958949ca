/*
 * Base for price calculations over the data in Cd. Subclasses implement InitCalculation and
 * Calculate. The helpers look up project unit prices and discounts by position index, and scale
 * prices by the currency multiplier. They add quantity-weighted prices to each Zusammenstellung
 * whose current calc group holds the position. GetDiscountedPosPreis applies stored discounts from
 * the lowest group level up to the whole project.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using System.Collections.Generic;

namespace LanbeVio.Logics.Calculations
{
    public abstract class CalculationCore
    {
        /// <summary>
        /// Shared calculation data that every helper reads, so it must be set before any helper is
        /// called.
        /// </summary>
        public CalcData Cd;

        protected abstract void InitCalculation(SettingsCalculation co);

        protected abstract void Calculate(MengenSelectParams msp, SettingsCalculation co);

        public Currency OutputCurrency => Cd.TargetCurrency;

        /// <summary>
        /// Returns the stored project price, converted only when currencyConversion is set.
        /// Otherwise it returns an empty PositionPreis for pos.
        /// </summary>
        public virtual PositionPreis GetPreis(Position pos, bool discountedPos = false, bool currencyConversion = false)
        {
            if (Cd.ProjectPreise.Contains(pos.Index))
            {
                return new PositionPreis(GetConvertedPreis(Cd.ProjectPreise[pos.Index], currencyConversion), pos);
            }

            return new PositionPreis(pos);
        }

        /// <summary>
        /// The reference Nachlass exists only to produce the key that Discounts uses; a null
        /// posIndex gives the project-wide key. When no discount is stored, a fresh Nachlass is
        /// returned and is not added to the collection.
        /// </summary>
        public Nachlass GetDiscount(PositionsIndexClass posIndex = null)
        {
            Nachlass refNachlass = new Nachlass
            {
                Parent = posIndex != null ? new LeistungsPosition(posIndex) : null
            };

            if (!Cd.Discounts.Contains(refNachlass.Index))
            {
                return new Nachlass();
            }

            return Cd.Discounts[refNachlass.Index];
        }

        /// <summary>
        /// Three cases in order: a discounted position gets an empty price, a null position gets a
        /// copy of the end discount, and any other position gets its discount price from zus.
        /// </summary>
        public ErgebnisPreis GetDiscountPreis(CalculatedZusammenstellung zus, Position pos, bool discountedPos = false)
        {
            if (discountedPos)
            {
                return new ErgebnisPreis(new PositionPreis(pos));
            }
            else if (pos == null)
            {
                return new ErgebnisPreis(zus.EndDiscount);
            }
            else
            {
                ErgebnisPreis ehPreis = zus.GetDiscountPreis(pos, pos.Typ);

                if (ehPreis == null)
                {
                    // When zus has no discount for this position, the result is an empty price
                    // tied to pos.
                    return new ErgebnisPreis { Parent = pos };
                }
                else
                {
                    // Parent is set on the instance that zus returned, not on a copy.
                    ehPreis.Parent = pos;
                }

                if (Cd.SecondCurrencyOn)
                {
                    // With a second currency, a converted copy bound to the position is returned
                    // instead.
                    return new ErgebnisPreis(new PositionPreis(GetConvertedPreis(ehPreis, true), pos));
                }

                return ehPreis;
            }
        }

        /// <summary>
        /// Sums the quantity of the stored position in the position's unit. The rounding and calc
        /// groups in msp decide which amounts count.
        /// </summary>
        protected virtual decimal GetMenge(Position pos, MengenSelectParams msp)
        {
            return Cd.Positions[pos.PosIndex].Menge.GetSum(pos.Einheit, msp);
        }

        protected PreisClass GetConvertedPreis(PreisClass source, bool currencyConversion)
        {
            // A factor of 1 leaves the amounts unchanged when no conversion is requested.
            return PreisClass.MultiplyPreis(source, currencyConversion ? Cd.CurrencyMultiplier : 1, true);
        }

        protected virtual void AddPreisToZusammenstellungen(SettingsCalculation co, Position pos, PositionPreis ehPreis, List<CalculatedZusammenstellung> zusammenstellungCol)
        {
            // Uses the configured rounding when it is enabled, otherwise the default calculation
            // rounding.
            MengenSelectParams msp = new MengenSelectParams { Mro = co.Mro.EnableRound ? co.Mro : SettingsMengenRounding.DefaultCalcRounding };

            foreach (CalculatedZusammenstellung zus in zusammenstellungCol)
            {
                // The single msp is reused, and its CalcGroups is replaced on each pass so
                // GetMenge counts only this Zusammenstellung's group.
                msp.CalcGroups = new List<CalcEnums.ICalcGroup> { zus.CurrentCg };

                if (pos != null && pos.IsPosInCalcGroup(zus.CurrentCg))
                {
                    zus.AddPreisToZusammenstellung(pos, ehPreis, GetMenge(pos, msp));
                }
            }
        }

        /// <summary>
        /// Returns the stored price when it is already indexed; otherwise it wraps a copy of the
        /// stored price in a new PositionPreisIndexed.
        /// </summary>
        protected virtual PositionPreis GetEinheitsPreisZusammenstellung(Position pos, PositionPreisCollection ppr)
        {
            if (ppr.Contains(pos.Index) && ppr[pos.PosIndex] is PositionPreisIndexed indexedPreis)
            {
                return indexedPreis;
            }

            return new PositionPreisIndexed(new PositionPreis(ppr[pos.PosIndex]));
        }

        protected void InitZusammenstellungKg(SettingsCalculation co, Position pos, Kostengruppe kg, PositionPreis ehPreis, List<CalculatedZusammenstellung> zus)
        {
            MengenSelectParams msp = new MengenSelectParams { Mro = co.Mro.EnableRound ? co.Mro : SettingsMengenRounding.DefaultCalcRounding };

            foreach (CalculatedZusammenstellung z in zus)
            {
                msp.CalcGroups = new List<CalcEnums.ICalcGroup> { z.CurrentCg };

                if (pos != null && pos.IsPosInCalcGroup(z.CurrentCg))
                {
                    // Unit price times this group's quantity gives the total that is booked to the
                    // cost group.
                    PositionPreis posEhPreis = new PositionPreis(PreisClass.MultiplyPreis(ehPreis, this.GetMenge(pos, msp), false) as PreisClass, pos);
                    z.AddPreisToZusammenstellungKg(kg, posEhPreis);
                }
            }
        }

        /// <summary>
        /// Changes einheitsPreis in place and returns the same instance. Discounts run in the order
        /// Ulg, Lg, Og, Hg, then project-wide. A level is skipped when the key has no base position
        /// of that type. Rounding comes only after all discounts.
        /// </summary>
        public static PositionPreis GetDiscountedPosPreis(PositionsIndexClass key, PositionPreis einheitsPreis, NachlassCollection discounts, bool noRounding)
        {
            foreach (PosTyp posTyp in new[] { PosTyp.Ulg, PosTyp.Lg, PosTyp.Og, PosTyp.Hg })
            {
                PositionsIndexClass pc = key.GetBasePosition(posTyp);

                if (pc?.Typ == posTyp)
                {
                    ApplyDiscount(pc.PosIndex, einheitsPreis, discounts);
                }
            }

            ApplyDiscount(string.Empty, einheitsPreis, discounts);

            if (!noRounding)
            {
                einheitsPreis.Round();
            }

            return einheitsPreis;
        }

        /// <summary>
        /// A null key or a key with no stored discount leaves the price unchanged.
        /// </summary>
        private static void ApplyDiscount(string key, PositionPreis einheitsPreis, NachlassCollection discounts)
        {
            if (key == null)
            {
                return;
            }

            if (discounts.Contains(key))
            {
                discounts[key].ApplyToUnitPrice(einheitsPreis);
            }
        }
    }
}
