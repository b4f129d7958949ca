/*
 * Names how a window type is split into panels. not_set is 0, the default value.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWindowTypePartitioningEnum
    {
        not_set = 0,
        /// <summary>
        /// The members follow alphabetical order, so the numbers differ from
        /// IfcWindowStyleOperationEnum. For example, DOUBLE_PANEL_HORIZONTAL is 1 here but 3 there.
        /// </summary>
        DOUBLE_PANEL_HORIZONTAL = 1,
        DOUBLE_PANEL_VERTICAL = 2,
        SINGLE_PANEL = 3,
        TRIPLE_PANEL_BOTTOM = 4,
        TRIPLE_PANEL_HORIZONTAL = 5,
        TRIPLE_PANEL_LEFT = 6,
        TRIPLE_PANEL_RIGHT = 7,
        TRIPLE_PANEL_TOP = 8,
        TRIPLE_PANEL_VERTICAL = 9,
        USERDEFINED = 10,
        NOTDEFINED = 11,
    }
}
