/*
 * Wall types; None comes first, and there is no NOTDEFINED member.
 */
namespace LanbeVio.DataTypes.Ifc.Wall;

public enum IfcWallType
{
    None,
    MOVABLE,
    PARAPET,
    PARTITIONING,
    PLUMBINGWALL,
    SHEAR,
    SOLIDWALL,
    STANDARD,
    POLYGONAL,
    ELEMENTEDWALL,
    USERDEFINED
}
