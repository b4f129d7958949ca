using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Ids;
using LanbeVio.Logics.Ifc.Import;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Ifc.Ids;

/// <summary>
/// Core IDS class, representing IDS according to IDS XSD 1.0
/// </summary>
[XmlRoot("ids", Namespace = "http://standards.buildingsmart.org/IDS")]
public class Ids
{
    [XmlElement("info")] 
    public Info Info { get; set; }

    [XmlElement("specifications")]
    public Specifications Specifications { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }
}

/// <summary>
/// Represents IDS info element.
/// </summary>
public class Info
{
    [XmlElement("title")]
    public string Title { get; set; }

    [XmlElement("copyright")]
    public string Copyright { get; set; }

    [XmlElement("version")]
    public string Version { get; set; }

    [XmlElement("description")]
    public string Description { get; set; }

    [XmlElement("author")]
    public string Author { get; set; }

    /// <summary>
    /// DataType "date" writes only the date part into the XML.
    /// </summary>
    [XmlElement("date", DataType = "date")]
    public DateTime? Date { get; set; }

    /// <summary>
    /// XmlSerializer calls this by naming convention; without it a null date would still be written
    /// as an element.
    /// </summary>
    public bool ShouldSerializeDate() => Date.HasValue;

    [XmlElement("purpose")]
    public string Purpose { get; set; }

    [XmlElement("milestone")]
    public string Milestone { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }
}

/// <summary>
/// Represents IDS specification collection.
/// </summary>
public class Specifications
{
    /// <summary>
    /// One XML element per specification with no wrapper element; the list starts empty so
    /// deserialization and code can add to it directly.
    /// </summary>
    [XmlElement("specification")] public List<Specification> SpecificationList { get; set; } = [];

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }
}

/// <summary>
/// Represents IDS specification element.
/// </summary>
public class Specification
{
    // Application only: not part of XML serialization
    [XmlIgnore] public int Id { get; set; }

    // Application only: not part of XML serialization
    [XmlIgnore] public bool IsSelected { get; set; }

    // Application only: not part of XML serialization; refers to an additional "And condition"
    [XmlIgnore] public List<Specification> AdditionalConditions { get; set; } = [];

    [XmlElement("applicability")]
    public Applicability Applicability { get; set; }

    [XmlElement("requirements")]
    public Requirements Requirements { get; set; }

    [XmlAttribute("name")]
    public string Name { get; set; }

    [XmlAttribute("ifcVersion")]
    public string IfcVersion { get; set; }

    [XmlAttribute("identifier")]
    public string Identifier { get; set; }

    [XmlAttribute("description")]
    public string Description { get; set; }

    [XmlAttribute("instructions")]
    public string Instructions { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// A text content of that specification
    /// </summary>
    public string ToContentString()
    {
        var ret = OwnContentString();
        foreach (var s in AdditionalConditions)
        {
            ret += "\r\nUND " + s.ToContentString();
        }

        return ret;
    }

    private string OwnContentString()
    {
        // A specification that matches the part filter gets a shorter text naming the entity; an
        // empty name filter leaves out the "Name enthält" suffix.
        if (IdsPartFilter.TryRead(this, out var entity, out var nameContains))
        {
            return $"{IdsDataTypesToStringHandler.ToContentString(entity.Name)}: Hat Bauteilbestandteil" +
                   (nameContains.Length == 0 ? "" : " – Name enthält: " + nameContains);
        }

        return IdsDataTypesToStringHandler.ToContentString(Applicability);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }

    /// <summary>
    /// Gets external element category for a specific IDS specification
    /// </summary>
    /// <param name="aRule"></param>
    public ElementCategory GetElementCategory(AvaRuleFile aRule)
    {
        var entityName = Applicability?.Entity?.Name;
        if (entityName == null || aRule?.Map == null)
        {
            return ElementCategory.Unknown;
        }

        foreach (var s in aRule.Map.Keys)
        {
            if (IdsIfcCheckHandler.CheckValueValid(entityName, s, null, null, null))
            {
                return aRule.Map[s].Category;
            }
        }

        return ElementCategory.Unknown;
    }
}

/// <summary>
/// Represents IDS applicability element.
/// </summary>
public class Applicability
{
    // Application only: not part of XML serialization
    /// <summary>
    /// Alternative sources for data collection
    /// </summary>
    [XmlIgnore]
    public List<Applicability> AlternativeSources { get; set; } = [];

    [XmlElement("entity")]
    public Entity Entity { get; set; }

    [XmlElement("partOf")]
    public List<PartOf> PartOfList { get; set; } = [];

    [XmlElement("classification")]
    public List<Classification> ClassificationList { get; set; } = [];

    [XmlElement("attribute")]
    public List<Attribute> AttributeList { get; set; } = [];

    [XmlElement("property")]
    public List<Property> PropertyList { get; set; } = [];

    [XmlElement("material")]
    public List<Material> MaterialList { get; set; } = [];

    /// <summary>
    /// Kept as strings so values such as "unbounded" survive a round trip.
    /// </summary>
    [XmlAttribute("minOccurs")]
    public string MinOccurs { get; set; }

    [XmlAttribute("maxOccurs")]
    public string MaxOccurs { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }
}

/// <summary>
/// Represents IDS requirements element.
/// </summary>
public class Requirements
{
    [XmlElement("entity")]
    public List<RequirementsEntity> EntityList { get; set; } = [];

    [XmlElement("partOf")]
    public List<RequirementsPartOf> PartOfList { get; set; } = [];

    [XmlElement("classification")]
    public List<RequirementsClassification> ClassificationList { get; set; } = [];

    [XmlElement("attribute")]
    public List<RequirementsAttribute> AttributeList { get; set; } = [];

    [XmlElement("property")]
    public List<RequirementsProperty> PropertyList { get; set; } = [];

    [XmlElement("material")]
    public List<RequirementsMaterial> MaterialList { get; set; } = [];

    [XmlAttribute("description")]
    public string Description { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }

    /// <summary>
    /// True: if no requirement is set at all
    /// </summary>
    public bool IsEmpty() => EntityList.Count == 0 && PartOfList.Count == 0 && ClassificationList.Count == 0 &&
                             AttributeList.Count == 0 && PropertyList.Count == 0 && MaterialList.Count == 0;
}

#region Applicability

/// <summary>
/// Represents IDS applicability entity element.
/// </summary>
public class Entity
{
    [XmlElement("name")]
    public IdsValue Name { get; set; }

    [XmlElement("predefinedType")]
    public IdsValue PredefinedType { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }
}

/// <summary>
/// Represents IDS partOf (hierarchy) element.
/// </summary>
public class PartOf
{
    [XmlElement("entity")]
    public Entity Entity { get; set; }

    [XmlAttribute("relation")]
    public string Relation { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public virtual string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }
}

/// <summary>
/// Represents IDS classification element.
/// </summary>
public class Classification
{
    [XmlElement("value")]
    public IdsValue Value { get; set; }

    [XmlElement("system")]
    public IdsValue System { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }
}

/// <summary>
/// Represents IDS attribute element.
/// </summary>
public class Attribute
{
    [XmlElement("name")]
    public IdsValue Name { get; set; }

    [XmlElement("value")]
    public IdsValue Value { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public virtual string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }
}

/// <summary>
/// Represents IDS property element.
/// </summary>
public class Property
{
    [XmlElement("propertySet")]
    public IdsValue PropertySet { get; set; }

    [XmlElement("name")]
    public IdsValue NameSurrogate { get; set; }

    [XmlElement("baseName")]
    public IdsValue BaseNameSurrogate { get; set; }

    /// <summary>
    /// Reads baseName first and falls back to name. Setting it always writes baseName and clears
    /// name, so a saved file uses only baseName.
    /// </summary>
    [XmlIgnore]
    public IdsValue BaseName
    {
        get => BaseNameSurrogate ?? NameSurrogate;
        set
        {
            BaseNameSurrogate = value;
            NameSurrogate = null;
        }
    }

    [XmlElement("value")]
    public IdsValue Value { get; set; }

    [XmlAttribute("dataType")]
    public string DataType { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public virtual string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }
}

/// <summary>
/// Represents IDS material element.
/// </summary>
public class Material
{
    [XmlElement("value")]
    public IdsValue Value { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public virtual string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }
}

#endregion

#region Requirements

/// <summary>
/// Represents IDS requirements entity element.
/// </summary>
public class RequirementsEntity : Entity
{
    [XmlAttribute("instructions")]
    public string Instructions { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public new string ToString(int indent)
    {
        var s = base.ToString(indent);
        // Two spaces per indent level, for example indent 2 gives four spaces.
        var indentString = new string(' ', indent * 2);
        var s_ = new List<string>(s.Split('\n', StringSplitOptions.RemoveEmptyEntries));

        if (!string.IsNullOrEmpty(Instructions))
        {
            s_.Add(indentString + "Instructions: " + Instructions);
        }

        return string.Join("\r\n", s_);
    }
}

/// <summary>
/// Represents IDS requirements partOf element.
/// </summary>
public class RequirementsPartOf : PartOf
{
    /// <summary>
    /// Only the string form below is serialized; the enum is its parsed form.
    /// </summary>
    [XmlIgnore] public RequirementsPartOfCardinality? CardinalityEnum { get; set; }

    /// <summary>
    /// Parsing ignores case. An unrecognised or missing value becomes null, so it is left out when
    /// written and the original text is lost.
    /// </summary>
    [XmlAttribute("cardinality")]
    public string Cardinality
    {
        get => CardinalityEnum?.ToString();
        set
        {
            if (Enum.TryParse(value, true, out RequirementsPartOfCardinality cardinality))
            {
                CardinalityEnum = cardinality;
            }
            else
            {
                CardinalityEnum = null;
            }
        }
    }

    [XmlAttribute("instructions")]
    public string Instructions { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public override string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }
}

/// <summary>
/// Represents IDS requirements classification element.
/// </summary>
public class RequirementsClassification : Classification
{
    [XmlAttribute("uri")]
    public string Uri { get; set; }

    [XmlIgnore] 
    public GeneralCardinality? CardinalityEnum { get; set; }

    /// <summary>
    /// Same handling as the partOf cardinality: parsing ignores case and an unknown value becomes
    /// null, which drops the attribute when saving.
    /// </summary>
    [XmlAttribute("cardinality")]
    public string Cardinality
    {
        get => CardinalityEnum?.ToString();
        set
        {
            if (Enum.TryParse(value, true, out GeneralCardinality cardinality))
            {
                CardinalityEnum = cardinality;
            }
            else
            {
                CardinalityEnum = null;
            }
        }
    }

    [XmlAttribute("instructions")]
    public string Instructions { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public new string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }
}

/// <summary>
/// Represents IDS requirements attribute element.
/// </summary>
public class RequirementsAttribute : Attribute
{
    [XmlIgnore] 
    public GeneralCardinality? CardinalityEnum { get; set; }

    /// <summary>
    /// An unrecognised value is discarded as null rather than rejected.
    /// </summary>
    [XmlAttribute("cardinality")]
    public string Cardinality
    {
        get => CardinalityEnum?.ToString();
        set
        {
            if (Enum.TryParse(value, true, out GeneralCardinality cardinality))
            {
                CardinalityEnum = cardinality;
            }
            else
            {
                CardinalityEnum = null;
            }
        }
    }

    [XmlAttribute("instructions")]
    public string Instructions { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public override string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }
}

/// <summary>
/// Represents IDS requirements property element.
/// </summary>
public class RequirementsProperty : Property
{
    [XmlAttribute("uri")]
    public string Uri { get; set; }

    [XmlIgnore] 
    public GeneralCardinality? CardinalityEnum { get; set; }

    /// <summary>
    /// An unrecognised value is discarded as null rather than rejected.
    /// </summary>
    [XmlAttribute("cardinality")]
    public string Cardinality
    {
        get => CardinalityEnum?.ToString();
        set
        {
            if (Enum.TryParse(value, true, out GeneralCardinality cardinality))
            {
                CardinalityEnum = cardinality;
            }
            else
            {
                CardinalityEnum = null;
            }
        }
    }

    [XmlAttribute("instructions")]
    public string Instructions { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public override string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }
}

/// <summary>
/// Represents IDS requirements material element.
/// </summary>
public class RequirementsMaterial : Material
{
    [XmlAttribute("uri")]
    public string Uri { get; set; }

    [XmlIgnore] 
    public GeneralCardinality? CardinalityEnum { get; set; }

    /// <summary>
    /// An unrecognised value is discarded as null rather than rejected.
    /// </summary>
    [XmlAttribute("cardinality")]
    public string Cardinality
    {
        get => CardinalityEnum?.ToString();
        set
        {
            if (Enum.TryParse(value, true, out GeneralCardinality cardinality))
            {
                CardinalityEnum = cardinality;
            }
            else
            {
                CardinalityEnum = null;
            }
        }
    }

    [XmlAttribute("instructions")]
    public string Instructions { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public override string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }
}

#endregion

/// <summary>
/// Represents IDS Value element.
/// </summary>
public class IdsValue
{
    [XmlElement("simpleValue")] 
    public string SimpleValue { get; set; }

    [XmlElement("restriction", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public XsRestriction Restriction { get; set; }

    /// <summary>
    /// True whenever no restriction is set, even if SimpleValue is also null.
    /// </summary>
    public bool IsSimpleValue => Restriction == null;

    /// <summary>
    /// Copies by reference, so both values share the same restriction object afterwards.
    /// </summary>
    public void Update(IdsValue iv)
    {
        SimpleValue = iv.SimpleValue;
        Restriction = iv.Restriction;
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }
}

#region XSD Types

/// <summary>
/// Represent an XS restriction
/// </summary>
public class XsRestriction
{
    /// <summary>
    /// When no base is given, it defaults to xs:string.
    /// </summary>
    [XmlAttribute("base")]
    public XmlQualifiedName Base { get; set; } = new XmlQualifiedName("string", "http://www.w3.org/2001/XMLSchema");

    [XmlElement("pattern", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public List<XsPattern> Patterns { get; set; } = new List<XsPattern>();

    [XmlElement("enumeration", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public List<XsEnumeration> Enumerations { get; set; } = new List<XsEnumeration>();

    [XmlElement("annotation", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public XsAnnotation Annotation { get; set; }

    [XmlIgnore]
    public int? MinLength { get; set; }

    /// <summary>
    /// The lengths are serialized through the value-attribute elements below; a missing length
    /// gives null there and is not written as an element.
    /// </summary>
    [XmlElement("minLength", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public XsValueElement MinLengthElement
    {
        get => MinLength.HasValue ? new XsValueElement { Value = MinLength.Value.ToString(CultureInfo.InvariantCulture) } : null;
        set => MinLength = int.TryParse(value?.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : null;
    }

    [XmlIgnore]
    public int? MaxLength { get; set; }

    [XmlElement("maxLength", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public XsValueElement MaxLengthElement
    {
        get => MaxLength.HasValue ? new XsValueElement { Value = MaxLength.Value.ToString(CultureInfo.InvariantCulture) } : null;
        set => MaxLength = int.TryParse(value?.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : null;
    }

    [XmlElement("minInclusive", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public XsValueElement MinInclusive { get; set; }

    [XmlElement("maxInclusive", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public XsValueElement MaxInclusive { get; set; }

    [XmlElement("minExclusive", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public XsValueElement MinExclusive { get; set; }

    [XmlElement("maxExclusive", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public XsValueElement MaxExclusive { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        return ToString(0);
    }

    public class XsAnnotation
    {
        [XmlElement("documentation", Namespace = "http://www.w3.org/2001/XMLSchema")]
        public List<string> Documentation { get; set; } = new List<string>();

        [XmlElement("appinfo", Namespace = "http://www.w3.org/2001/XMLSchema")]
        public List<string> AppInfo { get; set; } = new List<string>();
    }

    public class XsValueElement
    {
        [XmlAttribute("value")]
        public string Value { get; set; }
    }
}

public class XsEnumeration
{
    [XmlAttribute("value")]
    public string Value { get; set; }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification
    /// </summary>
    /// <param name="indent">required indentation level for the output</param>
    public string ToString(int indent)
    {
        return IdsDataTypesToStringHandler.ToString(this, indent);
    }

    /// <summary>
    /// Generate string text representation of an entire specification with IDSification (0-indented)
    /// </summary>
    public override string ToString()
    {
        // Returns the raw value, unlike the other types, which format through the handler.
        return Value;
    }
}

#endregion
