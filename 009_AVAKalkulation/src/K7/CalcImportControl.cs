/*
 * Lets the user pick calculation lines to import, either from the program's own K7 calculation
 * data or from a Eurobau catalogue. A master grid lists positions and a detail grid beside it
 * lists the lines of the current position. InitControl fixes the import mode and builds both
 * grids' columns; SetDataGridMain, or ShowAiSuggestions for a ranked Eurobau subset, then fills
 * the master grid and the detail grid for its first row. Entering a master row rebuilds the detail
 * grid, and ticking a position's checkbox ticks or unticks all its lines, which can then be
 * toggled one by one. Choices are kept as object references in SelectedItemsMain and
 * SelectedItemsDetail; each grid fill reads them back to set the checkboxes, and callers read the
 * result through SelectedInSourceOrder and SelectedSourceUnits.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.External.Eurobau;
using LanbeVio.UiControls.DataGrid;
using static AVAKalkulation.Import.LogicImport;
using AVAKalkulation.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace AVAKalkulation.K7
{
    public partial class CalcImportControl : UserControl
    {
        /// <summary>
        /// Supplies the UI configuration passed to each grid's InitDataTable; it is set only in
        /// InitControl.
        /// </summary>
        DataControl _dc;
        /// <summary>
        /// Eurobau catalogue holder. Its Data supplies PositionCol and KalkCol in EurobauK7 mode
        /// and is the source identity compared in SetDataGridMain.
        /// </summary>
        EurobauHandler _eh;
        /// <summary>
        /// Calculation last passed to SetDataGridMain. ClearAiSuggestions redisplays it, and the
        /// K7Data handlers look positions up in its Cp.
        /// </summary>
        KalkulationData? _cdShown;
        /// <summary>
        /// Selected positions, held as object references: calculation positions or Eurobau
        /// positions, depending on the mode. A rebuild ticks the Include box of each row whose
        /// object is in this list. InitControl replaces the list, so references taken before that
        /// call no longer track the selection.
        /// </summary>
        public List<object> SelectedItemsMain = [];
        /// <summary>
        /// Selected calculation lines, held the same way. A line is added or removed either
        /// directly or by cascade when its position is ticked or unticked.
        /// </summary>
        public List<object> SelectedItemsDetail = [];
        ImportFunction _importFunction;
        /// <summary>
        /// Its reference identity decides whether SetDataGridMain keeps or discards the current
        /// selection.
        /// </summary>
        private object? _sourceIdentity;
        /// <summary>
        /// K7 entry whose lines the detail grid shows in K7Data mode. Both the detail checkbox
        /// handler and the position tick cascade read it.
        /// </summary>
        private K7Data? _k7Shown;
        /// <summary>
        /// Non-null while the master grid shows an AI result rather than the full catalogue.
        /// </summary>
        private EurobauAiSuggestionResult? _aiSuggestions;
        /// <summary>
        /// True for the whole of UpdateMainGrid, so RowEnter ignores the row events raised while
        /// rows are rebuilt.
        /// </summary>
        private bool _updatingMainGrid;

        /// <summary>
        /// True from ShowAiSuggestions until ClearAiSuggestions, or a Eurobau refresh in
        /// SetDataGridMain, resets the result.
        /// </summary>
        public bool FromAiSuggestion => _aiSuggestions != null;

        /// <summary>
        /// Units of the positions that own the ticked Eurobau lines, in source order and distinct
        /// ignoring case. A line whose PosNr has no position contributes an empty string. Example:
        /// lines under units "m2", "M2" and "St" give ["m2", "St"], keeping the first spelling
        /// seen.
        /// </summary>
        public List<string> SelectedSourceUnits =>
            [.. SelectedInSourceOrder
                .OfType<EurobauKalkulationszeilen>()
                .Select(line => _eh.Data.PositionCol.Contains(line.PosNr) ? _eh.Data.PositionCol[line.PosNr].Einheit : "")
                .Distinct(StringComparer.OrdinalIgnoreCase)];

        /// <summary>
        /// Replaces the master grid with the suggested positions, each carrying its distance in the
        /// AiDistance column, and drops all earlier selections. The distance map is keyed by
        /// position Index, so two suggestions with the same Index make ToDictionary throw.
        /// </summary>
        public void ShowAiSuggestions(EurobauAiSuggestionResult result)
        {
            _aiSuggestions = result;
            SelectedItemsMain.Clear();
            SelectedItemsDetail.Clear();
            dataGridViewDetail.DataTable.Rows.Clear();
            UpdateMainGrid(() =>
            {
                // Clearing the sort keeps the rows in the order of result.Shown instead of any
                // earlier column sort.
                dataGridViewMain.DataTable.DefaultView.Sort = "";
                dataGridViewMain.DataTable.Rows.Clear();
                SetDataGridMainK7Eurobau(
                    result.Shown.Select(item => item.Item1),
                    result.Shown.ToDictionary(item => item.Item1.Index, item => item.Item2.Distance));
            });
            // SetDataGridMain hides this column and resets the empty-grid label again when it
            // leaves suggestion mode.
            dataGridViewMain.SetColumnVisibility("AiDistance", true);
            dataGridViewMain.SetNoDataLabel(new System.ComponentModel.ComponentResourceManager(typeof(CalcImportControl)).GetString("AiNoResults"));
            dataGridViewMain.SelectFirstRow();
            // The detail grid was emptied above and is refilled only when there is a first
            // suggestion. Its lines are those whose PosNr equals that suggestion's Index.
            if (result.Shown.Count > 0)
            {
                SetDataGridDetailK7Eurobau(GetEurobauLines(result.Shown[0].Item1.Index));
            }
        }

        /// <summary>
        /// Leaves suggestion mode by rebuilding the master grid from the last calculation.
        /// Selections are discarded first, so SetDataGridMain has nothing left to prune.
        /// </summary>
        public void ClearAiSuggestions()
        {
            _aiSuggestions = null;
            SelectedItemsMain.Clear();
            SelectedItemsDetail.Clear();
            dataGridViewDetail.DataTable.Rows.Clear();
            SetDataGridMain(_cdShown);
        }

        /// <summary>
        /// Collects the catalogue lines whose PosNr equals positionNumber into a new collection and
        /// calls UpdateIndex once after all adds. An unknown number gives an empty collection.
        /// </summary>
        EurobauKalkulationszeilenCol GetEurobauLines(string positionNumber)
        {
            var col = new EurobauKalkulationszeilenCol();
            foreach (var line in _eh.Data.KalkCol.Where(line => line.PosNr == positionNumber))
            {
                col.Add(line);
            }
            col.UpdateIndex();
            return col;
        }

        /// <summary>
        /// Runs fillRows as one bulk load of the master table. List-change notifications are off
        /// and the table is in load mode, so the grid is not refreshed for each row. The nested
        /// finally blocks restore the notification setting, call ResetBindings once if
        /// notifications had been on, and clear _updatingMainGrid even if fillRows or the reset
        /// throws.
        /// </summary>
        void UpdateMainGrid(Action fillRows)
        {
            var bs = dataGridViewMain.BindingSource;
            // Saved so that an outer caller that had already turned notifications off does not get
            // them switched back on.
            var restoreRaiseEvents = bs.RaiseListChangedEvents;
            _updatingMainGrid = true;
            try
            {
                bs.RaiseListChangedEvents = false;
                dataGridViewMain.DataTable.BeginLoadData();
                try
                {
                    fillRows();
                }
                finally
                {
                    // EndLoadData sits in its own finally, so load mode ends even when fillRows
                    // throws.
                    dataGridViewMain.DataTable.EndLoadData();
                }
            }
            finally
            {
                try
                {
                    bs.RaiseListChangedEvents = restoreRaiseEvents;
                    // A single reset redraws the grid for all the rows added while notifications
                    // were off.
                    if (restoreRaiseEvents) bs.ResetBindings(false);
                }
                finally
                {
                    // Cleared last, after ResetBindings, so RowEnter still ignores rows entered
                    // during the reset.
                    _updatingMainGrid = false;
                }
            }
        }
        /// <summary>
        /// Ticked lines in the order of their source collection, not the order in which they were
        /// ticked. K7Data walks the Calc of each K7 entry of the shown calculation; other modes
        /// walk the whole catalogue KalkCol. Missing data yields an empty list.
        /// </summary>
        public List<object> SelectedInSourceOrder
        {
            get
            {
                return _importFunction switch
                {
                    ImportFunction.K7Data => (_cdShown?.K7Col ?? new K7DataCol())
                        .SelectMany(k7 => k7.Calc)
                        .Where(line => SelectedItemsDetail.Contains(line))
                        .Cast<object>()
                        .ToList(),
                    _ => (_eh?.Data?.KalkCol ?? new EurobauKalkulationszeilenCol())
                        .Where(line => SelectedItemsDetail.Contains(line))
                        .Cast<object>()
                        .ToList(),
                };
            }
        }

        /// <summary>
        /// Moves the master grid selection to the catalogue position whose Positionsnummer equals
        /// positionNumber with all dots removed, so "01.02.0030" matches "01020030". Nothing
        /// happens when no catalogue is loaded or no position matches.
        /// </summary>
        public void SelectSourcePosition(string positionNumber)
        {
            if (_eh?.Data is null)
            {
                return;
            }

            var position = _eh.Data.PositionCol
                .FirstOrDefault(pos => pos.Positionsnummer == positionNumber.Replace(".", ""));
            if (position is not null)
            {
                dataGridViewMain.SelectedIndex = position.Index;
            }
        }

        public CalcImportControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before any fill method, because it builds the columns the fill methods write
        /// into. Only K7Data and EurobauK7 build the grids and open the detail panel; any other
        /// function leaves the panel collapsed and no columns set.
        /// </summary>
        public void InitControl(DataControl dc, EurobauHandler eh, ImportFunction imf)
        {
            _dc = dc;
            _eh = eh;
            _importFunction = imf;
            splitContainer1.Panel2Collapsed = true;
            // New lists rather than Clear, so a control reused for another import starts with no
            // selection.
            SelectedItemsMain = [];
            SelectedItemsDetail = [];

            switch (_importFunction)
            {
                case ImportFunction.K7Data:
                    InitDataGridMainK7Intern();
                    InitDataGridDetailsK7Intern();
                    splitContainer1.Panel2Collapsed = false;
                    break;
                case ImportFunction.EurobauK7:
                    InitDataGridMainK7Eurobau();
                    InitDataGridDetailsK7Eurobau();
                    splitContainer1.Panel2Collapsed = false;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the master grid from cd in K7Data mode or from the whole catalogue in EurobauK7
        /// mode, then selects the first row and fills the detail grid for it. Selections survive a
        /// refresh of the same source object but are cleared when the source reference changes.
        /// </summary>
        public void SetDataGridMain(KalkulationData cd)
        {
            // In Eurobau mode cd is stored, but both the identity and the rows come from the
            // catalogue.
            object? identity = _importFunction == ImportFunction.K7Data
                ? cd
                : _eh?.Data;
            // This is a reference comparison on object, so an equal-looking but new
            // KalkulationData counts as a different source.
            if (_sourceIdentity != identity)
            {
                // A different data source entirely; start clean.
                SelectedItemsMain.Clear();
                SelectedItemsDetail.Clear();
                _k7Shown = null;
                dataGridViewDetail.DataTable.Rows.Clear();
            }
            else if (_importFunction == ImportFunction.K7Data)
            {
                // Same source; drop selections whose rows have since changed.
                var liveLines = cd.K7Col.SelectMany(k7 => k7.Calc).Cast<object>().ToHashSet();
                // Membership is by reference, so a line rebuilt as a new object is no longer
                // selected; positions are checked against Cp the same way.
                SelectedItemsDetail.RemoveAll(line => !liveLines.Contains(line));
                SelectedItemsMain.RemoveAll(position => !cd.Cp.Cast<object>().Contains(position));
            }
            _sourceIdentity = identity;
            _cdShown = cd;

            UpdateMainGrid(() =>
            {
                dataGridViewMain.DataTable.Rows.Clear();
                switch (_importFunction)
                {
                    case ImportFunction.K7Data:
                        SetDataGridMainK7Intern(_cdShown);
                        break;
                    case ImportFunction.EurobauK7:
                        // A catalogue refresh always leaves suggestion mode, undoing the column
                        // and label changes that ShowAiSuggestions made.
                        _aiSuggestions = null;
                        dataGridViewMain.SetHiddenColumn("AiDistance");
                        dataGridViewMain.SetNoDataLabel(Resources.CalcImportControl_K7GridNoData);
                        SetDataGridMainK7Eurobau(_eh.Data.PositionCol);
                        break;
                }
            });

            // The detail grid is filled directly here for the first row. When the grid has no
            // rows, SelectedIndex stays empty and the detail grid is left as it is.
            switch (_importFunction)
            {
                case ImportFunction.K7Data:
                    dataGridViewMain.SelectFirstRow();
                    // Only positions with non-empty K7 data get rows, so the first row's Index is
                    // a key of K7Col.
                    if (!string.IsNullOrEmpty(dataGridViewMain.SelectedIndex))
                        SetDataGridDetailK7Intern(cd.K7Col[dataGridViewMain.SelectedIndex]);
                    break;
                case ImportFunction.EurobauK7:
                    dataGridViewMain.SelectFirstRow();
                    if (!string.IsNullOrEmpty(dataGridViewMain.SelectedIndex))
                    {
                        var kalkCol = new EurobauKalkulationszeilenCol();
                        // Lines are matched by PosNr against the selected row's Index.
                        foreach (var line in _eh.Data.KalkCol.Where(x => x.PosNr == dataGridViewMain.SelectedIndex))
                            kalkCol.Add(line);

                        SetDataGridDetailK7Eurobau(kalkCol);
                    }
                    break;
            }

        }

        /// <summary>
        /// Columns for K7Data positions. The hidden Index column is registered with
        /// SetSingleSelect, and the handlers treat SelectedIndex as a position key into Cp.
        /// </summary>
        private void InitDataGridMainK7Intern()
        {
            dataGridViewMain.InitDataTable(_dc.ConfigPrg.UiP);
            dataGridViewMain.InitDataColumns(["Include".AsBool(), "Index", "Pos", "Zeilen".AsDecimal(), "Stichwort", "Einheit", "Menge".AsDecimal(), "Lohn".AsDecimal(), "Sonstiges".AsDecimal(), "Preis".AsDecimal()]);
            dataGridViewMain.SetHiddenColumn("Index");
            dataGridViewMain.SetCheckboxColumn("Include", false, 0, false, null, "", 40);
            dataGridViewMain.SetColumn("Pos", Resources.CalcImportControl_K7ColPos, AvaDataType.String, 90, false, true, true);
            dataGridViewMain.SetColumnNumber("Zeilen", Resources.CalcImportControl_K7ColZeilen, AvaDataType.Integer, 6, true, DataGridViewContentAlignment.MiddleRight);
            dataGridViewMain.SetColumn("Stichwort", Resources.CalcImportControl_K7ColStichwort, AvaDataType.String, 120, true, true, true);
            dataGridViewMain.SetColumn("Einheit", Resources.CalcImportControl_K7ColEinheit, AvaDataType.String, 40, false, true, true);
            dataGridViewMain.SetColumnNumber("Menge", Resources.CalcImportControl_K7ColMenge, AvaDataType.Decimal, 6, true, DataGridViewContentAlignment.MiddleRight);
            dataGridViewMain.SetColumnNumber("Lohn", Resources.CalcImportControl_K7ColLohn, AvaDataType.PriceEp, 6, true, DataGridViewContentAlignment.MiddleRight);
            dataGridViewMain.SetColumnNumber("Sonstiges", Resources.CalcImportControl_K7ColSonstiges, AvaDataType.PriceEp, 6, true, DataGridViewContentAlignment.MiddleRight);
            dataGridViewMain.SetColumnNumber("Preis", Resources.CalcImportControl_K7ColGesamt, AvaDataType.PriceEp, 6, true, DataGridViewContentAlignment.MiddleRight);
            dataGridViewMain.SetSingleSelect("Index", true);
            dataGridViewMain.SetNoDataLabel(Resources.CalcImportControl_K7GridNoData);
        }

        /// <summary>
        /// Columns for catalogue positions. Price parts, BAS data and AiDistance are filled but
        /// hidden, and only ShowAiSuggestions makes AiDistance visible.
        /// </summary>
        private void InitDataGridMainK7Eurobau()
        {
            dataGridViewMain.InitDataTable(_dc.ConfigPrg.UiP);
            dataGridViewMain.InitDataColumns(["Index", "Include".AsBool(), "Version", "lbID", "Positionsnummer", "Stichwort", "Einheit", "Ep".AsDecimal(), "Lohn".AsDecimal(), "Material".AsDecimal(), "Sonstiges".AsDecimal(),
                "BAS", "BAS_Schluessel", "AiDistance".AsDecimal()]);
            dataGridViewMain.SetColumnNumber("AiDistance", new System.ComponentModel.ComponentResourceManager(typeof(CalcImportControl)).GetString("AiDistance"), AvaDataType.Double, 3, true, DataGridViewContentAlignment.MiddleRight);
            dataGridViewMain.SetHiddenColumn("AiDistance");
            dataGridViewMain.SetHiddenColumn("Index");
            dataGridViewMain.SetCheckboxColumn("Include", false, 0, false, null, "", 40);
            dataGridViewMain.SetHiddenColumn("Version");
            dataGridViewMain.SetHiddenColumn("lbID");
            dataGridViewMain.SetColumn("Positionsnummer", Resources.CalcImportControl_K7EbColPosnummer, AvaDataType.String, 90, false, true, true);
            dataGridViewMain.SetColumn("Stichwort", Resources.CalcImportControl_K7EbColStichwort, AvaDataType.String, 150, true, true, true);
            dataGridViewMain.SetColumn("Einheit", Resources.CalcImportControl_K7EbColEinheit, AvaDataType.String, 40, false, true, true);
            dataGridViewMain.SetColumnNumber("Ep", Resources.CalcImportControl_K7EbColEinheitspreis, AvaDataType.PriceEp, 6, true, DataGridViewContentAlignment.MiddleRight);
            dataGridViewMain.SetHiddenColumn("Lohn");
            dataGridViewMain.SetHiddenColumn("Material");
            dataGridViewMain.SetHiddenColumn("Sonstiges");
            dataGridViewMain.SetHiddenColumn("BAS");
            dataGridViewMain.SetHiddenColumn("BAS_Schluessel");
            dataGridViewMain.SetSingleSelect("Index", true);
        }

        /// <summary>
        /// Catalogue line columns. Lb, Version, PosNr, Nr and EuroBauNr are carried in each row but
        /// hidden, and Text and Ansatz wrap.
        /// </summary>
        private void InitDataGridDetailsK7Eurobau()
        {
            dataGridViewDetail.InitDataTable(_dc.ConfigPrg.UiP);
            dataGridViewDetail.InitDataColumns(["Index", "Include".AsBool(), "Lb", "Version", "PosNr", "ZeileNr".AsDecimal(), "Stamm", "Nr", "Text", "Ansatz", "Result".AsDecimal(), 
                "Lohn".AsDecimal(),"Material".AsDecimal(),"Geraet".AsDecimal(),"EuroBauNr"]);
            dataGridViewDetail.SetHiddenColumn("Index");
            dataGridViewDetail.SetCheckboxColumn("Include", false, 0, false, null, "", 40);
            dataGridViewDetail.SetHiddenColumn("Lb");
            dataGridViewDetail.SetHiddenColumn("Version");
            dataGridViewDetail.SetHiddenColumn("PosNr");
            dataGridViewDetail.SetColumnNumber("ZeileNr", Resources.CalcImportControl_K7EbDetailZeileNr, AvaDataType.Integer, 5, true);
            dataGridViewDetail.SetColumn("Stamm", Resources.CalcImportControl_K7EbDetailStamm, AvaDataType.String, 30, false, true, false);
            dataGridViewDetail.SetHiddenColumn("Nr");
            dataGridViewDetail.SetColumn("Text", Resources.CalcImportControl_K7EbDetailText, AvaDataType.String, 120, true, true, false);
            dataGridViewDetail.SetColumn("Ansatz", Resources.CalcImportControl_K7EbDetailAnsatz, AvaDataType.String, 120, true, true, false);
            dataGridViewDetail.SetColumnNumber("Result", Resources.CalcImportControl_K7EbDetailResult, AvaDataType.Double, 12, true);
            dataGridViewDetail.SetColumnNumber("Lohn", Resources.CalcImportControl_K7EbDetailLohn, AvaDataType.Decimal, 12, true);
            dataGridViewDetail.SetColumnNumber("Material", Resources.CalcImportControl_K7EbDetailMaterial, AvaDataType.Decimal, 12, true);
            dataGridViewDetail.SetColumnNumber("Geraet", Resources.CalcImportControl_K7EbDetailGeraet, AvaDataType.Decimal, 12, true);
            dataGridViewDetail.SetHiddenColumn("EuroBauNr");
            dataGridViewDetail.SetSingleSelect("Index", true);
            dataGridViewDetail.GetColumn("Ansatz")!.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewDetail.GetColumn("Text")!.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        /// <summary>
        /// Adds one row per calculation position that has non-empty K7 data, in Cp order; positions
        /// whose K7 data is missing or empty are skipped. Include is re-derived from
        /// SelectedItemsMain, so ticks survive a rebuild.
        /// </summary>
        private void SetDataGridMainK7Intern(KalkulationData cd)
        {
            foreach (var pos in cd.Cp)
            {
                K7Data? k7 = cd.K7Col.Contains(pos.Index) ? cd.K7Col[pos.Index] : null;
                if (RowMainShouldBeShown(k7))
                {
                    var newRow = dataGridViewMain.DataTable.NewRow();
                    newRow["Include"] = SelectedItemsMain.Contains(pos);
                    newRow["Index"] = pos.Index;
                    newRow["Pos"] = pos.PosNumber;
                    newRow["Stichwort"] = pos.Stichwort;
                    newRow["Einheit"] = pos.Einheit;
                    newRow["Menge"] = pos.Menge;
                    newRow["Lohn"] = pos.Lohn;
                    newRow["Sonstiges"] = pos.Sonstiges;
                    newRow["Preis"] = pos.Positionspreis;
                    newRow["Zeilen"] = k7 != null ? k7.Calc.Count : 0;
                    dataGridViewMain.DataTable.Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Adds one row per position in the given order. distances maps position Index to AI
        /// distance; a position without an entry, or a call without the map, leaves AiDistance
        /// empty.
        /// </summary>
        void SetDataGridMainK7Eurobau(
            IEnumerable<EurobauPosition> posCol,
            IReadOnlyDictionary<string, decimal>? distances = null)
        {
            foreach(var position in posCol)
            {
                var newRow = dataGridViewMain.DataTable.NewRow();
                newRow["Index"] = position.Index;
                newRow["Include"] = SelectedItemsMain.Contains(position);
                newRow["Version"] = position.Version;
                newRow["lbID"] = position.lbID;
                newRow["Positionsnummer"] = position.Positionsnummer;
                newRow["Stichwort"] = position.Stichwort;
                newRow["Einheit"] = position.Einheit;
                newRow["Ep"] = position.Ep;
                newRow["Lohn"] = position.Lohn;
                newRow["Material"] = position.Material;
                newRow["Sonstiges"] = position.Sonstiges;
                newRow["BAS"] = position.BAS;
                newRow["BAS_Schluessel"] = position.BAS_Schluessel;
                if (distances != null && distances.TryGetValue(position.Index, out var distance))
                    newRow["AiDistance"] = distance;
                dataGridViewMain.DataTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// A position is shown only when K7 data exists for it and IsEmpty reports false.
        /// </summary>
        private static bool RowMainShouldBeShown(K7Data? k7)
        {
            return k7 != null && !k7.IsEmpty();
        }

        /// <summary>
        /// Keeps the detail grid in step with the master row the user enters.
        /// </summary>
        private void dataGridViewMain_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // API-based row sync / suppressed listchanged rebuild would otherwise
            // re-enter here and cascade into redundant detail-grid rebuilds.
            if (_updatingMainGrid)
                return;
            // An empty key means no position row was resolved, so nothing changes.
            var index = dataGridViewMain.GetIndex(e.RowIndex);
            if (string.IsNullOrEmpty(index))
                return;
            if (_importFunction == ImportFunction.K7Data)
            {
                if (_cdShown == null)
                    return;
                var calcPos = _cdShown.Cp[index];
                if (calcPos != null)
                {
                    // A position without K7 data empties the detail grid and leaves _k7Shown on
                    // the previous entry.
                    if (string.IsNullOrEmpty(calcPos.Index) || !_cdShown.K7Col.Contains(calcPos.Index))
                    {
                        dataGridViewDetail.DataTable.Rows.Clear();
                        return;
                    }
                    _k7Shown = _cdShown.K7Col[calcPos.Index];
                    SetDataGridDetailK7Intern(_k7Shown);
                }
            }
            if (_importFunction == ImportFunction.EurobauK7)
            {
                // Catalogue lines are matched here on the position's Positionsnummer.
                var position = _eh.Data.PositionCol[index];
                if (position != null)
                {
                    var col = new EurobauKalkulationszeilenCol();
                    foreach (var kalkLine in _eh.Data.KalkCol.Where(x => x.PosNr == position.Positionsnummer))
                        col.Add(kalkLine);

                    SetDataGridDetailK7Eurobau(col);
                }
            }
        }

        /// <summary>
        /// Wired to CellCheckBoxCheckChanged. Ticking a position's Include box adds the position
        /// and all its lines to the selections, and unticking removes them; the detail grid is then
        /// rebuilt so its boxes show the cascade. The position comes from the grid's selected row,
        /// the tick value from the clicked row.
        /// </summary>
        private void dataGridViewMain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            var colName = dataGridViewMain.Columns[e.ColumnIndex].Name;
            // Without a selected row there is no position to act on.
            if (string.IsNullOrEmpty(dataGridViewMain.SelectedIndex)) return;

            if (_importFunction == ImportFunction.K7Data)
            {
                var calcPos = _cdShown?.Cp[dataGridViewMain.SelectedIndex];
                if (calcPos == null)
                    return;

                if (colName == "Include")
                {
                    var boolVal = AvaDataGridView.CellValueToBool(dataGridViewMain.Rows[e.RowIndex].Cells[colName].Value);
                    // A null cell value counts as unticked.
                    ManageList(SelectedItemsMain, calcPos, boolVal.GetValueOrDefault());
                    // In K7Data mode the cascade covers the lines of _k7Shown, the K7 entry last
                    // shown in the detail grid.
                    if (_k7Shown != null)
                    {
                        foreach (var line in _k7Shown.Calc)
                            ManageList(SelectedItemsDetail, line, boolVal.GetValueOrDefault());
                        SetDataGridDetailK7Intern(_k7Shown);
                    }
                }
            }

            if (_importFunction == ImportFunction.EurobauK7)
            {
                var position = _eh.Data.PositionCol[dataGridViewMain.SelectedIndex];
                if (position == null) return;

                if (colName == "Include")
                {
                    var boolVal = AvaDataGridView.CellValueToBool(dataGridViewMain.Rows[e.RowIndex].Cells[colName].Value);
                    ManageList(SelectedItemsMain, position, boolVal.GetValueOrDefault());

                    // The cascade uses the same Positionsnummer match as RowEnter, so it covers
                    // exactly the lines shown for the position.
                    var kalkCol = new EurobauKalkulationszeilenCol();
                    foreach (var kalkLine in _eh.Data.KalkCol.Where(x => x.PosNr == position.Positionsnummer))
                        kalkCol.Add(kalkLine);

                    foreach (var kalkLine in kalkCol)
                    {
                        ManageList(SelectedItemsDetail, kalkLine, boolVal.GetValueOrDefault());
                    }
                    SetDataGridDetailK7Eurobau(kalkCol);
                }
            }
        }

        /// <summary>
        /// Columns for K7 calculation lines. The hidden Index column holds the key the detail
        /// checkbox handler uses to look a line up in _k7Shown.Calc.
        /// </summary>
        private void InitDataGridDetailsK7Intern()
        {
            dataGridViewDetail.InitDataTable(_dc.ConfigPrg.UiP);
            dataGridViewDetail.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridViewDetail.InitDataColumns(["Nr", "Include".AsBool(), "Index", "Typ", "Ref", "Text", "Ansatz"]);
            dataGridViewDetail.SetColumn("Nr", Resources.CalcImportControl_DetailColNr, AvaDataType.String, 60, false, true, true);
            dataGridViewDetail.SetCheckboxColumn("Include", false, 0, false, null, "", 40);
            dataGridViewDetail.SetHiddenColumn("Index");
            dataGridViewDetail.SetColumn("Typ", Resources.CalcImportControl_DetailColTyp, AvaDataType.String, 30, false, true, true);
            dataGridViewDetail.SetColumn("Ref", Resources.CalcImportControl_DetailColRef, AvaDataType.String, 60, false, true, true);
            dataGridViewDetail.SetColumn("Text", Resources.CalcImportControl_DetailColText, AvaDataType.String, 120, true, true, true);
            dataGridViewDetail.SetColumn("Ansatz", Resources.CalcImportControl_DetailColAnsatz, AvaDataType.String, 120, true, true, true);
            dataGridViewDetail.SetSingleSelect("Index", true);
            dataGridViewDetail.SetNoDataLabel(Resources.CalcImportControl_DetailGridNoData);
            dataGridViewDetail.GetColumn("Ansatz")!.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewDetail.GetColumn("Text")!.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        /// <summary>
        /// Shows the lines of k7 in Calc order and records k7 as _k7Shown; passing null empties the
        /// grid and clears _k7Shown. Include is re-derived from SelectedItemsDetail, and
        /// PerformFormat runs after the bulk load ends.
        /// </summary>
        public void SetDataGridDetailK7Intern(K7Data k7)
        {
            _k7Shown = k7;
            dataGridViewDetail.DataTable.BeginLoadData();

            dataGridViewDetail.DataTable.Rows.Clear();

            if (k7 != null)
            {
                foreach (var line in k7.Calc)
                {
                    var newRow = dataGridViewDetail.DataTable.NewRow();
                    newRow["Include"] = SelectedItemsDetail.Contains(line);
                    newRow["Index"] = line.Index;
                    newRow["Nr"] = line.LineNr;
                    newRow["Typ"] = line.LType.ShortDisplay;
                    newRow["Ref"] = line.Ref;
                    newRow["Text"] = line.Text;
                    newRow["Ansatz"] = line.Ansatz;
                    dataGridViewDetail.DataTable.Rows.Add(newRow);
                }
            }
            dataGridViewDetail.DataTable.EndLoadData();
            dataGridViewDetail.PerformFormat();
        }

        /// <summary>
        /// Shows the given catalogue lines in GetListBySortId order, with Include re-derived from
        /// SelectedItemsDetail.
        /// </summary>
        void SetDataGridDetailK7Eurobau(EurobauKalkulationszeilenCol kalkCol)
        {
            dataGridViewDetail.DataTable.Rows.Clear();
            dataGridViewDetail.DataTable.BeginLoadData();
            foreach (var line in kalkCol.GetListBySortId())
            {
                var newRow = dataGridViewDetail.DataTable.NewRow();
                newRow["Index"] = line.Index;
                newRow["Include"] = SelectedItemsDetail.Contains(line);
                newRow["Lb"] = line.Lb;
                newRow["Version"] = line.Version;
                newRow["PosNr"] = line.PosNr;
                newRow["ZeileNr"] = line.ZeileNr;
                newRow["Stamm"] = line.Stamm;
                newRow["Nr"] = line.Nr;
                newRow["Text"] = line.Text;
                newRow["Ansatz"] = line.Ansatz;
                newRow["Result"] = line.Result;
                newRow["Lohn"] = line.Lohn;
                newRow["Material"] = line.Material;
                newRow["Geraet"] = line.Geraet;
                newRow["EuroBauNr"] = line.EuroBauNr;
                dataGridViewDetail.DataTable.Rows.Add(newRow);
            }
            dataGridViewDetail.DataTable.EndLoadData();
            dataGridViewDetail.PerformFormat();
        }

        /// <summary>
        /// Toggles a single line. SelectedItemsMain is left unchanged, so a position can stay
        /// ticked while some of its lines are not.
        /// </summary>
        private void dataGridViewDetails_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            var colName = dataGridViewDetail.Columns[e.ColumnIndex].Name;

            if (string.IsNullOrEmpty(dataGridViewDetail.SelectedIndex)) return;

            if (_importFunction == ImportFunction.K7Data)
            {
                // K7Data lines are found in the shown K7 entry and catalogue lines in the whole
                // KalkCol, both by the selected row's Index.
                var line = _k7Shown?.Calc[dataGridViewDetail.SelectedIndex];
                if (line == null)
                    return;

                if (colName == "Include")
                {
                    var boolVal = AvaDataGridView.CellValueToBool(dataGridViewDetail.Rows[e.RowIndex].Cells[colName].Value);
                    ManageList(SelectedItemsDetail, line, boolVal.GetValueOrDefault());
                }
            }

            if (_importFunction == ImportFunction.EurobauK7)
            {
                var line = _eh.Data.KalkCol[dataGridViewDetail.SelectedIndex];
                if (line == null) return;

                if (colName == "Include")
                {
                    var boolVal = AvaDataGridView.CellValueToBool(dataGridViewDetail.Rows[e.RowIndex].Cells[colName].Value);
                    ManageList(SelectedItemsDetail, line, boolVal.GetValueOrDefault());
                }
            }
        }

        /// <summary>
        /// Makes the item's membership match include without creating duplicates. With include
        /// true, an item already present stays there once; with false, an absent item is left out.
        /// Example: for list [a], ManageList(list, a, true) leaves [a] and ManageList(list, a,
        /// false) leaves [].
        /// </summary>
        private static void ManageList(List<object> list, object item, bool include)
        {
            if (list.Contains(item) && !include)
            {
                list.Remove(item);
            }
            if (!list.Contains(item) & include)
            {
                list.Add(item);
            }
        }
    }
}
