/*
 * Unites unknown contents and also takes in stair contents that the base class rejects. Each
 * stair's set properties are rebuilt into a fresh UnknownIfcContent, keyed by property set and IFC
 * name. Every content adds a "1" to Count.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc.Stair;
using LanbeVio.DataTypes.Ifc.Unknown;
using LanbeVio.Logics.Ifc.Import;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LanbeVio.DataTypes.Ifc.Unknown;

/// <summary>
/// Represents an unknown type of Ifc content that combines multiple ifc content entries to construct one united output, 
/// such as an IFC stair that can be divided over multiple entities, summing up their quantities to combined column values.
/// </summary>
public class UnknownUnitedIfcContent : UnitedIfcContent
{
    /// <summary>
    /// Creates a new unknown united Ifc content destined for stairs with quantitities at the lowest index.
    /// </summary>
    public UnknownUnitedIfcContent()
    {
        Category = ElementCategory.Unknown;

        // Count takes index 1, and the fixed unknown columns follow at indices 2 through 12.
        Properties.Add(new(1, AvaElementPropertyUnknownConst.Count));

        Properties.Add(new(2, AvaElementPropertyUnknownConst.PredefinedType));
        Properties.Add(new(3, AvaElementPropertyUnknownConst.Reference));
        Properties.Add(new(4, AvaElementPropertyUnknownConst.Status));
        Properties.Add(new(5, AvaElementPropertyUnknownConst.Attribute1));
        Properties.Add(new(6, AvaElementPropertyUnknownConst.Attribute2));
        Properties.Add(new(7, AvaElementPropertyUnknownConst.Attribute3));
        Properties.Add(new(8, AvaElementPropertyUnknownConst.Attribute4));
        Properties.Add(new(9, AvaElementPropertyUnknownConst.Value1));
        Properties.Add(new(10, AvaElementPropertyUnknownConst.Value2));
        Properties.Add(new(11, AvaElementPropertyUnknownConst.Value3));
        Properties.Add(new(12, AvaElementPropertyUnknownConst.Value4));
    }

    protected override bool AcceptsContent(IfcContent content)
    {
        bool baseAccepts = base.AcceptsContent(content);

        if (!baseAccepts)
        {
            // Only runs when the base rejects the content. It accepts stair-category content whose
            // entity is either the stair or one of its flights.
            return content.Category == ElementCategory.Stair
                   && content.IfcEntity is "IFCSTAIR" or "IFCSTAIRFLIGHT";
        }

        return baseAccepts;
    }

    protected override IEnumerable<AvaElementProperty> GetContentProperties(IfcContent content)
    {
        if (content.Category != ElementCategory.Stair)
        {
            return base.GetContentProperties(content);
        }

        // A fresh content per call, so keys and values from one stair do not carry over to the
        // next. Reference holds the entity name, such as "IFCSTAIRFLIGHT".
        UnknownIfcContent unknownIfcContent = new();
        unknownIfcContent.Properties["Reference"].ValueObject = content.IfcEntity;

        // New keys are numbered from 14 upward in the order first met. A key that is already
        // present keeps its earlier index.
        int index = 14;
        foreach (var property in content.Properties)
        {
            // Count is skipped because PopulateProperties supplies it.
            if (!property.IsSet || property.Name == "Count")
            {
                continue;
            }

            // As an example, property set "Pset_StairCommon" with IfcName "RiserHeight" gives the
            // key "Pset_StairCommon|RiserHeight". Without a property set, the key falls back to
            // IfcName, then to Name.
            string propKey = !string.IsNullOrEmpty(property.IfcPropertySet)
                ? $"{property.IfcPropertySet}|{property.IfcName}"
                : property.IfcName ?? property.Name;

            if (!unknownIfcContent.Properties.Contains(propKey))
            {
                unknownIfcContent.Properties.Add(new(index++, new PropertyDefinition(propKey,
                                                                       property.PropertySetIsUnknown,
                                                                       property.IfcPropertySet))
                {
                    IfcName = property.IfcName,
                    IfcDataType = property.IfcDataType
                });
            }

            // Numbers are formatted with the invariant culture so that the decimal separator does
            // not depend on the machine. For example, 0.175 becomes "0.175", not "0,175".
            string value = property.ValueObject is IFormattable f && property.Type is
                AvaElementProperty.PropertyType.Number or AvaElementProperty.PropertyType.DecimalNumber
                    ? f.ToString(null, CultureInfo.InvariantCulture)
                    : property.Value;

            string unit = property.IfcName;
            var valueProperty = unknownIfcContent.Properties[propKey];
            valueProperty.SetValue(value, unit, content.ElementId, true);
        }

        return unknownIfcContent.Properties;
    }

    protected override void PopulateProperties(IfcContent ic)
    {
        // Re-adds Count at index 1 if it is missing, so the lookup below always finds the key.
        if (!Properties.Contains(AvaElementPropertyUnknownConst.Count.Name))
        {
            Properties.Add(new(1, AvaElementPropertyUnknownConst.Count));
        }

        Properties[AvaElementPropertyUnknownConst.Count.Name].AddValue("1", ic.Name, ic.ElementId);
    }
}
