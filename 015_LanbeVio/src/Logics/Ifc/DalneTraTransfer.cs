/*
 * Receives the callbacks of an IFC reader and turns entities, attributes and property-set values
 * into IfcContent objects, steered by an AvaRuleFile and recording in Protocol much of what it
 * skips. EntityBegin and EntityEnd nest entities on a stack whose top is the content that values
 * go to. PropertyDefinitionBegin/End bracket a property set and PropertyBegin/End bracket a
 * property. The AddType and AddEnum callbacks turn each value into a string and hand it to
 * HandlePropertyValue, which finds a PropertyMapping through GetPropertyMapping and writes it
 * through HandleComponentEntity. Unmapped attributes are stored directly when the rules allow
 * unknown data. The current entity, set and property names and the unknown-property counter are
 * shared state, so a value lands correctly only between the matching Begin and End calls.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Stair;
using LanbeVio.DataTypes.Ifc.Unknown;
using LanbeVio.Logics.Ifc.Import;
using DalneTra.Core;
using System.Globalization;
using LanbeVio.Logics.Ifc;

namespace LanbeVio.Logics.Ifc;

public class DalneTraTransfer : IfcTransfer
{
    private readonly AvaError _ben;
    private readonly IfcFile _bem;
    public readonly IfcImportProtocol Protocol;

    /// <summary>
    /// Contents of the open entities, innermost on top; EntityBegin pushes even a null content,
    /// keeping one entry per accepted entity for EntityEnd to pop.
    /// </summary>
    private readonly Stack<IfcContent> _currentContentEntity;

    private readonly AvaRuleFile _avaRule;

    private string _currentPropertyName;
    private string _currentPropertySetName;
    private string _currentEntityName;
    /// <summary>
    /// True only while inside a property set that the rules let through as unknown; it is passed to
    /// the definitions of properties created for that set.
    /// </summary>
    private bool _currentPSetIsUnknown;
    private IfcContent? _currentContent;
    /// <summary>
    /// Number given to the next property created on the fly; EntityEnd resets it to 1, so numbering
    /// restarts for each entity.
    /// </summary>
    private int _currentUnknownPropertyNr;

    public DalneTraTransfer(DataControl dc, IfcFile ifcFile, AvaError ae)
    {
        _bem = ifcFile;
        _ben = ae;
        // Protocol is created for the file's index, and the rule file is looked up from the file's
        // own info, with errors reported to the shared AvaError.
        Protocol = new IfcImportProtocol(_bem.Index);

        _currentContentEntity = new Stack<IfcContent>();

        _avaRule = dc.Em.GetAvaRuleFile(_bem.FileInfo.AvaRul, _ben);

    }

    public override bool EntityBegin(string ifcType)
    {
        CheckCancel();
        string ifcT=ifcType;
        _currentContent = IfcContent.GetContentOfType(ifcType, _bem.ProjectId, InTransferOpenings,  InTransferFillings, _avaRule, _ben);
        // An alternative name of an entity (IFCWALLSTANDARDCASE of IFCWALL) is read by that
        // entity's mapping, as GetContentOfType gives it that entity's category.
        var entity = _avaRule.Map.FirstOrDefault(m => m.Value.AlternativeEntityNames.Contains(ifcType)).Key ?? ifcType;

        // The entity is skipped only when the resolved name has no mapping, the type is not
        // project data and unknown entities are not read: the skip is logged, the current content
        // falls back to the enclosing entity's, and false is returned without a push.
        if (!_avaRule.Map.ContainsKey(entity) && !_avaRule.EntityIsProjectData(ifcType) && !_avaRule.ReadUnknownEntities)
        {
            Protocol.AddNotSupportedEnity(ifcType);
            _currentContent = _currentContentEntity.Count > 0 ? _currentContentEntity.Peek() : null;
            return false;
        }

        // An accepted but unmapped entity keeps its IFC type as Reference, and also as Name unless
        // it is project data.
        if (!_avaRule.Map.ContainsKey(entity))
        {
            if (!_avaRule.EntityIsProjectData(ifcType)) _currentContent.Properties["Name"].SetValue(ifcT, "", Guid.Empty, true, true, 1m);
            _currentContent.Properties["Reference"].SetValue(ifcT, "", Guid.Empty, true, false, 1m);
        }

        if (_currentContent != null) _bem.FileContent.Add(_currentContent);
        _currentContentEntity.Push(_currentContent);

        // Unknown contents remember the raw type, while _currentEntityName gets the resolved
        // mapping key, which attribute and property lookups use.
        if (_currentContent is UnknownIfcContent) _currentContent.IfcEntity = ifcType;
        _currentEntityName = entity;

        return true;
    }

    public override void CheckCancel() => _ben.Ct.ThrowIfCancellationRequested();

    public override void EntityEnd()
    {
        _currentContentEntity.Pop();
        // Values that arrive after a nested entity closes go to the enclosing entity's content
        // again; the entity name is not restored and is left empty.
        _currentContent = _currentContentEntity.Count > 0 ? _currentContentEntity.Peek() : null;
        _currentEntityName = "";
        _currentUnknownPropertyNr = 1;
    }

    public override bool IgnoreEnumsNotSet()
    {
        return false;
    }

    public override void AddEnum(string name, string wert)
    {
        // Enum values pass the value with its last '.' and anything after it cut off as type
        // string: the value ".ELEMENT." gives ".ELEMENT".
        HandlePropertyValue(_currentPropertyName, name, wert, UntilFinal(wert, '.'));
    }

    public override void AddTypeNotSet(string name)
    {
    }

    public override void AddTypeString(string name, string wert, string typeString)
    {
        HandlePropertyValue(_currentPropertyName, name, wert, typeString);
    }

    public override void AddTypeReal(string name, double wert, string typeString)
    {
        // Formatted with the invariant culture so the decimal separator is always a point: 2.5
        // becomes "2.5" whatever the machine's locale.
        HandlePropertyValue(_currentPropertyName, name, wert.ToString(CultureInfo.InvariantCulture), typeString);
    }

    public override void AddTypeInt(string name, int wert, string typeString)
    {
        HandlePropertyValue(_currentPropertyName, name, wert.ToString(), typeString);
    }

    public override void AddTypeBoolean(string name, bool wert, string typeString)
    {
        // Written as "true" or "false", in lowercase.
        HandlePropertyValue(_currentPropertyName, name, wert.ToString(CultureInfo.InvariantCulture).ToLower(), typeString);
    }

    public override void AddTypeLogical(string name, LogicalEnum wert, string typeString)
    {
        HandlePropertyValue(_currentPropertyName, name, wert.ToString(), typeString);
    }

    public override bool PropertyDefinitionBegin(string ifcType, string name)
    {
        CheckCancel();
        // Without an entity to attach to, the whole set is refused.
        if (_currentContent == null)
            return false;

        // For entities that are not project data, with unknown sets disabled, a set is accepted
        // only if the entity's mapping lists it by name; otherwise it is logged and refused.
        if (!_avaRule.EntityIsProjectData(ifcType))
            if (!_avaRule.ReadUnknownPropertySets)
            {
                if (!_avaRule.Map.ContainsKey(_currentContent.IfcEntity) ||
                    !_avaRule.Map[_currentContent.IfcEntity].PropertyMaps.ContainsKey(name))
                {
                    Protocol.AddNotSupportedPropertySet(_currentContent.IfcEntity, name);
                    return false;
                }
            }

        _currentPropertySetName = name;
        // The set counts as unknown only when unknown sets are read and the entity or the set has
        // no mapping; sets of project data never count as unknown.
        _currentPSetIsUnknown = !_avaRule.EntityIsProjectData(ifcType) && _avaRule.ReadUnknownPropertySets && //UnknownProperty = true, wenn ReadUnknownPropertySets
                (!_avaRule.Map.ContainsKey(_currentContent.IfcEntity) || !_avaRule.Map[_currentContent.IfcEntity].PropertyMaps.ContainsKey(name));
        return true;
    }

    public override void PropertyDefinitionEnd()
    {
        _currentPropertySetName = "";
        _currentPSetIsUnknown = false;
    }

    public override bool PropertyBegin(string ifcType, string name)
    {
        CheckCancel();
        _currentPropertyName = name;
        return true;
    }

    public override void PropertyEnd()
    {
        _currentPropertyName = "";
    }

    /// <summary>
    /// property is the open property's name, propertyValueType the attribute or value name given by
    /// the reader (such as GlobalId or Name), and propertyValue the value already turned into a
    /// string.
    /// </summary>
    private void HandlePropertyValue(string property, string propertyValueType, string propertyValue, string typeString)
    {
        CheckCancel();
        if (_currentContent == null)
            return;

        // GetPropertyMapping logs a missing mapping itself, before the fallback below runs.
        var pm = GetPropertyMapping(property, propertyValueType);

        // Unmapped attributes outside a property set still reach the content when any read-unknown
        // flag is on: the four standard attributes go to their fixed properties, and any other
        // attribute does only with ReadUnknownAttributes.
        if (pm == null && string.IsNullOrEmpty(_currentPropertySetName))
        {
            //ReadUnknownEntities → Entity nicht da
            //ReadUnknownPropertySets → Propertyset unbekannt
            //ReadUnknownProperties → Property unbekannt
            if (_avaRule.ReadUnknownEntities || _avaRule.ReadUnknownPropertySets || _avaRule.ReadUnknownProperties)
            {
                if (propertyValueType == "GlobalId")
                {
                    //IfcProject GUID = IfcFile GUID
                    if (_currentEntityName == "IFCPROJECT")
                    {
                        // The comparison uses the resolved entity name in upper case.
                        _bem.ProjectId = IfcGuid.FromIfcGuid(propertyValue);
                        _currentContent.ProjectId = _bem.ProjectId;
                    }
                    //IfcGUID umwandeln und in _currentContent ablegen
                    _currentContent.ElementId = IfcGuid.FromIfcGuid(propertyValue);
                }
                else if (propertyValueType == "Name")
                {
                    _currentContent.Properties["Name"].SetValue(propertyValue, propertyValueType, _currentContent.ElementId);
                }
                else if (propertyValueType == "Description")
                {
                    _currentContent.Properties["Description"].SetValue(propertyValue, propertyValueType, _currentContent.ElementId);
                }
                else if (propertyValueType == "PredefinedType")
                {
                    _currentContent.Properties["PredefinedType"].SetValue(propertyValue, propertyValueType, _currentContent.ElementId);
                }
                else if (_avaRule.ReadUnknownAttributes) // wenn unknown immer unknown attributes holen
                {
                    // The new property is named after the value name, numbered by the per-entity
                    // counter and keeps the IFC type string.
                    _currentContent.Properties[propertyValueType] = new AvaElementProperty(
                                    _currentUnknownPropertyNr,
                                    new PropertyDefinition(propertyValueType, false))
                    { IfcDataType = typeString };
                    _currentContent.Properties[propertyValueType].SetValue(propertyValue, propertyValueType, _currentContent.ElementId);
                    _currentUnknownPropertyNr++;
                }
            }
        }

        // Only mapped values, or values given a mapping made up for an unknown set, go on to be
        // written.
        if (pm == null)
            return;

        HandleComponentEntity(pm, _currentEntityName, _currentPropertySetName, propertyValueType, propertyValue, typeString);
    }

    /// <summary>
    /// Outside a set, valueName is looked up in the entity's AttributeMap; inside a set, name is
    /// looked up among the properties of the matching set, with BaseQuantities redirected by
    /// QuantitySetName. When the set or the property is not mapped and unknown sets are read, a
    /// mapping is made up from the current set and property names, so unmapped properties of known
    /// sets are kept as well. Every other miss is logged to Protocol and gives null.
    /// </summary>
    private PropertyMapping? GetPropertyMapping(string name, string valueName)
    {
        PropertyMapping pm;
        if (string.IsNullOrEmpty(_currentPropertySetName))
        {
            //ohne Pset
            if (_avaRule.Map.TryGetValue(_currentEntityName, out var em) && em.AttributeMap.Contains(valueName))
                pm = em.AttributeMap[valueName];
            else
            {
                Protocol.AddNotSupportedAttribute(_currentEntityName, valueName);
                return null;
            }
        }
        else //mit Pset
        {
            // A set value with no open property name cannot be matched, so it is logged as an
            // unsupported attribute.
            if (string.IsNullOrEmpty(name))
            {
                Protocol.AddNotSupportedAttribute(_currentEntityName, valueName);
                return null;
            }

            if (_avaRule.Map.TryGetValue(_currentEntityName, out var em) &&
                em.PropertyMaps.TryGetValue(QuantitySetName(em, _currentPropertySetName), out var pms) &&
                pms.FirstOrDefault(p => p.PropertyName == name) is { } property)
            {
                pm = property;
            }
            else if (_avaRule.ReadUnknownPropertySets)
            {
                //unknown propertyset
                pm = new PropertyMapping(_currentPropertySetName, _currentPropertyName);
            }
            else
            {
                Protocol.AddNotSupportedProperty(_currentEntityName, _currentPropertySetName, name);
                return null;
            }
        }

        return pm;
    }

    /// <summary>
    /// IFC2X3 names an entity's quantity set "BaseQuantities", IFC4 "Qto_...BaseQuantities" (as
    /// the rules do): the IFC2X3 set is read by the IFC4 set's mapping.
    /// </summary>
    private static string QuantitySetName(EntityMapping em, string propertySetName) =>
        propertySetName == "BaseQuantities" ? em.PropertyMaps.Keys.FirstOrDefault(k => k.StartsWith("Qto_") && k.EndsWith("BaseQuantities")) ?? propertySetName : propertySetName;

    /// <summary>
    /// Writes one mapped value into the current content: it first makes sure the target property
    /// exists, then sets the value, the description or the element id, and finally stamps the IFC
    /// name and set on the target.
    /// </summary>
    private void HandleComponentEntity(PropertyMapping pm, string entity, string pSet, string valueName, string wert, string typeString)
    {
        //PredefinedType darf nur von Stair kommen
        if (_currentContent is StairIfcContent && !string.IsNullOrEmpty(pSet) && _currentContent.Properties.Contains(pm.PropertyTargetName))
        {
            // For stairs, when a set value targets a property already set from a plain attribute,
            // the attribute's value is kept as a copy named "IfcAttribute:" plus its IFC name,
            // before the set value can overwrite the target.
            var ap = _currentContent.Properties[pm.PropertyTargetName];
            if (ap.IsSet && string.IsNullOrEmpty(ap.IfcPropertySet) && !string.IsNullOrEmpty(ap.IfcName))
            {
                // The copy gets the next free id: with ids up to 7, it gets 8.
                var newAp = new AvaElementProperty(ap)
                {
                    Name = "IfcAttribute:" + ap.IfcName,
                    Id = _currentContent.Properties.Max(p => p.Id) + 1
                };

                _currentContent.Properties.Add(newAp);
                _currentContent.Properties.UpdateIndex();
            }
        }

        // Neue Property zu vorhandenen Entities z.B. IfcWallStandardCase hinzufügen
        if (!_currentContent.Properties.Contains(pm.PropertyTargetName))
        {
            // A missing target is created only when unknown sets or properties are read; otherwise
            // it is logged further down.
            if ((_avaRule.ReadUnknownPropertySets ||
                 _avaRule.ReadUnknownProperties))
            {
                // The new property takes the target name, the unknown flag of the open set, and
                // the IFC type, value name and set name, and uses up a number from the counter.
                var newApBase = new AvaElementProperty(_currentUnknownPropertyNr,
                   new PropertyDefinition(pm.PropertyTargetName, _currentPSetIsUnknown, _currentPropertySetName))
                {
                    IfcDataType = typeString,
                    IfcName = valueName,
                    IfcPropertySet = _currentPropertySetName
                };
                _currentContent.Properties.Add(newApBase);
                _currentUnknownPropertyNr++;
            }
        }

        //keine PropertySet → Baisc-Property
        if (string.IsNullOrEmpty(pSet))
        {
            if (valueName == "GlobalId")
            {
                // A mapped GlobalId also sets the element id, which the SetValue below receives.
                _currentContent.ElementId = IfcGuid.FromIfcGuid(wert);
            }
            if (_currentContent.Properties.Contains(pm.PropertyTargetName))
            {
                // The rule's Factor and AllowUpdateEmptyValue are passed on to SetValue.
                _currentContent.Properties[pm.PropertyTargetName].SetValue(wert, pm.PropertyName, _currentContent.ElementId, pm.AllowUpdateEmptyValue, false, pm.Factor);
            }
            else
            {
                Protocol.AddNotSupportedAttribute(entity, pm.PropertyName);
            }
        }
        else
        {
            if (!_currentContent.Properties.Contains(pm.PropertyTargetName))
            {
                // The problem is keyed as entity|set|property, with the content's Name and the
                // target name joined by '|' as detail.
                Protocol.AddUnknownMappingProblem(entity + "|" + pSet + "|" + pm.PropertyName,
                    _currentContent.Properties["Name"].Value + "|" + pm.PropertyTargetName,
                    IfcImportProtocol.UnknownMappingDestinationItem.ProblemType.TargetNotFound);
            }
            else if (valueName.EndsWith("Value") || valueName.EndsWith("Values"))
            {
                _currentContent.Properties[pm.PropertyTargetName].SetValue(wert, pm.PropertyName, _currentContent.ElementId, pm.AllowUpdateEmptyValue, false, pm.Factor);
            }
            else if (valueName == "Description")
            {
                _currentContent.Properties[pm.PropertyTargetName].Description = wert;
            }
        }

        //IfcName = PropertySetName
        if (_currentContent.Properties.Contains(pm.PropertyTargetName))
        {
            // The target records the IFC property name from the mapping and, for set values, the
            // set it came from.
            _currentContent.Properties[pm.PropertyTargetName].IfcName = pm.PropertyName;
        }

        if (!string.IsNullOrEmpty(pSet) && _currentContent.Properties.Contains(pm.PropertyTargetName))
        {
            _currentContent.Properties[pm.PropertyTargetName].IfcPropertySet = pSet;
        }
    }


    /// <summary>
    /// Returns input up to, but not including, the last c: "A.B." gives "A.B", input without c is
    /// returned unchanged, and null stays null.
    /// </summary>
    private static string UntilFinal(string? input, char c)
    {
        if (input == null) return null;
        var ix = input.LastIndexOf(c);
        if (ix < 0) return input;
        return input[..ix];
    }
}
