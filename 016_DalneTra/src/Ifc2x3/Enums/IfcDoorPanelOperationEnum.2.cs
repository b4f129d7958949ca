/*
 * Six operation kinds take 1 to 6; USERDEFINED is 7 and NOTDEFINED 8.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcDoorPanelOperationEnum {
    not_set, SWINGING, DOUBLE_ACTING, SLIDING, FOLDING, REVOLVING, ROLLINGUP, USERDEFINED, NOTDEFINED
  }
}
