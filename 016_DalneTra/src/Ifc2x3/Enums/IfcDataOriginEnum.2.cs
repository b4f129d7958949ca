/*
 * MEASURED is 1, PREDICTED 2 and SIMULATED 3; USERDEFINED is 4 and NOTDEFINED 5.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcDataOriginEnum {
    not_set, MEASURED, PREDICTED, SIMULATED, USERDEFINED, NOTDEFINED
  }
}
