/*
 * Lets the user view and edit a rule file's entity mappings as a tree: Map, then entities, then
 * Attributes, AlternativeEntityNames and the property sets, then the names under them, each
 * optionally suffixed with "|-->>|" and its target. Selecting a property leaf shows its target
 * name and factor in the grid, and selecting any other node lists its children. Each selection
 * handled there also fills the entity, property set, property, category, target and factor fields
 * from the map. Add and Remove (and the Delete key) edit the dictionary from those fields and then
 * rebuild the whole tree. A case-insensitive text search highlights matching nodes, and the arrow
 * buttons cycle through them with wraparound.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;

namespace AVALibrary.Selectors.Ifc
{
    public partial class FormAvaRulDefinition : AvaForm
    {
        /// <summary>
        /// Built in the constructor from the passed rule file; SetTreeView reads its Map each time
        /// the tree is rebuilt.
        /// </summary>
        private readonly AvaRuleFile _ruleFile;
        /// <summary>
        /// Set once a search finds at least one match, so the next edit of the search text knows to
        /// clear the yellow highlights.
        /// </summary>
        private bool _searched;
        /// <summary>
        /// Match count of the last search, shown in labelMatchResults; reset by a new search, by
        /// editing the search text after a search and by toggling the target-name display.
        /// </summary>
        private int _matched;
        /// <summary>
        /// True while ShowNode sets the selection itself, so treeView1_AfterSelect skips refreshing
        /// the grid and entry fields.
        /// </summary>
        private bool _selectedNodeChanged;
        /// <summary>
        /// Matches of the last search in depth-first tree order; the left and right buttons step
        /// through this list by index.
        /// </summary>
        private List<TreeNode> _matchedNodes = new List<TreeNode>();
        /// <summary>
        /// When false, the next selection rebuilds the tree from UpdatedMap before handling the
        /// node.
        /// </summary>
        private bool _updated;
        /// <summary>
        /// Entity name mapped to its category, attribute mappings, alternative names and property
        /// sets, as edited by Add and Remove.
        /// </summary>
        public Dictionary<string, EntityMapping> Map;
        /// <summary>
        /// SetTreeView assigns it the same dictionary instance as Map, so both names see the same
        /// entries; UpdateTreeView and GetSelectedNodeAsPropertyMapping read this one.
        /// </summary>
        public Dictionary<string, EntityMapping> UpdatedMap { get; set; }
        /// <summary>
        /// Node whose contents the grid currently shows.
        /// </summary>
        private TreeNode _currentSelectedNode;
        /// <summary>
        /// Node that UpdateTreeView reselects after rebuilding, matched by the texts on its path.
        /// </summary>
        private TreeNode _selectedNode;

        public FormAvaRulDefinition(DataControl dc, AvaRuleFile avaRuleFile) : base(dc, "WsFormAvaRulDefinition", null, false) 
        {
            _ruleFile = new AvaRuleFile(avaRuleFile);
            // Starting true means the first selection is handled directly, without a rebuild.
            _updated = true;
            InitializeComponent();
        }

        private void FormAvaRulDefinition_Load(object sender, EventArgs e)
        {
            comboBoxElementCategoryTarget.InitializeComboBox(ElementCategory.Unknown, false, Dc.ConfigPrg.ShowGermanIfcTranslations);
            // The handler is attached only after InitializeComboBox, so a value change raised
            // during initialization does not refill the target property list.
            comboBoxElementCategoryTarget.ValueChanged += ComboBoxElementCategoryTargetOnValueChanged;

            // The grid is display-only, with no row header, no selection and no editing;
            // SetGridProperty or ShowChildNodesOnGrid redefine its columns on every selection.
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridView.SetNoSelection();
            dataGridView.RowHeadersVisible = false;
            dataGridView.ReadOnly = true;


            SetTreeView();

            // The title gets the rule file name and the fixed extension as format arguments.
            Text = string.Format(Resources.FormBimTool_FormTitleDefintionOfXX, _ruleFile.Name, ".avarul");
        }

        /// <summary>
        /// When the target category changes, the target list is refilled for it; if an IFC property
        /// name is already typed, the first entry starting with that text is preselected.
        /// </summary>
        private void ComboBoxElementCategoryTargetOnValueChanged(object? sender, EventArgsTyped<ElementCategory> e)
        {
            SetComboBoxTargetProperty(e.Value);
            if (!string.IsNullOrEmpty(textBoxProperty.Text))
            {
                FindComboBoxTargetProperty(textBoxProperty.Text);
            }
        }

        /// <summary>
        /// Recursively resets the background of every node at every depth to white, undoing the
        /// yellow search highlight.
        /// </summary>
        private static void ClearNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode tn in nodes)
            {
                tn.BackColor = Color.White;
                ClearNodes(tn.Nodes);
            }
        }

        /// <summary>
        /// Null-conditional, so it does nothing while the grid has no data table; removing the
        /// columns as well lets the next fill define a different column set.
        /// </summary>
        private void ClearDataGrid()
        {
            dataGridView.DataTable?.Rows.Clear();
            dataGridView.DataTable?.Columns.Clear();
        }

        /// <summary>
        /// Removes what the trimmed entry fields describe and reports whether anything was removed.
        /// An unknown entity gives false, and an empty set with an empty property removes the whole
        /// entity. For the set AlternativeEntityNames it removes the named alternative, or without
        /// a property clears the list (false when it is already empty). A set without a property
        /// removes that set; otherwise the property leaves the attribute map (empty set) or the
        /// named set. Example: IfcWall with an empty set and property Name removes Name from the
        /// IfcWall attribute map.
        /// </summary>
        private bool RemoveEntryFromMap()
        {
            var entity = textBoxEntity.Text.Trim();
            var propertySet = textBoxPropertySet.Text.Trim();
            var property = textBoxProperty.Text.Trim();
            if (!Map.TryGetValue(entity, out var val)) return false;
            if (propertySet.Length == 0 && property.Length == 0) return Map.Remove(entity);
            if (propertySet == "AlternativeEntityNames")
            {
                if (property.Length != 0) return val.AlternativeEntityNames.Remove(property);
                if (val.AlternativeEntityNames.Count == 0) return false;
                val.AlternativeEntityNames.Clear();
                return true;
            }
            if (propertySet.Length != 0 && property.Length == 0) return val.PropertyMaps.Remove(propertySet);
            // Starts as the attribute map, used when no set is given; TryGetValue swaps in the
            // named set or fails.
            PropertyMappings? mappings = val.AttributeMap;
            if (propertySet.Length != 0 && !val.PropertyMaps.TryGetValue(propertySet, out mappings)) return false;
            if (!mappings.Contains(property)) return false;
            mappings.Remove(property);
            // UpdateIndex follows every change to a PropertyMappings, here and in AddEntryToMap.
            mappings.UpdateIndex();
            return true;
        }

        /// <summary>
        /// Collects node texts from the given node up to, but not including, the root, then
        /// reverses them so the list runs from the entity down. For Width under Pset_A under
        /// IfcWall under Map the result is IfcWall, Pset_A, Width.
        /// </summary>
        private static List<string> GetParentsList(TreeNode node)
        {
            var parents = new List<string>();
            for (var curr = node; curr.Parent != null; curr = curr.Parent)
            {
                parents.Add(curr.Text);
            }
            parents.Reverse();
            return parents;
        }

        /// <summary>
        /// Sets the selection with _selectedNodeChanged raised, so the AfterSelect handler fired by
        /// the assignment leaves the grid and fields alone; it then scrolls to the node and focuses
        /// the tree.
        /// </summary>
        private void ShowNode(TreeNode node)
        {
            _selectedNodeChanged = true;
            treeView.SelectedNode = node;
            if (treeView.SelectedNode == null) return;
            treeView.SelectedNode.EnsureVisible();
            treeView.Focus();
            _selectedNodeChanged = false;
        }

        /// <summary>
        /// Scans all children without stopping, so with duplicate texts the last matching child is
        /// returned; null when none matches.
        /// </summary>
        private static TreeNode? SearchSubNodes(TreeNode parent, string searchText)
        {
            TreeNode? subNode = null;
            foreach (TreeNode child in parent.Nodes)
            {
                if (child.Text.Equals(searchText)) subNode = child;
            }
            return subNode;
        }

        /// <summary>
        /// Follows a node's path texts down from the root of the current tree. A name not found at
        /// a level is skipped and the search continues from the deepest node found so far, so the
        /// closest existing ancestor gets selected.
        /// </summary>
        private void FindSelectedNode(TreeNode node)
        {
            if (node == null) return;
            var parents = GetParentsList(node);
            var parent = treeView.Nodes[0];
            foreach (var pName in parents)
            {
                if (SearchSubNodes(parent, pName) is { } subNode) parent = subNode;
            }
            if (parent != null) ShowNode(parent);
        }

        /// <summary>
        /// Rebuilds the tree from UpdatedMap and reselects _selectedNode by its path; unlike
        /// SetTreeView, it does not reread the map from the rule file.
        /// </summary>
        private void UpdateTreeView()
        {
            treeView.Nodes.Clear();
            treeView.Nodes.Add(new TreeNode("Map"));
            var mainNode = treeView.Nodes[0]; // Map Node holds all entries of the .xml
            AddMapToTreeView(mainNode, UpdatedMap);
            treeView.ExpandAll();
            FindSelectedNode(_selectedNode);
        }

        /// <summary>
        /// Rereads Map from the rule file, points UpdatedMap at the same dictionary and rebuilds
        /// the whole tree; called on load, after each successful add or remove and when the
        /// target-name display is toggled.
        /// </summary>
        private void SetTreeView()
        {
            if (_ruleFile == null) return;
            var oldsel = treeView.TopNode;
            Map = _ruleFile.Map;
            UpdatedMap = Map;
            treeView.Nodes.Clear();
            treeView.Nodes.Add(new TreeNode("Map") { Name = "Map" });
            var mainNode = treeView.Nodes[0]; // Map Node holds all entries of the .xml
            AddMapToTreeView(mainNode, Map);
            treeView.Sorted = false;
            treeView.ExpandAll();
            // The old top node is looked up by its Name in the new tree; nodes made by
            // AddMapToTreeView have text only, so when the old top node has no name the view
            // returns to the root.
            treeView.TopNode = !string.IsNullOrEmpty(oldsel?.Name) ? treeView.Nodes.Find(oldsel.Name, true).FirstOrDefault() : treeView.Nodes[0];
        }

        /// <summary>
        /// Appends one node per entity under mainNode, each with Attributes, AlternativeEntityNames
        /// and then one node per property set, in that order. entityIndex and childIndex address
        /// the node just added, which holds only while mainNode and each new entity node start
        /// without children, as both callers ensure. With target names shown, entity texts read
        /// key|--&gt;&gt;|category.
        /// </summary>
        private void AddMapToTreeView(TreeNode mainNode, Dictionary<string, EntityMapping> dataMap)
        {
            var entityIndex = 0;
            foreach (var entityPair in dataMap)
            {
                // entities
                mainNode.Nodes.Add(checkBoxDisplayTargetNames.Checked ? new TreeNode($"{entityPair.Key}|-->>|{entityPair.Value.Category}") : new TreeNode(entityPair.Key));
                var entityNode = mainNode.Nodes[entityIndex];
                var childIndex = 0;
                // attributes
                entityNode.Nodes.Add("Attributes");
                var tn = entityNode.Nodes[childIndex];
                if (entityPair.Value.AttributeMap.Any()) //  has child nodes
                {
                    AddPropertyMappingToTreeView(entityPair.Value.AttributeMap, tn);
                }
                childIndex++;
                // Alternative EntityNames
                entityNode.Nodes.Add("AlternativeEntityNames");
                tn = entityNode.Nodes[childIndex];
                if (entityPair.Value.AlternativeEntityNames.Count != 0) //  has child nodes
                {
                    AddAlternativeEntityNames(entityPair.Value.AlternativeEntityNames, tn);
                }
                childIndex++;
                // propertysets
                if (entityPair.Value.PropertyMaps.Count != 0) // has child nodes
                {
                    foreach (var propertySetPair in entityPair.Value.PropertyMaps)
                    {
                        entityNode.Nodes.Add($"{propertySetPair.Key}");
                        tn = entityNode.Nodes[childIndex];
                        AddPropertyMappingToTreeView(propertySetPair.Value, tn);
                        childIndex++;
                    }
                }
                entityIndex++;
            }
        }

        /// <summary>
        /// Adds one child per mapping in sort-id order, with either the IFC property name alone or
        /// name|--&gt;&gt;|target as text; ClearFromSeparator and ShowChildNodesOnGrid strip the
        /// suffix again.
        /// </summary>
        private void AddPropertyMappingToTreeView(PropertyMappings map, TreeNode treeNode)
        {
            foreach (var element in map.GetListBySortId())
            {
                if (checkBoxDisplayTargetNames.Checked)
                    treeNode.Nodes.Add(new TreeNode($"{element.PropertyName}|-->>|{element.PropertyTargetName}"));
                else treeNode.Nodes.Add(new TreeNode(element.PropertyName));
            }
        }

        /// <summary>
        /// Alternative names become leaf nodes as given, never with a target suffix.
        /// </summary>
        private static void AddAlternativeEntityNames(List<string> alternativeEntityNames, TreeNode treeNode)
        {
            foreach (var item in alternativeEntityNames)
            {
                {
                    treeNode.Nodes.Add(new TreeNode(item));
                }
            }
        }

        /// <summary>
        /// Finds the mapping behind a property leaf: GetParentNode yields its entity node and set
        /// path, and the entity key is looked up in UpdatedMap. Under Attributes it reads the
        /// attribute map, under AlternativeEntityNames there is none, otherwise it reads the named
        /// set. It needs a node below a set node, since parentList[0] must exist; AfterSelect only
        /// calls it for such leaves.
        /// </summary>
        private PropertyMapping? GetSelectedNodeAsPropertyMapping(TreeNode selectedNode, string nodeText)
        {
            PropertyMapping? propertyMapping = null;
            var tnp = GetParentNode(selectedNode);
            var parentNode = tnp.Item1;
            var parentList = tnp.Item2;
            if (parentNode != null)
            {
                var pp = parentNode.Parent;
                if (pp != null && pp.Text == "Map")
                {
                    foreach (var entityPair in UpdatedMap)
                    {
                        if (entityPair.Key.Equals(ClearFromSeparator(parentNode.Text)))
                        {
                            if (parentList[0] == "Attributes")
                            {
                                // Any exception from this lookup or the one below is swallowed,
                                // leaving the result null.
                                try { propertyMapping = entityPair.Value.AttributeMap[nodeText]; }
                                catch { /* ignored */ }
                                continue;
                            }

                            if (parentList[0] == "AlternativeEntityNames") continue;

                            try { propertyMapping = entityPair.Value.PropertyMaps[parentList[0]][nodeText]; }
                            catch { /* ignored */ }
                        }
                    }
                }
            }
            return propertyMapping;
        }

        /// <summary>
        /// Walks up from the node's parent until reaching the node whose parent is the root Map,
        /// collecting the stripped texts passed on the way, root side first. For Width under Pset_A
        /// under IfcWall this returns IfcWall with the list Pset_A; a level-2 node returns its
        /// entity with an empty list.
        /// </summary>
        private static Tuple<TreeNode, List<string>> GetParentNode(TreeNode selectedNode)
        {
            var parentNode = selectedNode.Parent;
            var parentList = new List<string>();
            while (parentNode != null && parentNode.Parent != null && !parentNode.Parent.Text.Equals("Map"))
            {
                parentList.Add(ClearFromSeparator(parentNode.Text));
                parentNode = parentNode.Parent;
            }
            parentList.Reverse();
            return new Tuple<TreeNode, List<string>>(parentNode, parentList);
        }

        /// <summary>
        /// Out-of-range indices, including negatives from the navigation methods, do nothing.
        /// Unlike ShowNode it leaves _selectedNodeChanged false, so the selection refreshes the
        /// grid and entry fields.
        /// </summary>
        private void FocusOnMatchedNodeByIndex(int i)
        {
            if (i >= _matchedNodes.Count || i < 0) return;
            treeView.SelectedNode = _matchedNodes[i];
            treeView.SelectedNode.EnsureVisible();
            treeView.Focus();
        }

        /// <summary>
        /// Depth-first, case-insensitive substring match over node texts, including any target
        /// suffix; every hit is highlighted and appended, so the list follows tree order.
        /// </summary>
        private void SearchRecursive(TreeNodeCollection nodes, string searchText)
        {
            foreach (TreeNode node in nodes)
            {
                // for search use
                if (node.Text.Contains(searchText, StringComparison.OrdinalIgnoreCase))
                {
                    _matchedNodes.Add(node);
                    node.BackColor = Color.Yellow;
                    _matched++;
                    _searched = true;
                }
                SearchRecursive(node.Nodes, searchText);
            }
        }

        /// <summary>
        /// Steps to the previous match, wrapping from first to last. If the selection is not a
        /// match, FindIndex returns -1, the index becomes -2 and nothing moves. With three matches,
        /// match 0 goes to 2 and match 2 goes to 1.
        /// </summary>
        private void FindPreviousMatchedTreeNode()
        {
            var indexOfMatchedNode = _matchedNodes.FindIndex(0, _matchedNodes.Count, element => element == treeView.SelectedNode);
            if (indexOfMatchedNode == 0) indexOfMatchedNode = _matchedNodes.Count - 1;
            else indexOfMatchedNode--;
            FocusOnMatchedNodeByIndex(indexOfMatchedNode); // set the search window to left (one less) each time left button is pressed 
        }

        /// <summary>
        /// Steps to the next match, wrapping from last to first. If the selection is not a match,
        /// -1 becomes 0 and the first match is shown. With no matches, Count - 1 is -1, the index
        /// becomes 0 and FocusOnMatchedNodeByIndex ignores it.
        /// </summary>
        private void FindNextMatchedTreeNode()
        {
            var indexOfMatchedNode = _matchedNodes.FindIndex(0, _matchedNodes.Count, element => element == treeView.SelectedNode);
            if (indexOfMatchedNode == _matchedNodes.Count - 1) indexOfMatchedNode = 0;
            else indexOfMatchedNode++;
            FocusOnMatchedNodeByIndex(indexOfMatchedNode); // set the search window to right (one more) each time right button is pressed 
        }

        /// <summary>
        /// Runs a fresh search over the current tree and selects the first hit. Earlier highlights
        /// are not cleared here; textBox1_TextChanged clears them when the search text changes. An
        /// empty text matches every node, since any string contains the empty string, and the Enter
        /// key reaches this without the check buttonSearch_Click makes.
        /// </summary>
        private void StartSearchEvent()
        {
            _matched = 0;
            _matchedNodes = new List<TreeNode>();
            SearchRecursive(treeView.Nodes, textBoxSearch.Text);
            if (_matched > 0)
            {
                FocusOnMatchedNodeByIndex(0);
            }

            buttonLeft.Visible = true;
            buttonRight.Visible = true;
            labelMatchResults.Text = string.Format(Resources.FormAvaRulDefinition_XXSearchMatchingResults, _matched);
            labelMatchResults.Visible = true;
            treeView.ExpandAll();
        }

        /// <summary>
        /// Shows the mapping of one property leaf as a single row with its target name and factor.
        /// </summary>
        private void SetGridProperty(PropertyMapping resMapping)
        {
            ClearDataGrid();
            dataGridView.InitDataColumns("TargetName", nameof(PropertyMapping.Factor).AsDecimal());
            //  columns 
            dataGridView.SetColumn("TargetName", "Target", AvaDataType.String, 120, true, true, true, false);
            dataGridView.SetColumn(nameof(PropertyMapping.Factor), "Faktor", AvaDataType.Decimal, 90, false, true, true, false);

            // Cells are set by position: 0 is TargetName and 1 is Factor, in InitDataColumns
            // order.
            var dr = dataGridView.DataTable.NewRow();
            dr[0] = resMapping.PropertyTargetName;
            dr[1] = resMapping.Factor;

            dataGridView.DataTable.Rows.Add(dr);
        }

        /// <summary>
        /// Lists the current node's children in one Name column, with the suffix cut off when
        /// target names are shown. The header joins the node text with its parent's, e.g.
        /// IfcWall|Map for an entity or Pset_A|IfcWall for a set; the root alone shows Map.
        /// </summary>
        private void ShowChildNodesOnGrid()
        {
            ClearDataGrid();
            dataGridView.InitDataColumns("Name");
            dataGridView.SetColumn("Name", "Name", AvaDataType.String, 120, true, false, true, false);
            var pp = _currentSelectedNode.Parent;
            if (pp is { Text: "Map" })
            {
                dataGridView.SetColumnHeaderText("Name", _currentSelectedNode.Text + "|" + _currentSelectedNode.Parent.Text);
            }

            else if (_currentSelectedNode.Parent != null && _currentSelectedNode.Text.Equals("Attributes"))
            {
                dataGridView.SetColumnHeaderText("Name", "Attributes|" + _currentSelectedNode.Parent.Text);
            }
            else if (_currentSelectedNode.Parent != null && !_currentSelectedNode.Text.Equals("Map"))
            {
                dataGridView.SetColumnHeaderText("Name", _currentSelectedNode.Text + "|" + _currentSelectedNode.Parent.Text);
            }
            else
            {
                dataGridView.SetColumnHeaderText("Name", _currentSelectedNode.Text);
            }

            foreach (TreeNode item in _currentSelectedNode.Nodes)
            {
                var dr = dataGridView.DataTable.NewRow();
                // Splitting at the first '|' keeps the IFC name from name|-->>|target.
                dr[0] = checkBoxDisplayTargetNames.Checked ? item.Text.Split('|')[0] : item.Text;
                dataGridView.DataTable.Rows.Add(dr);
            }
        }


        /// <summary>
        /// Handles every tree selection except those made inside ShowNode. Leaves whose
        /// great-grandparent text begins with Map are property leaves and show their mapping; all
        /// other nodes list their children. Both paths then prefill the entry fields.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!_updated)
            {
                _updated = true;
                _selectedNode = e.Node;
                UpdateTreeView();
            }

            if (!_selectedNodeChanged)
            {
                _currentSelectedNode = e.Node;
                var selectedText = ClearFromSeparator(_currentSelectedNode.Text);
                ClearDataGrid();
                var pp = _currentSelectedNode.Parent;
                // For a leaf like Width under Pset_A under IfcWall, pp.Parent.Parent is the root
                // Map.
                if (pp is { Parent.Parent: not null } && _currentSelectedNode.Parent.Parent.Parent.Text.StartsWith("Map"))
                {
                    var resMapping = GetSelectedNodeAsPropertyMapping(_currentSelectedNode, selectedText);
                    // With no mapping found, e.g. under AlternativeEntityNames, the grid stays
                    // empty after ClearDataGrid.
                    if (resMapping != null) SetGridProperty(resMapping);
                }
                else ShowChildNodesOnGrid();
                PrefillEntryFields();
            }
        }

        /// <summary>
        /// Rebuilds the tree with or without target suffixes and resets the search UI; clearing the
        /// search text fires textBox1_TextChanged before the rebuild.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            ClearDataGrid();
            textBoxSearch.Text = "";
            _matched = 0;
            labelMatchResults.Visible = false;
            buttonLeft.Visible = false;
            buttonRight.Visible = false;
            SetTreeView(); // soley for visualization, it does not add to map
        }

        /// <summary>
        /// After a search, any edit of the search text removes the highlights and hides the count
        /// and arrows until the next search.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (_searched)
            {
                ClearNodes(treeView.Nodes);
                _searched = false;
                _matched = 0;
                labelMatchResults.Visible = false;
                buttonLeft.Visible = false;
                buttonRight.Visible = false;
            }
        }

        /// <summary>
        /// Also set as the form's CancelButton, so Escape ends the dialog the same way.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Closes with OK; nothing is written here.
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonLeft_Click(object sender, EventArgs e)
        {
            FindPreviousMatchedTreeNode();
        }

        private void treeView1_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Parent == null && e.Node.Text.Equals("Map"))
            {
                e.Cancel = true; // Map is the base and must not be collapsed
            }
        }


        /// <summary>
        /// The tree is rebuilt only when the entry was accepted.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (AddEntryToMap()) SetTreeView();
        }

        /// <summary>
        /// Validates the entry fields and stores one mapping. Entity, property, a category other
        /// than None and a selected target are required, and AlternativeEntityNames is refused as a
        /// set name. A missing entity is created with the chosen category, while an existing one
        /// with another category is refused. Without a set the mapping goes to the attribute map,
        /// otherwise into the named set, created on demand; each failure shows an error and returns
        /// false.
        /// </summary>
        private bool AddEntryToMap()
        {
            var entity = textBoxEntity.Text.Trim();
            var property = textBoxProperty.Text.Trim();
            var propertySet = textBoxPropertySet.Text.Trim();
            var category = comboBoxElementCategoryTarget.Value;
            var factor = textBoxFactor.DecimalValue;
            // The is-not pattern both rejects a missing selection and binds selectedProperty for
            // the code below.
            if (string.IsNullOrEmpty(property) || string.IsNullOrEmpty(entity) || category == ElementCategory.None
                || comboBoxTargetProperty.SelectedItem is not AvaElementProperty selectedProperty)
            {
                FormUtils.ShowMessageBoxError(GetFormString("InvalidAdd"));
                return false;
            }
            if (propertySet == "AlternativeEntityNames")
            {
                FormUtils.ShowMessageBoxError(GetFormString("InvalidAlternativeAdd"));
                return false;
            }
            // An entity added here already has the chosen category, so the conflict check below
            // only fires for existing entities.
            if (!Map.ContainsKey(entity)) Map.Add(entity, new EntityMapping { Category = category });
            var entityMapping = Map[entity];
            if (entityMapping.Category != category)
            {
                FormUtils.ShowMessageBoxError(string.Format(GetFormString("CategoryConflict"), entityMapping.Category));
                return false;
            }
            if (string.IsNullOrEmpty(propertySet))
            {
                // Attribut Attribute
                var propertyMapping = new PropertyMapping("", property)
                {
                    PropertyTargetName = selectedProperty.Name,
                    Factor = factor
                };
                entityMapping.AttributeMap[propertyMapping.Index] = propertyMapping; // Put it replaces any existing key
                entityMapping.AttributeMap.UpdateIndex();
            }
            else
            {
                // Property Set
                var propertyMapping = new PropertyMapping(propertySet, property)
                {
                    PropertyTargetName = selectedProperty.Name,
                    Factor = factor
                };
                if (!entityMapping.PropertyMaps.ContainsKey(propertySet)) entityMapping.PropertyMaps.Add(propertySet, new PropertyMappings(entity, propertySet));
                entityMapping.PropertyMaps[propertySet][propertyMapping.Index] = propertyMapping; // Put it replaces any existing key
                entityMapping.PropertyMaps[propertySet].UpdateIndex();
            }
            return true;
        }

        /// <summary>
        /// Refills the target list with the content type's properties for the category, in sort-id
        /// order; the items are AvaElementProperty objects, which AddEntryToMap and
        /// PrefillEntryFields rely on.
        /// </summary>
        private void SetComboBoxTargetProperty(ElementCategory ec)
        {
            comboBoxTargetProperty.Items.Clear();
            var element = IfcContent.GetIfcContentConstructor(ec);
            foreach (var property in element.Properties.GetListBySortId())
            {
                comboBoxTargetProperty.Items.Add(property);
            }
        }

        /// <summary>
        /// FindString picks the first item whose text starts with the given text, ignoring case;
        /// without a hit the selection stays unchanged.
        /// </summary>
        private void FindComboBoxTargetProperty(string property)
        {
            var idx = comboBoxTargetProperty.FindString(property);
            if (idx != -1) comboBoxTargetProperty.SelectedIndex = idx;
        }

        /// <summary>
        /// On failure the map is unchanged and a warning is shown; on success the tree is rebuilt.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (!RemoveEntryFromMap())
            {
                FormUtils.ShowMessageBoxWarning(GetFormString("InvalidRemove"));
                return;
            }

            SetTreeView();
        }

        /// <summary>
        /// Delete is handled at form level before the focused control sees it, so it triggers
        /// removal from any control, text boxes included, and deletes no character there.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Delete))
            {
                buttonRemove.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void buttonRight_Click(object sender, EventArgs e)
        {
            FindNextMatchedTreeNode();
        }

        private void textBoxSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) StartSearchEvent();
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            if (textBoxSearch.Text != "")
                StartSearchEvent();
        }

        /// <summary>
        /// Kind of tree node the selection stands for, as returned by GetSelectedTreeItem.
        /// </summary>
        public enum ItemType
        {
            None, Entity, PropertySet, Attribute, Property, AlternativeEntityName
        }

        /// <summary>
        /// Turns the selected node into entity, set and property names by tree level: level 1 is an
        /// entity, level 2 a set node and level 3 a leaf under one. Attributes leaves return an
        /// empty set, while the Attributes node itself yields None with everything empty.
        /// AlternativeEntityNames gives AlternativeEntityName at either level. Example:
        /// Width|--&gt;&gt;|Target under Pset_A under IfcWall gives Property with IfcWall, Pset_A
        /// and Width.
        /// </summary>
        private ItemType GetSelectedTreeItem(out string entity, out string propertySet, out string property)
        {
            var node = treeView.SelectedNode;
            entity = "";
            propertySet = "";
            property = "";
            if (node == null || node.Level == 0) return ItemType.None;
            if (node.Level == 1)
            {
                entity = ClearFromSeparator(node.Text);
                return ItemType.Entity;
            }
            var propNode = node.Level == 2 ? node : node.Parent;
            entity = ClearFromSeparator(propNode.Parent.Text);
            // Set node texts never carry the target suffix, so no stripping is needed.
            propertySet = propNode.Text;
            property = node.Level == 3 ? ClearFromSeparator(node.Text) : "";
            if (propertySet == "AlternativeEntityNames") return ItemType.AlternativeEntityName;
            if (propertySet == "Attributes")
            {
                propertySet = "";
                if (node.Level == 2) entity = ""; // Attributes node is on behalf of property
                return node.Level != 3 ? ItemType.None : ItemType.Attribute;
            }
            return node.Level == 3 ? ItemType.Property : ItemType.PropertySet;
        }
        
        /// <summary>
        /// Returns the text before the first |--&gt;&gt;| separator, or the whole text without one;
        /// IfcWall|--&gt;&gt;|X gives IfcWall.
        /// </summary>
        private static string ClearFromSeparator(string treeNodeText)
        {
            return treeNodeText.Split(["|-->>|"], StringSplitOptions.RemoveEmptyEntries)[0];
        }

        private void buttonAdapt_Click(object sender, EventArgs e) => PrefillEntryFields();

        /// <summary>
        /// Copies the selection into the entry fields and resets target and factor, then loads a
        /// known entity's category and target list, and a leaf's factor and target. Add and Remove
        /// read these fields, so selecting an entity, set, alternative-name or property node and
        /// pressing Remove removes that entry.
        /// </summary>
        private void PrefillEntryFields()
        {
            var type = GetSelectedTreeItem(out var entity, out var propertySet, out var property);
            textBoxEntity.Text = entity;
            textBoxPropertySet.Text = propertySet;
            textBoxProperty.Text = property;

            comboBoxTargetProperty.SelectedIndex = -1;
            textBoxFactor.DecimalValue = 1;
            if (!Map.TryGetValue(entity, out var map)) return;

            comboBoxElementCategoryTarget.Value = map.Category;
            // The list is refilled for the entity's category so the stored target can be looked up
            // in it below.
            SetComboBoxTargetProperty(map.Category);
            // Only attribute and property leaves have a single mapping, read by property name from
            // the attribute map or the named set.
            var mapping = type switch
            {
                ItemType.Attribute => map.AttributeMap[property],
                ItemType.Property => map.PropertyMaps[propertySet][property],
                _ => null
            };
            if (mapping == null) return;
            textBoxFactor.DecimalValue = mapping.Factor;

            var targetProperty = comboBoxTargetProperty.Items.Cast<AvaElementProperty>().FirstOrDefault(item => item.Name == mapping.PropertyTargetName);
            // A stored target not offered for the category is added as an extra item built from
            // its name and category, so it can still be shown selected.
            if (targetProperty == null)
            {
                targetProperty = new AvaElementProperty(0, mapping.PropertyTargetName, "", map.Category);
                comboBoxTargetProperty.Items.Add(targetProperty);
            }
            comboBoxTargetProperty.SelectedItem = targetProperty;
        }

        /// <summary>
        /// Reads a named string from this form's resources, creating a new resource manager on each
        /// call.
        /// </summary>
        private static string GetFormString(string name)
        {
            return new ComponentResourceManager(typeof(FormAvaRulDefinition)).GetString(name);
        }
    }
}
