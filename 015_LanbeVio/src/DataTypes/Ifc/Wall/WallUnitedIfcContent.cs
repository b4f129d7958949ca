/*
 * Builds the combined container for walls: the constructor lays out Count followed by the same
 * wall lists as WallIfcContent, and PopulateProperties adds a count entry for each wall content
 * passed to it.
 */
using LanbeVio.DataTypes.Elements;

namespace LanbeVio.DataTypes.Ifc.Wall;

public class WallUnitedIfcContent : UnitedIfcContent
{
    public WallUnitedIfcContent() : base()
    {
        Category = ElementCategory.Wall;

        // Count takes position 1, which shifts every wall property one place later than in
        // WallIfcContent: PredefinedType takes 2, the common entries 3 to 13 and the quantities 14
        // to 24.
        var position = 1;
        Properties.Add(new AvaElementProperty(position, AvaElementPropertyWallConst.Count));
        position++;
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

    protected override void PopulateProperties(IfcContent elementContainer)
    {
        // Count is looked up by name and added again at position 1 if it is absent, so the indexer
        // below finds it.
        if (!Properties.Contains(AvaElementPropertyWallConst.Count.Name))
        {
            Properties.Add(new AvaElementProperty(1, AvaElementPropertyWallConst.Count));
        }
        // Passes the text "1" and the decimal 1.0 with the element's Name and ElementId, so each
        // call records one unit against that element.
        Properties[AvaElementPropertyWallConst.Count.Name].AddValue("1", elementContainer.Name, elementContainer.ElementId, 1.0m);
    }
}
