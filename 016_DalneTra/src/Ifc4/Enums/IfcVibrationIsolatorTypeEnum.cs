/*
 * Names the kinds of vibration isolator. Zero means not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcVibrationIsolatorTypeEnum
    {
        not_set = 0,
        BASE = 1,
        COMPRESSION = 2,
        SPRING = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
