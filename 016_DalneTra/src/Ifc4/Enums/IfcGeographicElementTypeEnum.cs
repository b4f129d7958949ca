/*
 * Geographic element kinds: TERRAIN is the only named kind, at 1.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcGeographicElementTypeEnum
    {
        not_set = 0, //descriptive only
        TERRAIN,
        USERDEFINED,
        NOTDEFINED
    }
}
