/*
 * Numbers actuator kinds 1 to 5 alphabetically, then USERDEFINED at 6 and NOTDEFINED at 7.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcActuatorTypeEnum
    {
        not_set = 0,
        ELECTRICACTUATOR = 1,
        HANDOPERATEDACTUATOR = 2,
        HYDRAULICACTUATOR = 3,
        PNEUMATICACTUATOR = 4,
        THERMOSTATICACTUATOR = 5,
        USERDEFINED = 6,
        NOTDEFINED = 7,
    }
}
