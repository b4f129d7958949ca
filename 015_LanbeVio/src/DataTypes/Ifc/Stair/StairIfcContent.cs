using LanbeVio.DataTypes.Elements;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Ifc.Stair;

/// <summary>
/// Represents an Ifc Stair ("IFCSTAIR")
/// </summary>
public class StairIfcContent : IfcContent
{
    /// <summary>
    /// Gets whether this ifc content is an assembly (contains other ifc contents)
    /// </summary>
    public bool IsAssembly => IfcEntity == "IFCSTAIR" && Flights.Count > 0;

    /// <summary>
    /// Gets all nested flight ifc contents
    /// </summary>
    public List<IfcContent> Flights { get; } = [];

    /// <summary>
    /// Property indices start at 3 and follow the order of AvaElementPropertyStairConst.Properties.
    /// </summary>
    public StairIfcContent()
    {
        Category = ElementCategory.Stair;
        // Defaults to IFCSTAIR; a flight is marked by setting IfcEntity to IFCSTAIRFLIGHT
        // afterwards.
        IfcEntity = "IFCSTAIR";
        DocumentationTypeName = "Treppe";

        int valueIndex = 3;
        foreach (var propDefinition in AvaElementPropertyStairConst.Properties)
        {
            Properties.Add(new AvaElementProperty(valueIndex++, propDefinition));
        }
    }
}
