/*
 * Permit kinds: ACCESS is 1, BUILDING 2 and WORK 3, with zero kept for not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcPermitTypeEnum
    {
        not_set = 0, //descriptive only
        ACCESS,
        BUILDING,
        WORK,
        USERDEFINED,
        NOTDEFINED
    }
}
