/*
 * Slab types; None comes last, so the zero default means FLOOR.
 */
namespace LanbeVio.DataTypes.Ifc.Slab;

public enum IfcSlabType
{
    FLOOR,
    ROOF,
    LANDING,
    BASESLAB,
    USERDEFINED,
    None
}
