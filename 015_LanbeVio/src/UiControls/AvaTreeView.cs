using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// TreeView of the AVA screens; <see cref="AvaTreeViewUserState"/> keeps and restores its
/// selection and expanded nodes.
/// </summary>
public class AvaTreeView : TreeView
{
    /// <summary>
    /// The screens set their trees to owner-drawn text and draw nothing themselves: the node texts
    /// are drawn here, in the colours and fonts the screens give the nodes, the selected one
    /// highlighted (Mono's default drawing leaves out the highlight but draws its text colour).
    /// </summary>
    protected override void OnDrawNode(DrawTreeNodeEventArgs e)
    {
        base.OnDrawNode(e);
        if (e.Node == null || e.Bounds.IsEmpty) return;
        var selected = (e.State & TreeNodeStates.Selected) != 0;
        var back = selected ? SystemColors.Highlight : e.Node.BackColor.IsEmpty ? BackColor : e.Node.BackColor;
        var fore = selected ? SystemColors.HighlightText : e.Node.ForeColor.IsEmpty ? ForeColor : e.Node.ForeColor;
        using (var brush = new SolidBrush(back))
            e.Graphics.FillRectangle(brush, e.Bounds);
        TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, e.Bounds, fore,
            TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
    }
}
