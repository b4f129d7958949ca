/*
 * Shows a price history for one position in a grid and lets the user add, edit, copy, delete and
 * toggle entries, or fix a manual price instead. All edits go to a working copy of the caller's
 * collection. On closing with changes, the copy's items are written back into the caller's
 * collection, and DataChanged is raised. The manual entry is not a grid row; the group box below
 * the grid edits it. SaveManualInput keeps that entry in step with the boxes, and SetBottomBar
 * recomputes the summary figures after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;

#nullable enable

namespace AVALibrary.PreistabelleUi
{
    public partial class FormPreisHistory : AvaForm
    {
        /// <summary>
        /// Raised from FormClosing only after the working copy has been written back into the
        /// caller's collection.
        /// </summary>
        public EventHandler? DataChanged;

        /// <summary>
        /// Decides which price-share columns the grid shows.
        /// </summary>
        private readonly PreistabelleEst _prtEst;
        /// <summary>
        /// Working copy that every handler edits; _phOrg stays as it was until the form closes with
        /// changes kept.
        /// </summary>
        private readonly PreisHistoryCollection _ph;
        /// <summary>
        /// The caller's collection. It is refilled in place on commit, so holders of this reference
        /// see the result.
        /// </summary>
        private readonly PreisHistoryCollection _phOrg;
        private readonly string _position;
        private readonly bool _readOnly;

        /// <summary>
        /// Starts as the caller's mode, but the Einheitspreis radio button can change it while the
        /// form is open.
        /// </summary>
        private PreisanteileMode _paMode;
        /// <summary>
        /// True only while FormPreisHistory_Load runs. It stops SaveManualInput and the mode
        /// handler from reacting to values the form sets itself.
        /// </summary>
        private bool _formIsLoading;

        public FormPreisHistory(DataControl dc, PreistabelleEst prtEst, PreisHistoryCollection ph, PreisanteileMode paMode, string position) : this(dc, prtEst, ph, paMode, position, false)
        {
        }

        public FormPreisHistory(DataControl dc, PreistabelleEst prtEst, PreisHistoryCollection ph, PreisanteileMode paMode, string position, bool readOnly) : base(dc, "WsFormPreisHistory", null, false)
        {
            _readOnly = readOnly;

            _prtEst = prtEst;
            _phOrg = ph;
            // Copying first lets Cancel or "No" discard edits simply by leaving _phOrg alone.
            _ph = (PreisHistoryCollection)ph.ItemCopy();
            _paMode = paMode;
            _position = position;
            InitializeComponent();

            // Read-only mode disables every editing path here, and the FormClosing and save
            // handlers also return early.
            dataGridView.ReadOnly = _readOnly;
            buttonNew.Enabled = buttonEdit.Enabled = buttonCopy.Enabled = buttonDelete.Enabled = !_readOnly;
            groupBox1.Enabled = tableLayoutPanelPriceMode.Enabled = !_readOnly;
        }

        private void FormPreisHistory_Load(object sender, EventArgs e)
        {
            _formIsLoading = true;
            textBoxPa1.UserInputChanged += AvaTextBoxOnUserInputChanged;
            textBoxPa2.UserInputChanged += AvaTextBoxOnUserInputChanged;
            // Called before SetPaMode because SetPaMode re-initialises the control from its own
            // current Value.
            preisIndexControl.InitPreisIndexEingabe(null, Dc.Config.PreisIndexes, _paMode);
            SetPaMode();
            // Setting checkBoxFixPreis inside SetForm already runs checkBoxFixPreis_CheckedChanged
            // during load, which greys or enables the grid and manual fields. Its SaveManualInput
            // call returns early because the loading flag is still set.
            SetForm();
            // Checks exactly one of the two buttons. Their CheckedChanged handler returns at once
            // because loading is still true.
            radioButtonPreisanteile.Checked = !(radioButtonEinheitspreis.Checked = _paMode == PreisanteileMode.KeinePreisanteile);
            SetBottomBar();
            _formIsLoading = false;
        }

        private void SetForm()
        {
            Text = string.Format(Resources.FormPreisHistory_Title, _position);
            InitDataGrid();
            SetDataGrid();
            var manualEntry = _ph.FirstOrDefault(h => h.DataType == PreisHistory.Type.ManualInput);
            if (manualEntry != null)
            {
                // An empty or inactive manual entry leaves the price unfixed, even though the
                // entry exists.
                checkBoxFixPreis.Checked = !manualEntry.IsEmpty() && manualEntry.Active;
                textBoxPa1.DecimalValue = manualEntry.Preis.GetPreisanteil(1, 2);
                textBoxPa2.DecimalValue = manualEntry.Preis.GetPreisanteil(2, 2);
                // In EP mode the visible box holds the whole unit price and the hidden second
                // share is 0, as after switching to EP.
                if (_paMode == PreisanteileMode.KeinePreisanteile)
                {
                    // Example: shares 10.00 and 5.00 become 15.00 in the visible box and 0 in the
                    // hidden one.
                    textBoxPa1.DecimalValue += textBoxPa2.DecimalValue;
                    textBoxPa2.DecimalValue = 0;
                }
                preisIndexControl.Value = manualEntry.PreisIndex;
            }
        }

        private void SetPaMode()
        {
            if (_paMode == PreisanteileMode.KeinePreisanteile)
            {
                labelManualPreisPp1.Text = Resources.Price_Einheitspreis;
            }
            else
            {
                // In share mode both boxes are labelled as the first and second share; in EP mode
                // only the first box is used.
                labelManualPreisPp1.Text = $@"1. {Resources.Price_Preisanteil}";
                labelManualPreisPp2.Text = $@"2. {Resources.Price_Preisanteil}";
            }

            labelManualPreisPp2.Visible = textBoxPa2.Visible = _paMode != PreisanteileMode.KeinePreisanteile;
            // Re-initialises the index control for the new mode and keeps the index values already
            // entered.
            preisIndexControl.InitPreisIndexEingabe(null, preisIndexControl.Value, _paMode);
        }

        private void InitDataGrid()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            // The Pa/Pi names come from GetColPa and GetColPi, so Pa1..Pa3 and Pi1..Pi3 must match
            // the names that SetRow writes.
            dataGridView.InitDataColumns("Index", "Aktiv".AsBool(), "Datum", "Projekt", "Lv", "Bieter", GetColPa(0).AsDecimal(), GetColPi(0).AsDecimal(), GetColPa(1).AsDecimal(), GetColPi(1).AsDecimal(), GetColPa(2).AsDecimal(), GetColPi(2).AsDecimal(), "Minpreis-Faktor".AsDecimal(), "Einheitspreis".AsDecimal());
            dataGridView.SetHiddenColumn("Index");
            dataGridView.SetCheckboxColumn("Aktiv", false, 1, _readOnly, null, "", 40, true, false);
            dataGridView.SetColumn("Datum", Resources.FormPreisHistory_ColDatum, AvaDataType.String, 75, false, true, true, false);
            dataGridView.SetColumn("Projekt", Resources.FormPreisHistory_ColProjekt, AvaDataType.String, 80, true, true, true, false);
            dataGridView.SetColumn("Lv", Resources.FormPreisHistory_ColLv, AvaDataType.String, 80, true, true, true, false);
            dataGridView.SetColumn("Bieter", Resources.FormPreisHistory_ColBieter, AvaDataType.String, 80, true, true, true, false);
            // Three share and index column pairs are always created. ShowPreisanteil only decides
            // whether each pair is visible.
            for (var i = 0; i < 3; i++)
            {
                dataGridView.SetColumnNumber(GetColPa(i), $@"{i+1}.{Resources.FormPreisHistory_ColSuffixPreisanteil}", AvaDataType.Double, 11, true, DataGridViewContentAlignment.MiddleRight);
                dataGridView.SetColumnContentAlignment(GetColPa(i), DataGridViewContentAlignment.MiddleRight);
                dataGridView.SetColumnVisibility(GetColPa(i), _prtEst.ShowPreisanteil(true, i + 1));
                dataGridView.SetColumnNumber(GetColPi(i), $@"{i+1}.{Resources.FormPreisHistory_ColSuffixPreisindex}", AvaDataType.Integer, 8, true, DataGridViewContentAlignment.MiddleRight);
                dataGridView.SetColumnContentAlignment(GetColPi(i), DataGridViewContentAlignment.MiddleRight);
                dataGridView.SetColumnVisibility(GetColPi(i), _prtEst.ShowPreisanteil(true, i + 1));
            }
            dataGridView.SetColumnNumber("Einheitspreis", Resources.FormPreisHistory_ColEinheitspreis, AvaDataType.Double, 11, true, DataGridViewContentAlignment.MiddleRight);
            dataGridView.SetColumnContentAlignment("Einheitspreis", DataGridViewContentAlignment.MiddleRight);
            dataGridView.SetColumnNumber("Minpreis-Faktor", Resources.FormPreisHistory_ColMinpreisFaktor, AvaDataType.Float, 6, true, DataGridViewContentAlignment.MiddleRight);
            dataGridView.SetSingleSelect("Index", true);
            // Clicking an Aktiv checkbox reaches the working copy only through this handler.
            dataGridView.ActiveRowChanged += DataGridViewOnActiveRowChanged;
        }

        private void SetBottomBar()
        {
            // Recomputed from the working copy, so it reflects the current Active flags and the
            // manual entry.
            textBoxMinpreis.DecimalValue = _ph.GetMinPreis();
            textBoxMittelpreis.DecimalValue = _ph.GetMittelpreis().Gesamtpreis;
            textBoxStreuung.DecimalValue = _ph.GetPreisstreuung();
        }

        private void DataGridViewOnActiveRowChanged(object? sender, AvaDataGridView.ActiveRowChangedEventArgs e)
        {
            if (_readOnly)
            {
                return;
            }

            // Rows are keyed by the entry's Index string. A null checkbox state counts as
            // inactive.
            foreach (var (strIndex, active) in e.ChangedRows)
            {
                _ph[strIndex].Active = active ?? false;
            }

            SetBottomBar();
        }

        private void SetDataGrid()
        {
            // The grid is rebuilt from scratch on every change. Saving and restoring the user
            // state around the rebuild carries the grid's view state across it.
            var userState = dataGridView.StoreUserState();
            dataGridView.DataTable.Rows.Clear();
            dataGridView.DataTable.BeginLoadData();
            foreach (var item in _ph)
            {
                // The manual entry never appears as a row; only the group box controls edit it.
                if (item.DataType == PreisHistory.Type.ManualInput)
                {
                    continue;
                }

                var dr = dataGridView.DataTable.NewRow();
                SetRow(dr, item);
                dataGridView.DataTable.Rows.Add(dr);
            }

            dataGridView.DataTable.EndLoadData();
            dataGridView.RestoreUserState(userState);
            SetBottomBar();
        }

        private void SetRow(DataRow dr, PreisHistory ph)
        {
            dr.BeginEdit();
            dr["Index"] = ph.Index;
            dataGridView.SetRowActive(dr, ph.Index, 0, ph.Active);
            dr["Datum"] = ph.PreisDate.ToShortDateString();
            dr["Projekt"] = ph.ProjektName;
            dr["Lv"] = ph.LvName;
            dr["Bieter"] = ph.BieterName;
            for (var i = 0; i < 3; i++)
            {
                // Entries stored as a unit price show 0 in every share column, and their price
                // appears only under Einheitspreis.
                dr[GetColPa(i)] = ph.Preis.Mode == PreisanteileMode.KeinePreisanteile ? 0 : ph.Preis.GetPreisanteil(i + 1, 2);
                dr[GetColPi(i)] = ph.PreisIndex[i];
            }
            dr["Einheitspreis"] = ph.Preis.GetGesamtpreis(1);
            dr["Minpreis-Faktor"] = ph.MinPreisFactor;
            dr.EndEdit();
        }

        private void FormPreisHistory_FormClosing(object? sender, FormClosingEventArgs e)
        {
            if (_readOnly)
            {
                return;
            }

            // Captures the last values typed into the manual boxes before comparing, so those
            // edits count as changes.
            SaveManualInput();
            if (_phOrg.IsEqual(_ph))
            {
                return;
            }
            // The Cancel button, the Escape key and the window close box all arrive here with
            // DialogResult Cancel. The Okay button sets OK first and skips this prompt.
            if (DialogResult == DialogResult.Cancel)
            {
                var mbr = AvaMessageBox.Show(Resources.Default_QSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
                if (mbr == DialogResult.Cancel)
                {
                    // Cancel in the prompt keeps the form open with its edits intact.
                    e.Cancel = true;
                    return;
                }
                if (mbr == DialogResult.No)
                {
                    // No leaves _phOrg untouched, so every edit made in this session is dropped.
                    return;
                }
            }

            // Refilled in place instead of replaced, because the caller owns this collection
            // object. The working copy's items themselves are added.
            _phOrg.Clear();
            foreach (var item in _ph)
            {
                _phOrg.Add(item);
            }
            DataChanged?.Invoke(this, EventArgs.Empty);
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            FormPreisHistoryEntry frm = new FormPreisHistoryEntry(Dc, null, _ph, FormPreisHistoryEntry.Mode.New, _paMode);
            if (DialogResult.OK == frm.ShowDialog())
            {
                // While a price is fixed, a new entry starts inactive, so the manual entry stays
                // the only active one.
                if (checkBoxFixPreis.Checked)
                {
                    frm.CurrentItem.Active = false;
                }
                _ph.AddSafe(frm.CurrentItem);
                SetDataGrid();
                // Selecting by Index works only after SetDataGrid has rebuilt the rows, so this
                // line must come after it.
                dataGridView.SelectedIndex = frm.CurrentItem.Index;
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // The entry form receives the selected item from the working copy and the collection
            // as well.
            FormPreisHistoryEntry frm = new FormPreisHistoryEntry(Dc, _ph[dataGridView.SelectedIndex], _ph, FormPreisHistoryEntry.Mode.Edit, _paMode);
            if (DialogResult.OK == frm.ShowDialog())
            {
                // The edit can change the item, so indexes are refreshed before the rows are
                // rebuilt.
                _ph.UpdateIndex();
                SetDataGrid();
            }
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            FormPreisHistoryEntry frm = new FormPreisHistoryEntry(Dc, _ph[dataGridView.SelectedIndex], _ph, FormPreisHistoryEntry.Mode.Copy, _paMode);
            if (DialogResult.OK == frm.ShowDialog())
            {
                _ph.AddSafe(frm.CurrentItem);
                SetDataGrid();
                dataGridView.SelectedIndex = frm.CurrentItem.Index;
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Removes by the selected row's Index string without asking first; only Cancel on
            // closing can undo it.
            _ph.Remove(dataGridView.SelectedIndex);
            SetDataGrid();
        }

        /// <summary>
        /// Converts a zero-based loop index to a one-based name, e.g. GetColPi(0) gives "Pi1" and
        /// GetColPa(2) gives "Pa3".
        /// </summary>
        private static string GetColPaBase(string baseName, int i)
        {
            return $"{baseName}{i + 1}";
        }
        private static string GetColPi(int i)
        {
            return GetColPaBase("Pi", i);
        }
        private static string GetColPa(int i)
        {
            return GetColPaBase("Pa", i);
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            // Set before Close so FormClosing commits any changes without asking.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Active flags of the history entries, keyed by Index, saved when the price is fixed and
        /// restored when it is unfixed.
        /// </summary>
        private readonly Dictionary<string, bool> _activeSave = [];
        private void checkBoxFixPreis_CheckedChanged(object sender, EventArgs e)
        {
            if (_readOnly)
            {
                return;
            }

            // Disable/Enable all rows in the DataGridView if Preistabelle is fixed
            if (checkBoxFixPreis.Checked)
            {
                // Only the latest fix is remembered. Entries added while fixed have no saved flag
                // and keep their current state when unfixed.
                _activeSave.Clear();
                foreach (var preisHistory in _ph)
                {
                    if (preisHistory.DataType == PreisHistory.Type.ManualInput)
                    {
                        preisHistory.Active = true;
                        continue;
                    }
                    _activeSave.Add(preisHistory.Index, preisHistory.Active);
                    preisHistory.Active = false;
                }
                dataGridView.BackColor = SystemColors.Control;
                dataGridView.ForeColor = SystemColors.GrayText;
                dataGridView.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
                dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = SystemColors.GrayText;
                dataGridView.EnableHeadersVisualStyles = false;
            }
            else
            {
                foreach (var preisHistory in _ph)
                {
                    if (preisHistory.DataType == PreisHistory.Type.ManualInput)
                    {
                        preisHistory.Active = false;
                        continue;
                    }
                    if (_activeSave.TryGetValue(preisHistory.Index, out bool active))
                    {
                        preisHistory.Active = active;
                    }
                }
                dataGridView.BackColor = SystemColors.Window;
                dataGridView.ForeColor = SystemColors.ControlText;
                dataGridView.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Window;
                dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = SystemColors.ControlText;
                dataGridView.EnableHeadersVisualStyles = true;
            }

            // Disable/Enable all manual input fields if Preistabelle is fixed
            textBoxPa1.Enabled = textBoxPa2.Enabled = preisIndexControl.Enabled = checkBoxFixPreis.Checked;
            
            // While fixed, the grid is disabled and only the manual fields are editable. Unfixing
            // reverses both.
            dataGridView.Enabled = !checkBoxFixPreis.Checked;
            // Rebuilding shows the changed Active flags. SaveManualInput then writes the checkbox
            // state into the manual entry, creating the entry if it is missing.
            SetDataGrid();
            SaveManualInput();
            SetBottomBar();
        }

        private void AvaTextBoxOnUserInputChanged(object? sender, EventArgs e)
        {
            // Each edit is written to the manual entry straight away, so the summary boxes follow
            // the typing.
            SaveManualInput();
            SetBottomBar();
        }

        private void SaveManualInput()
        {
            if (_formIsLoading || _readOnly)
            {
                return;
            }

            var manualInput = _ph.FirstOrDefault(x => x.DataType == PreisHistory.Type.ManualInput);
            if (manualInput == null)
            {
                // No manual entry is created while the price is not fixed. Once one exists, it is
                // updated whether fixed or not.
                if (!checkBoxFixPreis.Checked)
                {
                    return;
                }
                manualInput = _ph.CreateManualInputItem(preisIndexControl.Value);
            }

            manualInput.Active = checkBoxFixPreis.Checked;
            if (_paMode == PreisanteileMode.KeinePreisanteile)
            {
                // In EP mode the whole price is in the first box. The share calls below still run,
                // and the second share is 0 there because the hidden box was zeroed.
                manualInput.Preis.SetEinheitspreis(textBoxPa1.DecimalValue, null);
            }

            manualInput.Preis.SetPreisanteil(1, textBoxPa1.DecimalValue);
            manualInput.Preis.SetPreisanteil(2, textBoxPa2.DecimalValue);

            // The index is read from the control on every save, so changes in the control are
            // stored on the next save.
            manualInput.PreisIndex = preisIndexControl.Value;
        }

        private void radioButtonEinheitspreis_CheckedChanged(object sender, EventArgs e)
        {
            if (_formIsLoading)
            {
                return;
            }

            // Only this button has a handler; it fires both when checked and when cleared. Leaving
            // EP mode always selects two shares, whatever mode the form started in.
            _paMode = radioButtonEinheitspreis.Checked ? PreisanteileMode.KeinePreisanteile : PreisanteileMode.ZweiPreisanteile;
            if (radioButtonEinheitspreis.Checked)
            {
                // Example: 12.50 and 7.50 become 20.00 and 0. Switching back keeps 20.00 as the
                // first share; the old split is not restored.
                textBoxPa1.DecimalValue += textBoxPa2.DecimalValue;
                textBoxPa2.DecimalValue = 0;
            }

            // Must run before SaveManualInput so the saved entry uses the labels, visible boxes
            // and index mode that belong to the new mode.
            SetPaMode();

            SaveManualInput();
            SetBottomBar();
        }
    }
}
