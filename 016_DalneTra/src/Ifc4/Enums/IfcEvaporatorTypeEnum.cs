/*
 * Evaporator kinds: DIRECTEXPANSION is 1 through SHELLANDCOIL 6, then USERDEFINED 7 and NOTDEFINED
 * 8. Inserting a member shifts every value after it.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcEvaporatorTypeEnum
    {
        not_set = 0, //descriptive only
        DIRECTEXPANSION,
        DIRECTEXPANSIONSHELLANDTUBE,
        DIRECTEXPANSIONTUBEINTUBE,
        DIRECTEXPANSIONBRAZEDPLATE,
        FLOODEDSHELLANDTUBE,
        SHELLANDCOIL,
        USERDEFINED,
        NOTDEFINED
    }
}
