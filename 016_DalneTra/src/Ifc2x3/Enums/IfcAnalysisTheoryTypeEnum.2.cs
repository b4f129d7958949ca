/*
 * Theory kinds run from FIRST_ORDER_THEORY 1 to FULL_NONLINEAR_THEORY 4; not_set is 0.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcAnalysisTheoryTypeEnum {
    not_set, FIRST_ORDER_THEORY, SECOND_ORDER_THEORY, THIRD_ORDER_THEORY, FULL_NONLINEAR_THEORY, USERDEFINED, NOTDEFINED
  }
}
