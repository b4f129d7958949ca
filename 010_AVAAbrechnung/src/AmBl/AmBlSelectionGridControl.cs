/*
 * Shows a set of measurement sheets as grid rows with a checkbox, number, name, LZ range, line
 * count and mode, and lets the user check, select and rename them. InitControl must run first: it
 * stores the DataControl, builds the columns and wires the row-state event. SetDataCol,
 * SetAzRestriction or SetRechnungRestriction then choose the collection and filter, and each ends
 * in SetDataGrid, which rebuilds every row. Number and name edits go through keystroke filtering,
 * commit validation and CellValidated, which writes the value back to the sheet and raises
 * ContentChanged. _currentIndex holds the selected sheet's key and is shared by the selection
 * properties, validation and write-back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Properties;
using LanbeVio.DataTypes.Mb;

namespace AVAAbrechnung.AmBl
{
    public partial class AmBlSelectionGridControl : AvaUserControl
    {
        private AbreProjectData _abreData;
        private AbreAmBlCollection _abreAmBlCollection;
        private DataControl _dc;
        private AuswertungsZeitraum _currentAz;
        /// <summary>
        /// Key of the selected sheet in _abreAmBlCollection. It is null after every rebuild until a
        /// row is entered or SetEditBezeichnung sets it.
        /// </summary>
        private string _currentIndex;
        /// <summary>
        /// Active flag per sheet key. It is rebuilt by SetDataCol and SetRechnungRestriction,
        /// updated by the grid's ActiveRowChanged, and read by SetRow; a missing key counts as
        /// inactive.
        /// </summary>
        private Dictionary<string, bool?> _activeRows;
        private bool _allowDataEditing = true;
        private AbreAmBl.Mode _mode;
        /// <summary>
        /// Editing TextBox currently hooked for filtering, with its column name and the last text
        /// that passed the check; DetachEditor clears all three together.
        /// </summary>
        private TextBox _activeEditor;
        private string _editorColumnName;
        private string _lastValidEditorText;
        /// <summary>
        /// Set while Editor_TextChanged writes the old text back, so the TextChanged raised by that
        /// write is ignored instead of checked again.
        /// </summary>
        private bool _restoringEditorText;
        private bool _hideShowClosedAz;

        /// <summary>
        /// Event gives information about the currently selected line
        /// </summary>
        public new event EventHandler<AvaDataGridView.ActiveRowChangedEventArgs> ActiveRowChanged;

        /// <summary>
        /// Raised after a number or name edit has changed the sheet object, and only when the value
        /// actually differed.
        /// </summary>
        public event EventHandler ContentChanged;
        public event EventHandler ShowAllAmBlChanged;
        public event EventHandler<EventArgsTyped<AbreAmBl>> ModusChangeRequested;

        public AbreAmBl SelectedAmBl
        {
            get
            {
                // With no rows or no tracked selection there is no sheet to return, so null is
                // returned instead of looking up a null key.
                if (dataGridView.RowCount == 0 || string.IsNullOrEmpty(_currentIndex))
                {
                    return null;
                }

                return _abreAmBlCollection[_currentIndex];
            }
        }

        public List<AbreAmBl> SelectedAmBlList
        {
            get
            {
                if (dataGridView.RowCount == 0 || string.IsNullOrEmpty(_currentIndex))
                {
                    return null;
                }

                List<AbreAmBl> ambl = new List<AbreAmBl>();

                // Each selected grid row is mapped back to its sheet key through GetIndex, so the
                // list follows the grid's multi-selection rather than _currentIndex.
                foreach (DataGridViewRow row in dataGridView.SelectedRowsMulti)
                {
                    ambl.Add(_abreAmBlCollection[dataGridView.GetIndex(row.Index)]);
                }

                return ambl;
            }
        }

        public bool HideShowClosedAz
        {
            get => _hideShowClosedAz;
            set
            {
                _hideShowClosedAz = value;

                // The checkbox row is hidden when the property is true and shown when it is false.
                DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, new Control[] { checkBoxShowClosedAz }, !value);
            }
        }

        public bool ShowAllAmBl
        {
            get => checkBoxShowClosedAz.Checked;
            set => checkBoxShowClosedAz.Checked = value;
        }
        public bool AllowDataEditing
        {
            get => _allowDataEditing;
            set
            {
                _allowDataEditing = value;

                // Only the number and name columns follow this flag; every other column keeps its
                // own read-only state. Columns exist only after InitDataGridView, so a value set
                // earlier takes effect when InitControl assigns the property to itself.
                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    if (col.Name is "AmBl" or "Bezeichnung")
                    {
                        dataGridView.SetColumnReadOnly(col.Name, !value, true);
                    }
                }
            }
        }

        public bool HasUnselectedNonEmptySheets()
        {
            // Empty sheets are left out of the selection here, so they never count as selected;
            // they are also skipped by the AmBr.Count check below.
            var selected = GetSelectedAmBls(false);
            // True when some sheet with at least one AmBr line, in the restricted Az or in any Az
            // when there is no restriction, is not checked. A null collection gives false through
            // the comparison with true.
            return _abreAmBlCollection?.Any(sheet =>
                   (_currentAz == null || sheet.Az?.Index == _currentAz.Index)
                   && sheet.AmBr.Count > 0
                   && !selected.Contains(sheet.Index)) == true;
        }

        public bool ShowColEditMode { get; set; }

        public bool ControlIsLoading { get; set; }

        public AmBlSelectionGridControl()
        {
            InitializeComponent();
            // These handlers are added in code on top of the three the designer wires; together
            // they run the editor filtering and commit validation for the number and name columns.
            dataGridView.CellValidating += dataGridView_CellValidating;
            dataGridView.CellEditCommitting += dataGridView_CellEditCommitting;
            dataGridView.EditingControlShowing += dataGridView_EditingControlShowing;
            dataGridView.CellEndEdit += dataGridView_CellEndEdit;
        }

        public void InitControl(DataControl dc, AbreAmBl.Mode mode)
        {
            _dc = dc;
            _abreData = _dc.AbreData;
            _mode = mode;

            // The closed-Az checkbox is used only in Az mode, so in every other mode it is removed
            // and the grid fills the control.
            if (mode != AbreAmBl.Mode.Az)
            {
                Controls.Remove(checkBoxShowClosedAz);
                dataGridView.Dock = DockStyle.Fill;
            }

            InitDataGridView();
            // Removing the handler before adding it keeps a repeated InitControl call from
            // subscribing twice.
            dataGridView.ActiveRowChanged -= DataGridViewOnActiveRowChanged;
            dataGridView.ActiveRowChanged += DataGridViewOnActiveRowChanged;

            // Assigning the property to itself applies the stored value to the columns just
            // created by InitDataGridView.
            AllowDataEditing = AllowDataEditing;
        }

        private void DataGridViewOnActiveRowChanged(object sender, AvaDataGridView.ActiveRowChangedEventArgs e)
        {
            foreach (KeyValuePair<string, bool?> item in e.ChangedRows)
            {
                // The indexer adds or overwrites, so rows the grid reports are stored whatever
                // their earlier state. _activeRows must already exist, which SetDataCol or
                // SetRechnungRestriction ensures.
                _activeRows[item.Key] = item.Value;
            }

            ActiveRowChanged?.Invoke(sender, e);
        }

        public void SetDataCol(AbreProjectData abreData, AbreAmBlCollection ambCollection)
        {
            _abreData = abreData;
            _abreAmBlCollection = ambCollection;
            // The flags are rebuilt from scratch for the new collection. Dictionary.Add throws if
            // two sheets share an index.
            _activeRows = [];

            if (_abreAmBlCollection != null)
            {
                foreach (var ambl in _abreAmBlCollection)
                {
                    // A sheet starts active when it belongs to the project's current Az, or when
                    // there is no current Az.
                    _activeRows.Add(ambl.Index, ambl.Az == _abreData.CurrentAz || _abreData.CurrentAz == null);
                }
                // With a null collection the grid is not rebuilt here, so the rows already shown
                // stay.
                SetDataGrid();
            }
        }


        public void SetAzRestriction(AuswertungsZeitraum currentAz)
        {
            _currentAz = currentAz;
            SetDataGrid();
        }

        public void SetRechnungRestriction(AbreProjectData abreData, Rechnung r)
        {
            _abreData = abreData;
            // Rows are filtered to the invoice's parent Az; with no invoice the restriction is
            // cleared.
            _currentAz = r?.Parent;

            // The cases are tested in order, so an invoice matching more than one pattern takes
            // the first. A partial final invoice shows only its own subset, a single invoice shows
            // its own collection, and every other type shows the project's full collection.
            switch (r)
            {
                case Teilschlussrechnung tsr:
                    _abreAmBlCollection = abreData.AmBlCol.GetTsrContent(tsr);
                    break;
                case Schlussrechnung:
                    _abreAmBlCollection = abreData.AmBlCol;
                    break;
                case Einzelrechnung er:
                    _abreAmBlCollection = er.AmBlEzCollection;
                    break;
                case Abschlagsrechnung:
                    _abreAmBlCollection = abreData.AmBlCol;
                    break;
                default:
                    _abreAmBlCollection = abreData.AmBlCol;
                    break;
            }

            _activeRows = [];

            if (_abreAmBlCollection != null)
            {
                foreach (var ambl in _abreAmBlCollection)
                {
                    // The conditional wraps the whole OR: a sheet is active only if it has AmBr
                    // lines and either belongs to the invoice's parent Az (or the current Az when
                    // there is no invoice) or no Az applies. For example, a sheet in that Az with
                    // 0 lines is inactive.
                    _activeRows.Add(ambl.Index, ambl.Az?.Index == (r?.Parent ?? _abreData.CurrentAz)?.Index || (r?.Parent ?? _abreData.CurrentAz) == null ? ambl.AmBr.Count > 0 : false);
                }

                SetDataGrid();
            }
        }

        public AbreAmBlCollection GetSelectedAmBls(bool keepEmpty = true)
        {
            var selected = new AbreAmBlCollection();

            // Only rows now in the grid are read, so sheets hidden by the Az filter are never
            // returned even if they were checked before.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // An empty or unconvertible checkbox value is not true, so it counts as unchecked.
                if (AvaDataGridView.CellValueToBool(row.Cells["Cb"].Value) == true)
                {
                    var key = row.Cells["AmBl"].Value as string;
                    if (_abreAmBlCollection.Contains(key))
                    {
                        var item = _abreAmBlCollection[key];
                        // With keepEmpty false a sheet with no AmBr lines is dropped even when
                        // checked; Hilfsberechnung lines do not count here.
                        if (keepEmpty || item.AmBr.Count > 0)
                        {
                            selected.Add(_abreAmBlCollection[key]);
                        }
                    }
                }
            }

            return selected;
        }

        public void SetSelectedAmBls(AbreAmBlCollection amBlCol)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Every visible row is overwritten, so a row whose sheet is missing from amBlCol
                // becomes unchecked rather than keeping its old state.
                row.Cells["Cb"].Value = AvaDataGridView.CellValueToBool(amBlCol.Contains(row.Cells["AmBl"].Value as string)) ?? false;
            }
        }

        private void InitDataGridView()
        {
            // The data table must exist before columns are defined on it, and _dc must have been
            // set by InitControl.
            dataGridView.InitDataTable(_dc.ConfigPrg.UiP);

            // Datentabelle erstellen
            dataGridView.InitDataColumns(
                "Cb".AsBool(),
                "AmBl",
                "Bezeichnung",
                "LZ",
                "Zeilenanzahl".AsDecimal(),
                "Modus");

            dataGridView.SetCheckboxColumn("Cb", true);
            dataGridView.SetColumn("AmBl", Resources.AmblSelectionGridControl_ColAmBl, AvaDataType.Text, 60);
            // In the two Er modes the number column keeps its data name "AmBl" but gets a
            // different header.
            switch (_mode)
            {
                case AbreAmBl.Mode.Er:
                case AbreAmBl.Mode.ErZuteilung:
                    dataGridView.SetColumnHeaderText("AmBl", Resources.AmblSelectionGridControl_ColEr);
                    break;
            }
            dataGridView.SetColumn("Bezeichnung", Resources.AmblSelectionGridControl_ColBezeichnung);
            // 25 matches the upper bound of the number regex; 60 matches the name limit checked in
            // Editor_TextChanged and ValidateCellEdit.
            dataGridView.SetColumnMaxInputLength("AmBl", 25);
            dataGridView.SetColumnMaxInputLength("Bezeichnung", 60);
            dataGridView.SetColumn("LZ", Resources.AmblSelectionGridControl_ColLz, AvaDataType.Text, new[] { "0000-0000" });
            dataGridView.SetColumnNumber("Zeilenanzahl", Resources.AmblSelectionGridControl_ColZeilenanzahl);
            dataGridView.SetColumn("Modus", Resources.AmblSelectionGridControl_ColModus, AvaDataType.Text, 25, false, true);
            // The mode column's visibility is read only here, so ShowColEditMode has to be set
            // before InitControl to take effect.
            dataGridView.SetColumnVisibility("Modus", ShowColEditMode);

            dataGridView.ContextMenuItems = new ContextMenuMapContainer();
            dataGridView.ContextMenuItems.Add("Bezeichnung", Resources.AmblSelectionGridControl_ColBezeichnung);
            dataGridView.ContextMenuItems.Add("LZ", Resources.AmblSelectionGridControl_ColLz);
            dataGridView.ContextMenuItems.Add("Zeilenanzahl", Resources.AmblSelectionGridControl_ColZeilenanzahl);
            dataGridView.ContextMenuItems.Add("Modus", Resources.AmblSelectionGridControl_ColModus);

            dataGridView.InitExportOutput(_dc, "Aufmaßblatt - Übersicht");
            dataGridView.SetMultiSelect("AmBl", true);

            // Az mode sets no no-data label here; only the create, amend and Er modes do.
            switch (_mode)
            {
                case AbreAmBl.Mode.Create:
                case AbreAmBl.Mode.Amend:
                    dataGridView.SetNoDataLabel(Resources.AmblSelectionGridControl_GridNoDataAmBl);
                    break;

                case AbreAmBl.Mode.Er:
                case AbreAmBl.Mode.ErZuteilung:
                    dataGridView.SetNoDataLabel(Resources.AmblSelectionGridControl_GridNoDataEr);
                    break;
            }
        }

        private void SetDataGrid()
        {
            // Zähler zurücksetzen (wichtig, wenn mit diesem UserControl mehrere Tabs verwaltet werden)
            _currentIndex = null;

            // The user's grid state is saved before the rows are cleared and restored only after
            // the new rows are added and formatted, so it can be applied to the rebuilt rows. On
            // the null-collection path the grid stays empty and the saved state is not restored.
            AvaDataGridUserState currentUserState = dataGridView.StoreUserState();
            dataGridView.DataTable.Rows.Clear();

            if (_abreAmBlCollection == null)
            {
                return;
            }

            // BeginLoadData and EndLoadData batch the row inserts into a single load.
            dataGridView.DataTable.BeginLoadData();

            foreach (AbreAmBl amBl in _abreAmBlCollection.GetListBySortId())
            {
                // && binds tighter than ||, so a sheet is shown when there is no Az restriction,
                // when it belongs to the restricted Az, or whenever the closed-Az checkbox is
                // checked.
                if (_currentAz == null || (amBl.Az != null && amBl.Az.Index == _currentAz.Index || checkBoxShowClosedAz.Checked))
                {
                    DataRow row = dataGridView.DataTable.NewRow();
                    SetRow(row, amBl);

                    dataGridView.DataTable.Rows.Add(row);
                }
            }

            dataGridView.DataTable.EndLoadData();
            dataGridView.PerformFormat();

            dataGridView.RestoreUserState(currentUserState);
        }

        private void SetRow(DataRow dr, AbreAmBl amb)
        {
            // The row is registered under the sheet's index with its active flag; a sheet with no
            // entry in _activeRows is shown inactive.
            dataGridView.SetRowActive(dr, amb.Index, 0, _activeRows.ContainsKey(amb.Index) && _activeRows[amb.Index] == true);
            dr["AmBl"] = amb.Index;
            dr["LZ"] = amb.LzRange;
            dr["Bezeichnung"] = amb.AmBlName;
            // The line count includes the helper calculations, e.g. 5 AmBr lines and 2
            // Hilfsberechnung lines give 7; UpdateAmBlGrid compares with the same sum.
            dr["Zeilenanzahl"] = amb.AmBr.Count + amb.Hilfsberechnung.Count;
            dr["Modus"] = amb.EditMode.ShortDisplay;
        }

        /// <summary>
        /// Checks if the specified amb index already exists. <br/>
        /// If the amb is in the current collection the index has to differ from the current one. If the current is an new one and no collection contains the index data index is valid. <br/>
        /// Otherwise an error is added to the specified AvaError instance which has to be checked.
        /// </summary>
        /// <param name="dataIndex">New index</param>
        /// <param name="ae">Collects the error</param>
        private void CheckIfNewMbIndexAlreadyExists(string dataIndex, AvaError ae)
        {
            // Case 1: index is unchanged - no further checking is needed
            if (dataIndex == _abreAmBlCollection[_currentIndex].Index)
            {
                return;
            }

            // Case 2: prohibit if amb is in the amblcollection
            if (_abreAmBlCollection.Contains(dataIndex)
                // Case 3: prohibit if the imported amb has the same index as a pre-existing one
                || _abreData.AmBlCol.Contains(dataIndex)
                // Case 4: prohibit if pre-existing amb is used in the "Abrechnungsmengenberechnung"
                || _abreData.AbrechnungsMengen.Any(item =>
                string.Equals(item.AmBlNumber, dataIndex, StringComparison.InvariantCultureIgnoreCase)))
            {
                // The error only goes into ae; ValidateCellEdit then shows the report and uses its
                // result to decide whether the edit is accepted.
                ae.OnError("Zeile: " + dataIndex, ErrorType.Error, Resources.OnreImportError_MbAlreadyExistsTitle);
            }
        }

        private void dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Handlers from the previous edit are removed first. The grid can reuse its editing
            // TextBox, and without this step they would stack up.
            DetachEditor();

            if (e.Control is not TextBox editor)
            {
                return;
            }

            var columnName = dataGridView.CurrentCell?.OwningColumn?.Name;
            // Only the number and name columns are filtered; other editors stay unhooked.
            if (columnName is not ("AmBl" or "Bezeichnung"))
            {
                return;
            }

            _activeEditor = editor;
            _editorColumnName = columnName;
            // The starting text is the first restore point for Editor_TextChanged.
            _lastValidEditorText = editor.Text;

            editor.KeyPress += Editor_KeyPress;
            editor.TextChanged += Editor_TextChanged;
        }

        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DetachEditor();
        }

        private void DetachEditor()
        {
            if (_activeEditor != null)
            {
                _activeEditor.KeyPress -= Editor_KeyPress;
                _activeEditor.TextChanged -= Editor_TextChanged;
            }

            _activeEditor = null;
            _editorColumnName = null;
            _lastValidEditorText = null;
        }

        private void Editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as backspace always pass, and the name column is not
            // filtered per key.
            if (sender != _activeEditor || _editorColumnName != "AmBl" || char.IsControl(e.KeyChar))
            {
                return;
            }

            // Each typed character is checked on its own against the number pattern, so 'A', '7',
            // '.' and '-' pass while 'a' or a space is swallowed. Pasted text does not raise
            // KeyPress and is caught by Editor_TextChanged.
            e.Handled = !AmBlNumberPattern().IsMatch(e.KeyChar.ToString());
        }

        private void Editor_TextChanged(object sender, EventArgs e)
        {
            if (_restoringEditorText || sender is not TextBox editor || editor != _activeEditor)
            {
                return;
            }

            // An empty number is allowed while typing so the field can be cleared and retyped;
            // commit validation still rejects it because the pattern needs at least 1 character. A
            // name is valid up to 60 characters.
            var isValid = _editorColumnName == "AmBl"
                ? editor.Text.Length == 0 || AmBlNumberPattern().IsMatch(editor.Text)
                : editor.Text.Length <= 60;

            if (isValid)
            {
                _lastValidEditorText = editor.Text;
                return;
            }

            // The caret position is saved before the text is restored and then clamped to the
            // restored length. For example, if a caret at 5 is restored to a 3-character text, it
            // ends at 3.
            var selectionStart = editor.SelectionStart;
            _restoringEditorText = true;

            try
            {
                editor.Text = _lastValidEditorText;
                editor.SelectionStart = Math.Min(selectionStart, editor.Text.Length);
            }
            finally
            {
                _restoringEditorText = false;
            }
        }

        private void dataGridView_CellEditCommitting(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A failed check cancels the commit and leaves the cell in edit mode. A null edited
            // value is checked as an empty string.
            e.Cancel = !ValidateCellEdit(e.ColumnIndex, dataGridView.CurrentCell.EditedFormattedValue?.ToString() ?? "");
        }

        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Header cells and cells that are not being edited are skipped, so moving through
            // cells without editing them shows no validation dialogs.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !dataGridView.IsCurrentCellInEditMode)
            {
                return;
            }

            e.Cancel = !ValidateCellEdit(e.ColumnIndex, e.FormattedValue?.ToString() ?? "");
        }

        private bool ValidateCellEdit(int columnIndex, string value)
        {
            var columnName = dataGridView.Columns[columnIndex].Name;
            string validationMessage = null;

            // The pattern is checked first. The duplicate check runs only when the selected sheet
            // exists in the collection, because CheckIfNewMbIndexAlreadyExists reads it by
            // _currentIndex.
            if (columnName == "AmBl")
            {
                if (!AmBlNumberPattern().IsMatch(value))
                {
                    validationMessage = "InvalidAmBlNumber";
                }
                else if (_abreAmBlCollection != null && _abreAmBlCollection.Contains(_currentIndex))
                {
                    var resources = new System.ComponentModel.ComponentResourceManager(typeof(AmBlSelectionGridControl));
                    AvaError ae = new(resources.GetString("ValidationTitle"));
                    CheckIfNewMbIndexAlreadyExists(value, ae);

                    // For the duplicate case the report's result is returned directly and no
                    // message box below is shown.
                    return ae.ShowReportWhenError(_dc, resources.GetString("DuplicateAmBlNumber"), true);
                }
            }
            else if (columnName == "Bezeichnung" && value.Length > 60)
            {
                validationMessage = "InvalidAmBlName";
            }

            // Columns other than number and name, and values that pass, reach this point with no
            // message and are accepted.
            if (validationMessage == null)
            {
                return true;
            }

            // The message key chosen above is looked up in this control's resources and shown as a
            // warning before the edit is rejected.
            var validationResources = new System.ComponentModel.ComponentResourceManager(typeof(AmBlSelectionGridControl));
            AvaMessageBox.Show(validationResources.GetString(validationMessage), validationResources.GetString("ValidationTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// The number has 1 to 25 characters: uppercase letters, digits, '.' or '-'. \A and \z
        /// anchor the whole string, so a trailing newline does not match. The 25 matches the
        /// column's max input length.
        /// </summary>
        // net48 has no regex source generator, so the pattern is compiled once at first use.
        private static readonly Regex AmBlNumberRegex = new(@"\A[A-Z0-9.\-]{1,25}\z", RegexOptions.Compiled);

        /// <summary>
        /// Callers use this method, so they all share the single compiled instance.
        /// </summary>
        private static Regex AmBlNumberPattern() => AmBlNumberRegex;

        private void dataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            string colName = dataGridView.Columns[e.ColumnIndex].Name;
            // CellValidated runs after validation has passed, so the number cell holds the
            // committed value here.
            string newValue = dataGridView.Rows[e.RowIndex].Cells["AmBl"].Value.ToString();

            // Without a tracked sheet there is nothing to write back to.
            if (!_abreAmBlCollection.Contains(_currentIndex))
            {
                return;
            }

            AbreAmBl currentAmBl = _abreAmBlCollection[_currentIndex];

            switch (colName)
            {
                case "AmBl":
                    // Only a changed number is applied. The sheet's id is updated and the
                    // collection re-keyed, and _currentIndex and the cell take the sheet's
                    // resulting Index so later lookups use the new key.
                    if (currentAmBl.Index != newValue)
                    {
                        currentAmBl.UpdateAMbId(newValue);
                        _abreAmBlCollection.UpdateIndex();

                        _currentIndex = currentAmBl.Index;
                        dataGridView.Rows[e.RowIndex].Cells["AmBl"].Value = currentAmBl.Index;
                        _abreAmBlCollection.UpdateIndex();

                        // Only keys not yet present get a flag, so the renamed sheet receives one
                        // from the current-Az rule.
                        foreach (AbreAmBl ambl in _abreAmBlCollection)
                        {
                            if (!_activeRows.ContainsKey(ambl.Index))
                            {
                                _activeRows.Add(ambl.Index, ambl.Az == _abreData.CurrentAz || _abreData.CurrentAz == null);
                            }
                        }

                        if (currentAmBl.AutoGenerated)
                        {
                            _abreData.AbrechnungsMengen[currentAmBl.Az.Index].AmBlNumber = currentAmBl.AmBlNumber;
                        }

                        ContentChanged?.Invoke(this, EventArgs.Empty);
                    }

                    break;

                case "Bezeichnung":
                    string name = dataGridView.Rows[e.RowIndex].Cells["Bezeichnung"].Value.ToString();
                    // A null stored name compares as empty, so confirming an empty cell on an
                    // unnamed sheet changes nothing and raises no event.
                    if ((currentAmBl.AmBlName ?? "") != name)
                    {
                        currentAmBl.AmBlName = name;
                        if (currentAmBl.AutoGenerated)
                        {
                            _abreData.AbrechnungsMengen[currentAmBl.Az.Index].AmBlName = currentAmBl.AmBlName;
                        }

                        ContentChanged?.Invoke(this, EventArgs.Empty);
                    }

                    break;
            }
        }

        private void dataGridView_RowEnter(object sender, EventArgs e)
        {
            // The grid's selected key is the only source of _currentIndex apart from
            // SetEditBezeichnung.
            _currentIndex = dataGridView.SelectedIndex;
        }

        /// <summary>
        /// Refreshes the AufmassgridControl but checks if the data has changed.
        /// </summary>
        public void UpdateAmBlGrid()
        {
            bool update = false;

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // The loop stops at the first row that differs, since one difference is enough to
                // rebuild the grid.
                var key = row.Cells["AmBl"].Value.ToString();
                if (!_abreAmBlCollection.Contains(key))
                {
                    update = true;
                    break;
                }

                AbreAmBl curAm = _abreAmBlCollection[key];

                // The stored count is compared with the current sum. For example, a grid showing 7
                // for a sheet that now has 5 AmBr and 3 Hilfsberechnung lines (8) forces a
                // rebuild.
                var newRowCount = int.Parse(row.Cells["Zeilenanzahl"].Value.ToString() ?? "0");
                if (curAm.AmBr.Count + curAm.Hilfsberechnung.Count != newRowCount)
                {
                    update = true;
                    break;
                }

                if (row.Cells["Modus"].Value.ToString() != curAm.EditMode.ShortDisplay ||
                    row.Cells["LZ"].Value.ToString() != curAm.LzRange)
                {
                    update = true;
                    break;
                }
            }

            // A rebuild happens only when a row's sheet is missing or its line count, edit mode or
            // LZ range differ. Number
            // and name changes alone do not trigger one.
            if (update)
            {
                SetDataGrid();
            }
        }

        private void checkBoxShowClosedAz_CheckedChanged(object sender, EventArgs e)
        {
            // While the control is loading, setting ShowAllAmBl neither rebuilds the grid nor
            // raises ShowAllAmBlChanged.
            if (ControlIsLoading)
            {
                return;
            }

            SetDataGrid();
            // The grid is rebuilt before listeners are told, so they see the new row set.
            ShowAllAmBlChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetEditBezeichnung(string amBlNumberNew)
        {
            dataGridView.SelectedIndex = amBlNumberNew;
            // The grid raises no row change when the new sheet's row is the one already active, so
            // the name typed is stored for this sheet (CellValidated) through _currentIndex.
            _currentIndex = amBlNumberNew;
            // The name cell of the sheet's row becomes current, and BeginEdit(true) opens it with
            // its text selected.
            dataGridView.CurrentCell = dataGridView.GetRowPerColumnValue("AmBl", amBlNumberNew)?.Cells["Bezeichnung"];
            dataGridView.BeginEdit(true);
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a double-click in the mode column raises the request; the sheet passed may be
            // null when nothing is selected.
            if (dataGridView.GetColumn("Modus")?.Index == e.ColumnIndex)
            {
                ModusChangeRequested?.Invoke(this, new EventArgsTyped<AbreAmBl>(SelectedAmBl));
            }
        }
    }
}
