/*
 * Knot kinds numbered 1 to 4 after not_set. This list ends in UNSPECIFIED rather than NOTDEFINED.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcKnotType
    {
        not_set = 0, //descriptive only
        UNIFORM_KNOTS,
        QUASI_UNIFORM_KNOTS,
        PIECEWISE_BEZIER_KNOTS,
        UNSPECIFIED
    }
}
