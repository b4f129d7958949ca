/*
 * A typed AvaCollection of K2Line. Its overrides supply a new K2LineCol and copy items through the
 * K2Line copy constructor.
 */
namespace LanbeVio.DataTypes.Kalkulation;

public class K2LineCol : AvaCollection<K2Line>
{
    protected override AvaCollection<K2Line> GetCollectionConstructor()
    {
        return new K2LineCol();
    }

    protected override K2Line Copy(K2Line item)
    {
        return new K2Line(item);
    }

    public K2LineCol() : base(true)
    {
    }
}
