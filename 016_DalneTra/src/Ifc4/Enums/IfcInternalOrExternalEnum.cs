/*
 * Placement values: INTERNAL is 1 and the four EXTERNAL variants are 2 to 5, with no USERDEFINED
 * member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcInternalOrExternalEnum
    {
        not_set = 0, //descriptive only
        INTERNAL,
        EXTERNAL,
        EXTERNAL_EARTH,
        EXTERNAL_WATER,
        EXTERNAL_FIRE,
        NOTDEFINED
    }
}
