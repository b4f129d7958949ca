/*
 * Keyed collection of elements whose copy operation builds each entry with the Element copy
 * constructor, giving independent elements.
 */
namespace LanbeVio.DataTypes.Elements;

public class ElementCollection : AvaCollection<Element>
{
    public ElementCollection() : base(true) { }
    public ElementCollection(AvaCollection<Element> e) : base(e) { }

    protected override AvaCollection<Element> GetCollectionConstructor()
    {
        return new ElementCollection();
    }

    protected override Element Copy(Element item)
    {
        return new Element(item);
    }
}
