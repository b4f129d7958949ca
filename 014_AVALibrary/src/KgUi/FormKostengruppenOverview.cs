/*
 * Runs a dialog in which the user picks a cost group definition file and a group in it, and can
 * add, rename or delete groups. The working state lives in the static KostengruppenManager; the
 * form mirrors the selected file in _selectedKgFile and snapshots the manager's file and group at
 * construction so that any close other than OK can roll them back. Load applies the caller's group
 * and builds the grid and file combo; a combo change saves pending edits, loads the new file and
 * marks position assignments for reset when it differs from the initial file. Each edit calls
 * BeginEdit first; OK saves, then either clears every position's group or commits renames, and
 * raises the events. _suppressEvents keeps the grid and combo handlers from reacting while the
 * form changes those controls itself.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;
using AvaButton = LanbeVio.UiControls.AvaButton;

namespace AVALibrary.KgUi
{
    public class FormKostengruppenOverview : AvaForm
    {
        /// <summary>
        /// True while the form repopulates the grid or sets the combo itself, so the selection and
        /// combo handlers don't treat those changes as user choices.
        /// </summary>
        private bool _suppressEvents;
        /// <summary>
        /// Group number passed by the caller, applied to the manager in Load.
        /// </summary>
        private readonly string? _initialKostengruppe;
        private readonly PositionCollection _positions;
        private KostengruppenFile? _selectedKgFile;
        /// <summary>
        /// Manager file and group taken at construction; FormClosing restores both unless the
        /// dialog ends with OK, and _initialKgFile also decides whether a file switch requires
        /// clearing assignments.
        /// </summary>
        private readonly KostengruppenFile? _initialKgFile;
        private readonly string? _initialSelectedKg;
        /// <summary>
        /// Set when a file other than the initial one is selected: usage counts then show 0, delete
        /// skips the usage check, and OK clears groups from positions instead of committing.
        /// </summary>
        private bool _resetAssignmentsOnOk;
        /// <summary>
        /// Result of the latest modify check made on activation; gates the Insert, Edit and Delete
        /// buttons and each CRUD method.
        /// </summary>
        private bool _canEdit;

        private IContainer? components;
        private Label label1;
        private AvaErrorProvider avaErrorProvider;
        private Label label4;
        private SydanixTextBox textBoxGliederung;
        private AvaDataGridView dataGridView;
        private AvaButton buttonEdit;
        private AvaButton buttonOk;
        private AvaButton buttonDelete;
        private AvaButton buttonInsert;
        private SydanixTextBox textBoxBezeichnung;
        private SydanixTextBox textBoxZeichen;
        private Label label2;
        private Label label5;
        private AvaButton buttonCancel;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tableLayoutPanelTopBar;
        private ComboBoxKostengruppenFiles comboBoxKostengruppenFiles;

        /// <summary>
        /// Raised only from buttonOk_Click, after saving, with the manager's selected group.
        /// </summary>
        public event EventHandler<EventArgsTyped<Kostengruppe?>>? UpdateKgSelected;
        /// <summary>
        /// Carries the group number selected before the dialog and the one selected after commit.
        /// </summary>
        public event EventHandler<EventArgsTypedUpdate<string>>? UpdateExistingKg;
        /// <summary>
        /// Raised after every position's group has been cleared because the file was switched.
        /// </summary>
        public event EventHandler? UpdateResetAllKgs;

        /// <summary>
        /// Reads the manager on each access, so it reflects whatever SetKostengruppe last applied.
        /// </summary>
        private static Kostengruppe? SelectedKg => KostengruppenManager.SelectedKg;

        #region Init

        public FormKostengruppenOverview(DataControl dc, string selectedKg)
            : base(dc, "WsFormKgOverview", "62")
        {
            // The designer gives buttonOk a DialogResult of OK; overriding it keeps a click from
            // closing the form by itself, so buttonOk_Click decides after saving.
            InitializeComponent();

            // Set DialogResult to none before Load
            buttonOk.DialogResult = DialogResult.None;
            
            // Each activation re-checks whether the definition file may be modified, using KG.DEF
            // under the prices path when no file is selected yet.
            Activated += async (_, _) =>
            {
                var path = _selectedKgFile?.FilePath ?? Path.Combine(Dc.ConfigSys.PathPrices, "KG.DEF");
                var snapshot = await ResourceAccess.Shared.CheckAsync(path, ResourceOperation.Modify);
                // The form may have been closed while the check was awaited; its controls must not
                // be touched then.
                if (IsDisposed)
                {
                    return;
                }

                _canEdit = snapshot.CanAttempt;
                buttonEdit.Enabled = buttonInsert.Enabled = _canEdit;
                // A null file makes the lifted comparison false, so Delete stays disabled without
                // a file or without groups.
                buttonDelete.Enabled = _canEdit && _selectedKgFile?.KgDictionary.Count > 0;
            };

            // These snapshots are taken before Load calls SetKostengruppe, so _initialSelectedKg
            // is the manager's group before the caller's value is applied.
            _positions = dc.Project.Positions;
            _initialKostengruppe = selectedKg;
            _initialKgFile = KostengruppenManager.SelectedKgFile;
            _initialSelectedKg = KostengruppenManager.SelectedKg?.Nummer;
        }

        /// <summary>
        /// Applies the caller's group and builds the form with events suppressed, so combo
        /// initialisation and grid filling don't fire handlers; finally clears the flag even if
        /// loading throws.
        /// </summary>
        private void FormKostengruppenOverview_Load(object? sender, EventArgs e)
        {
            _suppressEvents = true;
            try
            {
                KostengruppenManager.SetKostengruppe(_initialKostengruppe);
                InitForm();
            }
            finally
            {
                _suppressEvents = false;
            }
        }

        private void FormKostengruppenOverview_FormClosing(object? sender, FormClosingEventArgs e)
        {
            // Cancel, Esc (buttonCancel is the CancelButton), the close box, or OK with a failed
            // save all land here: pending edits are dropped, then the original file and group are
            // restored.
            if (DialogResult != DialogResult.OK)
            {
                KostengruppenManager.CancelEdit();
                KostengruppenManager.RestoreKostengruppenFileSelection(_initialKgFile);
                KostengruppenManager.SetKostengruppe(_initialSelectedKg);
            }

            // This unsubscribe matches the subscription made in InitForm.
            comboBoxKostengruppenFiles.ValueChanged -= ComboBoxKostengruppenFilesOnValueChanged;
        }

        /// <summary>
        /// Grid columns must exist before LoadKgFile, which reloads the selected file by its
        /// Bezeichnung and reapplies the current group; load errors are gathered in ae and shown
        /// once.
        /// </summary>
        private void InitForm()
        {
            _selectedKgFile = KostengruppenManager.SelectedKgFile;
            InitDataGrid();
            var ae = new AvaError("Kostengruppendatei laden");
            LoadKgFile(KostengruppenManager.SelectedKgFile?.Bezeichnung ?? "", KostengruppenManager.SelectedKg?.Nummer ?? "", ae);
            ae.ShowReportWhenError(Dc, "Fehler beim Laden der Kostengruppendatei", false);

            // The combo is filled before the handler is subscribed, so its initial value is not
            // handled as a user change.
            comboBoxKostengruppenFiles.InitializeComboBoxKgFiles(Dc, KostengruppenManager.SelectedKgFile);
            comboBoxKostengruppenFiles.ValueChanged += ComboBoxKostengruppenFilesOnValueChanged;
            
            RefreshForm();
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles a file switch in the combo: optional confirmation, saving the old file, loading
        /// the new one, then updating the reset flag and the grid.
        /// </summary>
        private void ComboBoxKostengruppenFilesOnValueChanged(object? sender, EventArgsTyped<KostengruppenFile?> e)
        {
            if (_suppressEvents || ReferenceEquals(e.Value, _selectedKgFile))
                // Ignore when we're currently suppressing events (e.g. during initialization) or the value is the same
            {
                return;
            }

            // Ask user whether the assignments should be removed.
            if (_initialKgFile != null && 
                e.Value?.Index != _initialKgFile.Index && !_resetAssignmentsOnOk &&
                _positions.OfType<LeistungsPosition>().Any(pos => !string.IsNullOrEmpty(pos.Kostengruppe)) &&
                AvaMessageBox.Show(new ComponentResourceManager(typeof(FormKostengruppenOverview)).GetString("QRemoveKostengruppenAssignments"), ProductConfig.Instance.ProgramName, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                // Reached when the user declines removing assignments; the question is only asked
                // when switching away from the initial file, no reset is pending yet, and at least
                // one LeistungsPosition has a group. Combo and manager are put back to the current
                // file.
                _suppressEvents = true;
                try
                {
                    comboBoxKostengruppenFiles.Value = _selectedKgFile;
                    KostengruppenManager.RestoreKostengruppenFileSelection(_selectedKgFile);
                }
                finally
                {
                    _suppressEvents = false;
                }
                return;
            }

            // Save previous KG file when there are changes to it.
            if (_selectedKgFile is { GotUpdated: true })
            {
                // Unsaved edits to the file being left are saved first; SaveKgFile may ask the
                // user, and if saving fails the switch is reverted the same way as a declined
                // confirmation.
                var ae = new AvaError("Kostengruppendatei speichern");
                if (!SaveKgFile(ae))
                {
                    _suppressEvents = true;
                    comboBoxKostengruppenFiles.Value = _selectedKgFile;
                    KostengruppenManager.RestoreKostengruppenFileSelection(_selectedKgFile);
                    _suppressEvents = false;
                    return;
                }
            }

            _selectedKgFile = e.Value;

            // Load the selected KG file.
            var ae2 = new AvaError("Kostengruppendatei laden");
            // Loads the new file and reapplies the current group number to it.
            LoadKgFile(_selectedKgFile?.Bezeichnung ?? "", SelectedKg?.Nummer ?? "", ae2);
            ae2.ShowReportWhenError(Dc, "Fehler beim Laden der Kostengruppendatei", false);

            // Check whether the assignments need to be reset.
            _resetAssignmentsOnOk = _initialKgFile != null && _selectedKgFile?.Index != _initialKgFile.Index;
            RefreshForm();
        }

        #endregion

        /// <summary>
        /// Repopulating the grid and setting SelectedIndex would otherwise call SetKostengruppe
        /// through the selection handler.
        /// </summary>
        private void RefreshForm()
        {
            _suppressEvents = true;

            try
            {
                RefreshDataGrid();

                textBoxGliederung.Text = _selectedKgFile?.GliederungString ?? "";
                // Same rule as on activation: permission and a non-empty group dictionary.
                buttonDelete.Enabled = _canEdit && _selectedKgFile?.KgDictionary.Count > 0;
            }
            finally
            {
                _suppressEvents = false;
            }
        }

        #region DataBinding

        /// <summary>
        /// Sets up three columns; UsedCount is numeric and hidden in the grid but listed in the
        /// context menu as "Verwendungen".
        /// </summary>
        private void InitDataGrid()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns(
                "KG",
                "Bezeichnung",
                nameof(Kostengruppe.UsedCount).AsDecimal()
            );
            dataGridView.SetColumn("KG", Resources.FormKostengruppenOverview_ColKg, AvaDataType.Text, 70, false, true, true, false);
            dataGridView.SetColumn("Bezeichnung", Resources.FormKostengruppenOverview_ColBezeichnung, AvaDataType.Text, 30, true, true, true, false);
            dataGridView.SetColumn(nameof(Kostengruppe.UsedCount), Resources.FormKostengruppenOverview_ColVerwendet, AvaDataType.Number, 50, false, true, true, false);
            dataGridView.SetColumnVisibility(nameof(Kostengruppe.UsedCount), false);
            // Rows are identified by their KG value; SelectedIndex takes and returns that number
            // as a string.
            dataGridView.SetSingleSelect("KG", true);
            
            dataGridView.ContextMenuItems = new ContextMenuMapContainer();
            dataGridView.ContextMenuItems.Add(nameof(Kostengruppe.UsedCount), "Verwendungen");
            dataGridView.CellJumpInfo = new()
            {
                { "KG", new EditCellJumpInfo("KG", "Bezeichnung", false, "KG") },
                { "Bezeichnung", new EditCellJumpInfo("Bezeichnung", "KG", false, "KG") },
            };

            dataGridView.InitExportOutput(Dc, "Kostengruppen");
        }

        private void RefreshDataGrid()
        {
            // With no file selected the grid stays empty, without the blank row.
            dataGridView.DataTable.Rows.Clear();
            if (_selectedKgFile == null)
                return;
            
            // The leading blank row lets the user select no group; choosing it passes "" to
            // SetKostengruppe. Entries with an empty Nummer are skipped so only this blank row
            // remains.
            AddEmptyRow();
            foreach (var kg in _selectedKgFile.KgDictionary)
            {
                if (string.IsNullOrEmpty(kg.Nummer)) 
                    continue;
                var dr = dataGridView.DataTable.NewRow();
                PopulateRow(dr, kg);
            }

            // Reselects the manager's group by its number after the rows are rebuilt.
            if (SelectedKg != null)
                dataGridView.SelectedIndex = SelectedKg.Nummer;
        }

        private void PopulateRow(DataRow dr, Kostengruppe kg)
        {
            dr["KG"] = kg.Nummer;
            dr["Bezeichnung"] = kg.Bezeichnung;
            // Shows 0 when a reset is pending, because OK would clear every assignment; otherwise
            // counts positions using this group number.
            dr["UsedCount"] =
                (_resetAssignmentsOnOk ? 0 : LogicProject.GetCountOfKgUsage(_positions, kg.Nummer))
                .ToString();
            dataGridView.DataTable.Rows.Add(dr);
        }

        /// <summary>
        /// Blank row; its UsedCount cell is left unset.
        /// </summary>
        private void AddEmptyRow()
        {
            var dr = dataGridView.DataTable.NewRow();
            dr["KG"] = "";
            dr["Bezeichnung"] = "";
            dataGridView.DataTable.Rows.Add(dr);
        }

        #endregion

        /// <summary>
        /// Sets the file first, then the group number, so the number is applied with the new file
        /// selected; the field is then taken from the manager.
        /// </summary>
        private void LoadKgFile(string kgFileBezeichnung, string selectedKg, AvaError ae)
        {
            KostengruppenManager.SetKostengruppenFile(kgFileBezeichnung, ae);
            KostengruppenManager.SetKostengruppe(selectedKg);
            _selectedKgFile = KostengruppenManager.SelectedKgFile;
        }

        /// <summary>
        /// Returns true when nothing changed or when the user declines saving outside OK; during OK
        /// it saves without asking. False only when TrySaveKgDefFile fails.
        /// </summary>
        private bool SaveKgFile(AvaError ae)
        {
            if (_selectedKgFile is not { GotUpdated: true })
            {
                return true;
            }

            if (DialogResult != DialogResult.OK && 
                AvaMessageBox.Show(Resources.QSaveChangesToKostengruppe, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return true;
            }
            
            var result = KostengruppenManager.TrySaveKgDefFile(ae);
            ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Kostengruppen", false);
            return result;
        }
        
        #region CRUD

        //############# Create #############

        private bool AddKg()
        {
            // Checks permission, starts an edit, validates the KG text against the file's
            // Gliederung and the Bezeichnung, marking errors on the text boxes, then rejects a
            // duplicate number before adding and selecting the new group. Returns true only when a
            // group was added, so the caller refreshes.
            if (!_canEdit)
            { return false; }
            
            KostengruppenManager.BeginEdit();
            _selectedKgFile = KostengruppenManager.SelectedKgFile;
            // Checks.
            if (_selectedKgFile == null) return false;
            
            avaErrorProvider.SetError(textBoxZeichen,
                Validator.CheckKgZeichen(textBoxZeichen.Text, _selectedKgFile.Gliederung));
            avaErrorProvider.SetError(textBoxBezeichnung,
                Validator.CheckKgBezeichnung(textBoxBezeichnung.Text));

            if (avaErrorProvider.Count > 0) return false;

            //add
            var kg = new Kostengruppe(
                textBoxZeichen.Text, 
                textBoxBezeichnung.Text, 
                _selectedKgFile.Gliederung
            );
            var err = Validator.CheckAddKg(kg.Nummer, _selectedKgFile);
            if (!err.IsEmpty())
            {
                FormUtils.ShowMessageBoxWarning(err.Message);
                return false;
            }

            KostengruppenManager.AddKostengruppe(kg);
            KostengruppenManager.SetKostengruppe(kg.Nummer);
            return true;
        }

        //############# Update #############
        private bool UpdateKg()
        {
            // Applies an in-grid edit of the selected row. The original values are read from the
            // dictionary by the old number in SelectedIndex; validation is told whether the number
            // changed.
            if (!_canEdit)
            { return false; }
            
            KostengruppenManager.BeginEdit();
            _selectedKgFile = KostengruppenManager.SelectedKgFile;
            if (dataGridView.SelectedRowsMulti.Count == 0)
            { return false; }

            // Cache original values
            var gridIndex = dataGridView.SelectedIndex;
            var gridBezeichnung = _selectedKgFile!.KgDictionary[gridIndex].Bezeichnung;

            // New values
            var newIndex = dataGridView.SelectedRowsMulti[0].Cells["Kg"].Value?.ToString() ?? "";
            var newBezeichnung = dataGridView.SelectedRowsMulti[0].Cells["Bezeichnung"].Value?.ToString() ?? "";
            var ae = new AvaError("Kostengruppe - Neu")
            {
                ErrorList = Validator.CheckKg(newIndex, _selectedKgFile, newBezeichnung, gridIndex != newIndex),
            };
            
            if (!ae.IsEmpty())
            {
                // On invalid input the report is shown and both cells are put back to the cached
                // values.
                AvaError.ShowReportWhenError(Dc, "Fehler beim Bearbeiten der Kostengruppe", ae, true);
                dataGridView.SelectedRowsMulti[0].Cells["Kg"].Value = gridIndex;
                dataGridView.SelectedRowsMulti[0].Cells["Bezeichnung"].Value = gridBezeichnung;
                return false;
            }

            var newKg = new Kostengruppe(newIndex, newBezeichnung, _selectedKgFile.Gliederung);
            // A rename is done as remove plus add; UpdateKostengruppeNumber records old to new,
            // e.g. 310 to 320, so CommitChanges can move positions using 310 to 320.
            KostengruppenManager.RemoveKostengruppe(gridIndex);
            KostengruppenManager.AddKostengruppe(newKg);
            KostengruppenManager.UpdateKostengruppeNumber(gridIndex, newKg.Nummer);
            KostengruppenManager.SetKostengruppe(newKg.Nummer);
            return true;
        }

        //############# Delete #############

        private bool RemoveKg()
        {
            // Removes the selected group; the usage check is skipped when a reset is pending,
            // since every assignment will be cleared anyway.
            if (!_canEdit)
            { return false; }
            
            KostengruppenManager.BeginEdit();
            _selectedKgFile = KostengruppenManager.SelectedKgFile;
            var toDelete = dataGridView.SelectedIndex;
            var errorMessage = _resetAssignmentsOnOk ? "" : KostengruppenManager.ValidateRemoveKg(_positions, toDelete);
            // A non-empty message from ValidateRemoveKg blocks the delete and is shown to the
            // user.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                FormUtils.ShowMessageBoxError(errorMessage);
                return false;
            }

            KostengruppenManager.RemoveKostengruppe(toDelete);
            return true;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Locks both columns again when a row is left, so editing only happens after the Edit
        /// button.
        /// </summary>
        private void dataGridView_RowLeave(object? sender, DataGridViewCellEventArgs e)
        {
            dataGridView.SetColumnReadOnly("KG", true, true);
            dataGridView.SetColumnReadOnly("Bezeichnung", true, true);
            
        }

        private void dataGridView_CellEndEdit(object? sender, DataGridViewCellEventArgs e)
        {
            // The grid is rebuilt only after a successful update; a failed one has already
            // reverted the cells.
            if (UpdateKg())
            {
                RefreshForm();
            }
        }

        private void buttonEinfugen_Click(object? sender, EventArgs e)
        {
            if (AddKg())
            {
                RefreshForm();
            }
        }

        private void buttonDelete_Click(object? sender, EventArgs e)
        {
            // Nothing is deleted without a selected row.
            if (dataGridView.SelectedRowsMulti.Count == 0)
            { return; }
            if (RemoveKg())
            {
                RefreshForm();
            }
        }

        private void buttonOk_Click(object? sender, EventArgs e)
        {
            // Set before saving so SaveKgFile saves without asking and FormClosing does not roll
            // back; reset to None on failure, which keeps the dialog open.
            DialogResult = DialogResult.OK;

            var ae = new AvaError("Kostengruppen speichern");
            if (!SaveKgFile(ae))
            {
                DialogResult = DialogResult.None;
                return;
            }

            // Set positions
            if (_resetAssignmentsOnOk)
            {
                // Reset assignments.
                foreach (var position in _positions.OfType<LeistungsPosition>().Where(position => !string.IsNullOrEmpty(position.Kostengruppe)))
                {
                    // Only positions that have a group are touched.
                    position.Kostengruppe = "";
                }

                UpdateResetAllKgs?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                // Applies the recorded renames and other pending changes to the positions before
                // listeners are told.
                KostengruppenManager.CommitChanges(_positions);
                // Renamed groups are now applied to the positions, so listeners refresh them.
                UpdateExistingKg?.Invoke(this, new EventArgsTypedUpdate<string>(_initialSelectedKg ?? "", KostengruppenManager.SelectedKg?.Nummer ?? ""));
            }

            // Raised in both branches, after the positions were updated.
            UpdateKgSelected?.Invoke(this, new EventArgsTyped<Kostengruppe?>(KostengruppenManager.SelectedKg));
            Close();
        }

        /// <summary>
        /// Unlocks both columns and starts editing the current cell; CellEndEdit then calls
        /// UpdateKg and RowLeave locks the columns again.
        /// </summary>
        private void buttonEdit_Click(object? sender, EventArgs e)
        {
            if (!_canEdit)
            { return; }
#pragma warning disable CA1416
            if (dataGridView.SelectedRowsMulti.Count == 0)
            { return; }
#pragma warning restore CA1416
            dataGridView.SetColumnReadOnly("KG", false, true);
            dataGridView.SetColumnReadOnly("Bezeichnung", false, true);
#pragma warning disable CA1416
            dataGridView.BeginEdit(true);
#pragma warning restore CA1416
        }
        
        /// <summary>
        /// Wired to SelectedRowChanged in the designer; passes null to the manager when no row is
        /// selected.
        /// </summary>
        private void dataGridView_SelectionChanged(object? sender, EventArgs e)
        {
            // Ignore when we're currently suppressing events (e.g. during initialization).
            if (_suppressEvents)
            {
                return;
            }
            KostengruppenManager.SetKostengruppe(dataGridView.SelectedRowsMulti.Count > 0
                ? dataGridView.SelectedRowsMulti[0].Cells["KG"].Value?.ToString()
                : null);
        }
        
        #endregion
        
        /// <summary>
        /// Disposes designer-created components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Lays out a three-column, six-row table: the top bar holds the file combo and the
        /// read-only Gliederung box, then entry fields, grid with side buttons, and OK/Cancel. The
        /// OK DialogResult set here is overridden in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            avaErrorProvider = new AvaErrorProvider();
            textBoxGliederung = new SydanixTextBox();
            label4 = new Label();
            dataGridView = new AvaDataGridView();
            buttonEdit = new AvaButton();
            buttonOk = new AvaButton();
            buttonDelete = new AvaButton();
            buttonInsert = new AvaButton();
            textBoxBezeichnung = new SydanixTextBox();
            textBoxZeichen = new SydanixTextBox();
            label2 = new Label();
            label5 = new Label();
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanelTopBar = new TableLayoutPanel();
            comboBoxKostengruppenFiles = new ComboBoxKostengruppenFiles();
            buttonCancel = new AvaButton();
            ((ISupportInitialize)avaErrorProvider).BeginInit();
            ((ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelTopBar.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label1.Location = new Point(3, 3);
            label1.Margin = new Padding(3, 3, 3, 0);
            label1.Name = "label1";
            label1.Size = new Size(122, 24);
            label1.TabIndex = 12;
            label1.Text = "Kostengruppendatei";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // avaErrorProvider
            // 
            avaErrorProvider.ContainerControl = this;
            // 
            // textBoxGliederung
            // 
            textBoxGliederung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxGliederung.Location = new Point(573, 3);
            textBoxGliederung.Name = "textBoxGliederung";
            textBoxGliederung.ReadOnly = true;
            textBoxGliederung.TabIndex = 24;
            textBoxGliederung.TabStop = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label4.Location = new Point(491, 3);
            label4.Margin = new Padding(3, 3, 3, 0);
            label4.Name = "label4";
            label4.Size = new Size(76, 24);
            label4.TabIndex = 25;
            label4.Text = "Gliederung";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel.SetColumnSpan(dataGridView, 2);
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new Point(2, 83);
            dataGridView.Margin = new Padding(2);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            tableLayoutPanel.SetRowSpan(dataGridView, 2);
            dataGridView.RowTemplate.Height = 24;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new Size(630, 247);
            dataGridView.TabIndex = 32;
            dataGridView.VirtualMode = true;
            dataGridView.SelectedRowChanged += dataGridView_SelectionChanged;
            dataGridView.CellEndEdit += dataGridView_CellEndEdit;
            dataGridView.RowLeave += dataGridView_RowLeave;
            // 
            // buttonEdit
            // 
            buttonEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonEdit.Location = new Point(637, 84);
            buttonEdit.Name = "buttonEdit";
            buttonEdit.TabIndex = 29;
            buttonEdit.Text = "Korrektur";
            buttonEdit.UseVisualStyleBackColor = true;
            buttonEdit.Click += buttonEdit_Click;
            // 
            // buttonOk
            // 
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new Point(531, 335);
            buttonOk.Name = "buttonOk";
            buttonOk.TabIndex = 31;
            buttonOk.Text = "Auswählen";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += buttonOk_Click;
            // 
            // buttonDelete
            // 
            buttonDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonDelete.Location = new Point(637, 114);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.TabIndex = 30;
            buttonDelete.Text = "Löschen";
            buttonDelete.UseVisualStyleBackColor = true;
            buttonDelete.Click += buttonDelete_Click;
            // 
            // buttonInsert
            // 
            buttonInsert.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonInsert.Location = new Point(637, 54);
            buttonInsert.Name = "buttonInsert";
            buttonInsert.TabIndex = 28;
            buttonInsert.Text = "Erstellen";
            buttonInsert.UseVisualStyleBackColor = true;
            buttonInsert.Click += buttonEinfugen_Click;
            // 
            // textBoxBezeichnung
            // 
            textBoxBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxBezeichnung.Location = new Point(67, 54);
            textBoxBezeichnung.Name = "textBoxBezeichnung";
            textBoxBezeichnung.TabIndex = 27;
            // 
            // textBoxZeichen
            // 
            textBoxZeichen.CharacterCasing = CharacterCasing.Upper;
            textBoxZeichen.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxZeichen.Location = new Point(3, 54);
            textBoxZeichen.MaxLength = 5;
            textBoxZeichen.Name = "textBoxZeichen";
            textBoxZeichen.TabIndex = 26;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new Point(68, 33);
            label2.Margin = new Padding(4, 3, 4, 0);
            label2.Name = "label2";
            label2.Size = new Size(75, 15);
            label2.TabIndex = 34;
            label2.Text = "Bezeichnung";
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label5.AutoSize = true;
            label5.Location = new Point(4, 33);
            label5.Margin = new Padding(4, 3, 4, 0);
            label5.Name = "label5";
            label5.Size = new Size(21, 15);
            label5.TabIndex = 35;
            label5.Text = "KG";
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 64F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel.Controls.Add(tableLayoutPanelTopBar, 0, 0);
            tableLayoutPanel.Controls.Add(buttonCancel, 2, 5);
            tableLayoutPanel.Controls.Add(dataGridView, 0, 3);
            tableLayoutPanel.Controls.Add(label5, 0, 1);
            tableLayoutPanel.Controls.Add(buttonDelete, 2, 4);
            tableLayoutPanel.Controls.Add(buttonEdit, 2, 3);
            tableLayoutPanel.Controls.Add(buttonOk, 1, 5);
            tableLayoutPanel.Controls.Add(label2, 1, 1);
            tableLayoutPanel.Controls.Add(buttonInsert, 2, 2);
            tableLayoutPanel.Controls.Add(textBoxZeichen, 0, 2);
            tableLayoutPanel.Controls.Add(textBoxBezeichnung, 1, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 6;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 51F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(740, 362);
            tableLayoutPanel.TabIndex = 36;
            // 
            // tableLayoutPanelTopBar
            // 
            tableLayoutPanelTopBar.ColumnCount = 2;
            tableLayoutPanel.SetColumnSpan(tableLayoutPanelTopBar, 2);
            tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82F));
            tableLayoutPanelTopBar.Controls.Add(label4, 1, 0);
            tableLayoutPanelTopBar.Controls.Add(textBoxGliederung, 1, 1);
            tableLayoutPanelTopBar.Controls.Add(label1, 0, 0);
            tableLayoutPanelTopBar.Controls.Add(comboBoxKostengruppenFiles, 0, 1);
            tableLayoutPanelTopBar.Dock = DockStyle.Fill;
            tableLayoutPanelTopBar.Location = new Point(0, 0);
            tableLayoutPanelTopBar.Margin = new Padding(0);
            tableLayoutPanelTopBar.Name = "tableLayoutPanelTopBar";
            tableLayoutPanelTopBar.RowCount = 2;
            tableLayoutPanelTopBar.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            tableLayoutPanelTopBar.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelTopBar.Size = new Size(634, 51);
            tableLayoutPanelTopBar.TabIndex = 37;
            // 
            // comboBoxKostengruppenFiles
            // 
            comboBoxKostengruppenFiles.Dock = DockStyle.Fill;
            comboBoxKostengruppenFiles.Location = new Point(133, 3);
            comboBoxKostengruppenFiles.Margin = new Padding(5, 3, 5, 3);
            comboBoxKostengruppenFiles.Name = "comboBoxKostengruppenFiles";
            comboBoxKostengruppenFiles.Size = new Size(350, 24);
            comboBoxKostengruppenFiles.TabIndex = 26;
            comboBoxKostengruppenFiles.Value = null;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(637, 335);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 37;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormKostengruppenOverview
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(740, 362);
            Controls.Add(tableLayoutPanel);
            MinimizeBox = false;
            MinimumSize = new Size(556, 342);
            Name = "FormKostengruppenOverview";
            Text = "Kostengruppenübersicht";
            FormClosing += FormKostengruppenOverview_FormClosing;
            Load += FormKostengruppenOverview_Load;
            ((ISupportInitialize)avaErrorProvider).EndInit();
            ((ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tableLayoutPanelTopBar.ResumeLayout(false);
            tableLayoutPanelTopBar.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
