/*
 * Four beam kinds take 1 to 4; USERDEFINED is 5 and NOTDEFINED 6.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcBeamTypeEnum {
    not_set, BEAM, JOIST, LINTEL, T_BEAM, USERDEFINED, NOTDEFINED
  }
}
