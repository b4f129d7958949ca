using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Node of <see cref="AvaTreeViewMassenberechnung"/> for a part of an IFC element: shown without a
/// checkbox, never checked, and adding no quantities of its own.
/// </summary>
public class IfcPartTreeNode : TreeNode
{
}
