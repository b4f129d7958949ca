/*
 * Computes an invoice summary in which each position is valued at converted prices, meaning each
 * actual quantity is priced per price period and service period rather than at one unit price.
 * While AddPreisToZusammenstellung runs, the sum-collection and grand-total hooks share one cached
 * conversion result for the position being added. ApplyCorrectSumsToPosCalculation compares these
 * sums with an ÖNorm summary and stores the differences per parent index. The print methods then
 * turn the per-period totals and those differences into printable price lines.
 */
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.Logics.Calculations;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Logics.Calculation
{
    public class CalculatedZusammenstellungRechnung : CalculatedZusammenstellung
    {
        public SortedDictionary<string, PreisPrintCollection> PreisPrintLines;
        public SortedDictionary<string, PreisPrintCollection> UmrechnungsprozentePrintLines;
        /// <summary>
        /// Stays null until ApplyCorrectSumsToPosCalculation runs; keyed by the parent index of the
        /// summed entries, each value holding the accumulated difference for that parent.
        /// </summary>
        public SortedDictionary<string, PositionPreis> PreisMatrixRoundingError;

        protected readonly CalcDataRechnung CdRe;
        private readonly bool _noRounding;

        #region Konstruktoren

        public CalculatedZusammenstellungRechnung(CalcDataRechnung cdRe, bool noRounding = false) : base(cdRe, null)
        {
            CdRe = cdRe;
            _noRounding = noRounding;
        }

        public CalculatedZusammenstellungRechnung(CalculatedZusammenstellungRechnung cl, CalcDataRechnung cdRe) : base(cl, cdRe)
        {
            CdRe = cdRe;
            _noRounding = cl._noRounding;
        }
        #endregion

        #region Calculate Methods
        private PositionPreis _currentPositionUmrechnung;
        private bool _reusePositionUmrechnung;

        /// <summary>
        /// Enables the conversion cache only for the duration of the base call, and the finally
        /// block clears it again even if the call throws. This keeps a result computed for one
        /// position from being reused for the next.
        /// </summary>
        public override void AddPreisToZusammenstellung(Position pos, PositionPreis ep, decimal menge)
        {
            _currentPositionUmrechnung = null;
            _reusePositionUmrechnung = true;
            try { base.AddPreisToZusammenstellung(pos, ep, menge); }
            finally { _currentPositionUmrechnung = null; _reusePositionUmrechnung = false; }
        }

        /// <summary>
        /// With the cache enabled, the first call computes the conversion and every later call
        /// returns that same object whatever price is passed. Without the cache, every call
        /// recomputes.
        /// </summary>
        private PositionPreis GetCurrentPositionUmrechnung(PositionPreisIndexed price)
        {
            if (!_reusePositionUmrechnung) return GetPositionPreisUmrechnung(price, CdRe.ActiveAzGroups, _noRounding, CdRe.Preisperioden);
            return _currentPositionUmrechnung ??= GetPositionPreisUmrechnung(price, CdRe.ActiveAzGroups, _noRounding, CdRe.Preisperioden);
        }

        /// <summary>
        /// Returns an empty price for the position when the project prices have no entry for its
        /// index or that entry is not indexed.
        /// </summary>
        public PositionPreis GetPositionSum(Position pos)
        {
            var ppi = CdRe.ProjectPreise.Contains(pos.Index) ? CdRe.ProjectPreise[pos.Index] as PositionPreisIndexed : null;
            if (ppi == null) return new PositionPreis(pos);
            return GetPositionPreisUmrechnung(ppi, CdRe.ActiveAzGroups, _noRounding, CdRe.Preisperioden);
        }

        /// <summary>
        /// The position's total at converted prices: each actual quantity of an active group is
        /// priced with the price that applies to its service period, period by period.
        /// </summary>
        private static PositionPreis GetPositionPreisUmrechnung(PositionPreisIndexed price, List<ICalcGroup> activeGroups, bool noRounding, PreisperiodeCollection preisperioden)
        {
            var sum = new PositionPreis(price.Parent);
            // Positions that are not billing positions, or have no actual quantity, yield the
            // empty sum.
            if (price.Parent is not AbrePosition { IstMenge: not null } abrePos) return sum;

            foreach (var pp in preisperioden)
            foreach (var calcGroup in activeGroups)
            foreach (var lz in pp.ActiveLeistungszeitraeume)
            {
                // Each quantity is restricted to one calculation group and one service period and
                // rounded with the default calculation rounding. For example, 10 units at 5 in
                // period 1 plus 4 units at 6 in period 2 add up to 74.
                var msp = new MengenSelectParams { CalcGroups = new() { calcGroup }, PriceGroup = lz, Mro = SettingsMengenRounding.DefaultCalcRoundingMb };
                var menge = abrePos.IstMenge.GetSum(abrePos.Einheit, msp);
                if (menge == decimal.Zero) continue;
                sum.AddPreis(PreisClass.MultiplyPreis(price.GetPreis(lz, noRounding), menge, noRounding), noRounding);
            }

            return sum;
        }

        #endregion

        #region Sum Collection

        protected override void AddPreisToCollection(int lvl, object indexObject, PositionPreis currentPreis, decimal? menge)
        {
            // The converted price is already a position total, so it goes into the collection
            // unscaled.
            const int multiplicator = 1;

            // Only the presence of a quantity is checked; its value is not used, because the
            // converted total is computed from the position's own actual quantities.
            if (!(currentPreis is PositionPreisIndexed ppi) || !menge.HasValue) return;

            var umrechnung = GetCurrentPositionUmrechnung(ppi);
            InitPreisInSumCollection(lvl, indexObject, umrechnung, multiplicator, _noRounding);
        }

        public override void CalculateSums(ICalcGroup cg, SettingsCalculation co)
        {
            // Group discounts are computed here only when discounts are not already applied inside
            // the positions.
            if (!co.DiscountsInPosition) CalculateGroupDiscounts();
            CalculatedEndSums(cg, co);
        }

        #endregion

        #region Endsumme

        protected override void AddPreisToTotalPreis(Position pos, PositionPreis ep, decimal menge)
        {
            var umrechnung = GetCurrentPositionUmrechnung(ep as PositionPreisIndexed);
            // The grand total receives the same cached converted price as the sum collection
            // during one addition, wrapped as a result price and added without rounding.
            TotalPreis.AddPreis(new ErgebnisPreis(umrechnung), false);
        }

        #endregion

        #region Print ADePT: Rundungskorrektur

        public void ApplyCorrectSumsToPosCalculation(CalculatedZusammenstellungRechnungOeNorm zusammenstellung)
        {
            // Rebuilt on every call, so differences from an earlier comparison never accumulate.
            PreisMatrixRoundingError = new SortedDictionary<string, PositionPreis>();

            foreach (var entry in zusammenstellung.Sums.ToList())
            {
                // Entries missing from this summary or with equal totals are skipped. The
                // difference is ÖNorm minus own, so an ÖNorm total of 100.00 against an own total
                // of 99.98 gives a correction of 0.02.
                if (!Sums.Contains(entry) || Sums[entry.Index].Value.Gesamtpreis - entry.Value.Gesamtpreis == decimal.Zero) continue;
                var roundingError = new PositionPreis(entry.Value);
                roundingError.SubtractPreis(Sums[entry.Index].Value, false);

                if (!PreisMatrixRoundingError.ContainsKey(entry.Parent.Index)) PreisMatrixRoundingError.Add(entry.Parent.Index, new PositionPreis(entry.Parent));

                PreisMatrixRoundingError[entry.Parent.Index].AddPreis(roundingError, false);
            }
        }
        #endregion

        #region PreisPrintLines

        public virtual SortedDictionary<string, PreisPrintCollection> GetPrintPreisLines(PositionPreisCollection ppCol,
            List<ICalcGroup> activeCalcGroups, DruckParamsPositionAbrechnung dp, AvaResource resource)
        {
            var result = new SortedDictionary<string, PreisPrintCollection>();
            foreach (var p in ppCol)
            {
                var prices = new PreisPrintCollection();
                var indexSum = new PositionPreis(p.Parent);

                // Positions without indexed prices or without an actual quantity still receive an
                // empty line collection.
                if (p is not PositionPreisIndexed ppi) { result[p.Parent.Index] = prices; continue; }
                if (p.Parent is not AbrePosition abrePos || abrePos.IstMenge == null) { result[p.Parent.Index] = prices; continue; }

                    // Only entries of active calculation groups with a non-zero value are kept for
                    // the per-period lines.
                    var filteredMenge = new MengeClass();
                    foreach (var entry in abrePos.IstMenge.Entries)
                    {
                        if (!activeCalcGroups.Contains(entry.CalcGroup) || entry.Value == decimal.Zero) continue;
                        filteredMenge.Entries.Add(entry);
                    }

                    var displayZeroCalculation = dp.PrintOriginalValues && filteredMenge.Entries.Count == 0;
                    // With no remaining quantity and original values not requested, the position
                    // gets no entry in the result at all.
                    if (filteredMenge.Entries.Count == 0 && !displayZeroCalculation) continue;

                    foreach (var pp in CdRe.Preisperioden)
                    {
                        var periodeSum = new PositionPreis(ppi.Parent);
                        decimal periodeSumMenge = default;

                        // After the loops, pc holds the price of the last service period in this
                        // price period that had a non-zero quantity. That price is what the
                        // single-unit line shows.
                        PreisClass pc = new PreisClass();
                        foreach (var calcGroup in activeCalcGroups)
                        {
                            foreach (var pg in pp.ActiveLeistungszeitraeume)
                            {
                                var mengen = new MengenSelectParams { CalcGroups = new() { calcGroup }, PriceGroup = pg, Mro = SettingsMengenRounding.DefaultCalcRoundingMb };

                                var currentMenge = filteredMenge.GetSum(abrePos.Einheit, mengen);
                                if (currentMenge == decimal.Zero) continue;

                                pc = ppi.GetPreis(pg, _noRounding);

                                periodeSum.AddPreis(PreisClass.MultiplyPreis(pc, currentMenge, _noRounding), _noRounding);
                                periodeSumMenge += currentMenge;
                            }
                        }

                        if (periodeSum.Gesamtpreis != decimal.Zero)
                        {
                            // Built for every period with a non-zero total but added only in the
                            // mode with unit prices.
                            var preisLine = new PreisPrintLine(prices.GetNextFreeNumber(), pp.Index, $"{resource.GetString("Umrechnungsprozente_PreisperiodeShort")} {pp.Index}", 1, pc, pc, true, true);

                            if (dp.PrintModePosPrice != RechnungPosPricePrintMode.Keine)
                            {
                                if (dp.PrintModePosPrice == RechnungPosPricePrintMode.MitEinzelpreisen)
                                    prices.Add(preisLine);
                                // The unit price shown is the period average, total divided by
                                // quantity. Using the example of 10 at 5 and 4 at 6, this gives 74
                                // over 14 units, about 5.29.
                                var preisLineGesamt = new PreisPrintLine(prices.GetNextFreeNumber(), pp.Index, $"{resource.GetString("Umrechnungsprozente_PreisperiodeShort")} {pp.Index}", periodeSumMenge, PreisClass.MultiplyPreis(periodeSum, periodeSumMenge != decimal.Zero ? decimal.One / periodeSumMenge : decimal.One, _noRounding), periodeSum, false, true);
                                prices.Add(preisLineGesamt);
                            }
                        }

                        indexSum.AddPreis(periodeSum, false);
                    }

                    // In the mode that prints no per-period prices, the sum line carries no label.
                    var currentMengeText =  dp.PrintModePosPrice == RechnungPosPricePrintMode.Keine ? "" : resource.GetString("Umrechnungsprozente_Gesamt");
                    // This quantity is taken from the unfiltered actual quantity over all active
                    // groups, and its average unit price is computed with rounding suppressed.
                    var menge = abrePos.IstMenge.GetSum(abrePos.Einheit, new MengenSelectParams() { CalcGroups = activeCalcGroups, Mro = SettingsMengenRounding.DefaultCalcRoundingMb });
                    var sumLine = new PreisPrintLine(prices.GetNextFreeNumber(), "", currentMengeText, menge, PreisClass.MultiplyPreis(indexSum, menge != decimal.Zero ? decimal.One / menge : decimal.One, true), indexSum, false, true);

                // The sum line is added when zero values are to be shown, when more than one line
                // precedes it, or when only the sum is printed and it is non-zero. A single total
                // line in a mode without unit prices therefore stands alone.
                if ((displayZeroCalculation || (prices.Count > 1 || (sumLine.Price.Gesamtpreis != decimal.Zero && dp.PrintModePosPrice == RechnungPosPricePrintMode.Keine))))
                        prices.Add(sumLine);

                result[p.Parent.Index] = prices;
            }
            return result;
        }
        public virtual SortedDictionary<string, PreisPrintCollection> GetUmrechnungsprozentePrintLines(DruckParamsPositionAbrechnung dp, AvaResource resource)
        {
            var printLines = new SortedDictionary<string, PreisPrintCollection>();
            foreach (var sum in Sums)
            {
                var priceLines = new PreisPrintCollection();

                // Sums whose parent is not a billing position are looked up under an empty key.
                var posIndex = (sum.Parent as AbrePosition)?.PosIndex ?? "";
                // Lines are produced only when ÖNorm adjustment is requested, the rounding
                // differences have already been computed, and the difference for this position is
                // not empty.
                if (dp.AdeptSumsToOeNorm
                    && PreisMatrixRoundingError != null
                    && PreisMatrixRoundingError.TryGetValue(posIndex, out var roundingError)
                    && roundingError.IsEmpty() == false)
                {
                    priceLines.Add(new PreisPrintLine(1, "", resource.GetString("Umrechnungsprozente_Zwischensumme"), 1, sum.Value, sum.Value, false, true));
                    priceLines.Add(new PreisPrintLine(2, "", resource.GetString("Umrechnungsprozente_Rundungskorrektur"), 1, roundingError, roundingError, false, true));

                    // SortedDictionary.Add throws if two sums resolve to the same position index.
                    printLines.Add(posIndex, priceLines);
                }
            }

            return printLines;
        }
        #endregion
    }
}
