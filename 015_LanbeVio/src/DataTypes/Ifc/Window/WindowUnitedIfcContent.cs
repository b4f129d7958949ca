/*
 * Builds the combined container for windows: the constructor places Count first and then the
 * window lists, and PopulateProperties adds a count entry for each window content passed to it.
 */
using LanbeVio.DataTypes.Elements;

namespace LanbeVio.DataTypes.Ifc.Window;

public class WindowUnitedIfcContent : UnitedIfcContent
{
    public WindowUnitedIfcContent() : base()
    {
        Category = ElementCategory.Window;

        // With Count at 1, the attributes take 2 and 3, the common entries 4 to 20 and the
        // quantities 21 to 24.
        var position = 1;
        Properties.Add(new AvaElementProperty(position, IfcPropertyWindowConst.Count));
        position++;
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

    protected override void PopulateProperties(IfcContent elementContainer)
    {
        // Adds Count again at position 1 when no property of that name is present, so the lookup
        // below does not fail.
        if (!Properties.Contains(IfcPropertyWindowConst.Count.Name))
        {
            Properties.Add(new AvaElementProperty(1, IfcPropertyWindowConst.Count));
        }
        // Each call passes "1" and 1.0 with the element's Name and ElementId, recording one unit
        // for that window.
        Properties[IfcPropertyWindowConst.Count.Name].AddValue("1", elementContainer.Name, elementContainer.ElementId, 1.0m);
    }
}
