/*
 * Profile kinds: CURVE is 1 and AREA 2, and a zeroed field reads as not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcProfileTypeEnum
    {
        not_set = 0, //descriptive only
        CURVE,
        AREA
    }
}
