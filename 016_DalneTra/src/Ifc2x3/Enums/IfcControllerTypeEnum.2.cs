/*
 * Six controller kinds take 1 to 6; USERDEFINED is 7 and NOTDEFINED 8.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcControllerTypeEnum {
    not_set, FLOATING, PROPORTIONAL, PROPORTIONALINTEGRAL, PROPORTIONALINTEGRALDERIVATIVE, TIMEDTWOPOSITION, TWOPOSITION, USERDEFINED, NOTDEFINED
  }
}
