/*
 * Eight control element kinds, then USERDEFINED at 9 and NOTDEFINED at 10; not_set is 0, the
 * default of an unassigned field.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcUnitaryControlElementTypeEnum
    {
        // Fields
        not_set = 0,
        ALARMPANEL = 1,
        CONTROLPANEL = 2,
        GASDETECTIONPANEL = 3,
        INDICATORPANEL = 4,
        MIMICPANEL = 5,
        HUMIDISTAT = 6,
        THERMOSTAT = 7,
        WEATHERSTATION = 8,
        USERDEFINED = 9,
        NOTDEFINED = 10
    }

}
