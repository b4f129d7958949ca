/*
 * Builds the property container for a single IFC window: the constructor sets the window category,
 * entity name and documentation label, then adds every window definition in list order.
 */
using LanbeVio.DataTypes.Elements;

namespace LanbeVio.DataTypes.Ifc.Window;

public class WindowIfcContent : IfcContent
{
    public WindowIfcContent() : base()
    {
        Category = ElementCategory.Window;
        IfcEntity = "IFCWINDOW";
        DocumentationTypeName = "Fenster - Bauteil";

        // Numbering starts at 3: PredefinedType takes 3, PartitioningType 4, the common entries 5
        // to 21 and the quantities 22 to 25.
        int position = 3;
        foreach (var prop in IfcPropertyWindowConst.WindowAttributes)
        {
            Properties.Add(new AvaElementProperty(position, prop));
            position++;
        }
        foreach (var prop in IfcPropertyWindowConst.WindowCommon)
        {
            Properties.Add(new AvaElementProperty(position, prop));
            position++;
        }
        foreach (var prop in IfcPropertyWindowConst.WindowBaseQuantities)
        {
            Properties.Add(new AvaElementProperty(position, prop));
            position++;
        }
    }
}
