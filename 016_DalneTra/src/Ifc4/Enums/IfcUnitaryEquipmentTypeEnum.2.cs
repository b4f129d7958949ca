/*
 * Unitary equipment kinds 1 to 5, then USERDEFINED and NOTDEFINED; not_set is the zero default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcUnitaryEquipmentTypeEnum
    {
        // Fields
        not_set = 0,
        AIRHANDLER = 1,
        AIRCONDITIONINGUNIT = 2,
        DEHUMIDIFIER = 3,
        SPLITSYSTEM = 4,
        ROOFTOPUNIT = 5,
        USERDEFINED = 6,
        NOTDEFINED = 7
    }
}
