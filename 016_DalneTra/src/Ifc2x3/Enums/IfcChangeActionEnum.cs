/*
 * Change action values, with not_set as 0 and no NOTDEFINED member.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcChangeActionEnum
    {
        not_set,
        NOCHANGE,
        MODIFIED,
        ADDED,
        DELETED,
        MODIFIEDADDED,
        MODIFIEDDELETED,
    }   
}
