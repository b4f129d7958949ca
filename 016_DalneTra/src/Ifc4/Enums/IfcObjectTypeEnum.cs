/*
 * Object kinds: PRODUCT is 1 through PROJECT 7, then NOTDEFINED is 8, with no USERDEFINED member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcObjectTypeEnum
    {
        not_set = 0, //descriptive only
        PRODUCT,
        PROCESS,
        CONTROL,
        RESOURCE,
        ACTOR,
        GROUP,
        PROJECT,
        NOTDEFINED
    }
}
