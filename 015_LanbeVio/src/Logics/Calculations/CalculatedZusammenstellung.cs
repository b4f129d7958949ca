/*
 * Collects priced positions into per-group sums for Hauptgruppe, Obergruppe, Leistungsgruppe and
 * the deeper sub-groups, or for the three Kostengruppe levels. It then derives net, discount,
 * skonto, tax and gross totals and ranks positions by their share of the total. Callers feed every
 * position through AddPreisToZusammenstellung or AddPreisToZusammenstellungKg first and call
 * CalculateSums once after that; the getters and PosAnalysis only hold results after that call.
 * Sums, _ehSums and _discounts are keyed by CalcStructure.GetIndex(level, index), and group
 * discounts are read back from _discounts under the same keys. Several instances can be combined
 * with Merge, and the copy constructor re-expresses the totals in another currency.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using Kostengruppe = LanbeVio.DataTypes.Preis.Kostengruppe;

namespace LanbeVio.Logics.Calculations
{
    /// <summary>
    /// The main constructor starts the inherited amount fields empty, and CalculatedEndSums
    /// replaces them with new instances. A reference to AngebotspreisNetto or the other totals
    /// taken before CalculateSums is therefore not updated by it.
    /// </summary>
    public class CalculatedZusammenstellung : CalculatedZusammenstellungBase
    {
        /// <summary>
        /// Built into a new ErgebnisPreis on every read from EndDiscount plus TotalGroupDiscount,
        /// so it reflects whatever both hold at that moment.
        /// </summary>
        public override ErgebnisPreis TotalDiscount
        {
            get
            {
                var discountErgPreis = new ErgebnisPreis(this.EndDiscount);
                discountErgPreis.AddPreis(this.TotalGroupDiscount);
                return discountErgPreis;
            }
        }

        public string SkontoText
        {
            get
            {
                // Always looks up the skonto under the empty key, regardless of CurrentCg, while
                // CalculatedEndSums uses the group's own index. Returns an empty string when that
                // skonto does not exist.
                if (!this._cd.GetSkonto("").IsExisting)
                    return "";

                return $"{this._cd.GetSkonto("")}";
            }
        }
        /// <summary>
        /// Merge treats a null group as active. CalculateSums takes its group as a separate
        /// argument rather than reading this field.
        /// </summary>
        public CalcEnums.ICalcGroup CurrentCg;
        public ErgebnisPreis AngebotspreisNettoAfterEndDiscountAndSkonto;
        public ErgebnisPreis SkontoPreisNetto;
        public ErgebnisPreis TotalGroupDiscount;
        public ErgebnisPreis TotalPreis;
        public ErgebnisPreis TotalPreisEh;
        /// <summary>
        /// Both dictionaries are filled in CalculatedEndSums from GetTotalTax, using TaxMode.NoTax
        /// for TotalTaxBases and TaxMode.Normal for TotalTax. They share the same integer keys and
        /// are combined key by key in Merge.
        /// </summary>
        public SortedDictionary<int, PreisClass> TotalTaxBases;
        public SortedDictionary<int, PreisClass> TotalTaxPartsMinusSkonto;
        public SortedDictionary<int, PreisClass> TotalTax;
        public SortedDictionary<int, PreisClass> TotalTaxMinusSkonto;

        /// <summary>
        /// Keyed by PosIndex and holds entries for single positions (percentages and ABC group) as
        /// well as for group positions (TotalValue only, empty AbcGroup).
        /// </summary>
        public readonly SortedDictionary<string, CalculatedPosAnalysis> PosAnalysis;
        /// <summary>
        /// Distinct levels found in Sums, rebuilt at the start of CalculatePosWeightAndAbc;
        /// PosAnalysisForPrice and GetHighestEnabledParentSum read it, so they only work after that
        /// rebuild.
        /// </summary>
        private List<int> _availableSumLevels;
        /// <summary>
        /// Group sums with each price multiplied by its quantity; _ehSums holds the same keys for
        /// unit prices (menge null), but only for the Hg, Og and Lg levels.
        /// </summary>
        public readonly CalcStructureCollection Sums;

        private readonly CalcData _cd;
        /// <summary>
        /// Gets an empty entry for each new sum key created in InitPreisInSumCollection;
        /// CalculateGroupDiscounts later overwrites entries with computed group discounts.
        /// </summary>
        private readonly CalcStructureCollection _discounts;
        private readonly CalcStructureCollection _ehSums;
        /// <summary>
        /// Price per position already multiplied by quantity, sorted descending by CalculateSums
        /// and MergeSortedPositionPreis before the ABC ranking walks it.
        /// </summary>
        private List<PositionPreis> _sortedProjectPreise;


        /// <summary>
        /// Uses a fresh CalcDataLv and no calc group, so Merge counts this instance as active and
        /// CalculatedEndSums asks for the skonto with a null index.
        /// </summary>
        public CalculatedZusammenstellung()
            : this(new CalcDataLv(), null)
        {
        }

        public CalculatedZusammenstellung(CalcData cd, CalcEnums.ICalcGroup cg)
        {
            _cd = cd;
            CurrentCg = cg;

            AngebotspreisBrutto = new ErgebnisPreis();
            AngebotspreisBruttoAfterSkonto = new ErgebnisPreis();
            AngebotspreisNetto = new ErgebnisPreis();
            AngebotspreisNettoAfterEndDiscount = new ErgebnisPreis();
            AngebotspreisNettoAfterEndDiscountAndSkonto = new ErgebnisPreis();
            EndDiscount = new ErgebnisPreis();
            SkontoPreis = new ErgebnisPreis();
            SkontoPreisNetto = new ErgebnisPreis();
            TotalGroupDiscount = new ErgebnisPreis();
            TotalPreis = new ErgebnisPreis();
            TotalPreisEh = new ErgebnisPreis();
            TotalTaxBases = new SortedDictionary<int, PreisClass>();
            TotalTaxPartsMinusSkonto = new SortedDictionary<int, PreisClass>();
            TotalTax = new SortedDictionary<int, PreisClass>();
            TotalTaxMinusSkonto = new SortedDictionary<int, PreisClass>();
            _discounts = new CalcStructureCollection();
            Sums = new CalcStructureCollection();
            _ehSums = new CalcStructureCollection();
            _sortedProjectPreise = [];
            PosAnalysis = new SortedDictionary<string, CalculatedPosAnalysis>();
        }

        /// <summary>
        /// Creates a copy of cl in the currency of cp. Every total and tax dictionary is multiplied
        /// by cp.CurrencyMultiplier through GetConvertedPreis. The result relies on cl having
        /// already run CalculateSums, or its totals are still empty.
        /// </summary>
        public CalculatedZusammenstellung(CalculatedZusammenstellung cl, CalcData cp)
        {
            _cd = cp;
            CurrentCg = cl.CurrentCg;
            AngebotspreisBrutto = GetConvertedPreis(cl.AngebotspreisBrutto);
            AngebotspreisBruttoAfterSkonto = GetConvertedPreis(cl.AngebotspreisBruttoAfterSkonto);
            AngebotspreisNetto = GetConvertedPreis(cl.AngebotspreisNetto);
            AngebotspreisNettoAfterEndDiscount = GetConvertedPreis(cl.AngebotspreisNettoAfterEndDiscount);
            AngebotspreisNettoAfterEndDiscountAndSkonto = GetConvertedPreis(cl.AngebotspreisNettoAfterEndDiscountAndSkonto);
            EndDiscount = GetConvertedPreis(cl.EndDiscount);
            SkontoPreis = GetConvertedPreis(cl.SkontoPreis);
            SkontoPreisNetto = GetConvertedPreis(cl.SkontoPreisNetto);
            TotalPreis = GetConvertedPreis(cl.TotalPreis);
            TotalGroupDiscount = GetConvertedPreis(cl.TotalGroupDiscount);
            TotalPreisEh = GetConvertedPreis(cl.TotalPreisEh);
            TotalTaxBases = GetConvertedPreis(cl.TotalTaxBases);
            TotalTaxPartsMinusSkonto = GetConvertedPreis(cl.TotalTaxPartsMinusSkonto);
            TotalTax = GetConvertedPreis(cl.TotalTax);
            TotalTaxMinusSkonto = GetConvertedPreis(cl.TotalTaxMinusSkonto);

            // These collections are shared with cl, not converted; GetSum converts a group sum on
            // read when SecondCurrencyOn is set, whereas GetDiscountPreis returns the stored value
            // as is.
            Sums = cl.Sums;
            _discounts = cl._discounts;
            _ehSums = cl._ehSums;
            _sortedProjectPreise = cl._sortedProjectPreise;
            PosAnalysis = cl.PosAnalysis;
        }

        /// <summary>
        /// Recomputed on every access from the current TotalTax dictionary.
        /// </summary>
        public PreisClass TotalTaxSum => GetTaxPrice(TotalTax);


        /// <summary>
        /// Books one position: ep is the unit price and menge the quantity. Example: ep 10 and
        /// menge 3 put 10 into the unit sums of Hg/Og/Lg and 30 into every quantity sum and into
        /// TotalPreis.
        /// </summary>
        public virtual void AddPreisToZusammenstellung(Position pos, PositionPreis ep, decimal menge)
        {
            // Zero-priced positions are left out completely, so they appear neither in any sum nor
            // in the ABC ranking.
            if (ep.Gesamtpreis == decimal.Zero)
                return;

            if (pos.Hauptgruppe != null)
            {
                // The null quantity routes to _ehSums (unit price), the second call to Sums (price
                // times quantity).
                AddPreisToPosCol(ep, PosTyp.Hg, null);
                AddPreisToPosCol(ep, PosTyp.Hg, menge);
            }

            if (pos.Obergruppe != null)
            {
                AddPreisToPosCol(ep, PosTyp.Og, null);
                AddPreisToPosCol(ep, PosTyp.Og, menge);
            }

            if (pos.Leistungsgruppe != "")
            {
                AddPreisToPosCol(ep, PosTyp.Lg, null);
                AddPreisToPosCol(ep, PosTyp.Lg, menge);
            }

            // From this level down only quantity-weighted sums are kept; empty strings mark unused
            // levels.
            if (pos.Unterleistungsgruppe != "")
                AddPreisToPosCol(ep, PosTyp.Ulg, menge);

            if (pos.UUnterleistungsgruppe != "")
                AddPreisToPosCol(ep, PosTyp.UUlg, menge);

            if (pos.UuUnterleistungsgruppe != "")
                AddPreisToPosCol(ep, PosTyp.UuUlg, menge);

            if (pos.UuuUnterleistungsgruppe != "")
                AddPreisToPosCol(ep, PosTyp.UuuUlg, menge);

            // TotalPreis receives the quantity-weighted price, TotalPreisEh the plain unit price.
            AddPreisToTotalPreis(pos, ep, menge);
            TotalPreisEh.AddPreis(ep);
            // additional price totalPreisEh without menge (Einheitspreis)
            AddPreisToSortedProjectPrices(new PositionPreis(PreisClass.MultiplyPreis(ep, menge), pos));
        }

        /// <summary>
        /// Virtual so derived calculations can change how the position enters TotalPreis; the group
        /// sums above are booked independently of it.
        /// </summary>
        protected virtual void AddPreisToTotalPreis(Position pos, PositionPreis ep, decimal menge)
        {
            TotalPreis.AddPreis(
                new ErgebnisPreis(
                    new PositionPreis(
                        PreisClass
                            .MultiplyPreis(ep, menge),
                        pos)));
        }


        /// <summary>
        /// Books a price under its Kostengruppe and every coarser level of it. pp is taken as the
        /// final amount, so it goes only into Sums (factor 1) and TotalPreis, never into _ehSums or
        /// TotalPreisEh.
        /// </summary>
        public void AddPreisToZusammenstellungKg(Kostengruppe.Kostengruppe kg, PositionPreis pp)
        {
            // Non-null quantity of 1 keeps the price in Sums rather than _ehSums and leaves the
            // amount unchanged.
            var menge = 1;
            // *************** Kostengruppe *********************// *************** Kostengruppe *********************// *************** Kostengruppe *********************
            if (!string.IsNullOrEmpty(kg.Level3))
                AddPreisToPosCol(pp, kg, menge);

            // A copy with Level3 cleared addresses the parent group, so one price ends up in up to
            // three sums, one per filled level.
            if (!string.IsNullOrEmpty(kg.Level2))
                AddPreisToPosCol(
                    pp,
                    new Kostengruppe.Kostengruppe(kg) { Level3 = "" },
                    menge);

            if (!string.IsNullOrEmpty(kg.Level1))
                AddPreisToPosCol(
                    pp,
                    new Kostengruppe.Kostengruppe(kg) { Level3 = "", Level2 = "" },
                    menge);

            TotalPreis.AddPreis(pp);
            AddPreisToSortedProjectPrices(pp);
            // *************** Kostengruppe *********************// *************** Kostengruppe *********************// *************** Kostengruppe *********************
        }

        /// <summary>
        /// Adds all tax entries and rounds once at the end, so the rounding is applied to the sum,
        /// not to each tax key separately.
        /// </summary>
        protected static PreisClass GetTaxPrice(SortedDictionary<int, PreisClass> taxInput)
        {
            var tax = new PreisClass();

            foreach (var (key, value) in taxInput)
                tax.AddPreis(value, true);

            tax.Round();

            return tax;
        }

        /// <summary>
        /// Multiplies by the CalcData currency multiplier and keeps the source's parent position on
        /// the result.
        /// </summary>
        protected ErgebnisPreis GetConvertedPreis(ErgebnisPreis source)
        {
            return new ErgebnisPreis(new PositionPreis(PreisClass.MultiplyPreis(source, _cd.CurrencyMultiplier, true),
                source.Parent));
        }

        /// <summary>
        /// Converts each entry separately into a new dictionary, leaving the source dictionary and
        /// its values unchanged by the loop.
        /// </summary>
        protected SortedDictionary<int, PreisClass> GetConvertedPreis(SortedDictionary<int, PreisClass> source)
        {
            var erg = new SortedDictionary<int, PreisClass>();

            foreach (var (key, value) in source)
                erg.Add(key, PreisClass.MultiplyPreis(value, _cd.CurrencyMultiplier, true));

            return erg;
        }

        protected SortedDictionary<string, PreisClass> GetConvertedPreis(SortedDictionary<string, PreisClass> source)
        {
            var erg = new SortedDictionary<string, PreisClass>();

            foreach (var (key, value) in source)
                erg.Add(key, PreisClass.MultiplyPreis(value, _cd.CurrencyMultiplier, true));

            return erg;
        }

        protected SortedDictionary<string, ErgebnisPreis> GetConvertedPreis(SortedDictionary<string, ErgebnisPreis> source)
        {
            var erg = new SortedDictionary<string, ErgebnisPreis>();

            foreach (var (key, value) in source)
            {
                var cur = new ErgebnisPreis(value);
                cur.MultiplyPreis(this._cd.CurrencyMultiplier, true);
                erg.Add(key, cur);
            }

            return erg;
        }

        /// <summary>
        /// Runs the whole post-processing: group discounts, unless discounts are handled in the
        /// positions, then the end totals, then sorting and the ABC/percentage analysis based on
        /// TotalPreis.
        /// </summary>
        public virtual void CalculateSums(CalcEnums.ICalcGroup cg, SettingsCalculation co)
        {
            if (!co.DiscountsInPosition)
            {
                CalculateGroupDiscounts();
            }

            CalculatedEndSums(cg, co);

            // for spiegel abc and other analysis
            _sortedProjectPreise.Sort(new ProjektPreisComparer());
            CalculatePosWeightAndAbc(co.SpiegelAbcAValue, co.SpiegelAbcBValue, TotalPreis, co.EnabledRelativeSumLevels);
        }

        /// <summary>
        /// Derives all end totals in a fixed chain: net, end discount, skonto, taxes and gross.
        /// Each step is built from the result of the one before, so their order cannot be changed.
        /// </summary>
        protected void CalculatedEndSums(CalcEnums.ICalcGroup cg, SettingsCalculation co)
        {
            // Net offer price is the position total plus the group discounts that
            // CalculateGroupDiscounts collected.
            AngebotspreisNetto = new ErgebnisPreis(TotalPreis);
            AngebotspreisNetto.AddPreis(TotalGroupDiscount);

            // When discounts are in the positions, EndDiscount is not recomputed and keeps its
            // current value, which is empty after the main constructor.
            if (!co.DiscountsInPosition)
            {
                //group discounts have been calculated in this.TotalGroupDiscount
                //no group structure dependent discounts used yet (co.DiscountsInPosition), if there were groups discounts
                EndDiscount = new ErgebnisPreis(SetGroupDiscount(new ErgebnisPreis(AngebotspreisNetto)).Value);
            }

            // The skonto is used as a fraction: the code multiplies by its negative and by 1 minus
            // it.
            var skontoDefault = _cd.GetSkonto(cg?.Index).Value;

            AngebotspreisNettoAfterEndDiscount = new ErgebnisPreis(AngebotspreisNetto);
            AngebotspreisNettoAfterEndDiscount.AddPreis(EndDiscount);

            // Example: 1000 after end discount with skonto 0.02 gives SkontoPreisNetto -20 and 980
            // after skonto; with IgnoreSkonto the factor is 0 and the 1000 stays.
            SkontoPreisNetto = new ErgebnisPreis(AngebotspreisNettoAfterEndDiscount);
            SkontoPreisNetto.MultiplyPreis(co.IgnoreSkonto ? 0 : skontoDefault * (-1));
            AngebotspreisNettoAfterEndDiscountAndSkonto = new ErgebnisPreis(AngebotspreisNettoAfterEndDiscount);
            AngebotspreisNettoAfterEndDiscountAndSkonto.AddPreis(SkontoPreisNetto);

            // Taxes are based on the amount after end discount but before skonto; the skonto
            // reduction of taxes is handled separately below.
            TotalTaxBases = AngebotspreisNettoAfterEndDiscount.GetTotalTax(co.Taxes, ErgebnisPreis.TaxMode.NoTax);
            TotalTax = AngebotspreisNettoAfterEndDiscount.GetTotalTax(co.Taxes, ErgebnisPreis.TaxMode.Normal);

            // In this case the skonto variants are the same dictionary instances as TotalTax and
            // TotalTaxBases, not copies.
            if (co.IgnoreSkonto)
            {
                TotalTaxMinusSkonto = TotalTax;
                TotalTaxPartsMinusSkonto = TotalTaxBases;
            }
            else
            {
                // Example: a tax entry of 190 with skonto 0.02 becomes 186.2.
                // TotalTaxPartsMinusSkonto is not reset here, so keys that are not in
                // TotalTaxBases keep their previous value.
                TotalTaxMinusSkonto = [];
                foreach (var (key, value) in TotalTax)
                {
                    TotalTaxMinusSkonto[key] = PreisClass.MultiplyPreis(value, 1 - skontoDefault, true);
                    if (TotalTaxBases.TryGetValue(key, out var taxBase))
                        TotalTaxPartsMinusSkonto[key] = PreisClass.MultiplyPreis(taxBase, 1 - skontoDefault, true);
                }
            }

            // Example: net 1000 plus rounded tax 190 gives gross 1190; skonto 0.02 then gives
            // -23.8 and 1166.2, so the gross skonto includes the tax share.
            AngebotspreisBrutto = new ErgebnisPreis(AngebotspreisNettoAfterEndDiscount);
            AngebotspreisBrutto.AddPreis(TotalTaxSum);

            SkontoPreis = new ErgebnisPreis(AngebotspreisBrutto);
            SkontoPreis.MultiplyPreis(co.IgnoreSkonto ? 0 : skontoDefault * (-1));
            AngebotspreisBruttoAfterSkonto = new ErgebnisPreis(AngebotspreisBrutto);
            AngebotspreisBruttoAfterSkonto.AddPreis(SkontoPreis);
        }

        /// <summary>
        /// Returns an empty string for unknown indexes and for group entries, which get no ABC
        /// group.
        /// </summary>
        public string GetPosAbcGroup(string posIndex)
        {
            if (PosAnalysis.TryGetValue(posIndex, out CalculatedPosAnalysis posAnalysis))
                return posAnalysis.AbcGroup;
            return "";
        }

        /// <summary>
        /// Returns the share in percent of the highest enabled parent sum, or 0 when the index was
        /// not analysed.
        /// </summary>
        public decimal GetPosAbcPercentValue(string posIndex)
        {
            if (PosAnalysis.TryGetValue(posIndex, out CalculatedPosAnalysis posAnalysis))
                return posAnalysis.TotalValue;
            return 0;
        }

        /// <summary>
        /// First ranks every project price in descending order and gives it a percentage per level
        /// and an ABC group. Then it adds a TotalValue to each group sum that has a parent
        /// position.
        /// </summary>
        private void CalculatePosWeightAndAbc(
            decimal abcA,
            decimal abcB,
            ErgebnisPreis totalSum,
            List<int> enabledSumLevels = null)
        {
            _availableSumLevels = [];

            foreach (var sumKey in Sums)
            {
                if (!_availableSumLevels.Contains(sumKey.Level))
                    _availableSumLevels.Add(sumKey.Level);
            }

            // Clearing first matters because PosAnalysisForPrice decides the A and B groups by
            // checking which groups the existing entries already have.
            PosAnalysis.Clear();
            var currentSum = new ErgebnisPreis();

            // currentSum grows with each price, so the running share of the total reaches 100 % at
            // the last and smallest position.
            foreach (var pp in _sortedProjectPreise)
            {
                PosAnalysisForPrice(totalSum, pp, currentSum, abcA, abcB, enabledSumLevels);
            }

            foreach (var sumKey in Sums)
            {
                // With a zero grand total no percentages are computed for groups; positions were
                // still stored, but with empty analysis.
                if (sumKey.Value?.Parent == null || totalSum.Gesamtpreis == decimal.Zero)
                    continue;

                var posIndex = sumKey.Value.Parent.PosIndex;

                // The group's own discount is added to its sum before the group's share is
                // computed.
                var discount = _discounts.Contains(sumKey.Index)
                    ? _discounts[sumKey.Index].Value
                    : new ErgebnisPreis();

                var sumWithDiscounts = new ErgebnisPreis(sumKey.Value);
                sumWithDiscounts.AddPreis(discount);

                var pp = new PositionPreis(sumWithDiscounts, sumWithDiscounts.Parent);

                var highestEnabledParentSum =
                    GetHighestEnabledParentSum(pp, enabledSumLevels, totalSum);

                // A group's TotalValue is computed against the highest enabled sum above the
                // group's own level; without enabled levels it is the grand total.
                var value = GetRelativeValueInPercent(pp, highestEnabledParentSum, new ErgebnisPreis());

                // Keeps an existing entry for the same PosIndex and only overwrites its
                // TotalValue, so the ABC group stays as it was.
                if (PosAnalysis.TryGetValue(posIndex, out var analysis))
                {
                    analysis.TotalValue = value;
                }
                else
                {
                    var cpa = new CalculatedPosAnalysis { TotalValue = value, AbcGroup = "" };
                    PosAnalysis[posIndex] = cpa;
                }
            }
        }

        /// <summary>
        /// Builds one analysis entry and always stores it, even when the grand total is zero and
        /// the entry stays empty.
        /// </summary>
        private void PosAnalysisForPrice(ErgebnisPreis totalSum, PositionPreis pp,
            ErgebnisPreis currentSum = null, decimal abcA = 0, decimal abcB = 0, List<int> enabledSumLevels = null)
        {
            var cpa = new CalculatedPosAnalysis();
            if (totalSum.Gesamtpreis != decimal.Zero)
            {
                // calculate relative values to sum every hierarchical level and add it do calculated struct
                for (var levelStep = 1; levelStep <= pp.Parent.GetLevel(); levelStep++)
                {
                    // Stops at the first level that has no sums at all, so deeper levels get no
                    // percentage even if they have sums.
                    if (!_availableSumLevels.Contains(levelStep))
                        break;

                    var idx = CalcStructure.GetIndex(levelStep, pp.Parent.GetPosIndexByCalcLevel(levelStep));
                    var levelSum = Sums.Contains(idx) ? Sums[idx] : null;
                    var levelDiscount = _discounts.Contains(idx) ? _discounts[idx] : null;
                    if (levelSum != null)
                    {
                        // Share of the level sum after that level's discount, keyed by level
                        // number in cpa.Value.
                        cpa.Value[levelStep] = GetRelativeValueInPercent(pp, levelSum.Value ?? new ErgebnisPreis(),
                            levelDiscount?.Value ?? new ErgebnisPreis());
                    }
                }

                // Total-Value in percent - calculate with highest enabled parent sum
                var highestEnabledParentSum = GetHighestEnabledParentSum(pp, enabledSumLevels, totalSum);
                cpa.TotalValue = GetRelativeValueInPercent(pp, highestEnabledParentSum, new ErgebnisPreis());

                if (currentSum != null)
                {
                    // Example with A 80 and B 15, total 1000 and prices 500, 300, 150, 50. Running
                    // shares are 0.5, 0.8, 0.95 and 1.0, giving A, B, C, C. The All checks make
                    // sure the first position is always A and the first one past A is always B.
                    currentSum.AddPreis(pp);
                    // sum-relative Abc Groups
                    if (currentSum.Gesamtpreis / totalSum.Gesamtpreis < abcA / 100 ||
                        PosAnalysis.All(cpaExisting => cpaExisting.Value.AbcGroup != "A"))
                    {
                        cpa.AbcGroup = "A";
                    }
                    else if (currentSum.Gesamtpreis / totalSum.Gesamtpreis < (abcA + abcB) / 100 ||
                             PosAnalysis.All(cpaExisting => cpaExisting.Value.AbcGroup != "B"))
                    {
                        cpa.AbcGroup = "B";
                    }
                    else
                        cpa.AbcGroup = "C";
                }
                else
                    cpa.AbcGroup = "";
            }

            // Entries with the same PosIndex overwrite each other, so only the last analysed price
            // for a position remains.
            PosAnalysis[pp.Parent.PosIndex] = cpa;
        }

        /// <summary>
        /// Picks the sum, including its discount, of the largest enabled level number that is
        /// smaller than the position's own level and has a sum. It falls back to the grand total if
        /// no such sum exists.
        /// </summary>
        private ErgebnisPreis GetHighestEnabledParentSum(PositionPreis pp, List<int> enabledSumLevels, ErgebnisPreis totalSum)
        {
            if (enabledSumLevels == null || enabledSumLevels.Count == 0)
                return totalSum;

            var posLevel = pp.Parent.GetLevel();

            // Example: position level 4 and enabled levels [1, 2] try level 2 first, then level 1;
            // levels 4 and above are skipped.
            foreach (var level in enabledSumLevels.OrderByDescending(l => l))
            {
                if (level >= posLevel)
                    continue;

                if (!_availableSumLevels.Contains(level))
                    continue;

                var idx = CalcStructure.GetIndex(level, pp.Parent.GetPosIndexByCalcLevel(level));
                if (Sums.Contains(idx))
                {
                    var sum = Sums[idx].Value ?? new ErgebnisPreis();
                    var discount = _discounts.Contains(idx) ? _discounts[idx].Value : new ErgebnisPreis();
                    var sumWithDiscounts = new ErgebnisPreis(sum);
                    sumWithDiscounts.AddPreis(discount);
                    return sumWithDiscounts;
                }
            }

            return totalSum;
        }

        private static decimal GetRelativeValueInPercent(
            PositionPreis pp,
            ErgebnisPreis sum,
            ErgebnisPreis discount)
        {
            // Discount (a negative amount) is added to the base. Callers pass discounts as a separate argument,
            // or an empty one when the base already includes them. A zero base yields 0 instead of
            // throwing.
            var effectiveSum = sum.Gesamtpreis + discount.Gesamtpreis;
            
            // Example: price 250, sum 1000 and discount -50 give 250 / 950 * 100, about 26.32.
            if (effectiveSum == decimal.Zero)
                return decimal.Zero;

            return pp.Gesamtpreis / effectiveSum * 100;
        }

        /// <summary>
        /// Computes each group's own discount and adds discounts from deeper groups into the sums
        /// of the coarser groups that contain them. Group sums in Sums are changed in place by
        /// this. It also collects TotalGroupDiscount.
        /// </summary>
        protected void CalculateGroupDiscounts()
        {
            // levels of discounts
            var distinctLevels = _discounts.Select(d => d.Level).Distinct().ToList();

            // filtered global sums for calculation-relevant levels
            var relevantSumLevels = Sums
                .Select(s => s.Level)
                .Where(level => level > 0 && level <= Sums.Count)
                .Distinct()
                .OrderByDescending(level => level)
                .ToArray();

            // relevant discount groups are reversed
            var reversedRelevantDistinctLevels = distinctLevels
                .Where(level => level <= Sums.Count)
                .OrderByDescending(level => level)
                .ToArray();

            // add discounts from smaller (descending) level-position-values to greater (descending) prize group position values
            foreach (var currentSumLevel in relevantSumLevels)
            {
                // Levels are walked from deepest to coarsest, so a group's sum already holds the
                // discounts of its subgroups when its own discount is computed.
                foreach (var s in Sums)
                {
                    if (s.Level != currentSumLevel)
                        continue;

                    var pos = s.Parent;

                    // Discount levels also run from deepest down. Matching deeper discounts are
                    // therefore added to s.Value before the equal-level case computes this group's
                    // discount on the reduced sum.
                    foreach (var currentDiscLevel in reversedRelevantDistinctLevels)
                    {
                        if (currentDiscLevel < currentSumLevel)
                            continue;

                        // The group's own discount is computed from its current sum and stored in
                        // _discounts, replacing the empty entry created with the sum.
                        if (currentSumLevel == currentDiscLevel)
                        {
                            // no add: sum group and discount group level are the same (but add rights)
                            CalcStructure levelDiscount = SetGroupDiscount(s.Value);
                            levelDiscount.Level = currentDiscLevel;
                            _discounts[levelDiscount.Index] = levelDiscount;
                            continue;
                        }

                        // A deeper discount belongs to this sum only if it lies in the same
                        // Leistungsgruppe, Obergruppe and Hauptgruppe. Each check applies only
                        // when the sum's position has that group.
                        foreach (var groupDiscounts in _discounts)
                        {
                            if (groupDiscounts.Level != currentDiscLevel)
                                continue;

                            // add discounts to prize groups
                            if (!string.IsNullOrEmpty(pos.Leistungsgruppe)
                                && groupDiscounts.Parent.Leistungsgruppe != pos.Leistungsgruppe)
                                continue;

                            if (pos.Obergruppe != null
                                && (groupDiscounts.Parent.Obergruppe == null
                                    || groupDiscounts.Parent.Obergruppe.Nummer != pos.Obergruppe.Nummer))
                                continue;

                            if (pos.Hauptgruppe != null
                                && (groupDiscounts.Parent.Hauptgruppe == null
                                    || groupDiscounts.Parent.Hauptgruppe.Nummer != pos.Hauptgruppe.Nummer))
                                continue;

                            s.Value.AddPreis(groupDiscounts.Value);

                            // Only discounts exactly one level below are counted into
                            // TotalGroupDiscount. Deeper ones reach the total through their
                            // intermediate group's sum but are not added to it again.
                            if (currentDiscLevel - 1 == currentSumLevel)
                                TotalGroupDiscount.AddPreis(groupDiscounts.Value);
                        }
                    }
                }
            }

            // Level-1 discounts have no parent sum to be added to, so they are counted here. This
            // only happens when there is more than one sum and a level-1 sum exists.
            if (_discounts.Count > 0 && Sums.Count > 1)
            {
                if (Sums.Any(s => s.Level == 1))
                {
                    foreach (var d in _discounts.Where(d => d.Level == 1))
                        TotalGroupDiscount.AddPreis(d.Value);
                }
            }
        }


        /// <summary>
        /// Returns null for a null group or a missing sum. Otherwise it returns either a converted
        /// copy or the stored instance itself, so changes to the returned object change the sum.
        /// </summary>
        public ErgebnisPreis GetSum(Kostengruppe.Kostengruppe kg)
        {
            if (kg == null)
                return null;
            var key = CalcStructure.GetIndex(kg.Level, kg.Index);
            var g = Sums.Contains(key) ? Sums[key].Value : null;
            if (g == null)
                return null;
            if (_cd.SecondCurrencyOn)
            {
                return GetConvertedPreis(g);
            }

            return g;
        }

        /// <summary>
        /// Looks up the group of the given type that contains posIndex. With eh set it reads the
        /// unit-price sums, which exist only for Hg, Og and Lg.
        /// </summary>
        public ErgebnisPreis GetSum(PositionsIndexClass posIndex, PosTyp type, bool eh = false)
        {
            var basePosIndex = posIndex.GetBasePosition(type);

            if (basePosIndex == null)
                return null;

            var key = CalcStructure.GetIndex(basePosIndex.GetLevel(), basePosIndex.PosIndex);

            var ep = eh ? _ehSums.Contains(key) ? _ehSums[key].Value : null :
                Sums.Contains(key) ? Sums[key].Value : null;

            if (ep == null)
                return null;

            if (_cd.SecondCurrencyOn)
            {
                return GetConvertedPreis(ep);
            }

            return ep;
        }

        /// <summary>
        /// Returns the discount stored for the group; unlike GetSum it applies no second-currency
        /// conversion.
        /// </summary>
        public ErgebnisPreis GetDiscountPreis(PositionsIndexClass posIndex, PosTyp type)
        {
            var basePosIndex = posIndex.GetBasePosition(type);

            if (basePosIndex == null)
                return null;

            var key = CalcStructure.GetIndex(basePosIndex.GetLevel(), basePosIndex.PosIndex);

            if (!_discounts.Contains(key))
                return null;

            var ep = _discounts[key].Value;

            if (ep == null)
                return null;

            return ep;
        }

        /// <summary>
        /// Hauptgruppen-, Obergruppen-, Leistungsgruppen-, Unterleistungsgruppen-, UU-U.-, UUU-U.-Gruppen-
        /// Preise erhöhen
        /// </summary>
        /// <param name="currentPreis"></param>
        /// <param name="type"></param>
        /// <param name="menge"></param>
        protected void AddPreisToPosCol(PositionPreis currentPreis, PosTyp type, decimal? menge)
        {
            // Finds the group position of the given type in the project positions; prices for
            // positions without such a group are silently skipped.
            var tempPos = currentPreis.Parent?.GetBasePositionFromCollection(type, _cd.Positions);

            if (tempPos == null)
                return;

            // The group position object is shared, so its Leistungsteil is overwritten with that
            // of the most recently booked child.
            tempPos.Leistungsteil = currentPreis.Parent?.Leistungsteil;
            AddPreisToCollection(tempPos.GetLevel(), tempPos, currentPreis, menge);
        }

        private void AddPreisToPosCol(PositionPreis currentPreis, Kostengruppe.Kostengruppe kg, decimal? menge)
        {
            AddPreisToCollection(kg.Level, kg.Nummer, currentPreis, menge);
        }

        /// <summary>
        /// Virtual hook; the default books the price with rounding enabled.
        /// </summary>
        protected virtual void AddPreisToCollection(int lvl, object indexObject, PositionPreis currentPreis, decimal? menge)
        {
            InitPreisInSumCollection(lvl, indexObject, currentPreis, menge, false);
        }

        /// <summary>
        /// indexObject must be either a Position or a string such as a Kostengruppe number; the
        /// string cast fails for any other type.
        /// </summary>
        protected void InitPreisInSumCollection(int lvl, object indexObject,
            PositionPreis currentPreis, decimal? menge, bool noRounding)
        {
            var pos = indexObject as Position;

            var key = CalcStructure.GetIndex(lvl, pos != null ? pos.PosIndex : (string)indexObject);

            // A null quantity selects the unit-price sums, any quantity the quantity-weighted
            // sums.
            var col = menge == null ? _ehSums : Sums;

            // erhöhung der Summenpreise
            if (menge != null)
                currentPreis = new PositionPreis(
                    PreisClass.MultiplyPreis(currentPreis, (decimal)menge, noRounding), currentPreis.Parent);

            // A new key creates the sum entry and an empty discount entry with the same level, so
            // every booked group later has a discount slot. An existing key just adds the price.
            if (!col.Contains(key))
            {
                var cs1 = new CalcStructure
                {
                    Level = lvl
                };

                var cep = new ErgebnisPreis(currentPreis);

                if (pos != null)
                    cep.Parent = pos;

                cs1.Value = cep;
                col.Add(cs1);

                var discountCalcStructure = new CalcStructure
                {
                    Level = lvl,
                };

                var discountErgebnispreis = new ErgebnisPreis();

                if (pos != null)
                    discountErgebnispreis.Parent = pos;

                discountCalcStructure.Value = discountErgebnispreis;

                _discounts.Add(discountCalcStructure);

            }
            else
                col[key].Value.AddPreis(new ErgebnisPreis(currentPreis), noRounding);
        }

        // adds list with positions sorted by largest price
        protected void AddPreisToSortedProjectPrices(PositionPreis pp)
        {
            // Entries are only appended here; the descending order is established later by
            // CalculateSums or MergeSortedPositionPreis.
            _sortedProjectPreise.Add(pp);
        }

        /// <summary>
        /// Returns a structure with only Value set. The level is left for the caller to fill, as
        /// CalculateGroupDiscounts does, and CalculatedEndSums reads only the value.
        /// </summary>
        private CalcStructure SetGroupDiscount(ErgebnisPreis groupPreis)
        {
            var calcStructure = new CalcStructure();

            var discountPreis =
                new ErgebnisPreis()
                {
                    Parent = groupPreis.Parent
                };

            // Without a parent the lookup uses the empty key; if no discount is defined, the empty
            // amount with the group's parent is returned.
            if (_cd.Discounts.Contains(discountPreis.Parent?.Index ?? ""))
                discountPreis = _cd.Discounts[discountPreis.Parent?.Index ?? ""]
                    .GetErgebnisNachlass(groupPreis, _cd.DiscountCalcMode, _cd.CurrencyMultiplier);

            calcStructure.Value = discountPreis;

            return calcStructure;
        }

        /// <summary>
        /// Adds every active calc group into this instance: totals, tax dictionaries per key, sum
        /// and discount collections, and project prices per position. Inactive groups are skipped.
        /// </summary>
        public void Merge(Dictionary<string, CalculatedZusammenstellung> calcGroup)
        {
            foreach (var (_, cg) in calcGroup)
            {
                if (cg.CurrentCg == null || cg.CurrentCg.IsActive())
                {
                    // Preise
                    AngebotspreisBrutto.AddPreis(cg.AngebotspreisBrutto);
                    AngebotspreisBruttoAfterSkonto.AddPreis(cg.AngebotspreisBruttoAfterSkonto);
                    AngebotspreisNetto.AddPreis(cg.AngebotspreisNetto);
                    AngebotspreisNettoAfterEndDiscount.AddPreis(cg.AngebotspreisNettoAfterEndDiscount);
                    AngebotspreisNettoAfterEndDiscountAndSkonto.AddPreis(cg.AngebotspreisNettoAfterEndDiscountAndSkonto);
                    EndDiscount.AddPreis(cg.EndDiscount);
                    SkontoPreis.AddPreis(cg.SkontoPreis);
                    SkontoPreisNetto.AddPreis(cg.SkontoPreisNetto);
                    TotalGroupDiscount.AddPreis(cg.TotalGroupDiscount);
                    TotalPreis.AddPreis(cg.TotalPreis);
                    TotalPreisEh.AddPreis(cg.TotalPreisEh);

                    // Steuern
                    MergePreisDictionary(TotalTaxBases, cg.TotalTaxBases);
                    // Keys missing here are created empty before adding, so tax keys from any
                    // merged group are kept.
                    MergePreisDictionary(TotalTaxPartsMinusSkonto, cg.TotalTaxPartsMinusSkonto);
                    MergePreisDictionary(TotalTax, cg.TotalTax);
                    MergePreisDictionary(TotalTaxMinusSkonto, cg.TotalTaxMinusSkonto);

                    // calcStructures / discounts
                    _discounts.Merge(cg._discounts);
                    // Merging combines the structure collections, so group sums and discounts from
                    // all merged groups are available to GetSum and GetDiscountPreis.
                    Sums.Merge(cg.Sums);
                    _ehSums.Merge(cg._ehSums);

                    // merge projekt preise
                    MergeSortedPositionPreis(cg);
                }
            }
        }

        private void MergeSortedPositionPreis(CalculatedZusammenstellung zus)
        {
            // Indexing by position Index combines prices of the same position from different
            // groups; the current list must not contain the same Index twice or ToDictionary
            // throws.
            var tempPositionPreise =
                _sortedProjectPreise.ToDictionary(x => x.Index, y => y);

            foreach (var pp in zus._sortedProjectPreise)
            {
                // New positions start from an empty price with the same parent, so the incoming
                // entry is added rather than taken over as an instance.
                if (!tempPositionPreise.ContainsKey(pp.Index))
                    tempPositionPreise.Add(pp.Index, new PositionPreis(pp.Parent));

                tempPositionPreise[pp.Index].AddPreis(pp);
            }

            // Resorting restores the descending order that the ABC ranking expects.
            _sortedProjectPreise = tempPositionPreise.Values.ToList();
            _sortedProjectPreise.Sort(new ProjektPreisComparer());
        }

        /// <summary>
        /// Adds component into sum key by key; component itself is only read.
        /// </summary>
        private static void MergePreisDictionary(SortedDictionary<int, PreisClass> sum, SortedDictionary<int, PreisClass> component)
        {
            foreach (var (key, value) in component)
            {
                if (!sum.ContainsKey(key))
                    sum.Add(key, new PreisClass());

                sum[key].AddPreis(value);
            }
        }

        private class ProjektPreisComparer : IComparer<PositionPreis>
        {
            /// <summary>
            /// Sorts by Gesamtpreis in descending order, largest price first.
            /// </summary>
            public int Compare(PositionPreis x, PositionPreis y)
            {
                if (x != null && y != null)
                    return y.Gesamtpreis.CompareTo(x.Gesamtpreis);

                // A null on either side counts as equal, so nulls keep no defined place in the
                // order.
                return 0;
            }
        }
    }
}
