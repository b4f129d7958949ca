/*
 * Tree view that mirrors the positions shown in an AvaDataGridView and keeps the two selections in
 * step. InitControl links the grid and must come first. InitTopNode then starts a root and returns
 * a level-to-node map, which AddToTreeView extends as positions arrive, naming each node by its
 * item's index string. Selecting a node writes that index to the grid, and a change of grid row
 * selects the node with that key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanbeVio.Properties;
using LanbeVio.UiControls.DataGrid;

namespace LanbeVio.UiControls;

public class TreeViewPosNavigation : AvaTreeView
{
    [DllImport(dllName: "user32.dll", EntryPoint = "SendMessage")]
    private static extern nint SendMessage(nint hWnd, int msg, nint wp, nint lp);

    public bool ShowOnlyGroups { get; set; }
    private const int TvmSetExtendedStyle = 0x112C;
    private const int TvsExDoubleBuffer = 0x0004;
    private AvaDataGridView _dataGridView;
    public TreeViewPosNavigationItemCol Items = new();
    private int _previousIndex;
    private bool _suspendAfterSelect;

    protected override void OnHandleCreated(EventArgs e)
    {
        // Turns on the tree's native double buffering; if the user32 entry point is missing, the
        // error is ignored and the tree runs without it.
        try { SendMessage(Handle, TvmSetExtendedStyle, TvsExDoubleBuffer, TvsExDoubleBuffer); }
        catch (Exception exception) when (exception is DllNotFoundException or EntryPointNotFoundException) { }
        base.OnHandleCreated(e);
        Font = new Font(Font, FontStyle.Regular);
    }
    protected override void OnAfterSelect(TreeViewEventArgs e)
    {
        base.OnAfterSelect(e);
        // Set while ShowNode selects a node on behalf of the grid, so that selection is not sent
        // back. Root nodes have no Parent and are ignored.
        if (_suspendAfterSelect)
        {
            return;
        }

        var selectedNode = e.Node;
        if (null != selectedNode && null != selectedNode.Parent)
        {
            var matchingItem = FindMatchingItem(selectedNode);
            if (null != matchingItem)
            {
                _dataGridView.SelectedIndex = matchingItem.Index;
                _dataGridView.UpdateTreeNav();
            }
        }
    }

    /// <summary>
    /// Leaves only the first level below each root visible.
    /// </summary>
    public void ResetCollapse()
    {
        CollapseAll();
        foreach (var rootNode in Nodes)
        {
            ((TreeNode)rootNode).Expand();
        }
    }

    public void InitControl(AvaDataGridView dataGridView)
    {
        CreateTreeViewImageList();
        Nodes.Clear();
        Nodes.Add("");
        _dataGridView = dataGridView;
        _dataGridView.SelectedRowChanged += dataGridViewMain_SelectionChanged;
        _previousIndex = -1;
    }

    /// <summary>
    /// With add false the existing tree and items are discarded; with add true a further root is
    /// appended. Key 0 of the returned map is the new root.
    /// </summary>
    public Dictionary<int, TreeNode> InitTopNode(string nodeName, bool add)
    {
        var parents = new Dictionary<int, TreeNode>();
        if (!add)
        {
            Items.Clear();
            Nodes.Clear();
        }
        var node = new TreeNode(nodeName);
        Nodes.Add(node);
        node.Text = nodeName;
        parents.Add(0, node);
        return parents;
    }

    /// <summary>
    /// Six icons; AddToTreeView uses the parent level as image index, so nodes under level 0 get
    /// the first icon.
    /// </summary>
    private void CreateTreeViewImageList()
    {
        var treeViewImageList = new ImageList
        {
            TransparentColor = Color.Transparent
        };

        var imageList = new List<Image> {
                               ConvertToImage(Resources.uiItem_orange),
                               ConvertToImage(Resources.uiItem_pink),
                               ConvertToImage(Resources.uiItem_purple),
                               ConvertToImage(Resources.uiItem_blue),
                               ConvertToImage(Resources.uiItem_green),
                               ConvertToImage(Resources.uiItem_yellow),
                           };
        treeViewImageList.Images.AddRange(imageList.ToArray());
        ImageList = treeViewImageList;
    }

    private static Image ConvertToImage(byte[] imageData)
    {
        using var ms = new MemoryStream(imageData);
        return Image.FromStream(ms);
    }

    /// <summary>
    /// currentLevel carries the parent level between calls, and -1 stops all adding. If pos is not
    /// one level below the last position, currentLevel jumps to pos's level minus one, then is
    /// capped at the deepest known parent. With parents for levels 0 to 2 and a position of level
    /// 4, the node goes under parents[2].
    /// </summary>
    public void AddToTreeView(DataTypes.Pos.Position pos, Dictionary<int, TreeNode> parents, ref int currentLevel, bool ogUnited, string lvPrefix = "")
    {
        if (currentLevel == -1)
        {
            return;
        }
        if (pos.GetLevel() != currentLevel + 1)
        {
            currentLevel = pos.GetLevel() - 1;
        }

        if (currentLevel >= parents.Count)
        {
            currentLevel = parents.Count - 1;
        }

        try
        {
            // Relies on PosTyp ordering: Grundposition and every later type count as non-group
            // entries.
            if (ShowOnlyGroups && pos.Typ >= DataTypes.Pos.Enums.PosTyp.Grundposition)
            {
                return;
            }
            var item = new TreeViewPosNavigationItem(pos, ogUnited, lvPrefix);

            if (Items.Contains(item))
            {
                return;
            }

            var lvString = DataTypes.Project.LvContainer.GetPosIndexProjectLv(lvPrefix, pos, ogUnited);
            var posString = pos.PrintPosNumber(ogUnited) + " " + pos.Stichwort;

            if (currentLevel > -1)
            {
                parents[currentLevel].Nodes.Add(lvString, posString, currentLevel, currentLevel);
            }

            var lastIndex = parents[currentLevel].Nodes.Count - 1;
            // The new node becomes the parent for the next deeper level, replacing any earlier
            // node there.
            parents[currentLevel + 1] = parents[currentLevel].Nodes[lastIndex];
            Items.Add(item);

            // Stores ancestor names from level 0 up to, but not including, the direct parent;
            // FindMatchingItem compares them as a prefix.
            for (var i = 0; i < currentLevel; i++)
            {
                item.Parents.AddLast(parents[i].Name);
            }
        }
        catch (Exception exc)
        {
        }
    }

    private void dataGridViewMain_SelectionChanged(object sender, EventArgs e)
    {
        HandleDataGridSelectionChanged();
    }

    /// <summary>
    /// Compares only the positions present in both lists, so a list that is a prefix of the other
    /// counts as equal: ["", "A"] and ["", "A", "B"] match, and an empty list matches anything.
    /// </summary>
    private static bool CheckIfListsEqual(LinkedList<string> parentLinkedList, List<string> parentList)
    {
        var iList = 0;
        var equal = true;
        foreach (var pLkList in parentLinkedList)
        {
            if (iList < parentList.Count)
            {
                if (pLkList != parentList[iList])
                {
                    equal = false;
                    break;
                }
            }

            iList++;
        }

        return equal;
    }
    /// <summary>
    /// Looks up by node Name, which is the item's Index, and accepts the item only if its stored
    /// ancestors agree with the node's path.
    /// </summary>
    private TreeViewPosNavigationItem FindMatchingItem(TreeNode selectedNode)
    {
        var listOfParents = GetParentsList(selectedNode.Parent);
        if (Items.Contains(selectedNode.Name))
        {
            var item = Items[selectedNode.Name];
            if (CheckIfListsEqual(item.Parents, listOfParents))
            {
                return item;
            }
        }

        return null;
    }

    private TreeViewPosNavigationItem GetRowAsMainListItem()
    {
        if (!Items.Contains(_dataGridView.SelectedIndex))
        {
            return null;
        }

        return Items[_dataGridView.SelectedIndex];
    }

    /// <summary>
    /// Searches all levels by key; several nodes can share a key, and the caller takes the first.
    /// </summary>
    private List<TreeNode> FindMatchedTreeNodes(TreeViewPosNavigationItem item)
    {
        // Finden des TreeNode im TreeView
        return Nodes.Find(item.Index, true).ToList();
    }

    private void HandleDataGridSelectionChanged()
    {
        if (_dataGridView.SelectedRowIndex != _previousIndex)
        {
            if (null != _dataGridView.CurrentRow)
            {
                var item = GetRowAsMainListItem();
                if (item == null)
                {
                    return;
                }

                var node = FindMatchedTreeNodes(item).FirstOrDefault();
                if (node != null)
                {
                    ShowNode(node);
                }
            }
        }
    }

    /// <summary>
    /// Returns names from the root down to the node itself: C under B under A gives [A, B, C].
    /// </summary>
    public static List<string> GetParentsList(TreeNode node)
    {
        var result = new List<string>();
        while (null != node)
        {
            result.Add(node.Name);
            node = node.Parent;
        }

        result.Reverse();
        return result;
    }

    private void ShowNode(TreeNode node)
    {
        _suspendAfterSelect = true;
        SelectedNode = node;
        SelectedNode.EnsureVisible();
        SelectedNode.Expand();
        Focus();
        _suspendAfterSelect = false;
    }

    /// <summary>
    /// For a Hg entry, isHg is set and the first non-Hg item with the same Hauptgruppe number
    /// supplies the Obergruppe. Returns null when nothing is selected or matched.
    /// </summary>
    public DataTypes.Pos.Structure.Obergruppe GetCurrentObergruppe(out bool isHg)
    {
        var selectedNode = SelectedNode;
        isHg = false;
        if (selectedNode == null)
        {
            return null;
        }

        var item = FindMatchingItem(selectedNode);
        if (item == null)
        {
            return null;
        }

        if (item.Position.Typ == DataTypes.Pos.Enums.PosTyp.Hg)
        {
            isHg = true;
            var hg = item.Position.Hauptgruppe;
            item = Items.FirstOrDefault(x => x.Position.Hauptgruppe?.Nummer == hg?.Nummer && x.Position.Typ != DataTypes.Pos.Enums.PosTyp.Hg);
        }

        return item?.Position?.Obergruppe;
    }
}
