/*
 * Values run from PRIMARY 1 to AUXILIARY 4; USERDEFINED is 5 and NOTDEFINED 6.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcEnergySequenceEnum {
    not_set, PRIMARY, SECONDARY, TERTIARY, AUXILIARY, USERDEFINED, NOTDEFINED
  }
}
