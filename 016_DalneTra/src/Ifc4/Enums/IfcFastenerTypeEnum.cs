/*
 * Fastener kinds: GLUE, MORTAR and WELD take 1 to 3, and zero stays not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcFastenerTypeEnum
    {
        not_set = 0, //descriptive only
        GLUE,
        MORTAR,
        WELD,
        USERDEFINED,
        NOTDEFINED
    }
}
