/*
 * Seven waste terminal kinds, then USERDEFINED at 8 and NOTDEFINED at 9; not_set is 0.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWasteTerminalTypeEnum
    {
        // Fields
        not_set = 0,
        FLOORTRAP = 1,
        FLOORWASTE = 2,
        GULLYSUMP = 3,
        GULLYTRAP = 4,
        ROOFDRAIN = 5,
        WASTEDISPOSALUNIT = 6,
        WASTETRAP = 7,
        USERDEFINED = 8,
        NOTDEFINED = 9
    }
}
