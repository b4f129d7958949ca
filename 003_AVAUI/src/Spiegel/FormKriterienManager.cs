/*
 * Lets the user edit a price comparison's award rules: the award type and deadlines, the
 * suitability criteria, and the award criteria with weights and point ranges. The constructor
 * builds working objects from the project's Spiegel, Vergabe and offer deadline. Every grid,
 * button and dialog changes only these working objects. Load copies them into the controls.
 * FormClosing copies the date controls back, checks the weight total, asks about unsaved changes
 * and, if saving, writes the working objects into the project and raises UpdateSpiegel. Grid rows
 * are always rebuilt from the working objects, so edits made in the sub dialogs show up after the
 * grid is refreshed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAUI.Properties;
using Eignungskriterium = LanbeVio.DataTypes.Project.Spiegel.Punktebewertung.Eignungskriterium;
using ZuschlagsKriterium = LanbeVio.DataTypes.Project.Spiegel.Punktebewertung.ZuschlagsKriterium;

namespace AVAUI.Spiegel
{
    public partial class FormKriterienManager : AvaForm
    {
        /// <summary>
        /// Working price comparison built from the project's Spiegel; bidder entries and weight
        /// adjustments are applied here until the form is saved.
        /// </summary>
        private readonly PreisSpiegel _ps;
        /// <summary>
        /// Working award rules, including both criteria collections, built from the project's
        /// Vergabe; the grids read and write these, not the project.
        /// </summary>
        private readonly Vergabebestimmungen _vergabeWork;
        /// <summary>
        /// Working offer deadline; it is not a field of Vergabe but of the project's Kenndaten, so
        /// it is tracked on its own and replaced, not mutated, by SaveVergabeInfos.
        /// </summary>
        private AvaDateTime _angebotsfristWork;

        /// <summary>
        /// Long text window shared with LogicForm through a ref parameter, so it can be created or
        /// reused there and closed when this form closes.
        /// </summary>
        private FormKriterienLangtext _formLt;
        
        /// <summary>
        /// Raised after the working objects are saved on close, and after a weight adjustment, so
        /// listeners can redraw the price comparison.
        /// </summary>
        public event EventHandler UpdateSpiegel;

        /// <summary>
        /// Which kind of criterion the Neu, Edit, Delete and Langtext buttons act on; it follows
        /// the selected tab.
        /// </summary>
        private Vergabebestimmungen.KriteriumType _mode;
        public LargeString Langtext;

        public bool IsDirty
        {
            // True if the working price comparison reports changes, or if the offer deadline or
            // award rules differ from the project's values; it is only meaningful after
            // SaveVergabeInfos has copied the controls back.
            get { return _ps.IsDirty || !_angebotsfristWork.IsEqual(Dc.Project.Kenndaten.AngebotsfristDate) || !_vergabeWork.IsEqual(Dc.Project.Vergabe); }
        }

        public FormKriterienManager(DataControl dc, bool showVergabebestimmungen) : base(dc, "WsFormSpiegelKriterienDefinition", "390")
        {
            InitializeComponent();

            // Without the award rules tab only the two criteria tabs remain.
            if (!showVergabebestimmungen)
                tabControl.TabPages.Remove(tabPageVergabestimmungen);

            var lvProjectData = Dc.Project;
            // A price comparison is created first when the project has none, so the working copy
            // below always has a source.
            if (lvProjectData.Spiegel == null)
                lvProjectData.Spiegel = new PreisSpiegel(Dc.Project);

            _ps = new PreisSpiegel(Dc.Project.Spiegel);
            _mode = Vergabebestimmungen.KriteriumType.Eignung;
            _vergabeWork = new Vergabebestimmungen(dc.Project.Vergabe);
            _angebotsfristWork = new AvaDateTime(dc.Project.Kenndaten.AngebotsfristDate);

            // Sets up grid columns only; rows are filled in Load once the controls exist.
            InitDataTable();
        }

        private void SetFormToTab()
        {
            // Both criteria tabs count as criterion tabs here, not just the award tab.
            var isZuschlag = tabControl.SelectedTab != tabPageVergabestimmungen;

            tableLayoutPanel.SuspendLayout();
            try
            {
                // On the award rules tab the criterion buttons are hidden and the tab control
                // spans both layout columns, taking the space the buttons used.
                buttonDelete.Visible = buttonLangtext.Visible = buttonEdit.Visible = buttonNeu.Visible = isZuschlag;
                tableLayoutPanel.SetColumnSpan(tabControl, isZuschlag ? 1 : 2);
            }
            finally
            {
                // Layout is suspended around the change so visibility and column span are applied
                // in one pass.
                tableLayoutPanel.ResumeLayout(true);
            }
        }

        private void FormKriterienManager_Load(object sender, EventArgs e)
        {
            // Order matters only in that the buttons and span are set before the tab content is
            // filled.
            SetFormToTab();
            SetVergabeInfos();
            SetDataGridEignung();
            SetDataGridZuschlag();
        }

        private void FormKriterienFestlegen_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Date controls are copied into the working objects first, so the weight check,
            // IsDirty and the save below all see the user's current entries.
            SaveVergabeInfos();

            // The weight check only applies when closing with OK; a total of 0 (no weights) or 100
            // passes. For weights 60 and 30 the total is 90, so the user is asked; Yes lets
            // AdjustWeight rescale, No keeps the form open.
            var valueSum = LogicSpiegel.SumWeight(_vergabeWork);
            if (DialogResult == DialogResult.OK &&
                valueSum != 0.0M && valueSum != 100.0m)
            {
                if (AvaMessageBox.Show(Resources.Spiegel_QAdjustKriteriumWeight, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    LogicSpiegel.AdjustWeight(_ps, _vergabeWork);
                else
                {
                    e.Cancel = true;
                    return;
                }
            }

            bool save = true;
            // Closing by OK always saves; any other close only asks when something changed, and
            // Cancel keeps the form open while No discards the working objects.
            if (IsDirty && DialogResult != DialogResult.OK)
            {
                var result = AvaMessageBox.Show(Resources.DefaultQApplyChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                if (result == DialogResult.No)
                    save = false;
            }

            if (save)
            {
                // Apply WorkDataModal
                Dc.Project.Spiegel = _ps;
                // Saving replaces the project objects with the working objects, then notifies
                // listeners.
                CommitVergabeInfos();
                UpdateSpiegel?.Invoke(this, EventArgs.Empty);
            }

            // Close the LargeStrings modal if it's open
            if (_formLt != null && !_formLt.IsDisposed)
                _formLt.Close();
        }

        /// <summary>
        /// Keeps _mode in step with the visible tab and refreshes the long text window for the
        /// selected row of the newly shown grid.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == tabPageEignungskriterien)
            {
                _mode = Vergabebestimmungen.KriteriumType.Eignung;
                UpdateLangtext(dataGridViewEignung);
            }
            else if (tabControl.SelectedTab == tabPageZuschlagskriterien)
            {
                _mode = Vergabebestimmungen.KriteriumType.Zuschlag;
                UpdateLangtext(dataGridViewZuschlag);
            }
            else
            {
                _mode = Vergabebestimmungen.KriteriumType.Vergabebestimmung;
            }

            SetFormToTab();
        }

        /// <summary>
        /// Nothing happens on the award rules tab; otherwise a modal dialog edits the working
        /// objects and the grid is rebuilt afterwards whatever the dialog returned.
        /// </summary>
        private void buttonNeu_Click(object sender, EventArgs e)
        {
            Form frm;
            if (_mode == Vergabebestimmungen.KriteriumType.Eignung)
                frm = new FormKriterienNewEignung(Dc, _vergabeWork);
            else if (_mode == Vergabebestimmungen.KriteriumType.Zuschlag)
                frm = new FormKriterienNewZuschlag(Dc, _ps, _vergabeWork, null);
            else
                return;

            frm.ShowDialog();
            RefreshDataGridView();
        }

        /// <summary>
        /// The grid's user state is stored by display index before the rows are rebuilt and
        /// restored after, so column order survives the refresh.
        /// </summary>
        private void RefreshDataGridView()
        {
            if (_mode == Vergabebestimmungen.KriteriumType.Eignung)
            {
                var userState = dataGridViewEignung.StoreUserState(AvaDataGridUserState.RMode.DisplayIndex);
                SetDataGridEignung();
                dataGridViewEignung.RestoreUserState(userState);
            }
            else if (_mode == Vergabebestimmungen.KriteriumType.Zuschlag)
            {
                var userState = dataGridViewZuschlag.StoreUserState(AvaDataGridUserState.RMode.DisplayIndex);
                SetDataGridZuschlag();
                dataGridViewZuschlag.RestoreUserState(userState);
            }
        }

        /// <summary>
        /// The name column has the same name as the filter string, so one lookup reads the label
        /// for the confirmation text of either kind.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            var filterString = "Eignungskriterium";
            var dataGrid = dataGridViewEignung;
            if (_mode == Vergabebestimmungen.KriteriumType.Zuschlag)
            {
                filterString = "Zuschlagskriterium";
                dataGrid = dataGridViewZuschlag;
            }

            // Both values come from the row of the current cell; with no current cell they are
            // null.
            var nummer = GetSelectedDataGridValue(dataGrid, "Nr");
            var bezeichnung = GetSelectedDataGridValue(dataGrid, filterString);

            if (_mode == Vergabebestimmungen.KriteriumType.Eignung)
            {
                if (AvaMessageBox.Show(string.Format(Resources.FormKriterienManager_ConfirmDeletionOfEignungskriterium, bezeichnung), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    LogicSpiegel.RemoveEignungskriterium(_ps, _vergabeWork, nummer);
            }
            else
            {
                if (AvaMessageBox.Show(string.Format(Resources.FormKriterienManager_ConfirmDeletionOfZuschlagskriterium, bezeichnung), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    LogicSpiegel.RemoveZuschlagskriterium(_ps, _vergabeWork, nummer);
            }

            // The grid is rebuilt even when the user answered No.
            RefreshDataGridView();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            Form frm;
            var dataGrid = dataGridViewEignung;
            if (_mode == Vergabebestimmungen.KriteriumType.Zuschlag)
                dataGrid = dataGridViewZuschlag;

            var eignungsNumber = GetSelectedDataGridValue(dataGrid, "Nr");
            // With no selected row there is nothing to edit.
            if (string.IsNullOrEmpty(eignungsNumber))
                return;

            if (_mode == Vergabebestimmungen.KriteriumType.Eignung)
            {
                // Criteria are looked up by their number string from the Nr column and passed to
                // the dialog for editing.
                var eignung = (Eignungskriterium)_vergabeWork.Eignungskriterien[eignungsNumber];
                frm = new FormKriterienNewEignung(Dc, _vergabeWork, eignung);
            }
            else if (_mode == Vergabebestimmungen.KriteriumType.Zuschlag)
            {
                var zuschlag = (ZuschlagsKriterium)_vergabeWork.Zuschlagskriterien[eignungsNumber];
                frm = new FormKriterienNewZuschlag(Dc, _ps, _vergabeWork, zuschlag);
            }
            else
                return;

            frm.ShowDialog();
            RefreshDataGridView();
        }

        private void buttonLangtext_Click(object sender, EventArgs e)
        {
            // Any mode other than Eignung uses the award criteria grid; on the award rules tab the
            // button is hidden.
            var currentDataGridView = (_mode == Vergabebestimmungen.KriteriumType.Eignung) ? dataGridViewEignung : dataGridViewZuschlag;

            var currKriterium = LogicForm.GetCurrentSelectedKriteriumFromForm(_vergabeWork, currentDataGridView, "Nr", _mode);

            if (currKriterium != null)
                LogicForm.CallFormKriterienLangtext(Dc, ref _formLt, currKriterium);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Setting OK before Close lets FormClosing run the weight check and save.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonAdjust_Click(object sender, EventArgs e)
        {
            // Rescales the weights in the working objects; only the award criteria grid shows
            // weights, so only it is rebuilt.
            LogicSpiegel.AdjustWeight(_ps, _vergabeWork);
            SetDataGridZuschlag();
            UpdateSpiegel?.Invoke(this, null);
        }

        #region Datatable Eignungskriterien

        /// <summary>
        /// Called once from the constructor; both grids need their columns before Load adds rows.
        /// </summary>
        private void InitDataTable()
        {
            InitDataTableEignungskriterien();
            InitDataTableZuschlagskriterien();
        }

        private void InitDataTableEignungskriterien()
        {
            dataGridViewEignung.InitDataTable((ParamsUi)Dc.ConfigPrg.UiP);

            // The column names given here are the keys used later in SetColumn, row filling,
            // CellJumpInfo and every cell lookup.
            dataGridViewEignung.InitDataColumns("Nr"
                , "Eignungskriterium");

            dataGridViewEignung.SetColumn("Nr", Resources.FormKriterienManager_EignungColNr, AvaDataType.AvaText, 30, false, true, true, false);
            dataGridViewEignung.SetColumn("Eignungskriterium", Resources.FormKriterienManager_EignungColName, AvaDataType.AvaText, 100, true, true, true, false);
            
            // Single selection is keyed on the Nr column, which is also how the selected criterion
            // is found in the collections.
            dataGridViewEignung.SetSingleSelect("Nr", true);

            // Edit jump rules given to the grid, keyed by the edited column name; only the name
            // column is listed here.
            dataGridViewEignung.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
            {
                {"Eignungskriterium", new EditCellJumpInfo("Eignungskriterium", "Eignungskriterium", true, "Nr")}
            };
        }

        private void SetDataGridEignung()
        {
            // Rows are cleared and rebuilt from the working collection, so the grid always mirrors
            // it; items not of type Eignungskriterium are skipped.
            dataGridViewEignung.DataTable.Clear();
            foreach (var item in _vergabeWork.Eignungskriterien)
            {
                var kriterium = item as Eignungskriterium;

                if (kriterium != null)
                {
                    var dataRow = dataGridViewEignung.DataTable.NewRow();
                    dataRow["Nr"] = kriterium.Nummer;
                    dataRow["Eignungskriterium"] = kriterium.Bezeichnung;
                    dataGridViewEignung.DataTable.Rows.Add(dataRow);
                }
            }
        }
        
        /// <summary>
        /// The row is found through the current cell, the name through the edited row; a blank name
        /// is refused by putting the stored name back into the cell.
        /// </summary>
        private void dataGridViewEignungskriterien_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string nummer = GetSelectedDataGridValue(dataGridViewEignung, "Nr");
            var bezeichnung = dataGridViewEignung.GetSafeCellStringValue("Eignungskriterium", e.RowIndex);

            if (!string.IsNullOrWhiteSpace(bezeichnung))
                _vergabeWork.Eignungskriterien[nummer].Bezeichnung = bezeichnung;
            else
                dataGridViewEignung.CurrentCell.Value = _vergabeWork.Eignungskriterien[nummer].Bezeichnung;
        }
        #endregion

        #region Datatable Zuschlagskriterien

        private void InitDataTableZuschlagskriterien()
        {
            dataGridViewZuschlag.InitDataTable((ParamsUi)Dc.ConfigPrg.UiP);

            // The three numeric columns are declared as decimal, matching what GetDecimalValue
            // reads back in CellEndEdit.
            dataGridViewZuschlag.InitDataColumns("Nr"
                , "Zuschlagskriterium"
                , "Gewichtung".AsDecimal()
                , "Minimum".AsDecimal()
                , "Maximum".AsDecimal());

            dataGridViewZuschlag.SetColumn("Nr", Resources.FormKriterienManager_ZuschlagColNr, AvaDataType.AvaText, 30, false, true, true, false);
            dataGridViewZuschlag.SetColumn("Zuschlagskriterium", Resources.FormKriterienManager_ZuschlagColName, AvaDataType.AvaText, 140, true, true, true, false);

            // Shared width in characters for the three numeric columns.
            int zeichenGesamt = 6;
            dataGridViewZuschlag.SetColumnNumber("Gewichtung", Resources.FormKriterienManager_ZuschlagColGewichtung, AvaDataType.AvaPercent, zeichenGesamt, false, true);
            dataGridViewZuschlag.SetColumnNumber("Minimum", Resources.FormKriterienManager_ZuschlagColMinimum, AvaDataType.AvaValue, zeichenGesamt, false, true);
            dataGridViewZuschlag.SetColumnNumber("Maximum", Resources.FormKriterienManager_ZuschlagColMaximum, AvaDataType.AvaValue, zeichenGesamt, false, true);
            
            dataGridViewZuschlag.SetSingleSelect("Nr", true);

            // Edit jump rules for the award grid: the name column and the weight column refer to
            // each other.
            dataGridViewZuschlag.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
            {
                {"Zuschlagskriterium", new EditCellJumpInfo("Zuschlagskriterium", "Gewichtung", false, "Nr")},
                {"Gewichtung", new EditCellJumpInfo("Gewichtung", "Zuschlagskriterium", true, "Nr")}
            };
        }

        /// <summary>
        /// Rebuilt from the working collection like the suitability grid; also used to undo a
        /// rejected cell edit.
        /// </summary>
        private void SetDataGridZuschlag()
        {
            dataGridViewZuschlag.DataTable.Clear();
            foreach (var item in _vergabeWork.Zuschlagskriterien)
            {
                var kriterium = item as ZuschlagsKriterium;

                if (kriterium != null)
                {
                    var dataRow = dataGridViewZuschlag.DataTable.NewRow();
                    dataRow["Nr"] = kriterium.Nummer;
                    dataRow["Zuschlagskriterium"] = kriterium.Bezeichnung;
                    dataRow["Gewichtung"] = kriterium.Weighting;
                    dataRow["Minimum"] = kriterium.MinPoints;
                    dataRow["Maximum"] = kriterium.MaxPoints;
                    dataGridViewZuschlag.DataTable.Rows.Add(dataRow);
                }
            }
        }
        
        private void dataGridViewZuschlagskriterien_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var nummer = GetSelectedDataGridValue(dataGridViewZuschlag, "Nr");

            var kriterium = (ZuschlagsKriterium) _vergabeWork.Zuschlagskriterien[nummer];
            // Snapshot of the criterion before the edit, used to undo all four fields if
            // validation fails.
            var kriteriumOld = new ZuschlagsKriterium(kriterium);
            ErrorDataCollection errorList;

            // Only the field of the edited column changes; a blank name is refused the same way as
            // in the suitability grid.
            if (e.ColumnIndex == dataGridViewZuschlag.GetColumn("Zuschlagskriterium").Index)
            {
                var bezeichnung = dataGridViewZuschlag.GetSafeCellStringValue("Zuschlagskriterium", e.RowIndex);
                if (!string.IsNullOrWhiteSpace(bezeichnung))
                    kriterium.Bezeichnung = bezeichnung;
                else
                    dataGridViewZuschlag.CurrentCell.Value = kriterium.Bezeichnung;
            }
            else if (e.ColumnIndex == dataGridViewZuschlag.GetColumn("Gewichtung").Index)
            {
                kriterium.Weighting = GetWeightFromCell(e.RowIndex);
            }
            else  if(e.ColumnIndex == dataGridViewZuschlag.GetColumn("Minimum").Index)
            {
                kriterium.MinPoints = dataGridViewZuschlag.GetDecimalValue(dataGridViewZuschlag.GetColumn("Minimum").Index, e.RowIndex);
            }
            else if (e.ColumnIndex == dataGridViewZuschlag.GetColumn("Maximum").Index)
            {
                kriterium.MaxPoints = dataGridViewZuschlag.GetDecimalValue(dataGridViewZuschlag.GetColumn("Maximum").Index, e.RowIndex);
            }

            // The edited criterion is checked against the whole collection, so a value can be
            // rejected because of the other criteria.
            errorList = Validator.CheckZuschlagskriterium(_vergabeWork.Zuschlagskriterien, kriterium, Globals.NfpMengen);
            // On any error all four fields are restored from the snapshot, the messages are shown
            // one per line, and the grid is rebuilt so the cell shows the old value again.
            if (errorList.Count != 0)
            {
                kriterium.Bezeichnung = kriteriumOld.Bezeichnung;
                kriterium.Weighting = kriteriumOld.Weighting;
                kriterium.MinPoints = kriteriumOld.MinPoints;
                kriterium.MaxPoints = kriteriumOld.MaxPoints;
                FormUtils.ShowMessageBoxWarning(string.Join(Environment.NewLine, errorList.Select(error => error.Message)));

                SetDataGridZuschlag();
            }
            else
            {
                // The bidders' entries are re-pointed to the edited criterion, as the criterion
                // dialog does, so their points use its new weight and range.
                foreach (var bs in _ps.BieterDictionary.Values)
                {
                    // Only bidders that hold an entry for this criterion's index are updated.
                    if (bs.Zuschlagskriterien.Contains(kriterium.Index))
                        bs.Zuschlagskriterien[kriterium.Index].Kriterium = kriterium;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the named column's text in the row of the grid's current cell, or null when no
        /// cell is current.
        /// </summary>
        private static string GetSelectedDataGridValue(AvaDataGridView dataGrid, string columnName)
        {
            if (dataGrid.CurrentCell != null)
                return dataGrid.GetSafeCellStringValue(columnName, dataGrid.CurrentCell.RowIndex);
            return null;
        }


        /// <summary>
        /// Reads the weight column of the given row in the award grid as a decimal.
        /// </summary>
        private decimal GetWeightFromCell(int rowIndex)
        {
            return dataGridViewZuschlag.GetDecimalValue(dataGridViewZuschlag.GetColumn("Gewichtung").Index, rowIndex);
        }

        /// <summary>
        /// Shared by both grids; the sender tells which grid's selection moved.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            UpdateLangtext((AvaDataGridView) sender);
        }

        /// <summary>
        /// The long text window is only updated when a criterion is selected; LogicForm resolves it
        /// from the Nr column and the current _mode.
        /// </summary>
        private void UpdateLangtext(AvaDataGridView currentDgv)
        {
            // Update Discribtion
            var currKriterium = LogicForm.GetCurrentSelectedKriteriumFromForm(_vergabeWork, currentDgv, "Nr", _mode);
            if (currKriterium != null)
                LogicForm.CallFormKriterienLangtext(Dc, ref _formLt, currKriterium, true);
        }

        /// <summary>
        /// Cells in the row whose name equals the price evaluation resource text become read only
        /// as they are entered, so that row cannot be edited in the grid.
        /// </summary>
        private void dataGridViewZuschlag_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            var indexZuschlag = dataGridViewZuschlag.GetColumn("Zuschlagskriterium").Index;
            if (dataGridViewZuschlag[indexZuschlag, e.RowIndex].Value.ToString() == Resources.ZKriterium_Preisbewertung)
                dataGridViewZuschlag[e.ColumnIndex, e.RowIndex].ReadOnly = true;
        }

        /// <summary>
        /// The designer starts every date and time picker disabled; each checkbox enables its
        /// pickers while checked.
        /// </summary>
        private void checkBoxBekanntmachung_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerBekanntmachungDate.Enabled = dateTimePickerBekanntmachungTime.Enabled = checkBoxBekanntmachung.Checked;
        }

        private void checkBoxAngebotsfrist_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerAngebotsfristDate.Enabled = dateTimePickerAngebotsfristTime.Enabled = checkBoxAngebotsfrist.Checked;
        }

        private void checkBoxEroeffnungstermin_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerEroeffnungsterminDate.Enabled = dateTimePickerEroeffnungsterminTime.Enabled = checkBoxEroeffnungstermin.Checked;
        }

        private void checkBoxEndeZuschlagsfrist_CheckedChanged(object sender, EventArgs e)
        {
            // The award deadline has a date picker only, no time picker.
            dateTimePickerEndeZuschlagsfrist.Enabled = checkBoxZuschlagsfrist.Checked;
        }

        /// <summary>
        /// Fills the award rules tab from the working objects. Checking a box here fires its
        /// CheckedChanged handler, which enables the matching pickers.
        /// </summary>
        private void SetVergabeInfos()
        {
            // Vergabeart
            comboBoxVergabeArt.InitializeComboBox(_vergabeWork.Art, true);

            // A deadline is shown only if valid; otherwise its box stays unchecked and the pickers
            // keep their designer defaults.
            if (_vergabeWork.Bekanntmachtung.IsValid())
            {
                checkBoxBekanntmachung.Checked = true;
                // Date and time pickers get the same value; one shows the date part, the other is
                // set to time format.
                dateTimePickerBekanntmachungDate.Value = _vergabeWork.Bekanntmachtung.ToDateTime();
                dateTimePickerBekanntmachungTime.Value = _vergabeWork.Bekanntmachtung.ToDateTime();
            }

            if (_angebotsfristWork.IsValid())
            {
                checkBoxAngebotsfrist.Checked = true;
                dateTimePickerAngebotsfristDate.Value = _angebotsfristWork.ToDateTime();
                dateTimePickerAngebotsfristTime.Value = _angebotsfristWork.ToDateTime();
            }

            if (_vergabeWork.Eroeffnungstermin.IsValid())
            {
                checkBoxEroeffnungstermin.Checked = true;
                dateTimePickerEroeffnungsterminDate.Value = _vergabeWork.Eroeffnungstermin.ToDateTime();
                dateTimePickerEroeffnungsterminTime.Value = _vergabeWork.Eroeffnungstermin.ToDateTime();
            }

            if (_vergabeWork.Zuschlagsfrist.IsValid())
            {
                checkBoxZuschlagsfrist.Checked = true;
                dateTimePickerEndeZuschlagsfrist.Value = _vergabeWork.Zuschlagsfrist.ToDateTime();
            }
        }

        /// <summary>
        /// Copies the award rules tab back into the working objects; an unchecked box always stores
        /// new AvaDateTime(false).
        /// </summary>
        private void SaveVergabeInfos()
        {
            _vergabeWork.Art = comboBoxVergabeArt.Value;

            // The date picker's date is combined with the time picker's time of day; for a date
            // picked at midnight and a time of 10:30 the result is that day at 10:30.
            if (checkBoxBekanntmachung.Checked)
                _vergabeWork.Bekanntmachtung = new AvaDateTime(dateTimePickerBekanntmachungDate.Value.Date + dateTimePickerBekanntmachungTime.Value.TimeOfDay, true);
            else
                _vergabeWork.Bekanntmachtung = new AvaDateTime(false);

            // The offer deadline is replaced with a new object rather than changed in place.
            if (checkBoxAngebotsfrist.Checked)
                _angebotsfristWork = new AvaDateTime(dateTimePickerAngebotsfristDate.Value.Date + dateTimePickerAngebotsfristTime.Value.TimeOfDay, true);
            else
                _angebotsfristWork = new AvaDateTime(false);

            if (checkBoxEroeffnungstermin.Checked)
                _vergabeWork.Eroeffnungstermin = new AvaDateTime(dateTimePickerEroeffnungsterminDate.Value.Date + dateTimePickerEroeffnungsterminTime.Value.TimeOfDay, true);
            else
                _vergabeWork.Eroeffnungstermin = new AvaDateTime(false);

            // Only the date part of the award deadline is kept.
            if (checkBoxZuschlagsfrist.Checked)
                _vergabeWork.Zuschlagsfrist = new AvaDateTime(dateTimePickerEndeZuschlagsfrist.Value.Date, false);
            else
                _vergabeWork.Zuschlagsfrist = new AvaDateTime(false);
        }

        /// <summary>
        /// The project's objects are replaced first, because SetLvVariables reads the text
        /// variables from Dc.Project's Kenndaten and Vergabe.
        /// </summary>
        private void CommitVergabeInfos()
        {
            Dc.Project.Kenndaten.AngebotsfristDate = _angebotsfristWork;
            Dc.Project.Vergabe = _vergabeWork;

            LanbeVio.Logics.Parser.TextVariables.SetLvVariables(Globals.Tv, Dc.Project.Kenndaten, Dc.Project.Vergabe, Dc.Config);
        }
    }
}
