/*
 * Base type for an element imported from IFC, holding its identity, category, properties, source
 * files and assembly data, together with the collection that stores such elements. A rule file
 * maps IFC entity names to categories; GetContentOfType uses that map to keep or drop an entity,
 * and the category then picks the concrete subclass through GetIfcContentConstructor. ReadXml uses
 * the same factory when loading stored content. Name, Reference and DisplayName are all derived
 * from the property collection.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc.BuildingElementProxy;
using LanbeVio.DataTypes.Ifc.Column;
using LanbeVio.DataTypes.Ifc.Covering;
using LanbeVio.DataTypes.Ifc.CurtainWall;
using LanbeVio.DataTypes.Ifc.Door;
using LanbeVio.DataTypes.Ifc.Footing;
using LanbeVio.DataTypes.Ifc.Furniture;
using LanbeVio.DataTypes.Ifc.OpeningElement;
using LanbeVio.DataTypes.Ifc.Plate;
using LanbeVio.DataTypes.Ifc.Railing;
using LanbeVio.DataTypes.Ifc.Roof;
using LanbeVio.DataTypes.Ifc.Slab;
using LanbeVio.DataTypes.Ifc.Space;
using LanbeVio.DataTypes.Ifc.Beam;
using LanbeVio.DataTypes.Ifc.Stair;
using LanbeVio.DataTypes.Ifc.Unknown;
using LanbeVio.DataTypes.Ifc.Wall;
using LanbeVio.DataTypes.Ifc.Window;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc.Import;
using System.Xml;

namespace LanbeVio.DataTypes.Ifc;

public abstract class IfcContent : IAvaCollectionItem, IfcContentInfo
{
    public string IfcEntity { get; set; } = null!;

    public ElementCategory Category    = ElementCategory.None;
    public Guid            ProjectId   = Guid.Empty;
    public Guid            ElementId { get; set; } = Guid.Empty;
    public bool            IsUnknown;

    /// <summary>
    /// Every new content starts with a Name and a Description property, which Name, Reference and
    /// DisplayName read from.
    /// </summary>
    public AvaElementPropertyCollection Properties = new(){new AvaElementProperty(1,new PropertyDefinition("Name","Name")),new AvaElementProperty(2,new PropertyDefinition("Description","Beschreibung"))};
    /// <summary>
    /// Each property must be an IfcPropertyInfo with a distinct IfcIndex, as Cast and ToDictionary
    /// throw otherwise; the dictionary is rebuilt on every access.
    /// </summary>
    public Dictionary<string, IfcPropertyInfo> PropertyInfoCol => Properties.Cast<IfcPropertyInfo>().ToDictionary(x=>x.IfcIndex,y=>y);

    /// <summary>
    /// Source files of this content; IfcAssemblyIndex.Resolve looks the element up in each of them.
    /// </summary>
    public IfcFileContainerCol FilePaths = new();
    public IfcAssemblyInfo     Assembly  = new();

    public string? DocumentationTypeName;

    /// <summary>
    /// Falls back to Name when there is no Reference property or it is empty after cleaning.
    /// </summary>
    public string Reference {
        get {
            if(Properties.Contains("Reference"))
            {
                string refStr=Properties["Reference"].Value.CleanPathString();
                if(!string.IsNullOrEmpty(refStr))
                    return refStr;
            }
            return Name;
        }
    }

    /// <summary>
    /// Removes the reference text from the name when the name contains it. Example: Name "Wall
    /// Ext-200" and Reference "Ext-200" give "Wall ", with every occurrence removed. When the
    /// reference equals the name, the name is returned unchanged.
    /// </summary>
    public string DisplayName{
        get{
            var name= Name;
            var refName = Reference;
            if(!string.IsNullOrEmpty(refName)&& refName != name)
            {
                if (name.Contains(Reference)) // strings are in each other
                {
                    return name.Replace(Reference, "");
                }
            }
            return name;
        }
    }
    public string Name => Properties.Contains("Name") ? Properties["Name"].Value : "";

    public string Index => ElementId.ToString();
    
    /// <summary>
    /// Equality rests on ElementId alone; ProjectId and type are ignored.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item) => item is IfcContent cont && ElementId == cont.ElementId;

    /// <summary>
    /// Only the listed categories have a subclass; any other, such as None, yields null.
    /// </summary>
    public static IfcContent? GetIfcContentConstructor(ElementCategory category)
    {
        if (category == ElementCategory.Door)                  return new DoorIfcContent();
        if (category == ElementCategory.Window)                return new WindowIfcContent();
        if (category == ElementCategory.Wall)                  return new WallIfcContent();
        if (category == ElementCategory.OpeningElement)        return new OpeningElementIfcContent();
        if (category == ElementCategory.Slab)                  return new SlabIfcContent();
        if (category == ElementCategory.Stair)                 return new StairIfcContent();
        if (category == ElementCategory.Roof)                  return new RoofIfcContent();
        if (category == ElementCategory.Space)                 return new SpaceIfcContent();
        if (category == ElementCategory.BuildingElementProxy)  return new BuildingElementProxyIfcContent();
        if (category == ElementCategory.Beam)                  return new BeamIfcContent();
        if (category == ElementCategory.Column)                return new ColumnIfcContent();
        if (category == ElementCategory.Railing)               return new RailingIfcContent();
        if (category == ElementCategory.Footing)               return new FootingIfcContent();
        if (category == ElementCategory.Covering)              return new CoveringIfcContent();
        if (category == ElementCategory.CurtainWall)           return new CurtainWallIfcContent();
        if (category == ElementCategory.Furniture)             return new FurnitureIfcContent();
        if (category == ElementCategory.Plate)                 return new PlateIfcContent();
        if (category == ElementCategory.Unknown)               return new UnknownIfcContent();

        return null;
    }

    
    /// <summary>
    /// The map is rebuilt from the rule file on each call. An entity missing from it becomes
    /// Unknown and is dropped unless the rule file reads unknown entities or counts it as project
    /// data; openings need inTransferOpenings and windows or doors need inTransferFillings,
    /// otherwise null is returned.
    /// </summary>
    public static IfcContent? GetContentOfType(string ifcType, Guid projectId,bool inTransferOpenings,bool inTransferFillings, AvaRuleFile arf, AvaError ae)
    {
        Dictionary<string, ElementCategory> entityToCategory = GetEntityToCategoryMap(arf, ae);

        ElementCategory category = ElementCategory.Unknown;
        bool            isUnknown = true;
        if (entityToCategory.TryGetValue(ifcType, out ElementCategory mappedCategory))
        {
            category  = mappedCategory;
            isUnknown = false;
        }

        if ((isUnknown && !arf.ReadUnknownEntities && !arf.EntityIsProjectData(ifcType)) ||
            (category == ElementCategory.OpeningElement && !inTransferOpenings) ||
            ((category == ElementCategory.Window || category == ElementCategory.Door) && !inTransferFillings))
        {
            return null;
        }
        
        
        var content =GetIfcContentConstructor(category);

        // Only stair content receives the entity name here.
        if(content is StairIfcContent sic)  sic.IfcEntity = ifcType;
        content!.ProjectId  = projectId;
        content.IsUnknown =isUnknown;

        return content;
    }
    
    /// <summary>
    /// Each key starts from the category FromIfcEntity derives and takes the rule's category when
    /// that is not Unknown; IFCSTAIR and IFCSTAIRFLIGHT always take the rule's category, even
    /// Unknown. Alternative entity names share the key's category.
    /// </summary>
    static Dictionary<string, ElementCategory> GetEntityToCategoryMap(AvaRuleFile arf, AvaError ae)
    {
        Dictionary<string, ElementCategory> entityCategoryDic = new();
        foreach (var entityMap in arf.Map)
        {
            //check if the entity mapping in the rule file applies
            var category = ElementCategory.FromIfcEntity(entityMap.Key);
            bool newCategoryNecessary = entityMap.Value.Category != ElementCategory.Unknown ||  entityMap.Key is "IFCSTAIR" or "IFCSTAIRFLIGHT";
            if (newCategoryNecessary)
            {
                category = entityMap.Value.Category;
            }
            
            // A name defined twice, as key or alternative, is reported through ae and keeps its
            // first mapping.
            if (entityCategoryDic.ContainsKey(entityMap.Key))
            {
                ae.OnError("AVA-Rul", ErrorType.Error, "Ziel von {0} wurde mehrfach definiert!", entityMap.Key);
            }
            else
            {
                entityCategoryDic.Add(entityMap.Key, category);
            }

            foreach (var alternativeEntityName in entityMap.Value.AlternativeEntityNames)
            {
                if (entityCategoryDic.ContainsKey(alternativeEntityName))
                {
                    ae.OnError("AVA-Rul", ErrorType.Error, "Ziel von {0} wurde mehrfach definiert!", entityMap.Key);
                }
                else
                {
                    entityCategoryDic.Add(alternativeEntityName, category);
                }
            }
        }
        return entityCategoryDic;
    }

    #region Overrides

    public override string ToString() => $"{IfcEntity} - {ElementId}";

    /// <summary>
    /// ReadToFollowing only moves forward, so Category, IfcEntity, ElementId and ProjectId must
    /// appear in this order; once one is missing the reader sits at the end and the later fields
    /// keep their defaults. The category text must map to a category that has a subclass.
    /// </summary>
    public static IfcContent ReadXml(XmlReader reader)
    {
        reader.ReadToFollowing(nameof(Category));
        IfcContent content = GetIfcContentConstructor(ElementCategory.FromIfcEntity(reader.ReadElementContentAsString()))!;

        if (reader.ReadToFollowing(nameof(IfcEntity)))   content.IfcEntity   = reader.ReadElementContentAsString();
        // Guid.Parse throws on text that is not a GUID.
        if (reader.ReadToFollowing(nameof(ElementId)))   content.ElementId   = Guid.Parse(reader.ReadElementContentAsString());
        if (reader.ReadToFollowing(nameof(ProjectId)))   content.ProjectId   = Guid.Parse(reader.ReadElementContentAsString());

        // Properties are read from wherever the reader stands after ProjectId.
        content.Properties.ReadXml(reader);

        return content;
    }

    #endregion
}

public class IfcContentCollection : AvaCollection<IfcContent>
{
    public IfcContentCollection() : base(true)
    {
    }

    protected override AvaCollection<IfcContent> GetCollectionConstructor() => new IfcContentCollection();
    /// <summary>
    /// Returns the same instance, so copies of the collection share their elements.
    /// </summary>
    protected override IfcContent Copy(IfcContent item) => item; // Elements don't have to be copied
}
