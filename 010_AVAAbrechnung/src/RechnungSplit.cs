/*
 * Splits one invoice's totals across cost carriers, or builds a total row from such entries. The
 * first constructor creates one entry per carrier. When asked, it then corrects the largest entry
 * so the entries add up exactly to the invoice totals. The second constructor sums existing
 * entries and groups them per carrier.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;

namespace AVAAbrechnung; 

public class RechnungSplit {
    /// <summary>
    /// The total row has no Rechnung and therefore shows "Summe".
    /// </summary>
    public string Index => Rechnung?.Parent.Index ?? "Summe";

    public Rechnung Rechnung { get; set; }
    public decimal RechnungsSum { get; set; }
    public decimal AngewiesenSum { get; set; }
    public decimal Sicherstellung { get; set; }
    public decimal Ruecklass { get; set; }

    public List<KostentraegerEntry> KostentraegerData { get; set; }

    public RechnungSplit(Rechnung rechnung, KostentraegerCollection kostentraegerList, bool reCalc, bool splitCalcIsFullCalc) {
        Rechnung = rechnung;
        RechnungsSum = rechnung.Rechnungsbetrag;
        // Without an instructed amount, the invoice amount counts as instructed.
        AngewiesenSum = rechnung.AngewiesenBetr?.GetValue() ?? rechnung.Rechnungsbetrag;
        Sicherstellung = rechnung.Sicherstellung;
        Ruecklass = rechnung.Ruecklass;
        KostentraegerData = new List<KostentraegerEntry>();
        KostentraegerEntry ktEntryMaxValue = null;
        foreach (var kostentraeger in kostentraegerList) {
            var ktEntry = new KostentraegerEntry(kostentraeger, rechnung, reCalc);
            KostentraegerData.Add(ktEntry);
            // Strict comparison keeps the first of several entries with equal largest sums.
            if (ktEntryMaxValue == null || ktEntry.RechnungsSum > ktEntryMaxValue.RechnungsSum) {
                ktEntryMaxValue = ktEntry;
            }
        }
        // With an empty carrier collection, no correction is made.
        if (ktEntryMaxValue == null) {
            return; // Keine Kostenträger-Einträge vorhanden, alles fertig
        }
        if (splitCalcIsFullCalc) { // Die Gesamt-Summe der Kostenträgereinträge muss exakt den (neu) berechneten Summen aus der Kostenträger-unabhängigen Berechnung entsprechen.
            // Dazu inkrementiert/dekrementiert man den Kostenträger-Eintrag mit der größen Gesamt-Summe entsprechend
            decimal sumRechnung = default, sumAngewiesen = default, sumSicherstellung = default, sumRuecklass = default;
            foreach (var ktEntry in KostentraegerData) {
                if (ktEntry != ktEntryMaxValue) {
                    sumRechnung += ktEntry.RechnungsSum;
                    sumAngewiesen += ktEntry.AngewiesenSum;
                    sumSicherstellung += ktEntry.Sicherstellung;
                    sumRuecklass += ktEntry.Ruecklass;
                }
            }
            // The remainder goes to the largest entry. An invoice of 100.00 with two other entries
            // of 33.33 each gives 100.00 − 66.66 = 33.34.
            ktEntryMaxValue.RechnungsSum = RechnungsSum - sumRechnung;
            ktEntryMaxValue.AngewiesenSum = AngewiesenSum - sumAngewiesen;
            ktEntryMaxValue.Sicherstellung = Sicherstellung - sumSicherstellung;
            ktEntryMaxValue.Ruecklass = Ruecklass - sumRuecklass;
        }
    }

    /// <summary>
    /// Only the invoice and instructed sums are totalled; Sicherstellung and Ruecklass stay 0 here.
    /// </summary>
    public RechnungSplit(List<KostentraegerEntry> ktEntryList, KostentraegerCollection kostentraegerList) {
        Rechnung = null;
        foreach (var itm in ktEntryList) {
            RechnungsSum += itm.RechnungsSum;
            AngewiesenSum += itm.AngewiesenSum;
        }
        KostentraegerData = new List<KostentraegerEntry>();
        foreach (var kt in kostentraegerList) {
            // Entries whose Kt matches no carrier in the list still count toward the totals above,
            // but appear in no entry here.
            KostentraegerData.Add(new KostentraegerEntry(kt, ktEntryList.Where(k => k.Kt == kt).ToList()));
        }
    }

    public override string ToString() {
        return Index;
    }
}
