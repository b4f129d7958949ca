/*
 * Collects LtUrCalcData records keyed by month, LT and share. It offers flags that report whether
 * any record has a reduction, a change, a percentage or a predefined factor.
 * ToUmrechnungsprozentCol turns the records that carry a percentage into one entry per start date
 * and LT, filling the shares that a month lacks from earlier months in iteration order.
 */
namespace AVAAbrechnung.BkIndex;

using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using System.Collections.Generic;
using System.Linq;

public class LtUrCalcDataCollection : AvaCollection<LtUrCalcData>
{
    public LtUrCalcDataCollection() : base(true)
    {
    }

    public bool ContainsAbminderung
    {
        // A reduced change differs from the raw change, so any such difference means a reduction
        // was applied.
        get { return this.Any(x => x.Change != x.ChangeDeducted); }
    }

    public bool ContainsAenderung
    {
        get { return this.Any(x => x.Change != decimal.Zero); }
    }

    public bool ContainsUmr
    {
        get { return this.Any(x => x.UrPercent.HasValue); }
    }

    public bool ContainsVerkettungsfaktor
    {
        get { return this.Any(x => x.UsedPredefinedVerkettungsfaktor.HasValue); }
    }

    protected override AvaCollection<LtUrCalcData> GetCollectionConstructor()
    {
        return new LtUrCalcDataCollection();
    }

    protected override LtUrCalcData Copy(LtUrCalcData item)
    {
        return item;
    }

    public UmrechnungsprozenteCollection ToUmrechnungsprozentCol()
    {
        UmrechnungsprozenteCollection coll = new();
        // Slot 0 and slot 1 keep the latest percentage per LT index for shares 0 and 1; a
        // Preisanteil outside 0–1 would index past the array.
        SortedDictionary<string, decimal>[] lastUr = [new(), new()];
        foreach (var item in this)
        {
            if (item.UrPercent.HasValue)
            {
                var startDate = item.CurrentMonth.GetStartDate();
                var index = UmrechnungsprozenteEntry.GetIndex(startDate.ToDateString8(), item.Leistungsteil.Index);
                if (!coll.Contains(index))
                {
                    var newEntry = new UmrechnungsprozenteEntry()
                    {
                        ReferenceLt = item.Leistungsteil,
                        StartDate = startDate
                    };
                    // The new entry is prefilled with the last known values. For example, with
                    // January LT 03 at 5% for share 0 and 3% for share 1, a February record that
                    // has only share 0 at 6% gets 3% for share 1 carried forward.
                    for (var i = 0; i < 2; i++)
                    {
                        if (lastUr[i].TryGetValue(item.Leistungsteil.Index, out var ur))
                        {
                            newEntry.SetUrProzent(i + 1, ur);
                        }
                    }
                    coll.Add(newEntry);
                }
                // The share is shifted by one because SetUrProzent is called with 1 or 2 here.
                coll[index].SetUrProzent(item.Preisanteil + 1, item.UrPercent.Value);
                // The running value is updated after it is set, so only later months inherit it.
                lastUr[item.Preisanteil][item.Leistungsteil.Index] = item.UrPercent.Value;
            }
        }
        return coll;
    }
}
