/*
 * Panel positions with NOTDEFINED at 6 and no USERDEFINED; not_set is 0.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWindowPanelPositionEnum
    {
        // Fields
        not_set = 0,
        LEFT = 1,
        MIDDLE = 2,
        RIGHT = 3,
        BOTTOM = 4,
        TOP = 5,
        NOTDEFINED = 6
    }
}
