/*
 * Four transition codes with no USERDEFINED or NOTDEFINED member; not_set is the zero default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcTransitionCode
    {
        // Fields
        not_set = 0,
        DISCONTINUOUS = 1,
        CONTINUOUS = 2,
        CONTSAMEGRADIENT = 3,
        CONTSAMEGRADIENTSAMECURVATURE = 4
    }
}
