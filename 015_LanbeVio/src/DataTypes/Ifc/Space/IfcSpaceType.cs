/*
 * Space types; None comes last, so the zero default means SPACE.
 */
namespace LanbeVio.DataTypes.Ifc.Space;

public enum IfcSpaceType
{
    SPACE,
    PARKING,
    GFA,
    INTERNAL,
    EXTERNAL,
    USERDEFINED,
    None
}
