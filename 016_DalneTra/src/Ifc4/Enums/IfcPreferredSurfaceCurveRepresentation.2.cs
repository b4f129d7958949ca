/*
 * Preferred curve forms: CURVE3D is 1, PCURVE_S1 2 and PCURVE_S2 3, with no NOTDEFINED member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcPreferredSurfaceCurveRepresentation
    {
        not_set = 0, //descriptive only
        CURVE3D,
        PCURVE_S1,
        PCURVE_S2
    }
}
