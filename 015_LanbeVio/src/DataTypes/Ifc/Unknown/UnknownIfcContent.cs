/*
 * Sets up the property container for IFC elements of unknown category: the constructor sets the
 * category and entity name, then adds eleven definitions from AvaElementPropertyUnknownConst at
 * fixed positions.
 */
using LanbeVio.DataTypes.Elements;

namespace LanbeVio.DataTypes.Ifc.Unknown;

public class UnknownIfcContent : IfcContent
{
    public UnknownIfcContent() : base()
    {
        Category = ElementCategory.Unknown;
        IfcEntity = "IFCUnknown";
        // Unknown elements get an empty documentation type name rather than a label.
        DocumentationTypeName = "";

        // Positions are hard-coded from 3 to 13 in declaration order; this constructor assigns
        // nothing to 1 or 2, and it does not add Count.
        Properties.Add(new AvaElementProperty(3, AvaElementPropertyUnknownConst.PredefinedType));
        Properties.Add(new AvaElementProperty(4, AvaElementPropertyUnknownConst.Reference));
        Properties.Add(new AvaElementProperty(5, AvaElementPropertyUnknownConst.Status));
        Properties.Add(new AvaElementProperty(6, AvaElementPropertyUnknownConst.Attribute1));
        Properties.Add(new AvaElementProperty(7, AvaElementPropertyUnknownConst.Attribute2));
        Properties.Add(new AvaElementProperty(8, AvaElementPropertyUnknownConst.Attribute3));
        Properties.Add(new AvaElementProperty(9, AvaElementPropertyUnknownConst.Attribute4));
        Properties.Add(new AvaElementProperty(10, AvaElementPropertyUnknownConst.Value1));
        Properties.Add(new AvaElementProperty(11, AvaElementPropertyUnknownConst.Value2));
        Properties.Add(new AvaElementProperty(12, AvaElementPropertyUnknownConst.Value3));
        Properties.Add(new AvaElementProperty(13, AvaElementPropertyUnknownConst.Value4));
    }
}
