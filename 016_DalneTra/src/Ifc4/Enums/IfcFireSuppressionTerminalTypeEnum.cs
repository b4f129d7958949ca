/*
 * Fire suppression terminal kinds: BREECHINGINLET is 1 and SPRINKLERDEFLECTOR 5, and a
 * default-initialised field holds not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcFireSuppressionTerminalTypeEnum
    {
        not_set = 0, //descriptive only
        BREECHINGINLET,
        FIREHYDRANT,
        HOSEREEL,
        SPRINKLER,
        SPRINKLERDEFLECTOR,
        USERDEFINED,
        NOTDEFINED
    }
}
