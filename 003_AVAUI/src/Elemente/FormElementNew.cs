/*
 * Provides a dialog that creates, copies or edits an element: a name and folder, a category with
 * its quantity settings, description and note texts, and a list of positions from one
 * Leistungsbuch, each with a factor and an M-Code. The public constructors load a working copy
 * into _currentElement, and the Load handler fills every control from that copy. Before any action
 * that rebuilds the controls, SaveFormContents writes them back in a fixed order: the common
 * fields first, then the quantity control, then the positions grid. The category decides which
 * MassenControl is placed in the left layout, and that control's events refill the M-Code list and
 * the detail table. OK validates the element, asks about warnings, saves through
 * Dc.Em.TrySaveElement and raises ElementUpdated; the flags _formIsLoading,
 * _suspendCategoryChanged and _suspendSelectionChanged keep handlers quiet while the form sets its
 * own controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.UiControls.RichEdit;
using AVALibrary;
using AVALibrary.General;
using AVALibrary.Ifc;
using AVALibrary.LbUi;
using AVALibrary.RichTextEdit;
using AVALibrary.Selectors;
using AVALibrary.TextBrowser;
using AVAUI.Properties;

namespace AVAUI.Elemente;

public class FormElementNew : AvaForm
{
    /// <summary>
    /// Set once by a public constructor. It picks the title, the default of the global checkbox,
    /// whether the index is checked as new on save, and whether the original element is handed to
    /// TrySaveElement.
    /// </summary>
    private readonly FormElementMode _mode;
    /// <summary>
    /// Last result of the resource-edit binding callback. A save to the global store goes ahead
    /// only while this is true.
    /// </summary>
    private bool _canSaveShared;
    /// <summary>
    /// Working copy that every control reads from and writes into. A public constructor may replace
    /// the default instance that the private constructor creates.
    /// </summary>
    private readonly Element _currentElement;
    /// <summary>
    /// Element passed in by the caller. It is the argument of ElementUpdated, the element
    /// TrySaveElement replaces when the index is not checked, and the base that CanExchangeLb looks
    /// for among inserted elements.
    /// </summary>
    private readonly Element? _originalElement;
    /// <summary>
    /// Choices for the M-Code combo column. ComboValuesUpdated refills this list in place, so the
    /// same list object stays handed to the grid; it starts with only the short display of
    /// Massencode.None.
    /// </summary>
    private readonly List<string> _currentMassencodes;
    /// <summary>
    /// True while Load runs, so the radio, properties-updated and grid-leave handlers do not save
    /// or rebuild a half-filled form.
    /// </summary>
    private bool _formIsLoading;
    /// <summary>
    /// One-shot flag. It is set just before the combo is reverted to the old category, so the
    /// ValueChanged call caused by that revert returns at once and clears the flag.
    /// </summary>
    private bool _suspendCategoryChanged;
    /// <summary>
    /// Set after a successful Leistungsbuch exchange. From then on SaveDataGridContent and
    /// ShowLangtext keep the element's own position texts instead of reloading them by text index.
    /// </summary>
    private bool _lbExchanged;

    #region Methoden

    /// <summary>
    /// Fixes the first three rows of the left layout (category bar, name, folder) at 30 units
    /// scaled for the current DPI. This replaces the unscaled 30 set by the designer.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        SetStandardInputRowHeight(0);
        SetStandardInputRowHeight(1);
        SetStandardInputRowHeight(2);
    }

    private void SetStandardInputRowHeight(int rowIndex)
    {
        var rowStyle = tableLayoutPanelLeft.RowStyles[rowIndex];
        rowStyle.SizeType = SizeType.Absolute;
        rowStyle.Height = DpiLayout.ScaleHeight(30);
    }

    /// <summary>
    /// Getter returns None whenever the free-element radio is checked, whatever the combo still
    /// shows. The setter checks the matching radio and enables the combo only for a real category.
    /// For None it leaves the combo value untouched and only disables the combo. Checking a radio
    /// raises radio_CheckedChanged, which saves and rebuilds the form unless _formIsLoading is set.
    /// </summary>
    private ElementCategory CurrentElementCategory
    {
        get
        {
            ElementCategory elementCategory = comboBoxCategory?.Value;
            if (radioButtonFreeElement.Checked)
            {
                elementCategory = ElementCategory.None;
            }

            return elementCategory;
        }

        set
        {
            if (value != ElementCategory.None)
            {
                radioButtonBuildingElement.Checked = true;
                comboBoxCategory.Enabled = true;
                comboBoxCategory.Value = value;
            }
            else
            {
                radioButtonFreeElement.Checked = true;
                comboBoxCategory.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Shared base of both public constructors. It creates the default element and code list,
    /// registers the DPI-dependent exchange icon, and wires the resource-edit binding.
    /// </summary>
    private FormElementNew(DataControl dc)
        : base(dc, "WsFormElementKorrektur", "", false)
    {
        InitializeComponent();

        var componentResourceManager = new ComponentResourceManager(typeof(FormElementNew));
        DpiLayout.RegisterDpiAwareButtonImage(buttonExchangeLb,
            (Image) componentResourceManager.GetObject("ExchangeLbImage16"),
            (Image)componentResourceManager.GetObject("ExchangeLbImage32"),
            new Size(16, 16));

        _currentElement = new Element();
        _currentMassencodes = [Massencode.None.ShortDisplay];

        _formLt = null;
        _suspendSelectionChanged = false;
        _suspendCategoryChanged = false;
        _formIsLoading = false;

        // The lambda builds the target list again on each refresh, so the element path always
        // follows the current name and folder. It asks for modify rights on the element's own file
        // and on Element.DEF, and for delete rights on the elements folder.
        var resourceEditBinding = new ResourceEditBinding(this, () =>
        [
            new ResourceTarget(Element.GetElementPath(Dc.ConfigSys.PathElements, this._currentElement),
                ResourceOperation.Modify),
            new ResourceTarget(Path.Combine(Dc.ConfigSys.PathElements, "Element.DEF"),
                ResourceOperation.Modify),
            new ResourceTarget(Dc.ConfigSys.PathElements, ResourceOperation.Delete,
                isFolder: true)
        ], allowed =>
        {
            // The global checkbox is locked only in EditGlobal. OK stays enabled for project-only
            // saves even when shared saving is not allowed.
            _canSaveShared = allowed;
            checkBoxGlobalElement.Enabled = _mode != FormElementMode.EditGlobal;
            buttonOK.Enabled = allowed || !checkBoxGlobalElement.Checked;
        });
        // Permissions are checked first when the dialog appears and again after every user edit of
        // the name, because the name changes the element path.
        Shown += (_, _) => resourceEditBinding.RefreshAsync();
        // Toggling the checkbox only re-evaluates OK from the last known permission; it does not
        // start a new check.
        checkBoxGlobalElement.CheckedChanged += (_, _) => buttonOK.Enabled = _canSaveShared || !checkBoxGlobalElement.Checked;
        textBoxName.UserInputChanged += (_, _) => resourceEditBinding.RefreshAsync();
    }

    /// <summary>
    /// Builds a new element from IFC content. A template is copied and marked as a project element;
    /// without one, the name is taken from the IFC reference display. Category, IFC content and
    /// Leistungsbuch always come from the arguments and override the template's values.
    /// </summary>
    public FormElementNew(DataControl dc, UnitedIfcContent ifc, Leistungsbuch? lb, Element? templateElement)
        : this(dc)
    {
        _mode = FormElementMode.NewFromIfc;

        if (templateElement != null)
        {
            _currentElement = new Element(templateElement) { ProjectElement = true };
        }
        else
        {
            _currentElement.Name = ifc.ReferenceDisplay;
        }

        _currentElement.Category = ifc.Category;
        _currentElement.IfcContent = ifc;
        _currentElement.Leistungsbuch = lb;
    }

    /// <summary>
    /// General constructor for every other mode. With an original element, any mode except
    /// NewGlobal edits a copy of it. Otherwise an empty element gets the given folder, and in
    /// NewGlobal the original is still kept in _originalElement.
    /// </summary>
    public FormElementNew(
        DataControl dc,
        FormElementMode mode,
        Element? originalElement,
        string folder,
        FormLangtextView? formLt)
        : this(dc)
    {
        _mode = mode;

        if (formLt != null)
        {
            _formLt = formLt;
        }

        _originalElement = originalElement;

        if (_originalElement != null && mode != FormElementMode.NewGlobal)
        {
            _currentElement = new Element(_originalElement);
        }
        else
        {
            _currentElement.Folder = folder;
        }
    }

    /// <summary>
    /// Order matters here: the title and checkbox caption are set by mode, the controls and grids
    /// are initialised, the detail section is hidden, and the category is set, which flips the
    /// radios. Then the template formulas are applied, SetForm fills everything, and the load
    /// messages are reported.
    /// </summary>
    private void FormElementKorrektur_Load(object sender, EventArgs e)
    {
        _formIsLoading = true;

        MachineConfig.LoadSplitterLocation(splitContainer, ref Dc.ConfigMch.SlFormElementNew);

        switch (this._mode)
        {
            case FormElementMode.NewGlobal:
            case FormElementMode.NewFromIfc:
            case FormElementMode.NewProject:
                Text = Resources.FormElementEdit_FormTitle_CreateNewElement;
                checkBoxGlobalElement.Text = Resources.FormElementEdit_CaptionInsertInGlobal;
                break;
            case FormElementMode.EditGlobal:
                Text = Resources.FormElementEdit_FormTitle_EditGlobalElement;
                checkBoxGlobalElement.Text = Resources.FormElementEdit_CaptionElementIsGlobal;
                break;
            case FormElementMode.EditProject:
                Text = Resources.FormElementEdit_FormTitle_EditProjectElement;
                checkBoxGlobalElement.Text = Resources.FormElementEdit_CaptionSaveGlobal;
                break;
            case FormElementMode.Copy:
                Text = Resources.FormElementEdit_FormTitle_CopyElement;
                checkBoxGlobalElement.Text = Resources.FormElementEdit_CaptionElementIsGlobal;
                break;
        }

        if (DesignMode)
        {
            return;
        }

        this.InitForm();

        this.SetMassenDetailSection(false);
        this.CurrentElementCategory = this._currentElement.Category;
        // Makes the same call as a category change, treating the previous category as None.
        Dc.Em.ApplyTemplateFormulas(this._currentElement, ElementCategory.None, this.CurrentElementCategory);

        var ae = new AvaError("Element laden");
        this.SetForm(ae);
        ae.ShowReportMessages(Dc, "Element laden", "Fehler beim Laden des Elements", false);

        _formIsLoading = false;
    }

    /// <summary>
    /// Closes the position selection window if it is still open and closes the langtext window,
    /// then stores the splitter position in the machine configuration.
    /// </summary>
    private void FormElementKorrektur_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (_posSelectionForm is { IsDisposed: false })
        {
            _posSelectionForm.Close();
        }

        ExternalFormCalls.CloseLangtextForm(this, _formLt);

        MachineConfig.SaveSplitterLocation(splitContainer, out Dc.ConfigMch.SlFormElementNew);
    }

    /// <summary>
    /// Sets the fixed column layout. The hidden TextIndex is the row key used by SetSingleSelect
    /// and by every lookup in Positions. The hidden T column holds "z" for project additions, and
    /// SaveDataGridContent reads it back. The M-Code column takes its choices from
    /// _currentMassencodes.
    /// </summary>
    private void InitDataGridPositions()
    {
        dataGridViewPositions.InitDataTable(Dc.ConfigPrg.UiP);
        dataGridViewPositions.InitDataColumns("TextIndex", "Position", "T", "Stichwort", "EH", nameof(ElementPosition.Faktor).AsDecimal(), "M-Code");
        dataGridViewPositions.SetHiddenColumn("TextIndex");
        dataGridViewPositions.SetColumn("Position", Resources.FormElementNew_ColPosition,
            AvaDataType.String, 120, false);
        dataGridViewPositions.SetColumn("Stichwort", Resources.FormElementNew_ColStichwort,
            AvaDataType.String, 80);
        dataGridViewPositions.SetColumn("EH", Resources.FormElementNew_ColEinheit,
            AvaDataType.String, 40, false);
        dataGridViewPositions.SetHiddenColumn("T");
        dataGridViewPositions.SetColumnNumber("Faktor", Resources.FormElementNew_ColFaktor,
            AvaDataType.Decimal, 5, false, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        dataGridViewPositions.SetColumn("M-Code", Resources.FormElementNew_ColMCode,
            AvaDataType.String, 50, false);
        // The column width is measured from the strings that GetMCodeEntries returns.
        dataGridViewPositions.SetColumnWidth("M-Code", 50, GetMCodeEntries(), false);
        dataGridViewPositions.SetComboboxColumn("M-Code", _currentMassencodes, "EH");
        dataGridViewPositions.SetSingleSelect("TextIndex");

        dataGridViewPositions.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
        {
            {nameof(ElementPosition.Faktor), new EditCellJumpInfo(nameof(ElementPosition.Faktor), "EH")}
        };
        dataGridViewPositions.ContextMenuItems = new ContextMenuMapContainer();
        dataGridViewPositions.InitExportOutput(Dc, "Elementpositionen");

        InitDataGridDynamicPart();
    }

    /// <summary>
    /// Widths of the Position and EH columns depend on the current positions and the main window
    /// font, so they are recomputed on every refill.
    /// </summary>
    private void InitDataGridDynamicPart()
    {
        dataGridViewPositions.SetColumnWidth("Position",
            _currentElement.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP.FMainWindow.Font, PosTyp.Folgeposition));
        dataGridViewPositions.SetColumnWidth("EH",
            _currentElement.Positions.GetEinheitDisplayLength(Dc.ConfigPrg.UiP.FMainWindow.Font,
                Dc.ConfigPrg.EhAntiSuperscript));
    }

    /// <summary>
    /// Lists the components of the active quantity property. The GUID column is the one copied to
    /// the clipboard.
    /// </summary>
    private void InitDataGridDetails()
    {
        dataGridViewDetails.InitDataTable(Dc.ConfigPrg.UiP);
        dataGridViewDetails.InitDataColumns("Id", "Guid", "Name", "Wert");
        dataGridViewDetails.SetHiddenColumn("Id");
        dataGridViewDetails.SetColumn("Guid", "GUID", AvaDataType.String, 160, false);
        dataGridViewDetails.SetColumn("Name", Resources.FormElementNew_ColName, AvaDataType.String, 80);
        dataGridViewDetails.SetColumn("Wert", Resources.FormElementNew_ColWert, AvaDataType.String, 80);
        dataGridViewDetails.ClipboardColumn = "Guid";
        dataGridViewDetails.ContextMenuItems = new ContextMenuMapContainer();
        dataGridViewDetails.InitExportOutput(Dc, "Detailtabelle");
    }

    /// <summary>
    /// Raised only after a successful save. It carries the original element when one was given,
    /// otherwise the working copy.
    /// </summary>
    public event EventHandler<EventArgsTyped<Element>>? ElementUpdated;

    /// <summary>
    /// Rebuilds all rows from the collection. Selection-changed handling is muted during the
    /// rebuild, so ShowLangtext does not run for each intermediate selection. The grid's user state
    /// is stored before the clear and restored after it.
    /// </summary>
    private void SetDataGridPositionsContent(ElementPositionCollection positionDictionary)
    {
        _suspendSelectionChanged = true;

        var state = dataGridViewPositions.StoreUserState();

        InitDataGridDynamicPart();

        dataGridViewPositions.DataTable.Rows.Clear();
        // Pending combo picks, keyed by text index, are read by SaveDataGridContent. Clearing them
        // here drops unsaved picks, which is why callers save the grid before refilling it.
        dataGridViewPositions.ComboBoxValues.Clear();

        foreach (var element in positionDictionary)
        {
            var dr = dataGridViewPositions.DataTable.NewRow();
            SetRow(dr, element);
            dataGridViewPositions.DataTable.Rows.Add(dr);
        }

        dataGridViewPositions.RestoreUserState(state);
        // Width and choices are reapplied after the rows are added, because the code list may have
        // changed since the last call.
        dataGridViewPositions.SetColumnWidth("M-Code", 50, GetMCodeEntries(), false);
        dataGridViewPositions.SetComboboxColumn("M-Code", _currentMassencodes, "EH");

        _suspendSelectionChanged = false;
    }

    /// <summary>
    /// Builds the strings used to measure the M-Code column: the header followed by each current
    /// code, each with "_" appended. For the codes "A" and "LB" the result is header + "_", "A_"
    /// and "LB_".
    /// </summary>
    private string[] GetMCodeEntries()
    {
        var list = new List<string> { Resources.FormElementNew_ColMCode + "_" };

        foreach (var s in _currentMassencodes)
        {
            list.Add(s + "_");
        }

        return list.ToArray();
    }

    /// <summary>
    /// Fills one position row. Faktor is written only when the position's unit is set; otherwise
    /// the cell is left unset. T gets "z" for project additions, and SaveDataGridContent uses that
    /// mark to pick the project text.
    /// </summary>
    private void SetRow(DataRow dr, ElementPosition ep)
    {
        dr["TextIndex"] = ep.ParentPt.TextIndex;
        dr["Position"] = ConvertUtils.PositionstextToDgvPosition(ep.ParentPt, true);
        dr["Stichwort"] = ep.ParentPt.GetKurztext(ep.ContentId);
        dr["M-Code"] = ep.Reference;
        dr["T"] = ep.ParentPt.Herkunft == PosHerkunft.Projektzusatz ? "z" : "";
        var dwEinheit = ep.ParentPt.GetEinheit(ep.ContentId);
        dr["EH"] = EinheitClass.ToString(dwEinheit, Dc.ConfigPrg.EhAntiSuperscript);
        if (EinheitClass.IsSet(dwEinheit))
        {
            dr["Faktor"] = ep.Faktor;
        }
    }

    /// <summary>
    /// The table is cleared first, so a null property or one without components leaves it empty.
    /// </summary>
    private void SetDataGridViewDetail(AvaElementProperty? aep)
    {
        dataGridViewDetails.DataTable.Rows.Clear();

        if (aep?.Components == null)
        {
            return;
        }

        foreach (var content in aep.Components)
        {
            var dr = dataGridViewDetails.DataTable.NewRow();
            SetRow(dr, content);
            dataGridViewDetails.DataTable.Rows.Add(dr);
        }
    }

    private static void SetRow(DataRow dr, ElementPropertyComponent component)
    {
        dr["Id"] = component.Id;
        dr["Name"] = component.Name;
        dr["Guid"] = component.IfcGuid.ToIfcGuid();
        dr["Wert"] = component.Value;
    }

    /// <summary>
    /// The combo is initialised with the element's category before its ValueChanged handler is
    /// attached. The Leistungsbuch selector starts with the element's Leistungsbuch, falling back
    /// to the project's selected one.
    /// </summary>
    private void InitForm()
    {
        comboBoxCategory.InitializeComboBox(_currentElement.Category, false, Dc.ConfigPrg.ShowGermanIfcTranslations);
        comboBoxCategory.ValueChanged += ComboBoxCategoryOnValueChanged;

        lbSelector.InitializeLbSelector(Dc, Dc.Project, _currentElement.Leistungsbuch ?? Dc.Project.SelectedLb);
        UpdateLbSelector();

        InitDataGridPositions();
        InitDataGridDetails();
    }

    /// <summary>
    /// Category change: IFC content is dropped while the free radio is checked, and the form is
    /// saved so the reload below keeps the user's edits. IFC content or non-zero ratios need
    /// confirmation, and Cancel reverts the combo. The quantity control and content are then
    /// rebuilt and the template formulas moved from the old category to the new one.
    /// </summary>
    private void ComboBoxCategoryOnValueChanged(object? sender, EventArgsTyped<ElementCategory> e)
    {
        if (_suspendCategoryChanged)
        {
            _suspendCategoryChanged = false;
            return;
        }

        if (!radioButtonBuildingElement.Checked)
        {
            _currentElement.IfcContent = null;
        }

        var oldCategory = _currentElement.Category;

        SaveFormContents();

        // A ratio counts as set only when its magnitude exceeds 0.009: 0.005 is ignored, 0.01
        // triggers the question.
        if (_currentElement.IfcContent != null
            || _currentElement.MRatios.ToArray().Any(d => Math.Abs(d) > 0.009))
        {
            if (DialogResult.OK != AvaMessageBox.Show(
                Resources.FormElementNew_ConfirmResetIfcContent,
                ProductConfig.Instance.ProgramName,
                MessageBoxButtons.OKCancel))
            {
                // Reverting the combo raises ValueChanged again, and this flag makes that call
                // return at once.
                _suspendCategoryChanged = true;
                comboBoxCategory.Value = oldCategory;
                return;
            }

            _currentElement.IfcContent = null;
            _currentElement.MRatios = new MRatioCollection();
        }

        var ae = new AvaError("Elementtyp ändern");
        this.SetMassenControl(this.CurrentElementCategory, ae);
        this.SetContent(this.CurrentElementCategory, ae);

        Dc.Em.ApplyTemplateFormulas(this._currentElement, oldCategory, this.CurrentElementCategory);
        UpdateFreeFormulaDisplay();
        ae.ShowReportWhenError(Dc, "Fehler beim Ändern des Elementtyps");
    }

    /// <summary>
    /// Sets the global checkbox default by mode: cleared for NewFromIfc, EditProject and
    /// NewProject, checked for NewGlobal, EditGlobal and Copy. The quantity control, content and
    /// formula overview are then rebuilt from the working copy.
    /// </summary>
    private void SetForm(AvaError ae)
    {
        switch (this._mode)
        {
            case FormElementMode.NewFromIfc:
                checkBoxGlobalElement.Checked = false;
                break;
            case FormElementMode.EditProject:
                checkBoxGlobalElement.Checked = false;
                break;
            default:
                checkBoxGlobalElement.Checked = _mode != FormElementMode.NewProject;
                break;
        }

        checkBoxGlobalElement.Enabled = _mode != FormElementMode.EditGlobal;
        this.SetMassenControl(this.CurrentElementCategory, ae);
        this.SetContent(this.CurrentElementCategory, ae);
        textBoxFormulaOverview.Text = this._currentElement.CustomFormulas.GetStringOutput();
    }

    /// <summary>
    /// Maps the category to a quantity control; None, All and Unknown get MassenMisc. A category
    /// without a branch leaves the current control in place. Custom formulas whose id matches an
    /// allowed code, ignoring case, are then removed and reported as errors. For example, a formula
    /// "l" is removed when the control allows "L".
    /// </summary>
    public void SetMassenControl(ElementCategory category, AvaError ae)
    {
        if (category == ElementCategory.None || category == ElementCategory.All)
        {
            PlaceNewMassenControl(new MassenMisc(), ae);
        }
        else if (category == ElementCategory.Wall)
        {
            PlaceNewMassenControl(new MassenWall(), ae);
        }
        else if (category == ElementCategory.Door)
        {
            PlaceNewMassenControl(new MassenDoor(), ae);
        }
        else if (category == ElementCategory.Window)
        {
            PlaceNewMassenControl(new MassenWindow(), ae);
        }
        else if (category == ElementCategory.OpeningElement)
        {
            PlaceNewMassenControl(new MassenOpeningElement(), ae);
        }
        else if (category == ElementCategory.Stair)
        {
            PlaceNewMassenControl(new MassenStair(), ae);
        }
        else if (category == ElementCategory.Roof)
        {
            PlaceNewMassenControl(new MassenRoof(), ae);
        }
        else if (category == ElementCategory.Slab)
        {
            PlaceNewMassenControl(new MassenSlab(), ae);
        }
        else if (category == ElementCategory.Space)
        {
            PlaceNewMassenControl(new MassenSpace(), ae);
        }
        else if (category == ElementCategory.Beam)
        {
            PlaceNewMassenControl(new MassenBeam(), ae);
        }
        else if (category == ElementCategory.Column)
        {
            PlaceNewMassenControl(new MassenColumn(), ae);
        }
        else if (category == ElementCategory.BuildingElementProxy)
        {
            PlaceNewMassenControl(new MassenBuildingElementProxy(), ae);
        }
        else if (category == ElementCategory.Railing)
        {
            PlaceNewMassenControl(new MassenRailing(), ae);
        }
        else if (category == ElementCategory.Footing)
        {
            PlaceNewMassenControl(new MassenFooting(), ae);
        }
        else if (category == ElementCategory.Covering)
        {
            PlaceNewMassenControl(new MassenCovering(), ae);
        }
        else if (category == ElementCategory.CurtainWall)
        {
            PlaceNewMassenControl(new MassenCurtainWall(), ae);
        }
        else if (category == ElementCategory.Furniture)
        {
            PlaceNewMassenControl(new MassenFurniture(), ae);
        }
        else if (category == ElementCategory.Plate)
        {
            PlaceNewMassenControl(new MassenPlate(), ae);
        }
        else if (category == ElementCategory.Unknown)
        {
            PlaceNewMassenControl(new MassenMisc(), ae);
        }

        foreach (var mc in massenControl.AllowedMassencodes)
        {
            if (_currentElement.CustomFormulas.Any(s => s.Id.Equals(mc, StringComparison.OrdinalIgnoreCase)))
            {
                _currentElement.CustomFormulas.Remove(mc);
                ae.OnError(_currentElement.Name, ErrorType.Error,
                    "Formel für {0} wurde entfernt, da dieser Variablenname bei dem aktuellen Elementtyp nicht erlaubt ist!",
                    mc);
            }
        }
    }

    /// <summary>
    /// Swaps the control in row 5 of the left layout, spanning two columns. Handlers are attached
    /// before InitControl, so events raised during initialisation already reach this form.
    /// </summary>
    private void PlaceNewMassenControl(MassenControl mc, AvaError ae)

    {
        tableLayoutPanelLeft.Controls.Remove(massenControl);
        massenControl = mc;
        massenControl.Dock = DockStyle.Fill;
        tableLayoutPanelLeft.Controls.Add(massenControl, 0, 5);
        tableLayoutPanelLeft.SetColumnSpan(massenControl, 2);
        massenControl.AvailableMassenCodesUpdated += ComboValuesUpdated;
        massenControl.PropertiesUpdated += MassenControlOnPropertiesUpdated;
        massenControl.ActivePropertyChanged += MassenControlOnActivePropertyChanged;
        massenControl.NewFileLoaded += NewFileLoaded;

        massenControl.InitControl(Dc, _currentElement, ae);
    }

    /// <summary>
    /// Ignored during Load. Otherwise the common fields are saved first, because SetContent writes
    /// name, folder and texts back from the element.
    /// </summary>
    private void MassenControlOnPropertiesUpdated(object? sender, EventArgsTyped<AvaElementPropertyCollection> e)
    {
        if (_formIsLoading)
        {
            return;
        }

        SaveCommonElementData();

        var ae = new AvaError("Properties aktualisieren");

        SetContent(CurrentElementCategory, ae);

        ae.ShowReportMessages(Dc, "Properties aktualisieren", "Fehler beim Fehler Properties aktualisieren", true);
    }

    public event EventHandler? NewFileLoaded;

    /// <summary>
    /// Shows or hides the detail title and table. Row 4 is absolute and becomes 19 scaled units;
    /// row 5 is a percent row, so 25 means 25 percent. Hiding sets both rows to 0 and removes both
    /// controls.
    /// </summary>
    private void SetMassenDetailSection(bool set)
    {
        var items = new Control[] { labelDetailTitle, dataGridViewDetails };

        if (set)
        {
            tableLayoutPanelRight.RowStyles[4].Height = DpiLayout.ScaleHeight(19);
            tableLayoutPanelRight.RowStyles[5].Height = 25;

            foreach (var control in items)
            {
                tableLayoutPanelRight.Controls.Add(control);
            }
        }
        else
        {
            tableLayoutPanelRight.RowStyles[4].Height = 0;
            tableLayoutPanelRight.RowStyles[5].Height = 0;

            foreach (var control in items)
            {
                tableLayoutPanelRight.Controls.Remove(control);
            }
        }
    }

    /// <summary>
    /// Null and an empty component list both hide the section, because a null count compared with 0
    /// yields false.
    /// </summary>
    private void MassenControlOnActivePropertyChanged(object? sender, EventArgsTyped<AvaElementProperty> e)
    {
        this.SetMassenDetailSection(e.Value?.Components?.Count > 0);
        labelDetailTitle.Text = string.Format(Resources.FormElementNew_LabelDetailTitle, e.Value?.DisplayName ?? "");

        SetDataGridViewDetail(e.Value);
    }

    /// <summary>
    /// Fills name, folder and category, then loads each rich editor with its tab made current. The
    /// user's tab is restored afterwards, and the positions grid is refilled last.
    /// </summary>
    private void SetContent(ElementCategory curEleCat, AvaError ae)
    {
        var selectedTab = tabControlText.SelectedTab;
        textBoxName.Text = _currentElement.Name;
        textBoxFolder.Text = _currentElement.Folder;
        // Setting the category can toggle the radios and so raise their handler.
        this.CurrentElementCategory = curEleCat;

        tabControlText.SelectedTab = tabPageBeschreibung;
        devXEditorBeschreibung.Clear();
        devXEditorBeschreibung.SetText(Dc, _currentElement.Beschreibung, Dc.ConfigPrg.UiP.FLangtext, true, ae, 
                new IRefItem(string.Format(Resources.FormElementNew_RefElementXDescription, _currentElement.Name)));

        tabControlText.SelectedTab = tabPageNotiz;
        devXEditorNotiz.Clear();
        devXEditorNotiz.SetText(Dc, _currentElement.Notiz, Dc.ConfigPrg.UiP.FLangtext, true, ae,
            new IRefItem(string.Format(Resources.FormElementNew_RefElementXNotes, _currentElement.Name)));

        tabControlText.SelectedTab = selectedTab;

        this.SetDataGridPositionsContent(_currentElement.Positions);
    }

    /// <summary>
    /// Kept as a field so the selection handler can lock the Leistungsbuch choice and FormClosing
    /// can close the window. The using block in buttonAdd_Click disposes it.
    /// </summary>
    private FormPositionSelection? _posSelectionForm;

    /// <summary>
    /// Creates the browser state if it is missing and selects the selector's current Leistungsbuch
    /// in it. The window opens on the element's Leistungsbuch, or on the selector value when the
    /// element has none.
    /// </summary>
    private void buttonAdd_Click(object sender, EventArgs e)
    {
        var machineConfig = Dc.ConfigMch;
        machineConfig.LbElementPosBrowserState ??= new LbBrowserState();
        Dc.ConfigMch.LbElementPosBrowserState.SelectLb(lbSelector.CurrentLbNumber, lbSelector.CurrentLbNumber, false);

        // The selection window is modal over this modal dialog. Shown beside it, modeless, it fell
        // behind this dialog once one of its own dialogs (the LB overview) had closed, and under
        // Mono every click on it brought this dialog back to the front: no position could be picked.
        using (_posSelectionForm = new FormPositionSelection(Dc, Dc.Project,
                   _currentElement.Leistungsbuch ?? lbSelector.Value, null, FormPositionSelection.PosSelectionMode.ElementPos))
        {
            _posSelectionForm.PositionSelected += PosSelectionFormOnPositionSelected;

            // Once the element has positions, the Leistungsbuch choice is locked so all its
            // positions stay from one Leistungsbuch.
            if (_currentElement.Positions.Count > 0)
            {
                _posSelectionForm.LockLeistungsbuchSelection();
            }

            _posSelectionForm.ShowDialog(this);
        }
    }

    /// <summary>
    /// Saves the grid before removing a row, so edits in other rows survive the refill. Only the
    /// first selected row is removed. The selector is updated because the count may drop to 0,
    /// which makes the Leistungsbuch editable again.
    /// </summary>
    private void buttonDelete_Click(object sender, EventArgs e)
    {
        if (dataGridViewPositions.SelectedRowsMulti.Count == 0)
        {
            return;
        }

        if (!this.SaveDataGridContent())
        {
            return;
        }

        _currentElement.Positions.Remove(dataGridViewPositions.SelectedRowsMulti[0].Cells["TextIndex"].Value.ToString());
        _currentElement.Positions.UpdateIndex();

        this.SetDataGridPositionsContent(_currentElement.Positions);
        UpdateLbSelector();
    }

    /// <summary>
    /// False without positions. Also false when the project holds any inserted element based on
    /// this element: the original, or the working copy when there is none.
    /// </summary>
    private bool CanExchangeLb
    {
        get
        {
            if (_currentElement.Positions.Count <= 0)
            {
                return false;
            }

            return !Dc.Project.InsertedElementCol.Any(ie => ie.BaseElement == (_originalElement ?? _currentElement));
        }
    }

    /// <summary>
    /// Saves the grid, closes the selection window and runs the exchange dialog on the working
    /// copy. After success, later saves keep the exchanged texts. The langtext refresh passes true,
    /// so it updates only a window that is already open.
    /// </summary>
    private void buttonExchangeLb_Click(object sender, EventArgs e)
    {
        if (!this.CanExchangeLb)
        {
            return;
        }

        if (!this.SaveDataGridContent())
        {
            return;
        }

        _posSelectionForm?.Close();

        using var frm = new AVAUI.Misc.FormLeistungsbuchManipulate(Dc, _currentElement);

        frm.ShowDialog(this);

        if (!frm.Successful)
        {
            return;
        }

        _lbExchanged = true;

        UpdateLbSelector();
        SetDataGridPositionsContent(_currentElement.Positions);
        ShowLangtext(true);
    }

    private void buttonLangtext_Click(object sender, EventArgs e)
    {
        ShowLangtext(false);
    }

    private FormLangtextView? _formLt;

    /// <summary>
    /// A non-empty message from the name check stays in the error provider, and SaveFormContents
    /// refuses to continue while it is there.
    /// </summary>
    private void textBoxName_UserInputChanged(object? sender, EventArgs e)
    {
        avaErrorProvider.SetError(textBoxName,
            Validator.CheckElementName(textBoxName.Text));
    }

    /// <summary>
    /// A global save without rights returns silently. saveInProject is true when the checkbox is
    /// cleared or the mode is a project or IFC mode. So EditGlobal with the box checked saves
    /// globally only, while NewProject with it checked saves to both. The dialog closes only on
    /// success, but the report appears in either case.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e)
    {
        if (checkBoxGlobalElement.Checked && !_canSaveShared)
        {
            return;
        }

        avaErrorProvider.Clear();
        var ae = new AvaError("Element speichern");

        if (!this.SaveFormContents(true))
        {
            return;
        }

        if (this.SaveElement(
                _currentElement,
                checkBoxGlobalElement.Checked,
                !checkBoxGlobalElement.Checked || _mode == FormElementMode.EditProject || _mode == FormElementMode.NewProject || _mode == FormElementMode.NewFromIfc,
                ae))
        {
            if (_originalElement != null && ElementUpdated != null)
            {
                ElementUpdated.Invoke(this, new EventArgsTyped<Element>(_originalElement));
            }
            else
            {
                ElementUpdated?.Invoke(this, new EventArgsTyped<Element>(_currentElement));
            }

            Close();
        }

        ae.ShowReportConfirmationOrError(Dc, "Element erfolgreich gespeichert", "Speichern des Elements abgebrochen", false);
    }

    /// <summary>
    /// Refuses while any error provider message is set. Writes back in a fixed order: common
    /// fields, then the quantity control, then the grid. Only OK passes validateMassencodes.
    /// </summary>
    private bool SaveFormContents(bool validateMassencodes = false)
    {
        if (this.avaErrorProvider.Count != 0)
        {
            FormUtils.ShowMessageBoxError("Fehler beheben um fortzufahren!");
            return false;
        }

        this.SaveCommonElementData();

        this.massenControl.SaveControl();

        return SaveDataGridContent(validateMassencodes);
    }

    /// <summary>
    /// ProjectElement is always the inverse of the global checkbox.
    /// </summary>
    private void SaveCommonElementData()
    {
        _currentElement.Name = textBoxName.Text;
        _currentElement.Leistungsbuch = lbSelector.Value;
        _currentElement.Beschreibung = (LargeString) devXEditorBeschreibung.Save().LangtextInternal;
        _currentElement.Notiz = (LargeString) devXEditorNotiz.Save().LangtextInternal;
        _currentElement.Category = this.CurrentElementCategory;
        _currentElement.ProjectElement = !checkBoxGlobalElement.Checked;
    }

    /// <summary>
    /// Runs the save with its own error collector and shows its messages before returning the
    /// result.
    /// </summary>
    private bool SaveDataGridContent(bool validateMassencodes = false)
    {
        var ae = new AvaError("Elementpositionen speichern");
        var success = SaveDataGridContent(ae, validateMassencodes);
        ae.ShowReportMessages(Dc, "Elementpositionen speichern", 
            "Fehler beim Speichern der Elementpositionen", false);
        return success;
    }

    /// <summary>
    /// Builds a fresh collection from the rows and replaces Positions only when no error was
    /// recorded, so a failed save leaves the old positions untouched. A pending combo pick
    /// overrides the cell's value. When validation is on, a row with a unit but no code is marked
    /// and skipped.
    /// </summary>
    private bool SaveDataGridContent(AvaError ae, bool validateMassencodes)
    {
        var pd = new ElementPositionCollection();

        for (var i = 0; i < dataGridViewPositions.Rows.Count; i++)
        {
            var textIndex = dataGridViewPositions.Rows[i].Cells["TextIndex"].Value?.ToString() ?? "";
            var elementPosition =
                _currentElement.Positions.Contains(textIndex)
                    ? _currentElement.Positions[textIndex]
                    : null;
            // The Faktor column index is the same for every row.
            var idx = dataGridViewPositions.GetColumn(nameof(ElementPosition.Faktor)).Index;
            var faktor = dataGridViewPositions.GetDecimalValue(idx, i);
            var EH = dataGridViewPositions.Rows[i].Cells["EH"].Value.ToString() ?? "";
            var mCode = dataGridViewPositions.Rows[i].Cells["M-Code"].Value.ToString() ?? "";
            if (dataGridViewPositions.ComboBoxValues.TryGetValue(textIndex, out var newCode))
            {
                mCode = newCode;
            }

            var cell = dataGridViewPositions.Rows[i].Cells["M-Code"];
            cell.ErrorText = "";

            if (validateMassencodes
                && !string.IsNullOrEmpty(EH)
                && string.IsNullOrEmpty(mCode))
            {
                cell.ErrorText = new ComponentResourceManager(typeof(FormElementNew)).GetString("MassencodeRequired")!;
                ae.OnError(textIndex, ErrorType.Error, cell.ErrorText);
                continue;
            }

            // Existing positions are copied with the new code and factor when the Leistungsbuch
            // was exchanged or the position is a project addition. Other rows are reloaded by text
            // index.
            if (elementPosition != null && (_lbExchanged ||
                                            elementPosition.ParentPt.Herkunft ==
                                            PosHerkunft.Projektzusatz))
            {
                pd.Add(new ElementPosition(elementPosition) { Reference = mCode, Faktor = faktor });
            }
            else
            {
                var ti = LogicItemLoad.GetTextIndexFromString(textIndex, Dc.Project, ae, true);
                var ptProject = Dc.Ptm.GetPositionstextStamm(ti, ae);

                var ptCompanion = PosTextManager.GetPositionstextProject(Dc.Project, ti);
                var companionPreferred = false;

                // Rows marked "z" use the project text. Otherwise, when both the master text and
                // the project text exist and the equality check does not return -1, the new
                // position gets PreferStamm.
                if (dataGridViewPositions.Rows[i].Cells["T"].Value.ToString() == "z")
                {
                    ptProject = ptCompanion;
                }
                else if (ptCompanion != null && ptProject != null
                    && ptProject.IsPositionstextEqual(ptCompanion, false, true) != -1)
                {
                    companionPreferred = true;
                }

                if (ptProject == null)
                {
                    ae.OnError("Elementpositionen", ErrorType.Error, "Position {0} konnte nicht geladen werden!", textIndex);
                    continue;
                }

                // ContentId is kept from the previous position, or taken from the text's most
                // recently selected content for a new row.
                var ep = new ElementPosition(ptProject, mCode, faktor)
                {
                    PreferStamm = companionPreferred,
                    ContentId = elementPosition?.ContentId ?? ptProject.RecentSelectedContentId
                };

                pd.Add(ep);
            }
        }

        if (!ae.IsSuccessful(false))
        {
            return false;
        }

        pd.UpdateIndex();
        _currentElement.Positions = pd;
        return true;
    }

    /// <summary>
    /// New and copy modes always count as having a changed index. Edits compare the original index
    /// with the current one. Validator findings go into ae, and only a clean result goes on to the
    /// warnings and the save. The original is passed only when editing; an exception is recorded so
    /// the result becomes false.
    /// </summary>
    private bool SaveElement(Element currentElement, bool saveGlobally, bool saveInProject, AvaError ae)
    {
        var validator = Validator.InitializeValidator(Dc, ae);

        var checkIndex = _mode == FormElementMode.NewGlobal
                         || _mode == FormElementMode.Copy
                         || _mode == FormElementMode.NewFromIfc
                         || _mode == FormElementMode.NewProject;
        var hasChangedIndex = checkIndex || _originalElement.Index != currentElement.Index;

        var ok = false;

        foreach (var ed in validator.CheckElement(Dc.Project.ElementCol, currentElement, saveGlobally,
                     saveInProject, hasChangedIndex, "", checkIndex))
        {
            ae.ErrorList.Add(ed);
        }

        if (ae.IsSuccessful(false))
        {
            if (!this.ContinueOverPotentialWarnings(currentElement, saveGlobally))
            {
                return false;
            }

            try
            {
                if (!Dc.Em.TrySaveElement(checkIndex ? null : _originalElement, 
                        currentElement, saveGlobally, saveInProject, ae))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }

            ok = ae.IsSuccessful(false);
        }

        return ok;
    }

    /// <summary>
    /// Asks two questions, each only when its condition holds. Saving globally in a new or copy
    /// mode asks before overwriting an existing global index. An element without positions asks
    /// before saving. Answering No to either stops the save.
    /// </summary>
    private bool ContinueOverPotentialWarnings(Element e, bool saveGlobally)
    {
        if (saveGlobally
            && Dc.Em.Elements.Contains(e.Index)
            && _mode != FormElementMode.EditGlobal
            && _mode != FormElementMode.EditProject
            && AvaMessageBox.Show(
                Resources.FormElementNew_QOverwriteExistingGlobalElement,
                ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.No)
        {
            return false;
        }

        if (e.Positions.Count == 0 &&
            AvaMessageBox.Show(
                Resources.FormElementNew_NoElementPositionsSelectedConfirmContinue,
                ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.No)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Rebuilds the list from the control's codes followed by the custom formula keys, without
    /// removing duplicates. It then resets the grid bindings so the combos show the new list.
    /// </summary>
    private void ComboValuesUpdated(object? sender, EventArgsTyped<List<string>> e)
    {
        _currentMassencodes.Clear();

        foreach (var mc in e.Value)
        {
            this._currentMassencodes.Add(mc);
        }

        foreach (var mc in _currentElement.CustomFormulas.GetKeys())
        {
            this._currentMassencodes.Add(mc);
        }

        this.dataGridViewPositions.BindingSource.ResetBindings(true);
    }

    /// <summary>
    /// A selector change goes into the working copy at once.
    /// </summary>
    private void UpdateLbSelected(object? sender, EventArgs e)
    {
        _currentElement.Leistungsbuch = lbSelector.Value;
    }

    /// <summary>
    /// The exchange button follows CanExchangeLb. The Leistungsbuch is editable only while there
    /// are no positions, and the element's Leistungsbuch is pushed into the selector when it is
    /// set.
    /// </summary>
    private void UpdateLbSelector()
    {
        buttonExchangeLb.Enabled = this.CanExchangeLb;
        lbSelector.SelectorMode = _currentElement.Positions.Count == 0
            ? LbSelector.LbSelectorMode.EditableWithButton
            : LbSelector.LbSelectorMode.NotEditableWithButton;

        if (_currentElement.Leistungsbuch != null)
        {
            lbSelector.UpdateLb(this, new EventArgsTyped<Leistungsbuch>(_currentElement.Leistungsbuch));
        }
    }

    /// <summary>
    /// Saves the grid first, because the refill below drops unsaved edits. For an element without
    /// positions, the first selected position sets its Leistungsbuch. Positions from any other
    /// Leistungsbuch are reported and skipped. For example, a selection from A, A and B on an empty
    /// element sets A, adds two positions and reports B.
    /// </summary>
    private void PosSelectionFormOnPositionSelected(object? sender, PositionstextEventArgs e)
    {
        if (!this.SaveDataGridContent())
        {
            return;
        }

        var hierfuerLbErstellen = _currentElement.Positions.Count == 0;

        var error = new AvaError("Elementpositionen einfügen");

        foreach (var position in e.PtList)
        {
            if (hierfuerLbErstellen)
            {
                _currentElement.Leistungsbuch = position.Leistungsbuch;
                hierfuerLbErstellen = false;
            }

            if (position.Leistungsbuch != _currentElement.Leistungsbuch)
            {
                error.OnError("Elementpositionen", ErrorType.Error, "Position {0} stammt aus einem anderen Leistungsbuch und wurde nicht eingefügt!", 
                    position.PrintPosNumber(false, "Z", false));
                continue;
            }

            if (!Dc.Project.Zusatzpositionen.Contains(position))
            {
                Dc.Project.Zusatzpositionen.Add(position);
            }

            // Stored under the text index with an empty code and factor 1, so selecting a position
            // again resets its code and factor.
            _currentElement.Positions[position.TextIndex] = new ElementPosition(position, "", 1);
        }

        this.SetDataGridPositionsContent(_currentElement.Positions);

        if (_currentElement.Positions.Count > 0)
        {
            _posSelectionForm?.LockLeistungsbuchSelection();
        }

        UpdateLbSelector();
        error.ShowReportWhenError(Dc, "Fehler beim Einfügen der Elementpositionen");
        BringToFront();
    }

    /// <summary>
    /// When onlyUpdate is true, only an open window is refreshed and none is opened. Exchanged
    /// texts and project additions are shown from the element's own texts in a view-only window.
    /// Other positions are opened by text index through ExternalFormCalls.
    /// </summary>
    private void ShowLangtext(bool onlyUpdate)
    {
        var error = new AvaError("Langtext anzeigen");

        if (!string.IsNullOrEmpty(dataGridViewPositions.SelectedIndex))
        {
            if (_currentElement.Positions.Contains(dataGridViewPositions.SelectedIndex))
            {
                if (_lbExchanged || _currentElement.Positions[dataGridViewPositions.SelectedIndex].ParentPt.Herkunft ==
                                 PosHerkunft.Projektzusatz)
                {
                    if ((_formLt == null || _formLt.IsDisposed) && onlyUpdate)
                    {
                        return;
                    }

                    var ptList = new PositionstextCollection();
                    foreach (var pos in _currentElement.Positions)
                        ptList.Add(pos.ParentPt);

                    LvProjectData projectData = new LvProjectData(null)
                    {
                        Zusatzpositionen = ptList
                    };

                    if (_formLt == null || _formLt.IsDisposed)
                    {
                        _formLt = new FormLangtextView(Dc, projectData, this, FormLangtextView.FormMode.ViewOnly);
                        _formLt.SendNavKey += FormLtOnSendNavKey;
                    }

                    var ep = _currentElement.Positions[dataGridViewPositions.SelectedIndex];
                    _formLt.Show();
                    _formLt.SetLangtextView(ep.ParentPt, true, null, ep.ContentId, ContentOrigin.Normal, projectData);

                    return;
                }
            }

            var ti = LogicItemLoad.GetTextIndexFromString(dataGridViewPositions.SelectedIndex, Dc.Project, error, true);

            if (ExternalFormCalls.CallLangtextForm(Dc, this, ref _formLt, ti,
                    0, ContentOrigin.Normal, onlyUpdate))
            {
                _formLt.SendNavKey += FormLtOnSendNavKey;
            }
        }

        error.ShowReportWhenError(Dc, "Fehler beim Anzeigen des Langtextes");
    }

    /// <summary>
    /// Keys sent from the langtext window move the grid selection, which in turn updates the
    /// window.
    /// </summary>
    private void FormLtOnSendNavKey(object? sender, EventArgsTyped<Keys> e)
    {
        dataGridViewPositions.SendKey(e.Value);
    }

    /// <summary>
    /// Grid data errors are only written to the console and do not interrupt the user.
    /// </summary>
    private void DataGridViewPositionsDataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        Console.WriteLine(e.Exception != null ? e.Exception.Message : "?");
    }

    /// <summary>
    /// True while SetDataGridPositionsContent rebuilds the rows.
    /// </summary>
    private bool _suspendSelectionChanged;

    private void DataGridViewPositionsSelectionChanged(object? sender, EventArgs e)
    {
        if (_suspendSelectionChanged)
        {
            return;
        }

        ShowLangtext(true);
    }

    /// <summary>
    /// Both radios share this handler. The Checked test means that only the newly checked radio
    /// acts, and never during Load. SetForm also resets the global checkbox to the mode's default.
    /// </summary>
    private void radioButton_CheckedChanged(object sender, EventArgs e)
    {
        var error = new AvaError("Elementtyp ändern");

        if (((RadioButton)sender).Checked && !this._formIsLoading)
        {
            this.SaveFormContents();

            this.comboBoxCategory.Enabled = radioButtonBuildingElement.Checked;

            this.SetForm(error);
        }

        error.ShowReportWhenError(Dc, "Fehler beim Ändern des Elementtyps");
    }

    /// <summary>
    /// Saves the quantity control so the formula manager works on current values. The list
    /// refreshes after every change in the manager, and the overview and M-Code column refresh
    /// after the dialog closes.
    /// </summary>
    private void ButtonFreeFormulas_Click(object sender, EventArgs e)
    {
        massenControl.SaveControl();
        var fm = new FormulaManager(Dc, _currentElement, "");
        fm.ListUpdated += FmOnListUpdated;
        fm.ShowDialog();
        UpdateFreeFormulaDisplay();
        dataGridViewPositions.SetColumnWidth("M-Code", 50, GetMCodeEntries(), false);
        dataGridViewPositions.SetComboboxColumn("M-Code", _currentMassencodes, "EH");
    }

    private void UpdateFreeFormulaDisplay()
    {
        textBoxFormulaOverview.Text = this._currentElement.CustomFormulas.GetStringOutput();
    }

    private void FmOnListUpdated(object? sender, EventArgs e)
    {
        this.ComboValuesUpdated(sender, new EventArgsTyped<List<string>>(this.massenControl.CurrentMassencodes));
    }

    /// <summary>
    /// Saves the form first and does nothing if that fails, so the dialog sees the current element.
    /// </summary>
    private void buttonLuecken_Click(object sender, EventArgs e)
    {
        if (!this.SaveFormContents())
        {
            return;
        }

        using var frm = new FormElementLuecken(Dc, _currentElement);
        frm.ShowDialog();
    }

    /// <summary>
    /// The Delete key follows the same path as the Delete button.
    /// </summary>
    private void DataGridViewPositionsDeleteKeyPressed(object? sender, EventArgs e)
    {
        buttonDelete.PerformClick();
    }

    /// <summary>
    /// Leaving the grid stores its content in the element, except during Load.
    /// </summary>
    private void DataGridViewPositionsLeave(object? sender, EventArgs e)
    {
        if (_formIsLoading)
        {
            return;
        }

        this.SaveDataGridContent();
    }

    #endregion

    #region Designer

    private IContainer? components;
    private AvaButton buttonLangtext;
    private AvaButton buttonDelete;
    private AvaDataGridView dataGridViewPositions;
    private AvaButton buttonPosition;
    private AvaButton buttonOK;
    private CheckBox checkBoxGlobalElement;
    private Label label1;
    private LbSelector lbSelector;
    private TableLayoutPanel tableLayoutPanelLeft;
    private AvaButton buttonCancel;
    private DevXEditor devXEditorBeschreibung;
    private TableLayoutPanel tableLayoutPanelTopBar;
    private RadioButton radioButtonFreeElement;
    private RadioButton radioButtonBuildingElement;
    private SydanixTextBox textBoxName;
    private AvaErrorProvider avaErrorProvider;
    private TableLayoutPanel tableLayoutPanelRight;
    private SplitContainer splitContainer;
    private TableLayoutPanel tableLayoutPanelMain;
    private TabControl tabControlText;
    private TabPage tabPageBeschreibung;
    private TabPage tabPageNotiz;
    private DevXEditor devXEditorNotiz;
    /// <summary>
    /// Replaced at runtime by PlaceNewMassenControl, so this field always refers to the control
    /// currently in the layout.
    /// </summary>
    private MassenControl massenControl;
    private ComboBoxElementCategory comboBoxCategory;
    private AvaButton buttonFreeFormulas;
    private SydanixTextBox textBoxFormulaOverview;
    private AvaButton buttonLuecken;
    private SydanixTextBox textBoxFolder;
    private Label label2;
    private AvaDataGridView dataGridViewDetails;
    private Label labelDetailTitle;
    private TableLayoutPanel tableLayoutPanelLb;
    private AvaButton buttonExchangeLb;
    private ToolTip toolTip;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Left layout rows, top to bottom: type bar, name, folder, texts, global checkbox, quantity
    /// control and formulas. Right layout rows: Leistungsbuch selector, buttons, a positions grid
    /// spanning two rows, detail title and detail table. ApplyCustomDpiLayout and
    /// SetMassenDetailSection resize rows by these indices.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(FormElementNew));
        toolTip = new ToolTip(components);
        buttonExchangeLb = new AvaButton();
        tableLayoutPanelLb = new TableLayoutPanel();
        buttonLangtext = new AvaButton();
        buttonDelete = new AvaButton();
        dataGridViewPositions = new AvaDataGridView();
        buttonPosition = new AvaButton();
        buttonOK = new AvaButton();
        checkBoxGlobalElement = new CheckBox();
        lbSelector = new LbSelector();
        label1 = new Label();
        tableLayoutPanelLeft = new TableLayoutPanel();
        tableLayoutPanelTopBar = new TableLayoutPanel();
        radioButtonFreeElement = new RadioButton();
        radioButtonBuildingElement = new RadioButton();
        comboBoxCategory = new ComboBoxElementCategory();
        textBoxName = new SydanixTextBox();
        tabControlText = new TabControl();
        tabPageBeschreibung = new TabPage();
        devXEditorBeschreibung = new DevXEditor();
        tabPageNotiz = new TabPage();
        devXEditorNotiz = new DevXEditor();
        massenControl = new MassenControl();
        buttonFreeFormulas = new AvaButton();
        textBoxFormulaOverview = new SydanixTextBox();
        textBoxFolder = new SydanixTextBox();
        label2 = new Label();
        buttonCancel = new AvaButton();
        avaErrorProvider = new AvaErrorProvider();
        splitContainer = new SplitContainer();
        tableLayoutPanelRight = new TableLayoutPanel();
        buttonLuecken = new AvaButton();
        dataGridViewDetails = new AvaDataGridView();
        labelDetailTitle = new Label();
        tableLayoutPanelMain = new TableLayoutPanel();
        ((ISupportInitialize)dataGridViewPositions).BeginInit();
        tableLayoutPanelLeft.SuspendLayout();
        tableLayoutPanelTopBar.SuspendLayout();
        tabControlText.SuspendLayout();
        tabPageBeschreibung.SuspendLayout();
        tabPageNotiz.SuspendLayout();
        ((ISupportInitialize)avaErrorProvider).BeginInit();
        ((ISupportInitialize)splitContainer).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        tableLayoutPanelRight.SuspendLayout();
        ((ISupportInitialize)dataGridViewDetails).BeginInit();
        tableLayoutPanelMain.SuspendLayout();
        SuspendLayout();
        // 
        // buttonLangtext
        // 
        buttonLangtext.Location = new Point(203, 34);
        buttonLangtext.Name = "buttonLangtext";
        buttonLangtext.Anchor = AnchorStyles.Left;
        buttonLangtext.TabIndex = 16;
        buttonLangtext.Text = "Langtext";
        buttonLangtext.UseVisualStyleBackColor = true;
        buttonLangtext.Click += buttonLangtext_Click;
        // 
        // buttonDelete
        // 
        buttonDelete.Location = new Point(103, 34);
        buttonDelete.Name = "buttonDelete";
        buttonDelete.Anchor = AnchorStyles.Left;
        buttonDelete.TabIndex = 15;
        buttonDelete.Text = "Löschen";
        buttonDelete.UseVisualStyleBackColor = true;
        buttonDelete.Click += buttonDelete_Click;
        // 
        // dataGridViewPositions
        // 
        dataGridViewPositions.AllowUserToAddRows = false;
        dataGridViewPositions.AllowUserToDeleteRows = false;
        dataGridViewPositions.AllowUserToResizeColumns = false;
        dataGridViewPositions.AllowUserToResizeRows = false;
        dataGridViewPositions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewPositions.BackgroundColor = SystemColors.ControlLightLight;
        dataGridViewPositions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanelRight.SetColumnSpan(dataGridViewPositions, 5);
        dataGridViewPositions.Dock = DockStyle.Fill;
        dataGridViewPositions.EnableCompactMode = false;
        dataGridViewPositions.Location = new Point(3, 65);
        dataGridViewPositions.MultiSelect = false;
        dataGridViewPositions.Name = "dataGridViewPositions";
        dataGridViewPositions.RowHeadersVisible = false;
        tableLayoutPanelRight.SetRowSpan(dataGridViewPositions, 2);
        dataGridViewPositions.SelectedIndex = "";
        dataGridViewPositions.SelectionMode = AvaSelectionMode.FullRowSelect;
        dataGridViewPositions.ShowCellToolTips = false;
        dataGridViewPositions.Size = new Size(400, 463);
        dataGridViewPositions.TabIndex = 18;
        dataGridViewPositions.VirtualMode = true;
        dataGridViewPositions.DeleteKeyPressed += DataGridViewPositionsDeleteKeyPressed;
        dataGridViewPositions.SelectedRowChanged += DataGridViewPositionsSelectionChanged;
        dataGridViewPositions.DataError += DataGridViewPositionsDataError;
        dataGridViewPositions.Leave += DataGridViewPositionsLeave;
        // 
        // buttonPosition
        // 
        buttonPosition.Location = new Point(3, 34);
        buttonPosition.Name = "buttonPosition";
        buttonPosition.Anchor = AnchorStyles.Left;
        buttonPosition.TabIndex = 14;
        buttonPosition.Text = "Hinzufügen ...";
        buttonPosition.UseVisualStyleBackColor = true;
        buttonPosition.Click += buttonAdd_Click;
        // 
        // buttonOK
        // 
        buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonOK.Font = new Font("Segoe UI", 8.25f);
        buttonOK.Location = new Point(791, 709);
        buttonOK.Name = "buttonOK";
        buttonOK.Anchor = AnchorStyles.Right;
        buttonOK.TabIndex = 8;
        buttonOK.Text = "Okay";
        buttonOK.UseVisualStyleBackColor = true;
        buttonOK.Click += buttonOK_Click;
        // 
        // checkBoxGlobalElement
        // 
        checkBoxGlobalElement.AutoSize = true;
        tableLayoutPanelLeft.SetColumnSpan(checkBoxGlobalElement, 2);
        checkBoxGlobalElement.Font = new Font("Segoe UI", 9.5f);
        checkBoxGlobalElement.Location = new Point(4, 352);
        checkBoxGlobalElement.Margin = new Padding(4, 0, 2, 0);
        checkBoxGlobalElement.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxGlobalElement.Name = "checkBoxGlobalElement";
        checkBoxGlobalElement.Size = new Size(162, 17);
        checkBoxGlobalElement.TabIndex = 7;
        checkBoxGlobalElement.Text = "Im Element-Stamm speichern";
        checkBoxGlobalElement.UseVisualStyleBackColor = true;
        // 
        // lbSelector
        // 
        lbSelector.AllowCreateNew = true;
        lbSelector.Dock = DockStyle.Fill;
        lbSelector.Location = new Point(5, 3);
        lbSelector.Margin = new Padding(5, 3, 5, 3);
        lbSelector.Name = "lbSelector";
        lbSelector.SelectorMode = LbSelector.LbSelectorMode.EditableWithButton;
        lbSelector.Size = new Size(396, 25);
        lbSelector.TabIndex = 13;
        lbSelector.ValueChanged += UpdateLbSelected;
        // 
        // tableLayoutPanelLb
        // 
        tableLayoutPanelLb.ColumnCount = 2;
        tableLayoutPanelLb.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanelLb.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelLb.Controls.Add(lbSelector, 0, 0);
        tableLayoutPanelLb.Controls.Add(buttonExchangeLb, 1, 0);
        tableLayoutPanelLb.Dock = DockStyle.Fill;
        tableLayoutPanelLb.Margin = new Padding(0);
        tableLayoutPanelLb.Name = "tableLayoutPanelLb";
        tableLayoutPanelLb.RowCount = 1;
        tableLayoutPanelLb.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        tableLayoutPanelRight.SetColumnSpan(tableLayoutPanelLb, 5);
        // 
        // buttonExchangeLb
        // 
        buttonExchangeLb.Anchor = AnchorStyles.Right;
        buttonExchangeLb.Name = "buttonExchangeLb";
        buttonExchangeLb.Role = ButtonRole.IconOnly;
        buttonExchangeLb.Enabled = false;
        buttonExchangeLb.TabIndex = 14;
        buttonExchangeLb.AccessibleName = resources.GetString("ExchangeLbToolTip");
        toolTip.SetToolTip(buttonExchangeLb, resources.GetString("ExchangeLbToolTip"));
        buttonExchangeLb.Click += buttonExchangeLb_Click;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(3, 34);
        label1.Margin = new Padding(3);
        label1.Name = "label1";
        label1.Size = new Size(99, 25);
        label1.TabIndex = 0;
        label1.Text = "Name:";
        label1.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // tableLayoutPanelLeft
        // 
        tableLayoutPanelLeft.ColumnCount = 3;
        tableLayoutPanelLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146f));
        tableLayoutPanelLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanelLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35f));
        tableLayoutPanelLeft.Controls.Add(label1, 0, 1);
        tableLayoutPanelLeft.Controls.Add(tableLayoutPanelTopBar, 0, 0);
        tableLayoutPanelLeft.Controls.Add(checkBoxGlobalElement, 0, 4);
        tableLayoutPanelLeft.Controls.Add(textBoxName, 1, 1);
        tableLayoutPanelLeft.Controls.Add(tabControlText, 0, 3);
        tableLayoutPanelLeft.Controls.Add(massenControl, 0, 5);
        tableLayoutPanelLeft.Controls.Add(buttonFreeFormulas, 0, 6);
        tableLayoutPanelLeft.Controls.Add(textBoxFormulaOverview, 1, 6);
        tableLayoutPanelLeft.Controls.Add(textBoxFolder, 1, 2);
        tableLayoutPanelLeft.Controls.Add(label2, 0, 2);
        tableLayoutPanelLeft.Dock = DockStyle.Fill;
        tableLayoutPanelLeft.Location = new Point(0, 0);
        tableLayoutPanelLeft.Name = "tableLayoutPanelLeft";
        tableLayoutPanelLeft.RowCount = 7;
        tableLayoutPanelLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelLeft.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        tableLayoutPanelLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
        tableLayoutPanelLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 336f));
        tableLayoutPanelLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelLeft.Size = new Size(583, 700);
        tableLayoutPanelLeft.TabIndex = 1;
        // 
        // tableLayoutPanelTopBar
        // 
        tableLayoutPanelTopBar.ColumnCount = 3;
        tableLayoutPanelLeft.SetColumnSpan(tableLayoutPanelTopBar, 2);
        tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117f));
        tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117f));
        tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanelTopBar.Controls.Add(radioButtonFreeElement, 0, 0);
        tableLayoutPanelTopBar.Controls.Add(radioButtonBuildingElement, 1, 0);
        tableLayoutPanelTopBar.Controls.Add(comboBoxCategory, 2, 0);
        tableLayoutPanelTopBar.Dock = DockStyle.Fill;
        tableLayoutPanelTopBar.Location = new Point(0, 0);
        tableLayoutPanelTopBar.Margin = new Padding(0);
        tableLayoutPanelTopBar.Name = "tableLayoutPanelTopBar";
        tableLayoutPanelTopBar.RowCount = 1;
        tableLayoutPanelTopBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        tableLayoutPanelTopBar.Size = new Size(548, 31);
        tableLayoutPanelTopBar.TabIndex = 16;
        // 
        // radioButtonFreeElement
        // 
        radioButtonFreeElement.AutoSize = true;
        radioButtonFreeElement.Checked = true;
        radioButtonFreeElement.Dock = DockStyle.Fill;
        radioButtonFreeElement.Location = new Point(3, 3);
        radioButtonFreeElement.Name = "radioButtonFreeElement";
        radioButtonFreeElement.Size = new Size(111, 25);
        radioButtonFreeElement.TabIndex = 1;
        radioButtonFreeElement.TabStop = true;
        radioButtonFreeElement.Text = "Freies Element";
        radioButtonFreeElement.UseVisualStyleBackColor = true;
        radioButtonFreeElement.CheckedChanged += radioButton_CheckedChanged;
        // 
        // radioButtonBuildingElement
        // 
        radioButtonBuildingElement.AutoSize = true;
        radioButtonBuildingElement.Dock = DockStyle.Fill;
        radioButtonBuildingElement.Location = new Point(120, 3);
        radioButtonBuildingElement.Name = "radioButtonBuildingElement";
        radioButtonBuildingElement.Size = new Size(111, 25);
        radioButtonBuildingElement.TabIndex = 2;
        radioButtonBuildingElement.Text = "Bauteil (CAD)";
        radioButtonBuildingElement.UseVisualStyleBackColor = true;
        radioButtonBuildingElement.CheckedChanged += radioButton_CheckedChanged;
        // 
        // comboBoxCategory
        // 
        comboBoxCategory.BackColor = SystemColors.Control;
        comboBoxCategory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        comboBoxCategory.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxCategory.Enabled = false;
        comboBoxCategory.HideArrowOnReadonly = true;
        comboBoxCategory.Location = new Point(237, 3);
        comboBoxCategory.MaximumSize = new Size(0, 0);
        comboBoxCategory.Name = "comboBoxCategory";
        comboBoxCategory.ReadOnly = false;
        comboBoxCategory.TabIndex = 3;
        // 
        // textBoxName
        // 
        textBoxName.DelayedTextChangedTimeout = 3000;
        textBoxName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxName.InputMask = TextBoxInputMask.None;
        textBoxName.Location = new Point(108, 34);
        textBoxName.Margin = new Padding(3, 2, 3, 2);
        textBoxName.Name = "textBoxName";
        textBoxName.TabIndex = 4;
        textBoxName.Text = "0";
        textBoxName.UserInputChanged += textBoxName_UserInputChanged;
        // 
        // tabControlText
        // 
        tableLayoutPanelLeft.SetColumnSpan(tabControlText, 2);
        tabControlText.Controls.Add(tabPageBeschreibung);
        tabControlText.Controls.Add(tabPageNotiz);
        tabControlText.Dock = DockStyle.Fill;
        tabControlText.Location = new Point(3, 96);
        tabControlText.Name = "tabControlText";
        tabControlText.SelectedIndex = 0;
        tabControlText.Size = new Size(542, 251);
        tabControlText.TabIndex = 6;
        // 
        // tabPageBeschreibung
        // 
        tabPageBeschreibung.Controls.Add(devXEditorBeschreibung);
        tabPageBeschreibung.Location = new Point(4, 24);
        tabPageBeschreibung.Name = "tabPageBeschreibung";
        tabPageBeschreibung.Padding = new Padding(4, 3, 4, 3);
        tabPageBeschreibung.Size = new Size(534, 223);
        tabPageBeschreibung.TabIndex = 0;
        tabPageBeschreibung.Text = "Beschreibung";
        tabPageBeschreibung.UseVisualStyleBackColor = true;
        // 
        // devXEditorBeschreibung
        // 
        devXEditorBeschreibung.AcceptsEscape = true;
        devXEditorBeschreibung.Dock = DockStyle.Fill;
        devXEditorBeschreibung.Location = new Point(4, 3);
        devXEditorBeschreibung.Margin = new Padding(0);
        devXEditorBeschreibung.MinimumSize = new Size(0, 0);
        devXEditorBeschreibung.Mode = RichEditMode.FullEdit;
        devXEditorBeschreibung.Name = "devXEditorBeschreibung";
        devXEditorBeschreibung.Size = new Size(526, 217);
        devXEditorBeschreibung.TabIndex = 12;
        // 
        // tabPageNotiz
        // 
        tabPageNotiz.Controls.Add(devXEditorNotiz);
        tabPageNotiz.Location = new Point(4, 24);
        tabPageNotiz.Name = "tabPageNotiz";
        tabPageNotiz.Padding = new Padding(4, 3, 4, 3);
        tabPageNotiz.Size = new Size(534, 223);
        tabPageNotiz.TabIndex = 1;
        tabPageNotiz.Text = "Notiz";
        tabPageNotiz.UseVisualStyleBackColor = true;
        // 
        // devXEditorNotiz
        // 
        devXEditorNotiz.AcceptsEscape = true;
        devXEditorNotiz.Dock = DockStyle.Fill;
        devXEditorNotiz.Location = new Point(4, 3);
        devXEditorNotiz.Margin = new Padding(0);
        devXEditorNotiz.MinimumSize = new Size(0, 0);
        devXEditorNotiz.Mode = RichEditMode.FullEdit;
        devXEditorNotiz.Name = "devXEditorNotiz";
        devXEditorNotiz.Size = new Size(526, 217);
        devXEditorNotiz.TabIndex = 19;
        // 
        // massenControl
        // 
        tableLayoutPanelLeft.SetColumnSpan(massenControl, 2);
        massenControl.Dock = DockStyle.Fill;
        massenControl.Location = new Point(3, 384);
        massenControl.Name = "massenControl";
        massenControl.Size = new Size(542, 282);
        massenControl.TabIndex = 19;
        // 
        // buttonFreeFormulas
        // 
        buttonFreeFormulas.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonFreeFormulas.Location = new Point(5, 672);
        buttonFreeFormulas.Name = "buttonFreeFormulas";
        buttonFreeFormulas.Role = ButtonRole.Secondary;
        buttonFreeFormulas.Anchor = AnchorStyles.Right;
        buttonFreeFormulas.TabIndex = 8;
        buttonFreeFormulas.Text = "Freie Formeln ...";
        buttonFreeFormulas.UseVisualStyleBackColor = true;
        buttonFreeFormulas.Click += ButtonFreeFormulas_Click;
        // 
        // textBoxFormulaOverview
        // 
        textBoxFormulaOverview.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxFormulaOverview.Location = new Point(108, 672);
        textBoxFormulaOverview.Name = "textBoxFormulaOverview";
        textBoxFormulaOverview.ReadOnly = true;
        textBoxFormulaOverview.TabIndex = 21;
        // 
        // textBoxFolder
        // 
        textBoxFolder.DelayedTextChangedTimeout = 3000;
        textBoxFolder.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxFolder.Enabled = false;
        textBoxFolder.InputMask = TextBoxInputMask.None;
        textBoxFolder.Location = new Point(108, 65);
        textBoxFolder.Margin = new Padding(3, 2, 3, 2);
        textBoxFolder.Name = "textBoxFolder";
        textBoxFolder.TabIndex = 5;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Dock = DockStyle.Fill;
        label2.Location = new Point(3, 62);
        label2.Name = "label2";
        label2.Size = new Size(99, 31);
        label2.TabIndex = 24;
        label2.Text = "Ordner:";
        label2.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // buttonCancel
        // 
        buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Font = new Font("Segoe UI", 8.25f);
        buttonCancel.Location = new Point(897, 709);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.Anchor = AnchorStyles.Right;
        buttonCancel.TabIndex = 13;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // avaErrorProvider
        // 
        avaErrorProvider.ContainerControl = this;
        // 
        // splitContainer
        // 
        tableLayoutPanelMain.SetColumnSpan(splitContainer, 2);
        splitContainer.Dock = DockStyle.Fill;
        splitContainer.Location = new Point(3, 3);
        splitContainer.Name = "splitContainer";
        splitContainer.Panel1.Controls.Add(tableLayoutPanelLeft);
        splitContainer.Panel1MinSize = 460;
        splitContainer.Panel2.Controls.Add(tableLayoutPanelRight);
        splitContainer.Size = new Size(994, 700);
        splitContainer.SplitterDistance = 583;
        splitContainer.SplitterWidth = 5;
        splitContainer.TabIndex = 12;
        // 
        // tableLayoutPanelRight
        // 
        tableLayoutPanelRight.ColumnCount = 5;
        tableLayoutPanelRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
        tableLayoutPanelRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
        tableLayoutPanelRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
        tableLayoutPanelRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
        tableLayoutPanelRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanelRight.Controls.Add(buttonLangtext, 2, 1);
        tableLayoutPanelRight.Controls.Add(tableLayoutPanelLb, 0, 0);
        tableLayoutPanelRight.Controls.Add(buttonDelete, 1, 1);
        tableLayoutPanelRight.Controls.Add(buttonPosition, 0, 1);
        tableLayoutPanelRight.Controls.Add(dataGridViewPositions, 0, 2);
        tableLayoutPanelRight.Controls.Add(buttonLuecken, 3, 1);
        tableLayoutPanelRight.Controls.Add(dataGridViewDetails, 0, 5);
        tableLayoutPanelRight.Controls.Add(labelDetailTitle, 0, 4);
        tableLayoutPanelRight.Dock = DockStyle.Fill;
        tableLayoutPanelRight.Location = new Point(0, 0);
        tableLayoutPanelRight.Name = "tableLayoutPanelRight";
        tableLayoutPanelRight.RowCount = 6;
        tableLayoutPanelRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelRight.RowStyles.Add(new RowStyle(SizeType.Percent, 75f));
        tableLayoutPanelRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelRight.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
        tableLayoutPanelRight.Size = new Size(406, 700);
        tableLayoutPanelRight.TabIndex = 2;
        // 
        // buttonLuecken
        // 
        buttonLuecken.Location = new Point(303, 34);
        buttonLuecken.Name = "buttonLuecken";
        buttonLuecken.Anchor = AnchorStyles.Left;
        buttonLuecken.TabIndex = 17;
        buttonLuecken.Text = "Lücken";
        buttonLuecken.UseVisualStyleBackColor = true;
        buttonLuecken.Click += buttonLuecken_Click;
        // 
        // dataGridViewDetails
        // 
        dataGridViewDetails.AllowUserToAddRows = false;
        dataGridViewDetails.AllowUserToDeleteRows = false;
        dataGridViewDetails.AllowUserToResizeRows = false;
        dataGridViewDetails.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanelRight.SetColumnSpan(dataGridViewDetails, 5);
        dataGridViewDetails.Dock = DockStyle.Fill;
        dataGridViewDetails.EnableCompactMode = false;
        dataGridViewDetails.Location = new Point(3, 556);
        dataGridViewDetails.MultiSelect = false;
        dataGridViewDetails.Name = "dataGridViewDetails";
        dataGridViewDetails.RowHeadersVisible = false;
        dataGridViewDetails.SelectedIndex = "";
        dataGridViewDetails.SelectionMode = AvaSelectionMode.FullRowSelect;
        dataGridViewDetails.ShowCellToolTips = false;
        dataGridViewDetails.Size = new Size(400, 141);
        dataGridViewDetails.TabIndex = 19;
        dataGridViewDetails.VirtualMode = true;
        // 
        // labelDetailTitle
        // 
        labelDetailTitle.AutoSize = true;
        tableLayoutPanelRight.SetColumnSpan(labelDetailTitle, 5);
        labelDetailTitle.Dock = DockStyle.Fill;
        labelDetailTitle.Location = new Point(3, 531);
        labelDetailTitle.Name = "labelDetailTitle";
        labelDetailTitle.Size = new Size(400, 22);
        labelDetailTitle.TabIndex = 20;
        labelDetailTitle.Text = "Details";
        labelDetailTitle.TextAlign = ContentAlignment.BottomLeft;
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.ColumnCount = 2;
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
        tableLayoutPanelMain.Controls.Add(buttonOK, 0, 1);
        tableLayoutPanelMain.Controls.Add(splitContainer, 0, 0);
        tableLayoutPanelMain.Controls.Add(buttonCancel, 1, 1);
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Location = new Point(0, 0);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 2;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelMain.Size = new Size(1000, 735);
        tableLayoutPanelMain.TabIndex = 13;
        // 
        // FormElementNew
        // 
        AcceptButton = buttonOK;
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(1000, 735);
        Controls.Add(tableLayoutPanelMain);
        MinimumSize = new Size(1016, 774);
        Name = "FormElementNew";
        StartPosition = FormStartPosition.Manual;
        Text = "Neues Element";
        FormClosing += FormElementKorrektur_FormClosing;
        Load += FormElementKorrektur_Load;
        ((ISupportInitialize)dataGridViewPositions).EndInit();
        tableLayoutPanelLeft.ResumeLayout(false);
        tableLayoutPanelLeft.PerformLayout();
        tableLayoutPanelTopBar.ResumeLayout(false);
        tableLayoutPanelTopBar.PerformLayout();
        tabControlText.ResumeLayout(false);
        tabPageBeschreibung.ResumeLayout(false);
        tabPageNotiz.ResumeLayout(false);
        ((ISupportInitialize)avaErrorProvider).EndInit();
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        tableLayoutPanelRight.ResumeLayout(false);
        tableLayoutPanelRight.PerformLayout();
        ((ISupportInitialize)dataGridViewDetails).EndInit();
        tableLayoutPanelMain.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
}
