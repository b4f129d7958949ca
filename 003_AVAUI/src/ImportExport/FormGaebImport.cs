/*
 * Loads a parsed GAEB document into a grid and a tree and lets the user pick which entries to
 * import. The constructor stores the inputs and builds the tree icons. Load then builds the grid
 * columns and the root node, and walks the bill of quantities depth first. Each element goes into
 * _items, a grid row and a tree node, with a shared sort counter. Selection is mirrored both ways
 * by matching an item's text and ancestor chain against tree paths. _changedProgrammatically stops
 * the grid handler from echoing a tree-driven change back. Okay hands the still-active items to a
 * structure dialog.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.ExchangeUi;
using DataControlClass = LanbeVio.DataControl;

namespace AVAUI.ImportExport;

public partial class FormGaebImport : AvaForm
{
    private readonly GAEB _gaeb;
    private readonly LvProjectData _project;
    /// <summary>
    /// Keyed by each item's Index string, which is also the grid's hidden "Id" value, so grid rows
    /// and items map one to one.
    /// </summary>
    private readonly GaebUiItemCollection _items = [];
    private readonly List<GaebAddText> _addTexts = [];
    private readonly bool _importBieter;
    private TreeNode? _node;
    /// <summary>
    /// Row index last mirrored into the tree; -1 until the first successful sync.
    /// </summary>
    private int _previousIndex = -1;
    private FormGaebImportDetails? _formDetail;
    /// <summary>
    /// Set by the tree handler just before it changes the grid selection. The grid handler then
    /// skips syncing back and clears the flag.
    /// </summary>
    private bool _changedProgrammatically;
    private GaebUiItem? SelectedItem {
        get {
            // An empty SelectedIndex means no row is selected, so null is returned instead of a
            // lookup.
            if (string.IsNullOrEmpty(dataGridView.SelectedIndex))
                return null;
            return _items[dataGridView.SelectedIndex];
        }
    }

    public FormGaebImport(DataControlClass dc, LvProjectData project, GAEB gaeb, bool importBieter) : base(dc, "WsFormGaebImport", null, false)
    {
        _gaeb = gaeb;
        _project = project;
        _importBieter = importBieter;
        // The image list must be built after InitializeComponent because it assigns to treeView,
        // which exists only from then on.
        InitializeComponent();
        CreateTreeViewImageList();
    }

    private void CallDetailForm(GaebUiItem uiItem)
    {
        // The window is created lazily and recreated after it was closed, since closing a modeless
        // form disposes it.
        if (_formDetail is null || _formDetail.IsDisposed)
        {
            _formDetail = new FormGaebImportDetails(Dc);
        }

        if (checkBoxButtonDetails.Checked)
        {
            _formDetail.Show();
            _formDetail.TriggerForm(uiItem);
            _formDetail.BringToFront();
            return;
        }

        // When the toggle is off, every call closes the window, so it disappears on the next row
        // change as well.
        _formDetail.Close();
    }

    private void FormGaebImport_Load(object sender, EventArgs e)
    {
        // The order matters: columns must exist before rows are added, and InitTreeView sets
        // _node, which SetDataGridAndTreeView dereferences.
        InitDataGrid();
        InitTreeView(_gaeb);
        SetDataGridAndTreeView(_gaeb);
        dataGridView.SelectFirstRow();
    }

    public void CreateTreeViewImageList()
    {
        var imageList = new ImageList();
        if (!DesignMode)
        {
            // Image positions are indexes: HandleNewUiItem uses (int)gui.Type as the image index,
            // so this order must follow the UiItemType values.
            imageList.Images.Add(Properties.Resources.gaebItem_orange);
            imageList.Images.Add(Properties.Resources.gaebItem_blue);
            imageList.Images.Add(Properties.Resources.gaebItem_pink);
            imageList.Images.Add(Properties.Resources.gaebItem_green);
            imageList.Images.Add(Properties.Resources.gaebItem_purple);
            imageList.Images.Add(Properties.Resources.gaebItem_yellow);
        }
        treeView.ImageList = imageList;
    }

    public void InitDataGrid()
    {
        dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
        dataGridView.InitDataColumns([
            "Aktiv".AsBool(), "Id", "Nummer", "Text", "Menge".AsDecimal(), "Einheit", "KG"
        ]);

        var numberOfActiveBemerkung = 1;
        // Uses the number of boqbkdn entries when award and boqbkdn are present, and 1 otherwise.
        if (_gaeb.award?.boq.boqinfo.boqbkdn is not null)
            numberOfActiveBemerkung = _gaeb.award.boq.boqinfo.boqbkdn.Count;

        dataGridView.SetCheckboxColumn("Aktiv", true, numberOfActiveBemerkung, false, null, "", 40, true, false);
        dataGridView.SetHiddenColumn("Id");
        dataGridView.SetColumn("Nummer", Properties.Resources.FormGaebImport_ColNumber, Width: 120);
        dataGridView.SetColumn("Text", Properties.Resources.FormGaebImport_ColText, default, 120, true);
        dataGridView.SetColumnNumber("Menge", Properties.Resources.FormGaebImport_ColMenge);
        dataGridView.SetColumn("Einheit", Properties.Resources.FormGaebImport_ColEinheit, Width: 70);
        dataGridView.SetColumn("KG", Properties.Resources.FormGaebImport_ColKostengruppe, Width: 100);
        // The hidden Id column drives selection, and SelectedIndex therefore yields the _items
        // key.
        dataGridView.SetSingleSelect("Id", true);
        dataGridView.InitExportOutput(Dc, "GAEB-Import");
    }

    private void InitTreeView(GAEB gaeb)
    {
        treeView.Nodes.Clear();
        treeView.Nodes.Add(new TreeNode(GetRootNodeName(gaeb)));
        // Top-level items hang under this root node, which has no matching item of its own.
        _node = treeView.Nodes[0];
    }

    private static string GetRootNodeName(GAEB gaeb)
    {
        if (gaeb.prjinfo?.nameprj is not null)
            return gaeb.prjinfo.nameprj;

        return "Projekt";
    }

    public DataRow SetRow(GaebUiItem item)
    {
        var row = dataGridView.DataTable.NewRow();
        dataGridView.SetRowActive(row, item.Index, item.GetLevel(false), item.Aktiv);
        row["Id"] = item.Index;
        row["Nummer"] = item.DisplayNumber;
        row["Text"] = item.Text;
        // Only positions fill Menge, Einheit and KG; texts and supplements leave those cells
        // empty.
        if (item.Type == UiItemType.Item)
        {
            GaebUiItemPosition pos = (GaebUiItemPosition)item;
            row["Menge"] = pos.Menge;
            // A unit that maps to no known EinheitTyp is left blank instead of written as text.
            if (LanbeVio.DataTypes.Pos.Attributes.EinheitClass.ToEinheitTyp(pos.Einheit) != LanbeVio.DataTypes.Pos.Attributes.EinheitTyp.None)
                row["Einheit"] = LanbeVio.DataTypes.Pos.Attributes.EinheitClass.ToString(pos.Einheit, LanbeVio.DataTypes.Project.Enums.Norm.GaebXml32);
            if (pos.Kostengruppe is not null)
                row["KG"] = pos.Kostengruppe.ToString();
        }
        return row;
    }

    private void CheckAdditionalText(Award? award, LanbeVio.DataTypes.Error.AvaError ae)
    {
        if (award?.listAddtext is not null && award.listAddtext.Count > 0)
        {
            foreach (AddText i in award.listAddtext)
            {
                // Each additional text gets the shared error collector, so problems are reported
                // together with the item errors.
                GaebAddText addText = new(i, ae);
                _addTexts.Add(addText);
            }
        }
    }

    private void GetProjectInfo(GAEB gaeb)
    {
        GaebProjectInfo pi = new(gaeb, _project.Kenndaten);
        pi.CreateProjectInfoObject();
        // This writes into the project's Kenndaten during load, before the user confirms anything.
        _project.Kenndaten.GaebData = pi.PInfoGaeb;
    }

    private void SetDataGridAndTreeView(GAEB gaeb)
    {
        var ae = new LanbeVio.DataTypes.Error.AvaError("Gaeb-Parser");
        try
        {
            // Starts empty, so top-level items have no ancestors.
            LinkedList<GaebUiItem> parents = new();
            GetProjectInfo(gaeb);
            CheckAdditionalText(gaeb.award, ae);
            dataGridView.DataTable.Rows.Clear();
            dataGridView.DataTable.BeginLoadData();
            // Passed by ref through the recursion, so numbers follow document order: a category
            // gets 1, its first child 2, and so on.
            int sortOrder = 1;
            AddItems(gaeb.award?.boq.boqbody, ae, _node!, parents, ref sortOrder);
            dataGridView.DataTable.EndLoadData();
            treeView.ExpandAll();
        }
        catch (Exception ex)
        {
            ae.OnError(ex);
        }
        // Runs after the try as well, so both collected parse errors and a caught exception are
        // shown in one report.
        ae.ShowReportWhenError(Dc, "Fehler beim Laden der Zeilen", false);
    }

    private static List<string> GetParentsList(TreeNode? node)
    {
        List<string> treeNodes = [];
        TreeNode? curNode = node;
        while (curNode is not null)
        {
            treeNodes.Add(curNode.Text);
            curNode = curNode.Parent;
        }

        // Reversed so the root comes first. For a node "B" under "A" under "Projekt", the result
        // is ["Projekt", "A", "B"].
        treeNodes.Reverse();
        return treeNodes;
    }

    private void HandleNewUiItem(GaebUiItem gui, TreeNode node, ref int sortOrder)
    {
        // Takes the current counter value and then advances it for the next item.
        gui.SortOrder = sortOrder++;
        _items.Add(gui);
        dataGridView.DataTable.Rows.Add(SetRow(gui));
        // The node key is the item's Index, and Type selects the same icon for the normal and the
        // selected state.
        node.Nodes.Add(gui.Index, gui.Text, (int)gui.Type, (int)gui.Type);
    }

    private LinkedList<GaebUiItem> ConfigureParentsList(LinkedList<GaebUiItem> parents)
    {
        LinkedList<GaebUiItem> parentList = new(parents);
        // Relies on being called right after HandleNewUiItem added the category, so the last item
        // is that category.
        GaebUiItem curItem = _items.Last();
        for (var current = parentList.First; current is not null;)
        {
            var next = current.Next;
            // Drops entries at the same or a deeper level. With [A(level 1), B(level 2)] and a new
            // C(level 2), B is removed and the result is [A, C].
            if (current.Value.GetLevel(false) >= curItem.GetLevel(false))
                parentList.Remove(current);
            current = next;
        }
        parentList.AddLast(new LinkedListNode<GaebUiItem>(curItem));
        return parentList;
    }

    private void AddItems(BoQBody? body, LanbeVio.DataTypes.Error.AvaError ae, TreeNode node, LinkedList<GaebUiItem> parents, ref int sortOrder)
    {
        // Elements of other types, and remarks without an id, produce no row or node.
        if (body is null || body.listObj is null)
            return;
        foreach (var o in body.listObj)
        {
            var boqCtgy = o as BoQCtgy;
            if (o is Item i)
            {
                GaebUiItemPosition uiItem = new(Dc, i, ae, parents);
                HandleNewUiItem(uiItem, node, ref sortOrder);
            }
            else if (o is PerfDescr perfDescr)
            {
                GaebUiItemSupplement supp = new(perfDescr, ae, parents);
                HandleNewUiItem(supp, node, ref sortOrder);
            }
            else if (o is Remark remark && remark.id is not null)
            {
                GaebUiItemSupplement supp = new(remark, ae, parents);
                HandleNewUiItem(supp, node, ref sortOrder);
            }
            else if (boqCtgy is not null)
            {
                GaebUiItemText text = new(boqCtgy, ae, parents);
                HandleNewUiItem(text, node, ref sortOrder);
            }
            else if (o is MarkupItem markup)
            {
                GaebUiItemText text = new(markup, ae, parents);
                HandleNewUiItem(text, node, ref sortOrder);
            }
            if (boqCtgy is not null)
            {
                var linkedList = ConfigureParentsList(parents);
                // The category's children attach to the tree node it just got, the last in
                // node.Nodes, with the category at the end of their ancestor chain.
                AddItems(boqCtgy.boqbody, ae, node.Nodes[node.Nodes.Count - 1], linkedList, ref sortOrder);
            }
        }
    }

    private static bool CheckIfListsEqual(LinkedList<GaebUiItem> parentLinkedList, List<string> parentsList)
    {
        // Starts at 1 to skip the root project node, which no item lists as a parent. Chain [A, B]
        // against ["Projekt", "A", "B"] gives true.
        var index = 1;
        var allEqual = true;
        foreach (var uiItem in parentLinkedList)
        {
            // Entries beyond the path's end are not compared, so callers also check that the
            // counts match.
            if (index < parentsList.Count && !uiItem.Text.Equals(parentsList[index]))
            {
                allEqual = false;
                break;
            }
            index++;
        }
        return allEqual;
    }

    private GaebUiItem? FindMatchingItem(TreeNode selectedNode)
    {
        var nodeText = selectedNode.Text;
        // The path of the parent includes the root, hence the Parents.Count == parents.Count - 1
        // test below.
        var parents = GetParentsList(selectedNode.Parent);
        var itemsWithSameText = _items.Where(o => o.Text == nodeText).ToList();
        GaebUiItem? matchedItem = null;
        foreach (var i in itemsWithSameText.Where(i => i.Parents.Count == parents.Count - 1 && CheckIfListsEqual(i.Parents, parents)))
        {
            // When several items share text and path, the loop keeps the last one.
            matchedItem = i;
        }

        return matchedItem;
    }

    private static void SearchRecursive(TreeNodeCollection nodes, string searchText, ref List<TreeNode> matchedNodes)
    {
        foreach (TreeNode node in nodes)
        {
            if (node.Text.Equals(searchText))
            {
                matchedNodes.Add(node);
            }
            // Searches the whole subtree, so nodes with the same text at any depth are collected.
            SearchRecursive(node.Nodes, searchText, ref matchedNodes);
        }
    }

    private void buttonAddText_Click(object sender, EventArgs e)
    {
        FormGaebImportAddText ft = new(Dc, _addTexts);
        // Modeless, working on the same _addTexts list the form holds.
        ft.Show();
    }

    private void buttonProjectInfo_Click(object sender, EventArgs e)
    {
        FormProjektdatenGaeb pd = new(Dc, _project.Kenndaten);
        pd.ShowDialog();
    }

    private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
    {
        TreeNode selectedNode = e.Node;
        // The root node is skipped because no item represents it.
        if (selectedNode.Parent is not null)
        {
            GaebUiItem? matchedItem = FindMatchingItem(selectedNode);
            if (matchedItem is not null)
            {
                _changedProgrammatically = true;
                dataGridView.SelectedIndex = matchedItem.Index;
            }
        }
    }

    private void dataGridView_SelectionChanged(object sender, EventArgs e)
    {
        // Syncs only when the row changed since the last sync and the change came from the user,
        // not from treeView1_AfterSelect.
        if (dataGridView.SelectedRowIndex != _previousIndex && !_changedProgrammatically && dataGridView.CurrentRow is not null)
        {
            var index = dataGridView.CurrentRow.Cells["Id"].Value.ToString();
            if (!_items.Contains(index!))
                return;
            GaebUiItem curDataRow = _items[index!];
            var nodes = new List<TreeNode>();
            SearchRecursive(treeView.Nodes, curDataRow.Text, ref nodes);
            TreeNode? matchedNode = null;
            foreach (TreeNode i in nodes)
            {
                var parents = GetParentsList(i.Parent);
                if (curDataRow.Parents.Count != parents.Count - 1 || !CheckIfListsEqual(curDataRow.Parents, parents))
                    continue;
                matchedNode = i;
                break;
            }

            if (matchedNode is not null)
            {
                _previousIndex = dataGridView.SelectedRowIndex;
                treeView.SelectedNode = matchedNode;
                treeView.SelectedNode.EnsureVisible();
                treeView.Focus();
            }
        }

        // Cleared on every call, so only the one change made by the tree handler is suppressed.
        _changedProgrammatically = false;
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        // Only items whose Aktiv is not false go on. This form closes with OK only if that dialog
        // returns OK; otherwise it stays open.
        FormGaebImportStructure f = new(Dc, _project, new GaebUiItemCollection(_items.Where(i => i.Aktiv != false).ToList()), _gaeb, _importBieter);
        if (f.ShowDialog() == DialogResult.OK)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    private void dataGridView_ActiveRowChanged(object sender, AvaDataGridView.ActiveRowChangedEventArgs e)
    {
        foreach (var keyValuePair in e.ChangedRows)
        {
            // Copies checkbox changes back onto the items by Id, so the filter in buttonOkay_Click
            // sees them.
            _items[keyValuePair.Key].Aktiv = keyValuePair.Value;
        }
    }

    private void checkBoxButtonDetails_CheckedChanged(object sender, EventArgs e)
    {
        CallDetailForm(SelectedItem!);
    }

    private void dataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
        // The row index is turned into the item key through GetIndex, so the detail window always
        // shows the row just entered.
        CallDetailForm(_items[dataGridView.GetIndex(e.RowIndex)]);
    }
}
