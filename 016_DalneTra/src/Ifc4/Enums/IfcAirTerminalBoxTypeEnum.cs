/*
 * Numbers flow regulation kinds 1 to 3, then USERDEFINED and NOTDEFINED, with zero as the unset
 * default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAirTerminalBoxTypeEnum
    {
        not_set = 0,
        CONSTANTFLOW = 1,
        VARIABLEFLOWPRESSUREDEPENDANT = 2,
        VARIABLEFLOWPRESSUREINDEPENDANT = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
