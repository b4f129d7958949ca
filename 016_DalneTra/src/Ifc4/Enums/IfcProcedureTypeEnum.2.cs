/*
 * Procedure kinds: the three ADVICE_ members take 1 to 3 and CALIBRATION through STARTUP take 4 to
 * 7, then USERDEFINED is 8 and NOTDEFINED 9.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcProcedureTypeEnum
    {
        not_set = 0, //descriptive only
        ADVICE_CAUTION,
        ADVICE_NOTE,
        ADVICE_WARNING,
        CALIBRATION,
        DIAGNOSTIC,
        SHUTDOWN,
        STARTUP,
        USERDEFINED,
        NOTDEFINED
    }
}
