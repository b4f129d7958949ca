/*
 * Numbers waste terminal kinds 1 to 12; the explicit initializers fix each integer, not
 * alphabetical order, and USERDEFINED and NOTDEFINED come last.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcWasteTerminalTypeEnum
    {
        not_set = 0,
        FLOORTRAP = 1,
        FLOORWASTE = 2,
        GULLYSUMP = 3,
        GULLYTRAP = 4,
        GREASEINTERCEPTOR = 5,
        OILINTERCEPTOR = 6,
        PETROLINTERCEPTOR = 7,
        ROOFDRAIN = 8,
        WASTEDISPOSALUNIT = 9,
        WASTETRAP = 10,
        USERDEFINED = 11,
        NOTDEFINED = 12,
    }
}
