/*
 * Flow meter kinds: ENERGYMETER through WATERMETER take 1 to 4, then USERDEFINED is 5 and
 * NOTDEFINED 6.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcFlowMeterTypeEnum
    {
        not_set = 0, //descriptive only
        ENERGYMETER,
        GASMETER,
        OILMETER,
        WATERMETER,
        USERDEFINED,
        NOTDEFINED
    }
}
