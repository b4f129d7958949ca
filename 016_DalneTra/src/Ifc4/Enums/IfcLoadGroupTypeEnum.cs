/*
 * Load grouping levels: LOAD_GROUP is 1, LOAD_CASE 2 and LOAD_COMBINATION 3, with zero kept for
 * not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcLoadGroupTypeEnum
    {
        not_set = 0, //descriptive only
        LOAD_GROUP,
        LOAD_CASE,
        LOAD_COMBINATION,
        USERDEFINED,
        NOTDEFINED
    }
}
