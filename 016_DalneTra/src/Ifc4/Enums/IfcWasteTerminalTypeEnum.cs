/*
 * Names the kinds of waste terminal. Zero is not_set, so an unassigned field never reads as a real
 * kind.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWasteTerminalTypeEnum
    {
        not_set = 0,
        FLOORTRAP = 1,
        FLOORWASTE = 2,
        GULLYSUMP = 3,
        GULLYTRAP = 4,
        ROOFDRAIN = 5,
        WASTEDISPOSALUNIT = 6,
        WASTETRAP = 7,
        USERDEFINED = 8,
        NOTDEFINED = 9,
    }
}
