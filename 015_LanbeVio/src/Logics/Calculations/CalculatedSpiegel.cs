using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using System.Collections.Concurrent;
using System.Text;
namespace LanbeVio.Logics.Calculations
{
    /// <summary>
    /// Declaration of logic class of quote comparison
    /// </summary>
    public class CalculatedSpiegel
    {
        /// <summary>
        /// Virtual bidder key for the guaranteed minimum price calculation.
        /// </summary>
        public const int VirtualMinBieterNumber = 99;

        /// <summary>
        /// Virtual bidder key for the arithmetic average price calculation.
        /// </summary>
        public const int VirtualAvgBieterNumber = 98;

        /// <summary>
        /// All active (real) bidders used for the main calculation loop.
        /// Virtual bidders are added afterwards via <see cref="InjectVirtualBieterPreise"/>.
        /// </summary>
        private List<BieterSpiegel> _activeBieter = null!;

        /// <summary>
        /// Dictionary of CalculatedLvs, using the bieterNumber as key and CalucalatedLvs static class as value
        /// </summary>
        public readonly ConcurrentDictionary<int, CalculatedLeistungsverzeichnisProjekt> CalculatedLvs;

        /// <summary>
        /// Dictionary of all Varianten, their preiceDifference and there positions
        /// </summary>
        internal SortedDictionary<string, CalculatedSpiegelVariante> CalculatedSpiegelVarianten;

        /// <summary>
        /// Dictionary of all Varianten, their preiceDifference and there positions, positions are ulgNetto discounted
        /// </summary>
        internal SortedDictionary<string, CalculatedSpiegelVariante> CalculatedSpiegelVariantenPosDiscounted;

        /// <summary>
        /// Eignungs kriterien of the Spiegel
        /// </summary>
        public KriteriumCollection EignungsKriterien;

        /// <summary>
        /// Zuschlagsk kriterien of the Spiegel
        /// </summary>
        public KriteriumCollection ZuschlagsKriterien;

        /// <summary>
        /// Constructor of logic class of tender comparison
        /// </summary>
        public CalculatedSpiegel(VariantengruppeCollection varianten)
        {
            CalculatedLvs = new();
            CalculatedSpiegelVarianten = InitCalculatedSpiegelVarianten(varianten);
            CalculatedSpiegelVariantenPosDiscounted = InitCalculatedSpiegelVarianten(varianten);
        }

        /// <summary>
        /// returns postions collection
        /// </summary>
        public PositionCollection Positions
        {
            // Every calculated LV shares the same position structure, so the first entry, in no
            // fixed order, is used. Before any calculation this returns an empty collection.
            get { return CalculatedLvs.FirstOrDefault().Value?.Positions ?? new PositionCollection(); }
        }

        /// <summary>
        /// returns bieter count
        /// </summary>
        public int BieterCount
        {
            // This throws until CalculateSpiegel has run, because _activeBieter is set only there.
            get { return _activeBieter.Count; }
        }

        /// <summary>
        /// Gets or sets whether the virtual minimum-price bidder is included in comparisons.
        /// </summary>
        public bool IncludeVirtualMinBieter { get; set; }

        /// <summary>
        /// Gets or sets whether the virtual average-price bidder is included in comparisons.
        /// </summary>
        public bool IncludeVirtualAvgBieter { get; set; }

        /// <summary>
        /// Initializing dictionary of all Varianten, their preiceDifference and there positions
        /// </summary>
        /// <returns></returns>
        private static SortedDictionary<string, CalculatedSpiegelVariante> InitCalculatedSpiegelVarianten(VariantengruppeCollection varianten)
        {
            // The empty key "" holds the comparison over all positions without a variant group.
            // Lookups fall back to it.
            SortedDictionary<string, CalculatedSpiegelVariante> result = new()
            {
                { "", new CalculatedSpiegelVariante(null) }
            };
            foreach (Variantengruppe vg in varianten)
                result.Add(vg.Nummer, new CalculatedSpiegelVariante(vg));
            return result;
        }

        /// <summary>
        /// Getter Method of List ActiveBieter
        /// </summary>
        /// <returns>List of BieterSpiegel of activeBieter</returns>
        public List<BieterSpiegel> GetListOfActiveBieter()
        {
            // This returns a copy, so callers can change the list without affecting the
            // calculation state.
            return [.. _activeBieter];
        }

        /// <summary>
        /// Returns active bieter sorted from lowest to highest price.
        /// </summary>
        /// <param name="vg">Which variant to check price of</param>
        /// <param name="bieterCount">Amount of the affected bieters</param>
        /// <param name="offset">How many bieters are omitted when counting</param>
        /// <param name="posDiscounted">Whether the discounted or the non-discounted variant should be used</param>
        /// <param name="customSortOrder">
        /// If provided, bieters are ordered by the specified bieter numbers first
        /// (in the given order), and any remaining bieters keep their price-based order.
        /// Pass null (or empty list) to use the natural price-based sorting.
        /// </param>
        public List<BieterSpiegel> GetListOfActiveBieter(CalcEnums.ICalcGroup vg, int bieterCount, int offset = 0, bool posDiscounted = false, List<int>? customSortOrder = null)
        {
            IEnumerable<BieterSpiegel> sortedEnum;

            if (customSortOrder != null && customSortOrder.Count > 0)
            {
                // Build a lookup so we can retrieve bieters in the user-specified order
                Dictionary<int, BieterSpiegel> bieterLookup = _activeBieter.ToDictionary(b => b.BieterNumber);

                List<BieterSpiegel> customOrdered = new();
                HashSet<int> orderedSet = new();

                // Numbers that are not active, and repeated numbers, are skipped. A repeated
                // number would otherwise add the same bidder twice.
                foreach (int number in customSortOrder)
                {
                    if (bieterLookup.TryGetValue(number, out BieterSpiegel? bs))
                    {
                        customOrdered.Add(bs);
                        orderedSet.Add(number);
                    }
                }

                // Append any active bieters not covered by customSortOrder, sorted by price
                IOrderedEnumerable<BieterSpiegel> priceOrdered = _activeBieter
                    .Where(b => !orderedSet.Contains(b.BieterNumber))
                    .OrderBy(b => GetCalculatedSpiegelVariante(vg, posDiscounted).Zusammenstellung[b.BieterNumber].AngebotspreisBruttoAfterSkonto.Gesamtpreis);

                customOrdered.AddRange(priceOrdered);
                sortedEnum = customOrdered;
            }
            else
            {
                sortedEnum = _activeBieter.OrderBy(b => GetCalculatedSpiegelVariante(vg, posDiscounted).Zusammenstellung[b.BieterNumber].AngebotspreisBruttoAfterSkonto.Gesamtpreis);
            }

            // Skip and Take allow paging. Example: offset 2 and count 3 return ranks 3 to 5.
            return sortedEnum.Skip(offset).Take(bieterCount).ToList();
        }

        /// <summary>
        /// Starts recalculating bieter dependent values and pricing matrix of the ersatzausschreibung.
        /// </summary>
        public void CalculateSpiegel(DataControl dc, LvProjectData project, SettingsCalculation co, AvaError ae)
        {
            List<BieterSpiegel> activeBieterLive = new();
            foreach (KeyValuePair<int, BieterSpiegel> kvp in project.Spiegel.BieterDictionary)
            {
                // Virtual bidders are excluded here even when active. The flags below decide
                // whether they are added later.
                if (kvp.Value.IsActive && !kvp.Value.IsVirtualBieter)
                    activeBieterLive.Add(kvp.Value);
            }

            IncludeVirtualMinBieter = project.Spiegel.BieterDictionary.TryGetValue(VirtualMinBieterNumber, out BieterSpiegel? vmin) && vmin.IsActive;
            IncludeVirtualAvgBieter = project.Spiegel.BieterDictionary.TryGetValue(VirtualAvgBieterNumber, out BieterSpiegel? vavg) && vavg.IsActive;

            this.CalculateSpiegel(dc, project, activeBieterLive, co, ae);
        }

        /// <summary>
        /// Starts recalculating bieter dependent values and pricing matrix of the ersatzausschreibung.
        /// </summary>
        public void CalculateSpiegel(DataControl dc, LvProjectData project, List<BieterSpiegel> activeBieter, SettingsCalculation co, AvaError ae)
        {
            try
            {
                _activeBieter = activeBieter;
                EignungsKriterien = project.Vergabe.Eignungskriterien;
                ZuschlagsKriterien = project.Vergabe.Zuschlagskriterien;

                // With no real bidders, the earlier results are left as they were; CalculatedLvs
                // and the position dictionaries are not cleared.
                if (activeBieter.Count == 0)
                {
                    return;
                }

                // Both sets of variants are cleared here, so Add in SetSpiegelVariante and in
                // CalculateSpiegelSummary starts from empty dictionaries on every call.
                foreach (CalculatedSpiegelVariante spiegelVariante in CalculatedSpiegelVarianten.Values.Concat(CalculatedSpiegelVariantenPosDiscounted.Values))
                {
                    spiegelVariante.SpiegelPositionDictionary.Clear();
                    spiegelVariante.Zusammenstellung.Clear();
                }
                CalculatedLvs.Clear();

                //for shadow calculation of Spiegel(-Teil) auswertung we need CalculatedLvs even for ausserVariante bieters
                List<Task> calcAngebotTasks = new();
                foreach (BieterSpiegel bs in _activeBieter)
                {
                    // Each task writes its own key into the ConcurrentDictionary, so the bidders
                    // are calculated in parallel without a lock.
                    calcAngebotTasks.Add(Task.Run(() => this.CalcAngebot(dc, project, bs, co, ae)));
                }
                Task.WaitAll([.. calcAngebotTasks]);

                SettingsMengenRounding mro = dc.Config.Mro;
                // The two sets of variants are filled in parallel. They share Positions and
                // CalculatedLvs, which are only read here.
                List<Task> tasks = new() { Task.Run(() => this.SetSpiegelVariante(CalculatedSpiegelVarianten, co, mro, false)), Task.Run(() => this.SetSpiegelVariante(CalculatedSpiegelVariantenPosDiscounted, co, mro, true)) };
                Task.WaitAll([.. tasks]);

                // After all real bidder prices are set, populate virtual bidder price rows and inject their totals
                this.InjectVirtualBieterPreise(CalculatedSpiegelVarianten);
                this.InjectVirtualBieterPreise(CalculatedSpiegelVariantenPosDiscounted);

                // The project prices of the virtual minimum bidder come from the undiscounted
                // default variant only.
                if (this.IncludeVirtualMinBieter && project.Spiegel.BieterDictionary.TryGetValue(VirtualMinBieterNumber, out BieterSpiegel? vminBieter))
                    PopulateVirtualBieterProjectPreise(CalculatedSpiegelVarianten, vminBieter, VirtualMinBieterNumber);
                if (this.IncludeVirtualAvgBieter && project.Spiegel.BieterDictionary.TryGetValue(VirtualAvgBieterNumber, out BieterSpiegel? vavgBieter))
                    PopulateVirtualBieterProjectPreise(CalculatedSpiegelVarianten, vavgBieter, VirtualAvgBieterNumber);

                // Both summaries read _activeBieter while it still holds only real bidders.
                tasks = new() { Task.Run(() => this.CalculateSpiegelSummary(CalculatedSpiegelVarianten, false)), Task.Run(() => this.CalculateSpiegelSummary(CalculatedSpiegelVariantenPosDiscounted, true)) };
                Task.WaitAll([.. tasks]);

                // This runs after the summary because it needs each variant's BestBieter and
                // replaces any entry at keys 99 or 98.
                this.InjectVirtualBieterZusammenstellung(CalculatedSpiegelVarianten, project.Spiegel.BieterDictionary, co.Taxes);
                this.InjectVirtualBieterZusammenstellung(CalculatedSpiegelVariantenPosDiscounted, project.Spiegel.BieterDictionary, co.Taxes);

                // Add virtual bidders to _activeBieter only after CalculateSpiegelSummary,
                // so their Zusammenstellung entries are not counted as participating bidders.
                if (this.IncludeVirtualMinBieter && project.Spiegel.BieterDictionary.TryGetValue(VirtualMinBieterNumber, out BieterSpiegel? vmin))
                    _activeBieter.Add(vmin);
                if (this.IncludeVirtualAvgBieter && project.Spiegel.BieterDictionary.TryGetValue(VirtualAvgBieterNumber, out BieterSpiegel? vavg))
                    _activeBieter.Add(vavg);

                // Recalculate virtual bidders an second time. The first pass is required before
                // InjectVirtualBieterZusammenstellung so priorLs exists; only measured differences
                // should then be persisted as ending discounts.
                List<Task> virtualRecalcTasks = new();
                // Discounts are cleared before this pass so the reconciliation below measures only
                // the rounding difference, not one left over from an earlier run.
                foreach (BieterSpiegel vBs in project.Spiegel.BieterDictionary.Values.Where(x => x.IsVirtualBieter && x.IsActive))
                {
                    BieterSpiegel capturedRecalcVBs = vBs;
                    // Clearing mutates the shared bidder object, so reconciliation must come after
                    // Task.WaitAll and before the next pass.
                    capturedRecalcVBs.Discounts.Clear();
                    virtualRecalcTasks.Add(Task.Run(() => this.CalcAngebot(dc, project, capturedRecalcVBs, co, ae)));
                }
                Task.WaitAll([.. virtualRecalcTasks]);
                // Only the default variant is compared, so the stored discount aligns that variant
                // alone. Other variants may still differ by rounding.
                this.ReconcileVirtualBieterDiscounts(project.Spiegel.BieterDictionary);

                // Recalculate CalcAngebot for all virtual bidders a second time because of rounding difference
                List<Task> virtualSummaryTasks = new();
                // This pass applies the discount entries just added, so the virtual bidders'
                // calculated LVs include the compensation.
                foreach (BieterSpiegel vBs in project.Spiegel.BieterDictionary.Values.Where(x => x.IsVirtualBieter && x.IsActive))
                {
                    BieterSpiegel capturedSumVBs = vBs;
                    virtualSummaryTasks.Add(Task.Run(() => this.CalcAngebot(dc, project, capturedSumVBs, co, ae)));
                }
                Task.WaitAll([.. virtualSummaryTasks]);

                // Recalculate CalcAngebot for all inactive/deleted bidders
                List<Task> inactiveRecalcTasks = new();
                // Inactive bidders are calculated last, so their LVs exist for display but never
                // take part in ranking or averages.
                foreach (BieterSpiegel bsl in project.Spiegel.BieterDictionary.Values.Where(x => !x.IsActive && !x.IsVirtualBieter))
                {
                    BieterSpiegel capturedBsl = bsl;
                    inactiveRecalcTasks.Add(Task.Run(() => this.CalcAngebot(dc, project, capturedBsl, co, ae)));
                }
                Task.WaitAll([.. inactiveRecalcTasks]);
            }
            catch (Exception ex)
            {
                // If an error occurs, it is reported and the calculation stops
                ae.OnError(nameof(CalculateSpiegel), ErrorType.Warning, ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// For each active virtual bidder, adds an ending discount entry to that bidder so its recalculated total
        /// after end discount matches the total of its Zusammenstellung in the default variant.
        /// </summary>
        private void ReconcileVirtualBieterDiscounts(SortedDictionary<int, BieterSpiegel> bieterDictionary)
        {
            // Without the default variant "" there is no reference total, so no virtual bidder
            // gets a compensating discount.
            if (!CalculatedSpiegelVarianten.TryGetValue("", out CalculatedSpiegelVariante? griesVar))
                return;

            int[] virtualKeys = new[] { VirtualMinBieterNumber, VirtualAvgBieterNumber };
            foreach (int virtualKey in virtualKeys)
            {
                bool virtualActive = virtualKey == VirtualMinBieterNumber ? this.IncludeVirtualMinBieter : this.IncludeVirtualAvgBieter;
                if (!virtualActive
                    || !bieterDictionary.TryGetValue(virtualKey, out BieterSpiegel? virtualBieter)
                    || !griesVar.Zusammenstellung.TryGetValue(virtualKey, out CalculatedSpiegelZusammenstellung? zus)
                    || !this.CalculatedLvs.TryGetValue(virtualKey, out CalculatedLeistungsverzeichnisProjekt? virtualLv))
                {
                    continue;
                }

                // After the second pass, any additional end discount on the virtual bidder is purely a
                // rounding compensation. Persist only that measured difference.
                decimal totalAfterDiscountNoSkonto = virtualLv
                    .GetCalculatedZusammenstellung(null, false)
                    .AngebotspreisNettoAfterEndDiscount.Gesamtpreis;

                // Example: a comparison total of 1000.00 and a recalculated total of 999.97 give a
                // diff of 0.03, added as a discount entry. A diff of zero adds nothing.
                decimal diff = zus.AngebotspreisNettoAfterEndDiscount.Gesamtpreis - totalAfterDiscountNoSkonto;
                if (diff != 0)
                {
                    virtualBieter.Discounts.Add(new Nachlass((Position?)null, diff, true));
                }
            }
        }


        /// <summary>
        /// Populates <paramref name="virtualBieter"/>'s ProjectPreise from the first <c>""</c>-var's position dictionary,
        /// using the prices of each non-group position indexed by <paramref name="virtualKey"/>.
        /// </summary>
        private static void PopulateVirtualBieterProjectPreise(
            SortedDictionary<string, CalculatedSpiegelVariante> csvCol,
            BieterSpiegel virtualBieter,
            int virtualKey)
        {
            virtualBieter.ProjectPreise.Clear();

            if (!csvCol.TryGetValue("", out CalculatedSpiegelVariante? griesVar))
                return;

            foreach (KeyValuePair<string, CalculatedSpiegelPosition> kvp in griesVar.SpiegelPositionDictionary)
            {
                LeistungsPosition? lp = kvp.Value.ParentLp;
                if (lp == null || lp.Typ <= PosTyp.UuuUlg)
                    continue; // group positions get no price for the virtual bidder

                if (kvp.Value.BieterPreise.TryGetValue(virtualKey, out PreisClass? preis))
                    virtualBieter.ProjectPreise.Add(new PositionPreis(preis, lp));
            }
        }

        /// <summary>
        /// Virtual bidders are calculated on a copy in the target currency, so the stored bidder's
        /// currency stays unchanged. Real bidders keep their own currency.
        /// </summary>
        private void CalcAngebot(DataControl dc, LvProjectData project, BieterSpiegel bs, SettingsCalculation co, AvaError ae)
        {
            BieterSpiegel targetBs = bs.IsVirtualBieter ? new BieterSpiegel(bs) { Currency = co.TargetCurrency } : bs;
            SettingsCalculation calcSettings = new(co)
            {
                TargetCurrency = targetBs.Currency,
                TargetCurrency2 = null
            };

            // The second currency is always the target currency, so every LV can show amounts
            // converted into it.
            CalculatedLeistungsverzeichnisProjekt cLv = LogicProject.CalculateAngebot(project, dc.Config, targetBs, calcSettings, ae);
            cLv.Cd.SecondCurrency = LocalizationManager.GetCurrencyById(co.TargetCurrency);
            cLv.SetSecondCurrencyActive(true);
            // The key is the original bidder number, so a virtual copy still ends up under 99 or
            // 98.
            CalculatedLvs[bs.BieterNumber] = cLv;
        }

        /// <summary>
        /// Injects or replaces Zusammenstellung entries for the virtual min/avg bidders.
        /// </summary>
        private void InjectVirtualBieterZusammenstellung(
            SortedDictionary<string, CalculatedSpiegelVariante> csvCol,
            SortedDictionary<int, BieterSpiegel> bieterDictionary,
            TaxCollection taxes)
        {
            foreach (CalculatedSpiegelVariante var in csvCol.Values)
            {
                // A variant with no entries, or whose best bidder has no entry, gets no virtual
                // bidders.
                if (var.Zusammenstellung.Count == 0 || !var.Zusammenstellung.ContainsKey(var.BestBieter))
                {
                    continue;
                }

                //take prices from matrix "best bieter" to sum up number but keep zusammenstellung component
                decimal griesSumNetAfterEndDiscount = var.Zusammenstellung[var.BestBieter].AngebotspreisNettoAfterEndDiscount.Gesamtpreis;
                decimal griesSumBrut = var.Zusammenstellung[var.BestBieter].AngebotspreisBrutto.Gesamtpreis;
                decimal griesSumBrutSkonto = var.Zusammenstellung[var.BestBieter].AngebotspreisBruttoAfterSkonto.Gesamtpreis;
                decimal griesSumNettoSkonto = var.Zusammenstellung[var.BestBieter].AngebotspreisNettoAfterEndDiscountAndSkonto.Gesamtpreis;

                int[] keys = new[] { VirtualMinBieterNumber, VirtualAvgBieterNumber };
                foreach (int key in keys)
                {
                    bool active = key == VirtualMinBieterNumber ? this.IncludeVirtualMinBieter : this.IncludeVirtualAvgBieter;
                    if (!active || !bieterDictionary.TryGetValue(key, out BieterSpiegel? virtualBieter))
                        continue;

                    decimal sumNet, sumNetAfterEnd, sumNetAfterEndSkonto, sumTotalDiscount, sumNetWithoutDiscount, sumBrut, sumBrutSkonto, sumSkonto, sumSkontoNetto;

                    if (key == VirtualAvgBieterNumber)
                    {
                        // Compute the average from the real (non-virtual) bidder Zusammenstellungen in this var.
                        List<CalculatedSpiegelZusammenstellung> realZus = var.Zusammenstellung.Values
                            .Where(z => !z.Bieter.IsVirtualBieter)
                            .ToList();
                        if (realZus.Count == 0)
                            continue;
                        int n = realZus.Count;
                        // Example: net totals of 100, 200 and 300 from three bidders give an
                        // average net of 200.
                        sumNet = realZus.Sum(z => z.AngebotspreisNetto.Gesamtpreis) / n;
                        sumNetAfterEnd = realZus.Sum(z => z.AngebotspreisNettoAfterEndDiscount.Gesamtpreis) / n;
                        sumNetAfterEndSkonto = realZus.Sum(z => z.AngebotspreisNettoAfterEndDiscountAndSkonto.Gesamtpreis) / n;
                        sumTotalDiscount = realZus.Sum(z => z.EndDiscount.Gesamtpreis) / n;
                        sumNetWithoutDiscount = realZus.Sum(z => z.AngebotsPreisNettoWithoutDiscount.Gesamtpreis) / n;
                        sumBrut = realZus.Sum(z => z.AngebotspreisBrutto.Gesamtpreis) / n;
                        sumBrutSkonto = realZus.Sum(z => z.AngebotspreisBruttoAfterSkonto.Gesamtpreis) / n;
                        sumSkonto = realZus.Sum(z => z.SkontoPreis.Gesamtpreis) / n;
                        sumSkontoNetto = realZus.Sum(z => z.SkontoPreisNetto.Gesamtpreis) / n;
                    }
                    else
                    {
                        // Sum up the injected minimum prices of all non-group positions of this variant
                        decimal totNet = 0, totNetWithTax = 0;
                        foreach (CalculatedSpiegelPosition csp in var.SpiegelPositionDictionary.Values)
                        {
                            if (csp.ParentLp == null || csp.ParentLp.Typ <= PosTyp.UuuUlg || !csp.ParentLp.IsPosInCalcGroup(var.CurrentVg))
                                continue;
                            if (!csp.BieterPreise.TryGetValue(key, out PreisClass? preis))
                                continue;
                            decimal posTotal = preis.GetGesamtpreis(csp.Menge, false);
                            totNet += posTotal;
                            // The tax key is the whole-number tax id. An unknown key counts as 0 %
                            // tax.
                            string taxKey = csp.ParentLp.TaxId.ToString("0");
                            decimal taxPct = taxes.Contains(taxKey) ? taxes[taxKey].Value : 0m;
                            // Example: a position total of 200 at 20 % adds 240 to the gross sum.
                            totNetWithTax += posTotal * (1m + taxPct / 100m);
                        }

                        sumNet = totNet;
                        sumNetAfterEnd = totNet;
                        sumNetAfterEndSkonto = totNet;
                        sumTotalDiscount = 0m;
                        sumNetWithoutDiscount = totNet;
                        sumBrut = totNetWithTax;
                        sumBrutSkonto = totNetWithTax;
                        sumSkonto = 0m;
                        sumSkontoNetto = 0m;
                    }

                    CalculatedSpiegelZusammenstellung cSpieg = new()
                    {
                        Bieter = virtualBieter,
                        AngebotspreisNetto = new ErgebnisPreis(sumNet),
                        AngebotspreisNettoAfterEndDiscount = new ErgebnisPreis(sumNetAfterEnd),
                        AngebotspreisNettoAfterEndDiscountAndSkonto = new ErgebnisPreis(sumNetAfterEndSkonto),
                        EndDiscount = new ErgebnisPreis(sumTotalDiscount),
                        AngebotsPreisNettoWithoutDiscount = new ErgebnisPreis(sumNetWithoutDiscount),
                        AngebotspreisBrutto = new ErgebnisPreis(sumBrut),
                        AngebotspreisBruttoAfterSkonto = new ErgebnisPreis(sumBrutSkonto),
                        SkontoPreis = new ErgebnisPreis(sumSkonto),
                        SkontoPreisNetto = new ErgebnisPreis(sumSkontoNetto),
                        PercentageValueSumNetto = SetPercentageOfBestPreis(sumNetAfterEnd, griesSumNetAfterEndDiscount),
                        PercentageValueSumNettoSkonto = SetPercentageOfBestPreis(sumNetAfterEndSkonto, griesSumNettoSkonto),
                        PercentageValueSumBrutto = SetPercentageOfBestPreis(sumBrut, griesSumBrut),
                        PercentageValueSumBruttoSkonto = SetPercentageOfBestPreis(sumBrutSkonto, griesSumBrutSkonto),
                    };
                    var.Zusammenstellung[key] = cSpieg;
                }
            }
        }
        private void InjectVirtualBieterPreise(SortedDictionary<string, CalculatedSpiegelVariante> csvCol)
        {
            foreach (CalculatedSpiegelVariante var in csvCol.Values)
            {
                foreach (CalculatedSpiegelPosition csp in var.SpiegelPositionDictionary.Values)
                {
                    if (this.IncludeVirtualMinBieter)
                        csp.BieterPreise[VirtualMinBieterNumber] = csp.MinPreis ?? new PreisClass();
                    if (this.IncludeVirtualAvgBieter)
                        csp.BieterPreise[VirtualAvgBieterNumber] = csp.AveragePreis ?? new PreisClass();
                }
            }
        }

        /// <summary>
        /// Method of calculating points with all set Criterias for current variant
        /// </summary>
        /// <param name="bs">bieter Spiegel</param>
        /// <param name="vg">variantengruppe</param>
        public decimal GetZuschlagskriterienSum(BieterSpiegel bs, CalcEnums.ICalcGroup vg)
        {
            decimal result = 0;
            foreach (KriteriumPunkteZuschlag z in bs.Zuschlagskriterien)
            {
                result += z.GetWeightedPoints(this, bs, vg, Globals.NfpMengen);
            }

            return result;
        }

        /// <summary>
        /// Sets all positions of all variants for any root and sub calculation
        /// </summary>
        private void SetSpiegelVariante(SortedDictionary<string, CalculatedSpiegelVariante> csvCol, SettingsCalculation co, SettingsMengenRounding mro, bool posDiscounted)
        {
            MengenSelectParams splParams = new()
            {
                Mro = mro
            };

            // Only real bidders are iterated for position dispositions; virtual bidder prices are injected separately
            List<BieterSpiegel> realBieter = [.. _activeBieter.Where(b => !b.IsVirtualBieter)];

            foreach (CalculatedSpiegelVariante csvar in csvCol.Values)
            {
                splParams.CalcGroups = [csvar.CurrentVg];
                foreach (Position pos in Positions)
                {
                    if (pos is LeistungsPosition lp)
                    {
                        // Group positions are always kept so their sums exist. Other positions are
                        // kept only if they are in the group or unused positions are calculated
                        // too.
                        if (lp.Typ <= PosTyp.UuuUlg || lp.IsPosInCalcGroup(csvar.CurrentVg) || co.CalculateUnusedPositions)
                        {
                            CalculatedSpiegelPosition? cPos = null;
                            if (lp.Typ <= PosTyp.UuuUlg)
                            {
                                cPos = new CalculatedSpiegelPosition(CalculatedLvs, [.. realBieter], lp, csvar.CurrentVg, posDiscounted);
                            }
                            else if (lp.Typ == PosTyp.Grundposition || lp.Typ == PosTyp.UngeteiltePosition || lp.Typ == PosTyp.Folgeposition)
                            {
                                // Positions without a unit, or non-essential positions when only
                                // essential ones are wanted, are left out of the comparison.
                                if (!EinheitClass.IsSet(lp.Einheit) || (co.OnlyWesentlichePositions && !lp.IsWesentlichePosition))
                                {
                                    continue;
                                }
                                else
                                {
                                    cPos = new CalculatedSpiegelPosition(CalculatedLvs, realBieter, lp, Positions[lp.PosIndex].GetSum(splParams), false, posDiscounted);
                                }
                            }

                            if (cPos != null)
                            {
                                // PosIndex must be unique within a variant, otherwise Add throws.
                                csvar.SpiegelPositionDictionary.Add(lp.PosIndex, cPos);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns CalculatedSpiegelVariante of Variantengruppe or default variant ("") if True / groupName otherwise
        /// </summary>
        /// <param name="cg"></param>
        /// <param name="posDiscounted"></param>
        /// <returns></returns>
        public CalculatedSpiegelVariante GetCalculatedSpiegelVariante(CalcEnums.ICalcGroup cg, bool posDiscounted = false)
        {
            if (posDiscounted)
            {
                // A null group or an unknown group index falls back to the default variant "".
                return cg == null || !this.CalculatedSpiegelVariantenPosDiscounted.TryGetValue(cg.Index, out CalculatedSpiegelVariante? val) ? this.CalculatedSpiegelVariantenPosDiscounted[""] : val;
            }
            else
            {
                return cg == null || !this.CalculatedSpiegelVarianten.TryGetValue(cg.Index, out CalculatedSpiegelVariante? val) ? this.CalculatedSpiegelVarianten[""] : val;
            }
        }

        /// <summary>
        /// Gets a dictionary containing the scale factor of all guaranteed minimum prices in relation to the bieter quote for each Ulg-Grundposition
        /// </summary>
        /// <param name="positions"></param>
        /// <param name="vg"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public Dictionary<string, decimal> GetMinPreisBestBieterScaleFactor(PositionCollection positions, Variantengruppe vg, SettingsExportToKostenschaetzung.MinPresScaleMode mode)
        {
            Dictionary<string, decimal> result = [];
            List<string> allUlgPositionPosIndices = [];
            // In Total mode one factor is computed for the whole offer, stored under the key "".
            if (mode == SettingsExportToKostenschaetzung.MinPresScaleMode.Total)
            {
                allUlgPositionPosIndices.Add("");
            }
            else
            {
                foreach (Position? pos in positions)
                {
                    if (pos.Typ >= PosTyp.Ulg)
                    {
                        string posIndex = pos.GetBasePositionPosIndexString(mode == SettingsExportToKostenschaetzung.MinPresScaleMode.Ulg ? PosTyp.Ulg : PosTyp.Lg);
                        if (!allUlgPositionPosIndices.Contains(posIndex) && !string.IsNullOrEmpty(posIndex))
                        {
                            allUlgPositionPosIndices.Add(posIndex);
                        }
                    }
                }
            }

            CalculatedSpiegelVariante csVar = this.GetCalculatedSpiegelVariante(vg, true);

            foreach (string posIndex in allUlgPositionPosIndices)
            {
                decimal minPresAverageCalc;
                decimal averageCalcPres;

                if (posIndex == "")
                {
                    minPresAverageCalc = csVar.TheoreticalMinPreis;
                    // Reading this throws if no summary has run yet, because BestBieter is then
                    // unset.
                    averageCalcPres = CalculatedLvs[csVar.BestBieter].GetCalculatedZusammenstellung(vg, true).AngebotspreisNetto.Gesamtpreis;
                }
                else
                {
                    if (!csVar.SpiegelPositionDictionary.TryGetValue(posIndex, out CalculatedSpiegelPosition? cSp))
                        continue;
                    minPresAverageCalc = cSp.TheoreticalMinPreis;
                    averageCalcPres = CalculatedLvs[csVar.BestBieter].GetSum(positions[posIndex], vg, true).Gesamtpreis;
                }

                // A factor of 1 leaves prices unchanged when either side is zero, which also
                // avoids dividing by zero.
                if (averageCalcPres == 0 || minPresAverageCalc == 0)
                {
                    result.Add(posIndex, 1); //zeroing factor
                }
                else
                {
                    // Example: a best-bidder total of 1200 over a minimum total of 1000 gives 1.2.
                    // Values above 10 are capped at 10. No lower bound is applied.
                    decimal f = averageCalcPres / minPresAverageCalc;
                    if (f > 10) { f = 10; } //resticting factor to 10 max
                    result.Add(posIndex, f);
                }
            }

            return result;
        }

        /// <summary>
        /// Sets summary of all CalculatedSpiegelVariantes
        /// </summary>
        private void CalculateSpiegelSummary(SortedDictionary<string, CalculatedSpiegelVariante> csvDic, bool posDiscounted)
        {
            foreach (CalculatedSpiegelVariante csv in csvDic.Values)
            {
                // Bidders without a calculated LV sort as price 0 and so rank first. They then get
                // no Zusammenstellung entry, yet can still be BestBieter.
                List<BieterSpiegel> offers = _activeBieter.OrderBy(bs => this.CalculatedLvs.TryGetValue(bs.BieterNumber, out CalculatedLeistungsverzeichnisProjekt? cLv) ? cLv.GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).AngebotspreisBruttoAfterSkonto.Gesamtpreis : 0).ToList();

                // First throws on an empty list, but CalculateSpiegel returns before this point
                // when there are no bidders.
                csv.BestBieter = offers.First().BieterNumber;
                // The qualified best and worst bidders come from the same price order. Either is
                // null if no bidder meets the suitability criteria.
                csv.BestBieterWithEignung = offers.FirstOrDefault(bs => bs.MeetsEignung());
                csv.WorstBieterWithEignung = offers.LastOrDefault(bs => bs.MeetsEignung());

                //take prices from matrix "best bieter" to sum up number but keep zusammenstellung component
                decimal griesSumBrutSkonto = this.CalculatedLvs[csv.BestBieter].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).AngebotspreisBruttoAfterSkonto.Gesamtpreis;
                decimal griesSumBrut = this.CalculatedLvs[csv.BestBieter].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).AngebotspreisBrutto.Gesamtpreis;
                decimal griesSumNettoSkonto = this.CalculatedLvs[csv.BestBieter].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).AngebotspreisNettoAfterEndDiscountAndSkonto.Gesamtpreis;
                decimal griesSumNetto = this.CalculatedLvs[csv.BestBieter].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).AngebotspreisNettoAfterEndDiscount.Gesamtpreis;

                foreach (BieterSpiegel bs in offers)
                {
                    if (this.CalculatedLvs.ContainsKey(bs.BieterNumber) && this.CalculatedLvs.ContainsKey(csv.BestBieter))
                    {
                        CalculatedSpiegelZusammenstellung cSpieg = new()
                        {
                            Bieter = bs
                        };

                        cSpieg.AngebotspreisNetto = this.CalculatedLvs[cSpieg.Bieter.BieterNumber].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).AngebotspreisNetto;
                        cSpieg.AngebotspreisNettoAfterEndDiscount = this.CalculatedLvs[cSpieg.Bieter.BieterNumber].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).AngebotspreisNettoAfterEndDiscount;
                        cSpieg.AngebotspreisNettoAfterEndDiscountAndSkonto = this.CalculatedLvs[cSpieg.Bieter.BieterNumber].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).AngebotspreisNettoAfterEndDiscountAndSkonto;
                        cSpieg.EndDiscount = this.CalculatedLvs[cSpieg.Bieter.BieterNumber].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).EndDiscount;
                        cSpieg.SetTotalDiscount(this.CalculatedLvs[cSpieg.Bieter.BieterNumber].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).TotalDiscount);
                        // The price without discount is the net after end discount minus the total
                        // discount, which is subtracted as stored.
                        cSpieg.AngebotsPreisNettoWithoutDiscount = new ErgebnisPreis(cSpieg.AngebotspreisNettoAfterEndDiscount);
                        cSpieg.AngebotsPreisNettoWithoutDiscount.SubtractPreis(cSpieg.TotalDiscount, false);
                        // A zero base is replaced by 1 to avoid division by zero. The result is
                        // clamped to ±99999 to stay within range.
                        cSpieg.PercentageValueTotalDiscount = cSpieg.TotalDiscount.Gesamtpreis / (cSpieg.AngebotsPreisNettoWithoutDiscount.Gesamtpreis != 0 ? cSpieg.AngebotsPreisNettoWithoutDiscount.Gesamtpreis : 1) * 100;
                        if (cSpieg.PercentageValueTotalDiscount > 99999) { cSpieg.PercentageValueTotalDiscount = 99999; }
                        if (cSpieg.PercentageValueTotalDiscount < -99999) { cSpieg.PercentageValueTotalDiscount = -99999; }

                        cSpieg.PercentageValueDiscount = cSpieg.EndDiscount.Gesamtpreis / (cSpieg.AngebotspreisNetto.Gesamtpreis != 0 ? cSpieg.AngebotspreisNetto.Gesamtpreis : 1) * 100;
                        if (cSpieg.PercentageValueDiscount > 99999) { cSpieg.PercentageValueDiscount = 99999; }
                        if (cSpieg.PercentageValueDiscount < -99999) { cSpieg.PercentageValueDiscount = -99999; }

                        cSpieg.AngebotspreisBrutto = this.CalculatedLvs[cSpieg.Bieter.BieterNumber].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).AngebotspreisBrutto;
                        cSpieg.AngebotspreisBruttoAfterSkonto = this.CalculatedLvs[cSpieg.Bieter.BieterNumber].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).AngebotspreisBruttoAfterSkonto;

                        cSpieg.SkontoPreis = this.CalculatedLvs[cSpieg.Bieter.BieterNumber].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).SkontoPreis;
                        cSpieg.SkontoPreisNetto = this.CalculatedLvs[cSpieg.Bieter.BieterNumber].GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).SkontoPreisNetto;

                        //For Percentage Values
                        cSpieg.PercentageValueSumBruttoSkonto = SetPercentageOfBestPreis(cSpieg.AngebotspreisBruttoAfterSkonto.Gesamtpreis, griesSumBrutSkonto);
                        cSpieg.PercentageValueSumBrutto = SetPercentageOfBestPreis(cSpieg.AngebotspreisBrutto.Gesamtpreis, griesSumBrut);
                        cSpieg.PercentageValueSumNettoSkonto = SetPercentageOfBestPreis(cSpieg.AngebotspreisNettoAfterEndDiscountAndSkonto.Gesamtpreis, griesSumNettoSkonto);
                        cSpieg.PercentageValueSumNetto = SetPercentageOfBestPreis(cSpieg.AngebotspreisNettoAfterEndDiscount.Gesamtpreis, griesSumNetto);

                        csv.Zusammenstellung.Add(bs.BieterNumber, cSpieg);
                    }
                }

                // The theoretical minimum is rebuilt from zero on every run, so repeated
                // calculations do not add up.
                csv.TheoreticalMinPreis = 0;

                //get a dictionary that has all positions for each ordinal grouped together
                SortedDictionary<string, List<Position>> orderedPositions = LogicProject.GetGroupOrderedPositionList([.. csv.SpiegelPositionDictionary.Values.Select(csp => csp.ParentLp)]);

                foreach (CalculatedSpiegelPosition csp in csv.SpiegelPositionDictionary.Values)
                {
                    if (!csp.ParentLp.IsPosInCalcGroup(csv.CurrentVg))
                        continue;

                    if (csp.ParentLp.Typ <= PosTyp.UuuUlg) //sum up all minimum prices for an ulg position
                    {
                        csp.TheoreticalMinPreis = 0;

                        // A group's minimum adds up minimum price times quantity over its
                        // non-group children in the same variant.
                        foreach (Position lp in orderedPositions[csp.ParentLp.PosIndex].Where(x => x.Typ > PosTyp.UuuUlg))
                        {
                            if (lp.IsPosInCalcGroup(csv.CurrentVg) && csv.SpiegelPositionDictionary.TryGetValue(lp.PosIndex, out CalculatedSpiegelPosition? cSpLocal))
                            {
                                csp.TheoreticalMinPreis += (cSpLocal.MinPreis ?? new PreisClass()).Gesamtpreis * cSpLocal.Menge;
                            }
                        }
                    }
                    else
                    {
                        if (EinheitClass.IsSet(csp.ParentLp.Einheit) && this.CalculatedLvs.TryGetValue(csv.BestBieter, out CalculatedLeistungsverzeichnisProjekt? cLv))
                        {
                            // Example: a minimum unit price of 12.50 at quantity 4 adds 50 to the
                            // variant minimum.
                            csv.TheoreticalMinPreis += (csp.MinPreis ?? new PreisClass()).Gesamtpreis * csp.Menge;

                            //calc here the position ABC values -> preferable ABC values for each position that is not Bedarfsposition
                            csp.AbcSign = cLv.GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).GetPosAbcGroup(csp.ParentLp.PosIndex);
                            csp.AbcValue = cLv.GetCalculatedZusammenstellung(csv.CurrentVg, posDiscounted).GetPosAbcPercentValue(csp.ParentLp.PosIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets PercentageValue of bieter in respect to the bestBieter
        /// </summary>
        /// <param name="gesamtPrice"></param>
        /// <param name="bestPrice"></param>
        /// <returns></returns>
        private static decimal SetPercentageOfBestPreis(decimal gesamtPrice, decimal bestPrice)
        {
            // A best price of 0 is treated as 1, so the result is the raw amount times 100. Only
            // the upper bound is capped.
            if (bestPrice == 0)
            { bestPrice = 1; }

            decimal ret = gesamtPrice / bestPrice * 100;
            if (ret > 99999) { ret = 99999; }

            return ret;
        }

        /// <summary>
        /// Returns the highest MaxPreisReportValue of all calculated LVs, at least 10000
        /// </summary>
        /// <returns>the highest report value</returns>
        public decimal GetMaxPreisReportValue()
        {
            // The floor of 10000 holds even when there are no LVs.
            decimal result = 10000;
            foreach (CalculatedLeistungsverzeichnisProjekt clv in CalculatedLvs.Values)
            {
                decimal ret = clv.GetMaxPreisReportValue();
                if (ret > result) { result = ret; }
            }

            return result;
        }

        /// <summary>
        /// Gets the projected Preis of given CalculatedSpiegelPosition and given BieterSpiegel for a certain variant of the Spiegel
        /// </summary>
        /// <param name="csp"></param>
        /// <param name="bs"></param>
        /// <param name="sumType"></param>
        /// <param name="posDiscounted"></param>
        /// <returns></returns>
        public PreisClass GetPreis(CalculatedSpiegelPosition csp, BieterSpiegel bs, SumType sumType, bool posDiscounted)
        {
            //do not use this method to get priByMenge, my be problematic because of priByMenge bieter values from different bieters

            if (bs.IsVirtualBieter)
            {
                // Virtual bidders have no real-bidder entry in BieterPreise; prices are injected separately.
                return csp.BieterPreise.TryGetValue(bs.BieterNumber, out PreisClass? virtPreis) ? virtPreis : new PreisClass();
            }

            // The indexer throws for a real bidder without a price entry at this position.
            PreisClass preis = csp.BieterPreise[bs.BieterNumber];
            if (csp.ParentLp == null)
            {
                return preis;
            }

            if (preis == null || csp.ParentLp.Typ == PosTyp.None)
            {
                return new PreisClass();
            }

            // Group positions take the prices stored per position. Other position types are read
            // from the bidder's LV.
            if (csp.ParentLp.Typ <= PosTyp.UuuUlg)
            {
                switch (sumType)
                {
                    case SumType.Discounted:
                        return preis;

                    case SumType.Discount:
                        // An unhandled SumType on a group position falls through to an empty
                        // price.
                        return csp.DiscountPreise[bs.BieterNumber];

                    case SumType.NotDiscounted:
                        return csp.OriginalPreise[bs.BieterNumber];
                }
            }
            else if (csp.ParentLp.Typ == PosTyp.Grundposition || csp.ParentLp.Typ == PosTyp.UngeteiltePosition || csp.ParentLp.Typ == PosTyp.Folgeposition)
            {
                if (this.CalculatedLvs[bs.BieterNumber].ContainsPreis(csp.ParentLp.PosIndex))
                {
                    return this.CalculatedLvs[bs.BieterNumber].GetPreis(csp.ParentLp, posDiscounted, true);
                }
            }

            return new PreisClass();
        }

        /// <summary>
        /// Gets the difference of the project calculation and the position calculation for the gegeben LP and BieterSpiegel
        /// </summary>
        /// <param name="vg"></param>
        /// <param name="lp"></param>
        /// <param name="bs"></param>
        /// <returns></returns>
        public decimal GetPreisDifferencePosCalcNormalCalc(CalcEnums.ICalcGroup vg, LeistungsPosition? lp, BieterSpiegel bs)
        {
            if (lp == null) //obviously the overall difference for a given bs
            {
                // A positive result means the total without position discounts is higher than the
                // total with them.
                return this.GetCalculatedSpiegelVariante(vg, false).Zusammenstellung[bs.BieterNumber].GetSumme(false, false) - this.GetCalculatedSpiegelVariante(vg, true).Zusammenstellung[bs.BieterNumber].GetSumme(false, false);
            }
            else
            {
                if (!this.GetCalculatedSpiegelVariante(vg, false).SpiegelPositionDictionary.TryGetValue(lp.PosIndex, out CalculatedSpiegelPosition? cspA))
                {
                    return 0M;
                }

                // The indexer assumes every position present in one set of variants is also
                // present in the other.
                CalculatedSpiegelPosition cspB = this.GetCalculatedSpiegelVariante(vg, true).SpiegelPositionDictionary[lp.PosIndex];
                return this.GetPreis(cspA, bs, SumType.Discounted, false).Gesamtpreis - this.GetPreis(cspB, bs, SumType.Discounted, true).Gesamtpreis;
            }
        }

        /// <summary>
        /// Gets whether there is any difference in any position in project calculation and the position calculation
        /// </summary>
        /// <returns></returns>
        public bool RoundingErrorExists(CalcEnums.ICalcGroup vg)
        {
            foreach (BieterSpiegel bs in this.GetListOfActiveBieter())
            {
                if (this.GetPreisDifferencePosCalcNormalCalc(vg, null, bs) != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Throws a warning if a rounding error exists
        /// </summary>
        /// <param name="vg"></param>
        /// <param name="maxPercent"></param>
        /// <param name="ae"></param>
        public void ThrowWarningsWhenRoundingErrorExists(CalcEnums.ICalcGroup vg, decimal maxPercent, AvaError ae)
        {
            foreach (BieterSpiegel bs in this.GetListOfActiveBieter())
            {
                // Bidders whose position-wise total is zero are skipped, which also avoids
                // dividing by zero.
                decimal default_ = this.GetCalculatedSpiegelVariante(vg, true).Zusammenstellung[bs.BieterNumber].GetSumme(false, false);
                if (default_ != 0)
                {
                    // Example: a difference of 5 on a total of 1000 gives 0.5 %, which is compared
                    // with maxPercent.
                    decimal diffPercent = Math.Abs(this.GetPreisDifferencePosCalcNormalCalc(vg, null, bs) / default_) * 100;
                    if (diffPercent > maxPercent)
                    {
                        StringBuilder warnings = new($"Rundungsfehler bei positionsweiser Berechnung bei {ConvertUtils.DecimalToString(diffPercent, Globals.NfpMengen, 4)}%!");
                        if (bs.Discounts.ContainsAbsoluteNachlass)
                        {
                            warnings.AppendLine("Absolute Nachlässe können die Spiegel(teil)auswertung verzerren!");
                        }

                        ae.OnError(bs.ToString(), ErrorType.Warning, warnings.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Method to check whether a given position fits the deviation filter specified by the user in the Spiegel settings
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="pos"></param>
        /// <param name="bs"></param>
        /// <param name="sf"></param>
        /// <returns></returns>
        public bool FilterDeviationFits(CalculatedSpiegelVariante csv, Position pos, BieterSpiegel? bs, SettingsSpiegelFilter sf)
        {
            return this.FilterDeviationFits(csv, pos, bs, sf.RelativeDeviation, sf.AbsoluteDeviation, sf.DeviationCombineAnd, sf.RelativeDeviationValue, sf.AbsoluteDeviationValue, true, sf.DeviationReference, sf.ReferencedBieterNumber);
        }

        /// <summary>
        /// Method to check whether a given position fits the deviation filter specified by the user in the print settings
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="pos"></param>
        /// <param name="bs"></param>
        /// <param name="dp"></param>
        /// <returns></returns>
        public bool FilterDeviationFits(CalculatedSpiegelVariante csv, Position pos, BieterSpiegel? bs, DruckParamsPositionSpiegelSonderauswertung dp)
        {
            return this.FilterDeviationFits(csv, pos, bs, dp.DeviationFilterRelative, dp.DeviationFilterAbsolute, dp.DeviationFilterAnd, dp.DeviationFilterRelativeValue, dp.DeviationFilterAbsoluteValue, dp.CalculatePosWise, dp.DeviationFilterReference, dp.DeviationFilterReferenceBieterNumber);
        }

        private bool FilterDeviationFits(CalculatedSpiegelVariante csv, Position pos, BieterSpiegel? bs, bool deviationFilterRelative, bool deviationFilterAbsolute, bool deviationFilterAnd, decimal deviationFilterRelativeValue, decimal deviationFilterAbsoluteValue, bool calculatePosWise, CalculatedSpiegelPosition.PercentReference deviationFilterReference, int deviationFilterReferenceBieterNumber)
        {
            // The percentage is relative to 100, so subtracting 100 gives the deviation. Example:
            // 112 % becomes a deviation of 12.
            const int scaleFactor = 100;

            if (bs == null)
            {
                return true; //no bieter no filtering
            }

            if (!deviationFilterAbsolute && !deviationFilterRelative)
            {
                return true; //no filtering given in the settings
            }

            // The indexer throws if the position is not in this variant.
            CalculatedSpiegelPosition cspA = csv.SpiegelPositionDictionary[pos.PosIndex];
            decimal? percenVal = (cspA.GetPricePercentageOrNull(deviationFilterReference, this.GetPreis(cspA, bs, SumType.Discounted, calculatePosWise).Gesamtpreis, csv.BestBieter, deviationFilterReferenceBieterNumber, bs.BieterNumber) - scaleFactor);
            // A null percentage or difference never passes its own check.
            bool relative = percenVal != null && Math.Abs((decimal)percenVal) >= deviationFilterRelativeValue;

            decimal? absVal = cspA.GetPriceDifferenceOrNull(deviationFilterReference, this.GetPreis(cspA, bs, SumType.Discounted, calculatePosWise), csv.BestBieter, cspA.Menge, deviationFilterReferenceBieterNumber, bs.BieterNumber);
            bool absolut = absVal != null && Math.Abs((decimal)absVal) >= deviationFilterAbsoluteValue;
            //dont compare and post true
            if (!deviationFilterRelative) { relative = deviationFilterAnd; }
            //dont compare and post true
            if (!deviationFilterAbsolute) { absolut = deviationFilterAnd; }
            if (deviationFilterAnd)
            {
                if (relative && absolut)
                {
                    return true;
                }
            }
            else
            {
                if (relative || absolut)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Enum of differnt summ types in Spiegelteilauswertung
        /// </summary>
        public enum SumType
        {
            Discounted,
            Discount,
            NotDiscounted
        }

    }
}
