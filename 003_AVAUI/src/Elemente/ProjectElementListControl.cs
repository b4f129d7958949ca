/*
 * A WinForms user control that shows two grids side by side: the left one lists the project
 * elements of the Leistungsbuch chosen in lbSelector, and the right one lists the inserted
 * elements of the selected Obergruppe or Hauptgruppe. InitControl must run before anything else,
 * because it stores the DataControl, wires up the Lb, Hg and Og selectors, sets up the grid
 * columns and does the first fill. Every action (new, edit, insert, delete, editing a quantity,
 * changing a selection) ends in SetControl, which rebuilds both grids from the project
 * collections. The _lbUpdated flag is shared across these paths: a Leistungsbuch change sets it,
 * so the next rebuild drops the stored column and sort state, and SetControl then resets it.
 * Changes are passed upward through the public events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using LanbeVio;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Structure;
using static LanbeVio.External.CadAvaMailSlot;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Ifc;
using AVALibrary.LbUi;
using AVALibrary.GroupUi;
using AVALibrary.General;
using System.Windows.Forms;
using LanbeVio.DataTypes.Lb;
using LanbeVio.Logics;
using UserControl = LanbeVio.UiControls.AvaUserControl;
using Control = System.Windows.Forms.Control;

namespace AVAUI.Elemente;

//**************************************************


public class ProjectElementListControl : UserControl
{
    /// <summary>
    /// Read once per type; ApplyCustomDpiLayout scales it for the button columns of the top panel.
    /// </summary>
    private static readonly int CommandCellWidth = AvaLayout.GetButtonCellWidth(ButtonRole.Command);

    private DataControl _dc;

    private ElementIconHandler _elementIconHandler;
    /// <summary>
    /// Key "" holds the base element indexes inserted anywhere in the project, and each other key
    /// is an Obergruppe index holding the base element indexes inserted under that group. It is
    /// rebuilt on every refresh of the project grid.
    /// </summary>
    private SortedDictionary<string, List<string>> _insertedElementsMap;
    /// <summary>
    /// True after a Leistungsbuch change, so both grid refreshes discard the stored user state.
    /// SetControl resets it once both grids are rebuilt.
    /// </summary>
    private bool _lbUpdated;
    private IContainer components;

    private AvaButton buttonEdit;
    private AvaButton buttonRemoveProjektelemente;
    private TableLayoutPanel tableLayoutPanelGridMain;
    private AvaDataGridView dataGridViewInsertedElemente;
    private HgSelector hgSelector;
    private OgSelector ogSelector;
    private TableLayoutPanel tableLayoutPanelLeft;
    private AvaSplitContainer splitContainer;
    private AvaButton buttonNew;
    private AvaButton buttonInsert;
    private AvaDataGridView dataGridViewProjectElements;
    private Label labelAvailableProjectelements;
    private LbSelector lbSelector;
    private AvaButton buttonRemoveEingefuegteElemente;
    private TableLayoutPanel tableLayoutPanelTop;
    private TableLayoutPanel tableLayoutPanel1;

    //**************************************************

    public ProjectElementListControl()
    {
        InitializeComponent();

        // InitializeComponent creates no container, so one is made here; the context menu is owned
        // by it and disposed with it in Dispose.
        if (components == null)
        {
            components = new Container();
        }

        var contextMenuStrip = new ContextMenuStrip(components);
        contextMenuStrip.Items.Add(new ComponentResourceManager(typeof(ProjectElementListControl)).GetString("CadShow"), null, delegate
        {
            // Before InitControl there is no DataControl, so the menu item does nothing.
            if (_dc == null)
            {
                return;
            }

            // Elements without IfcContent are skipped, and ids shared by several selected elements
            // are sent only once.
            Guid[] elementGuids = GetSelectedProjectElements()
                .Where(selectedProjectElements => selectedProjectElements.IfcContent != null)
                .SelectMany(selectedProjectElements => selectedProjectElements.IfcContent.ElementIds)
                .Distinct()
                .ToArray();
            // When no CAD connection exists, the null-conditional call sends nothing.
            _dc.M3dCadCom?.SendSelection(elementGuids, GuidOperation.NEW, false,
                "highlight");
        });
        dataGridViewProjectElements.ContextMenuStrip = contextMenuStrip;

        CaptureDesignerLayoutBaseline();
        // Fits the image to the designer width; ApplyCustomDpiLayout refits it after scaling.
        UpdateTopBackgroundImage();
    }

    /// <summary>
    /// Legt den Top-Bereich anhand der skalierten Zeilenhoehe in X und Y neu aus.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        for (int i = 0; i < tableLayoutPanelTop.RowStyles.Count; i++)
        {
            tableLayoutPanelTop.RowStyles[i].Height = DpiLayout.ScaleHeight(30);
        }

        // Columns 0 to 3 hold the New, Insert, Edit and Delete buttons, and column 6 holds the
        // delete button for inserted elements. Column 4 (percent) and column 5 (the selectors)
        // keep their designer sizes.
        for (int i = 0; i < 4; i++)
        {
            tableLayoutPanelTop.ColumnStyles[i].Width = DpiLayout.ScaleWidth(CommandCellWidth);
        }

        tableLayoutPanelTop.ColumnStyles[6].Width = DpiLayout.ScaleWidth(CommandCellWidth);
        // With 3 rows this is 90 unscaled, which matches the designer height of the outer panel's
        // first row.
        tableLayoutPanel1.RowStyles[0].Height = DpiLayout.ScaleHeight(30 * tableLayoutPanelTop.RowCount);
        UpdateTopBackgroundImage();
    }

    /// <summary>
    /// Hintergrundbild im Top-Bereich an die aktuelle Panelgroesse in X und Y anpassen.
    /// </summary>
    private void UpdateTopBackgroundImage()
    {
        // The previous image is disposed before it is replaced; on the first call there is none.
        tableLayoutPanelTop.BackgroundImage?.Dispose();
        // Decoded again from the resource bytes on every call and scaled to the panel's current
        // width.
        tableLayoutPanelTop.BackgroundImage = DpiLayout.ScaleImage(
            ConvertUtils.ByteArrayToImage(Properties.Resources.ava_1_massenberechnung_B),
            tableLayoutPanelTop.Width);
    }

    //**************************************************

    public event EventHandler ProjectPositionsUpdated;

    /// <summary>
    /// Raised only after project elements were deleted.
    /// </summary>
    public event EventHandler UsedElementsChanged;

    /// <summary>
    /// Raised from UpdateOg when the change came from an Obergruppe form or selector and someone is
    /// listening.
    /// </summary>
    public event EventHandler<EventArgsTyped<Obergruppe>> OgUpdated;

    public event EventHandler<EventArgsTyped<Hauptgruppe>> HgUpdated;

    /// <summary>
    /// Forwarded only from dialogs opened by CallFormElement, not from the correction dialog.
    /// </summary>
    public event EventHandler NewFileLoaded;

    //**************************************************

    public void InitControl(DataControl dc)
    {
        _dc = dc;
        _elementIconHandler = new ElementIconHandler();
        _lbUpdated = false;
        _insertedElementsMap = new SortedDictionary<string, List<string>>();

        // The selector starts on the project's selected Leistungsbuch.
        lbSelector.InitializeLbSelector(_dc, _dc.Project, _dc.Project.SelectedLb);
        lbSelector.ValueChanged += LbSelectorOnValueChanged;
        hgSelector.InitControl(_dc);
        hgSelector.InitData(_dc.Project);
        hgSelector.HgUpdated += UpdateHg;
        hgSelector.ProjectPositionsUpdated += ProjectPositionsUpdated;
        ogSelector.InitControl(_dc);
        ogSelector.InitData(_dc.Project);
        ogSelector.OgUpdated += UpdateOg;
        ogSelector.ProjectPositionsUpdated += ProjectPositionsUpdated;
        // Columns must exist before SetControl fills rows.
        InitDataGridProjectElemente();
        InitDataGridInsertedElemente();
        SetControl();
    }

    //**************************************************

    private void SetControl()
    {
        // The project grid goes first because it rebuilds the inserted-element map. Both grids
        // read _lbUpdated before it is reset below.
        SetDataGridProjectElementeContent();
        SetDataGridInsertedElementeContent();
        labelAvailableProjectelements.Text = Properties.Resources.ProjectElementListControl_LabelAvailableProjectElements;
        _lbUpdated = false;
    }

    private void InitDataGridProjectElemente()
    {
        // BT and IC are icon columns holding image bytes. Index is the hidden key used for
        // selection lookups, and Format is a hidden marker column for the colour rules.
        dataGridViewProjectElements.InitDataTable(_dc.ConfigPrg.UiP);
        dataGridViewProjectElements.InitDataColumns(
            new Tuple<string, Type>("BT", typeof(byte[])),
            new Tuple<string, Type>("IC", typeof(byte[])),
            "Element",
            "Index",
            "PosCount",
            "verwendet",
            "Format");

        dataGridViewProjectElements.SetColumn("Element", 
            Properties.Resources.ProjectElementListControl_PeColElement,
            AvaDataType.String, 80, true, true, true, false);
        dataGridViewProjectElements.SetHiddenColumn("Index");
        dataGridViewProjectElements.SetColumn("BT", Properties.Resources.ProjectElementListControl_PeColBt, AvaDataType.String, 30, false,
            true, true, false);
        dataGridViewProjectElements.SetColumn("IC", Properties.Resources.ProjectElementListControl_PeColIC, AvaDataType.String, 30, false,
            true, true, false);
        dataGridViewProjectElements.SetColumn("PosCount", Properties.Resources.ProjectElementListControl_PeColPos, AvaDataType.String, 35, false,
            true, true, false);
        dataGridViewProjectElements.SetColumn("verwendet", Properties.Resources.ProjectElementListControl_PeColVerw, AvaDataType.String, 35, false,
            true, true, false);
        dataGridViewProjectElements.SetHiddenColumn("Format");

        dataGridViewProjectElements.SetMultiSelect("Index", false);
        dataGridViewProjectElements.ContextMenuItems = new();
        dataGridViewProjectElements.InitExportOutput(_dc, "Projektelemente");
        var ruleCollection = new AvaDgvCellFormattingSettingsCollection();
        // SetRowProjectElemente writes "R" or "O" into Format, and these rules turn the row red or
        // orange.
        ruleCollection.Add(new AvaDgvCellFormattingSettings("R", Color.Red));
        ruleCollection.Add(new AvaDgvCellFormattingSettings("O", Color.Orange));
        dataGridViewProjectElements.SetDgvFormatRules("Format", ruleCollection);
    }

    private void SetDataGridProjectElementeContent()
    {
        // The map must be rebuilt first, since SetRowProjectElemente reads it and needs key "" to
        // exist.
        InitInsertedElementMap();
        AvaDataGridUserState userState =
            dataGridViewProjectElements.StoreUserState(AvaDataGridUserState.RMode.OnlyColsAndSortDir);

        // After a Leistungsbuch change, null is passed to RestoreUserState so the old columns and
        // sort order are not applied.
        if (_lbUpdated)
        {
            userState = null;
        }
        dataGridViewProjectElements.DataTable.Rows.Clear();

        // Only elements of the selected Leistungsbuch are listed; when the selector is empty,
        // elements with no Leistungsbuch match.
        IEnumerable<Element> elements = _dc.Project.ElementCol.Where(el => el.Leistungsbuch == lbSelector.Value);
        foreach (Element el in elements)
        {
            DataRow dr = dataGridViewProjectElements.DataTable.NewRow();
            SetRowProjectElemente(dr, el);
            dataGridViewProjectElements.DataTable.Rows.Add(dr);
        }
        // Colour rules are applied once after all rows are added.
        dataGridViewProjectElements.PerformFormat();

        dataGridViewProjectElements.RestoreUserState(userState);
    }

    private void SetRowProjectElemente(DataRow dr, Element el)
    {
        dr["BT"] = FormUtils.ImageToByteArray(_elementIconHandler.IfcContentToBauteilImage(el.Category));
        dr["IC"] = FormUtils.ImageToByteArray(_elementIconHandler.ElementToConnectionTypeImage(el));
        dr["Index"] = el.Index;
        dr["Element"] = el.Name;
        dr["PosCount"] = el.Positions.Count;
        // Usage is matched by IndexWithoutFolder, so copies of one element in different folders
        // are counted together, while the Format marker below compares full indexes.
        dr["verwendet"] = _dc.Project.InsertedElementCol.Count(ie => ie.BaseElement.IndexWithoutFolder == el.IndexWithoutFolder);

        string format = "";

        // && binds tighter than ||. The row is red when the element is inserted in the selected
        // Obergruppe, or anywhere when no Obergruppe is selected, and orange when it is inserted
        // only elsewhere. Example: E1 inserted only under Og "A" gives map {"": [E1], "A": [E1]};
        // with Og "B" selected, "B" is not a key, so the row is orange; with "A" selected it is
        // red; an element never inserted stays blank.
        if (ogSelector.Value != null && _insertedElementsMap.ContainsKey(ogSelector.Value.Index) &&
            _insertedElementsMap[ogSelector.Value.Index].Contains(el.Index) ||
            ogSelector.Value == null && _insertedElementsMap[""].Contains(el.Index))
        {
            format = "R";
        }
        else if (_insertedElementsMap[""].Contains(el.Index))
        {
            format = "O";
        }
        dr["Format"] = format;

    }

    private void InitInsertedElementMap()
    {
        _insertedElementsMap.Clear();
        // Key "" always exists, so the lookups in SetRowProjectElemente cannot fail on it.
        _insertedElementsMap[""] = [];
        foreach (InsertedElement ie in _dc.Project.InsertedElementCol)
        {
            if (!_insertedElementsMap[""].Contains(ie.BaseElement.Index))
            {
                _insertedElementsMap[""].Add(ie.BaseElement.Index);
            }
            // An inserted element without an Obergruppe, or whose Obergruppe index is empty, goes
            // only into the "" list.
            string ogIndex = ie.Obergruppe != null ? ie.Obergruppe.Index : "";
            if (string.IsNullOrEmpty(ogIndex))
            {
                continue;
            }

            if (!_insertedElementsMap.ContainsKey(ogIndex))
            {
                _insertedElementsMap[ogIndex] = [];
            }

            // Each base index appears at most once per key.
            if (!_insertedElementsMap[ogIndex].Contains(ie.BaseElement.Index))
            {
                _insertedElementsMap[ogIndex].Add(ie.BaseElement.Index);
            }
        }
    }

    private void InitDataGridInsertedElemente()
    {
        dataGridViewInsertedElemente.InitDataTable(_dc.ConfigPrg.UiP);
        dataGridViewInsertedElemente.InitDataColumns(
            "Element",
            "Index",
            "Grundwert", 
            "Menge".AsDecimal());

        dataGridViewInsertedElemente.SetColumn("Element", 
            Properties.Resources.ProjectElementListControl_ColElement,
            AvaDataType.String, 80, true, true, true, false);
        dataGridViewInsertedElemente.SetHiddenColumn("Index");
        dataGridViewInsertedElemente.SetColumn("Grundwert", Properties.Resources.ProjectElementListControl_ColGw, 
            AvaDataType.String, 80, false, true, true, false);
        dataGridViewInsertedElemente.SetColumnNumber("Menge", Properties.Resources.ProjectElementListControl_ColMenge, AvaDataType.Double, 11, false, 
            DataGridViewContentAlignment.MiddleRight, false, false, "");

        dataGridViewInsertedElemente.ContextMenuItems = new();
        dataGridViewInsertedElemente.InitExportOutput(_dc, "Eingefügte Elemente");
        // The selection is tracked through the hidden Index column, which
        // GetSelectedInsertedElement reads.
        dataGridViewInsertedElemente.SetSingleSelect("Index", true);
    }

    private void SetDataGridInsertedElementeContent()
    {
        AvaDataGridUserState userState =
            dataGridViewInsertedElemente.StoreUserState(AvaDataGridUserState.RMode.OnlyColsAndSortDir);

        if (_lbUpdated)
        {
            userState = null;
        }
        var titles = new List<string>();
        dataGridViewInsertedElemente.DataTable.Rows.Clear();
        // When the Hauptgruppe combines its Obergruppen, inserted elements of every Obergruppe
        // under it are shown, not just the selected one.
        bool ogUnited = _dc.Project.GetUnitedOg(_dc.Project.SelectedHg);
        IEnumerable<InsertedElement> elements = _dc.Project.InsertedElementCol.Where(v =>
            v.Obergruppe == null || v.Obergruppe == _dc.Project.SelectedOg || ogUnited && v.Obergruppe.HauptgruppeParent == _dc.Project.SelectedHg);

        // Rows are deduplicated by base element name: the first inserted element with a given name
        // is shown and later ones are dropped. For example, two "Wand" entries in different
        // Obergruppen of a combined Hauptgruppe give one row carrying the first entry's Menge.
        foreach (InsertedElement currentIe in elements)
        {
            DataRow dr = dataGridViewInsertedElemente.DataTable.NewRow();
            SetRowInsertedElemente(dr, currentIe);
            if (!titles.Contains(currentIe.BaseElement.Name))
            {
                dataGridViewInsertedElemente.DataTable.Rows.Add(dr);
                titles.Add(currentIe.BaseElement.Name);
            }
        }

        dataGridViewInsertedElemente.RestoreUserState(userState);
    }

    private static void SetRowInsertedElemente(DataRow dr, InsertedElement currentIe)
    {
        dr["Element"] = currentIe.BaseElement.Name;
        dr["Index"] = currentIe.Index;
        dr["Grundwert"] = currentIe.BaseElement.Grundwert.ShortDisplay;
        dr["Menge"] = currentIe.Menge;
    }

    private void dataGridViewInsertedElemente_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        // A double-click on the header row comes with RowIndex -1 and is ignored.
        if (e.RowIndex < 0)
        {
            return;
        }
        GetSelectedInsertedElement();
        // Opens the correction dialog for the base element behind the selected row.
        CallFormElementKorrektur(GetSelectedInsertedElement().BaseElement);
    }

    private void dataGridViewInsertedElemente_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
        GetSelectedInsertedElement();
    }

    private void dataGridViewInsertedElemente_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        // Only edits to the Menge column are handled; other columns return right after the lookup.
        InsertedElement selectedElement = GetSelectedInsertedElement();
        bool changed = false;
        AvaError error;
        if (!dataGridViewInsertedElemente.IsColIndexOneOfColumns(e.ColumnIndex, 
                "Menge"))
        {
            return;
        }

        decimal decimalValue = dataGridViewInsertedElemente.GetDecimalValue(e.ColumnIndex, e.RowIndex);

        // An unchanged value causes no update, no error report and no refresh.
        if (decimalValue != selectedElement.Menge)
        {
            selectedElement.Menge = decimalValue;
            // Writes the stored decimal back into the cell, so the grid shows what the model
            // holds.
            dataGridViewInsertedElemente.Rows[e.RowIndex].Cells["Menge"].Value =
                selectedElement.Menge;
            changed = true;
        }

        if (!changed)
        {
            return;
        }
        error = new AvaError("Eingefügtes Element aktualisieren");

        // Errors are collected in the AvaError object and shown below only if any occurred.
        _dc.Em.UpdateInsertedElement(selectedElement, error);

        error.ShowReportWhenError(_dc, "Fehler bei Aktualisierung der eingefügten Elemente", true);

        // Notifies listeners and then rebuilds both grids, so the edited row is recreated.
        UpdateChangesInOpenForms();
    }

    private void buttonEdit_Click(object sender, EventArgs e)
    {
        // SelectedIndex is the hidden Index value of the current row; a stale or empty value does
        // nothing.
        string element = dataGridViewProjectElements.SelectedIndex;
        if (!_dc.Project.ElementCol.Contains(element))
        {
            return;
        }
        Element currentElement = _dc.Project.ElementCol[element];
        if (currentElement == null)
        {
            return;
        }
        CallFormElement(FormElementMode.EditProject, currentElement);
    }

    private void CallFormElement(FormElementMode mode, Element currentElement)
    {
        // Shown modally and disposed once it closes. ElementUpdated refreshes this control and
        // NewFileLoaded is passed upward.
        using var formElementNew = new FormElementNew(_dc, mode, currentElement, "", null);
        formElementNew.ElementUpdated += ElementUpdated;
        formElementNew.NewFileLoaded += NewFileLoaded;
        formElementNew.ShowDialog();
    }

    private void buttonRemoveProjectElements_Click(object sender, EventArgs e)
    {
        var error = new AvaError("Projektelement löschen");
        foreach (Element element in GetSelectedProjectElements())
        {
            // The check uses reference equality on BaseElement. Elements still in use stay and are
            // reported as warnings, and the remaining selected elements are still removed.
            if (_dc.Project.InsertedElementCol.Any(ie => ie.BaseElement == element))
            {
                error.OnError(element.Name, ErrorType.Warning, "Element kann nicht gelöscht werden, da es im Projekt verwendet wird!");
            }
            else
            {
                _dc.Project.ElementCol.Remove(element);
            }
        }
        error.ShowReportWhenError(_dc, "Fehler beim Löschen eines Projektelements", false);
        UpdateChangesInOpenForms();
        UsedElementsChanged?.Invoke(this, EventArgs.Empty);
    }

    private void buttonRemoveEingefuegteElemente_Click(object sender, EventArgs e)
    {
        var error = new AvaError("Eingefügtes Element löschen");
        InsertedElement selectedElement = GetSelectedInsertedElement();
        if (selectedElement == null)
        {
            return;
        }

        // The removal is told whether the selected Hauptgruppe combines its Obergruppen.
        _dc.Em.RemoveInsertedElement(selectedElement, _dc.Project.GetUnitedOg(_dc.Project.SelectedHg), error);

        error.ShowReportWhenError(_dc, "Fehler beim Löschen eines eingefügten Elements", false);
        UpdateChangesInOpenForms();
    }

    //**************************************************

    public void UpdateHg(object sender, EventArgsTyped<Hauptgruppe> e)
    {
        // If nobody listens, or the sender is neither a Hauptgruppe form nor an HgSelector, the
        // new value is applied to the local selector. Otherwise the event is forwarded with this
        // control as sender.
        if (HgUpdated == null || 
            !(sender is FormHauptgruppe || sender is HgSelector))
        {
            hgSelector.Value = e.Value;
            hgSelector.SetHauptgruppe();
            return;
        }
        HgUpdated(this, e);
    }

    public void UpdateOg(object sender, EventArgsTyped<Obergruppe> e)
    {
        // Switching to an Obergruppe of another Leistungsbuch, or to none, marks the stored grid
        // state as outdated.
        if (_dc.Project.SelectedOg != null &&
            _dc.Project.SelectedOg.Leistungsbuch != e.Value?.Leistungsbuch)
        {
            _lbUpdated = true;
        }

        if (OgUpdated == null || 
            !(sender is FormObergruppe || sender is OgSelector))
        {
            ogSelector.Value = e.Value;
            ogSelector.SetObergruppe();
        }
        else
        {
            // Unlike UpdateHg, the original sender is kept.
            OgUpdated(sender, e);
        }

        // The Lb selector follows the Obergruppe's Leistungsbuch, and a null Obergruppe passes
        // null. Both grids are then rebuilt.
        UpdateLb(e.Value?.Leistungsbuch);
        SetControl();
    }

    /// <summary>
    /// Collects the elements of all selected rows, skipping indexes no longer in ElementCol. If
    /// none match, it falls back to the single SelectedIndex. The result may be empty.
    /// </summary>
    private ElementCollection GetSelectedProjectElements()
    {
        ElementCollection returnElements = [];
        foreach (DataGridViewRow dataGridViewRow in dataGridViewProjectElements.SelectedRowsMulti)
        {
            string index = dataGridViewProjectElements.GetIndex(dataGridViewRow.Index);
            if (_dc.Project.ElementCol.Contains(index))
            {
                returnElements.Add(_dc.Project.ElementCol[index]);
            }
        }

        if (returnElements.Count == 0 && _dc.Project.ElementCol.Contains(dataGridViewProjectElements.SelectedIndex))
        {
            returnElements.Add(_dc.Project.ElementCol[dataGridViewProjectElements.SelectedIndex]);
        }
        return returnElements;
    }

    private InsertedElement GetSelectedInsertedElement()
    {
        string index = dataGridViewInsertedElemente.SelectedIndex;
        // Returns null when nothing is selected or the row's index is no longer in the collection.
        return _dc.Project.InsertedElementCol.Contains(index) ? _dc.Project.InsertedElementCol[index] : null;
    }

    private void CallFormElementKorrektur(Element el)
    {
        // Opens in the element's own folder and does not pass NewFileLoaded on. The handler is
        // detached after the dialog closes.
        var form = new FormElementNew(_dc, FormElementMode.EditProject, el, el.Folder, null);
        form.ElementUpdated += ElementUpdated;
        form.ShowDialog();
        form.ElementUpdated -= ElementUpdated;
    }

    public void ElementUpdated(object sender, EventArgsTyped<Element> e)
    {
        // A changed element's Leistungsbuch is adopted only while no Leistungsbuch is chosen.
        UpdateLbIfEmpty(e.Value?.Leistungsbuch);
        UpdateChangesInOpenForms();
    }

    public void UpdateLbIfEmpty(Leistungsbuch lb)
    {
        if (lb == null || lbSelector.Value != null)
        {
            return;
        }

        UpdateLb(lb);
        SetControl();
    }

    private void UpdateLb(Leistungsbuch lb)
    {
        // For the same Leistungsbuch, neither the flag nor the selector changes.
        if (lbSelector.Value == lb)
        {
            return;
        }

        _lbUpdated = true;
        lbSelector.UpdateLb(this, new EventArgsTyped<Leistungsbuch>(lb));
    }

    private void LbSelectorOnValueChanged(object sender, EventArgs e)
    {
        _lbUpdated = true;
        SetControl();
    }

    private void UpdateChangesInOpenForms()
    {
        // Listeners are notified before this control rebuilds its grids.
        ProjectPositionsUpdated?.Invoke(this, EventArgs.Empty);
        SetControl();
    }

    //**************************************************
    #region neu, einfügen

    private void buttonNew_Click(object sender, EventArgs e)
    {
        // A null element opens the dialog for creating a new project element.
        CallFormElement(FormElementMode.NewProject, null);
    }

    private void buttonInsert_Click(object sender, EventArgs e)
    {
        ElementCollection selectedElements = GetSelectedProjectElements();
        var error = new AvaError("Element einfügen");
        // The target Leistungsbuch comes from the selected Obergruppe, or else from the project.
        // If it differs from the listed one, nothing is inserted; for example, Og in Lb "X" while
        // the list shows Lb "Y" gives a fatal error.
        Leistungsbuch lb = ogSelector.Value != null ? ogSelector.Value.Leistungsbuch : _dc.Project.SelectedLb;

        if (lbSelector.Value != lb)
        {
            error.OnError("Element einfügen", ErrorType.Fatal, 
                "Das Leistungsbuch der verfügbaren Projektelemente passt nicht zur Zielgruppe.");
        }
        else if (selectedElements.Count == 0)
        {
            error.OnError("Element einfügen", ErrorType.Fatal, "Kein Element zum Einfügen ausgewählt");
        }
        else
        {
            foreach (Element element in selectedElements)
            {
                // Item1 holds the inserted elements. A null result or an empty list raises no
                // event, and the event is raised once for each element that produced inserts.
                var insertedElements = _dc.Em.InsertElement(element, _dc.Project, ogSelector.Value, hgSelector.Value,
                    _dc.Project.GetUnitedOg(hgSelector.Value), error)?.Item1;
                if (insertedElements is { Count: > 0 })
                {
                    ProjectPositionsUpdated?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        error.ShowReportWhenError(_dc, "Elemente konnten nicht eingefügt werden!", true);

        // The rebuild runs even when nothing was inserted.
        SetControl();
    }
    #endregion

    private void dataGridViewInsertedElemente_DeleteKeyPressed(object sender, EventArgs e)
    {
        // The Delete key reuses the button's Click handler.
        buttonRemoveEingefuegteElemente.PerformClick();
    }

    private void dataGridViewProjectElements_DeleteKeyPressed(object sender, EventArgs e)
    {
        buttonRemoveProjektelemente.PerformClick();
    }

    protected override void Dispose(bool disposing)
    {
        // components holds the context menu strip built in the constructor.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: a 7-column, 3-row top panel holds the Lb selector, the label, the Hg and
    /// Og selectors and the buttons, and the split container below it holds the project grid on the
    /// left and the inserted-element grid on the right.
    /// </summary>
    private void InitializeComponent()
    {
        buttonEdit = new AvaButton();
        buttonRemoveProjektelemente = new AvaButton();
        tableLayoutPanelGridMain = new TableLayoutPanel();
        dataGridViewInsertedElemente = new AvaDataGridView();
        hgSelector = new HgSelector();
        ogSelector = new OgSelector();
        buttonRemoveEingefuegteElemente = new AvaButton();
        tableLayoutPanelLeft = new TableLayoutPanel();
        dataGridViewProjectElements = new AvaDataGridView();
        buttonNew = new AvaButton();
        buttonInsert = new AvaButton();
        lbSelector = new LbSelector();
        labelAvailableProjectelements = new Label();
        splitContainer = new AvaSplitContainer();
        tableLayoutPanel1 = new TableLayoutPanel();
        tableLayoutPanelTop = new TableLayoutPanel();
        tableLayoutPanelGridMain.SuspendLayout();
        ((ISupportInitialize)dataGridViewInsertedElemente).BeginInit();
        tableLayoutPanelLeft.SuspendLayout();
        ((ISupportInitialize)dataGridViewProjectElements).BeginInit();
        ((ISupportInitialize)splitContainer).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        tableLayoutPanelTop.SuspendLayout();
        SuspendLayout();
        // 
        // buttonEdit
        // 
        buttonEdit.Location = new System.Drawing.Point(195, 57);
        buttonEdit.Name = "buttonEdit";
        buttonEdit.Anchor = AnchorStyles.Left;
        buttonEdit.TabIndex = 17;
        buttonEdit.Text = "Korrektur";
        buttonEdit.UseVisualStyleBackColor = true;
        buttonEdit.Click += buttonEdit_Click;
        // 
        // buttonRemoveProjektelemente
        // 
        buttonRemoveProjektelemente.Location = new System.Drawing.Point(291, 57);
        buttonRemoveProjektelemente.Name = "buttonRemoveProjektelemente";
        buttonRemoveProjektelemente.Anchor = AnchorStyles.Left;
        buttonRemoveProjektelemente.TabIndex = 12;
        buttonRemoveProjektelemente.Text = "Löschen";
        buttonRemoveProjektelemente.UseVisualStyleBackColor = true;
        buttonRemoveProjektelemente.Click += buttonRemoveProjectElements_Click;
        // 
        // tableLayoutPanelGridMain
        // 
        tableLayoutPanelGridMain.ColumnCount = 2;
        tableLayoutPanelGridMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelGridMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
        tableLayoutPanelGridMain.Controls.Add(dataGridViewInsertedElemente, 0, 0);
        tableLayoutPanelGridMain.Dock = DockStyle.Fill;
        tableLayoutPanelGridMain.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelGridMain.Name = "tableLayoutPanelGridMain";
        tableLayoutPanelGridMain.RowCount = 1;
        tableLayoutPanelGridMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelGridMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 378F));
        tableLayoutPanelGridMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 378F));
        tableLayoutPanelGridMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 378F));
        tableLayoutPanelGridMain.Size = new System.Drawing.Size(341, 378);
        tableLayoutPanelGridMain.TabIndex = 13;
        // 
        // dataGridViewInsertedElemente
        // 
        dataGridViewInsertedElemente.AllowUserToAddRows = false;
        dataGridViewInsertedElemente.AllowUserToDeleteRows = false;
        dataGridViewInsertedElemente.AllowUserToResizeColumns = false;
        dataGridViewInsertedElemente.AllowUserToResizeRows = false;
        dataGridViewInsertedElemente.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewInsertedElemente.BackgroundColor = SystemColors.ControlLightLight;
        dataGridViewInsertedElemente.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanelGridMain.SetColumnSpan(dataGridViewInsertedElemente, 2);
        dataGridViewInsertedElemente.DefaultCellStyle = new DataGridViewCellStyle
        {
            Alignment = DataGridViewContentAlignment.MiddleLeft,
            BackColor = SystemColors.Window,
            Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0),
            ForeColor = SystemColors.ControlText,
            SelectionBackColor = SystemColors.Highlight,
            SelectionForeColor = SystemColors.HighlightText,
            WrapMode = DataGridViewTriState.False
        };
        dataGridViewInsertedElemente.Dock = DockStyle.Fill;
        dataGridViewInsertedElemente.Location = new System.Drawing.Point(3, 3);
        dataGridViewInsertedElemente.MultiSelect = false;
        dataGridViewInsertedElemente.Name = "dataGridViewInsertedElemente";
        dataGridViewInsertedElemente.RowHeadersVisible = false;
        dataGridViewInsertedElemente.SelectedIndex = "";
        dataGridViewInsertedElemente.SelectionMode = AvaSelectionMode.FullRowSelect;
        dataGridViewInsertedElemente.ShowCellToolTips = false;
        dataGridViewInsertedElemente.Size = new System.Drawing.Size(335, 372);
        dataGridViewInsertedElemente.TabIndex = 8;
        dataGridViewInsertedElemente.VirtualMode = true;
        dataGridViewInsertedElemente.DeleteKeyPressed += dataGridViewInsertedElemente_DeleteKeyPressed;
        dataGridViewInsertedElemente.CellBeginEdit += dataGridViewInsertedElemente_CellBeginEdit;
        dataGridViewInsertedElemente.CellEndEdit += dataGridViewInsertedElemente_CellEndEdit;
        dataGridViewInsertedElemente.CellMouseDoubleClick += dataGridViewInsertedElemente_CellMouseDoubleClick;
        // 
        // hgSelector
        // 
        hgSelector.AllowCreateNew = true;
        tableLayoutPanelTop.SetColumnSpan(hgSelector, 2);
        hgSelector.Dock = DockStyle.Fill;
        hgSelector.Location = new System.Drawing.Point(387, 3);
        hgSelector.Name = "hgSelector";
        hgSelector.Size = new System.Drawing.Size(340, 21);
        hgSelector.TabIndex = 20;
        // 
        // ogSelector
        // 
        ogSelector.AllowCreateNew = true;
        tableLayoutPanelTop.SetColumnSpan(ogSelector, 2);
        ogSelector.Dock = DockStyle.Fill;
        ogSelector.IgnoreOgZusammengefasst = false;
        ogSelector.Location = new System.Drawing.Point(387, 30);
        ogSelector.Name = "ogSelector";
        ogSelector.Size = new System.Drawing.Size(340, 21);
        ogSelector.TabIndex = 21;
        // 
        // buttonRemoveEingefuegteElemente
        // 
        buttonRemoveEingefuegteElemente.Location = new System.Drawing.Point(637, 57);
        buttonRemoveEingefuegteElemente.Name = "buttonRemoveEingefuegteElemente";
        buttonRemoveEingefuegteElemente.Anchor = AnchorStyles.Left;
        buttonRemoveEingefuegteElemente.TabIndex = 24;
        buttonRemoveEingefuegteElemente.Text = "Löschen";
        buttonRemoveEingefuegteElemente.UseVisualStyleBackColor = true;
        buttonRemoveEingefuegteElemente.Click += buttonRemoveEingefuegteElemente_Click;
        // 
        // tableLayoutPanelLeft
        // 
        tableLayoutPanelLeft.ColumnCount = 4;
        tableLayoutPanelLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
        tableLayoutPanelLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
        tableLayoutPanelLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
        tableLayoutPanelLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelLeft.Controls.Add(dataGridViewProjectElements, 0, 0);
        tableLayoutPanelLeft.Dock = DockStyle.Fill;
        tableLayoutPanelLeft.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelLeft.Name = "tableLayoutPanelLeft";
        tableLayoutPanelLeft.RowCount = 1;
        tableLayoutPanelLeft.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelLeft.Size = new System.Drawing.Size(379, 378);
        tableLayoutPanelLeft.TabIndex = 14;
        // 
        // dataGridViewProjectElements
        // 
        dataGridViewProjectElements.AllowUserToAddRows = false;
        dataGridViewProjectElements.AllowUserToDeleteRows = false;
        dataGridViewProjectElements.AllowUserToResizeColumns = false;
        dataGridViewProjectElements.AllowUserToResizeRows = false;
        dataGridViewProjectElements.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewProjectElements.BackgroundColor = SystemColors.ControlLightLight;
        dataGridViewProjectElements.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanelLeft.SetColumnSpan(dataGridViewProjectElements, 4);
        dataGridViewProjectElements.DefaultCellStyle = new DataGridViewCellStyle
        {
            Alignment = DataGridViewContentAlignment.MiddleLeft,
            BackColor = SystemColors.Window,
            Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0),
            ForeColor = SystemColors.ControlText,
            SelectionBackColor = SystemColors.Highlight,
            SelectionForeColor = SystemColors.HighlightText,
            WrapMode = DataGridViewTriState.False
        };
        dataGridViewProjectElements.Dock = DockStyle.Fill;
        dataGridViewProjectElements.Location = new System.Drawing.Point(3, 3);
        dataGridViewProjectElements.MultiSelect = false;
        dataGridViewProjectElements.Name = "dataGridViewProjectElements";
        dataGridViewProjectElements.RowHeadersVisible = false;
        dataGridViewProjectElements.SelectedIndex = "";
        dataGridViewProjectElements.SelectionMode = AvaSelectionMode.FullRowSelect;
        dataGridViewProjectElements.ShowCellToolTips = false;
        dataGridViewProjectElements.Size = new System.Drawing.Size(373, 372);
        dataGridViewProjectElements.TabIndex = 23;
        dataGridViewProjectElements.VirtualMode = true;
        dataGridViewProjectElements.DeleteKeyPressed += dataGridViewProjectElements_DeleteKeyPressed;
        // 
        // buttonNew
        // 
        buttonNew.Location = new System.Drawing.Point(3, 57);
        buttonNew.Name = "buttonNew";
        buttonNew.Anchor = AnchorStyles.Left;
        buttonNew.TabIndex = 21;
        buttonNew.Text = "Neu";
        buttonNew.UseVisualStyleBackColor = true;
        buttonNew.Click += buttonNew_Click;
        // 
        // buttonInsert
        // 
        buttonInsert.Location = new System.Drawing.Point(99, 57);
        buttonInsert.Name = "buttonInsert";
        buttonInsert.Anchor = AnchorStyles.Left;
        buttonInsert.TabIndex = 22;
        buttonInsert.Text = "Einfügen";
        buttonInsert.UseVisualStyleBackColor = true;
        buttonInsert.Click += buttonInsert_Click;
        // 
        // labelAvailableProjectelements
        // 
        labelAvailableProjectelements.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        labelAvailableProjectelements.AutoSize = true;
        labelAvailableProjectelements.BackColor = Color.Transparent;
        tableLayoutPanelTop.SetColumnSpan(labelAvailableProjectelements, 2);
        labelAvailableProjectelements.Location = new System.Drawing.Point(3, 41);
        labelAvailableProjectelements.Name = "labelAvailableProjectelements";
        labelAvailableProjectelements.Size = new System.Drawing.Size(138, 13);
        labelAvailableProjectelements.TabIndex = 24;
        labelAvailableProjectelements.Text = "Verfügbare Projektelemente";
        labelAvailableProjectelements.TextAlign = ContentAlignment.BottomLeft;
        // 
        // lbSelector
        // 
        tableLayoutPanelTop.SetColumnSpan(lbSelector, 4);
        lbSelector.Dock = DockStyle.Fill;
        lbSelector.Location = new System.Drawing.Point(3, 3);
        lbSelector.Name = "lbSelector";
        lbSelector.SelectorMode = LbSelector.LbSelectorMode.Default;
        lbSelector.Size = new System.Drawing.Size(378, 24);
        lbSelector.TabIndex = 25;
        // 
        // splitContainer
        // 
        splitContainer.Dock = DockStyle.Fill;
        splitContainer.Location = new System.Drawing.Point(3, 93);
        splitContainer.Name = "splitContainer";
        // 
        // splitContainer.Panel1
        // 
        splitContainer.Panel1.Controls.Add(tableLayoutPanelLeft);
        splitContainer.Panel1MinSize = 0;
        // 
        // splitContainer.Panel2
        // 
        splitContainer.Panel2.Controls.Add(tableLayoutPanelGridMain);
        splitContainer.Panel2MinSize = 0;
        splitContainer.Size = new System.Drawing.Size(724, 369);
        splitContainer.SplitterDistance = 379;
        splitContainer.TabIndex = 15;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 1;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.Controls.Add(splitContainer, 0, 1);
        tableLayoutPanel1.Controls.Add(tableLayoutPanelTop, 0, 0);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 2;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.Size = new System.Drawing.Size(730, 465);
        tableLayoutPanel1.TabIndex = 16;
        // 
        // tableLayoutPanelTop
        // 
        tableLayoutPanelTop.ColumnCount = 7;
        tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
        tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelTop.Controls.Add(hgSelector, 5, 0);
        tableLayoutPanelTop.Controls.Add(ogSelector, 5, 1);
        tableLayoutPanelTop.Controls.Add(lbSelector, 0, 0);
        tableLayoutPanelTop.Controls.Add(labelAvailableProjectelements, 0, 1);
        tableLayoutPanelTop.Controls.Add(buttonRemoveProjektelemente, 3, 2);
        tableLayoutPanelTop.Controls.Add(buttonRemoveEingefuegteElemente, 6, 2);
        tableLayoutPanelTop.Controls.Add(buttonEdit, 2, 2);
        tableLayoutPanelTop.Controls.Add(buttonInsert, 1, 2);
        tableLayoutPanelTop.Controls.Add(buttonNew, 0, 2);
        tableLayoutPanelTop.Dock = DockStyle.Fill;
        tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelTop.Margin = new Padding(0);
        tableLayoutPanelTop.Name = "tableLayoutPanelTop";
        tableLayoutPanelTop.RowCount = 3;
        tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelTop.Size = new System.Drawing.Size(730, 90);
        tableLayoutPanelTop.TabIndex = 16;
        // 
        // ProjectElementListControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel1);
        Font = new System.Drawing.Font("Segoe UI", 9.5F);
        MinimumSize = new System.Drawing.Size(0, 0);
        Name = "ProjectElementListControl";
        Size = new System.Drawing.Size(730, 465);
        tableLayoutPanelGridMain.ResumeLayout(false);
        ((ISupportInitialize)dataGridViewInsertedElemente).EndInit();
        tableLayoutPanelLeft.ResumeLayout(false);
        ((ISupportInitialize)dataGridViewProjectElements).EndInit();
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanelTop.ResumeLayout(false);
        tableLayoutPanelTop.PerformLayout();
        ResumeLayout(false);
    }
}
