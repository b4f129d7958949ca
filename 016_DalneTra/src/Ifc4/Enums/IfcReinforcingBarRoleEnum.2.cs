/*
 * Reinforcing bar roles: MAIN is 1, STUD 4 and ANCHORING 8, then USERDEFINED is 9 and NOTDEFINED
 * 10.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcReinforcingBarRoleEnum
    {
        not_set = 0, //descriptive only
        MAIN,
        SHEAR,
        LIGATURE,
        STUD,
        PUNCHING,
        EDGE,
        RING,
        ANCHORING,
        USERDEFINED,
        NOTDEFINED
    }
}
