/*
 * Names the kinds of work plan. Zero is not_set, the default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWorkPlanTypeEnum
    {
        not_set = 0,
        ACTUAL = 1,
        BASELINE = 2,
        PLANNED = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
