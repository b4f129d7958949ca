/*
 * Splits each billed position's price into shares per Preisperiode and Leistungsteil, derives
 * conversion amounts from those shares, and builds the print lines that show them. The constructor
 * seeds level-0 entries in _sumsPreisperioden, and AddPreisToCollection fills in the per-position
 * shares. CalculateSums then runs ApplyRoundingError, CalculateUmrechnungsprozente, the optional
 * group discounts and the end sums. CalculateUmrechnungsprozente adds the conversion amounts to
 * Sums, to TotalPreis and to _umrechnungsprozente. The print and query methods read
 * _umrechnungsprozente, so they show conversion lines only after CalculateSums has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Logics.Calculation
{
    public class CalculatedZusammenstellungRechnungOeNorm : CalculatedZusammenstellungRechnung
    {
        /// <summary>
        /// Conversion amounts keyed like the period-share entries. The collection is filled only by
        /// CalculateUmrechnungsprozente.
        /// </summary>
        private readonly CalcStructureCollection _umrechnungsprozente;
        /// <summary>
        /// Price shares per level, position, Preisperiode and Leistungsteil. Level-0 entries
        /// without a Parent hold the overall totals per period and Leistungsteil.
        /// </summary>
        private readonly CalcStructureCollection _sumsPreisperioden;
        /// <summary>
        /// Seeds one empty level-0 entry for every pair of Preisperiode and Leistungsteil, so that
        /// level-1 shares in AddPreisToCollection have a total to add into.
        /// </summary>
        public CalculatedZusammenstellungRechnungOeNorm(CalcDataRechnung cdRe) : base(cdRe)
        {
            _sumsPreisperioden = new CalcStructureCollection();
            _umrechnungsprozente = new CalcStructureCollection();
            foreach (Preisperiode p in cdRe.Preisperioden)
            {
                // Keys of PercentChangePerLt are Leistungsteil indices. These entries are created
                // first and carry the period's text for that Leistungsteil.
                foreach (KeyValuePair<string, decimal[]> kvp in p.PercentChangePerLt)
                {
                    var csAbre = new CalcStructureAbre
                                 {
                                     Leistungsteil = kvp.Key,
                                     Level = 0,
                                     Preisperiode = p.Index,
                                     Text = p.GetText(kvp.Key),
                                     Value = new ErgebnisPreis()
                                 };
                    if (!_sumsPreisperioden.Contains(csAbre.Index))
                    {
                        _sumsPreisperioden.Add(csAbre);
                    }
                }
                // Covers Leistungsteile that have no percent change in this period. Because of the
                // Contains check, an entry already created with text by the loop above is kept
                // rather than replaced.
                foreach (Leistungsteil lt in cdRe.Leistungsteile)
                {
                    var csAbre = new CalcStructureAbre
                                 {
                                     Leistungsteil = lt.Index,
                                     Level = 0,
                                     Preisperiode = p.Index,
                                     Value = new ErgebnisPreis()
                                 };
                    if (!_sumsPreisperioden.Contains(csAbre.Index))
                    {
                        _sumsPreisperioden.Add(csAbre);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the source's _sumsPreisperioden instead of seeding it again. _umrechnungsprozente
        /// starts empty and is refilled only by a later CalculateSums.
        /// </summary>
        public CalculatedZusammenstellungRechnungOeNorm(CalculatedZusammenstellungRechnungOeNorm cl, CalcDataRechnung cdRe) : base(cl, cdRe)
        {
            _umrechnungsprozente = new CalcStructureCollection();
            _sumsPreisperioden = cl._sumsPreisperioden;
        }

        /// <summary>
        /// The order matters. ApplyRoundingError compares Sums with the period shares before
        /// CalculateUmrechnungsprozente adds conversion amounts to Sums; in the other order the
        /// conversions would count as rounding error and be cancelled out.
        /// </summary>
        public override void CalculateSums(ICalcGroup cg, SettingsCalculation co)
        {
            ApplyRoundingError();
            CalculateUmrechnungsprozente();
            if (!co.DiscountsInPosition)
            {
                CalculateGroupDiscounts();
            }
            CalculatedEndSums(cg, co);
        }

        /// <summary>
        /// Makes every Ulg sum equal the total of its period shares. The difference goes into the
        /// Ulg item, into the matching Lg, Og and Hg sums, and into TotalPreis, so the group sums
        /// and the grand total stay consistent with it.
        /// </summary>
        private void ApplyRoundingError()
        {
            if (Sums.Count == 0)
            {
                return;
            }
            CalcStructureCollection roundingErrorBasePositions = Sums.GetItemsFromPosTyp(PosTyp.Ulg);
            // Period shares grouped by level and parent position. The level-0 seed entries have no
            // Parent and are left out of the grouping.
            ILookup<(int, Position), CalcStructure> underLieveldCalcItems = _sumsPreisperioden.Where(x => x.Parent != null)
                                                                                               .ToLookup(x => (x.Level, x.Parent));
            foreach (CalcStructure item in roundingErrorBasePositions)
            {
                // A Ulg item that has no period shares at its level and parent is skipped
                // unchanged.
                IEnumerable<CalcStructure> preisperiodenItems = underLieveldCalcItems[(item.Level, item.Parent)];
                if (preisperiodenItems.Any())
                {
                    var sum = new PreisClass();
                    foreach (CalcStructure preisperiodenItem in preisperiodenItems)
                    {
                        sum.AddPreis(preisperiodenItem.Value);
                    }
                    // For example, shares of 100.00 and 50.01 against a Ulg sum of 150.00 give an
                    // errorSum of 0.01. That amount is then added to the Ulg item and passed
                    // upward.
                    PreisClass errorSum = PreisClass.SubtractPreis(sum, item.Value);
                    if (!errorSum.IsEmpty())
                    {
                        item.Value.AddPreis(errorSum);
                        PositionsIndexClass bl = item.Parent.GetBasePosition(PosTyp.Lg);
                        CalcStructureCollection bli = Sums.GetItemsFromSumItem(bl);

                        // A group level gets the correction only when exactly one sum item is
                        // found for it. With none or several, that level is left as it is.
                        if (bli.Count == 1)
                        {
                            bli[0].Value.AddPreis(errorSum);
                        }

                        PositionsIndexClass bo = item.Parent.GetBasePosition(PosTyp.Og);
                        CalcStructureCollection boi = Sums.GetItemsFromSumItem(bo);

                        if (boi.Count == 1)
                        {
                            boi[0].Value.AddPreis(errorSum);
                        }

                        PositionsIndexClass bh = item.Parent.GetBasePosition(PosTyp.Hg);
                        CalcStructureCollection bhi = Sums.GetItemsFromSumItem(bh);

                        if (bhi.Count == 1)
                        {
                            bhi[0].Value.AddPreis(errorSum);
                        }

                        TotalPreis.AddPreis(errorSum);
                    }
                }
            }
        }

        /// <summary>
        /// For each period share at the deepest level, asks its Preisperiode for the conversion
        /// amount. A nonzero amount is recorded and added to TotalPreis, to every Sums item on the
        /// share's group chain, and to the matching period-share totals above it.
        /// </summary>
        private void CalculateUmrechnungsprozente()
        {
            if (Sums.Count == 0)
            {
                return;
            }
            // The deepest level is read from the last item of Sums, so Sums is expected to end
            // with its deepest level.
            int maxLevel = Sums.Last().Level;
            // Arrays indexed by level from 0 to maxLevel, filled once so that the upward walk
            // below does not filter the collections again for each share.
            var calculatedItems = new CalcStructureCollection[maxLevel + 1];
            var calculatedItemsPreisperiodeLT = new CalcStructureCollection[maxLevel + 1];
            for (int i = 0; i <= maxLevel; i++)
            {
                calculatedItems[i] = Sums.GetItemsFromLevel(i);
                calculatedItemsPreisperiodeLT[i] = _sumsPreisperioden.GetItemsFromLevel(i);
            }

            foreach (CalcStructure csEnd in calculatedItemsPreisperiodeLT[maxLevel])
            {
                var csEndAbre = csEnd as CalcStructureAbre;
                if (csEndAbre == null)
                {
                    continue;
                }
                // This copy still holds the share's own value at this point. It is used only when
                // the period is known, after its Value has been replaced by the conversion amount.
                var csEndAbreCalc = new CalcStructureAbre
                                    {
                                        Level = maxLevel,
                                        Value = csEnd.Value,
                                        Leistungsteil = csEndAbre.Leistungsteil,
                                        Preisperiode = csEndAbre.Preisperiode
                                    };

                if (CdRe.Preisperioden.Contains(csEndAbre.Preisperiode))
                {
                    csEndAbreCalc.Value = CdRe.Preisperioden[csEndAbre.Preisperiode].GetErgebnisUmrechnungsprozente(csEndAbre.Value, csEndAbre.Leistungsteil, CdRe.CurrencyMultiplier, true);
                    csEndAbreCalc.Text = CdRe.Preisperioden[csEndAbre.Preisperiode].GetText(csEndAbre.Leistungsteil);
                    // A zero conversion amount leaves no entry anywhere and changes no sum.
                    if (csEndAbreCalc.Value.Gesamtpreis != decimal.Zero)
                    {
                        _umrechnungsprozente.Add(csEndAbreCalc);
                        TotalPreis.AddPreis(csEndAbreCalc.Value);
                        
                        string key = CalcStructure.GetIndex(maxLevel, csEndAbre.Parent.PosIndex);
                        Sums[key].Value.AddPreis(csEndAbreCalc.Value);
                        // Walks from the level above the share up to level 0 and adds the amount
                        // to every item whose group chain covers the share.
                        for (int lvl = maxLevel - 1; lvl >= 0; lvl--)
                        {
                            foreach (CalcStructure cs in calculatedItems[lvl])
                            {
                                // A group field that is empty or null on the higher item matches
                                // any value on the share. So an item with no Leistungsgruppe,
                                // Obergruppe or Hauptgruppe, such as an overall total, receives
                                // every conversion amount.
                                if (string.IsNullOrEmpty(cs.Parent.Leistungsgruppe) || csEndAbre.Parent.Leistungsgruppe == cs.Parent.Leistungsgruppe)
                                {
                                    if (cs.Parent.Obergruppe == null || (csEndAbre.Parent.Obergruppe != null && csEndAbre.Parent.Obergruppe.Nummer == cs.Parent.Obergruppe.Nummer))
                                    {
                                        if (cs.Parent.Hauptgruppe == null || (csEndAbre.Parent.Hauptgruppe != null && csEndAbre.Parent.Hauptgruppe.Nummer == cs.Parent.Hauptgruppe.Nummer))
                                        {
                                            cs.Value.AddPreis(csEndAbreCalc.Value);
                                        }
                                    }
                                }
                            }
                            // Only entries with the same Leistungsteil and Preisperiode as the
                            // share are considered. An entry with a null Parent, such as a level-0
                            // seed, always matches.
                            foreach (CalcStructure cs in calculatedItemsPreisperiodeLT[lvl])
                            {
                                if (cs is CalcStructureAbre csAbre && csAbre.Leistungsteil == csEndAbre.Leistungsteil && csAbre.Preisperiode == csEndAbre.Preisperiode)
                                {
                                    if (cs.Parent == null
                                        || ((string.IsNullOrEmpty(cs.Parent.Leistungsgruppe) || csEndAbre.Parent.Leistungsgruppe == cs.Parent.Leistungsgruppe)
                                            && (cs.Parent.Obergruppe == null || (csEndAbre.Parent.Obergruppe != null && csEndAbre.Parent.Obergruppe.Nummer == cs.Parent.Obergruppe.Nummer))
                                            && (cs.Parent.Hauptgruppe == null || (csEndAbre.Parent.Hauptgruppe != null && csEndAbre.Parent.Hauptgruppe.Nummer == cs.Parent.Hauptgruppe.Nummer))))
                                    {
                                        // The first matching amount creates an empty price tied to
                                        // the same parent position, and later amounts add to it.
                                        // The indexer below relies on the new entry getting the
                                        // same Index as cs.
                                        if (!_umrechnungsprozente.Contains(cs.Index))
                                        {
                                            _umrechnungsprozente.Add(new CalcStructureAbre { Preisperiode = csAbre.Preisperiode, Leistungsteil = csAbre.Leistungsteil, Level = csAbre.Level, Value = new ErgebnisPreis(new PositionPreis(((PositionPreis)csAbre.Value).Parent)) });
                                        }
                                        _umrechnungsprozente[cs.Index].Value.AddPreis(csEndAbreCalc.Value);
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns conversion print lines keyed by price index, for every nonzero period share
        /// whose Preisperiode is known. Levels are walked from the deepest up to 0.
        /// </summary>
        public override SortedDictionary<string, PreisPrintCollection> GetUmrechnungsprozentePrintLines(DruckParamsPositionAbrechnung dp, AvaResource resource)
        {
            var result = new SortedDictionary<string, PreisPrintCollection>();
            var dictUrNorm = new SortedDictionary<string, PositionPreis>();
            if (Sums.Count > 0)
            {
                for (int lvl = Sums.Last().Level; lvl > -1; lvl--)
                {
                    foreach (CalcStructure cs in _sumsPreisperioden.GetItemsFromLevel(lvl))
                    {
                        if (cs is CalcStructureAbre csAbre && cs.Value.Gesamtpreis != decimal.Zero && CdRe.Preisperioden.Contains(csAbre.Preisperiode))
                        {
                            Tuple<PreisPrintCollection, PositionPreis> preisLines = GetUmrechnungsprozentePreisLines(cs.Value, CdRe.ActiveAzGroups, dp, resource);
                            result[cs.Value.Index] = preisLines.Item1;
                            dictUrNorm[cs.Value.Index] = preisLines.Item2;
                        }
                    }
                }
            }

            // Puts an original-price line in front of each non-empty collection. Collections with
            // no lines are dropped from the result.
            if (dp.ShowUrBaseSums)
            {
                var newResult = new SortedDictionary<string, PreisPrintCollection>();
                foreach (KeyValuePair<string, PreisPrintCollection> kvp in result)
                {
                    if (kvp.Value.Count != 0)
                    {
                        ErgebnisPreis prices = AngebotspreisNetto;
                        // An empty key is taken as the overall total and uses AngebotspreisNetto.
                        // Any other key is resolved to its position's sum.
                        if (!string.IsNullOrEmpty(kvp.Key))
                        {
                            Position po = CdRe.Positions[kvp.Key];
                            prices = GetSum(po, po.Typ, false);
                        }
                        // The original price is the sum minus the total of the non-sum lines
                        // returned with the collection. For example, a sum of 1,050.00 with such
                        // lines totalling 50.00 prints 1,000.00.
                        var newSum = new PositionPreis(PreisClass.SubtractPreis(prices, dictUrNorm[kvp.Key]), prices.Parent);
                        var ppl = new PreisPrintLine(0, "", resource.GetString("Umrechnungsprozente_Originalpreis") ?? "", 1, newSum, newSum, false, true);
                        newResult[kvp.Key] = new PreisPrintCollection { ppl };
                        foreach (PreisPrintLine priceLine in kvp.Value)
                        {
                            // Shifts the existing lines back by one so that the new line with Id 0
                            // comes first.
                            priceLine.Id++;
                            newResult[kvp.Key].Add(priceLine);
                        }
                    }
                }
                result = newResult;
            }

            return result;
        }

        /// <summary>
        /// Runs only when the index is a Position, the price belongs to an AbrePosition and a
        /// quantity is given. In any other case nothing is recorded, including the base
        /// initialisation.
        /// </summary>
        protected override void AddPreisToCollection(int lvl, object indexObject, PositionPreis currentPreis, decimal? menge)
        {
            if (indexObject is Position pos && currentPreis.Parent is AbrePosition abrePos && menge.HasValue)
            {
                InitPreisInSumCollection(lvl, indexObject, currentPreis, menge, false);
                foreach (Preisperiode pp in CdRe.Preisperioden)
                {
                    string key = CalcStructureAbre.GetIndex(lvl, pos, pp.Index, pos.Leistungsteil);
                    // Looks the position up again in CdRe.Positions by its Index on every pass. If
                    // it is not found, abrePos becomes null and the quantity for this period is 0.
                    abrePos = CdRe.Positions.Contains(abrePos?.Index ?? "") ? CdRe.Positions[abrePos?.Index ?? ""] as AbrePosition : null;
                    decimal anzPe = 0m;
                    // Counts only entries that are in an active calc group and whose price group
                    // is one of the period's active Leistungszeitraeume; entries without a price
                    // group are ignored. For example, quantities of 10 in period 1 and 5 in period
                    // 2 at a unit price of 20 give shares of 200 and 100.
                    if (abrePos?.IstMenge != null)
                    {
                        foreach (MengenEntry e in abrePos.IstMenge.Entries)
                        {
                            if (CdRe.ActiveAzGroups.Contains(e.CalcGroup) && e.PriceGroup != null && pp.ActiveLeistungszeitraeume.Contains(e.PriceGroup.GetIndex()))
                            {
                                anzPe += e.Value;
                            }
                        }
                    }
                    var posUrNorm = new ErgebnisPreis(new PositionPreis(PreisClass.MultiplyPreis(currentPreis, anzPe), pos));
                    // The first position at this key creates the entry, and later ones add to it.
                    if (!_sumsPreisperioden.Contains(key))
                    {
                        var csAbre = new CalcStructureAbre
                                     {
                                         Level = lvl,
                                         Leistungsteil = pos.Leistungsteil,
                                         Preisperiode = pp.Index,
                                         Value = posUrNorm
                                     };
                        _sumsPreisperioden.Add(csAbre);
                    }
                    else
                    {
                        _sumsPreisperioden[key].Value.AddPreis(posUrNorm);
                    }

                    // Level-1 shares are also added to the overall entry for that period and
                    // Leistungsteil, but only if an entry with that key already exists.
                    if (lvl == 1)
                    {
                        string keyTot = CalcStructureAbre.GetIndex(0, null, pp.Index, pos.Leistungsteil);
                        if (_sumsPreisperioden.Contains(keyTot))
                        {
                            _sumsPreisperioden[keyTot].Value.AddPreis(posUrNorm);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the unit price times the quantity, tied to the position, to the grand total.
        /// </summary>
        protected override void AddPreisToTotalPreis(Position pos, PositionPreis ep, decimal menge)
        {
            TotalPreis.AddPreis(new ErgebnisPreis(new PositionPreis(PreisClass.MultiplyPreis(ep, menge), pos)));
        }

        /// <summary>
        /// For each price of an AbrePosition, builds a unit-price line, one line per Preisperiode
        /// with its quantity and amount, and optionally a total line. Prices of any other kind get
        /// an empty collection.
        /// </summary>
        public override SortedDictionary<string, PreisPrintCollection> GetPrintPreisLines(PositionPreisCollection ppCol, List<ICalcGroup> activeCalcGroups, DruckParamsPositionAbrechnung dp, AvaResource resource)
        {
            var result = new SortedDictionary<string, PreisPrintCollection>();
            foreach (PositionPreis pp in ppCol)
            {
                var ppc = new PreisPrintCollection();
                if (pp.Parent is AbrePosition ap)
                {
                    var unitPriceLine = new PreisPrintLine(ppc.GetNextFreeNumber(1), "", "", 1, pp, pp, true, true);
                    // In AllowOnlyPreisUmrechnungen mode the unit-price and period lines are not
                    // printed. Only the single total line added below appears.
                    if (dp.PrintModePosPrice != RechnungPosPricePrintMode.AllowOnlyPreisUmrechnungen)
                    {
                        ppc.Add(unitPriceLine);
                    }
                    // Keeps the nonzero quantity entries that belong to the active calc groups.
                    MengeClass anz = new MengeClass();
                    if (ap.IstMenge != null)
                    {
                        foreach (MengenEntry me in ap.IstMenge.Entries)
                        {
                            if (activeCalcGroups.Contains(me.CalcGroup) && me.Value != decimal.Zero)
                            {
                                anz.Entries.Add(me);
                            }
                        }
                    }
                    // Accumulates the amounts of all periods; it is printed as the total of the
                    // period lines.
                    var check = new PositionPreis(ap);
                    foreach (Preisperiode periode in CdRe.Preisperioden)
                    {
                        var orgPreis = new PositionPreis(pp);
                        decimal preisMenge = 0m;
                        foreach (LeistungsZeitraum lz in periode.ActiveLeistungszeitraeume)
                        {
                            preisMenge += anz.GetSum(ap.Einheit, new MengenSelectParams
                                                                 {
                                                                     CalcGroups = activeCalcGroups, PriceGroup = lz, Mro = SettingsMengenRounding.DefaultCalcRoundingMb
                                                                 });
                        }
                        // A period with no matching quantity or a zero price gets no line and adds
                        // nothing to check.
                        bool hatPriceGroupMatch = preisMenge != decimal.Zero;
                        if (orgPreis.Gesamtpreis != decimal.Zero & hatPriceGroupMatch)
                        {
                            if (dp.PrintModePosPrice != RechnungPosPricePrintMode.AllowOnlyPreisUmrechnungen)
                            {
                                ppc.Add(new PreisPrintLine(ppc.GetNextFreeNumber(1), periode.Index, resource.GetString("Umrechnungsprozente_PreisperiodeShort") + " " + periode.Index, preisMenge, orgPreis, PreisClass.MultiplyPreis(orgPreis, preisMenge), false, true));
                            }
                            check.AddPreis(PreisClass.MultiplyPreis(orgPreis, preisMenge));
                        }
                    }
                    // The total quantity ignores price groups. It can therefore exceed the sum of
                    // the period quantities when some entries fall in no active period.
                    decimal anzPe = anz.GetSum(ap.Einheit, new MengenSelectParams { CalcGroups = activeCalcGroups, Mro = SettingsMengenRounding.DefaultCalcRoundingMb });
                    // Outside AllowOnlyPreisUmrechnungen mode, a total line is added only when at
                    // least two period lines follow the unit line, or when original values are
                    // printed and there are no quantities.
                    if (dp.PrintModePosPrice == RechnungPosPricePrintMode.AllowOnlyPreisUmrechnungen)
                    {
                        ppc.Add(new PreisPrintLine(ppc.GetNextFreeNumber(1), "", "", anzPe, pp, check, true, true));
                    }
                    else if (ppc.Count > 2 || (dp.PrintOriginalValues && anz.Entries.Count == 0))
                    {
                        // In this mode the period lines are removed again, leaving just the
                        // unit-price line and the total line.
                        if (dp.PrintModePosPrice == RechnungPosPricePrintMode.AllowPreisUmrechnungenOnly)
                        {
                            ppc.Clear();
                            ppc.Add(unitPriceLine);
                        }
                        ppc.Add(new PreisPrintLine(ppc.GetNextFreeNumber(1), "", resource.GetString("Umrechnungsprozente_Gesamt"), anzPe, pp, check, false, true));
                    }
                }
                // A later price with the same parent index replaces the earlier collection.
                result[pp.Parent.Index] = ppc;
            }
            return result;
        }

        /// <summary>
        /// Builds the share and conversion lines for one price and shapes them by display mode. It
        /// also returns the total of all non-sum lines, which the caller subtracts to get the
        /// original price.
        /// </summary>
        private Tuple<PreisPrintCollection, PositionPreis> GetUmrechnungsprozentePreisLines(PositionPreis preisData, List<ICalcGroup> activeCalcGroups, DruckParamsPositionAbrechnung dp, AvaResource resource)
        {
            var result = new PreisPrintCollection();
            // Quantity of the nonzero entries in the active calc groups. It is used only for the
            // fallback line below.
            decimal anz = 0;
            AbrePosition abrePos = preisData.Parent as AbrePosition;
            if (abrePos != null && abrePos.IstMenge != null)
            {
                foreach (MengenEntry me in abrePos.IstMenge.Entries)
                {
                    if (activeCalcGroups.Contains(me.CalcGroup) && me.Value != decimal.Zero)
                    {
                        anz += me.Value;
                    }
                }
            }
            var dMode = TypToUmrechnungDisplayMode(abrePos?.Typ ?? PosTyp.None, dp);
            var csEndNorm = _umrechnungsprozente.GetItemsFromSumItem(preisData.Parent);
            // When there are no conversion entries, a single line is written, and only for a
            // position that has a unit set.
            if (csEndNorm.Count == 0)
            {
                if (abrePos != null && EinheitClass.IsSet(abrePos.Einheit))
                {
                    result.Add(new PreisPrintLine(0, "", "", anz, preisData, preisData, false, true));
                }
            }
            else
            {
                // Writes each nonzero share line, followed directly by its nonzero conversion line
                // with the same index. cCount numbers the lines consecutively.
                var csItems = _sumsPreisperioden.GetItemsFromSumItem(preisData.Parent);
                int cCount = 0;
                foreach (CalcStructure cs in csItems)
                {
                    if (cs is CalcStructureAbre csAbre && cs.Value.Gesamtpreis != decimal.Zero)
                    {
                        result.Add(new PreisPrintLine(cCount, csAbre.Preisperiode, resource.GetString("Umrechnungsprozente_Leistungsteil") + " " + csAbre.Leistungsteil, 1, cs.Value, cs.Value, false, true));
                        cCount++;
                        if (csEndNorm.Contains(cs.Index))
                        {
                            var csEnd = csEndNorm[cs.Index] as CalcStructureAbre;

                            if (csEnd != null && csEnd.Value.Gesamtpreis != decimal.Zero)
                            {
                                if (CdRe.Preisperioden.Contains(csEnd.Preisperiode))
                                {
                                    result.Add(new PreisPrintLine(cCount, csAbre.Preisperiode, CdRe.Preisperioden[csEnd.Preisperiode].GetText(csEnd.Leistungsteil), 1, csEnd.Value, csEnd.Value, false, false));
                                }
                                // The numbering moves on even when the period is unknown and no
                                // conversion line was written.
                                cCount++;
                            }
                        }
                    }
                }
            }
            // abrePos is null here when the parent is not an AbrePosition, so posOrgPreis then has
            // no position.
            var posOrgPreis = new PositionPreis((Position)abrePos);
            foreach (PreisPrintLine ppl in result)
            {
                if (!ppl.IsSumLine)
                {
                    posOrgPreis.AddPreis(ppl.Price);
                }
            }

            var urPreis = new PreisPrintCollection();
            // Shows a single line with the total of the non-sum lines, and only when that total is
            // nonzero.
            if (dMode == UmrechnungDisplayMode.ShowTotalUR)
            {
                var final = new PreisPrintLine
                            {
                                Price = new PreisClass(posOrgPreis), Text = resource.GetString("Umrechnungsprozente_Preisumrechnung")
                            };
                urPreis = new PreisPrintCollection();
                if (final.Price.Gesamtpreis != decimal.Zero)
                {
                    final.Id = 1;
                    urPreis.Add(final);
                }
            }
            else if (dMode == UmrechnungDisplayMode.ShowPreisperiodenUR)
            {
                // Groups the lines by Prefix, which holds the Preisperiode index. Slot 0 adds up
                // the sum lines under a period label, and slot 1 adds up the other lines; if their
                // texts differ, slot 1 gets a generic text.
                var periodLines = new SortedDictionary<string, PreisPrintLine[]>();
                foreach (PreisPrintLine line in result)
                {
                    if (!periodLines.ContainsKey(line.Prefix))
                    {
                        periodLines.Add(line.Prefix, new[] { new PreisPrintLine(), new PreisPrintLine() });
                    }
                    if (line.IsSumLine)
                    {
                        periodLines[line.Prefix][0].Text = resource.GetString("Umrechnungsprozente_Preisperiode") + " " + line.Prefix;
                        periodLines[line.Prefix][0].Price.AddPreis(line.Price);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(periodLines[line.Prefix][1].Text))
                        {
                            periodLines[line.Prefix][1].Text = line.Text;
                        }
                        else if (line.Text != periodLines[line.Prefix][1].Text)
                        {
                            periodLines[line.Prefix][1].Text = $"{resource.GetString("Umrechnungsprozente_Preisumrechnung")} {resource.GetString("Umrechnungsprozente_Preisperiode")} {line.Prefix}";
                        }
                        periodLines[line.Prefix][1].Price.AddPreis(line.Price);
                    }
                }
                // Each period's slot 0 is always written, and its slot 1 only when it is nonzero.
                // Ids are given consecutively across all periods.
                int lCount = 0;
                foreach (KeyValuePair<string, PreisPrintLine[]> entry in periodLines)
                {
                    entry.Value[0].Id = lCount;
                    urPreis.Add(entry.Value[0]);
                    lCount++;
                    if (entry.Value[1].Price.Gesamtpreis != decimal.Zero)
                    {
                        entry.Value[1].Id = lCount;
                        urPreis.Add(entry.Value[1]);
                        lCount++;
                    }
                }
            }
            else if (dMode == UmrechnungDisplayMode.ShowMaxUR)
            {
                // Keeps every line, shifts its Id by one and prefixes its text. For any other mode
                // urPreis stays empty, but posOrgPreis is still returned.
                foreach (PreisPrintLine line in result)
                {
                    line.Id += 1;
                    if (line.IsSumLine)
                    {
                        line.Text = $"{resource.GetString("Umrechnungsprozente_Preisperiode")} {line.Prefix} - {line.Text}";
                    }
                    else
                    {
                        line.Text = resource.GetString("Umrechnungsprozente_Preisumrechnung") + " " + line.Text;
                    }
                    urPreis.Add(line);
                }
            }
            return new Tuple<PreisPrintCollection, PositionPreis>(urPreis, posOrgPreis);
        }

        /// <summary>
        /// Pairs the position's sum with each conversion entry found at its level for every pair of
        /// Preisperiode and Leistungsteil. The same sum is repeated for each entry, and the list
        /// stays empty until CalculateSums has filled _umrechnungsprozente.
        /// </summary>
        public List<Tuple<PositionPreis, CalcStructureAbre>> GetPositionPreisUmrechnungA2063(Position pos)
        {
            int lvl = pos.GetLevel();
            var result = new List<Tuple<PositionPreis, CalcStructureAbre>>();
            foreach (Preisperiode pp in CdRe.Preisperioden)
            {
                foreach (Leistungsteil lt in CdRe.Leistungsteile)
                {
                    string key = CalcStructureAbre.GetIndex(lvl, pos, pp.Index, lt.Index);
                    if (_umrechnungsprozente.Contains(key))
                    {
                        var notInUr = _umrechnungsprozente[key] as CalcStructureAbre;
                        if (notInUr != null)
                        {
                            ErgebnisPreis pPreis = GetSum(pos, pos.Typ, false);
                            result.Add(new Tuple<PositionPreis, CalcStructureAbre>(pPreis, notInUr));
                        }
                    }
                }
            }
            return result;
        }
    }
}
