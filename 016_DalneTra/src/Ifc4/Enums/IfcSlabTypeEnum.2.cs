/*
 * Slab kinds: FLOOR is 1, ROOF 2, LANDING 3 and BASESLAB 4, then USERDEFINED is 5 and NOTDEFINED
 * 6.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSlabTypeEnum
    {
        not_set = 0, //descriptive only
        FLOOR,
        ROOF,
        LANDING,
        BASESLAB,
        USERDEFINED,
        NOTDEFINED
    }
}
