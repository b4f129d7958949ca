/*
 * Stack terminal kinds: BIRDCAGE is 1, COWL 2 and RAINWATERHOPPER 3, then USERDEFINED is 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcStackTerminalTypeEnum
    {
        not_set = 0, //descriptive only
        BIRDCAGE,
        COWL,
        RAINWATERHOPPER,
        USERDEFINED,
        NOTDEFINED
    }
}
