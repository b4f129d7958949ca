/*
 * Six voiding feature kinds, then USERDEFINED and NOTDEFINED; not_set is 0, the default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcVoidingFeatureTypeEnum
    {
        // Fields
        not_set = 0,
        CUTOUT = 1,
        NOTCH = 2,
        HOLE = 3,
        MITER = 4,
        CHAMFER = 5,
        EDGE = 6,
        USERDEFINED = 7,
        NOTDEFINED = 8
    }
}
