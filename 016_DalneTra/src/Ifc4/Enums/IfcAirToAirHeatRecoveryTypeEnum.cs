/*
 * Numbers heat recovery kinds 1 to 9 alphabetically, so the three fixed-plate exchangers take 1 to
 * 3; USERDEFINED is 10, NOTDEFINED 11, and zero marks unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAirToAirHeatRecoveryTypeEnum
    {
        not_set = 0,
        FIXEDPLATECOUNTERFLOWEXCHANGER = 1,
        FIXEDPLATECROSSFLOWEXCHANGER = 2,
        FIXEDPLATEPARALLELFLOWEXCHANGER = 3,
        HEATPIPE = 4,
        ROTARYWHEEL = 5,
        RUNAROUNDCOILLOOP = 6,
        THERMOSIPHONCOILTYPEHEATEXCHANGERS = 7,
        THERMOSIPHONSEALEDTUBEHEATEXCHANGERS = 8,
        TWINTOWERENTHALPYRECOVERYLOOPS = 9,
        USERDEFINED = 10,
        NOTDEFINED = 11,
    }
}
