/*
 * Medical device kinds: AIRSTATION is 1 through VACUUMSTATION 5, then USERDEFINED is 6 and
 * NOTDEFINED 7.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcMedicalDeviceTypeEnum
    {
        not_set = 0, //descriptive only
        AIRSTATION,
        FEEDAIRUNIT,
        OXYGENGENERATOR,
        OXYGENPLANT,
        VACUUMSTATION,
        USERDEFINED,
        NOTDEFINED
    }
}
