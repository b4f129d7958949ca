/*
 * Builds the property layout for one opening element. It sets the category, IFC entity and
 * documentation name, then appends every definition from the attribute, common and base-quantity
 * lists with rising sort numbers.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;
using static LanbeVio.DataTypes.Ifc.OpeningElement.AvaElementPropertyOpeningElementConst;
using ElementCategory = LanbeVio.DataTypes.Elements.ElementCategory;

namespace LanbeVio.DataTypes.Ifc.OpeningElement;

/// <summary>
/// Beschreibt den Aufbau der einzelnen Elemente im baseGrid für einen IFCOPENINGELEMENT
/// </summary>
public class OpeningElementIfcContent : IfcContent
{
    public OpeningElementIfcContent()
    {
        Category = ElementCategory.OpeningElement;
        IfcEntity = "IFCOPENINGELEMENT";
        DocumentationTypeName = "OpeningElement - Bauteil";

        // Numbering starts at 3, so PredefinedType gets 3, the five common properties 4 to 8 and
        // the five base quantities 9 to 13.
        var sortOrder = 3;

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
}
