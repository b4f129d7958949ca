/*
 * Numbers surface forms 1 to 11 alphabetically, ending with UNSPECIFIED; a default-initialised
 * field holds the zero member, not UNSPECIFIED.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBSplineSurfaceForm
    {
        not_set = 0,
        CONICAL_SURF = 1,
        CYLINDRICAL_SURF = 2,
        GENERALISED_CONE = 3,
        PLANE_SURF = 4,
        QUADRIC_SURF = 5,
        RULED_SURF = 6,
        SPHERICAL_SURF = 7,
        SURF_OF_LINEAR_EXTRUSION = 8,
        SURF_OF_REVOLUTION = 9,
        TOROIDAL_SURF = 10,
        UNSPECIFIED = 11,
    }
}
