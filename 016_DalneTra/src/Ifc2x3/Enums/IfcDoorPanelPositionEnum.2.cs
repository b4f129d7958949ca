/*
 * LEFT is 1, MIDDLE 2, RIGHT 3 and NOTDEFINED 4; there is no USERDEFINED member.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcDoorPanelPositionEnum {
    not_set, LEFT, MIDDLE, RIGHT, NOTDEFINED
  }
}
