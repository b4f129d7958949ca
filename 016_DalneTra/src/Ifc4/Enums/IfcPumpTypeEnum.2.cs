/*
 * Pump kinds: CIRCULATOR is 1, SUMPPUMP 5 and VERTICALTURBINE 7, then USERDEFINED is 8 and
 * NOTDEFINED 9.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcPumpTypeEnum
    {
        not_set = 0, //descriptive only
        CIRCULATOR,
        ENDSUCTION,
        SPLITCASE,
        SUBMERSIBLEPUMP,
        SUMPPUMP,
        VERTICALINLINE,
        VERTICALTURBINE,
        USERDEFINED,
        NOTDEFINED
    }
}
