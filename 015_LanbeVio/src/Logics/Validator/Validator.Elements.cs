using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.Logics.Validator;

public abstract partial class Validator
{
    /// <summary>
    /// Checks an element before it is saved: its name, and, when its index is new or changed,
    /// that no other element holds that index. Gives only the failures.
    /// </summary>
    public IEnumerable<ValidationError> CheckElement(ElementCollection elements, Element element, bool saveGlobally,
        bool saveInProject, bool hasChangedIndex, string prefix, bool checkIndex)
    {
        var name = CheckElementName(element.Name, prefix);
        if (!name.IsEmpty())
            yield return name;
        if ((checkIndex || hasChangedIndex) && elements != null && elements.Contains(element.Index)
            && !ReferenceEquals(elements[element.Index], element))
            yield return Fail($"Ein Element mit dem Namen {element.Name} besteht bereits.", prefix);
    }
}
