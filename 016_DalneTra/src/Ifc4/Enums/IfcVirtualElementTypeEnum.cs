/*
 * Names the kinds of virtual element. Zero is not_set, the default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcVirtualElementTypeEnum
    {
        not_set = 0,
        BOUNDARY = 1,
        CLEARANCE = 2,
        PROVISIONFORVOID = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
