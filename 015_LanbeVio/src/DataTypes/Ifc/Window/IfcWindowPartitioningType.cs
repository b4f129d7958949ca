/*
 * Window panel layouts in which None comes last, so the zero default is SINGLE_PANEL rather than
 * None.
 */
namespace LanbeVio.DataTypes.Ifc.Window;

public enum IfcWindowPartitioningType
{
    SINGLE_PANEL,
    DOUBLE_PANEL_VERTICAL,
    DOUBLE_PANEL_HORIZONTAL,
    TRIPLE_PANEL_VERTICAL,
    TRIPLE_PANEL_HORIZONTAL,
    TRIPLE_PANEL_BOTTOM,
    TRIPLE_PANEL_TOP,
    TRIPLE_PANEL_LEFT,
    TRIPLE_PANEL_RIGHT,
    USERDEFINED,
    None
}
