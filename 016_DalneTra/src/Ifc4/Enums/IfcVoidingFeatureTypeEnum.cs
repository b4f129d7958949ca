/*
 * Names the kinds of voiding feature. Zero is not_set, the default value.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcVoidingFeatureTypeEnum
    {
        not_set = 0,
        CHAMFER = 1,
        CUTOUT = 2,
        EDGE = 3,
        HOLE = 4,
        MITER = 5,
        NOTCH = 6,
        USERDEFINED = 7,
        NOTDEFINED = 8,
    }
}
