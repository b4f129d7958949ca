/*
 * Numbers curve forms 1 to 6 with UNSPECIFIED last and no USERDEFINED or NOTDEFINED; zero stays
 * distinct from UNSPECIFIED.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBSplineCurveForm
    {
        not_set = 0,
        CIRCULAR_ARC = 1,
        ELLIPTIC_ARC = 2,
        HYPERBOLIC_ARC = 3,
        PARABOLIC_ARC = 4,
        POLYLINE_FORM = 5,
        UNSPECIFIED = 6,
    }
}
