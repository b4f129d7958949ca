/*
 * Actuator type values; not_set is 0, so default(IfcActuatorTypeEnum) equals not_set.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcActuatorTypeEnum
    {
        not_set,
        ELECTRICACTUATOR,
        HANDOPERATEDACTUATOR,
        HYDRAULICACTUATOR,
        PNEUMATICACTUATOR,
        THERMOSTATICACTUATOR,
        USERDEFINED,
        NOTDEFINED,
    }
}
