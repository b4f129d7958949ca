/*
 * Vibration isolator kinds; not_set 0 is the default for an unset field.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcVibrationIsolatorTypeEnum
    {
        // Fields
        not_set = 0,
        COMPRESSION = 1,
        SPRING = 2,
        USERDEFINED = 3,
        NOTDEFINED = 4
    }
}
