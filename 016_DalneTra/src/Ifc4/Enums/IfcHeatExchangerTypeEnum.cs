/*
 * Heat exchanger kinds: PLATE is 1 and SHELLANDTUBE 2, with zero left to not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcHeatExchangerTypeEnum
    {
        not_set = 0, //descriptive only
        PLATE,
        SHELLANDTUBE,
        USERDEFINED,
        NOTDEFINED
    }
}
