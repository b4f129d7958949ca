/*
 * Numbers cant segment kinds 1 to 7 alphabetically, with no USERDEFINED or NOTDEFINED member; zero
 * remains the unset default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAlignmentCantSegmentTypeEnum
    {
        not_set = 0,
        BLOSSCURVE = 1,
        CONSTANTCANT = 2,
        COSINECURVE = 3,
        HELMERTCURVE = 4,
        LINEARTRANSITION = 5,
        SINECURVE = 6,
        VIENNESEBEND = 7,
    }
}
