/*
 * Only USERDEFINED 1 and NOTDEFINED 2 exist; not_set 0 marks an unassigned value.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcElectricGeneratorTypeEnum {
    not_set, USERDEFINED, NOTDEFINED
  }
}
