/*
 * Fifteen compressor kinds fill 1 to 15, so USERDEFINED is 16 and NOTDEFINED 17.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcCompressorTypeEnum {
    not_set, DYNAMIC, RECIPROCATING, ROTARY, SCROLL, TROCHOIDAL, SINGLESTAGE, BOOSTER, OPENTYPE, HERMETIC, SEMIHERMETIC, WELDEDSHELLHERMETIC, ROLLINGPISTON, ROTARYVANE, SINGLESCREW, TWINSCREW, USERDEFINED, NOTDEFINED
  }
}
