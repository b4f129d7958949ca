/*
 * Pile construction methods: CAST_IN_PLACE is 1 through PREFAB_STEEL 4, then USERDEFINED is 5 and
 * NOTDEFINED 6.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcPileConstructionEnum
    {
        not_set = 0, //descriptive only
        CAST_IN_PLACE,
        COMPOSITE,
        PRECAST_CONCRETE,
        PREFAB_STEEL,
        USERDEFINED,
        NOTDEFINED
    }
}
