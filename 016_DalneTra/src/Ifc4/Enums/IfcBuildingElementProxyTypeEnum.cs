/*
 * Numbers proxy kinds 1 to 5 alphabetically, then USERDEFINED at 6 and NOTDEFINED at 7, with zero
 * meaning unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBuildingElementProxyTypeEnum
    {
        not_set = 0,
        COMPLEX = 1,
        ELEMENT = 2,
        PARTIAL = 3,
        PROVISIONFORSPACE = 4,
        PROVISIONFORVOID = 5,
        USERDEFINED = 6,
        NOTDEFINED = 7,
    }
}
