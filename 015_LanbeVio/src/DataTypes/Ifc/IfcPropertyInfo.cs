/*
 * Read-only strings that describe one IFC property: its index, name, property set, data type and
 * value.
 */
using LanbeVio.DataTypes.Project;

namespace LanbeVio.DataTypes.Ifc;

public interface IfcPropertyInfo
{
    string IfcIndex { get; }
    string IfcName { get; }
    string IfcPropertySet { get; }
    string IfcDataType { get; }
    string IfcValue { get; }
}
