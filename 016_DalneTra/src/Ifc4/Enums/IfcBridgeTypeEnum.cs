/*
 * Numbers bridge structural kinds 1 to 8 alphabetically, then USERDEFINED at 9 and NOTDEFINED at
 * 10.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBridgeTypeEnum
    {
        not_set = 0,
        ARCHED = 1,
        CABLE_STAYED = 2,
        CANTILEVER = 3,
        CULVERT = 4,
        FRAMEWORK = 5,
        GIRDER = 6,
        SUSPENSION = 7,
        TRUSS = 8,
        USERDEFINED = 9,
        NOTDEFINED = 10,
    }
}
