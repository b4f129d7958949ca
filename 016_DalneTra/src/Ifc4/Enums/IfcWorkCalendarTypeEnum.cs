/*
 * Names the shift a work calendar covers. Zero is not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWorkCalendarTypeEnum
    {
        not_set = 0,
        FIRSTSHIFT = 1,
        SECONDSHIFT = 2,
        THIRDSHIFT = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
