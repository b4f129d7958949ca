/*
 * Shows the positions of a billing project in a grid, with SOLL and IST quantities, unit, flag
 * columns and order, part and tax markers. InitDataGridView must run first, because it sets the
 * DataControl and config that the rest of the code reads and defines the columns. SetDataGridView
 * then fills the DataTable from the project's positions, or from the search form's global results,
 * and records each shown position in _currentDisplayDataCollection under its PosIndex. The update
 * methods rewrite single rows and re-key that map when a position's index has changed. Selection
 * changes raise UpdateFormLangtext and UpdateFormPos, and a double-click toggles the G or R flag
 * or else raises CallFormPos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Logics;
using AVALibrary.Main;
using AVAAbrechnung.Properties;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.UiControls {

    public class AvaDataGridViewAbre : AvaDataGridView {
        /// <summary>
        /// Maps each displayed PosIndex to a collection whose first element is that row's
        /// AbrePosition; selection, multi-selection and row updates all resolve rows through it, so
        /// a row without an entry cannot be mapped back to a position.
        /// </summary>
        private SortedDictionary<string, PositionCollection> _currentDisplayDataCollection;
        private AbreProjectData _data; // can be null due to Designer
        /// <summary>
        /// Calc groups from AzCol.GetActiveCalcGroups for the current Az, passed to IstMenge.GetSum
        /// in SetRow to build the IST-Menge cell.
        /// </summary>
        private List<ICalcGroup> _activeAuswertungszeitraumList;
        /// <summary>
        /// Active list from ZusatzauftragCol, passed to Menge.GetSum in SetRow to build the
        /// SOLL-Menge cell.
        /// </summary>
        private List<ICalcGroup> _auftraegeList;
        private ProgramConfig _prgConfig;
        private DataControl _dc;
        /// <summary>
        /// When true, a position's SollMengeEstimated (if it has a value) replaces the summed SOLL
        /// quantity, and the column header switches to the Gs text.
        /// </summary>
        private bool _showEstimatedSollmenge;
        /// <summary>
        /// Set through InitSearchControl; stays null if that is never called, and the
        /// null-conditional check in SetDataGridView then falls back to all positions.
        /// </summary>
        private FormPosSearch _formSearch;

        /// <summary>
        /// Raised on a double-click that is not handled as a G or R toggle.
        /// </summary>
        public event EventHandler CallFormPos;
        /// <summary>
        /// Raised after selection changes and after row updates that this grid itself started.
        /// </summary>
        public event EventHandler UpdateFormPos;
        public event EventHandler UpdateFormLangtext;

        /// <summary>
        /// Subscribes to keyboard row changes so that keyboard navigation notifies listeners the
        /// same way mouse clicks do.
        /// </summary>
        public AvaDataGridViewAbre() {
            _currentDisplayDataCollection = new SortedDictionary<string, PositionCollection>();
            KeyboardRowChanged += OnKeyboardRowChanged;
        }

        /// <summary>
        /// Must be called before SetDataGridView, since SetRow and SetDataGridView read _dc and
        /// _prgConfig without null checks.
        /// </summary>
        public void InitDataGridView(DataControl dc, ProgramConfig prgConfig) {
            _dc = dc;
            _prgConfig = prgConfig;
            base.InitDataTable((ParamsUi)prgConfig.UiP);

            base.InitDataColumns("PosIndex", "Position", "Typ", "Stichwort", DataGridColumnExtensions.AsDecimal("SOLL-Menge"), DataGridColumnExtensions.AsDecimal("IST-Menge"), "EH", "P", "R", "G", "W", "Anr", "LT", "ST");
            SetHiddenColumn("PosIndex");
            SetHiddenColumn("Typ");
            SetColumn("Position", Resources.AvaDataGridViewAbre_ColPosition, AvaDataType.Alphanumeric, 120, false, true, true, false);
            SetColumn("Stichwort", Resources.AvaDataGridViewAbre_ColStichwort, AvaDataType.Alphanumeric, 90, true, true, true, false);
            SetColumnNumber("SOLL-Menge", Resources.AvaDataGridViewAbre_ColSollmenge, AvaDataType.PositiveMenge4D, 12, true, DataGridViewContentAlignment.MiddleRight, true, false, "");
            SetColumnNumber("IST-Menge", Resources.AvaDataGridViewAbre_ColIstMenge, AvaDataType.NegativeOrPositiveMenge4D, 12, true, DataGridViewContentAlignment.MiddleRight, true, false, "");
            SetColumn("EH", Resources.AvaDataGridViewAbre_ColEinheit, AvaDataType.Alphanumeric, 40, false, true, true, false);
            SetColumn("P", Resources.AvaDataGridViewAbre_ColPostyp, AvaDataType.Alphanumeric, 25, false, true, true, false);
            SetColumn("W", Resources.AvaDataGridViewAbre_ColWesentlich, AvaDataType.Alphanumeric, 25, false, true, true, false);
            SetColumn("G", Resources.AvaDataGridViewAbre_ColGarantieMenge, AvaDataType.Alphanumeric, 25, false, true, true, false);
            SetColumn("R", Resources.AvaDataGridViewAbre_ColRegiesposition, AvaDataType.Alphanumeric, 25, false, true, true, false);
            SetColumn("Anr", Resources.AvaDataGridViewAbre_ColAuftragsnummer, AvaDataType.Alphanumeric, 35, false, true, true, false);
            SetColumn("LT", Resources.AvaDataGridViewAbre_ColLeistungsteil, AvaDataType.Alphanumeric, 30, false, true, true, false);
            SetColumn("ST", Resources.AvaDataGridViewAbre_ColSteuerkennzahl, AvaDataType.Alphanumeric, 30, false, true, true, false);

            SetColumnVisibility("W", false);
            SetMultiSelect("PosIndex", true);
            // PosIndex is the table's primary key, so two rows with the same index would be
            // rejected; SetDataGridView skips duplicates for this reason.
            DataTable.PrimaryKey = [DataTable.Columns["PosIndex"]];
            SetColumnHeaderText("Position", "Position");

            SetNoDataLabel(@"Das Abrechnungs-LV enthält keine Positionen");

            var textFilterStates = new AvaDgvCellFormattingSettingsCollection();
            textFilterStates.Add(prgConfig.UiP.GridFormatHgSettings);
            textFilterStates.Add(prgConfig.UiP.GridFormatOgSettings);
            textFilterStates.Add(prgConfig.UiP.GridFormatLgSettings);
            textFilterStates.Add(prgConfig.UiP.GridFormatUlgSettings);
            // Formatting rules keyed on the hidden Typ column, fed by the four group-level format
            // settings from UiP.
            SetDgvFormatRules("Typ", textFilterStates);

            AdjustSmallColumnHeaders("ST", "LT", "Anr", "W", "G", "R");

            // Borders default to None and become Single when ShowGridMainWindows is set; the right
            // edge of the advanced cell border is set to Single in both cases.
            CellBorderStyle = DataGridViewCellBorderStyle.None;
            if (prgConfig.UiP.ShowGridMainWindows) {
                CellBorderStyle = DataGridViewCellBorderStyle.Single;
            }
            AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
            if (prgConfig.UiP.ShowGridMainWindows) {
                CellBorderStyle = DataGridViewCellBorderStyle.Single;
            }

            SetContextMenuItems();
            InitDynamicGridParts();
        }

        /// <summary>
        /// Fits the Position and EH column widths to the loaded data; it does nothing while _data
        /// is null, which is the case on the call from InitDataGridView unless data was set
        /// earlier.
        /// </summary>
        public void InitDynamicGridParts() {
            if (_data != null) {
                SetColumnWidth("Position", _data.Positions.GetPosNumberDisplayLength(_prgConfig.UiP, PosTyp.Folgeposition, Resources.AvaDataGridViewAbre_ColPosition), [], true);
                SetColumnWidth("EH", _data.Positions.GetEinheitDisplayLength(_prgConfig.UiP.FMainWindow.Font, _prgConfig.EhAntiSuperscript), [], true);
            }
        }

        public void InitSearchControl(FormPosSearch abreSearch) {
            _formSearch = abreSearch;
        }

        /// <summary>
        /// Maps column names to header texts for the context menu; Position and the hidden PosIndex
        /// and Typ columns get no entry.
        /// </summary>
        private void SetContextMenuItems() {
            ContextMenuItems = new ContextMenuMapContainer();
            ContextMenuItems.Add("Stichwort", Resources.AvaDataGridViewAbre_ColStichwort);
            ContextMenuItems.Add("SOLL-Menge", Resources.AvaDataGridViewAbre_ColSollmenge);
            ContextMenuItems.Add("IST-Menge", Resources.AvaDataGridViewAbre_ColIstMenge);
            ContextMenuItems.Add("EH", Resources.AvaDataGridViewAbre_ColEinheit);
            ContextMenuItems.Add("P", Resources.AvaDataGridViewAbre_ColPostyp);
            ContextMenuItems.Add("W", Resources.AvaDataGridViewAbre_ColWesentlich);
            ContextMenuItems.Add("G", Resources.AvaDataGridViewAbre_ColGarantieMenge);
            ContextMenuItems.Add("R", Resources.AvaDataGridViewAbre_ColRegiesposition);
            ContextMenuItems.Add("Anr", Resources.AvaDataGridViewAbre_ColAuftragsnummer);
            ContextMenuItems.Add("LT", Resources.AvaDataGridViewAbre_ColLeistungsteil);
            ContextMenuItems.Add("ST", Resources.AvaDataGridViewAbre_ColSteuerkennzahl);
        }

        public void SetDataGridView(AbreProjectData data, bool showEstimatedSollmenge) {
            var ae = new AvaError("Positionen laden");
            _data = data;
            _showEstimatedSollmenge = showEstimatedSollmenge;
            _activeAuswertungszeitraumList = _data.AzCol.GetActiveCalcGroups(_data.CurrentAz);
            _auftraegeList = _data.ZusatzauftragCol.GetActiveList(true);
            // Works on the collection returned by ShallowCopy, or on the search results, and not
            // on _data.Positions directly.
            PositionCollection loadedPositionsWorkingCol = (PositionCollection)_data.Positions.ShallowCopy();
            if (_formSearch?.IsGlobalSearchActive == true) {
                loadedPositionsWorkingCol = _formSearch.GetSearchResults();
            }

            // With the config flag ShowVorbemerkungenAbre off, the working collection is filtered
            // through RemoveNoMengenGroupsFromPosCollection using default MengenSelectParams.
            if (!_dc.Config.ShowVorbemerkungenAbre) {
                loadedPositionsWorkingCol = loadedPositionsWorkingCol.RemoveNoMengenGroupsFromPosCollection(new MengenSelectParams(), true);
            }

            // The user state is captured before the rows are cleared and restored after the reload
            // at the end of the method.
            var dataGridUserState = base.StoreUserState(AvaDataGridUserState.RMode.Set);

            InitDynamicGridParts();
            DataTable.Rows.Clear();
            ResetFilterSearchMap();
            if (_data == null) {
                return;
            }
            SetColumn("Position", Resources.AvaDataGridViewAbre_ColPosition, AvaDataType.Alphanumeric, loadedPositionsWorkingCol.GetPosNumberDisplayLength(_prgConfig.UiP, PosTyp.Folgeposition, Resources.AvaDataGridViewAbre_ColPosition), false, true, true, true);
            SetColumnHeaderText("SOLL-Menge", (_showEstimatedSollmenge ? Resources.AvaDataGridViewAbre_ColGsSollmenge : Resources.AvaDataGridViewAbre_ColSollmenge));

            // The map is rebuilt from scratch on every load, so entries from a previous project or
            // search never remain.
            _currentDisplayDataCollection = new SortedDictionary<string, PositionCollection>();
            // BeginLoadData/EndLoadData suspend DataTable notifications, index maintenance and
            // constraints while rows are added in bulk.
            base.DataTable.BeginLoadData();
            foreach (var pos in loadedPositionsWorkingCol) {
                // Only the first position for a given PosIndex is shown; later ones with the same
                // index are ignored, so the primary key is never violated.
                if (_currentDisplayDataCollection.ContainsKey(pos.PosIndex)) {
                    continue;
                }
                // Items that are not AbrePosition get neither a map entry nor a row.
                if (pos is AbrePosition abrePosition) {
                    _currentDisplayDataCollection.Add(pos.PosIndex, new PositionCollection { abrePosition });
                    var dr = DataTable.NewRow();
                    SetRow(dr, abrePosition, ae);
                    DataTable.Rows.Add(dr);
                }
            }
            base.DataTable.EndLoadData();
            base.PerformFormat();
            base.RestoreUserState(dataGridUserState);
            // Errors collected in ae by SetRow during the load are reported once, after the grid
            // has been rebuilt.
            ae.ShowReportWhenError(_dc, "Fehler beim Laden von Positionen");
        }

        /// <summary>
        /// Returns the positions behind the multi-selected rows in selection order; rows whose
        /// PosIndex is not in the map are skipped.
        /// </summary>
        public PositionCollection GetAbrePositionsMulti() {
            var result = new PositionCollection();
            foreach (var row in SelectedRowsMulti) {
                var index = row.Cells["PosIndex"].Value.ToString() ?? "";
                if (_currentDisplayDataCollection.TryGetValue(index, out var positions)) {
                    result.Add(positions.FirstOrDefault());
                }
            }
            return result;
        }

        /// <summary>
        /// Fills one DataRow from a position. Text columns are always set, but quantities, flags
        /// and the Anr, LT and ST columns are set only when the position has a unit, so rows
        /// without a unit keep those cells at their default.
        /// </summary>
        private void SetRow(DataRow dr, AbrePosition pos, AvaError ae) {
            Positionstext pt = null;
            // The position text is fetched only for types ordered after PosTyp.Og; if the lookup
            // returns null, a default text built from the position is used for the keyword.
            if (pos.Typ > PosTyp.Og) {
                pt = _dc.Ptm.GetPositionstext(_data, pos, ae);
                pt ??= LogicItemLoad.InitializeDefaultPt(pos);
            }
            dr["PosIndex"] = pos.PosIndex;
            dr["Position"] = pos.PrintPosNumber(false, "Z");
            dr["Typ"] = pos.Typ;
            dr["Stichwort"] = LogicItemLoad.GetKurztext(pos, pt);
            if (EinheitClass.IsSet(pos.Einheit)) {
                // Example: with _showEstimatedSollmenge true but SollMengeEstimated null, the
                // summed Menge over _auftraegeList is shown, as it is when the flag is false.
                var sollmenge = (_showEstimatedSollmenge && pos.SollMengeEstimated.HasValue ? pos.SollMengeEstimated.Value : pos.Menge.GetSum(_auftraegeList, null, null, MType.All, 0.001M));
                dr["SOLL-Menge"] = sollmenge;
                dr["IST-Menge"] = pos.IstMenge.GetSum(_activeAuswertungszeitraumList, null, null, MType.All, 0.001M);
                dr["W"] = (pos.IsWesentlichePosition ? "W" : "");
                dr["G"] = (pos.IsGarantiePosition ? "G" : "");
                dr["R"] = (pos.IsRegiePosition ? "R" : "");
                // More than one calc group in Menge gives "vers."; exactly one gives that group's
                // Index; none gives an empty cell.
                dr["Anr"] = (pos.Menge.GetCalcGroups().Count > 1 ? "vers." : (pos.Menge.GetCalcGroups().FirstOrDefault()?.Index ?? ""));
                dr["LT"] = pos.Leistungsteil;
                dr["ST"] = pos.TaxId;
            }
            dr["EH"] = EinheitClass.ToString(pos.Einheit, _prgConfig.EhAntiSuperscript);
            dr["P"] = pos.Art.ShortDisplay;
            // SetRowFilter runs last so that it sees every cell value set above.
            base.SetRowFilter(dr);
        }

        /// <summary>
        /// Rewrites a row from the position stored under index; it does nothing when the index is
        /// not in the map.
        /// </summary>
        private void SetDataRow(DataRow dr, string index, AvaError ae) {
            if (!_currentDisplayDataCollection.TryGetValue(index, out var positions)) {
                return;
            }
            var abrePos = (AbrePosition)positions.First();
            SetRow(dr, abrePos, ae);
        }

        /// <summary>
        /// In a united project the UnitedPosIndex stands in for the PosIndex.
        /// </summary>
        private string GetIndex(Position p) {
            if (_data.IsOgUnitedProject) {
                return p.UnitedPosIndex;
            }
            return p.PosIndex;
        }

        /// <summary>
        /// Refreshes the row of one position, including when its PosIndex has changed since the
        /// load. The lookup first tries the current PosIndex; failing that, it searches the map for
        /// the collection holding p and takes that entry's old key. Example: a position renumbered
        /// from "01.02" to "01.03" is found under "01.02", its row is located, the map is re-keyed
        /// to "01.03", the row is rewritten, and a cursor that was on it moves to "01.03".
        /// Selection-change handling is suspended throughout and restored in finally, even on an
        /// early return.
        /// </summary>
        private void UpdateRowDataGrid(Position p, AvaError ae) {
            var bak = SuspendOnSelectionChanged;
            SuspendOnSelectionChanged = true;
            try {
                var positions = !_currentDisplayDataCollection.TryGetValue(p.PosIndex, out var pos)
                    ? _currentDisplayDataCollection.FirstOrDefault(x => x.Value.Any(pos => pos == p))
                    : new KeyValuePair<string, PositionCollection>(p.PosIndex, pos);
                // If p is found under neither key, the default pair has a null Key, the current
                // PosIndex is used, and the Find below normally returns null.
                var indexAlt = positions.Key ?? p.PosIndex;

                // find row by index
                var selRow = Find(indexAlt);
                if (selRow == null) {
                    return;
                }
                // Checked before the row is rewritten, because the rewrite puts the new PosIndex
                // into the row.
                var selectRow = SelectedIndex == indexAlt;
                if (positions.Key != null && indexAlt != p.PosIndex) {
                    _currentDisplayDataCollection.Remove(indexAlt);
                    positions.Value.UpdateIndex();
                    _currentDisplayDataCollection.Add(p.PosIndex, positions.Value);
                }

                SetDataRow(selRow, p.PosIndex, ae);
                if (selectRow && indexAlt != p.PosIndex) {
                    // renew cursor selection if cursor was on changed row
                    SelectedIndex = p.PosIndex;
                }
            }
            finally {
                SuspendOnSelectionChanged = bak;
            }
        }

        /// <summary>
        /// Refreshes one row; UpdateFormPos fires only when the change came from this grid, and
        /// errors are reported after the refresh.
        /// </summary>
        private void UpdatePositionDataGrid(object sender, Position p) {
            var ae = new AvaError("Positionen laden");
            UpdateRowDataGrid(p, ae);

            if (sender == this) {
                UpdateFormPos?.Invoke(this, EventArgs.Empty);
            }

            ae.ShowReportWhenError(_dc, "Fehler beim Laden von Positionen");
        }

        /// <summary>
        /// Batch form of the row refresh: one error collector for all positions, one report at the
        /// end, and at most one UpdateFormPos.
        /// </summary>
        public void UpdatePositionsDataGrid(object sender, EventArgsTyped<PositionCollection> e) {
            var ae = new AvaError("Positionen laden");
            foreach (var p in e.Value) {
                UpdateRowDataGrid(p, ae);
            }

            if (sender == this) {
                UpdateFormPos?.Invoke(this, EventArgs.Empty);
            }

            ae.ShowReportWhenError(_dc, "Fehler beim Laden von Positionen");
        }

        /// <summary>
        /// With the default -1, the selected row's index is used; otherwise the index of the given
        /// row. Returns null when that index has no map entry.
        /// </summary>
        private AbrePosition GetCurrentPosition(int rowIndex = -1) {
            var index = SelectedIndex;
            if (rowIndex != -1) {
                index = GetIndex(rowIndex);
            }

            if (!_currentDisplayDataCollection.TryGetValue(index, out var positions)) {
                return null;
            }
            return (AbrePosition)positions.FirstOrDefault();
        }

        /// <summary>
        /// After the base class handles the key, listeners are told to refresh the long text and
        /// then the position form.
        /// </summary>
        public override void SendKey(Keys key) {
            base.SendKey(key);
            UpdateFormLangtext?.Invoke(this, EventArgs.Empty);
            UpdateFormPos?.Invoke(this, EventArgs.Empty);
        }

        private void OnKeyboardRowChanged(object sender, DataGridViewCellEventArgs e) {
            UpdateFormLangtext?.Invoke(this, EventArgs.Empty);
            UpdateFormPos?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e) {
            base.OnCellMouseClick(e);
            UpdateFormLangtext?.Invoke(this, EventArgs.Empty);
            UpdateFormPos?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A double-click on the header row, or where no position is resolved, does nothing. The
        /// position comes from the selected row, and the cell values come from the clicked row.
        /// </summary>
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e) {
            base.OnCellDoubleClick(e);
            var pos = GetCurrentPosition(SelectedRowIndex);
            if (e.RowIndex == -1 || pos == null) {
                return;
            }
            var currentRow = FormUtils.DataRowFromDataGridViewRow(Rows[e.RowIndex]);
            var action = Columns[e.ColumnIndex].Name;
            //double click to check / uncheck Garantie checkbox
            if (EinheitClass.IsSet(pos.Einheit)) {
                if (action == "G") {
                    // The new flag is the opposite of the cell's current display: "G" becomes
                    // false, an empty cell becomes true; the change is then stored and the row
                    // redrawn.
                    pos.IsGarantiePosition = currentRow[action].ToString() != "G";
                    LogicAbrePos.UpdateAbrePosition(_data, pos, LogicAbrePos.UpdateProperty.IsGarantiePosition);
                    this.UpdatePositionDataGrid(this, pos);
                    return;
                }

                //double click to check / uncheck Regieposition checkbox
                if (action == "R") {
                    // If ValidateChangeRegieposition refuses the change, the double-click ends
                    // with no toggle and no CallFormPos.
                    if (!LogicAbreProject.ValidateChangeRegieposition(_data.AzCol, pos)) {
                        return;
                    }
                    pos.IsRegiePosition = currentRow[action].ToString() != "R";
                    LogicAbrePos.UpdateAbrePosition(_data, pos, LogicAbrePos.UpdateProperty.IsRegieposition);
                    this.UpdatePositionDataGrid(this, pos);
                    return;
                }
            }
            // Reached for any other column, or for positions without a unit, where G and R cannot
            // be toggled.
            this.CallFormPos?.Invoke(this, EventArgs.Empty);
        }
    }
}
