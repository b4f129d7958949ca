/*
 * Keeps a tree of quantity elements built from every IFC file in the element manager and lets
 * callers load, unload, check and export them. Loading or unloading changes the manager's
 * collections, and ReloadIfcContent then builds a fresh MassenberechnungContent from all loaded
 * files. FillTree turns that content into nodes, hides ids the optional filter rejects, and keeps
 * to one category when one is set. Check marks survive each rebuild because they are read by
 * element id before the nodes are cleared. The _checking flag is shared by the check handler and
 * ForAllNodes, so bulk changes made in code do not cascade between parents and children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.Logics.Ifc;
using LanbeVio.UiControls;
using AVALibrary.LbUi;

namespace AVALibrary.Ifc
{
    /// <summary>
    /// Tree of the elements of the loaded IFC files (written from its callers in 003 and 014).
    /// Top level: one node per quantity element ("Kategorie|Referenz"); an element with several
    /// parts has one child per IFC content. Leaf nodes carry the content key in Name and the element
    /// index in Tag, as MassenberechnungContent reads them.
    /// </summary>
    public class IfcContentBrowser : AvaUserControl
    {
        private readonly AvaTreeViewMassenberechnung _tree;
        /// <summary>
        /// Replaced on every reload; HookContent must run again for each new instance so
        /// UnitedIfcContentUpdated keeps firing.
        /// </summary>
        private MassenberechnungContent _content = new MassenberechnungContent();
        private DataControl _dc;
        private LbSelector _lbSelector;
        private ElementParamFilterControl _filter;
        /// <summary>
        /// Elements used to mark known ids; when null, the project's element collection is used
        /// instead.
        /// </summary>
        private ElementCollection _elements;
        /// <summary>
        /// Null means no category restriction.
        /// </summary>
        private ElementCategory _onlyCategory;
        private CadLinkStatusControl _cadLinkStatus;
        /// <summary>
        /// Index keys of the files the current content was built from; SetForm compares them with
        /// the manager's keys to decide whether to rebuild.
        /// </summary>
        private List<string> _contentFiles = new List<string>();

        public event EventHandler SelectedElementChanged;
        public event EventHandler<EventArgsTyped<UnitedIfcContent>> UnitedIfcContentUpdated;

        public IfcContentBrowser()
        {
            _tree = new AvaTreeViewMassenberechnung
            {
                Dock = DockStyle.Fill,
                CheckBoxes = true,
                HideSelection = false,
                Name = "treeViewIfc"
            };
            _tree.AfterSelect += (s, e) => SelectedElementChanged?.Invoke(this, EventArgs.Empty);
            _tree.AfterCheck += TreeOnAfterCheck;
            Controls.Add(_tree);
            // Attaches the forwarder to the initial content instance.
            HookContent();
        }

        /// <summary>Name of the file loaded last (shown bold in LoadedIfcFilesControl).</summary>
        public string ActiveIfcFile { get; private set; }

        public Leistungsbuch SelectedLeistungsbuch => _lbSelector?.Value;

        /// <summary>
        /// The name proposed for an element made from the selected node: its element's reference,
        /// as CreateAllSelectedElements names the elements it makes. The node's text puts the
        /// category before it ("Decke: Bodenplatte"), whose colon no element name may hold.
        /// </summary>
        public string SelectedNodeText => GetCurrentIfcMassenberechnungElement(out _)?.Reference ?? "";

        public void InitControl(DataControl dc, object unused = null)
        {
            _dc = dc;
        }

        public void InitLbSelector(LbSelector lbSelector)
        {
            _lbSelector = lbSelector;
        }

        public void InitElementFilter(ElementParamFilterControl filter, ElementCollection elements = null,
            IfcFileProcessedCompareResultCollection compareResults = null)
        {
            _filter = filter;
            _elements = elements;
            if (_filter != null) _filter.FilterUpdated += (s, e) => FillTree();
        }

        public void InitElementFilterOnlyCategory(TextBox textBoxCategory, ElementCategory category)
        {
            // ElementCategory.All counts as null, so FillTree then shows every category.
            _onlyCategory = category == null || category == ElementCategory.All ? null : category;
            if (textBoxCategory != null) textBoxCategory.Text = category?.ToString() ?? "";
        }

        public CadLinkStatusControl EnsureCadLinkStatus()
        {
            // Created on the first call and returned again on later calls.
            return _cadLinkStatus ??= new CadLinkStatusControl();
        }

        /// <summary>Loads one IFC file into the element manager and the tree.</summary>
        public async Task<(IfcFile, IfcImportProtocol)> LoadFileAsync(DataControl dc, LvProjectData project,
            IfcFileImportParams importParams, AvaError ae)
        {
            // Keeps a DataControl set earlier and only fills one in when none is known yet.
            _dc ??= dc;
            var name = System.IO.Path.GetFileName(importParams.FilePath);
            // An already loaded file name is not read again unless the parameters force a reload
            // or allow the same file twice. The stored file is then returned with no protocol and
            // becomes the active file.
            if (dc.Em.IfcFilesLoaded.Contains(name) && !importParams.ForceReload && !importParams.AllowLoadSameFile)
            {
                ActiveIfcFile = name;
                return (dc.Em.IfcFilesLoaded[name], null);
            }

            var file = new IfcFile();
            IfcImportProtocol protocol = null;
            // Parsing runs on a thread pool thread; protocol is assigned inside the lambda and is
            // read only after the await completes.
            await Task.Run(() => file.LoadFile(dc, importParams, out protocol, ae));
            // Nothing is stored when the file brought no content and errors were recorded; an
            // empty file without errors is still added.
            if (file.FileContent.Count == 0 && !ae.IsSuccessful(true)) return (null, protocol);

            // Removing the key first makes a reload replace the stored file instead of adding a
            // second entry.
            dc.Em.IfcFilesLoaded.Remove(file.Index);
            dc.Em.IfcFilesLoaded.Add(file);
            // An existing processed entry is kept, so what it holds from an earlier load of this
            // file is not replaced.
            if (!dc.Em.IfcFileProcessedCol.Contains(file.Index))
                dc.Em.IfcFileProcessedCol.Add(new IfcFileProcessed(file.FileInfo));
            ActiveIfcFile = file.Index;
            // Rebuilds from all loaded files, not only this one.
            ReloadIfcContent(ae);
            return (file, protocol);
        }

        public void UnLoadFile(string filePath, AvaError ae)
        {
            // Without a DataControl there is no manager to remove from, so the call does nothing.
            if (_dc == null) return;
            var name = System.IO.Path.GetFileName(filePath);
            _dc.Em.IfcFilesLoaded.Remove(name);
            _dc.Em.IfcFileProcessedCol.Remove(name);
            // When the active file is removed, the last remaining key becomes active, or null once
            // no file is left.
            if (ActiveIfcFile == name) ActiveIfcFile = _dc.Em.IfcFilesLoaded.GetKeys().LastOrDefault();
            ReloadIfcContent(ae);
        }

        /// <summary>Rebuilds the element content from all files in Dc.Em.IfcFilesLoaded.</summary>
        public void ReloadIfcContent(AvaError ae = null)
        {
            // Callers may omit the error collector; problems then go into a local one that is not
            // reported.
            ae ??= new AvaError("IFC-Inhalt laden");
            _content = new MassenberechnungContent();
            // The new content instance needs its own forwarder to this control's event.
            HookContent();
            _contentFiles = new List<string>();
            if (_dc != null)
            {
                foreach (IfcFile file in _dc.Em.IfcFilesLoaded)
                {
                    _content.AddIfcFile(file, ae);
                    // Recorded for SetForm, which compares this list with the manager's keys.
                    _contentFiles.Add(file.Index);
                }
            }
            FillTree();
        }

        public void SetForm(bool setFormFree = false)
        {
            // SequenceEqual is order sensitive, so any change in the set or order of loaded files
            // triggers a full rebuild; otherwise only the nodes are rebuilt from the existing
            // content.
            if (_dc != null && !_dc.Em.IfcFilesLoaded.GetKeys().SequenceEqual(_contentFiles))
                ReloadIfcContent();
            else
                FillTree();
        }

        public void UpdateDisplay() => FillTree();

        public void UpdateKnownFiles() => FillTree();

        public UnitedIfcContent ReadSelectedTreeContent(AvaError ae)
        {
            // The content reads the tree itself, so nodes must keep the Name and Tag values that
            // ContentNode and FillTree give them.
            return _content.SetContentFromSelection(_tree, null, ae);
        }

        public int CreateAllSelectedElements(LvProjectData project, string primaryDir, AvaError ae)
        {
            // Needs InitControl to have run first, since the element manager comes from _dc.
            return _content.CreateAllSelectedElements(_dc.Em, project, primaryDir, _tree, SelectedLeistungsbuch, false, ae);
        }

        public List<Guid> CheckIds(Guid[] ids, bool replaceSelection)
        {
            return _tree.CheckNodesByIds(ids, replaceSelection);
        }

        public void CheckGuidList(List<Guid> ids)
        {
            // A null or empty list leaves the current checks alone; otherwise the ids replace the
            // current selection.
            if (ids != null && ids.Count > 0) _tree.CheckNodesByIds(ids, true);
        }

        /// <summary>
        /// Every node, parent and child, is set directly, so the suppressed cascade is not needed.
        /// </summary>
        public void CheckAllElements() => ForAllNodes(n => n.Checked = true);

        public void UnCheckAllElements(bool collapse = false)
        {
            ForAllNodes(n => n.Checked = false);
            if (collapse) _tree.CollapseAll();
        }

        public void InvertCheckedElements()
        {
            // Only top-level nodes are toggled, and each change runs the AfterCheck handler, which
            // gives that node's children the same state. Example: a group with two of three parts
            // checked is unchecked, flips to checked, and all three parts become checked.
            foreach (TreeNode n in _tree.Nodes) n.Checked = !n.Checked;
        }

        /// <summary>Checks the elements already used by an element of the project.</summary>
        public void CheckKnownElements()
        {
            var used = KnownIds();
            // A node is checked when its own Name is a used id or, for a group, when any child's
            // Name is one; && binds tighter than ||, so the child test applies only to nodes with
            // children.
            ForAllNodes(n => n.Checked = Guid.TryParse(n.Name, out var g) && used.Contains(g)
                                         || n.Nodes.Count > 0 && n.Nodes.Cast<TreeNode>().Any(c => Guid.TryParse(c.Name, out var cg) && used.Contains(cg)));
        }

        public MassenberechnungElement GetCurrentIfcMassenberechnungElement(out Guid elementId, AvaError ae = null)
        {
            // Stays empty when the node's Name is not a Guid.
            elementId = Guid.Empty;
            var node = _tree.SelectedNode;
            if (node == null) return null;
            if (Guid.TryParse(node.Name, out var g)) elementId = g;
            // Every node built by FillTree carries the element index in Tag, so a group node and
            // any of its parts lead to the same element.
            var key = node.Tag as string ?? node.Name;
            return key != null && _content.FileContent.Contains(key) ? _content.FileContent[key] : null;
        }

        /// <summary>Name/value pairs of the IFC project entry with the given id.</summary>
        public Dictionary<string, string> GetProjectProperties(Guid projectId)
        {
            var result = new Dictionary<string, string>();
            if (_dc == null) return result;
            foreach (IfcFile file in _dc.Em.IfcFilesLoaded)
            {
                // Only the first file holding an entry with this id is used; the break below ends
                // the search there.
                var project = file.FileContent.FirstOrDefault(c => c.ElementId == projectId);
                if (project == null) continue;
                // A later property with the same name overwrites an earlier one.
                foreach (AvaElementProperty p in project.Properties)
                    result[p.Name] = p.Value;
                break;
            }
            return result;
        }

        public void ExportExcel(bool onlyChecked)
        {
            using var sfd = new SaveFileDialog { Filter = "Excel-Datei (*.xlsx)|*.xlsx", FileName = "IFC-Elemente.xlsx" };
            if (sfd.ShowDialog(FindForm()) != DialogResult.OK) return;
            var ae = new AvaError("IFC-Elemente nach Excel exportieren");
            var lines = new IfcExcelLineCollection();
            // Null exports every content; otherwise a part counts when its own node is checked,
            // even if its group is not.
            var chosen = onlyChecked ? CheckedIds() : null;
            foreach (MassenberechnungElement el in _content.FileContent)
            foreach (IfcContent c in el.Content)
            {
                if (chosen != null && !chosen.Contains(c.ElementId)) continue;
                var props = new IfcElementPropertyCollection(c.Properties);
                var line = new IfcExcelLine(new IfcFileLink(c.Reference, "", c.Category, false),
                    new IfcElementLink(c.ProjectId, c.ElementId, c.IfcEntity, props, ""), props)
                {
                    Name = c.Name
                };
                // A line the collection already contains is written only once.
                if (!lines.Contains(line)) lines.Add(line);
            }
            // Runs synchronously on the UI thread, with no way to cancel.
            new IfcFileExcelExport(_dc, sfd.FileName, lines, ae).Run(CancellationToken.None);
            ae.ShowReportWhenError(_dc, "Fehler beim Excel-Export");
        }

        private void HookContent()
        {
            // Forwards with this control as the sender, so subscribers never see the content
            // instance.
            _content.IfcContentUpdated += (s, e) => UnitedIfcContentUpdated?.Invoke(this, e);
        }

        private void FillTree()
        {
            // Ids the filter rejects; with no filter nothing is hidden.
            var hidden = new HashSet<Guid>();
            if (_filter != null)
            {
                // Each content is gathered once across all elements, because the filter works on
                // one flat collection.
                var all = new IfcContentCollection();
                foreach (MassenberechnungElement el in _content.FileContent)
                foreach (IfcContent c in el.Content)
                    if (!all.Contains(c)) all.Add(c);
                hidden.UnionWith(_filter.GetFilteredIds(all));
            }
            var known = KnownIds();
            // Read before the nodes are cleared; the rebuilt nodes take their check state from
            // these ids.
            var wasChecked = CheckedIds();

            _tree.BeginUpdate();
            try
            {
                _tree.Nodes.Clear();
                foreach (MassenberechnungElement el in _content.FileContent)
                {
                    if (_onlyCategory != null && el.Category != _onlyCategory) continue;
                    // Only parts that pass the filter count; an element with none left gets no
                    // node.
                    var parts = el.Content.Cast<IfcContent>().Where(c => !hidden.Contains(c.ElementId)).ToList();
                    if (parts.Count == 0) continue;
                    TreeNode top;
                    if (parts.Count == 1)
                    {
                        top = ContentNode(el, parts[0], wasChecked);
                        // A single part becomes the top node itself and keeps its content key in
                        // Name, but shows the element text. Example: category Decke and reference
                        // Bodenplatte give "Decke: Bodenplatte".
                        top.Text = el.Category + ": " + el.Reference;
                    }
                    else
                    {
                        // Group nodes use the element index for Name and Tag and show the number
                        // of visible parts, e.g. "Wand: W1 (3)".
                        top = new TreeNode(el.Category + ": " + el.Reference + " (" + parts.Count + ")") { Name = el.Index, Tag = el.Index };
                        foreach (var c in parts) top.Nodes.Add(ContentNode(el, c, wasChecked));
                        // The group counts as checked only when all its visible parts are checked.
                        top.Checked = top.Nodes.Cast<TreeNode>().All(n => n.Checked);
                    }
                    // Italic marks elements with at least one part already used in the project.
                    if (parts.Any(c => known.Contains(c.ElementId))) top.NodeFont = new System.Drawing.Font(_tree.Font, System.Drawing.FontStyle.Italic);
                    _tree.Nodes.Add(top);
                }
            }
            finally
            {
                // EndUpdate runs even when a build step throws, so the tree does not stay frozen.
                _tree.EndUpdate();
            }
        }

        private TreeNode ContentNode(MassenberechnungElement el, IfcContent c, HashSet<Guid> wasChecked)
        {
            // Unnamed contents show their element id.
            var text = string.IsNullOrEmpty(c.Name) ? c.ElementId.ToString() : c.Name;
            return new TreeNode(text) { Name = c.Index, Tag = el.Index, Checked = wasChecked.Contains(c.ElementId) };
        }

        private HashSet<Guid> KnownIds()
        {
            var used = new HashSet<Guid>();
            // Elements passed to InitElementFilter take precedence over the project's; with
            // neither, no id counts as known.
            var elements = _elements ?? _dc?.Project?.ElementCol;
            if (elements == null) return used;
            foreach (Element e in elements)
                if (e.IfcContent != null) used.UnionWith(e.IfcContent.ElementIds);
            return used;
        }

        private HashSet<Guid> CheckedIds()
        {
            var ids = new HashSet<Guid>();
            // Nodes whose Name is not a Guid are skipped.
            ForAllNodes(n => { if (n.Checked && Guid.TryParse(n.Name, out var g)) ids.Add(g); });
            return ids;
        }

        /// <summary>
        /// Set while a check change is being propagated or applied in bulk, so the AfterCheck calls
        /// that those changes raise return at once.
        /// </summary>
        private bool _checking;

        private void TreeOnAfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_checking) return;
            _checking = true;
            try
            {
                // Setting a child raises AfterCheck again; the flag stops that call from walking
                // back up to the parent.
                foreach (TreeNode child in e.Node.Nodes) child.Checked = e.Node.Checked;
                // A parent is checked only when every one of its children is. Example: unchecking
                // one of three parts unchecks the group, and checking the last unchecked part
                // checks it again.
                if (e.Node.Parent != null)
                    e.Node.Parent.Checked = e.Node.Parent.Nodes.Cast<TreeNode>().All(n => n.Checked);
            }
            finally
            {
                _checking = false;
            }
        }

        private void ForAllNodes(Action<TreeNode> action)
        {
            void Walk(TreeNodeCollection nodes)
            {
                // Visits every node depth first, each parent before its children.
                foreach (TreeNode n in nodes)
                {
                    action(n);
                    Walk(n.Nodes);
                }
            }
            // Bulk changes stay exactly as the action sets them; without the flag, the handler
            // would give children their parent's state.
            _checking = true;
            try { Walk(_tree.Nodes); }
            finally { _checking = false; }
        }
    }
}
