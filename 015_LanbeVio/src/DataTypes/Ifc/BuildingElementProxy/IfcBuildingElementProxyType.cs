/*
 * IFC proxy element types; None comes first, so it is the default.
 */
namespace LanbeVio.DataTypes.Ifc.BuildingElementProxy;

public enum IfcBuildingElementProxyType
{
    None,
    COMPLEX,
    ELEMENT,
    PARTIAL,
    PROVISIONFORVOID,
    PROVISIONFORSPACE,
    USERDEFINED,
    NOTDEFINED
}
