/*
 * Numbers controller kinds 1 to 5 alphabetically, then USERDEFINED at 6 and NOTDEFINED at 7, with
 * zero meaning unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcControllerTypeEnum
    {
        not_set = 0,
        FLOATING = 1,
        MULTIPOSITION = 2,
        PROGRAMMABLE = 3,
        PROPORTIONAL = 4,
        TWOPOSITION = 5,
        USERDEFINED = 6,
        NOTDEFINED = 7,
    }
}
