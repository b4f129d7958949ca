/*
 * Numbers four vertical segment kinds 1 to 4, with no USERDEFINED or NOTDEFINED member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAlignmentVerticalSegmentTypeEnum
    {
        not_set = 0,
        CIRCULARARC = 1,
        CLOTHOID = 2,
        CONSTANTGRADIENT = 3,
        PARABOLICARC = 4,
    }
}
