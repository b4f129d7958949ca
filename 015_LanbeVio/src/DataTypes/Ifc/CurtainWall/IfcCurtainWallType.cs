/*
 * Holds only None, USERDEFINED and NOTDEFINED; None is the zero default.
 */
namespace LanbeVio.DataTypes.Ifc.CurtainWall;

public enum IfcCurtainWallType
{
    None,
    USERDEFINED,
    NOTDEFINED
}
