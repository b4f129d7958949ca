/*
 * Six alarm kinds take 1 to 6; an unassigned field reads as not_set 0.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcAlarmTypeEnum {
    not_set, BELL, BREAKGLASSBUTTON, LIGHT, MANUALPULLBOX, SIREN, WHISTLE, USERDEFINED, NOTDEFINED
  }
}
