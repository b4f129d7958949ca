/*
 * Tripping unit kinds: ELECTRONIC is 1 through THERMAL 4, then USERDEFINED is 5 and NOTDEFINED 6.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcProtectiveDeviceTrippingUnitTypeEnum
    {
        not_set = 0, //descriptive only
        ELECTRONIC,
        ELECTROMAGNETIC,
        RESIDUALCURRENT,
        THERMAL,
        USERDEFINED,
        NOTDEFINED
    }
}
