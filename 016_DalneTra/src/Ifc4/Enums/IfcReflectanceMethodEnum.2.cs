/*
 * Reflectance methods: BLINN is 1 through STRAUSS 9 and NOTDEFINED is 10, with no USERDEFINED
 * member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcReflectanceMethodEnum
    {
        not_set = 0, //descriptive only
        BLINN,
        FLAT,
        GLASS,
        MATT,
        METAL,
        MIRROR,
        PHONG,
        PLASTIC,
        STRAUSS,
        NOTDEFINED
    }
}
