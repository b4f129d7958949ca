/*
 * Space kinds: SPACE is 1, PARKING 2, GFA 3, INTERNAL 4 and EXTERNAL 5, then USERDEFINED is 6.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSpaceTypeEnum
    {
        not_set = 0, //descriptive only
        SPACE,
        PARKING,
        GFA,
        INTERNAL,
        EXTERNAL,
        USERDEFINED,
        NOTDEFINED
    }
}
