/*
 * Numbers connection points 1 to 3 alphabetically with NOTDEFINED at 4; there is no USERDEFINED
 * member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcConnectionTypeEnum
    {
        not_set = 0,
        ATEND = 1,
        ATPATH = 2,
        ATSTART = 3,
        NOTDEFINED = 4,
    }
}
