/*
 * Typed AvaCollection of BkiStat entries; its Copy override hands back the same instance instead
 * of building a new one.
 */
namespace AVAAbrechnung.BkIndex;

using LanbeVio.DataTypes;

public class BkiStatCollection : AvaCollection<BkiStat>
{
    public BkiStatCollection() : base(true)
    {
    }

    protected override AvaCollection<BkiStat> GetCollectionConstructor()
    {
        return new BkiStatCollection();
    }

    protected override BkiStat Copy(BkiStat item)
    {
        return item;
    }
}
