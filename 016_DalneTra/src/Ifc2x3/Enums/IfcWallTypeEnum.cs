/*
 * Numbers wall kinds 1 to 7, leaving zero as the unset default, with USERDEFINED and NOTDEFINED
 * last.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcWallTypeEnum
    {
        not_set = 0,
        STANDARD = 1,
        POLYGONAL = 2,
        SHEAR = 3,
        ELEMENTEDWALL = 4,
        PLUMBINGWALL = 5,
        USERDEFINED = 6,
        NOTDEFINED = 7,
    }
}
