using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// TreeView of the AVA screens; <see cref="AvaTreeViewUserState"/> keeps and restores its
/// selection and expanded nodes.
/// </summary>
public class AvaTreeView : TreeView
{
}
