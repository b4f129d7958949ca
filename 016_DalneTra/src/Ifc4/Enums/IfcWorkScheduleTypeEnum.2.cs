/*
 * Work schedule kinds, numbered like the work plan enum; not_set is 0.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWorkScheduleTypeEnum
    {
        // Fields
        not_set = 0,
        ACTUAL = 1,
        BASELINE = 2,
        PLANNED = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5
    }
}
