/*
 * Numbers change states 1 to 4 alphabetically with NOTDEFINED at 5; there is no USERDEFINED
 * member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcChangeActionEnum
    {
        not_set = 0,
        ADDED = 1,
        DELETED = 2,
        MODIFIED = 3,
        NOCHANGE = 4,
        NOTDEFINED = 5,
    }
}
