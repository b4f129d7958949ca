/*
 * ACTIVE is 1 and PASSIVE 2, then USERDEFINED 3 and NOTDEFINED 4; not_set is 0.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcCooledBeamTypeEnum {
    not_set, ACTIVE, PASSIVE, USERDEFINED, NOTDEFINED
  }
}
