/*
 * Abstract base for estimate prices that carries a minimum price and a price spread, both zero
 * unless set or overridden, and leaves the collection Index to derived classes.
 */
namespace LanbeVio.DataTypes.Preis.Kostenschaetzung
{
    public abstract class SchaetzPreis : IAvaCollectionItem
    {
        /// <summary>
        ///     Minimum of Prices offered for the Position.
        /// </summary>
        public virtual decimal MinPreis { get; private set; }

        /// <summary>
        ///    Standarddeviation of the prices of the Positions.
        /// </summary>
        public virtual decimal PreisStreuung { get; private set; }

        public abstract string Index { get; }

        protected SchaetzPreis()
        {
            MinPreis = decimal.Zero;
            PreisStreuung = decimal.Zero;
        }

        protected SchaetzPreis(SchaetzPreis sp) : this()
        {
            MinPreis = sp.MinPreis;
            PreisStreuung = sp.PreisStreuung;
        }

        /// <summary>
        /// Compares through the virtual getters, so derived overrides decide the result; any item
        /// that is not a SchaetzPreis, including null, yields false.
        /// </summary>
        public virtual bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not SchaetzPreis schace)
                return false;
            return MinPreis == schace.MinPreis && PreisStreuung == schace.PreisStreuung;
        }
    }
}
