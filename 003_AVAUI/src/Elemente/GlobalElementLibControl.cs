/*
 * A WinForms control for browsing and managing a library of elements. Elements belonging to the
 * Leistungsbuch chosen in lbSelector are shown in a folder tree, filtered by name text and by
 * category. Picking a leaf shows the element's description, positions and values; picking a
 * position row opens or updates the external Langtext form. Buttons insert the element into the
 * project, open FormElementNew to create, edit or copy it, import files, delete it, or rebuild the
 * element definition. InitControl must run before anything else, because every handler reads _dc.
 * A ResourceEditBinding decides whether shared element files may be changed and stores the answer
 * in _canEditShared.
 */
using System.ComponentModel;
using System.Data;
using LanbeVio;
using LanbeVio.AvaText;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary;
using AVALibrary.General;
using AVALibrary.Ifc;
using AVALibrary.LbUi;
using AVAUI.Properties;

namespace AVAUI.Elemente;

public partial class GlobalElementLibControl : AvaUserControl
{
    /// <summary>
    /// Unscaled height of the header row; it matches the designer's 90-pixel first row of
    /// tableLayoutPanelMain and is rescaled in ApplyCustomDpiLayout.
    /// </summary>
    private const int TopSectionHeight = 90;

    /// <summary>
    /// Edit-permission binding, rebuilt on every InitControl; the targets it checks depend on the
    /// tree selection, so it is refreshed after each selection change.
    /// </summary>
    private ResourceEditBinding _access;
    /// <summary>
    /// Last result of the permission callback; it gates import, new, delete and edits of elements
    /// that are not project elements.
    /// </summary>
    private bool _canEditShared;
    /// <summary>
    /// Base width of each of the five fixed command columns in the header, scaled per DPI at layout
    /// time.
    /// </summary>
    private static readonly int CommandCellWidth = AvaLayout.GetButtonCellWidth(ButtonRole.General);
    private readonly ToolTip _accessToolTip = new();
    private DataControl _dc;
    private FormLangtextView _formLt;
    /// <summary>
    /// Leistungsbuch handed to InitControl, used only to preselect lbSelector.
    /// </summary>
    private Leistungsbuch _initialLb;
    /// <summary>
    /// While true, treeViewElemente_AfterSelect does nothing, so selections set from code do not
    /// reload the detail view.
    /// </summary>
    private bool _suspendTrvSelectionEvent;
    /// <summary>
    /// Non-null while a refresh is running; it also makes a second refresh click return at once.
    /// </summary>
    private LengthyOperation _lopElementRefresh;
    /// <summary>
    /// Set by UpdateLb so that a selector change made from outside does not raise SelectedLbUpdated
    /// or LbUpdated back to the caller.
    /// </summary>
    private bool _suspendLbUpdate;
    public event EventHandler<EventArgsTyped<Element>> ElementChanged;
    public event EventHandler SelectedLbUpdated;
    public event EventHandler NewFileLoaded;
    public event EventHandler LbUpdated;

    /// <summary>
    /// InitializeComponent has to run before the DPI image registrations, because those reference
    /// the designer-created buttons.
    /// </summary>
    public GlobalElementLibControl()
    {
        _suspendTrvSelectionEvent = false;
        InitializeComponent();
        Disposed += (_, _) => _accessToolTip.Dispose();
        DpiLayout.RegisterDpiAwareButtonImage(buttonInsert, Resources.eb_bereitstellen, null, new Size(80, 80));
        DpiLayout.RegisterDpiAwareButtonImage(buttonRefresh, Resources.refresh, null, new Size(16, 16));
        CaptureDesignerLayoutBaseline();
        UpdateTopBackgroundImage();
    }

    /// <summary>
    /// Scales the header rows (60 + 30 = 90 unscaled) and the first five button columns; the sixth
    /// column keeps its 100 percent style and takes the rest of the width. The background image is
    /// then rebuilt for the new panel width.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        tableLayoutPanelMain.RowStyles[0].Height = DpiLayout.ScaleHeight(TopSectionHeight);
        tableLayoutPanelTop.RowStyles[0].Height = DpiLayout.ScaleHeight(60);
        tableLayoutPanelTop.RowStyles[1].Height = DpiLayout.ScaleHeight(30);
        for (var columnIndex = 0; columnIndex < 5; columnIndex++)
            tableLayoutPanelTop.ColumnStyles[columnIndex].Width = DpiLayout.ScaleWidth(CommandCellWidth);

        UpdateTopBackgroundImage();
    }

    private void UpdateTopBackgroundImage()
    {
        // The previous scaled image is disposed before it is replaced, because each call creates a
        // new bitmap.
        tableLayoutPanelTop.BackgroundImage?.Dispose();
        tableLayoutPanelTop.BackgroundImage = DpiLayout.ScaleImage(
            ConvertUtils.ByteArrayToImage(Resources.ava_1_massenberechnung_B),
            tableLayoutPanelTop.Width);
    }

    /// <summary>
    /// Stores the data context, rebuilds the permission binding, loads all elements, wires the
    /// selector, category and filter events, sets up both grids and fills the tree. Load errors are
    /// collected in one AvaError and reported at the end.
    /// </summary>
    public void InitControl(DataControl dc, Leistungsbuch lb)
    {
        _dc = dc;
        _initialLb = lb;
        _access?.Dispose();
        // The target provider runs lazily on each refresh. With a leaf element selected, it asks
        // for modify rights on that element's file and on Element.DEF in the elements directory,
        // plus create rights on the directory; with no element selected, it asks only for create
        // rights.
        _access = new ResourceEditBinding(this, () =>
        {
            var node = treeViewElemente.SelectedNode;
            var element = node == null
                ? null
                : _dc.Em.Elements.FirstOrDefault(el => el.Name == node.Text &&
                                                       el.Folder == GetCurrentFolderFromTreeNode(node) &&
                                                       ReferenceEquals(el.Leistungsbuch, lbSelector.Value));
            if (element != null)
                return new[]
                {
                    new ResourceTarget(Element.GetElementPath(_dc.ConfigSys.PathElements, element),
                        ResourceOperation.Modify),
                    new ResourceTarget(Path.Combine(_dc.ConfigSys.PathElements, Path.ChangeExtension("Element", "DEF")),
                        ResourceOperation.Modify),
                    new ResourceTarget(_dc.ConfigSys.PathElements, ResourceOperation.Create, true)
                };

            return new[]
            {
                new ResourceTarget(_dc.ConfigSys.PathElements, ResourceOperation.Create, true)
            };
        }, allowed =>
        {
            // The Copy button stays enabled when editing is not allowed; it only gets the
            // read-only reason as a tooltip, and the tooltip is cleared again when editing is
            // allowed.
            _canEditShared = allowed;
            buttonImport.Enabled = allowed;
            buttonNew.Enabled = allowed;
            buttonEdit.Enabled = allowed;
            buttonDelete.Enabled = allowed;
            _accessToolTip.SetToolTip(buttonCopy,
                allowed ? "" : new ComponentResourceManager(typeof(GlobalElementLibControl)).GetString("DirectoryReadOnlyReason"));
        });
        // The permission check is started without awaiting it, so the buttons update whenever it
        // completes.
        _ = _access.RefreshAsync();

        var ae = new AvaError("Elemente laden");
        _dc.Em.LoadElements(ae);
        lbSelector.InitializeLbSelector(_dc, _dc.Project, _initialLb);
        // This handler rebuilds the tree; the designer separately wires lbSelector_ValueChanged,
        // which raises LbUpdated.
        lbSelector.ValueChanged += LbSelectorOnValueChanged;
        elementCategoryMultiSelectControl.InitControl(_dc, ElementCategory.None, true);
        elementCategoryMultiSelectControl.CategoriesChanged += ElementCategoryMultiSelectControlOnCategoriesChanged;
        filterControlTree.FilterTextChanged += FilterControlTreeOnFilterTextChanged;
        InitDataGridViewElementPositionen();
        InitDataGridViewElementProperties();
        SetTreeView();
        FormatTreeView();
        lbSelector.Focus();
        ae.ShowReportWhenError(_dc, "Fehler beim Laden der Elemente");
    }

    /// <summary>
    /// Any change to the category selection rebuilds the whole tree.
    /// </summary>
    private void ElementCategoryMultiSelectControlOnCategoriesChanged(object sender, EventArgsTyped<ElementCategoryCollection> e)
    {
        SetTreeView();
    }

    /// <summary>
    ///     Schließt den externen Langtextdialog
    /// </summary>
    public void CloseControl()
    {
        ExternalFormCalls.CloseLangtextForm(this, _formLt);
    }

    /// <summary>
    ///     Initialisiert eine Datagridview-Tabelle für die Elementeigenschaftsanzeige
    /// </summary>
    private void InitDataGridViewElementProperties()
    {
        // Two read-only text columns, Name and Wert. SetShortInfo fills them with IFC properties,
        // base value and ratios, or custom formulas.
        dataGridViewValues.InitDataTable((ParamsUi)_dc.ConfigPrg.UiP);
        dataGridViewValues.InitDataColumns(
            "Name",
            "Wert");
        dataGridViewValues.SetColumn("Name", Resources.GlobalElementLibControl_PropertiesColName, AvaDataType.Text, 100, true, true);
        dataGridViewValues.SetColumn("Wert", Resources.GlobalElementLibControl_PropertiesColValue, AvaDataType.Text, 100, true, true);
        dataGridViewValues.SetSingleSelect("Name");
        dataGridViewValues.ContextMenuItems = new ContextMenuMapContainer();
        dataGridViewValues.SetNoDataLabel(Resources.GlobalElementLibControl_PropertiesGridNoData);
        dataGridViewValues.InitExportOutput(_dc, "Element-Werte");
    }

    /// <summary>
    /// Switches the selector to the given Leistungsbuch from outside. The suspend flag keeps the
    /// selector's change handlers from raising their events back to the caller, and the tree is
    /// rebuilt explicitly.
    /// </summary>
    internal void UpdateLb(Leistungsbuch lb)
    {
        _suspendLbUpdate = true;
        lbSelector.UpdateLb(this, new EventArgsTyped<Leistungsbuch>(lb));
        SetTreeView();
        _suspendLbUpdate = false;
    }

    /// <summary>
    ///     Initialisiert eine Datagridview-Tabelle für die Elementpositionsanzeige
    /// </summary>
    private void InitDataGridViewElementPositionen()
    {
        // TextIndex is a hidden column that identifies the position; the remaining columns show
        // number, keyword, unit, code and factor.
        dataGridViewElementPositionen.InitDataTable((ParamsUi)_dc.ConfigPrg.UiP);
        dataGridViewElementPositionen.InitDataColumns("TextIndex",
            "Position",
            "Stichwort",
            "EH",
            "M-Code",
            "Faktor".AsDecimal());
        dataGridViewElementPositionen.SetHiddenColumn("TextIndex");
        dataGridViewElementPositionen.SetColumn("Position", Resources.GlobalElementLibControl_ElementPositionColPosition, AvaDataType.Text, 70);
        dataGridViewElementPositionen.SetColumn("Stichwort", Resources.GlobalElementLibControl_ElementPositionColStichwort, AvaDataType.Text, 100, true, true);
        dataGridViewElementPositionen.SetColumn("EH", Resources.GlobalElementLibControl_ElementPositionColEinheit, AvaDataType.Text, 35);
        dataGridViewElementPositionen.SetColumn("M-Code", Resources.GlobalElementLibControl_ElementPositionColMCode, AvaDataType.Text, 50);
        dataGridViewElementPositionen.SetColumn("Faktor", Resources.GlobalElementLibControl_ElementPositionColFactor, AvaDataType.Decimal, 50);
        dataGridViewElementPositionen.ContextMenuItems = new ContextMenuMapContainer();
        dataGridViewElementPositionen.InitExportOutput(_dc, "Elementpositionen");
    }

    /// <summary>
    ///     Initialisiert den dynamischen Teil einer Datagridview-Tabelle für die Elementpositionsanzeige
    ///     (Spaltenbreite von Position, Einheit)
    /// </summary>
    private void InitDynamicPartDataGridViewElementPositions(Element currentElement)
    {
        // Sizes the Position and EH columns to fit the longest values of this element, measured
        // with the main window font; nothing changes when no element is given.
        if (currentElement == null) return;
        dataGridViewElementPositionen.SetColumnWidth("Position",
            currentElement.Positions.GetPosNumberDisplayLength(
                ((ParamsUi)_dc.ConfigPrg.UiP).FMainWindow.Font, PosTyp.Folgeposition));
        dataGridViewElementPositionen.SetColumnWidth("EH",
            currentElement.Positions.GetEinheitDisplayLength(
                ((ParamsUi)_dc.ConfigPrg.UiP).FMainWindow.Font, _dc.ConfigPrg.EhAntiSuperscript));
    }

    /// <summary>
    ///     Setzt die Controls des Formulars
    /// </summary>
    private void SetForm()
    {
        // Resets the tree and the detail view. Delete is enabled only when shared editing is
        // allowed and at least one element exists.
        SetTreeView();
        SetShortInfo(null);
        buttonDelete.Enabled = _canEditShared && _dc.Em.Elements.Count > 0;
    }

    /// <summary>
    /// Rebuilds the tree from scratch. The tree stays empty when no Leistungsbuch number is
    /// selected. Otherwise each element of the selected Leistungsbuch that passes the name filter
    /// and the category filter is added, sorted by Folder. Folder nodes are created on demand and
    /// reused by key, so elements sharing "A\B" end up under one A node with one B child.
    /// </summary>
    private void SetTreeView()
    {
        var ic = new ElementIconHandler();
        treeViewElemente.ImageList = ic.ImageListBauteilType;
        treeViewElemente.Nodes.Clear();
        if (string.IsNullOrEmpty(lbSelector.CurrentLbNumber)) return;
        treeViewElemente.Font = ((ParamsUi)_dc.ConfigPrg.UiP).FMainWindow.Font;
        var selectedCategories = elementCategoryMultiSelectControl.SelectedCategories;
        foreach (var e in _dc.Em.Elements
                     .Where(el => ReferenceEquals(el.Leistungsbuch, lbSelector.Value))
                     .OrderBy(f => f.Folder))
        {
            if (!string.IsNullOrEmpty(filterControlTree.Text))
                if (!e.Name.Contains(filterControlTree.Text, StringComparison.CurrentCultureIgnoreCase))
                    continue;

            // Choosing ElementCategory.All lets every category through; otherwise the element's
            // category has to be among the selected ones.
            if (!selectedCategories.Contains(ElementCategory.All) &&
                !selectedCategories.Contains(e.Category)) continue;

            TreeNode currentFolder = null;
            if (!string.IsNullOrEmpty(e.Folder))
            {
                var folderParts = e.Folder.Split(Path.DirectorySeparatorChar);
                foreach (var currFolderPart in folderParts)
                {
                    // Find is called with searchAllChildren false, so a folder part only matches
                    // among the direct children of the current level; a node with the same name
                    // deeper in the tree is not reused.
                    var matchingNode =
                        (currentFolder != null ? currentFolder.Nodes : treeViewElemente.Nodes)
                        .Find(currFolderPart, false).FirstOrDefault();
                    matchingNode ??= (currentFolder != null ? currentFolder.Nodes : treeViewElemente.Nodes).Add(
                        currFolderPart, currFolderPart);

                    currentFolder = matchingNode;
                    currentFolder.ImageIndex = currentFolder.SelectedImageIndex = ic.BauteilImageFolder;
                }
            }

            // Element nodes use the element name as both key and text;
            // GetCurrentElementFromTreeNode later matches on the text together with the folder
            // path rebuilt from the parent chain.
            var newNode =
                (currentFolder != null ? currentFolder.Nodes : treeViewElemente.Nodes).Add(e.Name, e.Name);
            newNode.ImageIndex = ic.CategoryToIBauteilImageIndex(e.Category);
            newNode.SelectedImageIndex = ic.CategoryToIBauteilImageIndex(e.Category);
        }

        // Reapplies the red marking for elements already inserted into the project, because the
        // rebuild has just created all nodes anew.
        FormatTreeView();
    }

    /// <summary>
    ///     Zeigt Detailinformationen zu einem ausgewählten Element an
    /// </summary>
    private void SetShortInfo(Element el)
    {
        // Everything is cleared first, so a null element leaves the view showing "nothing
        // selected" with empty grids.
        var ae = new AvaError("Element anzeigen");
        textBoxBezeichnung.Text = Resources.FormElementBrowser_NothingSelected;
        textBoxElInfo.Text = "";
        avaRichEditControlBeschreibung.Text = "";
        dataGridViewElementPositionen.DataTable.Rows.Clear();
        dataGridViewValues.DataTable.Rows.Clear();
        if (el == null) return; //Kein Element gefunden
        textBoxBezeichnung.Text = el.Name;
        // Elements without a category are described as base value with defined ratios; other
        // elements show their category, plus a note when an IFC file is linked.
        if (el.Category == ElementCategory.None)
        {
            textBoxElInfo.Text = Resources.FormElementBrowser_GrundwertAndDefinedRatios;
        }
        else
        {
            textBoxElInfo.Text = el.Category.FullDisplay;
            if (el.IfcContent != null) textBoxElInfo.Text += Resources.FormElementBrowser_HasIfcFileLinked;
        }

        var ppDevX = new ParseParamsDevX(_dc.ConfigPrg,
            new IRefItem($"Element {el.Name} / Beschreibung"), ae);
        Global.InternalToDevXControl(avaRichEditControlBeschreibung, el.Beschreibung, ppDevX);
        // The description is displayed only and cannot be edited here.
        avaRichEditControlBeschreibung.ReadOnly = true;

        InitDynamicPartDataGridViewElementPositions(el);
        foreach (var pos in el.Positions)
        {
            // Position finden
            var pt = pos.ParentPt;
            // Positions with no ParentPt are left out of the grid altogether.
            if (pt == null) continue;

            var r = dataGridViewElementPositionen.DataTable.NewRow();
            r["TextIndex"] = pt.TextIndex;
            r["Position"] = ConvertUtils.PositionstextToDgvPosition(pt);
            r["Stichwort"] = pt.GetKurztext();
            var eh = pt.GetEinheit();
            // Unit, code and factor are filled in only when the position text has a unit;
            // otherwise the row shows just index, number and keyword.
            if (eh.IsSet())
            {
                r["EH"] = EinheitClass.ToString(eh, _dc.ConfigPrg.EhAntiSuperscript);
                r["M-Code"] = pos.Reference;
                r["Faktor"] = pos.Faktor;
            }

            dataGridViewElementPositionen.DataTable.Rows.Add(r);
        }

        // The values grid shows either the IFC properties that are set, or, for uncategorised
        // elements, the base value followed by the ratios. A ratio of 0 is skipped, so ratios {A:
        // 0, B: 1.5} produce rows for the base value and B only.
        if (el.IfcContent != null)
        {
            foreach (var prop in el.IfcContent.Properties)
                if (prop.IsSet)
                {
                    var r = dataGridViewValues.DataTable.NewRow();
                    r["Name"] = prop.Name;
                    r["Wert"] = prop.Value;
                    dataGridViewValues.DataTable.Rows.Add(r);
                }
        }
        else if (el.Category == ElementCategory.None)
        {
            var r = dataGridViewValues.DataTable.NewRow();
            r["Name"] = "Grundwert";
            r["Wert"] = $"{el.Grundwert.ShortDisplay}({el.Grundwert.FullDisplay})";
            dataGridViewValues.DataTable.Rows.Add(r);
            foreach (var m in el.MRatios.GetItems())
            {
                if (m.Value == decimal.Zero) continue;
                r = dataGridViewValues.DataTable.NewRow();
                r["Name"] = m.Key.ShortDisplay;
                r["Wert"] = m.Value.DecimalToString(Globals.NfpMengen, 6);
                dataGridViewValues.DataTable.Rows.Add(r);
            }
        }

        // Custom formulas are appended in every case, each as a row "Formel: <name> =" with its
        // calculation.
        foreach (var f in el.CustomFormulas)
        {
            var r = dataGridViewValues.DataTable.NewRow();
            r["Name"] = $"Formel: {f.Bezeichnung} =";
            r["Wert"] = f.Rechenansatz;
            dataGridViewValues.DataTable.Rows.Add(r);
        }

        ae.ShowReportWhenError(_dc, "Fehler beim Anzeigen des Elements");
    }

    /// <summary>
    ///     Setzt ein im Treeview ausgewähltes Element im Leistungsverzeichnis ein
    /// </summary>
    private void buttonInsert_Click(object sender, EventArgs e)
    {
        // The tree is re-marked only after a successful insert, so the newly inserted element
        // turns red.
        if (InsertElement(GetCurrentElementFromTreeNode(treeViewElemente.SelectedNode)))
        {
            FormatTreeView();
            BringToFront();
        }
    }

    /// <summary>
    ///     Importiert ein Element einer Exportdatei
    /// </summary>
    private async void buttonImport_Click(object sender, EventArgs e)
    {
        // The guard repeats the button's enabled state, in case the click arrives after permission
        // was withdrawn.
        if (!_canEditShared) return;
        openFileDialog.Filter = Resources.FormElementBrowser_FileFilterElementImport;
        openFileDialog.InitialDirectory = _dc.ConfigSys.PathElements;
        if (openFileDialog.ShowDialog() == DialogResult.Cancel) return;

        var ae = new AvaError("Element importieren");
        // Files are imported one after another into a single AvaError, so one report covers all of
        // them.
        foreach (var name in openFileDialog.FileNames)
            await _dc.Em.ImportElementFileAsync(name, ae);

        // The form is rebuilt only when the report call returns true.
        if (ae.ShowReportConfirmationOrError(_dc,
            "Elemente erfolgreich importiert!",
            "Beim Importieren der Elemente traten Fehler auf!"))
            SetForm();
    }

    private void buttonNew_Click(object sender, EventArgs e)
    {
        if (!_canEditShared) return;
        // The selected element and its folder are passed in as the starting point for the new
        // element.
        CallFormElement(FormElementMode.NewGlobal,
            GetCurrentElementFromTreeNode(treeViewElemente.SelectedNode),
            GetCurrentFolderFromTreeNode(treeViewElemente.SelectedNode));
    }

    private void buttonEdit_Click(object sender, EventArgs e)
    {
        var el = GetCurrentElementFromTreeNode(treeViewElemente.SelectedNode);
        if (el == null) return;
        // Project elements can be edited without shared rights; global elements need them, and the
        // mode follows from ProjectElement.
        if (!el.ProjectElement && !_canEditShared) return;
        CallFormElement(el.ProjectElement ? FormElementMode.EditProject : FormElementMode.EditGlobal,
            el, el.Folder);
    }

    private void buttonCopy_Click(object sender, EventArgs e)
    {
        var el = GetCurrentElementFromTreeNode(treeViewElemente.SelectedNode);
        if (el == null) return;
        // The copy takes the source's folder and gets " - Kopie" appended to its name; no
        // permission check is made here.
        var newEl = new Element(el) { Name = el.Name + @" - Kopie" };
        CallFormElement(FormElementMode.Copy, newEl, newEl.Folder);
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
        DeleteElement(GetCurrentElementFromTreeNode(treeViewElemente.SelectedNode));
    }

    private void DeleteElement(Element el)
    {
        // Returns when nothing is selected, or when the element is global and shared editing is
        // not allowed. After a successful removal the element definition is rebuilt and the form
        // refreshed.
        if (el == null || !el.ProjectElement && !_canEditShared) return;
        var ae = new AvaError("Element löschen");
        if (_dc.Em.RemoveElement(el, ae))
        {
            _dc.Em.CreateNewElementDefinition(ae);
            SetForm();
        }

        ae.ShowReportWhenError(_dc, "Fehler beim Löschen des Elements");
    }

    private void buttonRefresh_Click(object sender, EventArgs e)
    {
        // Element-Einstellungen aktualisieren und die Datei Element.DEF bauen
        var ae = new AvaError("Elemente aktualisieren");
        // Re-entry guard: DoEvents below can deliver another click on this button while the
        // refresh is still running.
        if (_lopElementRefresh != null) return;
        _lopElementRefresh = new LengthyOperation(_dc, ae);
        _lopElementRefresh.Show();
        try
        {
            // The definition rebuild runs on a worker task while the UI thread pumps messages,
            // keeping the progress window responsive. GetResult rethrows a failure from the task,
            // and the catch turns it into an AvaError entry.
            var task = Task.Run(() => _dc.Em.CreateNewElementDefinition(ae, true));
            while (!task.IsCompleted) Application.DoEvents();
            task.GetAwaiter().GetResult();
        }
        catch (Exception ex)
        {
            ae.OnError(ex);
        }

        _lopElementRefresh.Close();
        _lopElementRefresh = null;

        // Cleanup is offered only when the refresh reported no error, only with shared rights, and
        // only when at least one element refers to positions that were not found.
        if (ae.ShowReportWhenError(_dc, "Fehler beim Aktualisieren der Elemente"))
        {
            // Positionen in den Elementen bei Bedarf bereinigen
            var aeCleanup = new AvaError("Elemente bereinigen");
            var invalidEls = _dc.Em.GetElementsWithInvalidElementPositions();
            if (_canEditShared && invalidEls.Count > 0 && AvaMessageBox.Show(
                    "Wollen Sie die betroffenen Elemente von den nicht gefundenen Positionen bereinigen?",
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                _dc.Em.ClearInvalidElementPositions(invalidEls, aeCleanup);

            aeCleanup.ShowReportMessages(_dc,
                "Elemente wurden erfolgreich bereinigt",
                "Fehler beim Bereinigen der Elemente");
        }

        // The tree is rebuilt whether or not the refresh succeeded.
        SetTreeView();
    }

    /// <summary>
    /// Always rebuilds the tree for the new Leistungsbuch, but raises SelectedLbUpdated only when
    /// the change did not come through UpdateLb.
    /// </summary>
    private void LbSelectorOnValueChanged(object sender, EventArgs e)
    {
        SetTreeView();
        if (_suspendLbUpdate) return;
        SelectedLbUpdated?.Invoke(sender, e);
    }

    private void FilterControlTreeOnFilterTextChanged(object sender, EventArgsTyped<string> e)
    {
        SetTreeView();
    }

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // The access tooltip is not disposed here; the constructor's Disposed handler takes care
        // of it.
        if (disposing)
        {
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    ///     Zeigt den Langtext zu einem ausgewählten Element an
    /// </summary>
    private void dataGridViewElementPositionen_SelectionChanged(object sender, EventArgs e)
    {
        // Called whenever the selected position row changes; it opens or updates the Langtext view
        // for that row.
        var ae = new AvaError("Langtext anzeigen");
        ShowLangtext(true, ae);
        ae.ShowReportWhenError(_dc, "Fehler beim Anzeigen des Langtextes");
    }

    private void treeViewElemente_AfterSelect(object sender, TreeViewEventArgs e)
    {
        // Folder nodes are ignored. Leaf lookup runs in non-silent mode, so a load failure is
        // reported and the user is offered deletion of the element.
        if (_suspendTrvSelectionEvent) return;
        if (e.Node.Nodes.Count > 0) return; // Keine Infos anzeigen wenn es sich um einen Knoten handelt
        SetShortInfo(GetCurrentElementFromTreeNode(e.Node, false));
        // The access targets depend on the selection, so the permission check runs again.
        if (_access != null) _ = _access.RefreshAsync();
    }

    /// <summary>
    ///     Liefert das Element aus der Baumstruktur
    /// </summary>
    private Element GetCurrentElementFromTreeNode(TreeNode selectedNode, bool silent = true)
    {
        // Nur ausgewähltes Element liefern
        Element retVal = null;
        // Returns null for no node, for folder nodes with children, and when no Leistungsbuch is
        // selected. An element found but not yet loaded is loaded on demand and replaced by the
        // loaded instance.
        if (selectedNode == null) return null;
        if (selectedNode.Nodes.Count != 0) return null;
        if (lbSelector.Value == null) return null;
        var ae = new AvaError("Element auswählen");
        var currentFolder = GetCurrentFolderFromTreeNode(selectedNode);
        retVal = _dc.Em.Elements.FirstOrDefault(e => e.Name == selectedNode.Text &&
                                                     ReferenceEquals(e.Leistungsbuch, lbSelector.Value) &&
                                                     e.Folder                        == currentFolder);
        if (retVal is { IsLoaded: false }) retVal = _dc.Em.LoadElement(retVal, ae);

        // ShowReportWhenError returns true when there was no error. With silent set, errors are
        // never shown; otherwise, on a load error, the user can choose to delete the element, in
        // which case null is returned.
        if (silent || ae.ShowReportWhenError(_dc, "Fehler beim Laden des Elements")) return retVal;
        if (AvaMessageBox.Show(Resources.FormElementBrowser_ConfirmDeletionOfElement,
                ProductConfig.Instance.ProgramName,
                MessageBoxButtons.YesNo) != DialogResult.Yes) return retVal;
        DeleteElement(retVal); // Element löschen
        return null;
    }

    /// <summary>
    ///     Liefert den aktuellen Verzeichnispfad
    /// </summary>
    private static string GetCurrentFolderFromTreeNode(TreeNode selectedNode)
    {
        // Collects the parent names from the node upward and reverses them. An element under B
        // then A yields ["A","B"], reversed to "B\A". A root-level node yields an empty array,
        // which Path.Combine turns into "".
        if (selectedNode == null) return "";
        var relPath = new List<string>();
        var rootNode = selectedNode;
        while (rootNode.Parent != null)
        {
            rootNode = rootNode.Parent;
            relPath.Add(rootNode.Name);
        }

        return Path.Combine(relPath.AsEnumerable().Reverse().ToArray());
    }

    /// <summary>
    ///     Setzt den ausgewählten Knoten im Baumbrowser anhand des Elementes zurück
    /// </summary>
    private void SetCurrentNodeFromElement(Element el)
    {
        // Walks the folder parts, accepting only nodes that have children as folders. If a part is
        // missing the selection is left as it was; otherwise the first node named after the
        // element is selected, searching the whole remaining subtree.
        if (treeViewElemente.Nodes.Count == 0 || el == null) return;
        var nodes = treeViewElemente.Nodes;
        if (!string.IsNullOrEmpty(el.Folder))
        {
            var folderParts = el.Folder.Split(Path.DirectorySeparatorChar);
            foreach (var currFolderPart in folderParts)
            {
                var folder = nodes.Find(currFolderPart, false).FirstOrDefault(tn => tn.Nodes.Count > 0);
                if (folder == null) return;
                nodes = folder.Nodes;
            }
        }

        treeViewElemente.SelectedNode = nodes.Find(el.Name, true).FirstOrDefault();
    }

    /// <summary>
    ///     Verändert die Formatierung des Bauteiltreeviews anhand der bereits eingefügten Elemente
    /// </summary>
    private void FormatTreeView()
    {
        //Ein und Ausklappverhalten der Nodes behalten
        _suspendTrvSelectionEvent = true;
        // Assigning SelectedNode raises AfterSelect; the suspend flag set just above makes that
        // handler ignore the restore.
        var currNode = treeViewElemente.SelectedNode;

        //Eingefügte Elemente rot eintragen
        foreach (TreeNode node in treeViewElemente.Nodes)
        foreach (TreeNode node1 in treeViewElemente.Nodes[node.Index].Nodes)
        foreach (TreeNode node2 in node1.Nodes)
            if (_dc.Project.ElementCol.Contains(node2.Text))
                node2.ForeColor = Color.Red;

        treeViewElemente.SelectedNode = currNode;
        _suspendTrvSelectionEvent = false;
    }

    /// <summary>
    ///     Ruft den Dialog zum Editieren des aktuellen Elements auf
    /// </summary>
    public void CallFormElement(FormElementMode mode, Element currentElement, string folder)
    {
        // The dialog shares _formLt so it can use the same Langtext form. ElementUpdated is
        // attached only while the modal dialog is open; afterwards the node of the passed element
        // is selected again.
        var f = new FormElementNew(_dc, mode, currentElement, folder, _formLt);
        f.ElementUpdated += ElementUpdated;
        f.NewFileLoaded += NewFileLoaded;
        f.ShowDialog();
        f.ElementUpdated -= ElementUpdated;
        SetCurrentNodeFromElement(currentElement);
        treeViewElemente.Focus();
    }

    /// <summary>
    ///     Setzt das übergebene Element im Projekt ein
    /// </summary>
    private bool InsertElement(Element el)
    {
        if (el == null) return false;
        var ae = new AvaError("Element einfügen");
        // Inserts into the project's selected OG and HG. ElementChanged is raised only when no
        // error was reported, and it carries the project's copy looked up by IndexWithoutFolder
        // rather than the library element.
        _dc.Em.InsertElement(el, _dc.Project, _dc.Project.SelectedOg, _dc.Project.SelectedHg,
            _dc.Project.GetUnitedOg(_dc.Project.SelectedHg), ae);
        if (!ae.ShowReportWhenError(_dc, "Elemente konnten nicht eingefügt werden!"))
            return false;
        ElementChanged?.Invoke(this, new EventArgsTyped<Element>(_dc.Project.ElementCol[el.IndexWithoutFolder]));
        return true;
    }

    /// <summary>
    ///     Weitergabe des Events
    /// </summary>
    private void ElementUpdated(object sender, EventArgsTyped<Element> e)
    {
        // After the dialog saves, the tree is rebuilt, the saved element is selected and shown,
        // and the event is passed on to this control's listeners.
        SetTreeView();
        SetCurrentNodeFromElement(e.Value);
        SetShortInfo(e.Value);
        ElementChanged?.Invoke(sender, e);
    }

    private void ShowLangtext(bool onlyUpdate, AvaError ae)
    {
        var el = GetCurrentElementFromTreeNode(treeViewElemente.SelectedNode);
        if (el == null) return;
        // Nothing is shown when no row is selected; the grid's SelectedIndex string is passed on
        // as the text index within the element's Leistungsbuch.
        if (string.IsNullOrEmpty(dataGridViewElementPositionen.SelectedIndex)) return;
        if (!ExternalFormCalls.CallLangtextForm(_dc, this, ref _formLt,
                new TextIndexClass(dataGridViewElementPositionen.SelectedIndex, true, el.Leistungsbuch, ae), 0, ContentOrigin.Normal, false)) return;
        // Navigation keys sent from the Langtext form are handed to the grid, which moves its
        // selection and so updates the text again.
        _formLt.SendNavKey += FormLtOnSendNavKey;
    }

    private void FormLtOnSendNavKey(object sender, EventArgsTyped<Keys> e)
    {
        dataGridViewElementPositionen.SendKey(e.Value);
    }

    private void lbSelector_ValueChanged(object sender, EventArgs e)
    {
        // Passes selector changes on as LbUpdated, except while UpdateLb is applying a change from
        // outside.
        if (_suspendLbUpdate) return;
        LbUpdated?.Invoke(sender, EventArgs.Empty);
    }
}
