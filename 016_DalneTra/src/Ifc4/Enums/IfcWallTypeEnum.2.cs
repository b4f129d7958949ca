/*
 * Nine wall kinds, then USERDEFINED at 10 and NOTDEFINED at 11; not_set is the zero default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWallTypeEnum
    {
        // Fields
        not_set = 0,
        MOVABLE = 1,
        PARAPET = 2,
        PARTITIONING = 3,
        PLUMBINGWALL = 4,
        SHEAR = 5,
        SOLIDWALL = 6,
        STANDARD = 7,
        POLYGONAL = 8,
        ELEMENTEDWALL = 9,
        USERDEFINED = 10,
        NOTDEFINED = 11
    }
}
