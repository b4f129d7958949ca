/*
 * A serializable pair that links a source property name to a target text, plus its typed
 * collection. Index returns Property, which makes the property name the item's key. An item whose
 * Property is null or empty counts as empty. The collection gives its base a factory for itself
 * and a per-item copy through the copy constructor.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;

namespace LanbeVio.Logics.Ifc.Import;

[Serializable]
public class ProjectDataTransferItem : IAvaCollectionItem
{
    public string Property = "";
    public string Target = "";

    public ProjectDataTransferItem()
    {
    }

    public ProjectDataTransferItem(ProjectDataTransferItem pdt)
    {
        Property = pdt.Property;
        Target = pdt.Target;
    }
        
    /// <summary>
    /// ProjectDataTransferHandler looks items up in the collection by the imported property name,
    /// which is matched against this key.
    /// </summary>
    public string Index => Property;

    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not ProjectDataTransferItem o)
        {
            return false;
        }
            
        // String == is ordinal and case-sensitive, so "Name" and "name" make different items.
        return (o.Property == Property) &&
               (o.Target == Target);
    }

    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(Property);
    }
}

[Serializable]
public class ProjectDataTransferItemCollection : AvaCollection<ProjectDataTransferItem>
{
    protected override AvaCollection<ProjectDataTransferItem> GetCollectionConstructor()
    {
        return new ProjectDataTransferItemCollection();
    }

    protected override ProjectDataTransferItem Copy(ProjectDataTransferItem item)
    {
        return new ProjectDataTransferItem(item);
    }

    public ProjectDataTransferItemCollection() : base(true)
    {
    }
}
