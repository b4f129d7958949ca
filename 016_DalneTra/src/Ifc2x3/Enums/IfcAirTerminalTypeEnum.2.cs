/*
 * Seven terminal kinds take 1 to 7; USERDEFINED is 8 and NOTDEFINED 9.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcAirTerminalTypeEnum {
    not_set, GRILLE, REGISTER, DIFFUSER, EYEBALL, IRIS, LINEARGRILLE, LINEARDIFFUSER, USERDEFINED, NOTDEFINED
  }
}
