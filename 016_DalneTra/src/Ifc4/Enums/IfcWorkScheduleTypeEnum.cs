/*
 * Names the kinds of work schedule. Zero is not_set, the default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWorkScheduleTypeEnum
    {
        not_set = 0,
        ACTUAL = 1,
        BASELINE = 2,
        PLANNED = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
