/*
 * Lets the user give each Leistungsteil template a BkIndex for Lohn and for Sonstiges, with an
 * Abminderung value for each, check which positions belong to the selected Leistungsteil, and
 * calculate and apply Umrechnungsprozente. InitControl must run first, because it takes the
 * project data and builds the working state (_ltMapping, _urCol, _preisperioden, _posUiData).
 * SetControl or SetControlAsync then sets up the four grids and fills them. Button and menu
 * handlers change the working state and refresh only the grid they affect. The two Apply buttons
 * write that state back through CommitChangesToLt or CommitChangesToUr, then raise LtChanged or
 * UrChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Print;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.BkIndex;

public class BkIndexAssignControl : AvaUserControl {
    /// <summary>
    /// All fields below are null until InitControl runs, so the grid setup steps and the handlers
    /// need InitControl to have been called first.
    /// </summary>
    private DataControl                                          _dc;
    private BkIndexCollection                                    _bkiCol;
    private AbreProjectData                                      _abreData;
    private List<ICalcGroup>                                     _activeZa;
    private List<ICalcGroup>                                     _activeAz;
    /// <summary>
    /// Active Leistungszeiträume of the project: the first entry seeds the calculation settings
    /// dialog, and the last entry is the end point passed to CalcUmrechnung.
    /// </summary>
    private LeistungsZeitraumCollection                          _activeLz;
    /// <summary>
    /// Protocol from the most recent calculation dialog; the Protocol button is enabled only while
    /// it holds at least one entry.
    /// </summary>
    private SortedDictionary<string, LtUrCalcDataCollection>     _latestUrProtocol;
    // data
    private PosUiDataCollection                                  _posUiData;
    /// <summary>
    /// Working mapping edited through the grids and buttons; it reaches the project's
    /// Leistungsteile only in CommitChangesToLt.
    /// </summary>
    private LeistungsteilTemplateCollection                      _ltMapping;         // LT -> BKI
    /// <summary>
    /// Rebuilt whenever _urCol is replaced or a mapping profile is loaded, so the PP column of the
    /// Umrechnungsprozente grid matches the current percentages.
    /// </summary>
    private PreisperiodeCollection                               _preisperioden;     // LZ -> LT Umrechnungsprozente
    /// <summary>
    /// Starts as the project's Umrechnungsprozente; a calculation replaces it, and
    /// CommitChangesToUr assigns it back to the project.
    /// </summary>
    private UmrechnungsprozenteCollection                        _urCol;

    private IContainer                 components;
    private AvaDataGridView            dataGridViewLeistungsteil;
    private AvaDataGridView            dataGridViewPositionen;
    private TableLayoutPanel           tableLayoutPanel1;
    private Label                      label1;
    private AvaDataGridView            dataGridViewBaukostenindex;
    private Label                      label2;
    private SydanixNumberTextBox          textBoxPreisbasis;
    private Label                      label3;
    private Label                      label4;
    private AvaDataGridView            dataGridViewUmrechnungsprozente;
    private AvaMenuStrip               toolStripContainer;
    private ToolStripMenuItem          profileSpeichernToolStripMenuItem;
    private ToolStripMenuItem          menuProfileLoad;
    private ToolStripMenuItem          menuProfileSave;
    private ToolStripSeparator         toolStripMenuItem1;
    private OpenFileDialog             openFileDialog;
    private AvaButton                  buttonBkiLohn;
    private AvaButton                  buttonBkiSonst;
    private AvaButton                  buttonUmrCalc;
    private AvaButton                  buttonApplyProfile;
    private AvaButton                  buttonUmrApply;
    private AvaButton                  buttonUmrProtocol;

    /// <summary>
    /// A new ComponentResourceManager is created on every call, and the key is looked up in this
    /// control's own resources.
    /// </summary>
    private static string UiText(string key) {
        return new ComponentResourceManager(typeof(BkIndexAssignControl)).GetString(key);
    }

    /// <summary>
    /// Raised by the Apply button of the mapping section after CommitChangesToLt has run.
    /// </summary>
    public event EventHandler? LtChanged;
    /// <summary>
    /// Raised by the Apply button of the Umrechnungsprozente section after CommitChangesToUr has
    /// run.
    /// </summary>
    public event EventHandler? UrChanged;

    public BkIndexAssignControl() {
        InitializeComponent();
    }

    /// <summary>
    /// Stores the references and derives the working state; it fills no grid, so SetControl or
    /// SetControlAsync must follow.
    /// </summary>
    public void InitControl(DataControl dc, BkIndexCollection bkiCol, AbreProjectData abreData) {
        _dc             = dc;
        _bkiCol         = bkiCol;
        _abreData       = abreData;
        _activeZa       = abreData.ZusatzauftragCol.GetActiveList(true);
        _activeAz       = abreData.AzCol.GetActiveCalcGroups(abreData.CurrentAz);
        _activeLz       = LogicAbreProject.GetActiveLzCol(abreData.Positions);
        // Holds SOLL, IST and LZ per position index, taken from the active Az and Zusatzauftrag
        // groups; SetRowPosition reads it.
        _posUiData      = PosUiDataCollection.InitData(_abreData.Positions, _activeAz, _activeZa);
        _ltMapping      = FileHandlerBki.InitMappingFromLtCol(abreData.Leistungsteile);
        _urCol          = abreData.Umrechnungsprozente;
        // Combines the current percentages, the active Leistungszeiträume and the Preisbasis date;
        // the Umrechnungsprozente grid uses it to fill its PP column.
        _preisperioden  = new PreisperiodeCollection(_urCol, _activeLz, _abreData.Kenndaten.PreisbasisDate);
        
        // Display only: the box is set ReadOnly in InitializeComponent.
        textBoxPreisbasis.Text = abreData.Kenndaten.PreisbasisDate.ToShortDateString();
    }

    /// <summary>
    /// Runs every setup step in order on the calling thread.
    /// </summary>
    public void SetControl() {
        foreach (var step in InitializationSteps()) {
            step();
        }
    }

    /// <summary>
    /// Same steps as SetControl, but each one runs through the loading context with the same
    /// message, so progress can be shown between steps.
    /// </summary>
    public async Task SetControlAsync(AvaLoadingContext loading, string message) {
        foreach (var step in InitializationSteps())
            await loading.RunUiStepAsync(message, step);
    }

    /// <summary>
    /// Each grid's columns are defined before it is filled. The position grid is not filled here;
    /// it is filled only from the SelectedRowChanged handler of the Leistungsteil grid. That is why
    /// the last step selects the first Leistungsteil row.
    /// </summary>
    private IEnumerable<Action> InitializationSteps() {
        yield return InitDataGridViewBki;
        yield return InitDataGridViewLeistungsteil;
        yield return InitDataGridViewPositionen;
        yield return InitDataGridViewUmrechnungsprozente;
        yield return SetDataGridViewBki;
        yield return SetDataGridViewLeistungsteil;
        yield return SetDataGridViewUmrechnungsprozente;
        yield return () => dataGridViewLeistungsteil.SelectFirstRow();
    }
    
    public void CommitChangesToLt(AvaError ae) {
        // A snapshot taken before any change, so CompareLeistungsteile can report what this commit
        // altered.
        var beforeCol = (LeistungsteilCollection)_abreData.Leistungsteile.ItemCopy();
        // The confirmation dialog appears only when at least one template has positions mapped to
        // it; otherwise the mapping is committed without asking.
        if (_ltMapping.Any(x => x.PosMap.Count > 0)) {
            var dlg           = new FormBkiAssignConfirm(_dc) {StartPosition = FormStartPosition.CenterParent};
            var showDlgResult = dlg.ShowDialog();
            // Cancel ends the whole commit, so nothing is applied and nothing is compared.
            if (showDlgResult == DialogResult.Cancel) return;
            // Only Yes rewrites the positions. Any other non-Cancel result skips that step but
            // still stores CreateUnusedLts and commits the Leistungsteile.
            if (showDlgResult == DialogResult.Yes) {
                var createUnusedLts = dlg.CreateUnusedLts;
                _ltMapping.ApplyToPositions(_abreData.Positions, _abreData.Leistungsteile, createUnusedLts, ae);
            }

            _ltMapping.CreateEmptyLts = dlg.CreateUnusedLts;
        }
        // Runs in every non-cancelled path. It must come before the comparison so that the
        // comparison sees the updated collection.
        FileHandlerBki.CommitChangesToLt(_abreData.Leistungsteile, _ltMapping);
        LeistungsteilCollection.CompareLeistungsteile(beforeCol, _abreData.Leistungsteile, ae);
    }
    
    /// <summary>
    /// The comparison runs against the project's old collection first; if the assignment came
    /// first, _urCol would be compared with itself.
    /// </summary>
    public void CommitChangesToUr(AvaError ae) {
        UmrechnungsprozenteCollection.CompareUmrechnungsprozente(_abreData.Umrechnungsprozente, _urCol, ae, false);
        _abreData.Umrechnungsprozente = _urCol;
    }

    private void InitDataGridViewLeistungsteil() {
        dataGridViewLeistungsteil.InitDataTable(_dc.ConfigPrg.UiP);
        dataGridViewLeistungsteil.InitDataColumns("Index", "LtNumber", "LtBezeichnung", "BKIndexL", "AbminderungL", "BKIndexS", "AbminderungS");
        // Index holds the template key that _ltMapping lookups need, so it stays in the table but
        // is hidden.
        dataGridViewLeistungsteil.SetHiddenColumn("Index");
        // LT Column
        dataGridViewLeistungsteil.SetColumn("LtNumber", Properties.Resources.BkIndexAssignControl_ColLeistungsteil, AvaDataType.String, 50, false, true, true, false);
        dataGridViewLeistungsteil.SetColumn("LtBezeichnung", Properties.Resources.BkIndexAssignControl_ColLeistungsteilBezeichnung, AvaDataType.String, 120, true, true, true, false);
        // BKI-Lohn
        dataGridViewLeistungsteil.SetColumn("BKIndexL", Properties.Resources.BkIndexAssignControl_ColBkIndexL, AvaDataType.String, 120, false, true, true, false);
        dataGridViewLeistungsteil.SetColumnNumber("AbminderungL", Properties.Resources.BkIndexAssignControl_ColAbminderungL, AvaDataType.Amount, 6, false, false);
        // BKI-Sonst
        dataGridViewLeistungsteil.SetColumn("BKIndexS", Properties.Resources.BkIndexAssignControl_ColBkIndexS, AvaDataType.String, 120, false, true, true, false);
        dataGridViewLeistungsteil.SetColumnNumber("AbminderungS", Properties.Resources.BkIndexAssignControl_ColAbminderungS, AvaDataType.Amount, 6, false, false);
        // AbminderungS starts hidden, while AbminderungL is shown.
        dataGridViewLeistungsteil.SetColumnVisibility("AbminderungS", false);
        // Other data
        dataGridViewLeistungsteil.SetSingleSelect("Index", true);
        dataGridViewLeistungsteil.ContextMenuItems = new ContextMenuMapContainer();
        dataGridViewLeistungsteil.ContextMenuItems.Add("AbminderungL", Properties.Resources.BkIndexAssignControl_ColAbminderungL);
        dataGridViewLeistungsteil.ContextMenuItems.Add("AbminderungS", Properties.Resources.BkIndexAssignControl_ColAbminderungS);
        dataGridViewLeistungsteil.InitExportOutput(_dc, "Leistungsteilzuweisung");
        // Sets how editing moves on from each Abminderung cell, with each one paired with the
        // BKIndex column of its own kind.
        dataGridViewLeistungsteil.CellJumpInfo = new Dictionary<string, EditCellJumpInfo> {
            { "AbminderungL", new EditCellJumpInfo("AbminderungL", "BKIndexL") },
            { "AbminderungS", new EditCellJumpInfo("AbminderungS", "BKIndexS") }
        };
        // The only subscription that drives the position grid: each change of the selected
        // Leistungsteil refills it.
        dataGridViewLeistungsteil.SelectedRowChanged += DataGridViewLeistungsteilOnSelectedRowChanged;
    }

    private void SetDataGridViewLeistungsteil() {
        dataGridViewLeistungsteil.DataTable.Rows.Clear();
        // BeginLoadData and EndLoadData wrap the bulk insert; PerformFormat runs once after all
        // rows are in.
        dataGridViewLeistungsteil.DataTable.BeginLoadData();
        foreach (var item in _ltMapping) {
            var dr = dataGridViewLeistungsteil.DataTable.NewRow(); 
            SetRowLeistungsteil(dr, item);
            dataGridViewLeistungsteil.DataTable.Rows.Add(dr);
        }
        dataGridViewLeistungsteil.DataTable.EndLoadData();
        dataGridViewLeistungsteil.PerformFormat();
    }

    private static void SetRowLeistungsteil(DataRow dr, LeistungsteilTemplate item) {
        dr["Index"] = item.Index;
        // The number is formatted with at least two digits, for example 5 becomes "05" and 123
        // stays "123". SetDataGridViewPositionen matches position Leistungsteil strings in this
        // same form.
        dr["LtNumber"] = item.LtNumber.ToString("00");
        dr["LtBezeichnung"] = item.LtName;
        // When a side has no mapping, its BKIndex and Abminderung cells stay empty.
        if (item.BkiLohn != null) {
            dr["BkIndexL"] = item.BkiLohn.Bki;
            dr["AbminderungL"] = item.BkiLohn.Abminderung;
        }
        if (item.BkiSonstiges != null) {
            dr["BKIndexS"] = item.BkiSonstiges.Bki;
            dr["AbminderungS"] = item.BkiSonstiges.Abminderung;
        }
    }

    /// <summary>
    /// Rebuilds the position list for the row that is now selected.
    /// </summary>
    private void DataGridViewLeistungsteilOnSelectedRowChanged(object? sender, EventArgs e) { 
        SetDataGridViewPositionen();
    }
    
    private void InitDataGridViewBki() {
        dataGridViewBaukostenindex.InitDataTable(_dc.ConfigPrg.UiP);
        var columns = new List<string> { "Index", "ShortName" };
        dataGridViewBaukostenindex.InitDataColumns(columns.ToArray());
        dataGridViewBaukostenindex.SetHiddenColumn("Index");
        dataGridViewBaukostenindex.SetColumn("ShortName", "Kurzname", AvaDataType.String, 150, true, true, true, false);
        dataGridViewBaukostenindex.SetSingleSelect("Index", true);
        dataGridViewBaukostenindex.SetNoDataLabel("Keine (aktiven) Baukostenindizes");
    }

    public void SetDataGridViewBki() {
        dataGridViewBaukostenindex.DataTable.Rows.Clear();
        dataGridViewBaukostenindex.DataTable.BeginLoadData();
        // A placeholder row for "no assignment" is placed ahead of the indices. If it is selected,
        // the BKI buttons write its Index value into the mapping.
        var nullRow = dataGridViewBaukostenindex.DataTable.NewRow(); 
        nullRow["Index"] = "";
        nullRow["ShortName"] = "Keine Zuweisung / Festpreis";
        dataGridViewBaukostenindex.DataTable.Rows.Add(nullRow);
        foreach (var item in _bkiCol) {
            // Inactive indices are left out, so they cannot be picked for a new assignment.
            if (!item.IsActive) continue;
            var dr = dataGridViewBaukostenindex.DataTable.NewRow();
            SetRowBki(dr, item);
            dataGridViewBaukostenindex.DataTable.Rows.Add(dr);
        }
        dataGridViewBaukostenindex.DataTable.EndLoadData();
        dataGridViewBaukostenindex.PerformFormat();
    }

    private static void SetRowBki(DataRow dr, LanbeVio.DataTypes.Preis.BkIndex bki) {
        dr["Index"] = bki.Index;
        dr["ShortName"] = bki.Name.GetShortString();
    }
    
    private void InitDataGridViewPositionen() {
        dataGridViewPositionen.InitDataTable(_dc.ConfigPrg.UiP);
        dataGridViewPositionen.InitDataColumns("Position", "PosIndex", "Stichwort", "Einheit", "SOLL", "IST", "LZ");
        dataGridViewPositionen.SetHiddenColumn("PosIndex");
        dataGridViewPositionen.SetColumn("Position", Properties.Resources.BkIndexAssignControl_ColPosition, AvaDataType.String, _abreData.Positions.GetPosNumberDisplayLength(_dc.ConfigPrg.UiP, PosTyp.Folgeposition, Properties.Resources.BkIndexAssignControl_ColPosition), false, true, true, false);
        dataGridViewPositionen.SetColumn("Stichwort", Properties.Resources.BkIndexAssignControl_ColStichwort, AvaDataType.String, 120, true, true, true, false);
        dataGridViewPositionen.SetColumn("Einheit", Properties.Resources.BkIndexAssignControl_ColEinheit, AvaDataType.String, 40, false, true, true, false);
        dataGridViewPositionen.SetColumnNumber("SOLL", Properties.Resources.BkIndexAssignControl_ColSoll, AvaDataType.Amount, 9, true, DataGridViewContentAlignment.MiddleRight, true, false);
        dataGridViewPositionen.SetColumnNumber("IST", Properties.Resources.BkIndexAssignControl_PositionColIst, AvaDataType.Mass, 9, true, DataGridViewContentAlignment.MiddleRight, true, false);
        dataGridViewPositionen.SetColumn("LZ", Properties.Resources.BkIndexAssignControl_PositionColLz, AvaDataType.String, 120, true, true, true, false);
        dataGridViewPositionen.SetNoDataLabel("Dem aktuell gewählten Leistungsteil sind keine Positionen zugeordnet");
        dataGridViewPositionen.SetSingleSelect("PosIndex", true);
    }
    
    private void SetDataGridViewPositionen() {
        dataGridViewPositionen.DataTable.Rows.Clear();
        // With no Leistungsteil selected, the position grid stays empty, since its rows were
        // already cleared.
        if (string.IsNullOrEmpty(dataGridViewLeistungsteil.SelectedIndex)) return;
        var ltNum = _ltMapping[dataGridViewLeistungsteil.SelectedIndex].LtNumber.ToString("00");
        dataGridViewPositionen.DataTable.BeginLoadData();
        // Only positions with a set Einheit are listed, and a position must match the two-digit
        // number exactly. For example, LtNumber 7 gives "07", so a position whose Leistungsteil is
        // "7" does not appear.
        foreach (var item in _abreData.Positions.Where(x => x.Einheit.IsSet())) {
            if (item.Leistungsteil != ltNum) continue;
            var dr = dataGridViewPositionen.DataTable.NewRow();
            SetRowPosition(dr, item);
            dataGridViewPositionen.DataTable.Rows.Add(dr);
        }
        dataGridViewPositionen.DataTable.EndLoadData();
        dataGridViewPositionen.PerformFormat();
    }

    private void SetRowPosition(DataRow dr, Position pos) {
        dr["Position"] = pos.PrintPosNumber(false);
        dr["PosIndex"] = pos.PosIndex;
        dr["Stichwort"] = pos.Stichwort;
        dr["Einheit"] = pos.Einheit.ToString();
        // ui data
        if (_posUiData.Contains(pos.Index)) {
            var uiData = _posUiData[pos.Index];
            dr["SOLL"] = uiData.SollMenge;
            dr["IST"] = uiData.IstMenge;
            dr["LZ"] = uiData.Lz;
        }
    }
    
    private void InitDataGridViewUmrechnungsprozente() {
        dataGridViewUmrechnungsprozente.InitDataTable(_dc.ConfigPrg.UiP);
        dataGridViewUmrechnungsprozente.InitDataColumns("Index", 
                                                        "PP", "LT", "Bezeichnung", 
                                                        "PA1".AsDecimal(), "PA2".AsDecimal(), "StartDate");
        dataGridViewUmrechnungsprozente.SetHiddenColumn("Index");
        dataGridViewUmrechnungsprozente.SetColumn("PP", "PP", AvaDataType.String, new [] { "000"}, false, true, true);
        dataGridViewUmrechnungsprozente.SetColumn("LT", "LT", AvaDataType.String, new [] { "000"}, false, true, true);
        dataGridViewUmrechnungsprozente.SetColumn("Bezeichnung", Properties.Resources.BkIndexAssignControl_ColLeistungsteilBezeichnung, AvaDataType.String, 80, true, true, true, false);
        dataGridViewUmrechnungsprozente.SetColumn("PA1", "Lohn%", AvaDataType.Amount, ["Lohn%_"], false, false, true);
        dataGridViewUmrechnungsprozente.SetColumn("PA2", "Sonst%", AvaDataType.Amount, ["Sonst%_"], false, false, true);
        dataGridViewUmrechnungsprozente.SetColumn("StartDate", "Stichtag", AvaDataType.Date, ["00.00.0000__"], false, false, true);

        // With KeinePreisanteile, only one percentage column is shown and it is relabelled. With
        // ZweiPreisanteile, editing jumps between PA1 and PA2. In any other mode, no jump info is
        // set.
        if (_dc.Config.Preisanteile == PreisanteileMode.KeinePreisanteile) {
            dataGridViewUmrechnungsprozente.SetColumnVisibility("PA2", false);
            dataGridViewUmrechnungsprozente.SetColumnHeaderText("PA1", "EH %");
            dataGridViewUmrechnungsprozente.CellJumpInfo = new Dictionary<string, EditCellJumpInfo> {
                { "PA1", new EditCellJumpInfo("PA1", "LT") }
            };
        } else if (_dc.Config.Preisanteile == PreisanteileMode.ZweiPreisanteile) {
            dataGridViewUmrechnungsprozente.CellJumpInfo = new Dictionary<string, EditCellJumpInfo> {
                { "PA1", new EditCellJumpInfo("PA1", "PA2", false, "LT") },
                { "PA2", new EditCellJumpInfo("PA2", "PA1", true, "LT") }
            };
        }
        
        dataGridViewUmrechnungsprozente.SetSingleSelect("Index", true);
        dataGridViewUmrechnungsprozente.ContextMenuItems = new ContextMenuMapContainer();
        dataGridViewUmrechnungsprozente.InitExportOutput(_dc, "BkiUmrechnungsprozente");
    }
    
    private void SetDataGridViewUmrechnungsprozente() {
        // The column and filter state is saved before the rows are rebuilt and restored
        // afterwards, so the user's view survives a refresh.
        dataGridViewUmrechnungsprozente.StoreUserState(AvaDataGridUserState.RMode.ColumnsAndFilters);
        dataGridViewUmrechnungsprozente.DataTable.Rows.Clear();
        dataGridViewUmrechnungsprozente.DataTable.BeginLoadData();
        // Maps each active Leistungszeitraum index to its Preisperiode. TryAdd keeps the first
        // Preisperiode that claims an index and ignores any later one.
        var lzMapping = new Dictionary<string, Preisperiode>();
        foreach (var item in _preisperioden) {
            foreach (var lz in item.ActiveLeistungszeitraeume) {
                lzMapping.TryAdd(lz.Index, item);
            }
        }

        foreach (var item in _urCol) {
            // Only the year and month of StartDate count here, so any day in March of a year finds
            // the same Preisperiode.
            var lzIndex = new LeistungsZeitraum(item.StartDate.Year, item.StartDate.Month);
            var dr = dataGridViewUmrechnungsprozente.DataTable.NewRow();
            dr["Index"] = item.Index;
            dr["LT"] = item.ReferenceLt.Index;
            dr["Bezeichnung"] = item.ReferenceLt.Bezeichnung;
            // Fills PA1 from GetUrProzent(1) and PA2 from GetUrProzent(2).
            for (var i = 0; i < 2; i++) {
                dr["PA" + (i + 1)] = item.GetUrProzent(i + 1);
            }
            dr["StartDate"] = item.StartDate.ToShortDateString();
            // A row whose month lies in no Preisperiode shows "-" in PP.
            if (lzMapping.TryGetValue(lzIndex.Index, out var pp))
                dr["PP"] = pp.Index;
            else
                dr["PP"] = "-";
            dataGridViewUmrechnungsprozente.DataTable.Rows.Add(dr);
        }
        dataGridViewUmrechnungsprozente.DataTable.EndLoadData();
        dataGridViewUmrechnungsprozente.RestoreUserState();
    }

    private void menuProfileLoad_Click(object? sender, EventArgs e) {
        openFileDialog.InitialDirectory   = Globals.PathBkIndex;
        openFileDialog.Filter             = $@"{Properties.Resources.BkIndexAssignControl_BkiMappingFiles} (*.bkiLt)|*.bkiLt";
        if (openFileDialog.ShowDialog() == DialogResult.Cancel) return;
        // A path that no longer exists after the dialog closes is rejected before any loading
        // starts.
        if (!File.Exists(openFileDialog.FileName)) {
            FormUtils.ShowMessageBoxError("Ungültiger bkiLt-Dateipfad!");
            return;
        }

        var ae = new AvaError("BKI-Mapping laden");
        // _ltMapping is replaced before the error check, so the rest of the control works with the
        // loaded mapping from here on.
        _ltMapping = FileHandlerBki.LoadFromMappingFile(openFileDialog.FileName, _abreData, _bkiCol, ae);
        // The grids, and _preisperioden, are rebuilt only when ShowReportWhenError returns true.
        if (ae.ShowReportWhenError(_dc, "Fehler beim Laden des BKI-Mappings", false)) {
            SetDataGridViewLeistungsteil();
            _preisperioden = new PreisperiodeCollection(_urCol, _activeLz, _abreData.Kenndaten.PreisbasisDate);
            SetDataGridViewUmrechnungsprozente();
            dataGridViewLeistungsteil.SelectFirstRow();
        }
    }

    /// <summary>
    /// Opens the profile configuration modally; its result is ignored and nothing in this control
    /// is reloaded afterwards.
    /// </summary>
    private void menuProfileSave_Click(object? sender, EventArgs e) {
        var dlg = new FormBkiAssignConfig(_dc);
        dlg.ShowDialog();
    }
    
    /// <summary>
    /// Only the Abminderung columns write back to the model; edits in other columns have no effect
    /// here.
    /// </summary>
    private void dataGridViewLeistungsteil_CellEndEdit(object? sender, DataGridViewCellEventArgs e) {
        var dataGridCell = dataGridViewLeistungsteil[e.ColumnIndex, e.RowIndex];
        
        if (dataGridViewLeistungsteil.IsColIndexOneOfColumns(e.ColumnIndex, "AbminderungL", "AbminderungS")) {
            var value = dataGridViewLeistungsteil.GetDecimalValue(e.ColumnIndex, e.RowIndex);
            LtBkiMapping? bkiMap;
            if (dataGridViewLeistungsteil.Columns[e.ColumnIndex].Name == "AbminderungL") bkiMap = _ltMapping[dataGridViewLeistungsteil.GetIndex(e.RowIndex)].BkiLohn;
            else if (dataGridViewLeistungsteil.Columns[e.ColumnIndex].Name == "AbminderungS") bkiMap = _ltMapping[dataGridViewLeistungsteil.GetIndex(e.RowIndex)].BkiSonstiges;
            else return;
            // Without a mapping for that side, the typed value stays in the grid only.
            if (bkiMap == null) return;
            // Zero is not accepted: the cell goes back to the stored Abminderung and the model is
            // left unchanged.
            if (value == 0) {
                dataGridCell.Value = bkiMap.Abminderung;
                return;
            }
            bkiMap!.Abminderung = value;
        }
    }
    
    /// <summary>
    /// Puts the selected index from the index grid into the Lohn side of the selected template,
    /// then redraws only that row.
    /// </summary>
    private void buttonBkiLohn_Click(object sender, EventArgs e) {
        if (string.IsNullOrEmpty(dataGridViewLeistungsteil.SelectedIndex)) return;
        var ltMap = _ltMapping[dataGridViewLeistungsteil.SelectedIndex]; 
        ltMap.BkiLohn.Bki = dataGridViewBaukostenindex.SelectedIndex;
        RefreshCurrentRowDgvLeistungsteil(ltMap);
    }

    /// <summary>
    /// Same as the Lohn button, but writes to the Sonstiges side.
    /// </summary>
    private void buttonBkiSonst_Click(object sender, EventArgs e) {
        if (string.IsNullOrEmpty(dataGridViewLeistungsteil.SelectedIndex)) return;
        var ltMap = _ltMapping[dataGridViewLeistungsteil.SelectedIndex];
        ltMap.BkiSonstiges.Bki = dataGridViewBaukostenindex.SelectedIndex;
        RefreshCurrentRowDgvLeistungsteil(ltMap);
    }

    /// <summary>
    /// Finds the grid row by the selected Index, rewrites its DataRow from the template and
    /// reformats that row alone instead of reloading the table.
    /// </summary>
    private void RefreshCurrentRowDgvLeistungsteil(LeistungsteilTemplate dataItem) {
        var dgvRow = dataGridViewLeistungsteil.GetRowPerColumnValue("Index", dataGridViewLeistungsteil.SelectedIndex);
        if (dgvRow == null) return;
        SetRowLeistungsteil(FormUtils.DataRowFromDataGridViewRow(dgvRow), dataItem);
        dataGridViewLeistungsteil.PerformFormat(dgvRow);
    }

    private void buttonUmrCalculate_Click(object? sender, EventArgs e) {
        // Without any active Leistungszeitraum, there is no first or last entry to calculate from.
        if (_activeLz.Count == 0) {
            FormUtils.ShowMessageBoxWarning("Es gibt keine Leistungszeiträume im Projekt für die Umrechnungsprozente ermittelt werden können!");
            return;
        }
        var settingsDlg = new FormBkiPreisumrechnungSettings(_dc, _activeLz.First());
        if (settingsDlg.ShowDialog() == DialogResult.Cancel) return;
        var ae = new AvaError("Umrechnungsprozente");
        var logic = new LogicBkiUr(_abreData.Kenndaten.PreisbasisDate, _abreData.Leistungsteile, _bkiCol);
        // The settings chosen in the dialog (CalcAllMonths and FirstUmrechnungLz) decide which
        // months are mapped to each Leistungsteil before calculating.
        logic.InitLeistungsteilLzMap(_abreData.Positions, settingsDlg.CalcAllMonths, settingsDlg.FirstUmrechnungLz);
        // Calculates up to the last active Leistungszeitraum, using the Schwellwert from the
        // settings dialog; the result becomes the new working collection.
        _urCol = logic.CalcUmrechnung(_activeLz.Last(), settingsDlg.Schwellwert, ae);
        _preisperioden = new PreisperiodeCollection(_urCol, _activeLz, _abreData.Kenndaten.PreisbasisDate);
        // Errors are reported, but the flow continues to the result dialog.
        ae.ShowReportWhenError(_dc, "Fehler beim Berechnen der Umrechnungsprozente", false);

        var dlg = new FormBkiPreisumrechnung(_dc, logic.LtData, _abreData.Kenndaten.PreisbasisDate, _activeLz.Last());
        // Cancel puts back the project's stored percentages and rebuilds the periods, so the grid
        // shows the state as it was before the calculation.
        if (dlg.ShowDialog() == DialogResult.Cancel) {
            _urCol = _abreData.Umrechnungsprozente;
            _preisperioden = new PreisperiodeCollection(_urCol, _activeLz, _abreData.Kenndaten.PreisbasisDate);
        }
        // The protocol is taken even after Cancel, so the Protocol button can still show the
        // discarded run.
        _latestUrProtocol = dlg.ProtocolData;
        buttonUmrProtocol.Enabled = _latestUrProtocol is { Count: > 0 };
        SetDataGridViewUmrechnungsprozente();
    }

    /// <summary>
    /// Reachable only while the button is enabled, which means the last calculation produced a
    /// protocol with entries.
    /// </summary>
    private void buttonProtocolUr_Click(object? sender, EventArgs e) {
        var printUrForm = new FormBkiPreisumrechnungPrint(_dc, _latestUrProtocol!, _dc.Config.DpBkiPreisumrechnung);
        printUrForm.ShowDialog();
    }

    /// <summary>
    /// Writes the working percentages to the project, shows the comparison report and then notifies
    /// listeners through UrChanged.
    /// </summary>
    private void buttonApplyUr_Click(object? sender, EventArgs e) {
        var ae = new AvaError("Umrechnungsprozente anwenden");
        CommitChangesToUr(ae);
        ae.ShowReportMessages(_dc, UiText("K09CodeText1"), UiText("K09CodeText2"), false);
        UrChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Commits the mapping, shows the report and raises LtChanged. LtChanged is raised even when
    /// the confirmation dialog was cancelled.
    /// </summary>
    private void buttonApplyProfile_Click(object? sender, EventArgs e) {
        var ae = new AvaError("BKI-Mapping anwenden");
        CommitChangesToLt(ae);
        ae.ShowReportMessages(_dc, "BKI-Leistungsteil-Mapping angewendet!", UiText("MappingError"), false);
        LtChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Releases the designer components container, then hands over to the base control.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a six-by-six table layout: the Leistungsteil and Positionen grids on the left, the
    /// index and Umrechnungsprozente grids on the right, each with its buttons underneath. It also
    /// wires the cell-edit, menu and button handlers. The Protocol button starts disabled until a
    /// calculation yields protocol data.
    /// </summary>
    private void InitializeComponent() {
        var dataGridViewCellStyle1  = new DataGridViewCellStyle();
        var dataGridViewCellStyle2  = new DataGridViewCellStyle();
        var dataGridViewCellStyle3  = new DataGridViewCellStyle();
        var dataGridViewCellStyle4  = new DataGridViewCellStyle();
        var dataGridViewCellStyle5  = new DataGridViewCellStyle();
        var dataGridViewCellStyle6  = new DataGridViewCellStyle();
        var dataGridViewCellStyle7  = new DataGridViewCellStyle();
        var dataGridViewCellStyle8  = new DataGridViewCellStyle();
        var dataGridViewCellStyle9  = new DataGridViewCellStyle();
        var dataGridViewCellStyle10 = new DataGridViewCellStyle();
        var dataGridViewCellStyle11 = new DataGridViewCellStyle();
        var dataGridViewCellStyle12 = new DataGridViewCellStyle();
        tableLayoutPanel1 = new TableLayoutPanel();
        dataGridViewUmrechnungsprozente = new AvaDataGridView();
        label2 = new Label();
        dataGridViewLeistungsteil = new AvaDataGridView();
        dataGridViewPositionen = new AvaDataGridView();
        label1 = new Label();
        dataGridViewBaukostenindex = new AvaDataGridView();
        label3 = new Label();
        label4 = new Label();
        textBoxPreisbasis = new SydanixNumberTextBox();
        toolStripContainer = new AvaMenuStrip();
        profileSpeichernToolStripMenuItem = new ToolStripMenuItem();
        menuProfileLoad = new ToolStripMenuItem();
        toolStripMenuItem1 = new ToolStripSeparator();
        menuProfileSave = new ToolStripMenuItem();
        buttonBkiLohn = new AvaButton();
        buttonBkiSonst = new AvaButton();
        buttonApplyProfile = new AvaButton();
        buttonUmrCalc = new AvaButton();
        buttonUmrApply = new AvaButton();
        buttonUmrProtocol = new AvaButton();
        openFileDialog = new OpenFileDialog();
        tableLayoutPanel1.SuspendLayout();
        ((ISupportInitialize)dataGridViewUmrechnungsprozente).BeginInit();
        ((ISupportInitialize)dataGridViewLeistungsteil).BeginInit();
        ((ISupportInitialize)dataGridViewPositionen).BeginInit();
        ((ISupportInitialize)dataGridViewBaukostenindex).BeginInit();
        toolStripContainer.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 6;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel1.Controls.Add(dataGridViewUmrechnungsprozente, 3, 4);
        tableLayoutPanel1.Controls.Add(label2, 1, 3);
        tableLayoutPanel1.Controls.Add(dataGridViewLeistungsteil, 0, 2);
        tableLayoutPanel1.Controls.Add(dataGridViewPositionen, 0, 4);
        tableLayoutPanel1.Controls.Add(label1, 0, 3);
        tableLayoutPanel1.Controls.Add(dataGridViewBaukostenindex, 3, 2);
        tableLayoutPanel1.Controls.Add(label3, 0, 1);
        tableLayoutPanel1.Controls.Add(label4, 3, 1);
        tableLayoutPanel1.Controls.Add(textBoxPreisbasis, 2, 3);
        tableLayoutPanel1.Controls.Add(toolStripContainer, 0, 0);
        tableLayoutPanel1.Controls.Add(buttonBkiLohn, 3, 3);
        tableLayoutPanel1.Controls.Add(buttonBkiSonst, 4, 3);
        tableLayoutPanel1.Controls.Add(buttonApplyProfile, 5, 3);
        tableLayoutPanel1.Controls.Add(buttonUmrCalc, 4, 5);
        tableLayoutPanel1.Controls.Add(buttonUmrApply, 5, 5);
        tableLayoutPanel1.Controls.Add(buttonUmrProtocol, 3, 5);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 6;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.Size = new Size(925, 550);
        tableLayoutPanel1.TabIndex = 2;
        // 
        // dataGridViewUmrechnungsprozente
        // 
        dataGridViewUmrechnungsprozente.AllowUserToAddRows = false;
        dataGridViewUmrechnungsprozente.AllowUserToDeleteRows = false;
        dataGridViewUmrechnungsprozente.AllowUserToResizeColumns = false;
        dataGridViewUmrechnungsprozente.AllowUserToResizeRows = false;
        dataGridViewUmrechnungsprozente.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = SystemColors.Control;
        dataGridViewCellStyle1.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
        dataGridViewUmrechnungsprozente.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        dataGridViewUmrechnungsprozente.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel1.SetColumnSpan(dataGridViewUmrechnungsprozente, 3);
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = SystemColors.Window;
        dataGridViewCellStyle2.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
        dataGridViewUmrechnungsprozente.DefaultCellStyle = dataGridViewCellStyle2;
        dataGridViewUmrechnungsprozente.Dock = DockStyle.Fill;
        dataGridViewUmrechnungsprozente.EnableCompactMode = false;
        dataGridViewUmrechnungsprozente.Location = new Point(610, 317);
        dataGridViewUmrechnungsprozente.MultiSelect = false;
        dataGridViewUmrechnungsprozente.Name = "dataGridViewUmrechnungsprozente";
        dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = SystemColors.Control;
        dataGridViewCellStyle3.Font = new Font("Segoe UI", 9F);
        dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
        dataGridViewUmrechnungsprozente.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
        dataGridViewUmrechnungsprozente.RowHeadersVisible = false;
        dataGridViewUmrechnungsprozente.SelectedIndex = "";
        dataGridViewUmrechnungsprozente.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridViewUmrechnungsprozente.ShowCellToolTips = false;
        dataGridViewUmrechnungsprozente.Size = new Size(312, 200);
        dataGridViewUmrechnungsprozente.TabIndex = 7;
        dataGridViewUmrechnungsprozente.VirtualMode = true;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Dock = DockStyle.Fill;
        label2.Location = new Point(143, 284);
        label2.Name = "label2";
        label2.Size = new Size(321, 30);
        label2.TabIndex = 2;
        label2.Text = "Preisbasis";
        label2.TextAlign = ContentAlignment.MiddleRight;
        // 
        // dataGridViewLeistungsteil
        // 
        dataGridViewLeistungsteil.AllowUserToAddRows = false;
        dataGridViewLeistungsteil.AllowUserToDeleteRows = false;
        dataGridViewLeistungsteil.AllowUserToResizeColumns = false;
        dataGridViewLeistungsteil.AllowUserToResizeRows = false;
        dataGridViewLeistungsteil.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle4.BackColor = SystemColors.Control;
        dataGridViewCellStyle4.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
        dataGridViewLeistungsteil.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
        dataGridViewLeistungsteil.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel1.SetColumnSpan(dataGridViewLeistungsteil, 3);
        dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle5.BackColor = SystemColors.Window;
        dataGridViewCellStyle5.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
        dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
        dataGridViewLeistungsteil.DefaultCellStyle = dataGridViewCellStyle5;
        dataGridViewLeistungsteil.Dock = DockStyle.Fill;
        dataGridViewLeistungsteil.EnableCompactMode = false;
        dataGridViewLeistungsteil.Location = new Point(3, 51);
        dataGridViewLeistungsteil.MultiSelect = false;
        dataGridViewLeistungsteil.Name = "dataGridViewLeistungsteil";
        dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle6.BackColor = SystemColors.Control;
        dataGridViewCellStyle6.Font = new Font("Segoe UI", 9F);
        dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
        dataGridViewLeistungsteil.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
        dataGridViewLeistungsteil.RowHeadersVisible = false;
        dataGridViewLeistungsteil.SelectedIndex = "";
        dataGridViewLeistungsteil.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridViewLeistungsteil.ShowCellToolTips = false;
        dataGridViewLeistungsteil.Size = new Size(601, 200);
        dataGridViewLeistungsteil.TabIndex = 0;
        dataGridViewLeistungsteil.VirtualMode = true;
        dataGridViewLeistungsteil.CellEndEdit += new DataGridViewCellEventHandler(dataGridViewLeistungsteil_CellEndEdit);
        // 
        // dataGridViewPositionen
        // 
        dataGridViewPositionen.AllowUserToAddRows = false;
        dataGridViewPositionen.AllowUserToDeleteRows = false;
        dataGridViewPositionen.AllowUserToResizeColumns = false;
        dataGridViewPositionen.AllowUserToResizeRows = false;
        dataGridViewPositionen.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle7.BackColor = SystemColors.Control;
        dataGridViewCellStyle7.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
        dataGridViewPositionen.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
        dataGridViewPositionen.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel1.SetColumnSpan(dataGridViewPositionen, 3);
        dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle8.BackColor = SystemColors.Window;
        dataGridViewCellStyle8.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
        dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
        dataGridViewPositionen.DefaultCellStyle = dataGridViewCellStyle8;
        dataGridViewPositionen.Dock = DockStyle.Fill;
        dataGridViewPositionen.EnableCompactMode = false;
        dataGridViewPositionen.Location = new Point(3, 317);
        dataGridViewPositionen.MultiSelect = false;
        dataGridViewPositionen.Name = "dataGridViewPositionen";
        dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle9.BackColor = SystemColors.Control;
        dataGridViewCellStyle9.Font = new Font("Segoe UI", 9F);
        dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
        dataGridViewPositionen.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
        dataGridViewPositionen.RowHeadersVisible = false;
        tableLayoutPanel1.SetRowSpan(dataGridViewPositionen, 2);
        dataGridViewPositionen.SelectedIndex = "";
        dataGridViewPositionen.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridViewPositionen.ShowCellToolTips = false;
        dataGridViewPositionen.Size = new Size(601, 230);
        dataGridViewPositionen.TabIndex = 1;
        dataGridViewPositionen.VirtualMode = true;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(3, 284);
        label1.Name = "label1";
        label1.Size = new Size(134, 30);
        label1.TabIndex = 2;
        label1.Text = "Betroffene Positionen";
        label1.TextAlign = ContentAlignment.BottomLeft;
        // 
        // dataGridViewBaukostenindex
        // 
        dataGridViewBaukostenindex.AllowUserToAddRows = false;
        dataGridViewBaukostenindex.AllowUserToDeleteRows = false;
        dataGridViewBaukostenindex.AllowUserToResizeColumns = false;
        dataGridViewBaukostenindex.AllowUserToResizeRows = false;
        dataGridViewBaukostenindex.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle10.BackColor = SystemColors.Control;
        dataGridViewCellStyle10.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle10.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
        dataGridViewBaukostenindex.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
        dataGridViewBaukostenindex.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel1.SetColumnSpan(dataGridViewBaukostenindex, 3);
        dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle11.BackColor = SystemColors.Window;
        dataGridViewCellStyle11.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle11.ForeColor = SystemColors.ControlText;
        dataGridViewCellStyle11.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle11.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle11.WrapMode = DataGridViewTriState.False;
        dataGridViewBaukostenindex.DefaultCellStyle = dataGridViewCellStyle11;
        dataGridViewBaukostenindex.Dock = DockStyle.Fill;
        dataGridViewBaukostenindex.EnableCompactMode = false;
        dataGridViewBaukostenindex.Location = new Point(610, 51);
        dataGridViewBaukostenindex.MultiSelect = false;
        dataGridViewBaukostenindex.Name = "dataGridViewBaukostenindex";
        dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle12.BackColor = SystemColors.Control;
        dataGridViewCellStyle12.Font = new Font("Segoe UI", 9F);
        dataGridViewCellStyle12.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle12.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle12.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle12.WrapMode = DataGridViewTriState.True;
        dataGridViewBaukostenindex.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
        dataGridViewBaukostenindex.RowHeadersVisible = false;
        dataGridViewBaukostenindex.SelectedIndex = "";
        dataGridViewBaukostenindex.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridViewBaukostenindex.ShowCellToolTips = false;
        dataGridViewBaukostenindex.Size = new Size(312, 200);
        dataGridViewBaukostenindex.TabIndex = 3;
        dataGridViewBaukostenindex.VirtualMode = true;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Dock = DockStyle.Fill;
        label3.Location = new Point(3, 24);
        label3.Name = "label3";
        label3.Size = new Size(134, 24);
        label3.TabIndex = 5;
        label3.Text = "Leistungsteile:";
        label3.TextAlign = ContentAlignment.BottomLeft;
        // 
        // label4
        // 
        label4.AutoSize = true;
        tableLayoutPanel1.SetColumnSpan(label4, 2);
        label4.Dock = DockStyle.Fill;
        label4.Location = new Point(610, 24);
        label4.Name = "label4";
        label4.Size = new Size(206, 24);
        label4.TabIndex = 6;
        label4.Text = "Preisindizes";
        label4.TextAlign = ContentAlignment.BottomLeft;
        // 
        // textBoxPreisbasis
        // 
        textBoxPreisbasis.BackColor = SystemColors.Control;
        textBoxPreisbasis.DecimalDigits = 0;
        textBoxPreisbasis.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxPreisbasis.DelayedTextChangedTimeout = 3000;
        textBoxPreisbasis.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxPreisbasis.InputMask = TextBoxInputMask.None;
        textBoxPreisbasis.Location = new Point(470, 289);
        textBoxPreisbasis.Margin = new Padding(3);
        textBoxPreisbasis.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxPreisbasis.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxPreisbasis.Name = "textBoxPreisbasis";
        textBoxPreisbasis.ReadOnly = true;
        textBoxPreisbasis.TabIndex = 1;
        // 
        // toolStripContainer
        // 
        toolStripContainer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        tableLayoutPanel1.SetColumnSpan(toolStripContainer, 6);
        toolStripContainer.Dock = DockStyle.None;
        toolStripContainer.Items.AddRange(new ToolStripItem[] { profileSpeichernToolStripMenuItem });
        toolStripContainer.Location = new Point(795, 0);
        toolStripContainer.Name = "toolStripContainer";
        toolStripContainer.Padding = new Padding(7, 2, 0, 2);
        toolStripContainer.Size = new Size(130, 24);
        toolStripContainer.TabIndex = 10;
        toolStripContainer.Text = "Profile";
        // 
        // profileSpeichernToolStripMenuItem
        // 
        profileSpeichernToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { menuProfileLoad, toolStripMenuItem1, menuProfileSave });
        profileSpeichernToolStripMenuItem.Name = "profileSpeichernToolStripMenuItem";
        profileSpeichernToolStripMenuItem.Size = new Size(121, 20);
        profileSpeichernToolStripMenuItem.Text = "Zuweisungs-Profile";
        // 
        // menuProfileLoad
        // 
        menuProfileLoad.Name = "menuProfileLoad";
        menuProfileLoad.Size = new Size(188, 22);
        menuProfileLoad.Text = "Profil laden..";
        menuProfileLoad.Click += new EventHandler(menuProfileLoad_Click);
        // 
        // toolStripMenuItem1
        // 
        toolStripMenuItem1.Name = "toolStripMenuItem1";
        toolStripMenuItem1.Size = new Size(185, 6);
        // 
        // menuProfileSave
        // 
        menuProfileSave.Name = "menuProfileSave";
        menuProfileSave.Size = new Size(188, 22);
        menuProfileSave.Text = "Profil konfigurieren ...";
        menuProfileSave.Click += new EventHandler(menuProfileSave_Click);
        // 
        // buttonBkiLohn
        // 
        buttonBkiLohn.Location = new Point(610, 257);
        buttonBkiLohn.Name = "buttonBkiLohn";
        buttonBkiLohn.Anchor = AnchorStyles.Left;
        buttonBkiLohn.TabIndex = 11;
        buttonBkiLohn.Text = "BKI Lohn";
        buttonBkiLohn.UseVisualStyleBackColor = true;
        buttonBkiLohn.Click += new EventHandler(buttonBkiLohn_Click);
        // 
        // buttonBkiSonst
        // 
        buttonBkiSonst.Location = new Point(716, 257);
        buttonBkiSonst.Name = "buttonBkiSonst";
        buttonBkiSonst.Anchor = AnchorStyles.Left;
        buttonBkiSonst.TabIndex = 12;
        buttonBkiSonst.Text = "BKI Sonst.";
        buttonBkiSonst.UseVisualStyleBackColor = true;
        buttonBkiSonst.Click += new EventHandler(buttonBkiSonst_Click);
        // 
        // buttonApplyProfile
        // 
        buttonApplyProfile.Location = new Point(822, 257);
        buttonApplyProfile.Name = "buttonApplyProfile";
        buttonApplyProfile.Anchor = AnchorStyles.Left;
        buttonApplyProfile.TabIndex = 14;
        buttonApplyProfile.Text = "Anwenden";
        buttonApplyProfile.UseVisualStyleBackColor = true;
        buttonApplyProfile.Click += new EventHandler(buttonApplyProfile_Click);
        // 
        // buttonUmrCalc
        // 
        buttonUmrCalc.Location = new Point(716, 523);
        buttonUmrCalc.Name = "buttonUmrCalc";
        buttonUmrCalc.TabIndex = 13;
        buttonUmrCalc.Text = "Berechnen";
        buttonUmrCalc.UseVisualStyleBackColor = true;
        buttonUmrCalc.Click += new EventHandler(buttonUmrCalculate_Click);
        // 
        // buttonUmrApply
        // 
        buttonUmrApply.Location = new Point(822, 523);
        buttonUmrApply.Name = "buttonUmrApply";
        buttonUmrApply.Anchor = AnchorStyles.Left;
        buttonUmrApply.TabIndex = 15;
        buttonUmrApply.Text = "Anwenden";
        buttonUmrApply.UseVisualStyleBackColor = true;
        buttonUmrApply.Click += new EventHandler(buttonApplyUr_Click);
        // 
        // buttonUmrProtocol
        // 
        buttonUmrProtocol.Enabled = false;
        buttonUmrProtocol.Location = new Point(610, 523);
        buttonUmrProtocol.Name = "buttonUmrProtocol";
        buttonUmrProtocol.TabIndex = 16;
        buttonUmrProtocol.Text = "Protokoll";
        buttonUmrProtocol.UseVisualStyleBackColor = true;
        buttonUmrProtocol.Click += new EventHandler(buttonProtocolUr_Click);
        // 
        // BkIndexAssignControl
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel1);
        Margin = new Padding(4, 3, 4, 3);
        Name = "BkIndexAssignControl";
        Size = new Size(925, 550);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((ISupportInitialize)dataGridViewUmrechnungsprozente).EndInit();
        ((ISupportInitialize)dataGridViewLeistungsteil).EndInit();
        ((ISupportInitialize)dataGridViewPositionen).EndInit();
        ((ISupportInitialize)dataGridViewBaukostenindex).EndInit();
        toolStripContainer.ResumeLayout(false);
        toolStripContainer.PerformLayout();
        ResumeLayout(false);
    }
}
