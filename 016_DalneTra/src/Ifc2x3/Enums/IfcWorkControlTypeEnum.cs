/*
 * Numbers work control kinds 1 to 5, leaving zero for an unset field.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcWorkControlTypeEnum
    {
        not_set = 0,
        ACTUAL = 1,
        BASELINE = 2,
        PLANNED = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
