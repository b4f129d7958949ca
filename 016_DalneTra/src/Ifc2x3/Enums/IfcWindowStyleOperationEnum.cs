/*
 * Numbers window panel layouts 1 to 11 after the zero default: one single-panel layout, two
 * double-panel and six triple-panel variants, then USERDEFINED and NOTDEFINED.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcWindowStyleOperationEnum
    {
        not_set = 0,
        SINGLE_PANEL = 1,
        DOUBLE_PANEL_VERTICAL = 2,
        DOUBLE_PANEL_HORIZONTAL = 3,
        TRIPLE_PANEL_VERTICAL = 4,
        TRIPLE_PANEL_BOTTOM = 5,
        TRIPLE_PANEL_TOP = 6,
        TRIPLE_PANEL_LEFT = 7,
        TRIPLE_PANEL_RIGHT = 8,
        TRIPLE_PANEL_HORIZONTAL = 9,
        USERDEFINED = 10,
        NOTDEFINED = 11,
    }
}
