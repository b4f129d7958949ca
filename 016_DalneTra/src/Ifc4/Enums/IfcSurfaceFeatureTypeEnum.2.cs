/*
 * Surface feature kinds numbered 1 to 5; not_set is the zero default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSurfaceFeatureTypeEnum
    {
        // Fields
        not_set = 0,
        MARK = 1,
        TAG = 2,
        TREATMENT = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5
    }
}
