/*
 * Five evaporator kinds take 1 to 5; USERDEFINED is 6, NOTDEFINED 7 and not_set 0.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcEvaporatorTypeEnum {
    not_set, DIRECTEXPANSIONSHELLANDTUBE, DIRECTEXPANSIONTUBEINTUBE, DIRECTEXPANSIONBRAZEDPLATE, FLOODEDSHELLANDTUBE, SHELLANDCOIL, USERDEFINED, NOTDEFINED
  }
}
