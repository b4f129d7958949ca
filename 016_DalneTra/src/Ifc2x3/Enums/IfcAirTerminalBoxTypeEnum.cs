/*
 * Air terminal box type values; an uninitialized field holds not_set, which is 0.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcAirTerminalBoxTypeEnum
    {
        not_set,
        CONSTANTFLOW,
        VARIABLEFLOWPRESSUREDEPENDANT,
        VARIABLEFLOWPRESSUREINDEPENDANT,
        USERDEFINED,
        NOTDEFINED,
    }
}
