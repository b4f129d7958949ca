/*
 * Door types; None comes last, so the zero default means DOOR.
 */
namespace LanbeVio.DataTypes.Ifc.Door;

public enum IfcDoorType
{
    DOOR,
    GATE,
    TRAPDOOR,
    USERDEFINED,
    NOTDEFINED,
    None
}
