/*
 * A WinForms user control that shows the projects of a project index as a two-level tree, with
 * projects as roots and Lv names as children, and lets the user pick, search and archive them.
 * InitializeControl must run first: it stores the DataControl and configuration, then MakeTree
 * builds a LogicProjectIndex on a worker task, fills the tree from its ProjectItems filtered by
 * file type, and fills any linked project and Lv combo boxes. The other Initialize methods attach
 * external search, archive, refresh and combo controls. InitializeArchive reads the configuration,
 * so it must come after InitializeControl. _selectedProject and _selectedLv are shared by the tree
 * handlers, the combos and the search, and each of them writes the current choice there. Callers
 * read ProjectName, LvName and DirectoryPath, and learn of changes through SelectedProjectChanged,
 * NodeDoubleClick and UpdateRecentProjects.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Logics;
using static LanbeVio.Logics.LogicProjectIndex;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AVALibrary.ExchangeUi
{
    /// <summary>
    /// Hosts a TreeView of projects and their Lv names, plus a project-path combo and a refresh
    /// button that InitializeComponent lays out in a table.
    /// </summary>
    public class ProjectTreeBrowser : AvaUserControl
    {
        /// <summary>
        /// Set by InitializeControl; the members that dereference it with ! depend on that call
        /// having happened.
        /// </summary>
        private DataControl? _dc;
        private SystemConfig _config = null!;
        /// <summary>
        /// Set only by InitializeArchive; ArchiveProjectRootFiles uses it as the target root for
        /// project-level files.
        /// </summary>
        private string? _archivePath;
        private FileType _fileType;
        /// <summary>
        /// Passed from MakeTree to MakeProjectIndex on the worker task. It is true for the refresh
        /// button and false for the first load and for path changes.
        /// </summary>
        private bool _forceReload;
        /// <summary>
        /// The current index. Its FileIndex can be null when a load failed and there was no earlier
        /// index to restore.
        /// </summary>
        private LogicProjectIndex? _lps;
        /// <summary>
        /// FileIndex of the index that MakeProjectIndex replaces, put back by MakeTree when the new
        /// load reports an error.
        /// </summary>
        private LogicProjectIndex.ProjectFileIndex? _prevFileIndex;
        private LengthyOperation? _lengthyOp;
        private ProjectShortInfo? _shortInfo;
        private TextBox? _tbSearch;
        private Button? _buttonSearch;
        /// <summary>
        /// Null means the next search click starts a fresh search. Text equal to this value steps
        /// to the next hit. Reset after every reload, because the hit list refers to the old index.
        /// </summary>
        private string? _lastSearchTerm;
        private Button? _buttonArchive;
        private ComboBox? _cbProject;
        private ComboBox? _cbLv;
        /// <summary>
        /// Current selection as plain names, kept in step by the tree handlers, the combo handlers,
        /// SetTreeView and the search. An empty string means nothing is selected.
        /// </summary>
        private string _selectedProject = "";
        private string _selectedLv = "";
        /// <summary>
        /// Filled by the HandleDestroyed handler in the constructor and read by SelectedTreeNode.
        /// </summary>
        private TreeNode? _selectedNodeOfClosedDialog;
        /// <summary>
        /// True while CbLvOnTextChanged moves the tree selection. AfterSelect then leaves the combo
        /// items alone, so it does not reselect them and run the combo handlers again.
        /// </summary>
        private bool _suspendCbChange;
        /// <summary>
        /// True during InitializeControl, so that selecting the configured path in comboBoxPfade
        /// there does not start a second MakeTree.
        /// </summary>
        private bool _formIsLoading;
        private IContainer? components = null;
        private AvaButton buttonRefresh = null!;
        private TreeView ProjectTreeView = null!;
        private TableLayoutPanel tableLayoutPanel1 = null!;
        private AvaComboBox comboBoxPfade = null!;

        /// <summary>
        /// Every raise shown passes an EventArgsTyped carrying null, so handlers read the selection
        /// from this control's properties.
        /// </summary>
        public event EventHandler? SelectedProjectChanged;

        /// <summary>
        /// Raised after archiving has removed entries from the user's recent project list.
        /// </summary>
        public event EventHandler? UpdateRecentProjects;

        /// <summary>
        /// Raised for a double-clicked node; listeners read ProjectName and LvName to learn which
        /// one.
        /// </summary>
        public event EventHandler? NodeDoubleClick;

        /// <summary>
        /// Path.Combine skips empty parts. With root C:\P, project Bau1 and Lv LV2 it gives
        /// C:\P\Bau1\LV2. With an empty LvName it gives C:\P\Bau1.
        /// </summary>
        public string DirectoryPath => Path.Combine(SelectedProjectPath, ProjectName, LvName);

        /// <summary>
        /// Mono drops a TreeView's selection when its handle goes with the closed dialog; the
        /// selection is read afterwards, so it is kept from then on.
        /// </summary>
        private TreeNode? SelectedTreeNode => ProjectTreeView.IsHandleCreated ? ProjectTreeView.SelectedNode : _selectedNodeOfClosedDialog ?? ProjectTreeView.SelectedNode;

        /// <summary>
        /// Linked combo boxes take precedence over the tree. A tree path "Bau1\LV2" gives "Bau1";
        /// the path is split on the TreeView's own separator.
        /// </summary>
        public string ProjectName => _cbProject != null 
            ? _cbProject.Text
            : SelectedTreeNode == null 
                ? ""
                : SelectedTreeNode.FullPath.Split(ProjectTreeView.PathSeparator[0])[0];

        /// <summary>
        /// Second segment of the selected node's path, so the path "Bau1" gives "" and "Bau1\LV2"
        /// gives "LV2". A linked Lv combo takes precedence, the same as for ProjectName.
        /// </summary>
        public string LvName => _cbLv != null 
            ? _cbLv.Text
            : SelectedTreeNode == null
                ? ""
                : SelectedTreeNode.FullPath.Split(ProjectTreeView.PathSeparator[0]).Length <= 1 
                    ? ""
                    : SelectedTreeNode.FullPath.Split(ProjectTreeView.PathSeparator[0])[1];

        /// <summary>
        /// First entry of the current user's recent project list, or null when that list is empty;
        /// requires _dc to be set.
        /// </summary>
        public ProjectName? MostRecentProjectName => _dc!.ConfigSys.GetCurrentUserPathProfile().RecentProjects.FirstOrDefault();

        /// <summary>
        /// Root folder the index is built from. It starts as the configured PathProjects and then
        /// follows the selection in comboBoxPfade.
        /// </summary>
        public string SelectedProjectPath { get; private set; }

        /// <summary>
        /// Index entries are keyed by relative path, "Project\Lv" or just "Project" when LvName is
        /// empty. Without an index (its first load failed) nothing is selected.
        /// </summary>
        public bool SelectedItemExists => _lps?.FileIndex != null && _lps.FileIndex.ProjectItems.Contains(Path.Combine(ProjectName, LvName));

        public ProjectTreeBrowser()
        {
            InitializeComponent();
            // Keeps the node that is selected when the handle goes away, so SelectedTreeNode can
            // still answer after the hosting dialog has closed.
            ProjectTreeView.HandleDestroyed += (_, _) => _selectedNodeOfClosedDialog = ProjectTreeView.SelectedNode;
            // Register buttonRefresh image for DPI-ScaleDown
            DpiLayout.RegisterDpiAwareButtonImage(buttonRefresh, new Size(16, 16));
            
            // Image index 0 is the closed folder and 1 the open folder, as set by the click and
            // select handlers. The images are only added outside design mode.
            ImageList list = new ImageList();
            if (!DesignMode)
            {
                list.Images.Add(Properties.Resources.Actions_FolderClose.ByteArrayToImage());
                list.Images.Add(Properties.Resources.Actions_FolderOpen.ByteArrayToImage());
            }

            ProjectTreeView.ImageList = list;
        }

        /// <summary>
        /// Sets up state and builds the tree synchronously before returning. The combo, search and
        /// archive hooks depend on the _dc and _config it sets.
        /// </summary>
        public void InitializeControl(DataControl dc, FileType fileType, AvaError ae, bool enableMultipleProjectPaths)
        {
            _dc = dc;
            _config = dc.ConfigSys;
            SelectedProjectPath = _config.PathProjects;
            _fileType = fileType;
            _formIsLoading = true;
            // The path combo is shown only when the caller allows several paths and more than one
            // path profile is configured.
            if (!enableMultipleProjectPaths || _config.UppCollection.Count == 1)
            {
                comboBoxPfade.Visible = false;
            }
            else
            {
                comboBoxPfade.Visible = true;
                InitializeComboBoxPfade();
            }

            // The designer sets DropDown; switching to DropDownList makes the path combo
            // selection-only.
            comboBoxPfade.DropDownStyle = ComboBoxStyle.DropDownList;
            // First build, without a forced reload of the index.
            MakeTree(false, ae);
            _formIsLoading = false;
        }

        public void InitializeProjectShortInfo(ProjectShortInfo psi)
        {
            _shortInfo = psi;
        }

        /// <summary>
        /// Replaces the built-in refresh button with an external one. The built-in button is
        /// hidden, the path combo takes over both columns, and the external button is wired to the
        /// same handler.
        /// </summary>
        internal void InitializeRefreshButton(Button refreshButton)
        {
            buttonRefresh.Visible = false;
            tableLayoutPanel1.SetColumnSpan(comboBoxPfade, 2);
            refreshButton.Click += buttonRefresh_Click;
        }

        public void InitializeSearchBar(TextBox textboxSearch, Button buttonSearch)
        {
            _tbSearch = textboxSearch;
            _buttonSearch = buttonSearch;
            _buttonSearch.Click += ButtonSearchOnClick;
        }

        /// <summary>
        /// Reads _config.PathArchive, so it must come after InitializeControl.
        /// </summary>
        public void InitializeArchive(Button buttonArchive)
        {
            _archivePath = _config.PathArchive;
            _buttonArchive = buttonArchive;
            _buttonArchive.Click += ButtonArchiveOnClick;
        }

        /// <summary>
        /// Once these combos are set, ProjectName and LvName come from their text instead of the
        /// tree. If they are attached after InitializeControl, they stay empty until the next
        /// MakeTree fills them.
        /// </summary>
        public void InitComboboxControls(ComboBox cbProject, ComboBox cbLv)
        {
            _cbProject = cbProject;
            _cbProject.TextChanged += CbProjectOnTextChanged;

            _cbLv = cbLv;
            _cbLv.TextChanged += CbLvOnTextChanged;
        }

        /// <summary>
        /// The blank first entry stands for "no project". Distinct collapses the many Lv items of
        /// one project into a single entry. Nothing happens without a combo or an index.
        /// </summary>
        private void InitComboboxProject()
        {
            if (_cbProject == null || _lps!.FileIndex == null) return;
            _cbProject.Items.Clear();
            _cbProject.Items.Add("");
            foreach (string project in _lps.FileIndex.ProjectItems.Select(pi => pi.ProjectName).Distinct())
                _cbProject.Items.Add(project);

            SelectItemComboBoxProject();
        }

        private void SelectItemComboBoxProject()
        {
            // A combo that was never filled has no blank entry to fall back to, so it is left
            // unchanged.
            if (_cbProject!.Items.Count == 0) return;

            var idx = _cbProject.FindStringExact(_selectedProject);
            // FindStringExact returns -1 when nothing matches. Both -1 and the blank entry at index 0
            // map to index 0, which means "nothing selected".
            _cbProject.SelectedIndex = idx < 1 ? 0 : idx;
            // The Lv list depends on the project, so it is rebuilt after every project selection,
            // which also reapplies _selectedLv.
            InitComboboxLv();
        }

        /// <summary>
        /// Lists the Lv names of _selectedProject, matched case-insensitively. Items without an Lv
        /// name, meaning the project-level entry, are skipped. The list is cleared before the index
        /// check, so a missing index leaves it empty.
        /// </summary>
        private void InitComboboxLv()
        {
            if (_cbLv == null) return;
            _cbLv.Items.Clear();
            if (_lps!.FileIndex == null) return;
            _cbLv.Items.Add("");
            foreach (string lv in _lps.FileIndex.ProjectItems
                .Where(pi => string.Compare(pi.ProjectName, _selectedProject, StringComparison.OrdinalIgnoreCase) == 0 && !string.IsNullOrEmpty(pi.LvName))
                .Select(pi => pi.LvName))
                _cbLv.Items.Add(lv);

            SelectItemComboBoxLv();
        }

        private void SelectItemComboBoxLv()
        {
            if (_cbLv!.Items.Count == 0) return;

            var idx = _cbLv.FindStringExact(_selectedLv);
            // As with the project combo, -1 (no match) and 0 both select the blank entry.
            _cbLv.SelectedIndex = idx < 1 ? 0 : idx;
        }

        /// <summary>
        /// Selects the root node whose Name key equals the typed project; SetTreeView sets that key
        /// to the project name, and the selection raises AfterSelect. With no index, empty text or
        /// no matching node, listeners are told directly instead.
        /// </summary>
        private void CbProjectOnTextChanged(object? sender, EventArgs e)
        {
            _selectedProject = ((ComboBox)sender!).Text;
            if (_lps!.FileIndex != null && !string.IsNullOrEmpty(_selectedProject))
            {
                var node = ProjectTreeView.Nodes.Find(_selectedProject, false).FirstOrDefault();
                if (node != null)
                    ProjectTreeView.SelectedNode = node;
                else
                    SelectedProjectChanged?.Invoke(this, new EventArgsTyped<LogicProjectIndex.FileItem>(null));
            }
            else
                SelectedProjectChanged?.Invoke(this, new EventArgsTyped<LogicProjectIndex.FileItem>(null));

            // The Lv choices follow the new project.
            InitComboboxLv();
        }

        private void CbLvOnTextChanged(object? sender, EventArgs e)
        {
            // Set before the tree selection changes and cleared at the end, so the AfterSelect it
            // triggers does not write back into the combos.
            _suspendCbChange = true;
            _selectedLv = ((ComboBox)sender!).Text;
            // Needs some node to be selected already. The project node is looked up again from
            // _selectedProject and expanded so its Lv children exist and are visible. If the Lv
            // has no child node, the project node itself is selected.
            if (_lps!.FileIndex != null && ProjectTreeView.SelectedNode != null && !string.IsNullOrEmpty(_selectedLv))
            {
                var prNode = ProjectTreeView.Nodes.Find(_selectedProject, false).FirstOrDefault();
                if (prNode != null)
                {
                    prNode.ExpandAll();
                    var lvNode = prNode.Nodes.Find(_selectedLv, false).FirstOrDefault();
                    ProjectTreeView.SelectedNode = lvNode ?? prNode;
                }
                else
                    SelectedProjectChanged?.Invoke(this, new EventArgsTyped<LogicProjectIndex.FileItem>(null));
            }
            else
                SelectedProjectChanged?.Invoke(this, new EventArgsTyped<LogicProjectIndex.FileItem>(null));
            _suspendCbChange = false;
        }

        /// <summary>
        /// Runs on the worker task started by MakeTree. The old FileIndex is saved before _lps is
        /// replaced, so MakeTree can restore it; on the very first load _prevFileIndex stays null.
        /// </summary>
        private void MakeProjectIndex(AvaError ae)
        {
            if (_lps != null)
                _prevFileIndex = _lps.FileIndex;
            _lps = new LogicProjectIndex(SelectedProjectPath, _forceReload, ae);
            // Problems during the load are read back from ae by MakeTree once the task has
            // finished.
            _lps.Run();
        }

        private void MakeTree(bool forceReload, AvaError ae)
        {
            ae.InitCancelPossibility(null);
            _lengthyOp = new LengthyOperation(_dc!, ae, "Projekte analysieren");
            _lengthyOp.Show();
            ae.Report(0, "Lade Projektindex");
            _forceReload = forceReload;

            // The index loads on the thread pool while this UI thread keeps calling DoEvents, so
            // the progress window keeps repainting. MakeTree returns only after the task has
            // completed, so callers always see a finished load.
            var task = Task.Run(() => { MakeProjectIndex(ae); });

            while (!task.IsCompleted)
            {
                Application.DoEvents();
            }

            _lengthyOp.Close();

            // On failure the new index gets the previous file index back, so a failed refresh
            // keeps showing the earlier projects. On the first load that value is null, and the
            // tree stays empty.
            if (!ae.IsSuccessful(true))
                _lps!.FileIndex = _prevFileIndex;

            ae.ShowReportWhenError(_dc!, "Fehler bei der Initialisierung des Projekt-Baumes");
            // The tree is built first because SetTreeView takes _selectedProject and _selectedLv
            // from the recent projects, which InitComboboxProject then selects in the combos.
            SetTreeView();
            InitComboboxProject();
        }

        private void buttonRefresh_Click(object? sender, EventArgs e)
        {
            AvaError ae = new AvaError("Projektindex aktualisieren");
            // Forces a reload of the index for the current path.
            MakeTree(true, ae);
            // The old hit list belongs to the replaced index, so the next search click starts
            // afresh.
            _lastSearchTerm = null;
        }

        /// <summary>
        /// One entry per distinct project path across the path profiles. The designer's sample
        /// items are cleared first.
        /// </summary>
        private void InitializeComboBoxPfade()
        {
            comboBoxPfade.Items.Clear();

            foreach (string path in _config.UppCollection.Select(p => p.PathProjects).Distinct())
            {
                comboBoxPfade.Items.Add(path);
            }
            // IndexOf returns -1 when the configured path is not in the list, which leaves no
            // entry selected.
            comboBoxPfade.SelectedIndex = comboBoxPfade.Items.IndexOf(_config.PathProjects);
        }

        private void comboBoxPfade_SelectedIndexChanged(object? sender, EventArgs e)
        {
            SelectedProjectPath = comboBoxPfade.SelectedItem?.ToString() ?? "";
            // During InitializeControl only the path is recorded; InitializeControl builds the
            // tree itself afterwards.
            if (_formIsLoading) return;

            AvaError ae = new AvaError("Projektindex aktualisieren");
            MakeTree(false, ae);
            ae.ShowReportWhenError(_dc!, "Fehler bei der Initialisierung des Projektindexes");
            _lastSearchTerm = null;
        }

        /// <summary>
        /// Rebuilds the tree: one root per project, keyed by project name, with one child per Lv,
        /// keyed by Lv name. Items whose file types do not fit _fileType are skipped. Without an
        /// index the tree stays empty.
        /// </summary>
        private void SetTreeView()
        {
            ProjectTreeView.Nodes.Clear();

            if (_lps!.FileIndex == null)
                return;
            // The most recent project only presets the combo selection; the tree selection is
            // handled below.
            if (MostRecentProjectName != null)
            {
                _selectedProject = MostRecentProjectName.Name;
                _selectedLv = MostRecentProjectName.LeistungsverzeichnisName;
            }

            foreach (var item in _lps.FileIndex.ProjectItems)
            {
                if (!ItemFitsMode(item)) continue;

                if (!ProjectTreeView.Nodes.ContainsKey(item.ProjectName))
                    ProjectTreeView.Nodes.Add(item.ProjectName).Name = item.ProjectName;

                if (!string.IsNullOrEmpty(item.LvName))
                    ProjectTreeView.Nodes[item.ProjectName]?.Nodes.Add(item.LvName, item.LvName);
            }

            if (ProjectTreeView.Nodes.Count > 0)
            {
                // Falls back to the first project when no node is selected, which raises
                // AfterSelect.
                ProjectTreeView.SelectedNode ??= ProjectTreeView.Nodes[0];
                // An index item is matched by comparing its Name with the node's FullPath,
                // ignoring case, so the root "Bau1" finds the item "bau1".
                var projectItem = _lps.FileIndex.ProjectItems.FirstOrDefault(i =>
                    string.Compare(i.Name, ProjectTreeView.SelectedNode.FullPath, StringComparison.InvariantCultureIgnoreCase) == 0);

                if (projectItem != null && _shortInfo != null)
                    _shortInfo.SetInfoProject(projectItem, SelectedProjectPath);
            }
            else
                _shortInfo?.SetEmpty();
        }

        /// <summary>
        /// All accepts every item, and each specific mode also accepts the Old variant of its type.
        /// For example, ProjectFile mode accepts an item whose only type is OldProjectFile. Any
        /// other mode returns false.
        /// </summary>
        private bool ItemFitsMode(LogicProjectIndex.FileItem item)
        {
            if (_fileType == FileType.All)
                return true;
            if (_fileType == FileType.ProjectFile)
                return item.Types.Contains(FileType.ProjectFile) || item.Types.Contains(FileType.OldProjectFile);
            if (_fileType == FileType.AbreFile)
                return item.Types.Contains(FileType.AbreFile) || item.Types.Contains(FileType.OldAbreFile);
            return _fileType == FileType.SigeFile && (item.Types.Contains(FileType.SigeFile) || item.Types.Contains(FileType.OldSigeFile));
        }

        /// <summary>
        /// Writes the clicked node into _selectedProject and _selectedLv. A node without its own
        /// index entry, such as a root when the index only holds "Bau1\LV2", yields the first path
        /// segment and an empty Lv.
        /// </summary>
        private void SelectNode(TreeNode? node)
        {
            if (node == null) return;

            // Requires a loaded FileIndex; the lookup key is the node's FullPath.
            var item = _lps!.FileIndex!.ProjectItems.Contains(node.FullPath) ?
                           _lps.FileIndex.ProjectItems[node.FullPath]
                           : null;

            if (item == null)
            {
                _selectedLv = "";
                _selectedProject = node.FullPath.Split(ProjectTreeView.PathSeparator[0])[0];
            }
            else
            {
                _selectedProject = item.ProjectName;
                _selectedLv = item.LvName;
            }

            if (_shortInfo != null && item != null)
                _shortInfo.SetInfoProject(item, SelectedProjectPath);

            // A root without children gets its Lv nodes filled on demand and expanded.
            if (node.Nodes.Count == 0 && node.Level == 0)
                SetTreeViewSubDir(node);
        }

        private void SetTreeViewSubDir(TreeNode node)
        {
            // Unlike the combo filter, this match on the node's Name key is case-sensitive.
            foreach (var info in _lps!.FileIndex!.ProjectItems.Where(pi => pi.ProjectName == node.Name && !string.IsNullOrEmpty(pi.LvName)))
            {
                // Items whose Name has no directory part are not added as children.
                if (Path.GetDirectoryName(info.Name) == null) continue;
                if (!ItemFitsMode(info)) continue;

                // ContainsKey stops duplicates when a root is filled more than once.
                if (!node.Nodes.ContainsKey(info.LvName))
                    node.Nodes.Add(info.LvName, info.LvName);
            }

            node.Expand();
        }

        private void ProjectTreeView_NodeMouseClick(object? sender, TreeNodeMouseClickEventArgs e)
        {
            SelectNode(e.Node);

            // IsExpanded is read after SelectNode, which may just have expanded a root, so the
            // icon shows its current state.
            if (e.Node.IsExpanded)
            {
                e.Node.ImageIndex = 1;
                e.Node.SelectedImageIndex = 1;
            }
            else
            {
                e.Node.ImageIndex = 0;
                e.Node.SelectedImageIndex = 0;
            }
        }

        private void ProjectTreeView_NodeMouseDoubleClick(object? sender, TreeNodeMouseClickEventArgs e)
        {
            if (_selectedLv != null && NodeDoubleClick != null)
                NodeDoubleClick(this, EventArgs.Empty);
        }

        private void ProjectTreeView_AfterSelect(object? sender, TreeViewEventArgs e)
        {
            // The project combo is realigned first, and its selection realigns the Lv combo too;
            // otherwise only the Lv combo is checked. Both are skipped while CbLvOnTextChanged is
            // driving the tree.
            if (!_suspendCbChange && _cbProject != null && _cbProject.Text != _selectedProject)
                SelectItemComboBoxProject();
            else if (!_suspendCbChange && _cbLv != null && _cbLv.Text != _selectedLv)
                    SelectItemComboBoxLv();

            SelectedProjectChanged?.Invoke(this, new EventArgsTyped<LogicProjectIndex.FileItem>(null));

            if (e.Node != null)
            {
                if (e.Node.IsExpanded)
                {
                    e.Node.ImageIndex = 1;
                    e.Node.SelectedImageIndex = 1;
                }
                else
                {
                    e.Node.ImageIndex = 0;
                    e.Node.SelectedImageIndex = 0;
                }
            }
        }

        /// <summary>
        /// For a root node, every Lv of that project is archived; for a child node, only that Lv
        /// is. Nothing happens without a selection or without OK in the confirmation.
        /// </summary>
        private async void ButtonArchiveOnClick(object? sender, EventArgs e)
        {
            if(ProjectTreeView.SelectedNode == null)
                return;

            var ae = new AvaError("Projekt archivieren");

            if (AvaMessageBox.Show(Properties.Resources.FormProjectOpenDialog_QConfirmProjectArchivation, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                ae.Clear();
                // Empty segments are dropped, so "Bau1" gives only a project name and "Bau1\LV2"
                // gives both names.
                var parts = ProjectTreeView.SelectedNode.FullPath.Split([ProjectTreeView.PathSeparator], StringSplitOptions.RemoveEmptyEntries);
                string projectName = parts[0];
                string lvName = parts.Length > 1 ? parts[1] : "";

                // Refuses the project and Lv that are currently open. For a root node lvName is
                // empty, so this matches only when the open project's Lv name is empty too.
                if (_dc!.Project.Id.LeistungsverzeichnisName == lvName && _dc!.Project.Id.Name == projectName)
                {
                    FormUtils.ShowMessageBoxError("Sie können nicht das Projekt archivieren, in dem Sie sich gerade befinden!");
                    return;
                }
                try
                {
                    if (string.IsNullOrEmpty(lvName))
                    {
                        // Every index item of the project, including one with an empty LvName, is
                        // moved below the archive path.
                        var lvItems = _lps!.FileIndex!.ProjectItems.Where(i => i.ProjectName == projectName).ToList();

                        bool anyArchived = false;
                        foreach (var lvItem in lvItems)
                        {
                            // do not archive active project lv
                            if (_dc!.Project.Id.LeistungsverzeichnisName == lvItem.LvName && _dc!.Project.Id.Name == lvItem.ProjectName)
                            {
                                FormUtils.ShowMessageBoxError("Sie können nicht das Projekt archivieren, in dem Sie sich gerade befinden! (" + lvItem.LvName + ")");
                                // The open Lv is skipped with a message, and the loop continues
                                // with the others.
                                continue;
                            }

                            var projName = new ProjectName()
                            {
                                AvaProjectPath = SelectedProjectPath,
                                LeistungsverzeichnisName = lvItem.LvName,
                                Name = lvItem.ProjectName
                            };

                            await FileHandler.MoveLv(projName, Path.Combine(Globals.PathArchive, projName.Name, projName.LeistungsverzeichnisName), ae);
                            if(ae.IsSuccessful(false))
                            {
                                // The index entry is removed only after its move succeeded.
                                _lps!.UpdateProjectFileIndex(lvItem.ProjectName, lvItem.LvName, this.SelectedProjectPath, LogicProjectIndex.Mode.Remove, LogicProjectIndex.FileType.ProjectFile);
                                anyArchived = true;
                            }
                        }

                        // Files left at project level are moved after the Lv folders.
                        await ArchiveProjectRootFiles(projectName, ae);

                        // The root node is removed only when at least one Lv was moved.
                        if(anyArchived)
                            ProjectTreeView.Nodes.Remove(ProjectTreeView.SelectedNode);
                    }
                    else
                    {
                        var projName = new ProjectName()
                        {
                            AvaProjectPath = this.SelectedProjectPath,
                            LeistungsverzeichnisName = lvName,
                            Name = projectName
                        };
                        await FileHandler.MoveLv(projName, Path.Combine(Globals.PathArchive, projName.Name, projName.LeistungsverzeichnisName), ae);
                        if (ae.IsSuccessful(false))
                        {
                            // The index entry and the tree node are removed only after the move
                            // succeeded.
                            var item = _lps!.FileIndex!.ProjectItems.FirstOrDefault(i => i.LvName == lvName && i.ProjectName == projectName);
                            if(item != null)
                                _lps!.UpdateProjectFileIndex(item.ProjectName, item.LvName, this.SelectedProjectPath, LogicProjectIndex.Mode.Remove, LogicProjectIndex.FileType.ProjectFile);
                            ProjectTreeView.Nodes.Remove(ProjectTreeView.SelectedNode);
                        }
                    }
                }
                catch (Exception err)
                {
                    // An exception becomes a fatal entry in ae, so the clean-up and the summary
                    // below still run.
                    ae.OnError(ProjectTreeView.SelectedNode.FullPath, ErrorType.Fatal, err.Message);
                }

                _shortInfo?.SetEmpty();

                // Recent Projects
                foreach(var proj in _config.GetCurrentUserPathProfile().RecentProjects.Where(rp => rp.Name == projectName && (string.IsNullOrEmpty(lvName) || rp.LeistungsverzeichnisName == lvName)).ToList())
                {
                    _config.GetCurrentUserPathProfile().RecentProjects.Remove(proj);
                }

                UpdateRecentProjects?.Invoke(this, EventArgs.Empty);

                ae.ShowReportConfirmationOrError(_dc!, "Projekt erfolgreich archiviert!", "Fehler beim Archivieren des Projekts");
            }
        }

        private async Task ArchiveProjectRootFiles(string projectName, AvaError ae)
        {
            // The source lies below SelectedProjectPath and the target below _archivePath, so
            // InitializeArchive must have run.
            var projectPath = Path.Combine(SelectedProjectPath, projectName);
            var archPath = Path.Combine(_archivePath!, projectName);

            if (!Directory.Exists(projectPath))
                return;

            // Copies only the extensions and folders listed in LvProjectData. The originals are
            // deleted only when the copy reported no error.
            await FileHandler.FullFolderCopyAsync(projectPath, archPath, LvProjectData.FileExtensions, LvProjectData.Folders, [], ae);
            if (ae.IsSuccessful(false))
                await FileHandler.FullFolderDeleteAsync(projectPath, LvProjectData.FileExtensions, LvProjectData.Folders, [], ae);
        }

        /// <summary>
        /// The first click with a new term builds the hit list from all fitting items whose Name
        /// contains the term, ignoring case, so "lv2" hits "Bau1\LV2". Clicking again with the same
        /// text steps to the next hit.
        /// </summary>
        private void ButtonSearchOnClick(object? sender, EventArgs e)
        {
            if (_lps!.FileIndex == null)
                return;

            // Every root is collapsed first, so only the branch of the shown hit ends up expanded.
            foreach (var node in ProjectTreeView.Nodes)
                ((TreeNode)node).Collapse();

            if (_lastSearchTerm == null || _tbSearch!.Text != _lastSearchTerm)
            {
                _lastSearchTerm = _tbSearch!.Text;

                if (_lps.SearchResults != null)
                    _lps.SearchResults.Clear();
                else
                    _lps.SearchResults = new LogicProjectIndex.SearchResultsList();

                foreach (var item in _lps.FileIndex.ProjectItems)
                {
                    if (ItemFitsMode(item) && item.Name.Contains(_lastSearchTerm, StringComparison.OrdinalIgnoreCase))
                        _lps.SearchResults.Add(item);
                }

                if (!_lps.SearchResults.CheckIfEmpty())
                {
                    _lps.SearchResults.InitializeEnumerator();
                    ShowNextResult();
                }
                else
                {
                    FormUtils.ShowMessageBoxWarning(Properties.Resources.FormProjectOpenDialog_NoProjectFitsFilter);
                }
            }
            else
            {
                if (!_lps.SearchResults.CheckIfEmpty())
                {
                    _lps.SearchResults.MoveToNextSearchResult();
                    ShowNextResult();
                }
                else
                {
                    FormUtils.ShowMessageBoxWarning(Properties.Resources.FormProjectOpenDialog_NoProjectFitsFilter);
                }
            }
            // Focus returns to the search button after every click.
            _buttonSearch!.Focus();
        }

        private void ShowNextResult()
        {
            // A Level 0 hit is a project: its root is selected, synced and expanded. If the root
            // is not in the tree, the method stops.
            if (_lps!.SearchResults!.GetCurrent().Level == 0)
            {
                ProjectTreeView.SelectedNode = ProjectTreeView.Nodes.Find(_lps.SearchResults.GetCurrent().ProjectName, false).FirstOrDefault();
                SelectNode(ProjectTreeView.SelectedNode);
                if (ProjectTreeView.SelectedNode == null) return;
                ProjectTreeView.SelectedNode.Expand();
                ProjectTreeView.Focus();
                return;
            }

            string prName = _lps.SearchResults.GetCurrent().ProjectName;
            ProjectTreeView.SelectedNode = ProjectTreeView.Nodes.Find(prName, false).FirstOrDefault();
            SelectNode(ProjectTreeView.SelectedNode);
            // Stops when the hit's project has no root node in the tree.
            if (ProjectTreeView.SelectedNode == null) return;

            string lvName = _lps.SearchResults.GetCurrent().LvName;
            // With a linked Lv combo, setting its text runs CbLvOnTextChanged, which selects the
            // Lv node. Without the combo, the child node is looked up directly.
            if(_cbLv != null)
                _cbLv.Text = lvName;
            else 
            {
                ProjectTreeView.SelectedNode = ProjectTreeView.SelectedNode.Nodes.Find(lvName, false).FirstOrDefault();
                SelectNode(ProjectTreeView.SelectedNode);
            }
            ProjectTreeView.Focus();
        }

        /// <summary>
        /// Only FileManager lists every file type. Lvao, Composer and every other module get
        /// ProjectFile.
        /// </summary>
        public static FileType GetModeFromModule(ProgramModule module)
        {
            if (module == ProgramModule.Lvao) return FileType.ProjectFile;
            if (module == ProgramModule.Composer) return FileType.ProjectFile;
            if (module == ProgramModule.FileManager) return FileType.All;
            return FileType.ProjectFile;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Two-column table: the path combo and refresh button on the first row, the tree spanning
        /// both columns below. The tree events, the refresh click and the path change are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            buttonRefresh = new AvaButton();
            ProjectTreeView = new TreeView();
            comboBoxPfade = new AvaComboBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonRefresh
            // 
            buttonRefresh.Anchor = AnchorStyles.Right;
            buttonRefresh.Image = Properties.Resources.refresh;
            buttonRefresh.Location = new Point(405, 0);
            buttonRefresh.Margin = new Padding(3);
            buttonRefresh.Name = "buttonRefresh";
            buttonRefresh.Role = ButtonRole.Icon;
            buttonRefresh.TabIndex = 14;
            buttonRefresh.TabStop = false;
            buttonRefresh.UseVisualStyleBackColor = true;
            buttonRefresh.Click += buttonRefresh_Click;
            // 
            // ProjectTreeView
            // 
            tableLayoutPanel1.SetColumnSpan(ProjectTreeView, 2);
            ProjectTreeView.Dock = DockStyle.Fill;
            ProjectTreeView.HideSelection = false;
            ProjectTreeView.Location = new Point(4, 34);
            ProjectTreeView.Margin = new Padding(3, 3, 3, 3);
            ProjectTreeView.Name = "ProjectTreeView";
            ProjectTreeView.Size = new Size(434, 350);
            ProjectTreeView.TabIndex = 12;
            ProjectTreeView.TabStop = false;
            ProjectTreeView.AfterSelect += ProjectTreeView_AfterSelect;
            ProjectTreeView.NodeMouseClick += ProjectTreeView_NodeMouseClick;
            ProjectTreeView.NodeMouseDoubleClick += ProjectTreeView_NodeMouseDoubleClick;
            // 
            // comboBoxPfade
            // 
            comboBoxPfade.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxPfade.FormattingEnabled = true;
            comboBoxPfade.Items.AddRange(new object[] { "C:\\sydanix\\projekte", "X:\\sydanix\\projekte" });
            comboBoxPfade.Location = new Point(4, 3);
            comboBoxPfade.Margin = new Padding(3, 3, 3, 3);
            comboBoxPfade.DropDownStyle = ComboBoxStyle.DropDown;
            comboBoxPfade.Name = "comboBoxPfade";
            comboBoxPfade.Size = new Size(387, 24);
            comboBoxPfade.TabIndex = 13;
            comboBoxPfade.SelectedIndexChanged += comboBoxPfade_SelectedIndexChanged;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel1.Controls.Add(buttonRefresh, 1, 0);
            tableLayoutPanel1.Controls.Add(ProjectTreeView, 0, 1);
            tableLayoutPanel1.Controls.Add(comboBoxPfade, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.Size = new Size(442, 387);
            tableLayoutPanel1.TabIndex = 15;
            // 
            // ProjectTreeBrowser
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Margin = new Padding(3, 3, 3, 3);
            Name = "ProjectTreeBrowser";
            Size = new Size(442, 387);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
