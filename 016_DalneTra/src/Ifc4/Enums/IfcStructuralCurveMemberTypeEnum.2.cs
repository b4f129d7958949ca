/*
 * Curve member kinds numbered from 1, then USERDEFINED and NOTDEFINED; not_set is 0, the default
 * of an unassigned field.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcStructuralCurveMemberTypeEnum
    {
        // Fields
        not_set = 0,
        RIGID_JOINED_MEMBER = 1,
        PIN_JOINED_MEMBER = 2,
        CABLE = 3,
        TENSION_MEMBER = 4,
        COMPRESSION_MEMBER = 5,
        USERDEFINED = 6,
        NOTDEFINED = 7
    }
}
