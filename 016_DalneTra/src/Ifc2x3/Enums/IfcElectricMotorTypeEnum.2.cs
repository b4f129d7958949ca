/*
 * Five motor kinds take 1 to 5; USERDEFINED is 6 and NOTDEFINED 7.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcElectricMotorTypeEnum {
    not_set, DC, INDUCTION, POLYPHASE, RELUCTANCESYNCHRONOUS, SYNCHRONOUS, USERDEFINED, NOTDEFINED
  }
}
