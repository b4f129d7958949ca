/*
 * Spatial zone kinds in alphabetical order: CONSTRUCTION is 1 through VENTILATION 8, then
 * USERDEFINED is 9 and NOTDEFINED 10.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSpatialZoneTypeEnum
    {
        not_set = 0, //descriptive only
        CONSTRUCTION,
        FIRESAFETY,
        LIGHTING,
        OCCUPANCY,
        SECURITY,
        THERMAL,
        TRANSPORT,
        VENTILATION,
        USERDEFINED,
        NOTDEFINED
    }
}
