/*
 * Work plan kinds, with the same members and numbers as the work schedule enum below.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWorkPlanTypeEnum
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
