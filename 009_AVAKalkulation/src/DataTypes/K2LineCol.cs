/*
 * Collection of K2Line rows that uses K2LineCol as its own factory and duplicates each row through
 * the K2Line copy constructor.
 */
using LanbeVio.DataTypes;

namespace AVAKalkulation.DataTypes
{
    public class K2LineCol : AvaCollection<K2Line>
    {
        public K2LineCol()
            : base(true)
        {
        }

        protected override AvaCollection<K2Line> GetCollectionConstructor()
        {
            return new K2LineCol();
        }

        protected override K2Line Copy(K2Line item)
        {
            // Copies ANr, BName and the five surcharge percentages.
            return new K2Line(item);
        }
  }
}
