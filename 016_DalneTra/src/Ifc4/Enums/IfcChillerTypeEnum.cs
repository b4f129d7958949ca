/*
 * Numbers chiller kinds 1 to 3, then USERDEFINED and NOTDEFINED, with zero meaning unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcChillerTypeEnum
    {
        not_set = 0,
        AIRCOOLED = 1,
        HEATRECOVERY = 2,
        WATERCOOLED = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
