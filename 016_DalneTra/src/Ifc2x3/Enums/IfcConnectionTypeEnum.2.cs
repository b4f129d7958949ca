/*
 * ATPATH is 1, ATSTART 2, ATEND 3 and NOTDEFINED 4; there is no USERDEFINED member.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcConnectionTypeEnum {
    not_set, ATPATH, ATSTART, ATEND, NOTDEFINED
  }
}
