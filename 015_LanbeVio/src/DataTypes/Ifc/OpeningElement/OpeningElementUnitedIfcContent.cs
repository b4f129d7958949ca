/*
 * Builds the property layout for merged opening elements. Count comes first, followed by the same
 * attribute, common and base-quantity definitions as the single-element layout. Each element
 * passed to PopulateProperties records the value 1 under Count.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;
using static LanbeVio.DataTypes.Ifc.OpeningElement.AvaElementPropertyOpeningElementConst;
using ElementCategory = LanbeVio.DataTypes.Elements.ElementCategory;

namespace LanbeVio.DataTypes.Ifc.OpeningElement;

/// <summary>
/// Beschreibt den Aufbau der einzelnen Elemente im baseGrid für einen zusammengefassten IFCOPENINGELEMENT
/// </summary>
public class OpeningElementUnitedIfcContent : UnitedIfcContent
{
    public OpeningElementUnitedIfcContent()
    {
        Category = ElementCategory.OpeningElement;

        // Starting at 1 gives Count 1, PredefinedType 2, the common properties 3 to 7 and the base
        // quantities 8 to 12.
        var sortOrder = 1;

        Properties.Add(new(sortOrder, Count));
        sortOrder++;
        foreach (var attribute in
                 OpeningElementAttributes)
        {
            Properties.Add(new(sortOrder, attribute));
            sortOrder++;
        }

        foreach (var common in
                 OpeningElementCommon)
        {
            Properties.Add(new(sortOrder, common));
            sortOrder++;
        }

        foreach (var baseQuantities in
             OpeningElementBaseQuantities)
        {
            Properties.Add(new(sortOrder, baseQuantities));
            sortOrder++;
        }
    }

    protected override void PopulateProperties(IfcContent ic)
    {
        // Only Count is filled here, with the text "1" and the number 1 plus the element's name
        // and id.
        Properties[Count.Name].AddValue("1", ic.Name, ic.ElementId, 1m);
    }
}
