/*
 * not_set is 0, the unassigned default; NOTDEFINED is last at 5.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcActionTypeEnum {
    not_set, PERMANENT_G, VARIABLE_Q, EXTRAORDINARY_A, USERDEFINED, NOTDEFINED
  }
}
