/*
 * Reads .avarul XML files into AvaRuleFile objects. These hold root flags, a list of project data
 * entities, and a map from IFC entity name to category, attribute mappings, property-set mappings
 * and alternative names. ReadIfcImportParams dispatches the root children, ReadEntityMap builds
 * the dictionary, ReadEntityMapping fills one entry, and ReadPropertyMappings, ReadProperty and
 * ReadPropertyMapping build the single property mappings. Malformed or duplicate pieces are
 * reported through SendError or AddUnknownNodeError and skipped while reading goes on. Only a
 * thrown exception discards the result, and IsLoaded is set only when the whole root was read.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Ifc.Import;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LanbeVio.FileOperations.Internal.Elements;

public class IfcAvaRulLoader : XmlLoader
{
    /// <summary>
    /// The base receives an empty path. The real path is assigned on each read through FilePath.
    /// </summary>
    public IfcAvaRulLoader(AvaError ae) : base("", ae) { }

    /// <summary>
    /// Looks for "&lt;arf.Name&gt;.avarul" in mb3dPath and leaves arf unchanged if no such file
    /// exists. Because arf is a value parameter here, a reset inside ReadIfcImportParams replaces
    /// only this method's reference. The caller's object keeps whatever fields were set before the
    /// failure.
    /// </summary>
    public static void LoadAvaRuleFile(string mb3dPath, AvaRuleFile arf, AvaError ae)
    {
        var filePath = Path.Combine(mb3dPath, arf.Name + ".avarul");

        try
        {
            if (!File.Exists(filePath))
                return;

            IfcAvaRulLoader loader = new(ae);
            loader.ReadIfcImportParams(ref arf, filePath);
        }
        catch (Exception ex)
        {
            ae.OnErrorFile(filePath, ErrorType.Error, ex.Message);
        }
    }

    /// <summary>
    /// On a read failure, the object returned is the fresh one ReadIfcImportParams assigned through
    /// ref, so IsLoaded stays false.
    /// </summary>
    public static AvaRuleFile LoadAvaRuleFile(string filePath, AvaError ae)
    {
        AvaRuleFile arf = new AvaRuleFile();
        try
        {
            IfcAvaRulLoader loader = new(ae);
            loader.ReadIfcImportParams(ref arf, filePath);
        }
        catch (Exception ex)
        {
            ae.OnErrorFile(filePath, ErrorType.Error, ex.Message);
        }

        return arf ?? new AvaRuleFile();
    }

    /// <summary>
    /// A missing root throws, and the version check runs before any child is read. Either failure
    /// lands in the catch below.
    /// </summary>
    public void ReadIfcImportParams(ref AvaRuleFile arf, string filePath)
    {
        FilePath = filePath;
        try
        {
            Doc = System.Xml.Linq.XDocument.Load(FilePath);
            if (Doc.Root == null)
                throw new System.Xml.XmlException("Datei hat keinen Inhalt!");

            VersionOkOrException();
            foreach (var nd in Doc.Root.Elements())
            {
                switch (nd.Name.ToString())
                {
                    case "Name":
                        arf.Name = nd.Value;
                        break;
                    case "ReadUnknownEntities":
                        arf.ReadUnknownEntities = ReadBool(nd);
                        break;
                    case "ReadUnknownPropertySets":
                        arf.ReadUnknownPropertySets = ReadBool(nd);
                        break;
                    case "ReadUnknownProperties":
                        arf.ReadUnknownProperties = ReadBool(nd);
                        break;
                    case "ProjectDataEntities":
                        arf.ProjectDataEntities = ReadStringList(nd, "Entity");
                        break;
                    case "Map":
                        arf.Map = ReadEntityMap(nd);
                        break;
                    default:
                        // Unknown root children are reported but do not stop loading.
                        AddUnknownNodeError(nd);
                        break;
                }
            }
            arf.IsLoaded = true;
        }
        catch (Exception ex)
        {
            // Any exception replaces arf with an empty AvaRuleFile, discarding every value read so
            // far.
            SendError(ex.Message);
            arf = new AvaRuleFile();
        }
    }


    /// <summary>
    /// Matches the "1.2" version that IfcAvaRulSaver writes.
    /// </summary>
    protected override decimal GetVersion() => new(1.2);

    #region private-Methoden

    /// <summary>
    /// An IfcEntity is accepted only when its first attribute is Name, its name is non-empty, its
    /// mapping is non-null and the name is not already present. When a name repeats, the first
    /// occurrence is kept.
    /// </summary>
    private Dictionary<string, EntityMapping> ReadEntityMap(System.Xml.Linq.XElement el)
    {
        var map = new Dictionary<string, EntityMapping>();
        foreach (var nd in el.Elements())
        {
            if (nd.Name.ToString() == "IfcEntity")
            {
                if (nd.FirstAttribute?.Name == "Name")
                {
                    var entityName = nd.FirstAttribute.Value;
                    var entityMap = ReadEntityMapping(nd, entityName);
                    if (entityMap != null
                        && !string.IsNullOrEmpty(entityName)
                        && !map.ContainsKey(entityName))
                    {
                        map.Add(entityName, entityMap);
                    }
                    else
                    {
                        SendError("Ungültige  IfcEntity-Map: {0})", entityName);
                    }
                }
                else
                {
                    SendError("Ungültiges Attribut IfcEntity");
                }
            }
            else
            {
                AddUnknownNodeError(el);
            }
        }

        return map;
    }

    /// <summary>
    /// Returns null when neither Attributes nor PropertySet was read, so an entry with only a
    /// category or alternative names is rejected by the caller. PropertyMaps is created on the
    /// first PropertySet even if that set ends up empty, which is enough to return a non-null
    /// mapping.
    /// </summary>
    private EntityMapping ReadEntityMapping(System.Xml.Linq.XElement el, string entity)
    {
        var em = new EntityMapping();
        foreach (var nd in el.Elements())
        {
            switch (nd.Name.ToString())
            {
                case "Category":
                    // An unreadable category name falls back to Unknown and is reported, but the
                    // mapping is still kept.
                    em.Category =
                        (ElementCategory)ElementCategory.InitFromName(ElementCategory.Unknown, nd.Value, out var ok, false);
                    if (!ok)
                        SendError("Element-Kategorie {0} ungültig", nd.Value);
                    break;

                case "Attributes":
                    // Repeated Attributes elements add to the same PropertyMappings instead of
                    // replacing it.
                    em.AttributeMap ??= new PropertyMappings(entity, "");
                    ReadPropertyMappings("", nd, em.AttributeMap);
                    em.AttributeMap.Entity = entity;
                    break;

                case "PropertySet":
                    em.PropertyMaps ??= new Dictionary<string, PropertyMappings>();
                    if (nd.FirstAttribute?.Name == "Name")
                    {
                        var propertySetName = nd.FirstAttribute.Value;
                        // A repeated property set name is reported and the later set is dropped.
                        // Sets left with no valid properties are not added.
                        if (em.PropertyMaps.ContainsKey(propertySetName))
                            SendError("Mehrfach vorhandenes PropertySet: {0}", propertySetName);
                        else
                        {
                            var pms = new PropertyMappings(entity, propertySetName);
                            ReadPropertyMappings(propertySetName, nd, pms);
                            pms.Entity = entity;
                            pms.PSet = propertySetName;
                            if (pms.Count > 0)
                                em.PropertyMaps.Add(propertySetName, pms);
                        }
                    }
                    else
                    {
                        SendError("Ungültiges Attribut IfcPropertySet");
                    }
                    break;

                case "AlternativeEntityNames":
                    em.AlternativeEntityNames = ReadStringList(nd, "AlternativeEntityName");
                    break;

                default:
                    AddUnknownNodeError(el);
                    break;
            }
        }

        return em.AttributeMap == null && em.PropertyMaps == null ? null : em;
    }

    private void ReadPropertyMappings(string propertySet, System.Xml.Linq.XElement el, PropertyMappings pms)
    {
        // The index advances for every child, unknown ones included, so Ids follow document
        // position. For example, children Property, Foo, Property give Ids 0 and 2.
        var index = 0;
        foreach (var nd in el.Elements())
        {
            if (nd.Name.ToString() == "Property")
                ReadProperty(propertySet, nd, pms, index);
            else
                AddUnknownNodeError(el);

            index++;
        }
    }

    private void ReadProperty(string propertySet, System.Xml.Linq.XElement propEl, PropertyMappings pms, int index)
    {
        if (propEl.FirstAttribute?.Name == "Name")
        {
            var propertyName = propEl.FirstAttribute.Value;
            // A repeated name is reported here, but the mapping is still read. Whether it is added
            // depends on pms.Contains(pm) below.
            if (pms.Contains(propertyName))
                SendError("Mehrfach vorhandenes PropertyMapping: {0}", propertyName);

            var pm = ReadPropertyMapping(propertyName, propEl, index);
            if (pm != null)
            {
                if (!pms.Contains(pm))
                    pms.Add(pm);
                else
                    SendError("Mehrfach vorhandenes PropertyMapping {0} in PropertySet {1}", pm.PropertyName,
                        propertySet);
            }
        }
        else
        {
            SendError("Ungültiges Attribut IfcProperty");
        }
    }

    /// <summary>
    /// A mapping whose Target is missing or empty is reported and returned as null, so the caller
    /// drops it.
    /// </summary>
    private PropertyMapping ReadPropertyMapping(string propertyName, System.Xml.Linq.XElement el, int index)
    {
        PropertyMapping pm = new()
        {
            PropertyName = propertyName,
            Id = index
        };

        foreach (var nd in el.Elements())
        {
            switch (nd.Name.ToString())
            {
                case "Target":
                    pm.PropertyTargetName = nd.Value;
                    break;

                case "Factor":
                    pm.Factor = ReadDecimal(nd);
                    break;

                case "AllowUpdateEmptyValue":
                    pm.AllowUpdateEmptyValue = ReadBool(nd);
                    break;

                case "ValueName": // Alt
                    // nicht mehr benutzt
                    break;

                default:
                    AddUnknownNodeError(nd);
                    break;
            }
        }

        if (!string.IsNullOrEmpty(pm.PropertyTargetName)) return pm;

        SendError("Property {0} hat keine Zielzuweisung!", propertyName);
        pm = null;
        return pm;
    }

    #endregion
}
