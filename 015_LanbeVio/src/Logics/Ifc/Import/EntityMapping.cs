/*
 * Holds the mapping for one entity: an attribute map, a dictionary of named property maps, a list
 * of alternative entity names and a category. The copy constructor builds a new dictionary and
 * list and copies each map through ItemCopy. The other two constructors keep the objects they are
 * given by reference. Equality checks the attribute map, the property maps by position and the
 * names in order, but not Category. IsEmpty looks only at the two kinds of maps.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;

namespace LanbeVio.Logics.Ifc.Import;

public class EntityMapping
{
    public PropertyMappings AttributeMap;
    public Dictionary<string, PropertyMappings> PropertyMaps;
    public List<string> AlternativeEntityNames;
    public ElementCategory Category;
    

    public EntityMapping()
    {
        AttributeMap = new PropertyMappings("", "");
        PropertyMaps = new Dictionary<string, PropertyMappings>();
        AlternativeEntityNames = new List<string>();
        Category = ElementCategory.Unknown;
    }

    /// <summary>
    /// Builds a new dictionary and a new name list, so adding or removing keys or names on the copy
    /// leaves the source mapping unchanged; each map is duplicated through ItemCopy.
    /// </summary>
    public EntityMapping(EntityMapping em)
    {
        AttributeMap = (PropertyMappings)em.AttributeMap.ItemCopy();
        PropertyMaps = new Dictionary<string, PropertyMappings>();
        foreach (var pmap in em.PropertyMaps)
        {
            PropertyMaps.Add(pmap.Key, (PropertyMappings)pmap.Value.ItemCopy());
        }
        AlternativeEntityNames = em.AlternativeEntityNames.ToList();
        Category = em.Category;
    }
        
    /// <summary>
    /// Chains to the parameterless constructor first, so PropertyMaps is left as a new empty
    /// dictionary. The passed map and list are stored by reference, so later changes the caller
    /// makes to them show up here.
    /// </summary>
    public EntityMapping(ElementCategory ec, PropertyMappings attributeMaps, List<string> alternativeEntityNames) : this()
    {
        Category = ec;
        AttributeMap = attributeMaps;
        AlternativeEntityNames = alternativeEntityNames;
    }

    /// <summary>
    /// Like the previous constructor, but the property dictionary is also stored by reference
    /// rather than copied.
    /// </summary>
    public EntityMapping(ElementCategory ec, PropertyMappings attributeMaps, Dictionary<string, PropertyMappings> propertyMaps, List<string> alternativeEntityNames) : this()
    {
        Category = ec;
        AttributeMap = attributeMaps;
        PropertyMaps = propertyMaps;
        AlternativeEntityNames = alternativeEntityNames;
    }

    /// <summary>
    /// Category is not part of the comparison, so two mappings that differ only in category are
    /// equal. Alternative names must match in the same order: ["A","B"] against ["B","A"] is false.
    /// </summary>
    public bool IsEqual(EntityMapping em)
    {
        return this.AttributeMap.IsEqual(em.AttributeMap) &&
               this.PropertyMapsEqual(em) &&
               this.AlternativeEntityNames.SequenceEqual(em.AlternativeEntityNames);
    }

    /// <summary>
    /// compares the propertyMaps of two EntityMappings
    /// </summary>
    /// <param name="em"></param>
    /// <returns>true, if the the propertyMaps are the same</returns>
    public bool PropertyMapsEqual(EntityMapping em)
    {
        if (this.PropertyMaps.Count != em.PropertyMaps.Count)
        {
            return false;
        }

        // Entries are paired by enumeration position through ElementAt, and only the values are
        // compared, never the keys. For example, {"X": m} and {"Y": m} compare equal when
        // m.IsEqual(m) holds.
        for (var i = 0; i < this.PropertyMaps.Count; i++)
        {
            if (!this.PropertyMaps.ElementAt(i).Value.IsEqual(em.PropertyMaps.ElementAt(i).Value))
            {
                return false;
            }
        }

        return true;
    }


    /// <summary>
    /// Alternative names and Category are ignored, so a mapping that has names set but no
    /// attributes and no property maps still counts as empty.
    /// </summary>
    public bool IsEmpty()
    {
        return this.AttributeMap.Count == 0 && this.PropertyMaps.Count == 0;
    }
        
}
