/*
 * IFC furniture types; None comes first, so it is the default.
 */
namespace LanbeVio.DataTypes.Ifc.Furniture;

public enum IfcFurnitureType
{
    None,
    CHAIR,
    TABLE,
    DESK,
    BED,
    FILECABINET,
    SHELF,
    SOFA,
    USERDEFINED,
    NOTDEFINED
}
