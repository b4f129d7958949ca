/*
 * Shows a project's positions as rows of a data grid and writes cell edits, double clicks and
 * checkbox clicks back to those positions and to their prices and discounts. The host wires the
 * controls with InitDataGridViewControls and InitDataGridView and then calls FillDataGridCore.
 * That call sends the filtered positions through AddPositionDataGrid into the
 * _currentDisplayDataCollection map and builds one DataTable row per map key with SetDataRow.
 * Every handler goes through that shared map, keyed by PosIndex or UnitedPosIndex, to get from a
 * row back to its positions. Filter controls never rebuild the grid themselves; they raise
 * DataRefreshRequested, and changes are announced through UpdateCalculation, UpdateFormPos,
 * UpdateDgvRow and the other events, while column visibility is read from and saved to per-module
 * program settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;

namespace AVALibrary.Main;

public class AvaDataGridViewMain : AvaDataGridView
{
    protected override bool ScrollOnMouseWheelHover => true;

    /// <summary>
    /// Passed unchanged to ConvertUtils.LeistungsPositionToDgvPosition for every row's Position
    /// cell; this class never assigns it, so the host has to set it before rows are built.
    /// </summary>
    public List<string> VorbemerkungenList;
    /// <summary>
    /// These events hand work to the host. The UpdateForm and CallForm events ask other forms to
    /// refresh or open, UpdateCalculation asks for totals to be recomputed, UpdateDgvRow carries
    /// the changed positions, and DataRefreshRequested asks for a rebuild in the given mode.
    /// </summary>
    public event EventHandler? UpdateFormPos;
    public event EventHandler<EventArgsTyped<bool>>? CallFormPos;
    public event EventHandler? UpdateFormLangtext;
    public event EventHandler<EventArgsTyped<Position>>? CallFormLueckenPos;
    public event EventHandler? CallFormOgMengen;
    public event EventHandler? UpdateCalculation;
    public event EventHandler<EventArgsTyped<PositionCollection>>? UpdateDgvRow;
    public event EventHandler<EventArgsTyped<DataGridInsertMode>>? DataRefreshRequested;

    /// <summary>
    /// Maps each row key from GetIndex to the positions merged into that row. Several positions
    /// share one key when their main group is united, because GetIndex then returns UnitedPosIndex.
    /// SetDataRow, the cell handlers and GetCurrentPosition all resolve rows through this map, so a
    /// row whose key is missing is treated as having no position. FillDataGridCore replaces it with
    /// a new empty map on every fill.
    /// </summary>
    private SortedDictionary<string, PositionCollection> _currentDisplayDataCollection = new ();
    private Validator? _validator;
    private FilterControl? _filter;
    private CheckBox? _cbNullPreis;
    private CheckBox? _cbNullMenge;
    private CheckBox? _cbRoundedValues;
    private Label? _labelPosCounter;
    private AVALibrary.PreistabelleUi.PreisIndexControl? _preisIndex;
    private DataControl? _dc;
    private AvaError? _ae;
    private ParamsUiMain? _uip;
    private LvProjectData? _project;
    private ProgramConfig? _prgConfig;
    /// <summary>
    /// Module ownership is read once in InitDataGridView. It decides whether the offer or estimate
    /// price entries go into the column context menu and whether their share entries are rebuilt in
    /// AdjustGridToPreisanteile.
    /// </summary>
    private bool _ksOwned;
    private bool _angOwned;
    /// <summary>
    /// Holds the unrounded quantity captured when a Menge edit starts. OnEditingControlShowing
    /// formats it into the text box, and OnCellEndEdit writes it back into the cell when the edit
    /// is cancelled.
    /// </summary>
    private decimal _mengeOldValue;
    /// <summary>
    /// All four arrays are filled once in the constructor. _colsPa holds Pa1 to Pa3 and _colsPaKos
    /// holds PaKs1 to PaKs3. _colsKos has seven names: the estimate shares plus the four estimate
    /// price columns. _colsAng has five names: the offer shares plus Einheitspreis and
    /// Positionspreis. They drive read-only flags, cell colours, tooltips and the saving of
    /// visibility.
    /// </summary>
    private readonly string[] _colsPaKos;
    private readonly string[] _colsPa;
    private readonly string[] _colsAng;
    private readonly string[] _colsKos;
    private TreeViewPosNavigation? _treeView;
    private CheckBox? _cbShowOnlyCurrentGroup;

    private FormPosSearch? _formSearch;

    public AvaDataGridViewMain()
    {
        // GetColCollection calls the name builder for 0, 1 and 2, and GetColPaBase adds one, so
        // the share names carry 1-based numbers: GetColPa(0) gives Pa1 and GetColPaKos(2) gives
        // PaKs3.
        _colsPa = GetColCollection(GetColPa, 3);
        _colsPaKos = GetColCollection(GetColPaKos, 3);
        // Union keeps the order of the first array and appends only names that are not already
        // present, so the shares come first, then the four extra columns.
        _colsKos = [.. _colsPaKos.Union(["KosPreisstreuung", "KosMinPreis", "KosMittelPreis", "KosPositionspreis"])];
        _colsAng = [.. _colsPa.Union(["Einheitspreis", "Positionspreis"])];
        // Both base-class events are hooked once per instance. After this, keyboard row changes
        // refresh the side forms, and clicks on the history button column open the price history.
        KeyboardRowChanged += OnKeyboardRowChanged;
        CellButtonClicked += OnCellButtonClicked;
    }

    /// <summary>
    /// Stores the filter and checkbox controls and subscribes to their change events. It must run
    /// before FillDataGridCore, because the filter checks and the row builder dereference these
    /// fields with the null-forgiving operator. The label and the price index control are only read
    /// later, in UpdateLabelPosCount and in the estimate price code.
    /// </summary>
    public void InitDataGridViewControls(FilterControl filter, CheckBox cbNullPreis, CheckBox cbNullMenge, CheckBox cbRoundedValues, Label labelPosCounter, AVALibrary.PreistabelleUi.PreisIndexControl? preisIndex, CheckBox cbShowOnlyActiveGroup)
    {
        _filter = filter;
        _filter.FilterTextChanged += filterControl_FilterTextChanged;

        _cbNullPreis = cbNullPreis;
        _cbNullPreis.CheckedChanged += checkBoxNullpreis_CheckedChanged;

        _cbNullMenge = cbNullMenge;
        _cbNullMenge.CheckedChanged += checkBoxOnlyNull_CheckedChanged;

        _cbShowOnlyCurrentGroup = cbShowOnlyActiveGroup;
        _cbShowOnlyCurrentGroup.CheckedChanged += checkboxOnlyCurrentGroup_CheckedChanged;

        _cbRoundedValues = cbRoundedValues;
        _labelPosCounter = labelPosCounter;
        _preisIndex = preisIndex;
    }

    /// <summary>
    /// This is optional. While no search form is set, FillDataGridCore uses the project's own
    /// positions, never drops groups without quantities and always applies the filters.
    /// </summary>
    public void InitSearchControl(FormPosSearch formSearch)
    {
        _formSearch = formSearch;
    }

    /// <summary>
    /// Takes the project, configuration and error collector from the DataControl and builds the
    /// whole grid: borders, DataTable schema, every column, tooltips, jump info and export setup.
    /// The fields that InitDynamicGridParts reads at the end (_project, _uip, _prgConfig, _dc) are
    /// assigned before any column work starts.
    /// </summary>
    public void InitDataGridView(DataControl dc, AvaError ae, TreeViewPosNavigation treeView)
    {
        _dc = dc;
        _project = dc.Project;
        _validator = Validator.InitializeValidator(dc, ae);
        _ae = ae;
        _prgConfig = dc.ConfigPrg;
        _uip = dc.ConfigPrg.UiP;
        _treeView = treeView;
        _treeView.ShowOnlyGroups = true;
        _ksOwned = dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenschaetzung);
        _angOwned = dc.AccessControl.IsAnyModuleOwned(ProgramModule.Angebotserstellung);

        // Cells start with no borders and a single right border. Lines around every cell appear
        // only when ShowGridMainWindows is on.
        AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
        CellBorderStyle = DataGridViewCellBorderStyle.None;
        AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
        if (_uip.ShowGridMainWindows)
        {
            CellBorderStyle = DataGridViewCellBorderStyle.Single;
        }

        // InitDataTableMain runs first, so the named data columns exist when the calls below
        // configure the grid columns with the same names.
        InitDataTableMain();

        SetColumn("Position", Resources.AvaDataGridViewMain_MainColPosition, AvaDataType.Text, 120, false, true, true, true);

        SetHiddenColumn("PosIndex");
        SetHiddenColumn("TextIndex");
        SetHiddenColumn("RefElements");
        SetHiddenColumn("Typ");
        SetHiddenColumn("Herkunft");
        SetColumn("Stichwort", Resources.AvaDataGridViewMain_MainColStichwort, AvaDataType.Text, 100, true, true, true, false);
        SetHiddenColumn("ShowLangtextInStichwort");
        SetColumnNumber("Menge", Resources.AvaDataGridViewMain_MainColMenge, AvaDataType.AmountDecimalNull, 9, false, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumn("EH", Resources.AvaDataGridViewMain_MainColEinheit, AvaDataType.Text, 40);
        SetColumn("P", Resources.AvaDataGridViewMain_MainColPoskind, AvaDataType.Text, ["E!"]);
        SetColumn("ZZ", Resources.AvaDataGridViewMain_MainColZZ, AvaDataType.Text, ["WW"]);
        SetColumn("V", Resources.AvaDataGridViewMain_MainColVarNumber, AvaDataType.Text, ["00"]);
        SetColumn("L", Resources.AvaDataGridViewMain_MainColLuecke, AvaDataType.Text, ["W>"]);
        SetColumn("W", Resources.AvaDataGridViewMain_MainColWesentlich, AvaDataType.Text, ["W!"]);
        SetColumn("G", Resources.AvaDataGridViewMain_MainColGarantie, AvaDataType.Text, ["G!"]);
        SetColumn("R", Resources.AvaDataGridViewMain_MainColRegie, AvaDataType.Text, ["R!"]);
        SetColumn("KG", Resources.AvaDataGridViewMain_MainColKostengruppe, AvaDataType.Text, ["KGX301"]);
        SetColumn("LT", Resources.AvaDataGridViewMain_MainColLeistungsteil, AvaDataType.Text, ["000"]);

        // The estimate shares reuse the offer share header resources. AdjustGridToPreisanteile
        // later overwrites both sets of headers with the configured share names.
        SetColumnNumber(GetColPa(0), Resources.AvaDataGridViewMain_MainColPreisanteil1, AvaDataType.Price, 11, false, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumnNumber(GetColPa(1), Resources.AvaDataGridViewMain_MainColPreisanteil2, AvaDataType.Price, 11, false, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumnNumber(GetColPa(2), Resources.AvaDataGridViewMain_MainColPreisanteil3, AvaDataType.Price, 11, false, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumnNumber(GetColPaKos(0), Resources.AvaDataGridViewMain_MainColPreisanteil1, AvaDataType.EstPrice, 11, false, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumnNumber(GetColPaKos(1), Resources.AvaDataGridViewMain_MainColPreisanteil2, AvaDataType.EstPrice, 11, false, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumnNumber(GetColPaKos(2), Resources.AvaDataGridViewMain_MainColPreisanteil3, AvaDataType.EstPrice, 11, false, columnAlignment: DataGridViewContentAlignment.MiddleRight);

        SetColumnNumber("Discount", Resources.AvaDataGridViewMain_MainColDiscount, AvaDataType.Discount, 7, false, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumnNumber("Einheitspreis", Resources.AvaDataGridViewMain_MainColEinheitspreis, AvaDataType.Price, 11, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumnNumber("Positionspreis", Resources.AvaDataGridViewMain_MainColPositionspreis, AvaDataType.Price, 12, columnAlignment: DataGridViewContentAlignment.MiddleRight);

        SetHiddenColumn("KosTyp");
        SetColumnNumber("KosMittelPreis", Resources.AvaDataGridViewMain_MainColKosMittelpreis, AvaDataType.Price, 11, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumnNumber("KosPositionspreis", Resources.AvaDataGridViewMain_MainColKosPositionspreis, AvaDataType.Price, 12, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumnNumber("KosMinPreis", Resources.AvaDataGridViewMain_MainColKosMinPreis, AvaDataType.Price, 12, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumnNumber("KosPreisstreuung", Resources.AvaDataGridViewMain_MainColKosStdAbw, AvaDataType.Price, 12, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        SetColumnNumber("KosPreise", "PH", AvaDataType.Integer, 4, columnAlignment: DataGridViewContentAlignment.MiddleRight);
        // The button column is set up together with KosPreise, the history count that
        // SetEstimatedPreis writes. A click on the button is handled by OnCellButtonClicked.
        SetButtonColumn("KosHistoryButton", " ", 30, "KosPreise");

        SetColumn("ST", Resources.AvaDataGridViewMain_MainColTax, AvaDataType.Text, ["00"]);

        // AktivSpiegel is the boolean column created by AsBool in InitDataTableMain.
        // OnDataBindingComplete turns its cells into checkbox cells only on rows whose first
        // position has a unit, and OnCellContentClick applies the toggle.
        SetCheckboxColumn("AktivSpiegel", false, 0, true, "EH", Resources.AvaDataGridViewMain_MainColActiveSpiegel, 60);

        SetMultiSelect("PosIndex", true);
        // PosIndex is the primary key, so a key can occur only once in the table. Adding a second
        // row with the same key throws, and that exception is what sends FillDataGridCore into its
        // catch block for a full refresh.
        DataTable.PrimaryKey = [DataTable.Columns["PosIndex"]!];

        SetColumnToolTip("EH", Resources.AvaDataGridViewMain_MainColEhTooltip);
        SetColumnToolTip("P", Resources.AvaDataGridViewMain_MainColPTooltip);
        SetColumnToolTip("ZZ", Resources.AvaDataGridViewMain_MainColZZTooltip);
        SetColumnToolTip("V", Resources.AvaDataGridViewMain_MainColVTooltip);
        SetColumnToolTip("L", Resources.AvaDataGridViewMain_MainColLTooltip);
        SetColumnToolTip("W", Resources.AvaDataGridViewMain_MainColWTooltip);
        SetColumnToolTip("G", Resources.AvaDataGridViewMain_MainColGTooltip);
        SetColumnToolTip("R", Resources.AvaDataGridViewMain_MainColRTooltip);
        SetColumnToolTip("KG", Resources.AvaDataGridViewMain_MainColKgTooltip);
        SetColumnToolTip("LT", Resources.AvaDataGridViewMain_MainColLtTooltip);
        SetColumnToolTip("ST", Resources.AvaDataGridViewMain_MainColTaxTooltip);
        SetColumnToolTip("AktivSpiegel", Resources.AvaDataGridViewMain_MainColAktivSpiegelTooltip);

        // The legend text comes from this class's resource file and goes on all seven _colsKos
        // columns. The colours it describes are chosen by KosTyp in OnCellFormatting.
        var resources = new ComponentResourceManager(typeof(AvaDataGridViewMain));
        string tooltip = resources.GetString("SchaetzpreisColorLegend")!;
        foreach (string col in _colsKos)
        {
            SetColumnToolTip(col, tooltip);
        }

        // Every editable number column gets an entry here. The first two shares of each kind point
        // at each other with opposite fromTopOrientation values and use EH as rowKeyColumn, the
        // other price and quantity columns pass EH as their second argument, and V passes ZZ.
        CellJumpInfo = new()
        {
            { "Menge", new EditCellJumpInfo("Menge", "EH") },
            { "Discount", new EditCellJumpInfo("Discount", "EH") },
            { GetColPa(0), new EditCellJumpInfo(GetColPa(0), GetColPa(1), fromTopOrientation: false, rowKeyColumn: "EH") },
            { GetColPa(1), new EditCellJumpInfo(GetColPa(1), GetColPa(0), fromTopOrientation: true, rowKeyColumn: "EH") },
            { GetColPaKos(0), new EditCellJumpInfo(GetColPaKos(0), GetColPaKos(1), fromTopOrientation: false, rowKeyColumn: "EH") },
            { GetColPaKos(1), new EditCellJumpInfo(GetColPaKos(1), GetColPaKos(0), fromTopOrientation: true, rowKeyColumn: "EH") },
            { "Einheitspreis", new EditCellJumpInfo("Einheitspreis", "EH") },
            { "KosMittelPreis", new EditCellJumpInfo("KosMittelPreis", "EH") },
            { "V", new EditCellJumpInfo("V", "ZZ")}
        };

        AdjustSmallColumnHeaders(["ZZ", "LT", "P", "PH", "W", "G", "R"]);

        SetNoDataLabel("Das Leistungsverzeichnis enthält derzeit keine Positionen");
        // Row formatting is keyed on the hidden Typ column, using the headline rules from the UI
        // parameters.
        SetDgvFormatRules("Typ", _uip.GridFormattingHeadline);
        InitExportOutput(dc, Resources.AvaDataGridViewMain_MainDgvExportName);
        InitDynamicGridParts();
    }

    /// <summary>
    /// Builds the DataTable schema in a fixed order. Names wrapped with AsBool or AsDecimal are
    /// passed in that form and all others as plain strings. The shares are interleaved as Pa1,
    /// PaKs1, Pa2, PaKs2, Pa3, PaKs3. Every name that SetDataRow writes or SetColumn configures has
    /// to appear in this list.
    /// </summary>
    private void InitDataTableMain()
    {
        InitDataTable(_dc!.ConfigPrg.UiP);

        List<object> cols =
        [
            "Position", "PosIndex", "TextIndex", "RefElements", "Typ", "Herkunft", "Stichwort", "ShowLangtextInStichwort", "AktivSpiegel".AsBool(), "Menge".AsDecimal(), "EH", "P", "ZZ", "V", "L", "W", "G", "R", "KG", "LT"
        ];
        for (int i = 0; i < 3; i++)
        {
            cols.Add(GetColPa(i).AsDecimal());
            cols.Add(GetColPaKos(i).AsDecimal());
        }
        cols.AddRange(
        [
            "AngTyp", "Discount".AsDecimal(), "Einheitspreis".AsDecimal(), "Positionspreis".AsDecimal(), "KosTyp", "KosMittelPreis".AsDecimal(), "KosMinPreis".AsDecimal(), "KosPreisstreuung".AsDecimal(), "KosPositionspreis".AsDecimal(), "KosPreise", "KosHistoryButton", "ST"
        ]);
        InitDataColumns([.. cols]);
    }

    /// <summary>
    /// Runs from InitDataGridView and again on every FillDataGridCore. The Position and EH widths
    /// are measured from the current positions, and the menu, visibility and share headers depend
    /// on the current module and share configuration. Visibility is applied before
    /// AdjustGridToPreisanteile rebuilds the share menu entries.
    /// </summary>
    public void InitDynamicGridParts()
    {
        SetColumnWidth("Position", _project!.Positions.GetPosNumberDisplayLength(_uip, PosTyp.Folgeposition, Resources.AvaDataGridViewMain_MainColPosition));
        SetColumnWidth("EH", _project.Positions.GetEinheitDisplayLength(_uip!.FMainWindow.Font, _prgConfig!.EhAntiSuperscript));
        SetContextMenuItems();
        SetDataGridViewMainVisibility(_dc!.CurrentModule);
        AdjustGridToPreisanteile();
    }

    /// <summary>
    /// Rebuilds the column chooser from scratch. ZZ and V share one entry that toggles both
    /// columns, and it exists only when VarZzUiVisibility does not hide them for the current
    /// module. Offer price entries need the offer module owned and the LV or Angebotserstellung
    /// module active; estimate entries need only ownership of the estimate module.
    /// </summary>
    private void SetContextMenuItems()
    {
        ContextMenuItems = new ContextMenuMapContainer();
        ContextMenuItems.Add("Stichwort", Resources.AvaDataGridViewMain_MainColStichwort);
        ContextMenuItems.Add("Menge", Resources.AvaDataGridViewMain_MainColMenge);
        ContextMenuItems.Add("EH", Resources.AvaDataGridViewMain_MainColEinheit);
        ContextMenuItems.Add("P", Resources.AvaDataGridViewMain_MainColPoskind);
        if (!VarZzUiVisibility.IsHidden(_dc!, _dc!.CurrentModule))
        {
            ContextMenuItems.Add("ZZ", Resources.AvaDataGridViewMain_MainColZZ + " / " + Resources.AvaDataGridViewMain_MainColVarNumber, ["ZZ", "V"]);
        }
        ContextMenuItems.Add("L", Resources.AvaDataGridViewMain_MainColLuecke);
        ContextMenuItems.Add("W", Resources.AvaDataGridViewMain_MainColWesentlich);
        ContextMenuItems.Add("G", Resources.AvaDataGridViewMain_MainColGarantie);
        ContextMenuItems.Add("R", Resources.AvaDataGridViewMain_MainColRegie);
        ContextMenuItems.Add("KG", Resources.AvaDataGridViewMain_MainColKostengruppe);
        ContextMenuItems.Add("LT", Resources.AvaDataGridViewMain_MainColLeistungsteil);
        ContextMenuItems.Add("ST", Resources.AvaDataGridViewMain_MainColTax);
        if (_angOwned && _dc.CurrentModule is ProgramModule.LV or ProgramModule.Angebotserstellung)
        {
            SetPreisanteileContextMenu(false);
            ContextMenuItems.Add("Discount", Resources.AvaDataGridViewMain_MainColDiscount);
            ContextMenuItems.Add("Einheitspreis", Resources.AvaDataGridViewMain_MainColEinheitspreis);
            ContextMenuItems.Add("Positionspreis", Resources.AvaDataGridViewMain_MainColPositionspreis);
        }
        if (_ksOwned)
        {
            SetPreisanteileContextMenu(true);
            ContextMenuItems.Add("KosMinPreis", Resources.AvaDataGridViewMain_MainColKosMinPreis);
            ContextMenuItems.Add("KosPreisstreuung", Resources.AvaDataGridViewMain_MainColKosStdAbw);
            ContextMenuItems.Add("KosMittelPreis", Resources.AvaDataGridViewMain_MainColKosMittelpreis);
            ContextMenuItems.Add("KosPositionspreis", Resources.AvaDataGridViewMain_MainColKosPositionspreis);
            ContextMenuItems.Add("KosHistoryButton", "Preishistorie", "KosPreise", "KosHistoryButton");
        }
    }

    /// <summary>
    /// Builds one menu entry that toggles all shares of one kind together. ShowPreisanteil is
    /// called with true as its first argument, so only the share configuration decides membership:
    /// if it returns false for share 3, the offer entry holds only Pa1 and Pa2. The old entry is
    /// removed before the new one is added, so repeated calls leave one entry rebuilt from current
    /// settings.
    /// </summary>
    private void SetPreisanteileContextMenu(bool kos)
    {
        List<string> cols = [];
        for (int i = 0; i < 3; i++)
        {
            if (_dc!.Config.ShowPreisanteil(true, i + 1))
            {
                cols.Add(kos ? GetColPaKos(i) : GetColPa(i));
            }
        }
        string tooltip = kos ? Resources.AvaDataGridViewMain_MainColKosPreisanteile : Resources.AvaDataGridViewMain_MainColPreisanteile;
        ContextMenuItems!.Remove(tooltip);
        ContextMenuItems.Add(tooltip, tooltip, cols.ToArray());
    }

    /// <summary>
    /// Applies the stored per-module flags to every column. Share columns pass their module flag
    /// through ShowPreisanteil, so a share shows only when both the flag and that share's
    /// configuration allow it. ZZ and V are forced hidden when VarZzUiVisibility hides them, and
    /// their menu entry is removed and added again because the module may differ from the one
    /// SetContextMenuItems saw.
    /// </summary>
    public void SetDataGridViewMainVisibility(ProgramModule module)
    {
        SetColumnVisibility("Position", _prgConfig!.FMainShowPosition.IsShown(module));
        SetColumnVisibility("PosIndex", _prgConfig.FMainShowPositionsindex.IsShown(module));
        SetColumnVisibility("TextIndex", _prgConfig.FMainShowTextindex.IsShown(module));
        SetColumnVisibility("RefElements", _prgConfig.FMainShowRefElements.IsShown(module));
        SetColumnVisibility("Typ", _prgConfig.FMainShowTyp.IsShown(module));
        SetColumnVisibility("Herkunft", _prgConfig.FMainShowHerkunft.IsShown(module));
        SetColumnVisibility("Stichwort", _prgConfig.FMainShowStichwort.IsShown(module));
        SetColumnVisibility("Menge", _prgConfig.FMainShowMenge.IsShown(module));
        SetColumnVisibility("AktivSpiegel", _prgConfig.FMainShowAltPosOnOff.IsShown(module));
        SetColumnVisibility("EH", _prgConfig.FMainShowEinheit.IsShown(module));
        SetColumnVisibility("P", _prgConfig.FMainShowPositionsart.IsShown(module));
        bool hide = VarZzUiVisibility.IsHidden(_dc!, module);
        string zzkey = Resources.AvaDataGridViewMain_MainColZZ + " / " + Resources.AvaDataGridViewMain_MainColVarNumber;
        ContextMenuItems?.Remove(zzkey);
        if (!hide)
        {
            ContextMenuItems?.Add("ZZ", zzkey, "ZZ", "V");
        }
        SetColumnVisibility("ZZ", !hide && _prgConfig.FMainShowZzVar.IsShown(module));
        SetColumnVisibility("V", !hide && _prgConfig.FMainShowZzVar.IsShown(module));
        SetColumnVisibility("L", _prgConfig.FMainShowLuecken.IsShown(module));
        SetColumnVisibility("W", _prgConfig.FMainShowWesentliche.IsShown(module));
        SetColumnVisibility("G", _prgConfig.FMainShowGarantie.IsShown(module));
        SetColumnVisibility("R", _prgConfig.FMainShowRegie.IsShown(module));
        SetColumnVisibility("KG", _prgConfig.FMainShowKostengruppe.IsShown(module));
        SetColumnVisibility("LT", _prgConfig.FMainShowLeistungsteil.IsShown(module));
        SetColumnVisibility("ST", _prgConfig.FMainShowTax.IsShown(module));
        for (int i = 0; i < 3; i++)
        {
            SetColumnVisibility(GetColPa(i), _dc!.Config.ShowPreisanteil(_prgConfig.FMainShowPreisanteile.IsShown(module), i + 1));
            SetColumnVisibility(GetColPaKos(i), _dc.Config.ShowPreisanteil(_prgConfig.FMainShowPreisanteileKs.IsShown(module), i + 1));
        }
        SetColumnVisibility("Discount", _prgConfig.FMainShowDiscount.IsShown(module));
        SetColumnVisibility("AngTyp", _prgConfig.FMainShowAngTyp.IsShown(module));
        SetColumnVisibility("Einheitspreis", _prgConfig.FMainShowEinheitspreis.IsShown(module));
        SetColumnVisibility("Positionspreis", _prgConfig.FMainShowPositionspreis.IsShown(module));
        SetColumnVisibility("KosTyp", _prgConfig.FMainShowKosTyp.IsShown(module));
        SetColumnVisibility("KosPreisstreuung", _prgConfig.FMainShowPreisStreuung.IsShown(module));
        SetColumnVisibility("KosMinPreis", _prgConfig.FMainShowMinPreis.IsShown(module));
        SetColumnVisibility("KosMittelPreis", _prgConfig.FMainShowMittelpreis.IsShown(module));
        SetColumnVisibility("KosPositionspreis", _prgConfig.FMainShowPositionspreisKs.IsShown(module));
        SetColumnVisibility("KosPreise", _prgConfig.FMainShowPreisHistoryKs.IsShown(module));
        SetColumnVisibility("KosHistoryButton", _prgConfig.FMainShowPreisHistoryKs.IsShown(module));
    }

    /// <summary>
    /// Runs when the user toggles a column through the context menu, and stores the new state under
    /// the module that is active right now.
    /// </summary>
    protected override void OnContextMenuVisibilityChanged()
    {
        SaveColumnVisibility(_dc!.CurrentModule);
    }

    /// <summary>
    /// Mirrors SetDataGridViewMainVisibility in reverse: each column's current visibility is
    /// written to its flag for the given module, so the next SetDataGridViewMainVisibility call for
    /// that module restores it.
    /// </summary>
    private void SaveColumnVisibility(ProgramModule module)
    {
        _prgConfig!.FMainShowPosition.SetValue(module, GetColumnVisibility("Position"));
        _prgConfig.FMainShowPositionsindex.SetValue(module, GetColumnVisibility("PosIndex"));
        _prgConfig.FMainShowTextindex.SetValue(module, GetColumnVisibility("TextIndex"));
        _prgConfig.FMainShowTyp.SetValue(module, GetColumnVisibility("Typ"));
        _prgConfig.FMainShowHerkunft.SetValue(module, GetColumnVisibility("Herkunft"));
        _prgConfig.FMainShowStichwort.SetValue(module, GetColumnVisibility("Stichwort"));
        _prgConfig.FMainShowMenge.SetValue(module, GetColumnVisibility("Menge"));
        _prgConfig.FMainShowAltPosOnOff.SetValue(module, GetColumnVisibility("AktivSpiegel"));
        _prgConfig.FMainShowEinheit.SetValue(module, GetColumnVisibility("EH"));
        _prgConfig.FMainShowPositionsart.SetValue(module, GetColumnVisibility("P"));
        // ZZ is saved only while the module shows ZZ and V. While they are forced hidden the
        // column is invisible regardless of the user's choice, and saving that state would
        // overwrite the stored flag with false. V has no flag of its own because both columns use
        // FMainShowZzVar.
        if (!VarZzUiVisibility.IsHidden(_dc!, module))
        {
            _prgConfig.FMainShowZzVar.SetValue(module, GetColumnVisibility("ZZ"));
        }
        _prgConfig.FMainShowLuecken.SetValue(module, GetColumnVisibility("L"));
        _prgConfig.FMainShowWesentliche.SetValue(module, GetColumnVisibility("W"));
        _prgConfig.FMainShowGarantie.SetValue(module, GetColumnVisibility("G"));
        _prgConfig.FMainShowRegie.SetValue(module, GetColumnVisibility("R"));
        _prgConfig.FMainShowKostengruppe.SetValue(module, GetColumnVisibility("KG"));
        _prgConfig.FMainShowLeistungsteil.SetValue(module, GetColumnVisibility("LT"));
        _prgConfig.FMainShowTax.SetValue(module, GetColumnVisibility("ST"));
        // Any visible share stands in for the whole group of price shares. The shares are toggled
        // together from one menu entry, so saving one visibility is enough.
        _prgConfig.FMainShowPreisanteile.SetValue(module, _colsPa.Any(GetColumnVisibility));
        _prgConfig.FMainShowPreisanteileKs.SetValue(module, _colsPaKos.Any(GetColumnVisibility));
        _prgConfig.FMainShowAngTyp.SetValue(module, GetColumnVisibility("AngTyp"));
        _prgConfig.FMainShowDiscount.SetValue(module, GetColumnVisibility("Discount"));
        _prgConfig.FMainShowEinheitspreis.SetValue(module, GetColumnVisibility("Einheitspreis"));
        _prgConfig.FMainShowPositionspreis.SetValue(module, GetColumnVisibility("Positionspreis"));
        _prgConfig.FMainShowKosTyp.SetValue(module, GetColumnVisibility("KosTyp"));
        _prgConfig.FMainShowPreisStreuung.SetValue(module, GetColumnVisibility("KosPreisstreuung"));
        _prgConfig.FMainShowMinPreis.SetValue(module, GetColumnVisibility("KosMinPreis"));
        _prgConfig.FMainShowMittelpreis.SetValue(module, GetColumnVisibility("KosMittelPreis"));
        _prgConfig.FMainShowPositionspreisKs.SetValue(module, GetColumnVisibility("KosPositionspreis"));
        // The button column's state is saved for the shared history flag, which on loading also
        // controls KosPreise.
        _prgConfig.FMainShowPreisHistoryKs.SetValue(module, GetColumnVisibility("KosHistoryButton"));
    }

    /// <summary>
    /// Replaces the share headers with the configured names and rebuilds the share menu entries
    /// under the same ownership and module conditions as SetContextMenuItems. An Einheitspreis edit
    /// writes share 1 in SetEditedDgvValues, so that column is editable only in KeinePreisanteile
    /// mode. KosMittelPreis stays editable in every mode.
    /// </summary>
    private void AdjustGridToPreisanteile()
    {
        for (int i = 0; i < 3; i++)
        {
            SetColumnHeaderText(GetColPa(i), _dc!.Config.PreisanteilNames[i]);
            SetColumnHeaderText(GetColPaKos(i), _dc.Config.PreisanteilNames[i]);
        }
        if (_angOwned && _dc!.CurrentModule is ProgramModule.LV or ProgramModule.Angebotserstellung)
        {
            SetPreisanteileContextMenu(false);
        }
        if (_ksOwned)
        {
            SetPreisanteileContextMenu(true);
        }
        SetColumnReadOnly("Einheitspreis", !(_dc!.Config.Preisanteile == PreisanteileMode.KeinePreisanteile));
        SetColumnReadOnly("KosMittelPreis", false);
    }

    /// <summary>
    /// Rebuilds map, table, tree and label from the given project. Positions are first collected
    /// into the map without rows, then all rows are added in one bulk load, sorted by the first
    /// column and formatted. If the bulk load throws, the method calls itself once with
    /// TotalRefresh; if a TotalRefresh itself fails, the exception is rethrown.
    /// </summary>
    public void FillDataGridCore(DataGridInsertMode mode, LvProjectData project)
    {
        var treeNodeLookup = _treeView!.InitTopNode(_project!.Id.ToString(), false);
        int i = 0;
        _project = project;

        // The starting set is a shallow copy of the project's position list. An active global
        // search replaces it with the search results.
        PositionCollection positions = (PositionCollection)_project.Positions.ShallowCopy();
        if (_formSearch != null)
        {
            if (_formSearch.IsGlobalSearchActive)
            {
                positions = _formSearch.GetSearchResults();
            }
            // Without a global search and with Vorbemerkungen switched off, groups that have no
            // quantities are removed before filtering.
            if (!_formSearch.IsGlobalSearchActive && !_dc!.Config.ShowVorbemerkungen)
            {
                positions = positions.RemoveNoMengenGroupsFromPosCollection(new MengenSelectParams(null), true);
            }
        }

        // Selection-change handling stays suspended for the whole rebuild. It is cleared after a
        // successful load, or just before rethrowing in the catch; on the retry path the nested
        // call clears it.
        SuspendOnSelectionChanged = true;

        InitDynamicGridParts();
        // Only TotalRefresh clears the filter text; FromFilter and ProjectLoad keep the text the
        // user typed.
        if (mode == DataGridInsertMode.TotalRefresh)
        {
            _filter!.Reset();
        }

        // The map, the table rows and the tree nodes are emptied together, so all three are
        // rebuilt from the same pass over the positions.
        _currentDisplayDataCollection = [];
        bool matched = false;
        DataTable.Rows.Clear();
        _treeView.Items.Clear();

        // write new rows
        foreach (Position? pos in positions)
        {
            // Every result of an active global search passes without the filters. Otherwise a
            // position has to pass CheckPositionFitsFilter, and positions of type Og are left out
            // when their main group is united.
            if (_formSearch is { IsDisposed: false, IsGlobalSearchActive: true } ||
                (CheckPositionFitsFilter(project, pos) &&
                 (!project.GetUnitedOg(pos.Hauptgruppe) ||
                  pos.Typ != PosTyp.Og)))
            {
                // matched records that some position passed the filters, even when the
                // current-group checkbox then keeps it out of the grid. The tree still receives
                // that position, so the tree can list more than the grid shows.
                matched = true;
                if (!_cbShowOnlyCurrentGroup!.Checked || IsCurrentGroupMatch(project, pos))
                {
                    // With createRow false, AddPositionDataGrid only fills the map; the rows are
                    // created in bulk below.
                    AddPositionDataGrid(pos, false, false);
                }
                _treeView.AddToTreeView(pos, treeNodeLookup, ref i, project.GetUnitedOg(pos.Hauptgruppe));
            }
        }
        if (_formSearch is { IsDisposed: false, IsGlobalSearchActive: true })
        {
            matched = true;
        }

        try
        {
            // One row per map key, built by CreateDataRow. Because the map is a SortedDictionary,
            // keys arrive in sorted order, and BeginLoadData defers notifications and constraint
            // checks until EndLoadData.
            DataTable.BeginLoadData();
            foreach (string entry in _currentDisplayDataCollection.Keys)
            {
                DataTable.Rows.Add(CreateDataRow(entry));
            }
            DataTable.EndLoadData();
        }
        catch
        {
            // A failure while adding rows retries once with a full refresh. A failing full
            // refresh passes the error on.
            DataTable.EndLoadData();
            if (mode == DataGridInsertMode.TotalRefresh)
            {
                SuspendOnSelectionChanged = false;
                throw;
            }
            FillDataGridCore(DataGridInsertMode.TotalRefresh, project);
            return;
        }

        // The grid is sorted by its first column only when rows exist.
        if (RowCount > 0)
        {
            Sort(Columns[0], ListSortDirection.Ascending);
        }

        // The warning appears only when the project has positions, no global search is active and
        // no position passed the filters. For example, a text filter that matches none of 50
        // positions shows the warning over an empty grid.
        if (_project.Positions.Count > 0 && _formSearch is not { IsGlobalSearchActive: true })
        {
            if (!matched)
            {
                FormUtils.ShowMessageBoxWarning(Resources.AvaDataGridViewMain_NoPositionFitsFilters);
            }
        }
        UpdateLabelPosCount();
        // Mono adds the bulk-loaded rows without RowsAdded, so the no-data label is checked here.
        UpdateNoDataLabelBounds();
        SuspendOnSelectionChanged = false;
        PerformFormat();
        // After a filter-driven refresh with non-empty text, focus goes back to the filter box so
        // the user can keep typing.
        if (mode == DataGridInsertMode.FromFilter && !string.IsNullOrEmpty(_filter!.Text))
        {
            _filter.Focus();
        }
    }

    /// <summary>
    /// Adds one position under its key, and does nothing if the position fails the filters. For a
    /// new key it creates the map entry and, with createRow, adds a table row and can scroll to it.
    /// For an existing key it appends the position unless it is already there, then recomputes the
    /// shared row.
    /// </summary>
    private void AddPositionDataGrid(Position pos, bool createRow, bool moveGrid)
    {
        if (!CheckPositionFitsFilter(_project!, pos))
        {
            return;
        }

        DataRow? dr;
        string index = GetIndex(pos);
        if (!_currentDisplayDataCollection.TryGetValue(index, out PositionCollection? currentPositions))
        {
            _currentDisplayDataCollection.Add(index, [pos]);
            if (!createRow)
            {
                return;
            }

            dr = CreateDataRow(index);
            DataTable.Rows.Add(dr);
            if (moveGrid)
            {
                FormUtils.MoveToLastInsertedPos(this, dr, "PosIndex");
            }

            // IMPORTANT! otherwise arrow keys are no longer working
            Focus();
        }
        else
        {
            if (!currentPositions.Contains(pos))
            {
                currentPositions.Add(pos);
                if (!createRow)
                {
                    return;
                }

                // The existing row is recomputed so the merged flag columns reflect the added
                // position, for example showing ? when the positions now differ.
                dr = Find(index);
                SetDataRow(dr, index);
            }
        }
    }

    /// <summary>
    /// Refreshes one row from the map without firing selection changes. The previous suspend flag
    /// is restored instead of cleared, so callers that are already suspended stay suspended. A
    /// position whose key has no row, for example because it was filtered out, is ignored.
    /// </summary>
    public void UpdateRowDataGrid(Position pos)
    {
        bool currentValue = SuspendOnSelectionChanged;
        SuspendOnSelectionChanged = true;
        string index = GetIndex(pos);
        DataRow? dr = Find(index);
        if (dr != null)
        {
            SetDataRow(dr, index);
        }
        SuspendOnSelectionChanged = currentValue;
    }

    /// <summary>
    /// The row is always refreshed, but UpdateFormPos is raised only when this grid is the sender.
    /// </summary>
    public void UpdatePositionDataGrid(object sender, Position pos)
    {
        UpdateRowDataGrid(pos);
        if (sender == this)
        {
            UpdateFormPos?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Removes each deleted position from its key's collection. When the last position of a key
    /// goes, the row and the key go with it; otherwise the row is recomputed from the positions
    /// that remain. For example, a united row of three positions that loses one keeps showing the
    /// other two. Positions without a visible row are skipped.
    /// </summary>
    public void DeletePositionDataGrid(object sender, EventArgsTyped<PositionCollection> e)
    {
        foreach (Position? pos in e.Value)
        {
            string index = GetIndex(pos);
            DataRow? dr = Find(index);
            if (dr != null)
            {
                _ = _currentDisplayDataCollection[index].Remove(pos);
                if (_currentDisplayDataCollection[index].Count == 0)
                {
                    RemoveDataRow(dr);
                    _ = _currentDisplayDataCollection.Remove(index);
                }
                else
                {
                    SetDataRow(dr, index);
                }
            }
        }
        UpdateLabelPosCount();
    }

    /// <summary>
    /// A position is shown only if it passes every active filter: the text filter always, the
    /// zero-price and zero-quantity checks only while their checkboxes are ticked.
    /// </summary>
    private bool CheckPositionFitsFilter(LvProjectData project, Position pos)
    {
        if (!IsTextFilterMatch(pos))
        {
            return false;
        }

        if (_cbNullPreis!.Checked && !IsNullPreisMatch(project, pos))
        {
            return false;
        }

        if (_cbNullMenge!.Checked && !IsNullMengeMatch(project, pos))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// An empty filter text passes everything, and so does a position without Stichwort. Otherwise
    /// the text must occur, ignoring case under the current culture, in the Stichwort or in the
    /// printed position number.
    /// </summary>
    private bool IsTextFilterMatch(Position pos)
    {
        if (string.IsNullOrEmpty(_filter!.Text))
        {
            return true;
        }

        if (pos.Stichwort == null)
        {
            return true;
        }

        if (pos.Stichwort.Contains(_filter.Text, StringComparison.CurrentCultureIgnoreCase))
        {
            return true;
        }

        if (pos.PrintPosNumber().Contains(_filter.Text, StringComparison.CurrentCultureIgnoreCase))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only Angebotserstellung and Kostenschaetzung apply this check; in any other module the
    /// method returns true, so the checkbox has no effect there. Positions without a unit never
    /// pass. In Angebotserstellung a position passes when it has no project price entry; in
    /// Kostenschaetzung it passes when its estimate price is empty.
    /// </summary>
    private bool IsNullPreisMatch(LvProjectData project, Position pos)
    {
        switch (_dc!.CurrentModule)
        {
            case ProgramModule.Angebotserstellung or ProgramModule.Kostenschaetzung:
                {
                    if (!EinheitClass.IsSet(pos.Einheit))
                    {
                        return false;
                    }

                    if (_dc.CurrentModule == ProgramModule.Angebotserstellung)
                    {
                        return !project.LocalBieter.ProjectPreise.Contains(pos.PosIndex);
                    }

                    if (_dc.CurrentModule == ProgramModule.Kostenschaetzung)
                    {
                        return _dc.Prt.GetSchaetzDatenPreis(_project!, pos, _dc.Ptm.GetPositionstextStamm(pos, _ae) != null).IsEmpty();
                    }
                    break;
                }
        }

        return true;
    }

    /// <summary>
    /// Outside LV and Angebotserstellung every position passes. Positions without a unit never
    /// pass. Otherwise a position passes when its LV quantity for the current variant group,
    /// rounded with Mro, is exactly 0.
    /// </summary>
    private bool IsNullMengeMatch(LvProjectData project, Position pos)
    {
        if (_dc!.CurrentModule != ProgramModule.Angebotserstellung &&
            _dc.CurrentModule != ProgramModule.LV)
        {
            return true;
        }

        if (!EinheitClass.IsSet(pos.Einheit))
        {
            return false;
        }

        return (_dc.CurrentModule == ProgramModule.LV || _dc.CurrentModule == ProgramModule.Angebotserstellung) &&
               project.GetLvMenge(pos, project.CurrentVariantengruppe, project.GetUnitedOg(pos.Hauptgruppe), _dc.Config.Mro) == 0;
    }

    /// <summary>
    /// A position inside the selected Og always passes. Any other position passes only when its
    /// main group is the selected Og's parent and either that main group is united or the position
    /// has no Og, so positions sitting directly under the main group appear with the selected Og.
    /// With no Og selected, only positions without an Og pass.
    /// </summary>
    private static bool IsCurrentGroupMatch(LvProjectData project, Position pos)
    {
        return pos.Obergruppe != project.SelectedOg ? pos.Hauptgruppe == project.SelectedOg?.HauptgruppeParent && (project.GetUnitedOg(pos.Hauptgruppe) || pos.Obergruppe == null) : true;
    }

    /// <summary>
    /// Counts the rows that are shown and adds the project total in parentheses only when the
    /// project holds more: 12 rows out of 40 positions pass (40) as the second argument, while
    /// equal counts pass an empty string.
    /// </summary>
    private void UpdateLabelPosCount()
    {
        _labelPosCounter!.Text = string.Format(Resources.AvaDataGridViewMain_DataGridLvPosCounter, RowCount, _project!.Positions.Count > RowCount ? $"({_project.Positions.Count})" : "");
    }

    /// <summary>
    /// The new row is filled from the map but not attached; the caller adds it to the table.
    /// </summary>
    private DataRow CreateDataRow(string index)
    {
        var dr = DataTable.NewRow();
        SetDataRow(dr, index);
        return dr;
    }

    private void RemoveDataRow(DataRow? dr)
    {
        DataTable.Rows.Remove(dr);
    }

    /// <summary>
    /// Writes a row from the positions under the given key, and leaves the row unchanged when the
    /// key is not in the map. The first position supplies text index, type, text, unit, quantity
    /// and prices. The flag columns P, ZZ, V, G, R, W, KG, LT, AktivSpiegel and ST are merged over
    /// all positions. BeginEdit and EndEdit wrap the writes as one edit.
    /// </summary>
    private void SetDataRow(DataRow? dr, string index)
    {
        if (!_currentDisplayDataCollection.TryGetValue(index, out PositionCollection? posRowInput))
        {
            return;
        }
        var firstPosition = posRowInput.First();

        dr!.BeginEdit();
        dr["PosIndex"] = index;
        dr["TextIndex"] = firstPosition.TextIndex;
        // Lists the indexes of the referenced elements, joined by a comma and a space.
        dr["RefElements"] = string.Join(", ", firstPosition.ReferencedElements.Select(ie => ie.Index));
        dr["Typ"] = firstPosition.Typ.Name;
        dr["P"] = GetPosSign(posRowInput);
        dr["ZZ"] = GetZzSign(posRowInput);
        dr["V"] = GetVSign(posRowInput);
        dr["G"] = GetGSign(posRowInput);
        dr["R"] = GetRSign(posRowInput);
        dr["W"] = GetWSign(posRowInput);

        Positionstext? pt = null;
        bool textExtracted = false;
        // Only positions whose Typ is above Og get text, gap display, unit, quantity and prices.
        // Group rows keep index, type, flags, Position, Herkunft and Stichwort.
        if (firstPosition.Typ > PosTyp.Og)
        {
            // When no text is found, a default text built from the position is used, so the gap
            // display and the Kurztext still have a source.
            pt = _dc!.Ptm.GetPositionstext(_project!, firstPosition, _ae) ?? LogicItemLoad.InitializeDefaultPt(firstPosition);
            // A LeistungsPosition uses its own gaps, except in Vergabe when the mirror has a
            // current bidder. In that case, and for every other position kind, the gaps come from
            // the current bidder's dictionary.
            dr["L"] = Positionsluecke.GetShortDisplay(_dc, firstPosition, ContentOrigin.None, firstPosition is LeistungsPosition lp && (_dc.CurrentModule != ProgramModule.Vergabe || _project!.Spiegel?.CurrentBieter == null) ? lp.Positionsluecken : _project!.Spiegel!.CurrentBieter!.LueckenDictionary.GetLueckenForPosition(firstPosition), _ae);
            if (EinheitClass.IsSet(firstPosition.Einheit))
            {
                dr["EH"] = EinheitClass.ToString(firstPosition.Einheit, _prgConfig!.EhAntiSuperscript);
                // Rounding with Mro applies only while the rounded-values checkbox is ticked;
                // otherwise null is passed and the quantity stays unrounded. Both price setters
                // receive this quantity before the fallback below.
                decimal lvMenge = LvProjectData.GetLvMenge(posRowInput, _project!.CurrentVariantengruppe, _cbRoundedValues!.Checked ? _dc.Config.Mro : null);
                SetEstimatedPreis(dr, firstPosition, lvMenge);
                SetCalculatedPreis(dr, firstPosition, lvMenge);
                // When the LV quantity is 0, the eventual quantity is displayed instead. The
                // prices above were already computed with 0, so a position with LV quantity 0 and
                // eventual quantity 5 shows 5 while its position prices come from 0.
                if (lvMenge == 0)
                {
                    lvMenge = LvProjectData.GetLvMengeEventual(posRowInput, _project.CurrentVariantengruppe, _cbRoundedValues.Checked ? _dc.Config.Mro : null);
                }

                dr["Menge"] = lvMenge;
                dr["KG"] = GetKgSign(posRowInput);
                dr["LT"] = GetLtSign(posRowInput);
                // Mixed enabled states give null, which is stored as DBNull so the checkbox cell
                // holds no value.
                dr["AktivSpiegel"] = (object?)GetAktivSpiegelSign(posRowInput) ?? DBNull.Value;
                dr["St"] = GetStSign(posRowInput);
            }
        }
        // The position's Herkunft is copied into the index only when a text was found.
        var pIndex = new PositionsIndexClass(firstPosition);
        if (pt != null)
        {
            pIndex.Herkunft = firstPosition.Herkunft;
        }
        string input = LogicItemLoad.GetKurztext(firstPosition, pt);
        // For a Grundposition with an empty Kurztext, and only when the setting allows it, a
        // display text is extracted from the text content. textExtracted is passed by reference,
        // and the result is stored in ShowLangtextInStichwort, which OnCellFormatting uses to draw
        // the cell smaller and grey.
        if (string.IsNullOrEmpty(input) && firstPosition.Typ == PosTyp.Grundposition && pt != null && _prgConfig!.ShowGrundpositionLangtextInStichwort)
        {
            textExtracted = _prgConfig.ShowGrundpositionLangtextInStichwort;
            input = pt.GetKurztextDgvDisplay(firstPosition.ContentId, "", ref textExtracted, _ae);
        }
        dr["Position"] = ConvertUtils.LeistungsPositionToDgvPosition(_dc!, _project!, pIndex, _project!.GetUnitedOg(firstPosition.Hauptgruppe), VorbemerkungenList, _ae, firstPosition.ContentId);
        dr["Herkunft"] = pIndex.Herkunft.ShortDisplay;
        dr["Stichwort"] = input ?? "";
        dr["ShowLangtextInStichwort"] = textExtracted;
        dr.EndEdit();
    }

    /// <summary>
    /// Rows are refilled in place, so every estimate column is reset first and nothing from an
    /// earlier price stays behind. Shares and the mean price fall back to 0, while minimum, spread
    /// and position price fall back to DBNull and show as blank. All values are then read from the
    /// estimate price at the selected price index, and zero results keep their fallback.
    /// </summary>
    private void SetEstimatedPreis(DataRow dr, Position pos, decimal menge)
    {
        for (int i = 0; i < 3; i++)
        {
            dr[GetColPaKos(i)] = 0;
        }
        dr["KosMittelPreis"] = 0;
        dr["KosPositionspreis"] = dr["KosPreisstreuung"] = dr["KosMinPreis"] = DBNull.Value;
        SchaetzDatenPreis schaetzPreis = _dc!.Prt.GetSchaetzDatenPreis(_project!, pos, _dc.Ptm.GetPositionstextStamm(pos, _ae) != null);
        for (int i = 0; i < 3; i++)
        {
            decimal paKosValue = schaetzPreis.GetMittelPreis(_preisIndex!.Value).GetPreisanteil(i + 1, 3);
            if (paKosValue != 0)
            {
                dr[GetColPaKos(i)] = paKosValue;
            }
        }
        decimal kosMittelpreis = schaetzPreis.GetMittelPreis(_preisIndex!.Value).Gesamtpreis;
        if (kosMittelpreis != 0)
        {
            dr["KosMittelPreis"] = kosMittelpreis;
        }
        // KosTyp goes into a hidden column, and OnCellFormatting reads it back to colour all seven
        // estimate columns.
        dr["KosTyp"] = schaetzPreis.GetType(_dc.Prt.SelectedPreistabelleEst?.PreisDictionary, pos);
        decimal kosMinPreis = schaetzPreis.GetMinPreis(_preisIndex.Value);
        if (kosMinPreis != 0)
        {
            dr["KosMinPreis"] = kosMinPreis;
        }
        decimal kosStreuung = schaetzPreis.GetPreisstreuung(_preisIndex.Value);
        if (kosStreuung != 0)
        {
            dr["KosPreisstreuung"] = kosStreuung;
        }
        decimal kosPosPreis = schaetzPreis.GetMittelPreisGesamt(_preisIndex.Value, menge).GetGesamtpreis(1, false);
        if (kosPosPreis != 0)
        {
            dr["KosPositionspreis"] = kosPosPreis;
        }
        // The history count is filled only for template prices; every other price kind shows 0.
        dr["KosPreise"] = schaetzPreis is SchaetzDatenPreisVorlage v ? v.History.Count : 0;
    }

    /// <summary>
    /// Without a project price entry an empty PositionPreis is used, and without a discount entry
    /// the discount is 0. The unit price is the total times (1 + discount / 100): a total of 100
    /// with discount 5 gives 105, and with -10 gives 90. The position price receives the quantity
    /// scaled by the same factor, for example 3 × 1.05 = 3.15.
    /// </summary>
    private void SetCalculatedPreis(DataRow dr, Position pos, decimal menge)
    {
        decimal discount = 0;
        PositionPreis posPreis = new PositionPreis();
        if (_project!.LocalBieter.ProjectPreise.Contains(pos.PosIndex))
        {
            posPreis = _project.LocalBieter.ProjectPreise[pos.PosIndex];
        }
        if (_project.LocalBieter.PosDiscounts.Contains(pos.PosIndex))
        {
            discount = _project.LocalBieter.PosDiscounts[pos.PosIndex].Value;
        }

        // The price origin goes into AngTyp, which OnCellFormatting uses to colour the offer
        // columns.
        dr["AngTyp"] = posPreis.Herkunft;
        // A zero discount is stored as DBNull and shows as a blank cell, while zero prices below
        // are stored as 0.
        if (discount != 0)
        {
            dr["Discount"] = discount;
        }
        else
        {
            dr["Discount"] = DBNull.Value;
        }
        for (int i = 0; i < 3; i++)
        {
            decimal paValue = posPreis.GetPreisanteil(i + 1, 2);
            if (paValue != 0)
            {
                dr[GetColPa(i)] = paValue;
            }
            else
            {
                dr[GetColPa(i)] = 0;
            }
        }

        decimal epValue = posPreis.Gesamtpreis * (1 + discount / 100);
        if (epValue != 0)
        {
            dr["Einheitspreis"] = epValue;
        }
        else
        {
            dr["Einheitspreis"] = 0;
        }
        decimal posPrice = posPreis.GetGesamtpreis(menge * (1 + (discount / 100)), false);
        if (posPrice != 0)
        {
            dr["Positionspreis"] = posPrice;
        }
        else
        {
            dr["Positionspreis"] = 0;
        }
    }

    /// <summary>
    /// Writes the edited cell value into the model. It returns true when OnCellEndEdit should
    /// refresh the row and raise its events, and false for unhandled columns or an unchanged
    /// estimate share. After any handled edit, errors are reported when the selected main group is
    /// united.
    /// </summary>
    private bool SetEditedDgvValues(int columnIndex, int rowIndex)
    {
        var position = GetCurrentPosition(rowIndex);

        if (IsColIndexOneOfColumns(columnIndex, "Menge"))
        {
            decimal menge = GetDecimalValue(columnIndex, rowIndex);
            // In Vergabe a quantity is written only while the current variant group is a Variante;
            // the value is then stored for that group and a calculation is requested. Otherwise a
            // warning appears, but the method still returns true.
            if (_dc!.CurrentModule == ProgramModule.Vergabe)
            {
                if (_project!.CurrentVariantengruppe?.VarType != VarType.Variante)
                {
                    FormUtils.ShowMessageBoxWarning(Resources.AvaDataGridViewMain_SpiegelPositionsCanOnlyChangeQuantitiesWhenVariantIsSelected);
                }
                else
                {
                    position!.Menge.SetMenge(MType.Input, menge, _project.CurrentVariantengruppe);
                    UpdateCalculation?.Invoke(this, EventArgs.Empty);
                }
            }
            else
            {
                // Outside Vergabe the typed value is the total, so only the input entry takes the
                // difference and the other entries stay untouched: typed 10 with 4 from non-input
                // entries stores 6.
                decimal nonKaResultValues = position!.GetSumNonInput(null);
                decimal newLvMenge = menge - nonKaResultValues;
                position.Menge.SetMenge(MType.Input, newLvMenge);
            }
        }
        else if (IsColIndexOneOfColumns(columnIndex, "V") && position is LeistungsPosition lp)
        {
            // V is locked again right after the edit, since only a double click in
            // OnCellDoubleClick unlocks it, and the number is remembered as LastVar.
            lp.Variante = this[columnIndex, rowIndex].Value.ToString()!;
            SetColumnReadOnly("V", true);
            _dc!.LastVar = this[columnIndex, rowIndex].Value.ToString()!;
            LogicPos.UpdatePosition(_project!, position, LogicPos.UpdateProperty.Variante, _ae!);
        }
        else if (IsColIndexOneOfColumns(columnIndex, _colsPa))
        {
            // The column names end in the 1-based share number (Pa1 to Pa3), and that number is
            // read back from the column name.
            int i = ConvertUtils.GetNumberFromMixedString(Columns[columnIndex].Name);
            PositionPreis locPreis = _project!.GetLocalPreis(position!);
            locPreis.SetPreisanteil(i, GetDecimalValue(columnIndex, rowIndex));
            // The origin becomes Kalkulation only when a calculation price exists and its total
            // equals the new local total, for example 120 and 120; every other share edit makes it
            // Normal.
            if (_dc!.Project.LocalBieter.CalculationPreise.Contains(position!.Index))
            {
                locPreis.Herkunft = PositionPreis.Typ.Normal;
                if (_dc.Project.LocalBieter.CalculationPreise[position.Index].Gesamtpreis == locPreis.Gesamtpreis)
                {
                    locPreis.Herkunft = PositionPreis.Typ.Kalkulation;
                }
            }
            else
            {
                locPreis.Herkunft = PositionPreis.Typ.Normal;
            }
            // In a united main group the new price is copied to the similar positions of the other
            // groups.
            if (_project.GetUnitedOg(position!.Hauptgruppe))
            {
                _project.UpdatePricesOfSimilarPositions(position, locPreis);
            }
        }
        else if (IsColIndexOneOfColumns(columnIndex, _colsPaKos))
        {
            // The estimate price is rebuilt from all three share cells of the row. If the edited
            // share equals the standard price's share (GetPreisanteil called with 2), no override
            // is stored, an empty local price is dropped, and false skips the refresh.
            int i = ConvertUtils.GetNumberFromMixedString(Columns[columnIndex].Name);
            SchaetzDatenPreis standardPreis = _dc!.Prt.GetSchaetzDatenPreis(_project!, position!, _dc.Ptm.GetPositionstextStamm(position!, _ae) != null);
            SchaetzDatenPreisProjekt locPreis = _project!.GetLocalSchaetzpreis(position!);
            PreisClass preisFromColl = SetPreisFromDgvColumns(rowIndex, _colsPaKos);
            if (standardPreis.GetMittelPreis(_preisIndex!.Value).GetPreisanteil(i, 2) == preisFromColl.GetPreisanteil(i, 2))
            {
                if (locPreis.IsEmpty())
                {
                    _ = _project.ProjektSchaetzpreise.Remove(position!.PosIndex);
                }
                return false;
            }
            locPreis.SetPreis(preisFromColl, _preisIndex!.Value);
            if (locPreis.IsEmpty())
            {
                _ = _project.ProjektSchaetzpreise.Remove(position!.PosIndex);
            }
            if (_project.GetUnitedOg(position!.Hauptgruppe))
            {
                _project.UpdatePricesOfSimilarPositions(position, locPreis, _project.ProjektSchaetzpreise);
            }
            UpdateCalculation?.Invoke(this, EventArgs.Empty);
        }
        else if (IsColIndexOneOfColumns(columnIndex, "Discount"))
        {
            // The discount replaces any earlier entry under the position's Index, and in a united
            // main group every similar position gets the same value.
            _project!.LocalBieter.PosDiscounts[position!.Index] = new PosDiscount(position) { Value = GetDecimalValue(columnIndex, rowIndex) };
            if (_project!.GetUnitedOg(position.Hauptgruppe))
            {
                foreach (var simPos in LogicPos.GetSimilarPositionsInOgs(_project, position))
                {
                    _project.LocalBieter.PosDiscounts[simPos.Index] = new PosDiscount(simPos) { Value = GetDecimalValue(columnIndex, rowIndex) };
                }
            }
        }
        else if (IsColIndexOneOfColumns(columnIndex, "Einheitspreis"))
        {
            // An edited unit price is stored as share 1, which is why AdjustGridToPreisanteile
            // allows this edit only in KeinePreisanteile mode.
            PositionPreis locPreis = _project!.GetLocalPreis(position!);
            locPreis.SetPreisanteil(1, GetDecimalValue(columnIndex, rowIndex));
            if (_project.GetUnitedOg(position!.Hauptgruppe))
            {
                _project.UpdatePricesOfSimilarPositions(position, locPreis);
            }
        }
        else if (IsColIndexOneOfColumns(columnIndex, "KosMittelPreis"))
        {
            // The typed value becomes the unit price of the local estimate's mean price and is
            // stored again at the selected price index.
            SchaetzDatenPreisProjekt locPreis = _project!.GetLocalSchaetzpreis(position!);
            PreisClass? preise = locPreis.MittelPreis;
            preise.SetEinheitspreis(GetDecimalValue(columnIndex, rowIndex));
            locPreis.SetPreis(preise, _preisIndex!.Value);
            if (_project.GetUnitedOg(position!.Hauptgruppe))
            {
                _project.UpdatePricesOfSimilarPositions(position, locPreis, _project.ProjektSchaetzpreise);
            }
            UpdateCalculation?.Invoke(this, EventArgs.Empty);
        }
        else
        {
            return false;
        }
        if (_project!.GetUnitedOg(_dc!.Project.SelectedHg))
        {
            _ae!.ShowReportWhenError(_dc, Resources.AvaDataGridViewMain_ErrorChangingAttributes);
        }

        return true;
    }

    /// <summary>
    /// Uses the row's TextIndex to look up the entry in the selected estimate table. The history
    /// dialog opens, modal and disposed afterwards, only for template entries; clicks on other rows
    /// do nothing.
    /// </summary>
    private void OnCellButtonClicked(object? sender, DataGridViewCellEventArgs e)
    {
        string textIndex = Rows[e.RowIndex].Cells["TextIndex"].Value.ToString()!;
        var pt = _dc!.Prt.SelectedPreistabelleEst;
        if (pt?.PreisDictionary != null && pt.PreisDictionary.Contains(textIndex))
        {
            if (pt.PreisDictionary[textIndex] is not SchaetzDatenPreisVorlage vp)
            {
                return;
            }

            using var formPreisHistory = new AVALibrary.PreistabelleUi.FormPreisHistory(_dc, pt, vp.History, PreisanteileMode.ZweiPreisanteile, vp.ParentPt.PrintPosNumber() + ": " + vp.ParentPt.GetKurztext());
            formPreisHistory.ShowDialog();
        }
    }

    /// <summary>
    /// The merge rule used by all sign helpers: the first value is kept while every position
    /// agrees, a difference turns it into ?, and ? stays, since later values never equal it. E, E
    /// gives E; E, N, E gives ?. An empty collection gives null.
    /// </summary>
    private static string? GetPosSign(PositionCollection posRowInput)
    {
        string? input = null;
        foreach (var pos in posRowInput)
        {
            input = input == null || input == pos.Art.ShortDisplay ? pos.Art.ShortDisplay : "?";
        }
        return input;
    }

    /// <summary>
    /// Only LeistungsPositions count. Because input == null lets the next value through, a null
    /// Zuordnungszeichen followed by X gives X; null is returned when no LeistungsPosition is
    /// present.
    /// </summary>
    private static string? GetZzSign(PositionCollection posRowInput)
    {
        string? input = null;
        foreach (var pos in posRowInput)
        {
            if (pos is LeistungsPosition lp)
            {
                input = input == null || input == lp.Zuordnungszeichen ? lp.Zuordnungszeichen : "?";
            }
        }
        return input;
    }

    private static string? GetVSign(PositionCollection posRowInput)
    {
        string? input = null;
        foreach (var pos in posRowInput)
        {
            if (pos is LeistungsPosition lp)
            {
                input = input == null || input == lp.Variante ? lp.Variante : "?";
            }
        }
        return input;
    }

    /// <summary>
    /// W is written for an essential position and an empty string otherwise, with ? when they
    /// differ; only LeistungsPositions count here, while the G and R helpers count every position.
    /// </summary>
    private static string? GetWSign(PositionCollection posRowInput)
    {
        string? input = null;
        foreach (var pos in posRowInput)
        {
            if (pos is LeistungsPosition lp)
            {
                input = input == null || input == (lp.IsWesentlichePosition ? "W" : "") ? (lp.IsWesentlichePosition ? "W" : "") : "?";
            }
        }
        return input;
    }

    private static string? GetGSign(PositionCollection posRowInput)
    {
        string? input = null;
        foreach (var pos in posRowInput)
        {
            input = input == null || input == (pos.IsGarantiePosition ? "G" : "") ? (pos.IsGarantiePosition ? "G" : "") : "?";
        }
        return input;
    }

    private static string? GetRSign(PositionCollection posRowInput)
    {
        string? input = null;
        foreach (var pos in posRowInput)
        {
            input = input == null || input == (pos.IsRegiePosition ? "R" : "") ? (pos.IsRegiePosition ? "R" : "") : "?";
        }
        return input;
    }

    private static string? GetKgSign(PositionCollection posRowInput)
    {
        string? input = null;
        foreach (var pos in posRowInput)
        {
            if (pos is LeistungsPosition lp)
            {
                input = input == null || input == lp.Kostengruppe ? lp.Kostengruppe : "?";
            }
        }
        return input;
    }

    private static string? GetLtSign(PositionCollection posRowInput)
    {
        string? input = null;
        foreach (var pos in posRowInput)
        {
            input = input == null || input == pos.Leistungsteil ? pos.Leistungsteil : "?";
        }
        return input;
    }

    /// <summary>
    /// Returns true or false when every position agrees on membership in the current variant group.
    /// It returns null as soon as two positions differ, and also for an empty collection.
    /// </summary>
    private bool? GetAktivSpiegelSign(PositionCollection posRowInput)
    {
        bool? input = null;
        foreach (var pos in posRowInput)
        {
            bool enabled = pos.IsPosInCalcGroup(_project!.CurrentVariantengruppe);
            if (input == null || input == enabled)
            {
                input = enabled;
                continue;
            }

            return null;
        }
        return input;
    }

    /// <summary>
    /// The tax id is compared as text, so ST shows the shared id or ? when the positions differ.
    /// </summary>
    private static string? GetStSign(PositionCollection posRowInput)
    {
        string? input = null;
        foreach (var pos in posRowInput)
        {
            input = input == null || input == pos.TaxId.ToString() ? pos.TaxId.ToString() : "?";
        }
        return input;
    }

    /// <summary>
    /// The changed row is taken before the base call. Only that row is processed when there is one;
    /// otherwise every row is. Rows are handled only while SelectedIndexColumn is set, and the
    /// error collector reports after the loop.
    /// </summary>
    protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
    {
        DataGridViewRow? changedRow = GetChangedBindingRow(e);
        base.OnDataBindingComplete(e);

        if (!string.IsNullOrEmpty(SelectedIndexColumn))
        {
            var rows = changedRow != null ? new[] { changedRow } : Rows.Cast<DataGridViewRow>();
            foreach (var row in rows)
            {
                string posIndex = row.Cells[SelectedIndexColumn].Value.ToString() ?? "";
                if (!_currentDisplayDataCollection.TryGetValue(posIndex, out PositionCollection? currentPositions))
                {
                    return;
                }

                if (currentPositions.Count == 0)
                {
                    continue;
                }

                var firstPosition = currentPositions.First();
                // The quantity is read-only for rows without a unit or in a united main group. For
                // a united group, a double click on Menge opens the group quantity form instead.
                if (!EinheitClass.IsSet(firstPosition.Einheit) || _project!.GetUnitedOg(firstPosition.Hauptgruppe))
                {
                    row.Cells["Menge"].ReadOnly = true;
                }
                // Rows without a unit get every price cell locked. Rows with a unit get a checkbox
                // cell in AktivSpiegel instead.
                if (!EinheitClass.IsSet(firstPosition.Einheit))
                {
                    row.Cells["Discount"].ReadOnly = true;
                    foreach (string input in _colsPa)
                    {
                        row.Cells[input].ReadOnly = true;
                    }
                    foreach (string input in _colsPaKos)
                    {
                        row.Cells[input].ReadOnly = true;
                    }
                    row.Cells["Einheitspreis"].ReadOnly = true;
                }
                else
                {
                    _ = FormUtils.CreateCheckBoxCell(row, "AktivSpiegel", true, DataGridViewContentAlignment.MiddleCenter, true);
                }
            }
        }
        _ae?.ShowReportWhenError(_dc!, Resources.AvaDataGridViewMain_ErrorDataBind);
    }

    /// <summary>
    /// Sets colours and fonts cell by cell, after the base formatting. Header rows, rows whose key
    /// is not in the map and calls without a cell style are left as the base produced them.
    /// </summary>
    protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
    {
        base.OnCellFormatting(e);
        if (e.RowIndex < 0)
        {
            return;
        }

        string index = FormUtils.GetSafeCellStringValue(this, "PosIndex", e.RowIndex);
        if (!_currentDisplayDataCollection.TryGetValue(index, out PositionCollection? posRowInput))
        {
            return;
        }
        var firstPosition = posRowInput.First();

        if (e.CellStyle == null)
        {
            return;
        }

        // Quantity colours depend on the mirror state. With a mirror and a Variante selected, and
        // the variant sum differing from the overall sum, the cell turns grey or violet; otherwise
        // its background reflects the Raumbuch entries.
        if (IsColIndexOneOfColumns(e.ColumnIndex, "Menge") && EinheitClass.IsSet(firstPosition.Einheit))
        {
            decimal lvSumSameVariant = firstPosition.Menge.GetSum(firstPosition.Einheit, _dc!.Config.Mro, _project!.CurrentVariantengruppe);
            decimal lvSum = firstPosition.Menge.GetSum(firstPosition.Einheit, _dc.Config.Mro);
            decimal kaSpaltenSum = firstPosition.Menge.GetSum(firstPosition.Einheit, _dc.Config.Mro, _project.CurrentVariantengruppe, null, null, MType.Raumbuch);
            decimal kaButNotLvSum = firstPosition.Menge.GetSum(firstPosition.Einheit, _dc.Config.Mro, _project.CurrentVariantengruppe, null, null, MType.Raumbuch);
            if (_project.Spiegel != null && _project.CurrentVariantengruppe?.VarType == VarType.Variante && lvSum != lvSumSameVariant)
            {
                // Grey means that none of the row's positions belongs to the current variant
                // group.
                if (!posRowInput.Any(pos => pos.IsPosInCalcGroup(_project.CurrentVariantengruppe)))
                {
                    e.CellStyle.ForeColor = SystemColors.ControlDarkDark;
                }
                else if (Math.Abs(LvProjectData.GetLvMenge(posRowInput, null, _cbRoundedValues!.Checked ? _dc.Config.Mro : null) - LvProjectData.GetLvMenge(posRowInput, _project.CurrentVariantengruppe, _cbRoundedValues.Checked ? _dc.Config.Mro : null)) > 0.009m)
                {
                    e.CellStyle.ForeColor = Color.DarkViolet;
                }
            }
            else
            {
                // A nonzero Raumbuch sum turns the cell salmon. It turns plum when the unrounded
                // total differs from the unrounded Raumbuch-only total, which means other entries
                // also contribute.
                if (kaSpaltenSum != 0)
                {
                    e.CellStyle.BackColor = Color.LightSalmon;
                    if (firstPosition.GetSumNotRounded(_project.CurrentVariantengruppe) != firstPosition.GetSumNotRounded(_project.CurrentVariantengruppe, mType: MType.Raumbuch))
                    {
                        e.CellStyle.BackColor = Color.Plum;
                    }
                }
                else if (kaButNotLvSum != 0)
                {
                    e.CellStyle.BackColor = Params.InitializeHexColor("#ade3e0");
                    if (Math.Abs(lvSumSameVariant - kaButNotLvSum) > 0.009m)
                    {
                        e.CellStyle.BackColor = Color.PaleVioletRed;
                    }
                }
            }
        }
        else if (IsColIndexOneOfColumns(e.ColumnIndex, "AktivSpiegel"))
        {
            // Violet marks a row where some position's membership in the current variant differs
            // from its membership in the base group, which is passed as null.
            if (_project!.Spiegel != null && _project.CurrentVariantengruppe?.VarType == VarType.Variante)
            {
                if (posRowInput.Any(pos => pos.IsPosInCalcGroup(_project.CurrentVariantengruppe) != pos.IsPosInCalcGroup((LanbeVio.Logics.Calculations.CalcEnums.ICalcGroup)null)))
                {
                    e.CellStyle.BackColor = Color.DarkViolet;
                }
            }
        }
        else if (IsColIndexOneOfColumns(e.ColumnIndex, "Stichwort"))
        {
            // Text extracted for the Stichwort is drawn two points smaller (9 to 7) in dark slate
            // grey.
            if (FormUtils.GetSafeCellStringValue(this, "ShowLangtextInStichwort", e.RowIndex) == "True")
            {
                var lastFont = e.CellStyle.Font ?? DefaultCellStyle.Font;
                e.CellStyle.Font = new Font(lastFont.FontFamily, lastFont.Size - 2);
                e.CellStyle.ForeColor = Color.DarkSlateGray;
            }
            if (!posRowInput.Any(pos => pos.IsPosInCalcGroup(_project!.CurrentVariantengruppe)))
            {
                e.CellStyle.ForeColor = SystemColors.ControlDarkDark;
            }

            // A supplementary position whose content for its ContentId differs from content 0 of
            // the master text is drawn violet, after any grey set above.
            if (_project!.Zusatzpositionen.Contains(firstPosition.TextIndex))
            {
                var cloned = _dc!.Ptm.GetPositionstextStamm(firstPosition, _ae);
                if (cloned != null)
                {
                    var zusatz = _project.Zusatzpositionen[firstPosition.TextIndex];
                    if (!(cloned.GetContentObject(0).IsEqual(zusatz.GetContentObject(firstPosition.ContentId), new IRefItem(firstPosition), false, false)))
                    {
                        e.CellStyle.ForeColor = Color.DarkViolet;
                    }
                }
            }
        }
        else if (IsColIndexOneOfColumns(e.ColumnIndex, "Position"))
        {
            if (!posRowInput.Any(pos => pos.IsPosInCalcGroup(_project!.CurrentVariantengruppe)))
            {
                e.CellStyle.ForeColor = SystemColors.ControlDarkDark;
            }

            if (_project!.Zusatzpositionen.Contains(firstPosition.TextIndex))
            {
                var cloned = _dc!.Ptm.GetPositionstextStamm(firstPosition, _ae);
                if (cloned != null)
                {
                    var zusatz = _project.Zusatzpositionen[firstPosition.TextIndex];
                    if (!(cloned.GetContentObject(0).IsEqual(zusatz.GetContentObject(firstPosition.ContentId), new IRefItem(firstPosition), false, false)))
                    {
                        e.CellStyle.ForeColor = Color.DarkViolet;
                    }
                }
            }
        }
        else if (IsColIndexOneOfColumns(e.ColumnIndex, _colsAng))
        {
            // Kalkulation prices are drawn blue and Normal prices violet; every other origin keeps
            // the default colour.
            string? herkunft = FormUtils.GetSafeCellStringValue(this, "AngTyp", e.RowIndex);
            if (herkunft == PositionPreis.Typ.Kalkulation.ToString())
            {
                e.CellStyle.ForeColor = Color.Blue;
            }
            if (herkunft == PositionPreis.Typ.Normal.ToString())
            {
                e.CellStyle.ForeColor = Color.DarkViolet;
                return;
            }
        }
        else if (IsColIndexOneOfColumns(e.ColumnIndex, _colsKos))
        {
            // The colours follow the legend tooltip: project override blue, Projekt and Vorlage
            // black, manual template violet, none grey. Projekt and Vorlage are compared as
            // literal strings.
            string? kosTyp = FormUtils.GetSafeCellStringValue(this, "KosTyp", e.RowIndex);
            if (kosTyp == SchaetzDatenPreis.Typ.ProjektOverride.ToString())
            {
                e.CellStyle.ForeColor = Color.Blue;
            }
            if (kosTyp == "Projekt" || kosTyp == "Vorlage")
            {
                e.CellStyle.ForeColor = Color.Black;
            }
            if (kosTyp == SchaetzDatenPreis.Typ.VorlageManual.ToString())
            {
                e.CellStyle.ForeColor = Color.DarkViolet;
            }
            if (kosTyp == SchaetzDatenPreis.Typ.None.ToString())
            {
                e.CellStyle.ForeColor = SystemColors.ControlDarkDark;
            }
        }
    }

    /// <summary>
    /// Does nothing for the header row, for rows without a position and for group rows. The L
    /// column opens the gap form, and on rows with a unit the quantity, flag and variant columns
    /// are edited in place; every other click asks for the position form. Except on those early
    /// exits, UpdateFormPos is raised and errors are reported at the end.
    /// </summary>
    protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
    {
        base.OnCellDoubleClick(e);
        var pos = GetCurrentPosition();
        if (e.RowIndex == -1 || pos == null)
        {
            return;
        }

        var row = FormUtils.DataRowFromDataGridViewRow(Rows[e.RowIndex]);
        string colName = Columns[e.ColumnIndex].Name;
        var ae = new AvaError("Doppel-Klick");
        PosTyp posType = pos.Typ;
        // An open cell edit is committed first, so the toggles below read committed cell values.
        if (CurrentCell != null && IsCurrentCellInEditMode)
        {
            _ = EndEdit();
        }

        if (posType <= PosTyp.Og)
        {
            return;
        }

        // The gap form opens only when the position's text has a gap in its Kurztext or at least
        // one in its Langtext; default texts are skipped.
        if (colName == "L")
        {
            Positionstext? pt = _dc!.Ptm.GetPositionstext(_project!, pos, ae);
            if (pt == null || pt.IsDefaultPosition || (!pt.GetContentObject(pos.ContentId).KurztextlueckeExists && pt.GetContentObject(pos.ContentId).LangtextLueckenCount == 0))
            {
                return;
            }

            CallFormLueckenPos?.Invoke(this, new EventArgsTyped<Position>(pos));
            // Afterwards the clicked row is selected again, the scroll offset is restored and the
            // row is refreshed.
            UpdateLuecken(e.RowIndex, FirstDisplayedScrollingRowIndex);
        }
        else if (EinheitClass.IsSet(pos.Einheit))
        {
            bool posHasChanged = false;
            bool zzvarHasChanged = false;
            LeistungsPosition? ausschreibungsposition = pos as LeistungsPosition;
            if (colName == "Menge")
            {
                // Quantities of a united group are edited in the group quantity form, which in
                // Vergabe needs a current variant group.
                if (_project!.GetUnitedOg(pos.Hauptgruppe))
                {
                    if (_dc!.CurrentModule == ProgramModule.Vergabe && _project.CurrentVariantengruppe == null)
                    {
                        return;
                    }

                    CallFormOgMengen?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    // The column is locked in Vergabe without a variant group before the edit
                    // starts. OnCellBeginEdit cancels the same case.
                    SetColumnReadOnly("Menge", _dc!.CurrentModule == ProgramModule.Vergabe && _project!.CurrentVariantengruppe == null);
                    _ = BeginEdit(true);
                }
            }
            else if (colName == "P" && ausschreibungsposition != null)
            {
                // With an assignment sign the kind cycles. A cell showing W becomes
                // Eventualposition and a cell showing E becomes Normalposition, both with the
                // variant cleared; any other value becomes Wahlposition with the next free variant
                // number. Without an assignment sign E becomes Normal and anything else Eventual.
                if (!string.IsNullOrEmpty(ausschreibungsposition.Zuordnungszeichen))
                {
                    if (row[colName].ToString() == "W")
                    {
                        ausschreibungsposition.Variante = "";
                        pos.Art = PosArt.Eventualposition;
                    }
                    else if (row[colName].ToString() == "E")
                    {
                        pos.Art = PosArt.Normalposition;
                        ausschreibungsposition.Variante = "";
                    }
                    else
                    {
                        ausschreibungsposition.Variante = LogicProject.GetNextVariantenNumber(_dc!);
                        pos.Art = PosArt.Wahlposition;
                    }
                    zzvarHasChanged = true;
                }
                else
                {
                    ausschreibungsposition.Variante = "";
                    pos.Art = row[colName].ToString() == "E" ? PosArt.Normalposition : PosArt.Eventualposition;
                }
                LogicPos.UpdatePosition(_project!, pos, LogicPos.UpdateProperty.Art, ae);
                posHasChanged = true;
                UpdatePositionDataGrid(this, pos);
            }
            else if (colName == "V" && ausschreibungsposition != null && !string.IsNullOrEmpty(ausschreibungsposition.Zuordnungszeichen) && (row["P"].ToString() == "W" || row["P"].ToString() == ""))
            {
                SetColumnReadOnly("V", false);
                _ = BeginEdit(true);
            }
            else if (colName == "W" && ausschreibungsposition != null)
            {
                // These toggles read the shown sign: W, G or R switches the flag off, and any
                // other text, including ? on a merged row, switches it on.
                ausschreibungsposition.IsWesentlichePosition = row[colName].ToString() != "W";
                LogicPos.UpdatePosition(_project!, pos, LogicPos.UpdateProperty.IsWesentlichePosition, ae);
                UpdatePositionDataGrid(this, pos);
            }
            else if (colName == "G")
            {
                pos.IsGarantiePosition = row[colName].ToString() != "G";
                LogicPos.UpdatePosition(_project!, pos, LogicPos.UpdateProperty.IsGarantiePosition, ae);
                UpdatePositionDataGrid(this, pos);
            }
            else if (colName == "R")
            {
                pos.IsRegiePosition = row[colName].ToString() != "R";
                LogicPos.UpdatePosition(_project!, pos, LogicPos.UpdateProperty.IsRegieposition, ae);
                UpdatePositionDataGrid(this, pos);
            }
            else
            {
                CallFormPos?.Invoke(this, new EventArgsTyped<bool>(true));
                return;
            }
            // A changed kind or variant number also updates the ZZ and variant controls of the
            // position form.
            if (zzvarHasChanged)
            {
                LogicProject.SetEnablePositionFormZzVar(_project!.Varianten, ausschreibungsposition);
            }

            // Only a change of the position kind raises the calculation and row events; the W, G
            // and R toggles refresh only their own row.
            if (posHasChanged)
            {
                UpdateCalculation?.Invoke(this, EventArgs.Empty);
                UpdateDgvRow?.Invoke(this, new EventArgsTyped<PositionCollection>([pos]));
            }
        }
        else
        {
            CallFormPos?.Invoke(this, new EventArgsTyped<bool>(true));
            return;
        }

        UpdateFormPos?.Invoke(this, EventArgs.Empty);
        ae.ShowReportWhenError(_dc!, Resources.AvaDataGridViewMain_ErrorChangingAttributes);
    }

    /// <summary>
    /// Handles checkbox cells only, and only while no cell is being edited. AktivSpiegel needs a
    /// current variant group; without one a warning appears and nothing changes.
    /// </summary>
    protected override void OnCellContentClick(DataGridViewCellEventArgs e)
    {
        base.OnCellContentClick(e);
        var clickedPosition = GetCurrentPosition();
        if (clickedPosition == null || (CurrentCell != null && IsCurrentCellInEditMode) || e.RowIndex == -1)
        {
            return;
        }

        var dgvCell = this[e.ColumnIndex, e.RowIndex];
        if (dgvCell is not DataGridViewCheckBoxCell)
        {
            return;
        }

        var ae = new AvaError("Checkbox-Klick");
        if (IsColIndexOneOfColumns(e.ColumnIndex, "AktivSpiegel") && _project!.CurrentVariantengruppe == null)
        {
            FormUtils.ShowMessageBoxWarning(Resources.AvaDataGridViewMain_SpiegelPositionCanOnlyBeSetActiveWhenVariantIsSelected);
            return;
        }
        // The cell value is flipped first and the model is then updated from the new value.
        dgvCell.Value = !(bool)dgvCell.Value;

        if (IsColIndexOneOfColumns(e.ColumnIndex, "AktivSpiegel"))
        {
            // SetEnabled is skipped only when the position is in the base group, already enabled
            // in the variant and being switched on; every other combination writes the new state.
            if (!clickedPosition.IsPosInCalcGroup((LanbeVio.Logics.Calculations.CalcEnums.ICalcGroup)null) || !clickedPosition.GetEnabled(_project!.CurrentVariantengruppe) || !(bool)dgvCell.Value)
            {
                clickedPosition.SetEnabled(_project!.CurrentVariantengruppe, (bool)dgvCell.Value);
            }

            LogicPos.UpdatePosition(_project!, clickedPosition, LogicPos.UpdateProperty.Variante, ae);
            UpdateCalculation?.Invoke(this, EventArgs.Empty);
            UpdatePositionDataGrid(this, clickedPosition);
        }
        ae.ShowReportWhenError(_dc!, Resources.AvaDataGridViewMain_ErrorChangingAttributes);
    }

    /// <summary>
    /// Only the V column is validated, and only while P shows W or is empty. W checks the number in
    /// ZzOne mode and empty P in ZzEmpty mode. Any error text is shown in a warning box and remains
    /// on the cell.
    /// </summary>
    protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
    {
        base.OnCellValidating(e);
        var cell = this[e.ColumnIndex, e.RowIndex];
        cell.ErrorText = string.Empty;
        if (IsColIndexOneOfColumns(e.ColumnIndex, "V") && e.FormattedValue != null)
        {
            string newVarNumber = e.FormattedValue.ToString()!;
            string currentZzSign = Rows[e.RowIndex].Cells["P"].Value.ToString()!;
            if (currentZzSign == "W" || string.IsNullOrEmpty(currentZzSign))
            {
                var validationResult = Validator.CheckVariantennummer(newVarNumber, currentZzSign == "W" ? Validator.VariantenNummerValidationMode.ZzOne : Validator.VariantenNummerValidationMode.ZzEmpty,
                    Rows[e.RowIndex].Cells["Position"].Value?.ToString() ?? "");
                if (!validationResult.IsEmpty())
                {
                    cell.ErrorText = validationResult.Message;
                }

                _ae!.ShowReportWhenError(_dc!, Resources.AvaDataGridViewMain_VariantenummerCellValidationError);
            }
        }

        if (!string.IsNullOrEmpty(cell.ErrorText))
        {
            FormUtils.ShowMessageBoxWarning(cell.ErrorText);
        }
    }

    /// <summary>
    /// A pending EditEventCanceled flag is consumed once and skips this handler. Price edits on
    /// rows without a unit, and quantity edits in Vergabe without a variant group, are cancelled.
    /// </summary>
    protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
    {
        base.OnCellBeginEdit(e);
        if (EditEventCanceled)
        {
            EditEventCanceled = false;
            return;
        }

        var clickedPosition = GetCurrentPosition(e.RowIndex);
        UpdateFormPos?.Invoke(this, EventArgs.Empty);
        if (clickedPosition == null)
        {
            return;
        }

        if ((!EinheitClass.IsSet(clickedPosition.Einheit) && IsColIndexOneOfColumns(e.ColumnIndex, "KosMittelPreis", "Einheitspreis")) ||
            (IsColIndexOneOfColumns(e.ColumnIndex, "Menge") && _dc!.CurrentModule == ProgramModule.Vergabe && _dc.Project.CurrentVariantengruppe == null))
        {
            e.Cancel = true;
            return;
        }

        if (IsColIndexOneOfColumns(e.ColumnIndex, "Menge") && clickedPosition.Menge != null)
        {
            var selectParams = new MengenSelectParams(_project!.CurrentVariantengruppe);
            // The old quantity is the unrounded sum, taken from the base group only (CalcGroups
            // [null]) outside Vergabe and from the current variant group in Vergabe. It is put
            // into the cell so the edit starts from the unrounded figure.
            _mengeOldValue = _dc!.CurrentModule != ProgramModule.Vergabe ? clickedPosition.Menge.GetSumNotRounded(new MengenSelectParams { CalcGroups = [null] }) : clickedPosition.Menge.GetSumNotRounded(selectParams);
            this[e.ColumnIndex, e.RowIndex].Value = _mengeOldValue;
        }
    }

    /// <summary>
    /// Refills the Menge text box with the saved quantity and no group separator, so the text shown
    /// can be edited and parsed back as one number.
    /// </summary>
    protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
    {
        base.OnEditingControlShowing(e);
        if (CurrentCell == null || !IsColIndexOneOfColumns(CurrentCell.ColumnIndex, "Menge") || e.Control is not TextBox tb)
        {
            return;
        }
        var clickedPosition = GetCurrentPosition(CurrentCell.RowIndex);
        if (clickedPosition?.Menge == null)
        {
            return;
        }

        // Three decimals are shown when any entry comes from the Raumbuch, two otherwise.
        int nachkommastellen = clickedPosition.Menge.Entries.Any(entry => entry.Type == MType.Raumbuch) ? 3 : 2;
        var paramsWithoutSeparator = NumberFormatParams.DefaultMengenParams();
        paramsWithoutSeparator.GroupSeparator = "";
        tb.Text = ConvertUtils.DecimalToString(_mengeOldValue, paramsWithoutSeparator, nachkommastellen);
    }

    /// <summary>
    /// A consumed EditEventCanceled flag, rows without a position and rows without a unit end the
    /// handler at once. A cancelled Menge edit restores the saved value. A successful edit
    /// refreshes the row, then the position form, the row event and the calculation, in that order.
    /// </summary>
    protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
    {
        base.OnCellEndEdit(e);
        if (EditEventCanceled)
        {
            EditEventCanceled = false;
            return;
        }

        var editPosition = GetCurrentPosition(e.RowIndex);

        if (editPosition == null || !EinheitClass.IsSet(editPosition.Einheit))
        {
            return;
        }

        if (EditCanceled)
        {
            if (IsColIndexOneOfColumns(e.ColumnIndex, "Menge"))
            {
                this[e.ColumnIndex, e.RowIndex].Value = _mengeOldValue;
            }
            return;
        }

        // False means nothing changed in the model, so no refresh or events follow.
        if (!SetEditedDgvValues(e.ColumnIndex, e.RowIndex))
        {
            return;
        }

        var posCollection = new PositionCollection();
        posCollection.Add(editPosition);
        var eventArgs = new EventArgsTyped<PositionCollection>(posCollection);

        UpdateRowDataGrid(editPosition);
        UpdateFormPos?.Invoke(this, EventArgs.Empty);
        UpdateDgvRow?.Invoke(this, eventArgs);
        UpdateCalculation?.Invoke(this, e);
    }

    /// <summary>
    /// Positions of a united main group share UnitedPosIndex, so they fall into one row; all others
    /// are keyed by their own PosIndex.
    /// </summary>
    private string GetIndex(Position pos)
    {
        return _project!.GetUnitedOg(pos.Hauptgruppe) ? pos.UnitedPosIndex : pos.PosIndex;
    }

    /// <summary>
    /// After the base handles the key, both side forms refresh, as they do for keyboard row changes
    /// and mouse clicks.
    /// </summary>
    public override void SendKey(Keys key)
    {
        base.SendKey(key);
        UpdateFormLangtext?.Invoke(this, EventArgs.Empty);
        UpdateFormPos?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// With the default -1 the selected row's key is used; otherwise the key of the given row. Only
    /// the first position under the key is returned, and null when the key is not in the map.
    /// </summary>
    public Position? GetCurrentPosition(int rowIndex = -1)
    {
        string posIndex = SelectedIndex;
        if (rowIndex != -1)
        {
            posIndex = GetIndex(rowIndex);
        }
        if (_currentDisplayDataCollection.TryGetValue(posIndex, out PositionCollection? positions))
        {
            return positions.FirstOrDefault();
        }

        return null;
    }

    /// <summary>
    /// Returns one position per selected row, the first one under each key; rows whose key is not
    /// in the map are skipped.
    /// </summary>
    public PositionCollection GetLeistungsPositionsMulti()
    {
        PositionCollection lpCol = new PositionCollection();
        foreach (var selectedRow in SelectedRowsMulti)
        {
            string posIndex = selectedRow.Cells["PosIndex"].Value.ToString() ?? "";
            if (_currentDisplayDataCollection.TryGetValue(posIndex, out PositionCollection? positions))
            {
                lpCol.Add(positions.FirstOrDefault()!);
            }
        }
        return lpCol;
    }

    /// <summary>
    /// Clears the selection, reselects the given row and restores the scroll offset when it is not
    /// 0, then refreshes that row and raises UpdateFormPos.
    /// </summary>
    private void UpdateLuecken(int rowIndex, int scrollingRowIndex)
    {
        ClearSelection();
        if (rowIndex != -1)
        {
            Rows[rowIndex].Selected = true;
        }

        if (scrollingRowIndex != 0)
        {
            FirstDisplayedScrollingRowIndex = scrollingRowIndex;
        }
        UpdatePositionDataGrid(this, GetCurrentPosition(rowIndex)!);
    }

    // Events

    private void checkBoxNullpreis_CheckedChanged(object? sender, EventArgs e)
    {
        // The zero-price checkbox asks for a rebuild only when a column it affects is visible in
        // the matching module: an offer price column in Angebotserstellung, or an estimate price
        // column in Kostenschaetzung. Otherwise ticking it does nothing until the next rebuild.
        if (((GetColumnVisibility(GetColPa(0)) || GetColumnVisibility("Einheitspreis") || GetColumnVisibility("Positionspreis")) && _dc!.CurrentModule == ProgramModule.Angebotserstellung) ||
            ((GetColumnVisibility("KosMittelPreis") || GetColumnVisibility(GetColPaKos(0))) && _dc!.CurrentModule == ProgramModule.Kostenschaetzung))
        {
            RequestDataRefresh(DataGridInsertMode.TotalRefresh);
        }
    }

    private void checkboxOnlyCurrentGroup_CheckedChanged(object? sender, EventArgs e)
    {
        RequestDataRefresh(DataGridInsertMode.TotalRefresh);
    }

    private void checkBoxOnlyNull_CheckedChanged(object? sender, EventArgs e)
    {
        // The quantity column is made visible first, so the zero quantities that the filter keeps
        // can be seen.
        if (!GetColumnVisibility("Menge"))
        {
            SetColumnVisibility("Menge", true);
        }

        RequestDataRefresh(DataGridInsertMode.TotalRefresh);
    }

    private void filterControl_FilterTextChanged(object? sender, EventArgs e)
    {
        RequestDataRefresh(DataGridInsertMode.FromFilter);
    }

    /// <summary>
    /// The grid does not refill itself; the host receives the mode and performs the rebuild.
    /// </summary>
    private void RequestDataRefresh(DataGridInsertMode mode)
    {
        DataRefreshRequested?.Invoke(this, new EventArgsTyped<DataGridInsertMode>(mode));
    }

    private void OnKeyboardRowChanged(object? sender, DataGridViewCellEventArgs e)
    {
        UpdateFormLangtext?.Invoke(this, EventArgs.Empty);
        UpdateFormPos?.Invoke(this, EventArgs.Empty);
    }

    protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
    {
        base.OnCellMouseClick(e);
        UpdateFormLangtext?.Invoke(this, EventArgs.Empty);
        UpdateFormPos?.Invoke(this, EventArgs.Empty);
    }

    // Helper

    private string GetColPa(int i)
    {
        return GetColPaBase("Pa", i);
    }

    private string GetColPaKos(int i)
    {
        return GetColPaBase("PaKs", i);
    }

    private static string GetColPaBase(string baseName, int i)
    {
        return $"{baseName}{i + 1}";
    }

    /// <summary>
    /// Builds count names by calling the builder with 0 to count - 1; with GetColPa and 3 the
    /// result is Pa1, Pa2, Pa3.
    /// </summary>
    private static string[] GetColCollection(Func<int, string> getColName, int count)
    {
        string[] cols = new string[count];
        for (int i = 0; i < count; i++)
        {
            cols[i] = getColName(i);
        }

        return cols;
    }

    /// <summary>
    /// True as soon as any of the five offer price columns is visible.
    /// </summary>
    public bool AreAnbotColumnsVisible()
    {
        return _colsAng.Any(GetColumnVisibility);
    }

    /// <summary>
    /// FillDataGridCore tests only TotalRefresh, which clears the filter text, and FromFilter,
    /// which puts focus back on the filter. ProjectLoad does neither.
    /// </summary>
    public enum DataGridInsertMode
    {
        TotalRefresh = 0,
        FromFilter = 2,
        ProjectLoad = 3,
    }
}
