/*
 * Keeps per-row active flags, multi-row selection and conditional row colouring of the grid
 * consistent as the user clicks, drags and scrolls. Active flags live in ActiveMap keyed by id.
 * RedoActiveMap pushes a changed flag down to all descendants and recomputes each ancestor to
 * true, false or null (mixed), using the row numbers that CreateActiveRowIdMap writes into each
 * entry. In multi-selection mode the grid's own Selected flag is cleared for selected rows, and
 * PerformFormat draws the selection by merging selection colours, the active-row colour and the
 * rules registered with SetDgvFormatRules into each row's style. The multi-selection click and
 * mouse-down paths therefore change selection through SelectRowInternal, then call SetActiveRow
 * and PerformFormat so the old and new active rows are repainted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using LanbeVio.Properties;

namespace LanbeVio.UiControls.DataGrid
{
    public partial class AvaDataGridView : DataGridView
    {
        /// <summary>
        /// Flips the Active flag of each ActiveMap entry, or only of those whose id is in limitIds
        /// when that list is not null; a null (mixed) flag stays null. ActiveRowChanged is raised
        /// once with every touched id, and not at all when nothing matched. Parents are not
        /// recomputed here. Example: {a:true, b:null, c:false} with limitIds [a, b] gives a:false
        /// and b:null, leaves c unchanged, and reports a and b.
        /// </summary>
        public void InvertActive(List<string> limitIds)
        {
            var changedRows = new Dictionary<string, bool?>();

            foreach (KeyValuePair<string, ActiveRow> active in ActiveMap.ToDictionary(x => x.Key, y => y.Value))
            {
                if (limitIds != null && !limitIds.Contains(active.Key))
                {
                    continue;
                }

                ActiveMap[active.Key].Active = active.Value.Active != null ? !active.Value.Active : null;

                changedRows[active.Key] = ActiveMap[active.Key].Active;
            }

            if (ActiveRowChanged != null && changedRows.Count > 0)
            {
                ActiveRowChanged(this, new ActiveRowChangedEventArgs { ChangedRows = changedRows });
            }
        }

        /// <summary>
        /// Toggle-all: if any entry is not exactly true (false or null), every entry becomes true;
        /// otherwise every entry becomes false. Example: {true, null} gives both true, while {true,
        /// true} gives both false. All ids are reported in a single ActiveRowChanged event.
        /// </summary>
        public void SetAllActive()
        {
            var changedRows = new Dictionary<string, bool?>();

            bool invert = ActiveMap.Values.Any(x => x.Active != true); 

            foreach (KeyValuePair<string, ActiveRow> active in ActiveMap.ToDictionary(x => x.Key, y => y.Value))
            {
                ActiveMap[active.Key].Active = invert;

                changedRows[active.Key] = invert;
            }

            if (ActiveRowChanged != null && changedRows.Count > 0)
            {
                ActiveRowChanged(this, new ActiveRowChangedEventArgs { ChangedRows = changedRows });
            }
        }

        /// <summary>
        /// Registers value-to-style rules for rows, keyed by the value in column keyCol; null
        /// removes an existing registration. For an unregistered keyCol a null is stored, and
        /// PerformFormat skips it later. Nothing is repainted until PerformFormat runs.
        /// </summary>
        public void SetDgvFormatRules(string keyCol, AvaDgvCellFormattingSettingsCollection cellFormatSettings)
        {
            if (cellFormatSettings == null && _formattingMap.ContainsKey(keyCol))
            {
                _formattingMap.Remove(keyCol);
                return;
            }

            _formattingMap[keyCol] = cellFormatSettings;
        }

        /// <summary>
        /// Reformats every row with layout suspended, so the per-row style changes are followed by
        /// one layout pass. With no rules registered it returns early, so this overload then does
        /// not refresh selection colours either.
        /// </summary>
        public void PerformFormat()
        {
            if (_formattingMap.Count == 0)
            {
                return;
            }

            SuspendLayout();

            // ReSharper disable once ForeachCanBePartlyConvertedToQueryUsingAnotherGetEnumerator
            foreach (DataGridViewRow row in Rows)
            {
                PerformFormat(row);
            }

            ResumeLayout(true);
        }

        public void PerformFormat(DataGridViewRow row)
        {
            // A row with index -1 (a shared row or one not yet in the grid) is left alone.
            if (row.Index == -1)
            {
                return;
            }

            DataGridViewCellStyle defaultCellStyle = row.DefaultCellStyle;
            // Works on a copy so that every rule below sees one evolving style; the row's own
            // DefaultCellStyle is written back only at the end.
            DataGridViewCellStyle newStyle = new (defaultCellStyle);

            if (SelectionMode == AvaSelectionMode.MultiSelection)
            {
                // The font ends up null in both branches, so a rule font from an earlier pass is
                // dropped and the row inherits the grid font unless a rule below sets one.
                newStyle.Font = newStyle.Font != null ? null : newStyle.Font;

                bool rowIsSelected = _selectedRows.Contains(row);

                // Selected rows get the SelectionStyle colours and other rows the grid defaults.
                // The selection colours are set equal to the normal ones so the grid's own
                // highlight does not change the look.
                Color foreColorToApply = rowIsSelected ? SelectionStyle.ForeColor : DefaultCellStyle.ForeColor;
                Color backColorToApply = rowIsSelected ? SelectionStyle.BackColor : DefaultCellStyle.BackColor;

                if (newStyle.ForeColor != foreColorToApply || newStyle.BackColor != backColorToApply)
                {
                    newStyle.ForeColor = foreColorToApply;
                    newStyle.BackColor = backColorToApply;
                }

                if (newStyle.SelectionBackColor != backColorToApply || newStyle.SelectionForeColor != foreColorToApply)
                {
                    newStyle.SelectionBackColor = backColorToApply;
                    newStyle.SelectionForeColor = foreColorToApply;
                }
            }

            // A rule set applies when the row's value in its key column, as a string, is a key of
            // the set. Example: a key column holding 3 looks up "3". A later matching rule
            // overrides colours set by an earlier one.
            foreach (var format in _formattingMap)
            {
                if (!Columns.Contains(format.Key))
                {
                    continue;
                }

                object keyObject = row.Cells[format.Key].Value;

                if (keyObject == null)
                {
                    continue;
                }

                string key = keyObject.ToString();

                if (format.Value == null || !format.Value.Contains(key))
                {
                    continue;
                }

                AvaDgvCellFormattingSettings cellFormat = format.Value[key];

                // Without a column restriction the rule changes the whole row. Its colours are not
                // applied to a selected row in multi-selection mode, so the selection colour stays
                // visible.
                if (cellFormat.ColRestriction == null)
                {
                    if (cellFormat.BgColor != Color.Empty && newStyle.BackColor != cellFormat.BgColor)
                    {
                        if (SelectionMode != AvaSelectionMode.MultiSelection || !_selectedRows.Contains(row))
                        {
                            newStyle.BackColor = cellFormat.BgColor;
                        }
                    }

                    // The font is replaced when the rule's style differs from the grid default: a
                    // Regular default and a Bold rule give a bold copy of the grid font. A rule
                    // asking for the default style leaves the font alone when newStyle has none.
                    if (DefaultCellStyle.Font.Style != cellFormat.FStyle || (newStyle.Font != null && newStyle.Font.Style != cellFormat.FStyle))
                    {
                        newStyle.Font = new Font(Font, cellFormat.FStyle);
                    }

                    if (cellFormat.ForeColor != Color.Empty && newStyle.ForeColor != cellFormat.ForeColor && (SelectionMode != AvaSelectionMode.MultiSelection || !_selectedRows.Contains(row)))
                    {
                        newStyle.ForeColor = cellFormat.ForeColor;
                    }
                }
                else
                {
                    // With a restriction only the listed cells get their own style. Each is seeded
                    // from a copy of the row style built so far, so earlier row-level changes
                    // carry over, while this rule does not touch the row's DefaultCellStyle.
                    foreach (string colName in cellFormat.ColRestriction)
                    {
                        row.Cells[colName].Style = new DataGridViewCellStyle(newStyle);

                        DataGridViewCellStyle cellStyle = row.Cells[colName].Style;

                        if (cellFormat.BgColor != Color.Empty && cellStyle.BackColor != cellFormat.BgColor)
                        {
                            if (SelectionMode != AvaSelectionMode.MultiSelection || !_selectedRows.Contains(row))
                            {
                                cellStyle.BackColor = cellFormat.BgColor;
                            }
                        }

                        if (DefaultCellStyle.Font.Style != cellFormat.FStyle || (cellStyle.Font != null && cellStyle.Font.Style != cellFormat.FStyle))
                        {
                            cellStyle.Font = new Font(Font, cellFormat.FStyle);
                        }

                        if (cellFormat.ForeColor != Color.Empty && cellStyle.ForeColor != cellFormat.ForeColor)
                        {
                            if (SelectionMode != AvaSelectionMode.MultiSelection || !_selectedRows.Contains(row))
                            {
                                cellStyle.ForeColor = cellFormat.ForeColor;
                            }
                        }
                    }
                }
            }

            // The active row is coloured through SelectionBackColor, with one colour when it is
            // also in the multi-selection and another when it is only active. Other selected rows
            // get the selection colours as their normal colours, because their grid Selected flag
            // is kept off.
            if (SelectionMode == AvaSelectionMode.MultiSelection)
            {
                // A row whose SelectedIndexColumn value is null is never the active row.
                if (row.Cells[SelectedIndexColumn].Value != null && row.Cells[SelectedIndexColumn].Value.ToString() == _selectedIndex)
                {
                    newStyle.SelectionBackColor = _selectedRows.Contains(row) ? _selectionColorActiveAndSelected : _selectionColorJustActive;
                }
                else if (_selectedRows.Contains(row))
                {
                    newStyle.BackColor = DefaultCellStyle.SelectionBackColor;
                    newStyle.ForeColor = DefaultCellStyle.SelectionForeColor;
                }
            }

            // ReSharper disable once RedundantCheckBeforeAssignment
            if (newStyle.Font != defaultCellStyle.Font)
            {
                defaultCellStyle.Font = newStyle.Font;
            }

            if (newStyle.ForeColor != defaultCellStyle.ForeColor)
            {
                defaultCellStyle.ForeColor = newStyle.ForeColor;
            }

            if (newStyle.BackColor != defaultCellStyle.BackColor)
            {
                defaultCellStyle.BackColor = newStyle.BackColor;
            }

            if (newStyle.SelectionForeColor != defaultCellStyle.SelectionForeColor)
            {
                defaultCellStyle.SelectionForeColor = newStyle.SelectionForeColor;
            }

            if (newStyle.SelectionBackColor != defaultCellStyle.SelectionBackColor)
            {
                defaultCellStyle.SelectionBackColor = newStyle.SelectionBackColor;
            }
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Any click clears SuspendOnSelectionChanged.
            if (SuspendOnSelectionChanged)
            {
                SuspendOnSelectionChanged = false;
            }

            // In multi-selection a click on a data row makes it the active row, sets its grid
            // Selected flag and repaints it, so the active colour from PerformFormat shows. Header
            // clicks (row -1) go straight to base.
            if (SelectionMode == AvaSelectionMode.MultiSelection && e.RowIndex != -1)
            {
                SetActiveRow(e.RowIndex);
                Rows[e.RowIndex].Selected = true;
                PerformFormat(Rows[e.RowIndex]);
                InvalidateRow(e.RowIndex);
            }

            base.OnCellMouseClick(e);
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            // Header-row clicks return without calling base, so CellClick subscribers get no event
            // for them.
            if (e.RowIndex == -1)
            {
                return;
            }

            // A combo cell starts editing and opens its drop-down on the first click.
            if (CurrentCell is DataGridViewComboBoxCell)
            {
                BeginEdit(false);

                if (EditingControl is DataGridViewComboBoxEditingControl editCb)
                {
                    editCb.DroppedDown = true;

                    // The handler records the chosen value for the current row's index; it is
                    // attached once, however often the (reused) editing control is clicked.
                    editCb.SelectedValueChanged -= EditingComboBoxOnSelectedValueChanged;
                    editCb.SelectedValueChanged += EditingComboBoxOnSelectedValueChanged;
                }
            }
            else if (SelectionMode == AvaSelectionMode.SingleSelection)
            {
                // In single selection the clicked row replaces the whole selection list and
                // becomes the active row. With only one row and no edit in progress, that row is
                // selected without InvalidateRow.
                SelectedRowsMulti.Clear();

                if (CurrentCell != null)
                {
                    if (Rows.Count == 1 && !IsCurrentCellInEditMode)
                    {
                        Rows[0].Selected = true;
                        SelectedRowsMulti.Add(Rows[0]);
                        SetActiveRow(e.RowIndex);
                        return;
                    }

                    DataGridViewRow row = Rows[e.RowIndex];
                    row.Selected = true;

                    InvalidateRow(e.RowIndex);

                    SelectedRowsMulti.Add(row);
                    SetActiveRow(e.RowIndex);
                }
            }
            else
            {
                if (SelectionMode == AvaSelectionMode.MultiSelection)
                {
                    // Shift alone (an exact match, so not Shift+Control) with a valid anchor
                    // selects the range between the anchor, the last active row, and the clicked
                    // row. Example: anchor 7 and a click on 3 give rows 3..7.
                    if (ModifierKeys == Keys.Shift && _previousSelectedRowIndex != -1 &&
                        RowCount > _previousSelectedRowIndex)
                    {
                        int start = Math.Min(e.RowIndex, _previousSelectedRowIndex);
                        int end = Math.Max(e.RowIndex, _previousSelectedRowIndex);

                        SelectRowRange(start, end);
                    }
                    else if (_pressControlForMultiSelect && ModifierKeys != Keys.Control)
                    {
                        List<DataGridViewRow> tempRowList = SelectedRowsMulti.ToList();

                        SelectedRowsMulti.Clear();

                        //clean up the colors on the selected rows
                        foreach (DataGridViewRow row in tempRowList)
                        {
                            PerformFormat(row);
                        }

                        SelectRowInternal(e.RowIndex);
                    }
                    else
                    {
                        SelectRowInternal(e.RowIndex);
                    }

                    // The clicked row becomes the new anchor and is repainted; SetActiveRow
                    // repaints the previous active row.
                    SetActiveRow(e.RowIndex);
                    PerformFormat(Rows[e.RowIndex]);
                }
                else
                {
                    // CellClick subscribers are notified only here, in modes other than single and
                    // multi selection.
                    base.OnCellClick(e);
                }
            }
        }

        /// <summary>
        /// A list filled with items rather than a DataSource has no SelectedValue: there the chosen
        /// item is the value.
        /// </summary>
        private void EditingComboBoxOnSelectedValueChanged(object sender, EventArgs e)
        {
            var editCb = (ComboBox)sender;
            if (!string.IsNullOrEmpty(SelectedIndexColumn))
            {
                // The chosen value is stored under the id that GetIndex gives for the edited row;
                // with nothing chosen the entry becomes null.
                ComboBoxValues[GetIndex(CurrentCell.RowIndex)] = (editCb.SelectedValue ?? editCb.SelectedItem)?.ToString();
            }
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            // Row-header clicks (column -1) are passed to base unchanged.
            if (e.ColumnIndex < 0)
            {
                base.OnCellContentClick(e);
                return;
            }

            DataGridViewColumn col = Columns[e.ColumnIndex];

            if (col is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                // A button click is reported unless the column has a mapped emptiness column whose
                // cell in the same row is null or empty.
                if (!_emptyColDeterminer.TryGetValue(col.Name, out string emptyCol) || !string.IsNullOrEmpty(Rows[e.RowIndex].Cells[emptyCol].Value?.ToString()))
                {
                    CellButtonClicked?.Invoke(this, e);
                }
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewCell cell = this[e.ColumnIndex, e.RowIndex];
            
            bool triggerContentClickEvent = true;

            // For a tracked checkbox column the grid toggles the bound DataRow value itself.
            // DBNull or any non-bool value counts as unchecked, so it becomes true, and the base
            // content-click event is then suppressed for that click.
            if (_checkBoxColumns.TryGetValue(col.Name, out AvaDataGridViewCheckBoxColumn checkBoxCol))
            {
                // A click that arrives while the header checkbox is updating the column, or while
                // a toggle is already running, is ignored completely, including the active-map and
                // header updates below.
                if (checkBoxCol.CbHeaderIsUpdating)
                {
                    return;
                }

                if (_checkboxUpdateInProgress)
                {
                    return;
                }

                if (!checkBoxCol.ReadOnly && !cell.ReadOnly)
                {
                    // The guard is reset in finally, so an exception in a handler does not leave
                    // later checkbox clicks ignored.
                    _checkboxUpdateInProgress = true;
                    try
                    {
                        DataRow dataRow = GetDataRow(e.RowIndex);
                        // A row with no bound DataRow is not toggled, and base handles the click
                        // as usual.
                        if (dataRow != null)
                        {
                            string columnName = col.Name;
                            object currentValue = dataRow[columnName];
                            bool isChecked = false;

                            if (currentValue != DBNull.Value)
                            {
                                if (currentValue is bool boolValue)
                                {
                                    isChecked = boolValue;
                                }
                            }

                            var newCheckState = !isChecked;

                            dataRow[columnName] = newCheckState;
                            cell.Value = newCheckState;

                            // The editing cell's formatted value must match the new state; a
                            // ThreeState cell expects a CheckState rather than a bool.
                            if (cell is IDataGridViewEditingCell editingCell)
                            {
                                DataGridViewCheckBoxCell typedCell = (DataGridViewCheckBoxCell)cell;
                                editingCell.EditingCellFormattedValue = typedCell.ThreeState ? newCheckState ? CheckState.Checked : CheckState.Unchecked : newCheckState;
                            }

                            InvalidateCell(cell);
                            CellCheckBoxCheckChanged?.Invoke(this, e);

                            triggerContentClickEvent = false;
                        }
                    }
                    finally
                    {
                        _checkboxUpdateInProgress = false;
                    }
                }
            }

            if (triggerContentClickEvent)
            {
                base.OnCellContentClick(e);
            }

            // Clicking one of the ColActive columns pushes the cell's value into the hierarchical
            // active map, using a freshly numbered row map, and then rebuilds the checkbox cells.
            if (!string.IsNullOrEmpty(ColActive) && IsColIndexOneOfColumns(e.ColumnIndex, ColActive) && !string.IsNullOrEmpty(SelectedIndexColumn))
            {
                RedoActiveMap((string)Rows[e.RowIndex].Cells[SelectedIndexColumn].Value, CellValueToBool(cell.Value), CreateActiveRowIdMap());
                CreateCheckboxCells();
            }

            // The header checkbox is refreshed after every content click in a tracked checkbox
            // column so its state follows the cells.
            if (_checkBoxColumns.TryGetValue(col.Name, out AvaDataGridViewCheckBoxColumn checkBoxColumn))
            {
                checkBoxColumn.UpdateHeader();
            }
        }

        /// <summary>
        /// Returns the live map, not a copy; a caller's change to it raises no ActiveRowChanged.
        /// </summary>
        public SortedDictionary<string, ActiveRow> GetActiveMap()
        {
            return ActiveMap;
        }

        /// <summary>
        /// Sets the flag of id to value. When ActiveMapHierarchical is set it also copies the flag
        /// to every descendant and recomputes each ancestor. An unknown id returns after
        /// SetCurrentDataItem, with no event and no OnAfterActiveChanged. activeRowIdMap must come
        /// from CreateActiveRowIdMap on the current ActiveMap, because the tree walks use the Row
        /// numbers written there. With updateUi false, rows are not refreshed and ActiveRowChanged
        /// is not raised, but OnAfterActiveChanged still runs.
        /// </summary>
        public void RedoActiveMap(string id, bool? value, SortedDictionary<int, ActiveRow> activeRowIdMap, bool updateUi = true)
        {
            Dictionary<string, bool?> changedRows = new Dictionary<string, bool?>();

            SetCurrentDataItem(id);

            if (!ActiveMap.TryGetValue(id, out ActiveRow activerow))
            {
                return;
            }

            activerow.Active = value; //map value to id
            changedRows[id] = ActiveMap[id].Active;

            if (updateUi)
            {
                UpdateCurrentRow(id);
            }

            CurrentCell = null;

            if (!ActiveMapHierarchical)
            {
                if (ActiveRowChanged != null && updateUi)
                {
                    ActiveRowChanged(this, new ActiveRowChangedEventArgs { ChangedRows = changedRows });
                }

                OnAfterActiveChanged();
                return;
            }

            // Every descendant takes the new flag, null included.
            List<string> allChildren = GetChildren(id, activeRowIdMap); //determine all child ids of the full tree
            foreach (string child in allChildren)
            {
                ActiveMap[child].Active = ActiveMap[id].Active;
                SetCurrentDataItem(child);
                changedRows[child] = ActiveMap[child].Active;
                if (updateUi)
                {
                    UpdateCurrentRow(child);
                }
            }

            // Ancestors come nearest first, so each parent is recomputed after the closer
            // ancestors below it. Example: with levels 0, 1, 2, 2, setting row 2 true while row 3
            // is false gives null for row 1 and then null for row 0.
            List<string> parents = GetParents(id, activeRowIdMap);
            foreach (string parent in parents) //determine all parent ids
            {
                List<string> children = GetChildren(parent, activeRowIdMap); //determine all children of the id

                // These checks cover all descendants, not only direct children: a parent is true
                // only when every descendant is exactly true, false only when every descendant is
                // false, and null otherwise.
                bool allChildrenActive = children.All(v => ActiveMap[v].Active == true);
                bool allChildrenInactive = children.All(v => ActiveMap[v].Active == false);

                bool? value2 = null; //null = child selections are mixed
                if (allChildrenActive)
                {
                    value2 = true; //all children are true -> true
                }

                if (allChildrenInactive)
                {
                    value2 = false; //all children are false -> false
                }

                ActiveMap[parent].Active = value2;
                SetCurrentDataItem(parent);
                changedRows[parent] = ActiveMap[parent].Active;
                if (updateUi)
                {
                    UpdateCurrentRow(parent);
                }
            }

            if (ActiveRowChanged != null && changedRows.Count > 0 && updateUi)
            {
                ActiveRowChanged(this, new ActiveRowChangedEventArgs { ChangedRows = changedRows });
            }

            OnAfterActiveChanged();
        }

        /// <summary>
        /// Numbers the ActiveMap entries 0..n-1 in the map's sorted key order and writes that
        /// number into each ActiveRow.Row, so the call changes the entries as well as building the
        /// map. The tree walks assume this key order lists each parent before its descendants.
        /// Example: keys "a", "b", "c" get rows 0, 1, 2.
        /// </summary>
        public SortedDictionary<int, ActiveRow> CreateActiveRowIdMap()
        {
            SortedDictionary<int, ActiveRow> map = new SortedDictionary<int, ActiveRow>();
            int rowNr = 0;
            foreach (ActiveRow row in ActiveMap.Values)
            {
                row.Row = rowNr;
                map.Add(rowNr, row);
                rowNr++;
            }

            return map;
        }

        protected override void OnCellValidated(DataGridViewCellEventArgs e)
        {
            // Mono's CommitEdit raises CellValidated before it sets the parsed value (.NET after), so
            // the value is set first for handlers that read the cell.
            if (IsCurrentCellInEditMode && CurrentCell.ColumnIndex == e.ColumnIndex && CurrentCell.RowIndex == e.RowIndex)
                CurrentCell.Value = CurrentCell.ParseFormattedValue(CurrentCell.EditedFormattedValue, CurrentCell.InheritedStyle, null, null);
            base.OnCellValidated(e);
        }

        /// <summary>
        /// Writes the exception message to the console and does not call base, so the grid's
        /// default error dialog is not shown and DataError subscribers are not raised on this path.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null)
            {
                Console.WriteLine(e.Exception.Message);
            }
        }

        /// <summary>
        /// Walks backwards from the entry's row; each earlier row whose level is below the lowest
        /// level seen so far is an ancestor. Example: with levels 0, 1, 2, 1, 2 and the entry at
        /// row 4 (level 2), the result is row 3 and then row 0. Rows 2 and 1 are skipped because
        /// their levels are not lower.
        /// </summary>
        protected List<string> GetParents(string index, SortedDictionary<int, ActiveRow> map)
        {
            List<string> parents = new List<string>();
            int row = ActiveMap[index].Row;
            int level = ActiveMap[index].Level;

            for (int i = row; i >= 0; i--)
            {
                int rl = map[i].Level;
                if (rl < level)
                {
                    parents.Add(map[i].PosIndex);
                    level = rl;
                }
            }

            return parents;
        }

        /// <summary>
        /// Collects every following row until one at the same or a lower level, so the result holds
        /// all descendants, not only direct children. Example: with levels 0, 1, 2, 1, 2, row 0
        /// gives rows 1 to 4 and row 1 gives only row 2.
        /// </summary>
        protected List<string> GetChildren(string index, SortedDictionary<int, ActiveRow> map)
        {
            List<string> children = new List<string>();
            int row = ActiveMap[index].Row;
            int level = ActiveMap[index].Level;

            for (int i = row + 1; i < map.Count; i++)
            {
                int rl = map[i].Level;
                if (rl <= level)
                {
                    break;
                }

                children.Add(map[i].PosIndex);
            }

            return children;
        }
        
        protected override void OnScroll(ScrollEventArgs e)
        {
            // When the edited cell of a single-selection grid scrolls out of view, editing ends
            // and the current cell is cleared, and only the row's Selected flag remains.
            if (SelectionMode == AvaSelectionMode.SingleSelection && CurrentCell != null && IsCurrentCellInEditMode)
            {
                int visibleRows = DisplayedRowCount(true);
                // lastVisibleRow counts partial rows, for example first row 10 with 5 shown gives
                // 14.
                // Mono leaves FirstDisplayedCell null; its first scrolled row is the same row.
                int firstVisibleRow = FirstDisplayedCell?.RowIndex ?? FirstDisplayedScrollingRowIndex;
                int lastVisibleRow = firstVisibleRow + visibleRows - 1;

                if (CurrentCell.RowIndex < firstVisibleRow || CurrentCell.RowIndex > lastVisibleRow)
                {
                    EndEdit();
                    int curRow = CurrentCell.RowIndex;
                    CurrentCell = null;
                    Rows[curRow].Selected = true;
                }
            }

            // Mono scrolled by its own count of the columns in view (see MonoFirstColumnField).
            if (MonoFirstColumnField != null)
                ShowMonoFirstColumn(_monoFirstColumn);
            base.OnScroll(e);
            if (MonoFirstColumnField != null)
                PlaceMonoEditingControl();
            // Header checkboxes and the scrollbars are updated on every scroll, in every selection
            // mode.
            RepositionHeaderCheckBoxes();
            RefreshDpiAwareScrollbars();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Header checkboxes and the no-data label are placed again after base layout, so they
            // follow the new column and client bounds.
            base.OnLayout(e);
            RepositionHeaderCheckBoxes();
            UpdateNoDataLabelBounds();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateNoDataLabelBounds();
        }

        protected override void OnColumnStateChanged(DataGridViewColumnStateChangedEventArgs e)
        {
            base.OnColumnStateChanged(e);

            // Only visibility changes matter here, since hiding or showing a column moves the
            // headers after it.
            if (e.StateChanged == DataGridViewElementStates.Visible)
            {
                RepositionHeaderCheckBoxes();
            }
        }

        protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
        {
            // Moving a column changes where its header is drawn, so the header checkboxes are
            // placed again.
            base.OnColumnDisplayIndexChanged(e);
            RepositionHeaderCheckBoxes();
        }

        /// <summary>
        /// If every row in start..end is already selected, the whole range is deselected
        /// (SelectRowInternal toggles); otherwise only the unselected rows are added. Example: rows
        /// 2-5 with row 3 selected add rows 2, 4 and 5, while all four selected are all removed.
        /// Every row in the range is repainted.
        /// </summary>
        private void SelectRowRange(int start, int end)
        {
            bool allRowsHaveBeenSelected = true;
            for (int i = start; i <= end; i++)
            {
                if (!SelectedRowsMulti.Contains(Rows[i]))
                {
                    allRowsHaveBeenSelected = false;
                    break;
                }
            }

            for (int i = start; i <= end; i++)
            {
                if (allRowsHaveBeenSelected || !SelectedRowsMulti.Contains(Rows[i]))
                {
                    SelectRowInternal(i);
                }

                PerformFormat(Rows[i]);
            }
        }

        /// <summary>
        /// Removes each row from the multi-selection, clears its grid Selected flag and repaints
        /// it. The anchor and the active row are unchanged.
        /// </summary>
        public void ClearRowSelectionMulti()
        {
            for (int i = 0; i <= Rows.Count - 1; i++)
            {
                if (SelectedRowsMulti.Contains(Rows[i]))
                {
                    SelectedRowsMulti.Remove(Rows[i]);
                }

                Rows[i].Selected = false;
                PerformFormat(Rows[i]);
            }
        }

        public void SelectAllRowsMulti()
        {
            for (int i = 0; i <= Rows.Count - 1; i++)
            {
                // Only rows not yet selected are passed on, because SelectRowInternal toggles
                // membership.
                if (!SelectedRowsMulti.Contains(Rows[i]))
                {
                    SelectRowInternal(i);
                }

                PerformFormat(Rows[i]);
            }
        }

        /// <summary>
        /// Relies on SelectRowInternal toggling, so each selected row leaves the selection and each
        /// unselected row joins it.
        /// </summary>
        public void InvertSelectionMulti()
        {
            for (int i = 0; i <= Rows.Count - 1; i++)
            {
                SelectRowInternal(i);
                PerformFormat(Rows[i]);
            }
        }

        /// <summary>
        /// Negative indexes (the header row) are ignored. In multi-selection the row's membership
        /// is toggled and its grid Selected flag cleared, because PerformFormat draws the
        /// selection. In single selection the row is marked Selected and SelectedIndex takes the
        /// row's id.
        /// </summary>
        private void SelectRowInternal(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }

            if (SelectionMode == AvaSelectionMode.MultiSelection)
            {
                if (!SelectedRowsMulti.Contains(Rows[rowIndex]))
                {
                    SelectedRowsMulti.Add(Rows[rowIndex]);
                }
                else
                {
                    SelectedRowsMulti.Remove(Rows[rowIndex]);
                }

                Rows[rowIndex].Selected = false;
            }
            else if (SelectionMode == AvaSelectionMode.SingleSelection)
            {
                Rows[rowIndex].Selected = true;
                // ReSharper disable once NullCoalescingConditionIsAlwaysNotNullAccordingToAPIContract
                SelectedIndex = Rows[rowIndex].Cells[SelectedIndexColumn]?.Value.ToString();
            }
        }

        /// <summary>
        /// Toggles the row and repaints it; the active row does not move.
        /// </summary>
        public void SelectRow(int rowIndex)
        {
            SelectRowInternal(rowIndex);
            PerformFormat(Rows[rowIndex]);
        }

        public void CleanSelection()
        {
            // The selection is copied before _selectedRows is cleared, so the former rows can be
            // repainted in unselected colours afterwards.
            List<DataGridViewRow> tempRowList = SelectedRowsMulti.ToList();

            _selectedRows.Clear();
            ClearSelection();

            foreach (DataGridViewRow row in tempRowList)
            {
                PerformFormat(row);
            }

            // Resetting the anchor to -1 disables Shift ranges until a row becomes active again.
            _previousSelectedRowIndex = -1;
        }

        public void SetActiveRow(int rowIndex)
        {
            // Clamps the index into the row range: 12 with 10 rows becomes 9, and -3 becomes 0.
            if (rowIndex >= Rows.Count)
            {
                rowIndex = Rows.Count - 1;
            }

            if (rowIndex < 0)
            {
                rowIndex = 0;
            }

            if (string.IsNullOrEmpty(SelectedIndexColumn))
            {
                return;
            }

            // The active row is tracked by its id value, not by index, and PerformFormat finds it
            // by comparing ids.
            _selectedIndex = Rows[rowIndex].Cells[SelectedIndexColumn]?.Value?.ToString();

            // SelectedRowChanged fires only when the index changes; SelectedRowsChanged fires on
            // every call.
            if (rowIndex != _previousSelectedRowIndex)
            {
                SelectedRowChanged?.Invoke(this, EventArgs.Empty);
            }

            SelectedRowsChanged?.Invoke(this, EventArgs.Empty);

            // The previous active row is repainted so it loses its active colour. The new row is
            // not repainted here, so callers run PerformFormat on it.
            if (_previousSelectedRowIndex != -1 && RowCount > _previousSelectedRowIndex)
            {
                PerformFormat(Rows[_previousSelectedRowIndex]);
            }

            _previousSelectedRowIndex = rowIndex;
        }

        /// <summary>
        /// Moves the current cell to rowIndex, keeping the current column when it is visible and
        /// otherwise using the first visible column. Returns false for an out-of-range or hidden
        /// row, or when no column is visible.
        /// </summary>
        private bool SetCurrentCellToVisibleColumn(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= Rows.Count || !Rows[rowIndex].Visible)
            {
                return false;
            }

            DataGridViewColumn targetColumn = CurrentCell?.OwningColumn;
            if (targetColumn == null || !targetColumn.Visible)
            {
                targetColumn = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            }

            if (targetColumn == null)
            {
                return false;
            }

            CurrentCell = this[targetColumn.Index, rowIndex];
            return true;
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);

            // While the grid is in the Active state, a light blue band the width of the row
            // headers is drawn at the left of every painted row, after base painting so it lies on
            // top.
            if (ActiveSt == ActiveState.Active)
            {
                e.Graphics.FillRectangle(Brushes.LightBlue, e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth, e.RowBounds.Height);
            }
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0)
            {
                // A header press (row -1) while rows are selected records the first selected row's
                // value in that column and the column's name, then goes on to base.
                if (e.RowIndex == -1 && SelectedRowsMulti.Count > 0 && SelectedRowsMulti[0].Cells[e.ColumnIndex].Value != null)
                {
                    _sortedValue = SelectedRowsMulti[0].Cells[e.ColumnIndex].Value.ToString();
                    _currentlySortedColumn = Columns[e.ColumnIndex].Name;
                }
                else
                {
                    // When CallValidation returns false the press is swallowed, base included, so
                    // the current cell does not move.
                    if (!CallValidation(false))
                    {
                        return;
                    }

                    // The current cell is set here, before base sees the press.
                    if (e.RowIndex != -1)
                    {
                        CurrentCell = this[e.ColumnIndex, e.RowIndex];
                    }
                }
            }
            else if (_dragLabelContentCol != null && e.RowIndex >= 0)
            {
                // A row-header press starts a drag when a label column is set and the optional
                // predicate allows the row. Selection follows the same Shift and Control rules as
                // OnCellClick; with an empty selection the row is only added and does not become
                // the active row.
                if (_isDragAllowed == null || _isDragAllowed(this, e.RowIndex))
                {
                    if (SelectedRowsMulti.Count == 0)
                    {
                        CleanSelection();
                        SelectRowInternal(e.RowIndex);
                    }
                    else
                    {
                        if (ModifierKeys == Keys.Shift && _previousSelectedRowIndex != -1 && RowCount > _previousSelectedRowIndex)
                        {
                            int start = Math.Min(e.RowIndex, _previousSelectedRowIndex);
                            int end = Math.Max(e.RowIndex, _previousSelectedRowIndex);

                            SelectRowRange(start, end);
                        }
                        else if (_pressControlForMultiSelect && ModifierKeys != Keys.Control)
                        {
                            List<DataGridViewRow> tempRowList = SelectedRowsMulti.ToList();

                            SelectedRowsMulti.Clear();

                            //clean up the colors on the selected rows
                            foreach (DataGridViewRow row in tempRowList)
                            {
                                PerformFormat(row);
                            }

                            SelectRowInternal(e.RowIndex);
                        }
                        else
                        {
                            SelectRowInternal(e.RowIndex);
                        }

                        SetActiveRow(e.RowIndex);
                        PerformFormat(Rows[e.RowIndex]);
                    }

                    _dragRow = e.RowIndex;

                    DataGridViewCell cell = Rows[e.RowIndex].Cells[_dragLabelContentCol];

                    // The label is created once and reused, taking its background from the row
                    // style of the first row pressed.
                    if (_dragLabel == null)
                    {
                        _dragLabel = new Label
                        {
                            Font = Font,
                            Width = 500,
                            BackColor = cell.OwningRow.DefaultCellStyle.BackColor,
                            TextAlign = ContentAlignment.MiddleCenter
                        };
                    }

                    // A null label cell value gives an empty text.
                    _dragLabel.Text = cell.Value?.ToString() ?? string.Empty;

                    // With several rows selected, a second text line counts the other rows: three
                    // selected rows put 2 into the resource text.
                    if (SelectedRowsMulti.Count > 1)
                    {
                        _dragLabel.Height *= 2;
                        _dragLabel.Text += Environment.NewLine + string.Format(Resources.AvaDataGridView_DragLabelAddition,(SelectedRowsMulti.Count - 1));
                    }

                    _dragLabel.Parent = this;
                    _dragLabel.Location = e.Location;
                }
            }

            base.OnCellMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Update the drag label's current location.
            base.OnMouseMove(e);

            // While the left button is held the label follows the cursor, and the grid's own
            // selection is cleared on each move.
            if (e.Button == MouseButtons.Left && _dragLabel != null)
            {
                _dragLabel.Location = e.Location;
                ClearSelection();
            }
        }
    }
}
