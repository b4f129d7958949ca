/*
 * Names how a window style is split into panels. not_set is 0, the default of any unassigned
 * field.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWindowStyleOperationEnum
    {
        not_set = 0,
        /// <summary>
        /// These numbers differ from IfcWindowTypePartitioningEnum even where the names match.
        /// SINGLE_PANEL is 1 here and 3 there, so casting by number changes the layout.
        /// </summary>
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
