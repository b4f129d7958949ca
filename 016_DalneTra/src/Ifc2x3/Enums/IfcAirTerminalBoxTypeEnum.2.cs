/*
 * not_set 0 is the default; three box kinds take 1 to 3, then USERDEFINED and NOTDEFINED follow.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcAirTerminalBoxTypeEnum {
    not_set, CONSTANTFLOW, VARIABLEFLOWPRESSUREDEPENDANT, VARIABLEFLOWPRESSUREINDEPENDANT, USERDEFINED, NOTDEFINED
  }
}
