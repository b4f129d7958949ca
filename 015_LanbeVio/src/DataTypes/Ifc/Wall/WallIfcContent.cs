/*
 * Builds the property container for a single IFC wall: the constructor sets the wall category,
 * entity name and documentation label, then adds every wall definition in list order.
 */
using LanbeVio.DataTypes.Elements;

namespace LanbeVio.DataTypes.Ifc.Wall;

public class WallIfcContent : IfcContent
{
    public WallIfcContent() : base()
    {
        Category = ElementCategory.Wall;
        IfcEntity = "IFCWALL";
        DocumentationTypeName = "Wand - Bauteil";

        // Numbering starts at 3 and runs on across the lists: PredefinedType takes 3, the common
        // entries 4 to 14 and the quantities 15 to 25.
        int position = 3;
        foreach (var prop in AvaElementPropertyWallConst.WallAttributes)
        {
            Properties.Add(new AvaElementProperty(position, prop));
            position++;
        }
        foreach (var prop in AvaElementPropertyWallConst.WallCommon)
        {
            Properties.Add(new AvaElementProperty(position, prop));
            position++;
        }
        foreach (var prop in AvaElementPropertyWallConst.WallBaseQuantities)
        {
            Properties.Add(new AvaElementProperty(position, prop));
            position++;
        }
    }
}
