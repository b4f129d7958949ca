/*
 * Three shift calendars, then USERDEFINED and NOTDEFINED; not_set 0 is the default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWorkCalendarTypeEnum
    {
        // Fields
        not_set = 0,
        FIRSTSHIFT = 1,
        SECONDSHIFT = 2,
        THIRDSHIFT = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5
    }
}
