/*
 * Lets the user assign a position, an akz, an lz and optionally a variable name to an MbLine, or
 * change akz and lz on several selected lines at once. The constructor stores the context and
 * collects the PosIndex of each multi-selected line. SetForm must run once the control is shown:
 * it initialises the selectors, removes rows for EditClosed and EditMulti, builds the grid and
 * then snapshots the starting values. The grid is rebuilt through SetDataGrid and FilterFits
 * whenever the group or the filter text changes. SaveForm writes the choices either straight into
 * the lines or into a pending UpdatedPosition copy, and CommitChanges stores the chosen lz in the
 * shared collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Properties;
using AVALibrary.Selectors;
using AVALibrary.MbUi;

namespace AVAAbrechnung.AmBl
{
    public partial class MblControlAbrePosition : MbLineControl
    {
        /// <summary>
        /// Controls the selection mode and layout. New uses multi-select and SaveForm only checks
        /// the variable. Edit uses single-select. EditMulti and EditClosed disable the grid and
        /// remove the group, filter and variable rows.
        /// </summary>
        public enum Mode
        {
            New,
            Edit,
            EditMulti,
            EditClosed
        }

        /// <summary>
        /// Raised only when the double-click lands on a real cell, that is when both row and column
        /// index are at least 0, so header double-clicks are ignored.
        /// </summary>
        public event EventHandler CellDoubleClick;

        public List<DataGridViewRow> SelectedRows => dataGridView.SelectedRowsMulti;

        /// <summary>
        /// In New mode the variable counts only while exactly one row is selected; in the other
        /// modes it counts whenever the box is checked. Otherwise it is "", which makes SaveForm
        /// skip the name check.
        /// </summary>
        public string CurrentVariable => (_mode != Mode.New || SelectedRows.Count == 1) && checkBoxVariable.Checked ? textBoxVariable.Text : "";

        /// <summary>
        /// Acts only in New mode, because the other modes keep the layout set in SetForm. With zero
        /// or several selected rows, row 4 collapses to height 0 and any error is cleared so no
        /// stale message stays on a hidden box.
        /// </summary>
        private void UpdateVariableVisibility()
        {
            if (_mode != Mode.New) return;
            bool visible = SelectedRows.Count == 1;
            checkBoxVariable.Visible = textBoxVariable.Visible = visible;
            tableLayoutPanel.RowStyles[4].Height = visible ? DpiLayout.ScaleHeight(30) : 0;
            if (!visible) avaErrorProvider.ClearError();
        }

        public AuswertungsKennZeichen CurrentAkz => akzSelector.Value;

        private readonly AbreAmBl _amBl;
        private readonly LeistungsZeitraumCollection _lzCol;
        /// <summary>
        /// Set by SetForm from the line passed in; SaveForm edits this object in place and returns
        /// it.
        /// </summary>
        private LanbeVio.DataTypes.Abre.Mb.MblAbrePosition _originalLine;
        /// <summary>
        /// Null when a single line is edited; SaveForm uses this to choose between the single-line
        /// path and the multi-line path.
        /// </summary>
        private readonly List<MbLine> _selectedLines;
        /// <summary>
        /// Only lines that have a position reference contribute; stays null when no list was
        /// passed, which FilterFits treats differently from an empty list.
        /// </summary>
        private readonly List<string> _selectedIndexes;
        /// <summary>
        /// Existing variable names that a new name is validated against, filled in SetForm.
        /// </summary>
        private string[] _currentVariables;
        private readonly AbreProjectData _data;
        private readonly AbreAmBl.Mode _amBlMode;
        private readonly Mode _mode;


        #region UNCHAINED
        /// <summary>
        /// The grid handlers are attached only after InitializeComponent, because the grid exists
        /// only then. Selection, mouse and key events all refresh the variable row so that every
        /// way of changing the selection updates it.
        /// </summary>
        public MblControlAbrePosition(Mode m, AbreAmBl amBl, AbreProjectData data, LeistungsZeitraumCollection lzCol, List<MbLine> multiSelectedLines, AbreAmBl.Mode amBlMode = AbreAmBl.Mode.Ausmass)
        {
            _mode = m;
            _amBl = amBl;
            _data = data;
            _lzCol = lzCol;
            _selectedLines = multiSelectedLines;
            _amBlMode = amBlMode;
            if (multiSelectedLines != null)
                _selectedIndexes = multiSelectedLines.Where(l => l.GetPosRef(false) != null).Select(l => l.GetPosRef(false).Index).ToList();
            InitializeComponent();
            dataGridView.SelectedRowsChanged += (_, _) => UpdateVariableVisibility();
            dataGridView.MouseUp += (_, _) => UpdateVariableVisibility();
            dataGridView.KeyUp += (_, _) => UpdateVariableVisibility();
        }


        /// <summary>
        /// Null values are mapped to "" so that null and empty do not count as a change. The
        /// position comes from the grid only in Edit mode; otherwise, or with no row selected, it
        /// is the original line's PosIndex.
        /// </summary>
        private (string pos, string akz, string lz, string variable) GetEditableFields()
        {
            string pos = _mode == Mode.Edit ? (string)dataGridView.SelectedRowsMulti.FirstOrDefault()?.Cells["PosIndex"].Value : null;
            if (pos == null) pos = _originalLine?.GetPosRef(false)?.PosIndex ?? "";
            string akz = CurrentAkz?.Index ?? "";
            string lz = CurrentLz?.Index ?? "";
            string variable = checkBoxVariable.Checked ? textBoxVariable.Text : "";
            return new(pos, akz, lz, variable);
        }

        /// <summary>
        /// Compares the current values with the snapshot taken at the end of SetForm; any of the
        /// four fields differing makes this true.
        /// </summary>
        public bool HasEditableChanges
        {
            get
            {
                var current = GetEditableFields();
                var initial = _initialFields;
                return current.pos != initial.pos || current.akz != initial.akz || current.lz != initial.lz || current.variable != initial.variable;
            }
        }
        /// <summary>
        /// The trailing == true turns a null list into false. Example: one selected line has akz
        /// "A" and the selector shows "B", so the result is true.
        /// </summary>
        public bool HasSelectionChanges => _selectedLines?.OfType<MblAbrePosition>().Any(line => (CurrentAkz?.Index ?? "") != (line.GetAkz(false) ?? "") || (CurrentLz?.Index ?? "") != (line.GetLz(false) ?? "")) == true;


        private (string pos, string akz, string lz, string variable) _initialFields;

        public LanbeVio.DataTypes.Abre.LeistungsZeitraum CurrentLz => lzSelector.Value;

        public void RedrawGrid()
        {
            dataGridView.PerformFormat();
        }

        public override void SetForm(MbLine mbl)
        {
            AvaError ae = new AvaError("Mengenberechnung laden");
            _originalLine = mbl as MblAbrePosition;
            string akz = "";
            // Starts from the last used lz, or from an empty one if that is not set; a non-empty
            // original line replaces it with its own lz.
            LeistungsZeitraum lz = new LeistungsZeitraum(_data.LastSelectedLz);
            if (!lz.IsSet) lz = new LeistungsZeitraum();
            if (_originalLine != null && !_originalLine.IsEmpty())
            {
                akz = _originalLine.GetAkz(false);
                lz = _lzCol[_originalLine.GetLz(false)];
            }

            // Reads mbl.LineNumber, so mbl must not be null here; the resulting indexes feed the
            // duplicate check for variable names.
            _currentVariables = _amBl.GetMb(MbType.Abrechnungspositionen).GetCurrentVariables(mbl.LineNumber - 1).Select(x => x.Index).ToArray();
            // The akz is preselected only for an existing line whose akz is in the collection;
            // otherwise the selector starts with null.
            akzSelector.InitControl(Dc, _data.AkzCol, _data.GetAllMb(), _data.AzCol.GetAllAbschlagsrechnungen(), _originalLine != null && _data.AkzCol.Contains(akz) ? _data.AkzCol[akz] : null);
            lzSelector.InitControl(Dc, _lzCol);

            groupSelector.InitControl(Igm, GroupSelector.Mode.Both, false, true);
            groupSelector.SelectedPosChanged += GroupSelectorOnSelectedPosChanged;


            if (_mode == Mode.EditClosed || _mode == Mode.EditMulti)
            {
                // SetForm ist erst aufgerufen worden, wenn diese Control im Parent geladen UND angezeigt wird (sonst Error bei AutoSizeControl)
                // Somit auch erst dann die Controls löschen, damit sie nicht gezeigt werden.
                tableLayoutPanel.RowStyles[0].Height = 0;
                tableLayoutPanel.Controls.Remove(groupSelector);
                tableLayoutPanel.Controls.Remove(filterControl);
                tableLayoutPanel.RowStyles[4].Height = 0;
                tableLayoutPanel.Controls.Remove(checkBoxVariable);
                tableLayoutPanel.Controls.Remove(textBoxVariable);
                // The remaining grid only shows the affected positions and cannot change the
                // selection.
                dataGridView.Enabled = false;
            }

            // Columns and the selection mode must exist before SetDataGrid fills rows and
            // preselects the original position.
            InitDataGrid();
            lzSelector.SetControl(lz);
            SetDataGrid();

            textBoxVariable.Text = (_originalLine?.GetVar(false) ?? "");
            textBoxVariable.UserInputChanged += TextBoxVariableOnUserInputChanged;
            // The box starts checked exactly when the loaded line already has a variable.
            checkBoxVariable.Checked = !string.IsNullOrEmpty(textBoxVariable.Text);
            UpdateVariableVisibility();

            // Taken last, after every control holds its loaded value, so HasEditableChanges starts
            // out false.
            _initialFields = GetEditableFields();
            ae.ShowReportWhenError(Dc, "Fehler beim Laden der Mengenberechnung", false);
        }

        /// <summary>
        /// The previous error is cleared first, so a name that becomes valid loses its message.
        /// </summary>
        private void TextBoxVariableOnUserInputChanged(object sender, EventArgs e)
        {
            avaErrorProvider.ClearError();
            var error = Validator.CheckVariableName(textBoxVariable.Text, "Variablenbezeichnung", _currentVariables);
            avaErrorProvider.SetError(textBoxVariable, error);
        }

        private void GroupSelectorOnSelectedPosChanged(object sender, EventArgs e)
        {
            SetDataGrid();
        }

        /// <summary>
        /// Validation runs through SaveForm, so outside New mode it also writes the entered values
        /// into the line. With silent set, only the result is returned and no report is shown.
        /// </summary>
        public override bool ValidateContent(bool silent)
        {
            AvaError ae = new AvaError("Kommentar überprüfen");
            MbLine mbl = SaveForm(ae);
            if (mbl != null && mbl.IsEmpty()) ae.OnError(mbl.GetLineNumberOutput(MbType.Abrechnungspositionen), ErrorType.Error, "Kommentar ist leer!");
            if (silent) return ae.IsSuccessful(false);
            return ae.ShowReportWhenError(Dc, "Fehler bei der Eingabe", false);
        }

        #endregion


        #region DataGrids

        private void InitDataGrid()
        {
            // Daten Grid initialisieren
            AvaDgvCellFormattingSettingsCollection dgvFs = new AvaDgvCellFormattingSettingsCollection { new AvaDgvCellFormattingSettings("Project", System.Drawing.Color.Red) };
            // PosIndex is hidden and serves as the selection key; Typ is hidden and holds
            // "Project", which the format rule colours red.
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns("Position", "PosIndex", "Stichwort", "EH", "P", "Typ");
            dataGridView.SetColumn("Position", Resources.MblControlAbrePosition_ColPosition, AvaDataType.String, _data.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP, PosTyp.Folgeposition, Resources.MblControlAbrePosition_ColPosition), false, true, true, true);
            dataGridView.SetHiddenColumn("PosIndex");
            dataGridView.SetColumn("Stichwort", Resources.MblControlAbrePosition_ColStichwort, AvaDataType.String, 100, true, true, true, false);
            dataGridView.SetColumn("EH", Resources.MblControlAbrePosition_ColEinheit, AvaDataType.String, _data.Positions.GetEinheitDisplayLength(Dc.ConfigPrg.UiP.FMainWindow.Font, Dc.ConfigPrg.EhAntiSuperscript), false, true, true, true);
            dataGridView.SetColumn("P", Resources.MblControlAbrePosition_ColPosTyp, AvaDataType.String, 40, false, true, true, false);
            dataGridView.SetHiddenColumn("Typ");
            // Selektionsmoden
            if (_mode == Mode.Edit)
                dataGridView.SetSingleSelect("PosIndex", true);
            else if (_mode == Mode.New)
                dataGridView.SetMultiSelect("PosIndex", false);
            else if (_mode == Mode.EditClosed || _mode == Mode.EditMulti)
                dataGridView.SetNoSelection();
            // Färbung && Filtermöglichkeit
            dataGridView.SetDgvFormatRules("Typ", dgvFs);
            // The filter text is matched against Position, Stichwort and EH.
            dataGridView.InitFilterSearch(filterControl, "Position", "Stichwort", "EH");
        }

        /// <summary>
        /// All rows are discarded and rebuilt. A position that already appears in MbToPosList gets
        /// Typ "Project" and is shown red. PerformFormat is skipped while the form is loading.
        /// </summary>
        private void SetDataGrid()
        {
            dataGridView.DataTable.Rows.Clear();
            dataGridView.DataTable.BeginLoadData();
            var plannedPosNumbers = _amBl.AmBr.MbToPosList(false);
            foreach (Position pos in _data.Positions)
            {
                if (!FilterFits(pos)) continue;
                DataRow dr = dataGridView.DataTable.NewRow();
                SetDataRow(dr, pos, plannedPosNumbers.ContainsKey(pos.PosIndex));
                dataGridView.DataTable.Rows.Add(dr);
            }
            dataGridView.DataTable.EndLoadData();
            if (!FormIsLoading) dataGridView.PerformFormat();

            
            // Position auswählen
            if (_mode == Mode.Edit && FormIsLoading && _data.Positions.Contains(_originalLine.GetPosRef(false)?.PosIndex))
                dataGridView.SelectedIndex = _originalLine.GetPosRef(false)?.PosIndex;
        }

        /// <summary>
        /// Checks run in order: unit set, group, multi-selection list, single closed line, regie
        /// mode, filter text. Example: in Regiepositionen mode only regie positions pass; in any
        /// other mode they are dropped.
        /// </summary>
        private bool FilterFits(Position pos)
        {
            if (!EinheitClass.IsSet(pos.Einheit)) return false;
            if (!groupSelector.IsPosInSelectedGroup(pos)) return false;

            if ((_mode == Mode.EditMulti || _mode == Mode.EditClosed) && _selectedIndexes != null && !_selectedIndexes.Contains(pos.PosIndex))  // Wenn MultiSelect zulässig ist, in der Selektierten Liste auch nach der Position schauen.
                return false;
            // EditClosed without a list shows only the original line's own position.
            if (_mode == Mode.EditClosed && _selectedIndexes == null)
                if (_originalLine.GetPosRef(false) == null || _originalLine.GetPosRef(false).PosIndex != pos.PosIndex) return false; // Bei der Neu-/Editanlage wird die bereits verwendete Position der MB AbrePos bereitgestellt.

            if (_amBlMode != AbreAmBl.Mode.Regiepositionen && pos.IsRegiePosition) return false;
            if (_amBlMode == AbreAmBl.Mode.Regiepositionen && !pos.IsRegiePosition) return false;
            return filterControl.FilterFits(pos.PrintPosNumber(false), pos.Stichwort);
        }

        private void FilterControlOnFilterTextChanged(object sender, EventArgsTyped<string> e) // Filter
        {
            SetDataGrid();
        }

        /// <summary>
        /// Casts pos to AbrePosition for the short type display, so every listed position must be
        /// one.
        /// </summary>
        private void SetDataRow(DataRow dr, Position pos, bool inProject)
        {
            dr.BeginEdit();
            dr["Position"] = pos.PrintPosNumber(false);
            dr["PosIndex"] = pos.PosIndex;
            dr["Stichwort"] = pos.Stichwort;
            dr["Typ"] = inProject ? "Project" : "";
            dr["P"] = ((AbrePosition)pos).Art.ShortDisplay;
            dr["EH"] = EinheitClass.ToString(pos.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
            dr.EndEdit();
        }
        #endregion


        #region SaveFormData

        /// <summary>
        /// New mode only adds the variable check to ae and returns null; with no change at all the
        /// original line is returned untouched.
        /// </summary>
        public override MbLine SaveForm(AvaError ae)
        {
            if (_mode == Mode.New)
            {
                if(!string.IsNullOrEmpty(CurrentVariable)) ae.ErrorList.Add(Validator.CheckVariableName(CurrentVariable, checkBoxVariable.Text, _currentVariables));
                return null;
            }

            // Gar keine Änderung festgestellt
            if (!HasEditableChanges && !HasSelectionChanges) return _originalLine;


            // Single-line path: Edit or EditClosed with no multi-selection list.
            if ((_mode == Mode.Edit || _mode == Mode.EditClosed) && _selectedLines == null)
            {
                // Bei Neu-/Edit_Anlage Änderungen in die MB Zeile übernehmen.
                string posIndex = (string)dataGridView.SelectedRowsMulti.FirstOrDefault()?.Cells["PosIndex"].Value;
                // With no row selected, the original position is kept.
                if (string.IsNullOrEmpty(posIndex))
                    posIndex = _originalLine.GetPosRef(false)?.PosIndex;
                if(_mode == Mode.Edit && string.IsNullOrEmpty(posIndex)) return _originalLine;

                var variable = checkBoxVariable.Checked ? textBoxVariable.Text : "";

                // Because && binds tighter than ||, the position test (non-empty, known,
                // different) is one term. A changed akz, lz or variable alone is also enough to
                // enter this branch.
                if (!string.IsNullOrEmpty(posIndex) && _data.Positions.Contains(posIndex) && _originalLine.GetPosRef(true)?.PosIndex != posIndex || (CurrentAkz?.Index ?? "") != (_originalLine.GetAkz(true) ?? "") || (CurrentLz?.Index ?? "") != (_originalLine.GetLz(true) ?? "") || variable != _originalLine.GetVar(true))
                {
                    // In den Projektvalidierungszeilen Änderungen vorstellen
                    if ((_amBl.EditMode == AmBlEditMode.Validation || _mode == Mode.EditClosed))
                    {
                        // create new position
                        _originalLine.UpdatedPosition = new MblPosition(_originalLine.UpdatedPosition ?? _originalLine, true);
                        if (!string.IsNullOrEmpty(posIndex) && _data.Positions.Contains(posIndex))
                        {
                            _originalLine.UpdatedPosition.SetPosRef(_data.Positions[posIndex]);
                        }
                        _originalLine.UpdatedPosition.SetAkz(CurrentAkz?.Index);
                        _originalLine.UpdatedPosition.SetLz(lzSelector.Value?.Index);

                        /*Variable als Update-Information speichern*/
                        _originalLine.UpdatedPosition.SetVar(variable);
                        
                        return _originalLine;
                    }
                }
                // Direct path: any pending update is dropped and the values are written to the
                // line itself. The position changes only in Edit mode while in Input edit mode.
                _originalLine.UpdatedPosition = null;

                /*Position auf Anlagenebene setzen*/
                if (_mode == Mode.Edit && !string.IsNullOrEmpty(posIndex) && _data.Positions.Contains(posIndex))
                {
                    // Bei PositionsIndex änderung in der Anlage die Position, und somit die variable der Position, ändern.
                    if (_originalLine.GetPosRef(false)?.PosIndex != posIndex && _amBl.EditMode == AmBlEditMode.Input)
                    {
                        _originalLine.SetPosRef(_data.Positions[posIndex]);
                    }
                }

                /*änderungen der Abrechnungspositionen untereinander*/
                _originalLine.SetAkz(CurrentAkz?.Index);
                _originalLine.SetLz(lzSelector.Value?.Index);
                _originalLine.SetVar(variable);
                // Runs after akz, lz and variable are set, so the status reflects the new values.
                _originalLine.SetCorrectionStatus(_amBl.AmBr, ae);
                return _originalLine;
            }

            // Bei MultiSelect
            if (_mode == Mode.EditClosed || _mode == Mode.EditMulti)
            {
                // Only akz and lz are applied; position and variable of each line stay unchanged.
                // Lines that already match are skipped.
                foreach (MbLine line in _selectedLines)    // Jeden bzgl. neuer Einstellung editieren
                {
                    if (line is not MblAbrePosition abLine) continue;
                    if ((CurrentAkz?.Index ?? "") == (abLine.GetAkz(false) ?? "") && (CurrentLz?.Index ?? "") == (abLine.GetLz(false) ?? "")) continue;
                    if (_amBl.EditMode == AmBlEditMode.Validation)
                    {
                        /*Akz oder Lz neu setzen*/
                        abLine.UpdatedPosition = new MblPosition(abLine.UpdatedPosition ?? abLine, true);
                        abLine.UpdatedPosition.SetAkz(CurrentAkz?.Index);
                        abLine.UpdatedPosition.SetLz(lzSelector.Value?.Index);
                    }
                    else
                    {
                        abLine.SetAkz(CurrentAkz?.Index);
                        abLine.SetLz(lzSelector.Value?.Index);
                    }
                }
                return _originalLine;
            }

            // Reached only in Edit mode when a multi-selection list was passed.
            return null;
        }

        /// <summary>
        /// An lz typed in that is not yet in the collection is added and the collection re-indexed.
        /// Its date is stored as LastSelectedLz, which SetForm uses as the next default.
        /// </summary>
        public override void CommitChanges()
        {
            base.CommitChanges();
            LeistungsZeitraum lz = lzSelector.Value;
            if (!_lzCol.Contains(lz.Index)) _lzCol.Add(lz);
            _lzCol.UpdateIndex();
            _data.LastSelectedLz = lz.GetDate6();
        }
        #endregion

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                CellDoubleClick?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// In EditMulti the original line's row becomes active and the rows of the other selected
        /// lines are marked as selected.
        /// </summary>
        private void MblControlPosition_FullyLoaded(object sender, EventArgs e)
        {
            // Alle anderen Zeilen, welche im MultiEdit ausgewählt waren, rot kennzeichnen.
            if (_mode == Mode.EditMulti)
            {
                foreach (DataGridViewRow dr in dataGridView.Rows)
                {
                    var index = dr.Cells["PosIndex"].Value.ToString();
                    if (index == _originalLine.GetPosRef(false)?.PosIndex)
                        dataGridView.SetActiveRow(dr.Index);
                    else if (_selectedIndexes.Contains(index))
                        dataGridView.SelectRow(dr.Index);
                }
            }
        }

        /// <summary>
        /// Unchecking keeps the text, but CurrentVariable and GetEditableFields then read "".
        /// </summary>
        private void checkBoxVariable_CheckedChanged(object sender, EventArgs e)
        {
            textBoxVariable.Enabled = checkBoxVariable.Checked;
        }
    }
}
