/*
 * Surface activity distributions numbered 1 to 6 with NOTDEFINED last; not_set at 0 is the
 * default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcStructuralSurfaceActivityTypeEnum
    {
        // Fields
        not_set = 0,
        CONST = 1,
        BILINEAR = 2,
        DISCRETE = 3,
        ISOCONTOUR = 4,
        USERDEFINED = 5,
        NOTDEFINED = 6
    }
}
