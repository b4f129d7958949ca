/*
 * Eight covering kinds take 1 to 8; USERDEFINED is 9 and NOTDEFINED 10.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcCoveringTypeEnum {
    not_set, CEILING, FLOORING, CLADDING, ROOFING, INSULATION, MEMBRANE, SLEEVING, WRAPPING, USERDEFINED, NOTDEFINED
  }
}
