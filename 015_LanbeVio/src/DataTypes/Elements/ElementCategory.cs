/*
 * Defines the fixed set of element categories on top of AvaEnumType. Each category carries an
 * internal name, an English IFC-style label, a German display text and a short code. Every static
 * accessor builds a new instance, so identity differs between accesses and IsEqual and Index go by
 * Name. AllTypes feeds the base class's type lookup, which FromIfcEntity uses to map IFC entity
 * names. ElementCategoryCollection shares category instances on copy, builds filter lists and
 * treats All as a wildcard.
 */
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Elements;

[Serializable]
public class ElementCategory : AvaEnumType, IAvaCollectionItem
{
    public string FullDisplayOriginal;

    /// <summary>
    /// The order here is the order returned by GetAllTypes and therefore the order of the filter
    /// lists.
    /// </summary>
    public override List<AvaEnumType> AllTypes => [
            None, All, Wall, Door, Window, OpeningElement, Space, Slab, Roof, Stair, Beam, Column, BuildingElementProxy, Railing, Footing, Furniture, Covering, CurtainWall, Plate, Unknown
        ];

    public ElementCategory()
    {
    }

    private ElementCategory(string name, string fullDisplayOriginal, string fullDisplay, string shortDisplay) : base(name, fullDisplay, shortDisplay)
    {
        FullDisplayOriginal = fullDisplayOriginal;
    }

    /// <summary>
    /// A new object is returned on every access; compare categories through IsEqual or Name, not by
    /// reference.
    /// </summary>
    public static ElementCategory None => new("None", "Freies Element", "Freies Element", "");
    public static ElementCategory All => new("All", "Alle Elemente", "Alle Elemente", "Alle");
    public static ElementCategory Wall => new("Wall", "Wall", "Wand", "Wa");
    public static ElementCategory Door => new("Door", "Door", "Tür", "Do");
    public static ElementCategory Window => new("Window", "Window", "Fenster", "Wi");
    public static ElementCategory OpeningElement => new("OpeningElement", "Opening Element", "Öffnung", "Ee");
    public static ElementCategory Space => new("Space", "Space", "Raum", "Sp");
    public static ElementCategory Slab => new("Slab", "Slab", "Decke", "Sl");
    public static ElementCategory Stair => new("Stair", "Stair", "Treppe", "Tr");
    public static ElementCategory Roof => new("Roof", "Roof", "Dach", "Ro");
    public static ElementCategory BuildingElementProxy => new("BuildingElementProxy", "Building element proxy", "Allgemeines Bauteil", "Pr");
    public static ElementCategory Beam => new("Beam", "Beam", "Unterzug", "Be");
    public static ElementCategory Column => new("Column", "Column", "Stütze", "Col");
    public static ElementCategory Railing => new("Railing", "Railing", "Geländer", "Ra");
    public static ElementCategory Footing => new("Footing", "Footing", "Fundament", "Fo");
    public static ElementCategory Furniture => new("Furniture", "Furniture", "Möbel", "Fur");
    public static ElementCategory Covering => new("Covering", "Covering", "Bekleidung/ Belag", "Cov");
    public static ElementCategory CurtainWall => new("CurtainWall", "Curtain wall", "Vorgehängte Wand", "CWa");
    public static ElementCategory Plate => new("Plate", "Plate", "Platte", "Pl");
    public static ElementCategory Unknown => new("Unknown", "Unbekannt", "Unbekannt", "NA");

    public override string ToString()
    {
        return FullDisplay;
    }

    public string Index => Name;

    public bool IsEqual(IAvaCollectionItem item)
    {
        ElementCategory o = item as ElementCategory;
        return o != null && Name == o.Name;
    }

    /// <summary>
    /// The entity must not be null. IFCSTAIRFLIGHT is checked before prefix stripping and maps to
    /// Stair. Otherwise the IFC prefix is dropped case-insensitively, so "IfcWall" is looked up as
    /// "Wall". The result of InitFromName is returned with Unknown as the instance passed in, and
    /// the success flag is ignored.
    /// </summary>
    public static ElementCategory FromIfcEntity(string entity)
    {
        if (string.Equals(entity, "IFCSTAIRFLIGHT", StringComparison.OrdinalIgnoreCase))
        {
            return Stair;
        }

        if (entity.StartsWith("IFC", StringComparison.InvariantCultureIgnoreCase))
        {
            entity = entity[3..];
        }
        bool success;

        return (ElementCategory)InitFromName(Unknown, entity, out success, true);
    }
}

public class ElementCategoryCollection : AvaCollection<ElementCategory>
{
    protected override AvaCollection<ElementCategory> GetCollectionConstructor()
    {
        return new ElementCategoryCollection();
    }

    /// <summary>
    /// Categories carry no per-element state, so copies share the same instances.
    /// </summary>
    protected override ElementCategory Copy(ElementCategory item)
    {
        return item;
    }

    public static List<ElementCategory> GetCollectionForElementFilter(bool includeNone)
    {
        // All is always left out, while None appears only when includeNone is true. The remaining
        // order follows AllTypes.
        List<AvaEnumType> all = AvaEnumType.GetAllTypes(ElementCategory.None);

        List<ElementCategory> result = [];
        foreach (var a in all)
        {
            if (a == ElementCategory.All)
            {
                continue;
            }
            if (a == ElementCategory.None && !includeNone)
            {
                continue;
            }
            result.Add((ElementCategory)a);
        }
        return result;
    }

    public static bool ColIncludesItem(ElementCategoryCollection col, ElementCategory ec)
    {
        // A null collection matches nothing, and a collection containing All matches every
        // category.
        return col != null && (col.Contains(ElementCategory.All) || col.Contains(ec));
    }

    public ElementCategoryCollection() : base(true)
    {
    }
}
