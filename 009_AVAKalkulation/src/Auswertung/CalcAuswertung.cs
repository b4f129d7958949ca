/*
 * Builds cost evaluation summaries for one calculation. It produces totals per Leistungsgruppe,
 * per surcharge line (K2), per Lohn item, and per base item (Bm) split into Lohn and Sonstiges.
 * InitData first filters the K7 entries to positions that have a unit set and pass FitsFilter,
 * then recalculates each one. It aggregates them into dictionaries keyed by Leistungsgruppe, Lohn
 * key or Bm key, and copies these into the public collections. The Bm totals are built before the
 * surcharge lines are filled, because each Bm adds its cost basis and surcharge to the K2 lines it
 * references. ToString prints the Leistungsgruppe and surcharge results.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.Auswertung;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using static LanbeVio.Logics.Calculations.CalcEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Text;

namespace AVAKalkulation.Auswertung
{
    using Bm = LanbeVio.DataTypes.Kalkulation.Bm;

    public class CalcAuswertung
    {

        /// <summary>
        /// Like the other three result collections, this one is replaced with a new instance on
        /// each InitData call rather than cleared, so an earlier reference keeps the earlier
        /// results.
        /// </summary>
        public BmZusammenstellungCol BmZusammenstellung = new BmZusammenstellungCol();
        public KostenZusammenstellungCol KostenByLg = new KostenZusammenstellungCol();
        public ZuschlagZusammenstellungCol ZuschlagZusammenstellung = new ZuschlagZusammenstellungCol();
        public LohnKostenCol LohnKostenZusammenstellung = new LohnKostenCol();

        /// <summary>
        /// When set, FitsFilter only lets through positions that lie under this position index;
        /// null applies no restriction.
        /// </summary>
        private PositionsIndexClass _resPos;
        private bool _includeEventual;

        /// <summary>
        /// Each call rebuilds all four results from scratch. FitsFilter reads _resPos and
        /// _includeEventual, so both are stored before the K7 list is filtered. ae collects errors
        /// from recalculation and text lookup.
        /// </summary>
        public void InitData(DataControl dc, LvProjectData lvData, KalkulationData kData, PositionsIndexClass resPos, bool includeEventual, AvaError ae)
        {
            var kosten = new Dictionary<string, KostenZusammenstellung>();
            var bmKosten = new Dictionary<string, BmZusammenstellung>();
            var lhKosten = new Dictionary<string, LohnKosten>();


            _resPos = resPos;
            _includeEventual = includeEventual;

            // K7 entries whose position is missing, has no unit set or fails the filter are
            // dropped here, and every later loop works only on this list.
            List<K7Data> k7s = kData.K7Col.Where(k7 => lvData.Positions.Contains(k7.PosIndex)).Where(k7 => LanbeVio.DataTypes.Pos.Attributes.EinheitClass.IsSet(lvData.Positions[k7.PosIndex].Einheit) && FitsFilter(lvData.Positions[k7.PosIndex])).ToList();

            foreach (K7Data k7 in k7s)
            {
                k7.InitPosInfo(lvData.Positions[k7.PosIndex], dc.Config.Mro);
                // Quantity is the position sum for the current variant group, set before
                // ReCalculate so the recalculation sees it.
                k7.Menge = lvData.Positions[k7.PosIndex].Menge.GetSum(lvData.Positions[k7.PosIndex].Einheit, dc.Config.Mro, lvData.CurrentVariantengruppe);
                k7.Calc.ReCalculate(ae);
            }

            foreach (K7Data k7 in k7s)
            {
                if (lvData.Positions.Contains(k7.PosIndex))
                {
                    Position pos = lvData.Positions[k7.PosIndex];
                    if (LanbeVio.DataTypes.Pos.Attributes.EinheitClass.IsSet(pos.Einheit) && FitsFilter(pos))
                    {
                        decimal posMenge = pos.Menge.GetSum(pos.Einheit, dc.Config.Mro, lvData.CurrentVariantengruppe);
                        // The first K7 of a Leistungsgruppe creates its entry, named by the
                        // Leistungsgruppe short text or, when no text is found, by the
                        // Leistungsgruppe index itself.
                        if (!kosten.TryGetValue(pos.Leistungsgruppe, out KostenZusammenstellung? zst))
                        {
                            Positionstext? txt = dc.Ptm.GetPositionstext(lvData, new TextIndexClass() { Leistungsbuch = pos.Leistungsbuch, Leistungsgruppe = pos.Leistungsgruppe }, ae);
                            zst = new KostenZusammenstellung() { LgIndex = pos.Leistungsgruppe, Bezeichnung = txt?.GetKurztext() ?? pos.Leistungsgruppe };
                            kosten[pos.Leistungsgruppe] = zst;
                        }
                        // GetPreis(true) feeds costs and GetPreis(false) feeds price, each times
                        // the position quantity and rounded per position, so the totals are sums
                        // of rounded amounts.
                        zst.LgKosten += KalkGlobals.ApplyRounding(k7.GetPreis(true) * posMenge, KalkGlobals.DigitsK7Preis);
                        zst.LgPreis += KalkGlobals.ApplyRounding(k7.GetPreis(false) * posMenge, KalkGlobals.DigitsK7Preis);
                        zst.Zuschlag += KalkGlobals.ApplyRounding(k7.ZuschlagGesamt * posMenge, KalkGlobals.DigitsK7Preis);
                        // Hours are added as they are, without multiplying by the position
                        // quantity as the money values are.
                        zst.LgStunden += k7.LohnStunden;
                    }
                }
            }

            List<KostenZusammenstellung> zusList = kosten.Values.ToList();

            decimal sumKosten = zusList.Sum(k => k.LgKosten);

            foreach (KostenZusammenstellung k in zusList)
            {
                if (k.LgKosten != 0)
                {
                    // Example: LgKosten 800 and LgPreis 1000 give (1.25 - 1) * 100 = 25 percent;
                    // zero costs leave the value untouched.
                    k.ZuschlagPercent = (k.LgPreis / k.LgKosten - 1m) * 100m;
                }
                if (sumKosten != 0)
                {
                    // Share of this group in the costs of all groups, e.g. 800 of 2000 gives 40.
                    k.LgKostenPercent = k.LgKosten / sumKosten * 100m;
                }
            }

            KostenByLg = new KostenZusammenstellungCol();
            foreach (KostenZusammenstellung? item in zusList)
            {
                KostenByLg.Add(item);
            }

            ZuschlagZusammenstellung = new ZuschlagZusammenstellungCol();
            foreach (K2Line k2 in kData.K2.Lines)
            {
                // ANr is padded to three digits, so 7 becomes "007"; Kostenbasis and Zuschlag are
                // filled later from the Bm totals.
                ZuschlagZusammenstellung.Add(new ZuschlagZusammenstellung() { Id = k2.ANr.ToString("000"), K2Index = k2.Index, ZuschlagPercent = k2.RGesamtzuschlag });
            }

            foreach (K7Data k7 in k7s)
            {
                foreach (var kv in k7.LohnComponents)
                {
                    if (!lhKosten.TryGetValue(kv.Key, out LohnKosten? lhK))
                    {
                        // Lohn components whose key is not in the Bm Lohn list are skipped, so
                        // they add nothing to any total.
                        if (kData.Bm.LohnList.Contains(kv.Key))
                        {
                            BmLohn bmLohn = (BmLohn)kData.Bm.LohnList[kv.Key];
                            lhK = new LohnKosten() { Id = bmLohn.Id.ToString("0000"), Nr = bmLohn.Name, Index = bmLohn.Index, Bezeichnung = bmLohn.Bezeichnung, PreisEinheit = bmLohn.PreisGesamt, KostenEinheit = bmLohn.KostenGesamt, Menge = 0 };
                            lhKosten[kv.Key] = lhK;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // Menge sums the component values across all K7 entries, rounded before adding
                    // and, unlike the Bm totals, not multiplied by the position quantity.
                    lhK.Menge += KalkGlobals.ApplyRounding(kv.Value, KalkGlobals.DigitsK7Rechenzeile);
                }
            }

            LohnKostenCol lhKostenZusammenstellung = new LohnKostenCol();
            foreach (LohnKosten l in lhKosten.Values)
            {
                lhKostenZusammenstellung.Add(l);
            }
            LohnKostenZusammenstellung = lhKostenZusammenstellung;


            foreach (K7Data k7 in k7s)
            {
                Position pos = lvData.Positions[k7.PosIndex];
                if (LanbeVio.DataTypes.Pos.Attributes.EinheitClass.IsSet(pos.Einheit))
                {
                    decimal posMenge = pos.Menge.GetSum(pos.Einheit, dc.Config.Mro, lvData.CurrentVariantengruppe);
                    // Each key is looked up in the Lohn, Material, Geraet and Nachunternehmer
                    // lists in that order; the first match wins, and keys found in none are
                    // ignored.
                    foreach (var kv in k7.AllComponents)
                    {
                        Bm? bm = null;
                        if (kData.Bm.LohnList.Contains(kv.Key))
                        {
                            bm = kData.Bm.LohnList[kv.Key];
                        }
                        else if (kData.Bm.MaterialList.Contains(kv.Key))
                        {
                            bm = kData.Bm.MaterialList[kv.Key];
                        }
                        else if (kData.Bm.GeraetList.Contains(kv.Key))
                        {
                            bm = kData.Bm.GeraetList[kv.Key];
                        }
                        else if (kData.Bm.NachunternehmerList.Contains(kv.Key))
                        {
                            bm = kData.Bm.NachunternehmerList[kv.Key];
                        }
                        if (bm != null)
                        {
                            if (!bmKosten.TryGetValue(kv.Key, out BmZusammenstellung? bmZst))
                            {
                                (BmType type, string name) = Bm.ParseIndex(kv.Key);
                                // ParseIndex splits the key into type and name, and the stored K2
                                // reference indexes tie this Bm to surcharge lines further down.
                                bmZst = new BmZusammenstellung() { Name = name, Type = type, Bezeichnung = bm.Bezeichnung, Einheit = bm.Einheit, Menge = 0, ZuschlagLohnIndex = bm.K2RefLohn?.Index, ZuschlagSonstigesIndex = bm.K2RefSonstiges?.Index };
                                bmKosten[kv.Key] = bmZst;
                            }
                            // Each amount is component value times Bm unit amount times position
                            // quantity, e.g. 0.5 * 40 * 10 = 200, rounded per position before
                            // adding.
                            bmZst.KostenLohn += KalkGlobals.ApplyRounding(kv.Value * bm.KostenLohn * posMenge, KalkGlobals.DigitsK7Preis);
                            bmZst.KostenSonstiges += KalkGlobals.ApplyRounding(kv.Value * bm.KostenSonstiges * posMenge, KalkGlobals.DigitsK7Preis);
                            bmZst.PreisLohn += KalkGlobals.ApplyRounding(kv.Value * bm.PreisLohn * posMenge, KalkGlobals.DigitsK7Preis);
                            bmZst.PreisSonstiges += KalkGlobals.ApplyRounding(kv.Value * bm.PreisSonstiges * posMenge, KalkGlobals.DigitsK7Preis);
                            bmZst.Menge += KalkGlobals.ApplyRounding(kv.Value * posMenge, KalkGlobals.DigitsK7Rechenzeile);
                        }
                    }
                }
            }

            BmZusammenstellungCol bmKostenZusammenstellung = new BmZusammenstellungCol();
            foreach (BmZusammenstellung b in bmKosten.Values)
            {
                bmKostenZusammenstellung.Add(b);
            }
            BmZusammenstellung = bmKostenZusammenstellung;

            foreach (BmZusammenstellung b in BmZusammenstellung)
            {
                // Costs below 0.01 leave the percentage uncalculated, which avoids dividing by
                // zero or tiny values.
                if (b.Kosten >= 0.01m)
                {
                    b.ZuschlagPercent = KalkGlobals.ApplyRounding(b.Zuschlag / b.Kosten * 100m, 2);
                }
            }

            // Cost sum for BmType.None, the type the combo box offers as "Alle"; the clamp to 0.01
            // keeps the share division below from dividing by zero.
            decimal totalSumBmKosten = BmZusammenstellung.GetSumKosten(BmType.None);
            if (totalSumBmKosten < 0.01m) totalSumBmKosten = 0.01m;

            foreach (BmZusammenstellung b in BmZusammenstellung)
            {
                // Kostenanteil des einzelnen BM wird auf den Gesamtkosten aller Verrechnungsfaktoren berechnet
                b.KostenPercent = KalkGlobals.ApplyRounding(b.Kosten / totalSumBmKosten * 100m, 2);

                // Surcharge lines that are referenced but absent from the collection are ignored.
                if (!string.IsNullOrEmpty(b.ZuschlagLohnIndex) && ZuschlagZusammenstellung.Contains(b.ZuschlagLohnIndex))
                {
                    ZuschlagZusammenstellung[b.ZuschlagLohnIndex].Kostenbasis += b.KostenLohn;
                    ZuschlagZusammenstellung[b.ZuschlagLohnIndex].Zuschlag += b.ZuschlagLohn;
                }

                if (!string.IsNullOrEmpty(b.ZuschlagSonstigesIndex) && ZuschlagZusammenstellung.Contains(b.ZuschlagSonstigesIndex))
                {
                    ZuschlagZusammenstellung[b.ZuschlagSonstigesIndex].Kostenbasis += b.KostenSonstiges;
                    ZuschlagZusammenstellung[b.ZuschlagSonstigesIndex].Zuschlag += b.ZuschlagSonstiges;
                }
            }

            // Taken after the Bm contributions are added, so it reflects the filled surcharge
            // lines.
            decimal summeZuschlagOhneAllg = ZuschlagZusammenstellung.SumZuschlag;

            // Zwangsausgleich auf 100 Prozent für die Zuschlagsanteile

            ZuschlagZusammenstellung? maxAnteilZuschlag = null;
            // Shares rounded to two places may not add up to 100, so the line with the largest
            // Zuschlag (the first one on ties) takes the remainder. Example: three shares of 33.33
            // sum to 99.99, and the largest becomes 100 - 66.66 = 33.34.
            foreach (ZuschlagZusammenstellung z in ZuschlagZusammenstellung)
            {
                if (maxAnteilZuschlag == null || z.Zuschlag > maxAnteilZuschlag.Zuschlag)
                {
                    maxAnteilZuschlag = z;
                }
                // With a zero total the shares keep their prior values, yet the largest line is
                // still set to 100 minus the others below.
                if (summeZuschlagOhneAllg != 0)
                {
                    z.Anteil = KalkGlobals.ApplyRounding(z.Zuschlag / summeZuschlagOhneAllg * 100m, 2);
                }
            }

            if (maxAnteilZuschlag != null)
            {
                decimal sumOther = 0;
                foreach (ZuschlagZusammenstellung z in ZuschlagZusammenstellung)
                {
                    if (maxAnteilZuschlag != z) sumOther += z.Anteil;
                }
                maxAnteilZuschlag.Anteil = KalkGlobals.ApplyRounding(100m - sumOther, 2);
            }


            foreach (LohnKosten l in LohnKostenZusammenstellung)
            {
                // Totals are the unit cost and price of the Bm Lohn item times the Menge summed
                // above.
                l.Gesamtkosten = KalkGlobals.ApplyRounding(l.KostenEinheit * l.Menge, KalkGlobals.DigitsK7Preis);
                l.Gesamtpreis = KalkGlobals.ApplyRounding(l.PreisEinheit * l.Menge, KalkGlobals.DigitsK7Preis);
            }
        }

        private bool FitsFilter(Position pos)
        {
            // Positions of kind Eventualposition count only when includeEventual was passed as
            // true.
            if (pos.Art == PosArt.Eventualposition && !_includeEventual) return false;
            if (_resPos != null)
            {
                // A position passes when its index without Lb starts with that of _resPos and, if
                // the two indexes differ, its Typ is not lower than _resPos.Typ.
                if (!pos.PosIndexWithoutLb.StartsWith(_resPos.PosIndexWithoutLb) || (pos.Typ < _resPos.Typ && (pos.PosIndexWithoutLb != _resPos.PosIndexWithoutLb))) return false;
            }
            return true;
        }

        /// <summary>
        /// Only the Leistungsgruppe and surcharge summaries are printed; the Bm and Lohn results
        /// are left out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("Kosten nach Leistungsgruppe:");
            if (KostenByLg != null && KostenByLg.Count > 0)
            {
                foreach (KostenZusammenstellung k in KostenByLg)
                {
                    sb.AppendLine($"  LG: {k.LgIndex} - {k.Bezeichnung}, " +
                        $"Kosten: {k.LgKosten:N2}, Preis: {k.LgPreis:N2}, Zuschlag: {k.Zuschlag:N2}, " +
                        $"Kosten%: {k.LgKostenPercent:N2}, Zuschlag%: {k.ZuschlagPercent:N2}, Stunden: {k.LgStunden:N2}");
                }
            }
            else
            {
                sb.AppendLine("  (keine Daten)");
            }

            sb.AppendLine();
            sb.AppendLine("Zuschlag-Zusammenstellung:");
            if (ZuschlagZusammenstellung != null && ZuschlagZusammenstellung.Count > 0)
            {
                foreach (ZuschlagZusammenstellung z in ZuschlagZusammenstellung)
                {
                    sb.AppendLine($"  K2: {z.Id} - {z.K2Index}, " +
                        $"Kostenbasis: {z.Kostenbasis:N2}, Zuschlag: {z.Zuschlag:N2}, Anteil: {z.Anteil:N2}%, Zuschlag%: {z.ZuschlagPercent:N2}");
                }
            }
            else
            {
                sb.AppendLine("  (keine Daten)");
            }

            return sb.ToString();
        }

    }
}
