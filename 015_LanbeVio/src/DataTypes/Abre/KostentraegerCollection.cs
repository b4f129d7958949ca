/*
 * Holds the cost carriers. It can rebuild itself from an edited list while keeping existing
 * instances, check whether their per-invoice splits add up to an invoice's amount, and join their
 * names for display.
 */
using LanbeVio.Reporting.Layout;
using System.Linq;

namespace LanbeVio.DataTypes.Abre
{
    public class KostentraegerCollection : AvaCollection<Kostentraeger>
    {
        public KostentraegerCollection() : base(true)
        {

        }

        protected override AvaCollection<Kostentraeger> GetCollectionConstructor()
        {
            return new KostentraegerCollection();
        }

        protected override Kostentraeger Copy(Kostentraeger item)
        {
            return new Kostentraeger(item);
        }

        /// <summary>
        /// Carriers found via Contains are updated in place and re-added, so objects held elsewhere
        /// stay valid. Unknown carriers are added as given, and carriers missing from currentItems
        /// are dropped. The result follows the order of currentItems, and the clone is taken before
        /// Clear so the old entries can still be looked up.
        /// </summary>
        public void Update(AvaCollection<Kostentraeger> currentItems)
        {
            var clone = (KostentraegerCollection)this.ShallowCopy();
            this.Clear();
            foreach (var c in currentItems)
            {
                if (clone.Contains(c))
                {
                    clone[c.Index].Update(c);
                    this.Add(clone[c.Index]);
                }
                else
                    this.Add(c);
            }
            this.UpdateIndex();
        }

        /// <summary>
        /// Carriers without user data for this invoice count as zero. For example, an amount of
        /// 1000 against three splits of 333.33 sums to 999.99; the difference of 0.01 is not above
        /// the tolerance, so the splits are not odd.
        /// </summary>
        public bool SplitsAreOdd(Rechnung r)
        {
            var content = r.Rechnungsbetrag;
            decimal splitSum = 0m;

            foreach (var kt in this)
            {
                if (kt.UserData.Contains(r.Index))
                    splitSum += kt.UserData[r.Index].RechnungsSum;
            }

            return System.Math.Abs(content - splitSum) > 0.01m;
        }

        public string ToDisplayString()
        {
            if (this.Count == 0)
                return "";

            var names = this.Select(x => x.Name).ToList();
            
            return string.Join(", ", names);
        }
    }
}
