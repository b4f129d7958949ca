/*
 * Holds a named set of import rules that link upper-case IFC entity names to an element category,
 * an attribute mapping and per-property-set mappings, together with a list of entities treated as
 * project data and four read flags. The parameterless constructor fills in the built-in rule set:
 * SetDefaultEntityMapping builds seventeen entity entries, then AddStairFlightMapping derives an
 * eighteenth, IFCSTAIRFLIGHT, from the IFCSTAIR entry, so that call order is required. The
 * name-only constructor gives an empty map marked as not loaded, and the copying constructor
 * rebuilds the list and the map from another instance. Name also serves as the collection index
 * and the manager key column, and ToString shows the standard profile name when Name is empty.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes;
using Elements = LanbeVio.DataTypes.Elements;

namespace LanbeVio.Logics.Ifc.Import;

/// <summary>
/// All state lives in public mutable fields, so any holder can replace Map or ProjectDataEntities
/// outright. The methods here assume both are non-null, and every constructor assigns both before
/// returning.
/// </summary>
public class AvaRuleFile : IManageableAvaCollectionItem, IAvaCollectionItem
{
    /// <summary>
    /// ToString returns this when Name is null or empty. The instance from the parameterless
    /// constructor has Name "", so it displays as this profile name.
    /// </summary>
    public const string StandardProfileName = "Standard";
    /// <summary>
    /// File extension for rule files of this type; it is a public constant and nothing in this
    /// class reads it.
    /// </summary>
    public const string FileExtension = ".avarul";

    /// <summary>
    /// Identity of the rule set: it is the Index, the manager key column and the basis of ToString,
    /// and IsEqual compares it case-sensitively. Writing ManagerUiKeyCol writes this field
    /// directly.
    /// </summary>
    public string Name;
    /// <summary>
    /// EntityIsProjectData matches against these names. That method upper-cases its argument but
    /// then compares with the list's default ordinal, case-sensitive equality, so an entry stored
    /// in lower or mixed case can never match.
    /// </summary>
    public List<string> ProjectDataEntities;
    /// <summary>
    /// Keyed by upper-case IFC entity name, for example "IFCWALL". Each EntityMapping carries a
    /// category, an attribute mapping and a dictionary of property-set mappings keyed by set name.
    /// Dictionary keys are case-sensitive, so lookups such as Map["IFCSTAIR"] must use the same
    /// upper-case spelling. IsEqual walks this dictionary by position, not by key.
    /// </summary>
    public Dictionary<string, EntityMapping> Map;
    /// <summary>
    /// True only for the parameterless constructor's built-in set and false for the name-only
    /// constructor, whose Map starts empty. The copying constructor carries it over unchanged.
    /// IsEqual does not compare it.
    /// </summary>
    public bool IsLoaded;
    /// <summary>
    /// All four read flags start true in both non-copying constructors and are copied as values by
    /// the copying constructor. Nothing in this class reads them, and IsEqual does not compare
    /// them.
    /// </summary>
    public bool ReadUnknownEntities;
    public bool ReadUnknownPropertySets;
    public bool ReadUnknownProperties;
    public bool ReadUnknownAttributes;

    /// <summary>
    /// Builds the built-in standard rule set. Name is "", so ToString returns StandardProfileName
    /// and Index is the empty string.
    /// </summary>
    public AvaRuleFile()
    {
        Name = "";
        // SetDefaultEntityMapping replaces this list straight away with its own two-entry list, so
        // this assignment only holds until the next call.
        ProjectDataEntities = new List<string>();
        // Must run before AddStairFlightMapping. That method reads Map["IFCSTAIR"], and Map is
        // still null until this call, so reversing the two calls would throw a
        // NullReferenceException. After both calls Map holds 18 entries.
        SetDefaultEntityMapping();
        // Adds IFCSTAIRFLIGHT through Map.Add, which throws if the key already exists. The default
        // set built by the previous call has no such key.
        AddStairFlightMapping();
        // Marks this instance as holding content, in contrast to the name-only constructor, which
        // sets false.
        IsLoaded = true;
        ReadUnknownEntities = true;
        ReadUnknownPropertySets = true;
        ReadUnknownProperties = true;
        ReadUnknownAttributes = true;
    }

    /// <summary>
    /// Creates an empty, named rule set with no entity mappings, no project-data entities and
    /// IsLoaded false. The name is accepted exactly as given, including null or empty; in that case
    /// ToString falls back to StandardProfileName.
    /// </summary>
    public AvaRuleFile(string name)
    {
        // Stored without trimming or a null check, so Index and ManagerUiKeyCol return exactly
        // this value.
        Name = name;
        // Starts empty, so EntityIsProjectData returns false for every entity until names are
        // added.
        ProjectDataEntities = new List<string>();
        // An empty dictionary instead of null lets IsEqual read Map.Count and lets the copying
        // constructor enumerate Map on this instance without throwing.
        Map = new Dictionary<string, EntityMapping>();
        IsLoaded = false;
        ReadUnknownEntities = true;
        ReadUnknownPropertySets = true;
        ReadUnknownProperties = true;
        ReadUnknownAttributes = true;
    }

    /// <summary>
    /// Copies another rule set so that the new instance has its own list and its own dictionary;
    /// adding or removing entries on either one does not change the other. Passing null throws a
    /// NullReferenceException at the first member access.
    /// </summary>
    public AvaRuleFile(AvaRuleFile emf)
    {
        Name = emf.Name;
        // ToList builds a new list holding the same strings. Because strings are immutable, the
        // two lists can be changed independently.
        ProjectDataEntities = emf.ProjectDataEntities.ToList();
        // A new dictionary is filled entry by entry instead of sharing the source's dictionary
        // object.
        Map = new Dictionary<string, EntityMapping>();
        foreach (var entry in emf.Map)
        {
            // Each value is rebuilt through EntityMapping's copying constructor, the same one
            // AddStairFlightMapping uses. Entries are added in the order the source enumerates
            // them, under the same keys.
            Map.Add(entry.Key, new EntityMapping(entry.Value));
        }
        // IsLoaded and the four read flags are copied as plain values. No constructor assigns
        // ManagerUiDataCol, so the copy's value starts null like any other instance's.
        IsLoaded = emf.IsLoaded;
        ReadUnknownEntities = emf.ReadUnknownEntities;
        ReadUnknownPropertySets = emf.ReadUnknownPropertySets;
        ReadUnknownProperties = emf.ReadUnknownProperties;
        ReadUnknownAttributes = emf.ReadUnknownAttributes;
    }

    /// <summary>
    /// Collection key taken from Name. Renaming the rule set, directly or through ManagerUiKeyCol,
    /// changes this value too.
    /// </summary>
    public string Index => Name;

    /// <summary>
    /// Reads and writes Name, so editing the key column renames the rule set and changes Index and
    /// ToString in the same step.
    /// </summary>
    public string ManagerUiKeyCol
    {
        get => Name;
        set => Name = value;
    }

    /// <summary>
    /// Plain auto-property with no link to any other member. No constructor assigns it, so it stays
    /// null until set.
    /// </summary>
    public string ManagerUiDataCol { get; set; }

    /// <summary>
    /// Checks, in this order, the type, Name, the entry count and then mapping equality entry by
    /// entry. Keys, ProjectDataEntities, IsLoaded and the read flags are not compared, so two sets
    /// that differ only there count as equal.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
        // Any other item type, and null, fail the pattern match and return false.
        if (item is not AvaRuleFile other)
            return false;
        // Ordinal, case-sensitive string comparison: "Standard" and "standard" differ, and ""
        // differs from null even though ToString shows both as StandardProfileName.
        if (Name != other.Name)
            return false;
        // Checking the counts first keeps every ElementAt index below in range for both maps.
        if (Map.Count != other.Map.Count)
            return false;
        // Entries are paired by position, not by key: the i-th entry of this map is compared with
        // the i-th entry of the other. Two maps with the same entries in a different enumeration
        // order, for example IFCWALL first in one and IFCDOOR first in the other, compare unequal.
        // Dictionary does not offer indexed access, so each ElementAt enumerates from the start.
        // With 18 entries that is 0+1+…+17 = 153 steps per map.
        for (var i = 0; i < Map.Count; i++)
        {
            // Delegates to EntityMapping.IsEqual on the values only. The first mismatch returns
            // false without checking any later entries.
            if (!Map.ElementAt(i).Value.IsEqual(other.Map.ElementAt(i).Value))
                return false;
        }
        // Reached only when every positional pair matched. This includes two maps that are both
        // empty and have equal names.
        return true;
    }

    /// <summary>
    /// Display text is the name, or StandardProfileName when the name is null or empty, so the
    /// parameterless constructor's instance reads "Standard".
    /// </summary>
    public override string ToString()
    {
        // IsNullOrEmpty treats null and "" alike, so a rule set whose name was cleared to either
        // value shows the standard profile name.
        if (string.IsNullOrEmpty(Name))
            return StandardProfileName;
        return Name;
    }

    /// <summary>
    /// Tells whether an IFC entity name is listed in ProjectDataEntities. The argument is
    /// upper-cased first: "IfcSite" becomes "IFCSITE" and matches the default list, while "IfcWall"
    /// becomes "IFCWALL", which is not in it, so the result is false. A null argument throws a
    /// NullReferenceException at ToUpper.
    /// </summary>
    public bool EntityIsProjectData(string entity)
    {
        // ToUpper follows the current culture. The list lookup that follows is an exact,
        // case-sensitive match against the stored strings.
        return ProjectDataEntities.Contains(entity.ToUpper());
    }

    /// <summary>
    /// Derives the IFCSTAIRFLIGHT rule from the IFCSTAIR rule instead of listing it in full. The
    /// result keeps the stair attributes except ShapeType, gains five attributes, and ends with
    /// exactly two sets: Pset_StairFlightCommon, built from the copied Pset_StairCommon, and
    /// Qto_StairFlightBaseQuantities. Map must contain IFCSTAIR and must not yet contain
    /// IFCSTAIRFLIGHT; otherwise the indexer or Map.Add throws.
    /// </summary>
    private void AddStairFlightMapping()
    {
        // Starts from a copy built by EntityMapping's copying constructor, so the flight rule
        // begins with the stair rule's category, attributes and property sets. The edits below are
        // made through this copy.
        var stairFlight = new EntityMapping(Map["IFCSTAIR"]);
        // The copied attribute map still carries the stair's entity name, so it is retargeted
        // before anything is added.
        stairFlight.AttributeMap.Entity = "IFCSTAIRFLIGHT";
        // In the stair rule, ShapeType (Id 4) maps to PredefinedType, the same target as
        // PredefinedType itself (Id 3). This call asks the flight copy's attribute map to drop
        // ShapeType by name.
        stairFlight.AttributeMap.Remove("ShapeType");

        // Numbering starts at 6, one above ObjectType's Id 5, the highest Id among the stair
        // attributes, so the new Ids do not collide with the kept ones. The loop gives 6 to
        // NumberOfRiser, 7 to NumberOfRisers, 8 to NumberOfTreads, 9 to RiserHeight and 10 to
        // TreadLength, leaving attributeId at 11.
        var attributeId = 6;
        // Both spellings, NumberOfRiser and NumberOfRisers, are listed as source names. The
        // conditional below sends NumberOfRisers to the NumberOfRiser target, so either spelling
        // in the model lands in one field. Every other name maps to itself.
        foreach (var name in new[] { "NumberOfRiser", "NumberOfRisers", "NumberOfTreads", "RiserHeight", "TreadLength" })
        {
            // Each new mapping takes the current attributeId, and the post-increment then advances
            // it for the next name.
            stairFlight.AttributeMap.Add(new PropertyMapping
            {
                Id = attributeId++,
                PropertyName = name,
                PropertyTargetName = name == "NumberOfRisers" ? "NumberOfRiser" : name
            });
        }
        // Called once, after all five additions, instead of after each one. The property set below
        // follows the same add-then-UpdateIndex pattern.
        stairFlight.AttributeMap.UpdateIndex();

        // Taken from the copy's property sets before they are cleared. The local reference keeps
        // this object reachable through the Clear so that it can be re-added under its new key.
        var flightCommon = stairFlight.PropertyMaps["Pset_StairCommon"];
        // Entity and PSet are changed on the object itself, but its dictionary key is still
        // "Pset_StairCommon". That mismatch is why the dictionary is cleared and refilled below.
        flightCommon.Entity = "IFCSTAIRFLIGHT";
        flightCommon.PSet = "Pset_StairFlightCommon";
        // Id 19 is the next number after the nineteen stair entries, Ids 0 to 18. The set already
        // maps NumberOfRiser (Id 2), and this entry routes the plural spelling to the same target,
        // as the attribute map does above.
        flightCommon.Add(new PropertyMapping { Id = 19, PropertyName = "NumberOfRisers", PropertyTargetName = "NumberOfRiser" });
        // Called after the Add, in the same way as for the attribute map.
        flightCommon.UpdateIndex();

        // Clearing drops every property set the copy inherited, so the flight rule ends with only
        // the two sets added next. In the default stair rule, Pset_StairCommon was the only set.
        stairFlight.PropertyMaps.Clear();
        // Keyed by the object's new PSet value, so the key and PSet agree again.
        stairFlight.PropertyMaps.Add(flightCommon.PSet, flightCommon);
        // The quantity set is written out in full because the default stair rule has no quantity
        // set to copy. Its Ids restart at 0, like those of every other set, and the key matches
        // the PSet constructor argument.
        stairFlight.PropertyMaps.Add("Qto_StairFlightBaseQuantities", new PropertyMappings("IFCSTAIRFLIGHT", "Qto_StairFlightBaseQuantities")
        {
            new PropertyMapping { Id = 0, PropertyName = "Length", PropertyTargetName = "Length" },
            new PropertyMapping { Id = 1, PropertyName = "GrossVolume", PropertyTargetName = "GrossVolume" },
            new PropertyMapping { Id = 2, PropertyName = "NetVolume", PropertyTargetName = "NetVolume" }
        });

        // Map.Add throws ArgumentException if IFCSTAIRFLIGHT is already present, so this method
        // can succeed only once on a given map.
        Map.Add("IFCSTAIRFLIGHT", stairFlight);
    }

    /// <summary>
    /// Replaces both ProjectDataEntities and Map with the built-in defaults and discards whatever
    /// they held. Each entity entry is built from four constructor arguments: the element category,
    /// an attribute mapping whose property-set name is "", a dictionary of property and quantity
    /// sets keyed by set name, and a final list of entity names.
    /// </summary>
    private void SetDefaultEntityMapping()
    {
        // The collection expression creates a new List<string>. Both names are upper-case, so
        // EntityIsProjectData, which upper-cases its argument, can match them.
        ProjectDataEntities = ["IFCPROJECT","IFCSITE"];
        
        // Seventeen entries: wall, door, window, opening element, space, stair, roof, slab, beam,
        // column, building element proxy, footing, railing, covering, curtain wall, furniture and
        // plate. Every attribute map starts with GlobalId→ElementId, Name, Description and
        // PredefinedType at Ids 0 to 3, and door and window add OverallHeight→Height and
        // OverallWidth→Width. Ids restart at 0 in each set. Stair and furniture have one set and
        // no quantity set. Only wall and slab pass a non-empty final list, with two names each.
        // The initializer uses Add, so a repeated key throws.
        Map = new Dictionary<string, EntityMapping>
        {
            #region Wall
            {
                "IFCWALL", new EntityMapping(Elements.ElementCategory.Wall, new PropertyMappings("IFCWALL","")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_WallCommon", new PropertyMappings("IFCWALL", "Pset_WallCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Status", PropertyTargetName = "Status" },
                                new PropertyMapping { Id = 2, PropertyName = "AcousticRating", PropertyTargetName = "AcousticRating" },
                                new PropertyMapping { Id = 3, PropertyName = "FireRating", PropertyTargetName = "FireRating" },
                                new PropertyMapping { Id = 4, PropertyName = "Combustible", PropertyTargetName = "Combustible" },
                                new PropertyMapping { Id = 5, PropertyName = "SurfaceSpreadOfFlame", PropertyTargetName = "SurfaceSpreadOfFlame" },
                                new PropertyMapping { Id = 6, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" },
                                new PropertyMapping { Id = 7, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 8, PropertyName = "LoadBearing", PropertyTargetName = "LoadBearing" },
                                new PropertyMapping { Id = 9, PropertyName = "ExtendToStructure", PropertyTargetName = "ExtendToStructure" },
                                new PropertyMapping { Id = 10, PropertyName = "Compartmentation", PropertyTargetName = "Compartmentation" }
                            }
                        },
                        {
                            "Qto_WallBaseQuantities", new PropertyMappings("IFCWALL", "Qto_WallBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Length", PropertyTargetName = "Length" },
                                new PropertyMapping { Id = 1, PropertyName = "Width", PropertyTargetName = "Width" },
                                new PropertyMapping { Id = 2, PropertyName = "Height", PropertyTargetName = "Height" },
                                new PropertyMapping { Id = 3, PropertyName = "GrossFootprintArea", PropertyTargetName = "GrossFootprintArea" },
                                new PropertyMapping { Id = 4, PropertyName = "NetFootprintArea", PropertyTargetName = "NetFootprintArea" },
                                new PropertyMapping { Id = 5, PropertyName = "GrossSideArea", PropertyTargetName = "GrossSideArea" },
                                new PropertyMapping { Id = 6, PropertyName = "NetSideArea", PropertyTargetName = "NetSideArea" },
                                new PropertyMapping { Id = 7, PropertyName = "GrossVolume", PropertyTargetName = "GrossVolume" },
                                new PropertyMapping { Id = 8, PropertyName = "NetVolume", PropertyTargetName = "NetVolume" },
                                new PropertyMapping { Id = 9, PropertyName = "GrossWeight", PropertyTargetName = "GrossWeight" },
                                new PropertyMapping { Id = 10, PropertyName = "NetWeight", PropertyTargetName = "NetWeight" },
                            }
                        }
                    }, ["IFCWALLELEMENTEDCASE","IFCWALLSTANDARDCASE"])
            },
            #endregion
            #region Door
            {
                "IFCDOOR", new EntityMapping(Elements.ElementCategory.Door, new PropertyMappings("IFCDOOR","")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" },
                        new PropertyMapping { Id = 4, PropertyName = "OperationType", PropertyTargetName = "OperationType" },
                        new PropertyMapping { Id = 5, PropertyName = "OverallHeight", PropertyTargetName = "Height" },
                        new PropertyMapping { Id = 6, PropertyName = "OverallWidth", PropertyTargetName = "Width" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_DoorCommon", new PropertyMappings("IFCDOOR", "Pset_DoorCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Status", PropertyTargetName = "Status" },
                                new PropertyMapping { Id = 2, PropertyName = "AcousticRating", PropertyTargetName = "AcousticRating" },
                                new PropertyMapping { Id = 3, PropertyName = "FireRating", PropertyTargetName = "FireRating" },
                                new PropertyMapping { Id = 4, PropertyName = "SecurityRating", PropertyTargetName = "SecurityRating" },
                                new PropertyMapping { Id = 5, PropertyName = "DurabilityRating", PropertyTargetName = "DurabilityRating" },
                                new PropertyMapping { Id = 6, PropertyName = "HygrothermalRating", PropertyTargetName = "HygrothermalRating" },
                                new PropertyMapping { Id = 7, PropertyName = "WaterTightnessRating", PropertyTargetName = "WaterTightnessRating" },
                                new PropertyMapping { Id = 8, PropertyName = "MechanicalLoadRating", PropertyTargetName = "MechanicalLoadRating" },
                                new PropertyMapping { Id = 9, PropertyName = "WindLoadRating", PropertyTargetName = "WindLoadRating" },
                                new PropertyMapping { Id = 10, PropertyName = "Infiltration", PropertyTargetName = "Infiltration" },
                                new PropertyMapping { Id = 11, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 12, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" },
                                new PropertyMapping { Id = 13, PropertyName = "GlazingAreaFraction", PropertyTargetName = "GlazingAreaFraction" },
                                new PropertyMapping { Id = 14, PropertyName = "HandicapAccessible", PropertyTargetName = "HandicapAccessible" },
                                new PropertyMapping { Id = 15, PropertyName = "FireExit", PropertyTargetName = "FireExit" },
                                new PropertyMapping { Id = 16, PropertyName = "HasDrive", PropertyTargetName = "HasDrive" },
                                new PropertyMapping { Id = 17, PropertyName = "SelfClosing", PropertyTargetName = "SelfClosing" },
                                new PropertyMapping { Id = 18, PropertyName = "SmokeStop", PropertyTargetName = "SmokeStop" }
                            }
                        },
                        {
                            "Qto_DoorBaseQuantities", new PropertyMappings("IFCDOOR", "Qto_DoorBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Width", PropertyTargetName = "Width" },
                                new PropertyMapping { Id = 1, PropertyName = "Height", PropertyTargetName = "Height" },
                                new PropertyMapping { Id = 2, PropertyName = "Perimeter", PropertyTargetName = "Perimeter" },
                                new PropertyMapping { Id = 3, PropertyName = "Area", PropertyTargetName = "Area" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region Window
            {
                "IFCWINDOW", new EntityMapping(Elements.ElementCategory.Window, new PropertyMappings("IFCWINDOW","")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" },
                        new PropertyMapping { Id = 4, PropertyName = "PartitioningType", PropertyTargetName = "PartitioningType" },
                        new PropertyMapping { Id = 5, PropertyName = "OverallHeight", PropertyTargetName = "Height" },
                        new PropertyMapping { Id = 6, PropertyName = "OverallWidth", PropertyTargetName = "Width" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_WindowCommon", new PropertyMappings("IFCWINDOW", "Pset_WindowCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "AcousticRating", PropertyTargetName = "AcousticRating" },
                                new PropertyMapping { Id = 2, PropertyName = "FireRating", PropertyTargetName = "FireRating" },
                                new PropertyMapping { Id = 3, PropertyName = "SecurityRating", PropertyTargetName = "SecurityRating" },
                                new PropertyMapping { Id = 4, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 5, PropertyName = "Infiltration", PropertyTargetName = "Infiltration" },
                                new PropertyMapping { Id = 6, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" },
                                new PropertyMapping { Id = 7, PropertyName = "GlazingAreaFraction", PropertyTargetName = "GlazingAreaFraction" },
                                new PropertyMapping { Id = 8, PropertyName = "HasSillExternal", PropertyTargetName = "HasSillExternal" },
                                new PropertyMapping { Id = 9, PropertyName = "HasSillInternal", PropertyTargetName = "HasSillInternal" },
                                new PropertyMapping { Id = 10, PropertyName = "HasDrive", PropertyTargetName = "HasDrive" },
                                new PropertyMapping { Id = 11, PropertyName = "SmokeStop", PropertyTargetName = "SmokeStop" },
                                new PropertyMapping { Id = 12, PropertyName = "FireExit", PropertyTargetName = "FireExit" },
                                new PropertyMapping { Id = 13, PropertyName = "WaterTightnessRating", PropertyTargetName = "WaterTightnessRating" },
                                new PropertyMapping { Id = 14, PropertyName = "MechanicalLoadRating", PropertyTargetName = "MechanicalLoadRating" },
                                new PropertyMapping { Id = 15, PropertyName = "WindLoadRating", PropertyTargetName = "WindLoadRating" },
                                new PropertyMapping { Id = 16, PropertyName = "Status", PropertyTargetName = "Status" }
                            }
                        },
                        {
                            "Qto_WindowBaseQuantities", new PropertyMappings("IFCWINDOW", "Qto_WindowBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Width", PropertyTargetName = "Width" },
                                new PropertyMapping { Id = 1, PropertyName = "Height", PropertyTargetName = "Height" },
                                new PropertyMapping { Id = 2, PropertyName = "Perimeter", PropertyTargetName = "Perimeter" },
                                new PropertyMapping { Id = 3, PropertyName = "Area", PropertyTargetName = "Area" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region OpeningElement
            {
                "IFCOPENINGELEMENT", new EntityMapping(Elements.ElementCategory.OpeningElement, new PropertyMappings("IFCOPENINGELEMENT","")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_OpeningElementCommon", new PropertyMappings("IFCOPENINGELEMENT", "Pset_OpeningElementCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Status", PropertyTargetName = "Status" },
                                new PropertyMapping { Id = 2, PropertyName = "Purpose", PropertyTargetName = "Purpose" },
                                new PropertyMapping { Id = 3, PropertyName = "FireExit", PropertyTargetName = "FireExit" },
                                new PropertyMapping { Id = 4, PropertyName = "ProtectedOpening", PropertyTargetName = "ProtectedOpening" }
                            }
                        },
                        {
                            "Qto_OpeningElementBaseQuantities", new PropertyMappings("IFCOPENINGELEMENT", "Qto_OpeningElementBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Width", PropertyTargetName = "Width" },
                                new PropertyMapping { Id = 1, PropertyName = "Height", PropertyTargetName = "Height" },
                                new PropertyMapping { Id = 2, PropertyName = "Depth", PropertyTargetName = "Depth" },
                                new PropertyMapping { Id = 3, PropertyName = "Area", PropertyTargetName = "Area" },
                                new PropertyMapping { Id = 4, PropertyName = "Volume", PropertyTargetName = "Volume" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region Space
            {
                "IFCSPACE", new EntityMapping(Elements.ElementCategory.Space, new PropertyMappings("IFCSPACE","")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" },
                        new PropertyMapping { Id = 4, PropertyName = "ElevationWithFlooring", PropertyTargetName = "ElevationWithFlooring" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_SpaceCommon", new PropertyMappings("IFCSPACE", "Pset_SpaceCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 2, PropertyName = "GrossPlannedArea", PropertyTargetName = "GrossPlannedArena" },
                                new PropertyMapping { Id = 3, PropertyName = "NetPlannedArea", PropertyTargetName = "NetPlannedArea" },
                                new PropertyMapping { Id = 4, PropertyName = "PubliclyAccessible", PropertyTargetName = "PubliclyAccessible" },
                                new PropertyMapping { Id = 5, PropertyName = "HandicapAccessible", PropertyTargetName = "HandicapAccessible" }
                            }
                        },
                        {
                            "Qto_SpaceBaseQuantities", new PropertyMappings("IFCSPACE", "Qto_SpaceBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Height", PropertyTargetName = "Height" },
                                new PropertyMapping { Id = 1, PropertyName = "FinishCeilingHeight", PropertyTargetName = "FinishCeilingHeight" },
                                new PropertyMapping { Id = 2, PropertyName = "FinishFloorHeight", PropertyTargetName = "FinishFloorHeight" },
                                new PropertyMapping { Id = 3, PropertyName = "GrossPerimeter", PropertyTargetName = "GrossPerimeter" },
                                new PropertyMapping { Id = 4, PropertyName = "NetPerimeter", PropertyTargetName = "NetPerimeter" },
                                new PropertyMapping { Id = 5, PropertyName = "GrossFloorArea", PropertyTargetName = "GrossFloorArea" },
                                new PropertyMapping { Id = 6, PropertyName = "NetFloorArea", PropertyTargetName = "NetFloorArea" },
                                new PropertyMapping { Id = 7, PropertyName = "GrossWallArea", PropertyTargetName = "GrossWallArea" },
                                new PropertyMapping { Id = 8, PropertyName = "NetWallArea", PropertyTargetName = "NetWallArea" },
                                new PropertyMapping { Id = 9, PropertyName = "GrossCeilingArea", PropertyTargetName = "GrossCeilingArea" },
                                new PropertyMapping { Id = 10, PropertyName = "NetCeilingArea", PropertyTargetName = "NetCeilingArea" },
                                new PropertyMapping { Id = 11, PropertyName = "GrossVolume", PropertyTargetName = "GrossVolume" },
                                new PropertyMapping { Id = 12, PropertyName = "NetVolume", PropertyTargetName = "NetVolume" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region Stair
            {
                "IFCSTAIR", new EntityMapping(Elements.ElementCategory.Stair, new PropertyMappings("IFCSTAIR", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" },
                        new PropertyMapping { Id = 4, PropertyName = "ShapeType", PropertyTargetName = "PredefinedType" },
                        new PropertyMapping { Id = 5, PropertyName = "ObjectType", PropertyTargetName = "ObjectType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_StairCommon", new PropertyMappings("IFCSTAIR", "Pset_StairCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Status", PropertyTargetName = "Status" },
                                new PropertyMapping { Id = 2, PropertyName = "NumberOfRiser", PropertyTargetName = "NumberOfRiser" },
                                new PropertyMapping { Id = 3, PropertyName = "NumberOfTreads", PropertyTargetName = "NumberOfTreads" },
                                new PropertyMapping { Id = 4, PropertyName = "RiserHeight", PropertyTargetName = "RiserHeight" },
                                new PropertyMapping { Id = 5, PropertyName = "TreadLength", PropertyTargetName = "TreadLength" },
                                new PropertyMapping { Id = 6, PropertyName = "NosingLength", PropertyTargetName = "NosingLength" },
                                new PropertyMapping { Id = 7, PropertyName = "WalkingLineOffset", PropertyTargetName = "WalkingLineOffset" },
                                new PropertyMapping { Id = 8, PropertyName = "TreadLengthAtOffset", PropertyTargetName = "TreadLengthAtOffset" },
                                new PropertyMapping { Id = 9, PropertyName = "TreadLengthAtInnerSide", PropertyTargetName = "TreadLengthAtInnerSide" },
                                new PropertyMapping { Id = 10, PropertyName = "WaistThickness", PropertyTargetName = "WaistThickness" },
                                new PropertyMapping { Id = 11, PropertyName = "RequiredHeadroom", PropertyTargetName = "RequiredHeadroom" },
                                new PropertyMapping { Id = 12, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 13, PropertyName = "LoadBearing", PropertyTargetName = "LoadBearing" },
                                new PropertyMapping { Id = 14, PropertyName = "FireExit", PropertyTargetName = "FireExit" },
                                new PropertyMapping { Id = 15, PropertyName = "HandicapAccessible", PropertyTargetName = "HandicapAccessible" },
                                new PropertyMapping { Id = 16, PropertyName = "HasNonSkidSurface", PropertyTargetName = "HasNonSkidSurface" },
                                new PropertyMapping { Id = 17, PropertyName = "FireRating", PropertyTargetName = "FireRating" },
                                new PropertyMapping { Id = 18, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" }
                            }
                        },
                    }, new List<string>())
            },
            #endregion
            #region Roof
            {
                "IFCROOF", new EntityMapping(Elements.ElementCategory.Roof, new PropertyMappings("IFCROOF", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_RoofCommon", new PropertyMappings("IFCROOF", "Pset_RoofCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Status", PropertyTargetName = "Status" },
                                new PropertyMapping { Id = 2, PropertyName = "AcousticRating", PropertyTargetName = "AcousticRating" },
                                new PropertyMapping { Id = 3, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 4, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" },
                                new PropertyMapping { Id = 5, PropertyName = "LoadBearing", PropertyTargetName = "LoadBearing" },
                                new PropertyMapping { Id = 6, PropertyName = "FireRating", PropertyTargetName = "FireRating" }
                            }
                        },
                        {
                            "Qto_RoofBaseQuantities", new PropertyMappings("IFCROOF", "Qto_RoofBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "GrossArea", PropertyTargetName = "GrossArea" },
                                new PropertyMapping { Id = 1, PropertyName = "NetArea", PropertyTargetName = "NetArea" },
                                new PropertyMapping { Id = 2, PropertyName = "ProjectedArea", PropertyTargetName = "ProjectedArea" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region Slab
            {
                "IFCSLAB", new EntityMapping(Elements.ElementCategory.Slab, new PropertyMappings("IFCSLAB", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_SlabCommon", new PropertyMappings("IFCSLAB", "Pset_SlabCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Status", PropertyTargetName = "Status" },
                                new PropertyMapping { Id = 2, PropertyName = "AcousticRating", PropertyTargetName = "AcousticRating" },
                                new PropertyMapping { Id = 3, PropertyName = "FireRating", PropertyTargetName = "FireRating" },
                                new PropertyMapping { Id = 4, PropertyName = "PitchAngle", PropertyTargetName = "PitchAngle" },
                                new PropertyMapping { Id = 5, PropertyName = "Combustible", PropertyTargetName = "Combustible" },
                                new PropertyMapping { Id = 6, PropertyName = "SurfaceSpreadOfFlame", PropertyTargetName = "SurfaceSpreadOfFlame" },
                                new PropertyMapping { Id = 7, PropertyName = "Compartmentation", PropertyTargetName = "Compartmentation" },
                                new PropertyMapping { Id = 8, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 9, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" },
                                new PropertyMapping { Id = 10, PropertyName = "LoadBearing", PropertyTargetName = "LoadBearing" }
                            }
                        },
                        {
                            "Qto_SlabBaseQuantities", new PropertyMappings("IFCSLAB", "Qto_SlabBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Width", PropertyTargetName = "Width" },
                                new PropertyMapping { Id = 1, PropertyName = "Length", PropertyTargetName = "Length" },
                                new PropertyMapping { Id = 2, PropertyName = "Depth", PropertyTargetName = "Depth" },
                                new PropertyMapping { Id = 3, PropertyName = "Perimeter", PropertyTargetName = "Perimeter" },
                                new PropertyMapping { Id = 4, PropertyName = "GrossArea", PropertyTargetName = "GrossArea" },
                                new PropertyMapping { Id = 5, PropertyName = "NetArea", PropertyTargetName = "NetArea" },
                                new PropertyMapping { Id = 6, PropertyName = "GrossVolume", PropertyTargetName = "GrossVolume" },
                                new PropertyMapping { Id = 7, PropertyName = "NetVolume", PropertyTargetName = "NetVolume" },
                                new PropertyMapping { Id = 8, PropertyName = "GrossWeight", PropertyTargetName = "GrossWeight" },
                                new PropertyMapping { Id = 9, PropertyName = "NetWeight", PropertyTargetName = "NetWeight" }
                            }
                        }
                    }, ["IFCSLABELEMENTEDCASE","IFCSLABSTANDARDCASE"])
            }, 
            #endregion
            #region Beam
            {
                "IFCBEAM", new EntityMapping(Elements.ElementCategory.Beam, new PropertyMappings("IFCBEAM", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_BeamCommon", new PropertyMappings("IFCBEAM", "Pset_BeamCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Span", PropertyTargetName = "Span" },
                                new PropertyMapping { Id = 2, PropertyName = "Slope", PropertyTargetName = "Slope" },
                                new PropertyMapping { Id = 3, PropertyName = "Roll", PropertyTargetName = "Roll" },
                                new PropertyMapping { Id = 4, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 5, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" },
                                new PropertyMapping { Id = 6, PropertyName = "LoadBearing", PropertyTargetName = "LoadBearing" },
                                new PropertyMapping { Id = 7, PropertyName = "FireRating", PropertyTargetName = "FireRating" },
                                new PropertyMapping { Id = 8, PropertyName = "Status", PropertyTargetName = "Status" }
                            }
                        },
                        {
                            "Qto_BeamBaseQuantities", new PropertyMappings("IFCBEAM", "Qto_BeamBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Length", PropertyTargetName = "Length" },
                                new PropertyMapping { Id = 1, PropertyName = "CrossSectionArea", PropertyTargetName = "CrossSectionArea" },
                                new PropertyMapping { Id = 2, PropertyName = "OuterSurfaceArea", PropertyTargetName = "OuterSurfaceArea" },
                                new PropertyMapping { Id = 3, PropertyName = "GrossSurfaceArea", PropertyTargetName = "GrossSurfaceArea" },
                                new PropertyMapping { Id = 4, PropertyName = "NetSurfaceArea", PropertyTargetName = "NetSurfaceArea" },
                                new PropertyMapping { Id = 5, PropertyName = "GrossVolume", PropertyTargetName = "GrossVolume" },
                                new PropertyMapping { Id = 6, PropertyName = "NetVolume", PropertyTargetName = "NetVolume" },
                                new PropertyMapping { Id = 7, PropertyName = "GrossWeight", PropertyTargetName = "GrossWeight" },
                                new PropertyMapping { Id = 8, PropertyName = "NetWeight", PropertyTargetName = "NetWeight" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region Column
            {
                "IFCCOLUMN", new EntityMapping(Elements.ElementCategory.Column, new PropertyMappings("IFCCOLUMN", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_ColumnCommon", new PropertyMappings("IFCCOLUMN", "Pset_ColumnCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Slope", PropertyTargetName = "Slope" },
                                new PropertyMapping { Id = 2, PropertyName = "Roll", PropertyTargetName = "Roll" },
                                new PropertyMapping { Id = 3, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 4, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" },
                                new PropertyMapping { Id = 5, PropertyName = "LoadBearing", PropertyTargetName = "LoadBearing" },
                                new PropertyMapping { Id = 6, PropertyName = "FireRating", PropertyTargetName = "FireRating" },
                                new PropertyMapping { Id = 7, PropertyName = "Status", PropertyTargetName = "Status" }
                            }
                        },
                        {
                            "Qto_ColumnBaseQuantities", new PropertyMappings("IFCCOLUMN", "Qto_ColumnBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Length", PropertyTargetName = "Length" },
                                new PropertyMapping { Id = 1, PropertyName = "CrossSectionArea", PropertyTargetName = "CrossSectionArea" },
                                new PropertyMapping { Id = 2, PropertyName = "OuterSurfaceArea", PropertyTargetName = "OuterSurfaceArea" },
                                new PropertyMapping { Id = 3, PropertyName = "GrossSurfaceArea", PropertyTargetName = "GrossSurfaceArea" },
                                new PropertyMapping { Id = 4, PropertyName = "NetSurfaceArea", PropertyTargetName = "NetSurfaceArea" },
                                new PropertyMapping { Id = 5, PropertyName = "NetVolume", PropertyTargetName = "NetVolume" },
                                new PropertyMapping { Id = 6, PropertyName = "GrossVolume", PropertyTargetName = "GrossVolume" },
                                new PropertyMapping { Id = 7, PropertyName = "GrossWeight", PropertyTargetName = "GrossWeight" },
                                new PropertyMapping { Id = 8, PropertyName = "NetWeight", PropertyTargetName = "NetWeight" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region BuildingElementProxy
            {
                "IFCBUILDINGELEMENTPROXY", new EntityMapping(Elements.ElementCategory.BuildingElementProxy, new PropertyMappings("IFCBUILDINGELEMENTPROXY", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_BuildingElementProxyCommon", new PropertyMappings("IFCBUILDINGELEMENTPROXY", "Pset_BuildingElementProxyCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 2, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" },
                                new PropertyMapping { Id = 3, PropertyName = "LoadBearing", PropertyTargetName = "LoadBearing" },
                                new PropertyMapping { Id = 4, PropertyName = "FireRating", PropertyTargetName = "FireRating" },
                                new PropertyMapping { Id = 5, PropertyName = "Status", PropertyTargetName = "Status" }
                            }
                        },
                        {
                            "Qto_BuildingElementProxyQuantities", new PropertyMappings("IFCBUILDINGELEMENTPROXY", "Qto_BuildingElementProxyQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "NetSurfaceArea", PropertyTargetName = "NetSurfaceArea" },
                                new PropertyMapping { Id = 1, PropertyName = "NetVolume", PropertyTargetName = "NetVolume" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region Footing
            {
                "IFCFOOTING", new EntityMapping(Elements.ElementCategory.Footing, new PropertyMappings("IFCFOOTING", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_FootingCommon", new PropertyMappings("IFCFOOTING", "Pset_FootingCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Status", PropertyTargetName = "Status" }
                            }
                        },
                        {
                            "Qto_FootingBaseQuantities", new PropertyMappings("IFCFOOTING", "Qto_FootingBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Length", PropertyTargetName = "Length" },
                                new PropertyMapping { Id = 1, PropertyName = "Width", PropertyTargetName = "Width" },
                                new PropertyMapping { Id = 2, PropertyName = "Height", PropertyTargetName = "Height" },
                                new PropertyMapping { Id = 3, PropertyName = "CrossSectionArea", PropertyTargetName = "CrossSectionArea" },
                                new PropertyMapping { Id = 4, PropertyName = "OuterSurfaceArea", PropertyTargetName = "OuterSurfaceArea" },
                                new PropertyMapping { Id = 5, PropertyName = "GrossSurfaceArea", PropertyTargetName = "GrossSurfaceArea" },
                                new PropertyMapping { Id = 6, PropertyName = "GrossVolume", PropertyTargetName = "GrossVolume" },
                                new PropertyMapping { Id = 7, PropertyName = "NetVolume", PropertyTargetName = "NetVolume" },
                                new PropertyMapping { Id = 8, PropertyName = "GrossWeight", PropertyTargetName = "GrossWeight" },
                                new PropertyMapping { Id = 9, PropertyName = "NetWeight", PropertyTargetName = "NetWeight" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region Railing
            {
                "IFCRAILING", new EntityMapping(Elements.ElementCategory.Railing, new PropertyMappings("IFCRAILING", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_RailingCommon", new PropertyMappings("IFCRAILING", "Pset_RailingCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Height", PropertyTargetName = "Height" },
                                new PropertyMapping { Id = 2, PropertyName = "Diameter", PropertyTargetName = "Diameter" },
                                new PropertyMapping { Id = 3, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 4, PropertyName = "Status", PropertyTargetName = "Status" }
                            }
                        },
                        {
                            "Qto_RailingBaseQuantities", new PropertyMappings("IFCRAILING", "Qto_RailingBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Length", PropertyTargetName = "Length" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region Covering
            {
                "IFCCOVERING", new EntityMapping(Elements.ElementCategory.Covering, new PropertyMappings("IFCCOVERING", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_CoveringCommon", new PropertyMappings("IFCCOVERING", "Pset_CoveringCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Status", PropertyTargetName = "Status" },
                                new PropertyMapping { Id = 2, PropertyName = "AcousticRating", PropertyTargetName = "AcousticRating" },
                                new PropertyMapping { Id = 3, PropertyName = "FlammabilityRating", PropertyTargetName = "FlammabilityRating" },
                                new PropertyMapping { Id = 4, PropertyName = "FragilityRating", PropertyTargetName = "FragilityRating" },
                                new PropertyMapping { Id = 5, PropertyName = "Combustible", PropertyTargetName = "Combustible" },
                                new PropertyMapping { Id = 6, PropertyName = "SurfaceSpreadOfFlame", PropertyTargetName = "SurfaceSpreadOfFlame" },
                                new PropertyMapping { Id = 7, PropertyName = "Finish", PropertyTargetName = "Finish" },
                                new PropertyMapping { Id = 8, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 9, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" },
                                new PropertyMapping { Id = 10, PropertyName = "FireRating", PropertyTargetName = "FireRating" }
                            }
                        },
                        {
                            "Qto_CoveringBaseQuantities", new PropertyMappings("IFCCOVERING", "Qto_CoveringBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Width", PropertyTargetName = "Width" },
                                new PropertyMapping { Id = 1, PropertyName = "GrossArea", PropertyTargetName = "GrossArea" },
                                new PropertyMapping { Id = 2, PropertyName = "NetArea", PropertyTargetName = "NetArea" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region CurtainWall
            {
                "IFCCURTAINWALL", new EntityMapping(Elements.ElementCategory.CurtainWall, new PropertyMappings("IFCCURTAINWALL", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_CurtainWallCommon", new PropertyMappings("IFCCURTAINWALL", "Pset_CurtainWallCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Status", PropertyTargetName = "Status" },
                                new PropertyMapping { Id = 2, PropertyName = "AcousticRating", PropertyTargetName = "AcousticRating" },
                                new PropertyMapping { Id = 3, PropertyName = "FlammabilityRating", PropertyTargetName = "FlammabilityRating" },
                                new PropertyMapping { Id = 4, PropertyName = "Combustible", PropertyTargetName = "Combustible" },
                                new PropertyMapping { Id = 5, PropertyName = "SurfaceSpreadOfFlame", PropertyTargetName = "SurfaceSpreadOfFlame" },
                                new PropertyMapping { Id = 6, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 7, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" },
                                new PropertyMapping { Id = 8, PropertyName = "FireRating", PropertyTargetName = "FireRating" }
                            }
                        },
                        {
                            "Qto_CurtainWallQuantities", new PropertyMappings("IFCCURTAINWALL", "Qto_CurtainWallQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Length", PropertyTargetName = "Length" },
                                new PropertyMapping { Id = 0, PropertyName = "Height", PropertyTargetName = "Height" },
                                new PropertyMapping { Id = 0, PropertyName = "Width", PropertyTargetName = "Width" },
                                new PropertyMapping { Id = 1, PropertyName = "GrossSideArea", PropertyTargetName = "GrossSideArea" },
                                new PropertyMapping { Id = 2, PropertyName = "NetSideArea", PropertyTargetName = "NetSideArea" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region Furniture
            {
                "IFCFURNITURE", new EntityMapping(Elements.ElementCategory.Furniture, new PropertyMappings("IFCFURNITURE", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_FurnitureTypeCommon", new PropertyMappings("IFCFURNITURE", "Pset_FurnitureTypeCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Status", PropertyTargetName = "Status" },
                                new PropertyMapping { Id = 2, PropertyName = "Style", PropertyTargetName = "Style" },
                                new PropertyMapping { Id = 3, PropertyName = "NominalHeight", PropertyTargetName = "NominalHeight" },
                                new PropertyMapping { Id = 4, PropertyName = "NominalLength", PropertyTargetName = "NominalLength" },
                                new PropertyMapping { Id = 5, PropertyName = "NominalDepth", PropertyTargetName = "NominalDepth" },
                                new PropertyMapping { Id = 6, PropertyName = "MainColor", PropertyTargetName = "MainColor" },
                                new PropertyMapping { Id = 7, PropertyName = "IsBuiltIn", PropertyTargetName = "IsBuiltIn" }
                            }
                        }
                    }, new List<string>())
            },
            #endregion
            #region Plate
            {
                "IFCPLATE", new EntityMapping(Elements.ElementCategory.Plate, new PropertyMappings("IFCPLATE", "")
                    {
                        new PropertyMapping { Id = 0, PropertyName = "GlobalId", PropertyTargetName = "ElementId" },
                        new PropertyMapping { Id = 1, PropertyName = "Name", PropertyTargetName = "Name" },
                        new PropertyMapping { Id = 2, PropertyName = "Description", PropertyTargetName = "Description" },
                        new PropertyMapping { Id = 3, PropertyName = "PredefinedType", PropertyTargetName = "PredefinedType" }
                    },
                    new Dictionary<string, PropertyMappings>
                    {
                        {
                            "Pset_PlateCommon", new PropertyMappings("IFCPLATE", "Pset_PlateCommon")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Reference", PropertyTargetName = "Reference" },
                                new PropertyMapping { Id = 1, PropertyName = "Status", PropertyTargetName = "Status" },
                                new PropertyMapping { Id = 2, PropertyName = "AcousticRating", PropertyTargetName = "AcousticRating" },
                                new PropertyMapping { Id = 3, PropertyName = "IsExternal", PropertyTargetName = "IsExternal" },
                                new PropertyMapping { Id = 4, PropertyName = "ThermalTransmittance", PropertyTargetName = "ThermalTransmittance" },
                                new PropertyMapping { Id = 5, PropertyName = "LoadBearing", PropertyTargetName = "LoadBearing" },
                                new PropertyMapping { Id = 6, PropertyName = "FireRating", PropertyTargetName = "FireRating" }
                            }
                        },
                        {
                            "Qto_PlateBaseQuantities", new PropertyMappings("IFCPLATE", "Qto_PlateBaseQuantities")
                            {
                                new PropertyMapping { Id = 0, PropertyName = "Width", PropertyTargetName = "Width" },
                                new PropertyMapping { Id = 1, PropertyName = "Perimeter", PropertyTargetName = "Perimeter" },
                                new PropertyMapping { Id = 2, PropertyName = "GrossArea", PropertyTargetName = "GrossArea" },
                                new PropertyMapping { Id = 3, PropertyName = "NetArea", PropertyTargetName = "NetArea" },
                                new PropertyMapping { Id = 4, PropertyName = "GrossVolume", PropertyTargetName = "GrossVolume" },
                                new PropertyMapping { Id = 5, PropertyName = "NetVolume", PropertyTargetName = "NetVolume" },
                                new PropertyMapping { Id = 6, PropertyName = "GrossWeight", PropertyTargetName = "GrossWeight" },
                                new PropertyMapping { Id = 7, PropertyName = "NetWeight", PropertyTargetName = "NetWeight" }
                            }
                        }
                    }, new List<string>())
            }
            #endregion
        };
    }
}
