/*
 * LV container collection whose copies reuse the same items and which totals the prognosis of its
 * Koko containers.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project;

namespace AVAKostenKontrolle
{
    public class LvContainerCollection : AvaCollection<LvContainer>
    {
        public LvContainerCollection() : base(true)
        {
        }

        protected override AvaCollection<LvContainer> GetCollectionConstructor()
        {
            return new LvContainerCollection();
        }

        /// <summary>
        /// Returns the item itself, so a copied collection holds the original containers.
        /// </summary>
        protected override LvContainer Copy(LvContainer item)
        {
            return item;
        }

        /// <summary>
        /// Only initialized Koko containers add to the total; an empty collection gives 0.
        /// </summary>
        public decimal GetPrognoseSum(bool indexed)
        {
            decimal prog = 0;
            foreach (LvContainer lv in this)
            {
                if (lv is LvContainerKoko koko && koko.IsInitialized)
                    prog += koko.GetPrognoseSum(indexed);
            }
            return prog;
        }
    }
}
