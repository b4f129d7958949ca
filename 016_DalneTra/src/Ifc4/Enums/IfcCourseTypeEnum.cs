/*
 * Numbers course kinds 1 to 6 alphabetically, then USERDEFINED at 7 and NOTDEFINED at 8, with zero
 * as unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCourseTypeEnum
    {
        not_set = 0,
        ARMOUR = 1,
        BALLASTBED = 2,
        CORE = 3,
        FILTER = 4,
        PAVEMENT = 5,
        PROTECTION = 6,
        USERDEFINED = 7,
        NOTDEFINED = 8,
    }
}
