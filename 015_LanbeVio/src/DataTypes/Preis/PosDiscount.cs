/*
 * Stores a percentage discount for each position, keyed by the position's Index, and applies it to
 * a set of position prices. ApplyOnPrices returns a new collection in which discounted prices are
 * scaled copies and all other prices are the source instances.
 */
using LanbeVio.DataTypes.Pos;

namespace LanbeVio.DataTypes.Preis
{
    public class PosDiscount : IAvaCollectionItem
    {
        public PosDiscount(Position pos)
        {
            Parent = pos;
        }

        public string Index => Parent.Index;

        public Position Parent;
        public decimal Value;

        public PosDiscount(PosDiscount pd) : this(pd.Parent)
        {
            Value = pd.Value;
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not PosDiscount posDiscount)
            {
                return false;
            }

            // Equal only for the same Parent reference and the same Value.
            return posDiscount.Parent == Parent
                   && Value == posDiscount.Value;
        }

        public bool IsEmpty()
        {
            return Value == 0;
        }
    }

    public class PosDiscountCollection : AvaCollection<PosDiscount>
    {
        public PosDiscountCollection() : base(true)
        {
        }

        protected override AvaCollection<PosDiscount> GetCollectionConstructor()
        {
            return new PosDiscountCollection();
        }

        protected override PosDiscount Copy(PosDiscount item)
        {
            // Returns the same instance, so a copied collection shares its PosDiscount objects
            // with the source.
            return item;
        }

        /// <summary>
        /// Scales each matching price by 1 + Value / 100, e.g. Value -5 gives 0.95 and Value 10
        /// gives 1.10. The source collection and its prices are not modified.
        /// </summary>
        public PositionPreisCollection ApplyOnPrices(PositionPreisCollection source)
        {
            PositionPreisCollection retVal = [];

            foreach (PositionPreis pp in source)
            {
                if (Contains(pp.Parent.Index))
                {
                    PositionPreis ppEx = pp.Copy();
                    ppEx.MultiplyPreis(1 + this[pp.Parent.Index].Value / 100, false);
                    retVal.Add(ppEx);
                }
                else
                {
                    retVal.Add(pp);
                }
            }

            return retVal;
        }
    }
}
