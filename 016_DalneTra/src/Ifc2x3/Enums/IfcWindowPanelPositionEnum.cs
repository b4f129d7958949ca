/*
 * Numbers panel positions 1 to 6, with zero meaning unset, NOTDEFINED last and no USERDEFINED
 * member.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcWindowPanelPositionEnum
    {
        not_set = 0,
        LEFT = 1,
        MIDDLE = 2,
        RIGHT = 3,
        BOTTOM = 4,
        TOP = 5,
        NOTDEFINED = 6,
    }
}
