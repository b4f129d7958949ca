/*
 * Names where a panel sits in a window. Zero is not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWindowPanelPositionEnum
    {
        not_set = 0,
        BOTTOM = 1,
        LEFT = 2,
        MIDDLE = 3,
        RIGHT = 4,
        TOP = 5,
        NOTDEFINED = 6,
    }
}
