/*
 * Seven material kinds take 1 to 7; USERDEFINED is 8 and NOTDEFINED 9.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcDoorStyleConstructionEnum {
    not_set, ALUMINIUM, HIGH_GRADE_STEEL, STEEL, WOOD, ALUMINIUM_WOOD, ALUMINIUM_PLASTIC, PLASTIC, USERDEFINED, NOTDEFINED
  }
}
