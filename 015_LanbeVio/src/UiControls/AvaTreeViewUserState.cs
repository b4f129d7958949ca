/*
 * Captures which tree node is selected and which nodes are expanded, both as FullPath strings, so
 * that the expansion can be reapplied to a rebuilt tree. Descendants walks every node depth-first,
 * each parent before its children.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

public class AvaTreeViewUserState {
    public AvaTreeViewUserState(AvaTreeView tv) {
        SelectedNodeFullPath = tv.SelectedNode != null ? tv.SelectedNode.FullPath : null;
        ExpansionState = AvaTreeViewUserState.GetExpansionState(tv.Nodes);
    }

    public string SelectedNodeFullPath;

    public List<string> ExpansionState;

    public static void SetExpansionState(TreeNodeCollection nodes, List<string> savedExpansionState) {
        // Matches by FullPath text, so every node whose path equals a saved one is expanded,
        // including nodes that share the same labels.
        foreach (TreeNode TVPosNav in Descendants(nodes).Where<TreeNode>((n => savedExpansionState.Contains(n.FullPath)))) {
            TVPosNav.Expand();
        }
    }

    private static List<string> GetExpansionState(TreeNodeCollection nodes) {
        return Descendants(nodes).Where<TreeNode>((n => n.IsExpanded)).Select<TreeNode, string>((n => n.FullPath)).ToList<string>();
    }

    private static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes) {
        foreach (TreeNode node in nodes.OfType<TreeNode>()) {
            yield return node;
            foreach (TreeNode child in Descendants(node.Nodes)) {
                yield return child;
            }
        }
    }
}
