/*
 * Numbers interpolation kinds 1 to 3 with NOTDEFINED at 4; there is no USERDEFINED member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCurveInterpolationEnum
    {
        not_set = 0,
        LINEAR = 1,
        LOG_LINEAR = 2,
        LOG_LOG = 3,
        NOTDEFINED = 4,
    }
}
