/*
 * Numbers element part kinds 1 to 5 alphabetically, then USERDEFINED at 6 and NOTDEFINED at 7.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBuildingElementPartTypeEnum
    {
        not_set = 0,
        APRON = 1,
        ARMOURUNIT = 2,
        INSULATION = 3,
        PRECASTPANEL = 4,
        SAFETYCAGE = 5,
        USERDEFINED = 6,
        NOTDEFINED = 7,
    }
}
