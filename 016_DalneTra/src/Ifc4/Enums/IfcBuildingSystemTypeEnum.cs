/*
 * Numbers building system kinds 1 to 6 alphabetically, with USERDEFINED at 7, NOTDEFINED at 8 and
 * zero as the unset default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBuildingSystemTypeEnum
    {
        not_set = 0,
        FENESTRATION = 1,
        FOUNDATION = 2,
        LOADBEARING = 3,
        OUTERSHELL = 4,
        SHADING = 5,
        TRANSPORT = 6,
        USERDEFINED = 7,
        NOTDEFINED = 8,
    }
}
