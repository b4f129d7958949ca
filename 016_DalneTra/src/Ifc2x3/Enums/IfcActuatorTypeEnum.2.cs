/*
 * Five actuator kinds follow not_set 0; USERDEFINED is 6 and NOTDEFINED 7.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcActuatorTypeEnum {
    not_set, ELECTRICACTUATOR, HANDOPERATEDACTUATOR, HYDRAULICACTUATOR, PNEUMATICACTUATOR, THERMOSTATICACTUATOR, USERDEFINED, NOTDEFINED
  }
}
