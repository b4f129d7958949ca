/*
 * Calculates a billing bill of quantities over a list of orders, keeping each order's sums
 * separately and then merging them into one combined total. The entry method passes prices and
 * discounts in through ItemCopy, indexes the non-null orders by Index, then runs InitCalculation
 * and Calculate. The overridden Calculate builds AlleAutraege only after the base pass, so
 * GetSumAlle and the multi-order lookup depend on that call having run. A price reaches an order's
 * summary only where the position carries a quantity entry for that order. Quantities are read
 * from the billing position, not the plain position.
 */
#region Using directives

using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.Logics;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;

#endregion

namespace AVAAbrechnung.Logics.Calculation
{
    public class CalculatedLeistungsverzeichnisAbrechnung : CalculatedLeistungsverzeichnis
    {
        #region Fields

        /// <summary>
        /// Merge of all per-order summaries; it is rebuilt on every Calculate and returned whenever
        /// more than one order is requested.
        /// </summary>
        public CalculatedZusammenstellung AlleAutraege;
        public List<ICalcGroup> ActiveAuftragList;

        #endregion

        #region Ctor und Calculation

        /// <summary>
        /// Calculates the billing LV over the given orders. A null entry stands for the main order,
        /// whose sums are kept under the empty key like every calculation's default group.
        /// </summary>
        public void CalculatedLeistungsverzeichnis(PositionCollection positions, PositionPreisCollection preise, NachlassCollection? nachlaesse, List<ICalcGroup> auftragList, SettingsCalculation co)
        {
            ActiveAuftragList = auftragList;
            // A null discount list becomes an empty collection, and null orders are left out of
            // CalcGroups; ToDictionary throws if two orders share an Index.
            Cd = new CalcDataLv
            {
                Positions = positions,
                ProjectPreise = (PositionPreisCollection)preise.ItemCopy(),
                ProjectPreisePosDiscounted = new PositionPreisCollection(),
                Discounts = nachlaesse == null ? new NachlassCollection() : (NachlassCollection)nachlaesse.ItemCopy(),
                CalcGroups = auftragList.Where(cg => cg != null).ToDictionary(cg => cg.Index),
                DiscountCalcMode = co.DiscountCalcMode,
                SourceCurrency = LocalizationManager.GetCurrencyById(co.SourceCurrency),
                FirstCurrency = LocalizationManager.GetCurrencyById(co.TargetCurrency),
                SecondCurrency = LocalizationManager.GetCurrencyById(co.TargetCurrency2)
            };

            InitCalculation(co);
            // Quantity selection starts from the first list entry, which is null when that entry
            // is the main order or the list is empty.
            Calculate(new MengenSelectParams(auftragList.FirstOrDefault()), co);
        }

        protected override void Calculate(MengenSelectParams msp, SettingsCalculation co)
        {
            base.Calculate(msp, co);
			AlleAutraege = new CalculatedZusammenstellung();
			// Merging after base.Calculate lets the combined total see the finished per-order
			// summaries.
			AlleAutraege.Merge(CalcGroupZusammenstellungen);
		}
		#endregion

		#region AddPreisToZusammenstellung

		protected override void AddPreisToZusammenstellungen(SettingsCalculation co, Position pos, PositionPreis ehPreis, List<CalculatedZusammenstellung> zusammenstellungCol)
		{
            // The configured rounding is used only when EnableRound is set; otherwise the default
            // calculation rounding applies.
            var msp = new MengenSelectParams
			{
				Mro = co.Mro.EnableRound ? co.Mro : SettingsMengenRounding.DefaultCalcRounding,
				UseEstimatedMenge = co.UseEstimatedMenge
			};
            foreach (CalculatedZusammenstellung zusammenstellung in zusammenstellungCol)
			{
                var mspClone = msp;
                mspClone.CalcGroups = new List<ICalcGroup> {zusammenstellung.CurrentCg};

                // A position without quantities, or with none booked to this summary's order, adds
                // nothing here; the pattern also rejects a null position.
                if (pos is { Menge: not null } && pos.Menge.Entries.Any(me => me.CalcGroup == zusammenstellung.CurrentCg))
				{
					zusammenstellung.AddPreisToZusammenstellung(pos, ehPreis, GetMenge(pos, msp));
				}
			}
		}

		#endregion

		public override CalculatedZusammenstellung GetCalculatedZusammenstellung(List<ICalcGroup> cgList)
		{
            // For zero or one order the base lookup picks the summary; two or more orders always
            // get the combined total, whichever orders they are.
            if (cgList.Count > 1) return AlleAutraege;
			else return base.GetCalculatedZusammenstellung(cgList);
		}

		public ErgebnisPreis GetSumAlle(Position pos)
		{
            // With no position the result is the combined net offer price.
            if (pos == null)
				return new ErgebnisPreis(AlleAutraege.AngebotspreisNetto);

            var preis = AlleAutraege.GetSum(pos, pos.Typ, false);
            // A position missing from the combined sums yields an empty result tied to that
            // position instead of null.
            if (preis == null)
            {
                var ep = new ErgebnisPreis();
                ep.Parent = pos;
                return ep;
            }

			preis.Parent = pos;

			// Without a second currency the sum is returned as is; otherwise it is converted and
			// wrapped in a new result.
			if (Cd.SecondCurrencyOn == false)
				return preis;

			var retPreis = GetConvertedPreis(preis, true);
			return new ErgebnisPreis(new PositionPreis(retPreis, null));
		}

		protected override decimal GetMenge(Position pos, MengenSelectParams msp)
        {
            // Eventual positions, and entries that are not AbrePosition in the calculation data,
            // count as zero quantity.
            if (pos.Art == PosArt.Eventualposition ||
                Cd.Positions[pos.PosIndex] is not AbrePosition absPos)             
                return 0;

            // An estimated target quantity, when set, replaces the measured sum; without one the
            // method falls through to the sum in the position's unit.
            if (msp.UseEstimatedMenge)
            {
                if (absPos.SollMengeEstimated.HasValue)
                    return absPos.SollMengeEstimated.Value;
            }

            return absPos.Menge.GetSum(pos.Einheit, msp);
        }
    }
}
