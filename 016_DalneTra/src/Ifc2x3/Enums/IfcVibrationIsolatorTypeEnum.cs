/*
 * Numbers vibration isolator kinds 1 to 4, keeping zero for an unset value.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcVibrationIsolatorTypeEnum
    {
        not_set = 0,
        COMPRESSION = 1,
        SPRING = 2,
        USERDEFINED = 3,
        NOTDEFINED = 4,
    }
}
