/*
 * A WinForms user control shows a billing project's invoices in a grid, with buttons to create,
 * copy, correct, delete, recalculate, print and export them. Callers must call InitControl with
 * the DataControl, then InitData with the project data, then SetControls, because later steps read
 * _dc and _abreData without null checks. Create and edit run in modal dialogs whose events call
 * back into this control's refresh handlers. Print, export and selection changes are passed to the
 * host as events, and after edits the control raises UpdateMenuEntries and UpdateAmBlControl.
 * InitViewMode turns the control into a read-only list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Properties;

namespace AVAAbrechnung.UiControls
{
    public class RechnungControl : AvaUserControl
    {
        /// <summary>
        /// Assigned by InitData; the grid actions and SetControls dereference it.
        /// </summary>
        private AbreProjectData _abreData;
        /// <summary>
        /// Assigned by InitControl; ApplyCustomDpiLayout is the only place that tolerates it being
        /// null.
        /// </summary>
        private DataControl _dc;
        /// <summary>
        /// Set by InitViewMode and never reset, so every later DPI relayout reapplies the view-mode
        /// layout.
        /// </summary>
        private bool _viewMode;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private AvaButton buttonRechnungEdit;
        private AvaButton buttonRechnungNew;
        private AvaButton buttonRechnungCopy;
        private AvaButton buttonRechnungDelete;
        private AvaDataGridViewRechnung dataGridViewRechnung;
        private AvaButton buttonExportDtr;
        private AvaButton buttonPrint;
        private AbisTextBox textBoxKt;
        private AvaButton buttonKtAufteilung;
        private Label labelKt;
        private AvaButton buttonReCalc;

        /// <summary>
        /// Builds a new ComponentResourceManager on each call and looks the key up in this type's
        /// resources; ResourceManager.GetString returns null for an unknown key.
        /// </summary>
        private static string UiText(string key)
        {
            return new System.ComponentModel.ComponentResourceManager(typeof(RechnungControl)).GetString(key);
        }

        #region Events
        /// <summary>
        /// Raised from the grid's own selection event with this control as sender and the same
        /// typed args.
        /// </summary>
        public event EventHandler<EventArgsTyped<Rechnung>> SelectedRechnungChanged;
        public event EventHandler UpdateMenuEntries;
        public event EventHandler UpdateAmBlControl;
        public event EventHandler<EventArgsTyped<Rechnung>> PrintRechnung;
        public event EventHandler<EventArgsTyped<Rechnung>> ExportDtrRechnung;
        #endregion

        # region Init Methods 

        public RechnungControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the designer's panel rows and columns already
            // exist when the baseline is taken.
            CaptureDesignerLayoutBaseline();
        }

        /// <summary>
        /// Reapplies the cost-centre row state and the view-mode layout. The cost-centre part is
        /// skipped until InitControl has supplied _dc, because the flag comes from its config.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            if (_dc != null)
            {
                SetLayoutKostentraeger(_dc.Config.EnableKostentraegerAufteilung);
            }

            if (_viewMode)
                ApplyViewModeLayout();
        }

        public void InitControl(DataControl dc)
        {

            _dc = dc;

            // The grid gets its program config before export output is set up, and both need _dc.
            dataGridViewRechnung.InitDataGrid(_dc.ConfigPrg);
            dataGridViewRechnung.InitExportOutput(_dc, Properties.Resources.RechnungControl_dataGridViewExportName);

            // Each call adds both handlers again, so calling InitControl twice makes them fire
            // twice per selection change.
            dataGridViewRechnung.SelectedRechnungChanged += DataGridViewRechnungOnSelectionChanged;
            dataGridViewRechnung.SelectedRechnungChanged += DataGridViewRechnungOnRechnungReadOnlyChanged;
        }

        public void InitData(AbreProjectData abreData)
        {
            _abreData = abreData;

            dataGridViewRechnung.InitData(_dc, _abreData);
        }

        public void SetControls()
        {
            dataGridViewRechnung.SetDataGridView();
            // Runs after SetDataGridView so the rows exist. It also means any earlier selection is
            // replaced by the last row.
            dataGridViewRechnung.SelectLastRow();


            textBoxKt.Text = _abreData.KostentraegerCol.ToDisplayString();
            // The delete button is enabled here only for an editable row. The EnableEditClosedAz
            // exception is not applied until the next selection change runs the read-only handler.
            buttonRechnungDelete.Enabled = !dataGridViewRechnung.CurrentRowIsReadOnly;

            buttonRechnungEdit.Enabled = dataGridViewRechnung.SelectedRechnung != null;
            SetCopyAvailability();
            SetLayoutKostentraeger(_dc.Config.EnableKostentraegerAufteilung);

        }

        /// <summary>
        /// Showing restores row 2 to a height from DpiLayout and adds the three cost-centre
        /// controls to the panel. Hiding collapses row 2 to zero and removes the controls, so they
        /// take no space or tab stops.
        /// </summary>
        private void SetLayoutKostentraeger(bool show)
        {
            var itemsToToggle = new Control[] { buttonKtAufteilung, textBoxKt, labelKt };

            if (show)
            {
                tableLayoutPanel.RowStyles[2].Height = (float)DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, 2);
                foreach (var control in itemsToToggle)
                    tableLayoutPanel.Controls.Add(control);
            }
            else
            {
                tableLayoutPanel.RowStyles[2].Height = 0;
                foreach (var control in itemsToToggle)
                    tableLayoutPanel.Controls.Remove(control);
            }
        }

        public void PerformFormat()
        {
            dataGridViewRechnung.PerformFormat();
        }

        public void InitViewMode()
        {
            _viewMode = true;
            ApplyViewModeLayout();
        }

        private void ApplyViewModeLayout()
        {
            // ReadOnly report: hide internal/input columns, expand visible columns, hide edit buttons
            dataGridViewRechnung.HideNonBasicColumns();

            // Every column gets weight 1 in Percent mode, so the columns share the width equally.
            // With 8 columns, each one gets 12.5%.
            foreach (ColumnStyle cs in tableLayoutPanel.ColumnStyles)
            {
                cs.SizeType = SizeType.Percent;
                cs.Width = 1;
            }

            // Collapses the button row. The grid in row 1 still spans all 8 columns.
            tableLayoutPanel.RowStyles[0].Height = 0;

            var buttonsToHide = new[]
            {
                buttonRechnungNew,
                buttonRechnungCopy,
                buttonRechnungEdit,
                buttonRechnungDelete,
                buttonExportDtr,
                buttonPrint
            };
            // buttonReCalc is not in this list. It stays in row 0, which was collapsed to zero
            // height above.
            foreach (var b in buttonsToHide)
                tableLayoutPanel.Controls.Remove(b);
        }

        #endregion

       


        #region Data Grid Actions

        public void SelectRechnung(Rechnung r)
        {
            dataGridViewRechnung.SelectedRechnung = r;
            // Passing null clears the selection and sets SelectedIndex to an empty string.
            dataGridViewRechnung.SelectedIndex = r?.Index ?? "";
        }

        #endregion

        #region Events

        private void UpdateRechnungDataGrid(object sender, EventArgs e)
        {
            dataGridViewRechnung.SetDataGridView();
        }

        private void DataGridViewRechnungOnRechnungReadOnlyChanged(object sender, EventArgs e)
        {
            // Delete is allowed for an editable row, or for a read-only row when
            // EnableEditClosedAz is on and an invoice is selected. For example, a read-only row
            // with the flag off leaves the button disabled.
            buttonRechnungDelete.Enabled =
                !dataGridViewRechnung.CurrentRowIsReadOnly || (_dc.ConfigPrg.EnableEditClosedAz && dataGridViewRechnung.SelectedRechnung != null);
            buttonRechnungEdit.Enabled = dataGridViewRechnung.SelectedRechnung != null;
            SetCopyAvailability();
        }

        private void SetCopyAvailability()
        {
            // Copy needs CanCopyRechnung and must not be a read-only row without
            // EnableEditClosedAz. A read-only row with the flag on depends only on
            // CanCopyRechnung.
            buttonRechnungCopy.Enabled = LogicRechnung.CanCopyRechnung(dataGridViewRechnung.SelectedRechnung) &&
                                         !(dataGridViewRechnung.CurrentRowIsReadOnly && !_dc.ConfigPrg.EnableEditClosedAz);
        }

        private void buttonRechnungNew_Click(object sender, EventArgs e)
        {
            // The dialog is created before the CurrentAz check. Without a current Az the user gets
            // a warning and the dialog is never shown.
            FormNewRechnung ag = new FormNewRechnung(_dc);


            if (_abreData.CurrentAz == null)
            {
                FormUtils.ShowMessageBoxWarning(Resources.RechnungControl_ThereMustBeAnAzToEnableRechnungCreation);
                return;
            }

            ag.UpdateFormMain += UpdateAfterNewRechnung;
            ag.TeilschlussrechnungUpdated += UpdateAfterTeilschlussrechnung;
            // This subscribes the delegate that UpdateAmBlControl holds at this moment. Host
            // handlers added later are not forwarded, and if it is null nothing is forwarded.
            ag.UpdateAmBlControl += UpdateAmBlControl;
            ag.ShowDialog();
            // Only a non-null CreatedRechnung is selected after the dialog closes.
            if (ag.CreatedRechnung != null)
            {
                SelectRechnung(ag.CreatedRechnung);
            }
        }

        /// <summary>
        /// Recalculates the current Az's Abschlagsrechnung with tax and currency settings from the
        /// config, then notifies the host. It does not refresh the grid, so callers do that
        /// themselves.
        /// </summary>
        private void UpdateAfterTeilschlussrechnung(object sender, EventArgs e)
            {
                if (_abreData.CurrentAz.Abschlagsrechnung != null)
                {
                    LogicAbreProject.CalculateAbreRechnung(_abreData, _abreData.CurrentAz.Abschlagsrechnung,
                        new SettingsCalculationRechnung(_dc.Config.Taxes, _dc.Config.Currency), new AvaError(""), null);
                }

                UpdateAmBlControl?.Invoke(this, EventArgs.Empty);

        }

        private void UpdateAfterNewRechnung(object sender, EventArgs e)
        {
            UpdateRechnungDataGrid(sender, e);
            UpdateMenuEntries?.Invoke(this, EventArgs.Empty);

        }

        /// <summary>
        /// Relays the grid selection event to the host with this control as sender.
        /// </summary>
        private void DataGridViewRechnungOnSelectionChanged(object sender, EventArgsTyped<Rechnung> e)
        {
            SelectedRechnungChanged?.Invoke(this, e);
        }

        private void buttonRechnungEdit_Click(object sender, EventArgs e)
        {
            if (dataGridViewRechnung.SelectedRechnung == null) return;

            CallFormRechnung(false);
        }

        private void buttonRechnungCopy_Click(object sender, EventArgs e)
        {
            if (dataGridViewRechnung.SelectedRechnung == null) return;

            CallFormRechnung(true);
        }


        /// <summary>
        /// The type checks below read SelectedRechnung after DeleteRechnung, so the grid is
        /// refreshed only at the end. Refreshing earlier could change which invoice those checks
        /// see.
        /// </summary>
        private void buttonRechnungDelete_Click(object sender, EventArgs e)
        {
            if (dataGridViewRechnung.SelectedRechnung == null) return;

            if (AvaMessageBox.Show(string.Format(Resources.RechnungControl_QConfirmRemoveRechnung, dataGridViewRechnung.SelectedRechnung.Title), ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            LogicRechnung.DeleteRechnung(dataGridViewRechnung.SelectedRechnung, _abreData.AmBlCol);

            // The second test excludes Teilschlussrechnung, which can also pass the first test.
            // Only a plain Abschlagsrechnung offers removing the Az quantities.
            if (dataGridViewRechnung.SelectedRechnung is Abschlagsrechnung &&
                !(dataGridViewRechnung.SelectedRechnung is Teilschlussrechnung))
            {
                if (AvaMessageBox.Show(string.Format(UiText("RemoveAzQuantities"), dataGridViewRechnung.SelectedRechnung.Parent.GetNumber()),
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    LogicRechnung.DeleteIstMengenAz(dataGridViewRechnung.SelectedRechnung.Parent,
                        _abreData.AmBlCol, _abreData.AbrechnungsMengen);
                }
            }

            // Deleting a Teilschlussrechnung recalculates the current Abschlagsrechnung through
            // the same handler the dialogs use.
            if (dataGridViewRechnung.SelectedRechnung is Teilschlussrechnung)
            {
                UpdateAfterTeilschlussrechnung(sender, e);
            }
            dataGridViewRechnung.SetDataGridView();
            UpdateMenuEntries?.Invoke(this, EventArgs.Empty);
            UpdateAmBlControl?.Invoke(this, EventArgs.Empty);

        }

        /// <summary>
        /// For a copy, this repeats the SetCopyAvailability rule and returns silently when it
        /// fails. Editing has no such check.
        /// </summary>
        private void CallFormRechnung(bool copy)
        {
            if (copy &&
                (!LogicRechnung.CanCopyRechnung(dataGridViewRechnung.SelectedRechnung) ||
                 (dataGridViewRechnung.CurrentRowIsReadOnly && !_dc.ConfigPrg.EnableEditClosedAz)))
                return;

            // Abschlag, Teilschluss and Schluss invoices all open FormRechnung through an
            // Abschlagsrechnung cast, which yields null for other runtime types. A ReType outside
            // the five listed opens nothing.
            if (dataGridViewRechnung.SelectedRechnung.RechnungsTyp == ReType.Abschlagsrechnung ||
                dataGridViewRechnung.SelectedRechnung.RechnungsTyp == ReType.Teilschlussrechnung ||
                dataGridViewRechnung.SelectedRechnung.RechnungsTyp == ReType.Schlussrechnung)
            {
                FormRechnung form = new FormRechnung(_dc, dataGridViewRechnung.SelectedRechnung as Abschlagsrechnung, copy, false);
                form.UpdateFormMain += UpdateRechnungDataGrid;
                form.UpdateTeilschlussrechnung += UpdateAfterTeilschlussrechnung;
                form.ShowDialog();
            }
            else if (dataGridViewRechnung.SelectedRechnung.RechnungsTyp == ReType.Einzelrechnung ||
                dataGridViewRechnung.SelectedRechnung.RechnungsTyp == ReType.Regierechnung)
            {
                FormEinzelRechnung form = new FormEinzelRechnung(_dc, dataGridViewRechnung.SelectedRechnung as Einzelrechnung, copy);
                form.UpdateFormMain += UpdateRechnungDataGrid;
                form.UpdateAmBlControl += UpdateAmBlControl;
                // Only an Einzel or Regie copy confirmed with OK is added, renumbered, refreshed
                // and selected here. The FormRechnung path adds nothing in this method.
                if (form.ShowDialog() == DialogResult.OK && copy)
                {
                    LogicRechnung.AddAdditionalRechnung(form.Rechnung);
                    LogicRechnung.ReNumberRechnungen(_abreData);
                    UpdateAfterNewRechnung(this, EventArgs.Empty);
                    SelectRechnung(form.Rechnung);
                }
            }
        }

        private void buttonExportDtr_Click(object sender, EventArgs e)
        {
            if (dataGridViewRechnung.SelectedRechnung != null)
                ExportDtrRechnung?.Invoke(this, new EventArgsTyped<Rechnung>(dataGridViewRechnung.SelectedRechnung));
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (dataGridViewRechnung.SelectedRechnung != null)
                PrintRechnung?.Invoke(this, new EventArgsTyped<Rechnung>(dataGridViewRechnung.SelectedRechnung));
        }

        /// <summary>
        /// A header cell has index -1 and is ignored. PerformClick leaves the decision to the edit
        /// button, which does nothing while it is disabled.
        /// </summary>
        private void dataGridViewRechnung_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // wenn Button "bChecked" geklickt wird will man keine weiteren Funktionen auslösen
            if (dataGridViewRechnung[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell)
                return;

            buttonRechnungEdit.PerformClick();
        }

        /// <summary>
        /// When the dialog reports a change, SetControls reloads the grid and the cost-centre text
        /// and selects the last row.
        /// </summary>
        private void buttonKtAufteilung_Click(object sender, EventArgs e)
        {
            FormKostentraegerAufteilung form = new FormKostentraegerAufteilung(_dc);
            form.UpdateKostenträger += FormRbOnUpdateKostenträger;
            form.ShowDialog();
        }

        private void FormRbOnUpdateKostenträger(object sender, EventArgs e)
        {
            SetControls();
        }
        #endregion

        /// <summary>
        /// The grid is refreshed before the error report is shown, so recalculated values appear
        /// even when errors were collected.
        /// </summary>
        private void buttonReCalc_Click(object sender, EventArgs e)
        {
            var err = new AvaError("Rechnung aktualisieren");
            LogicAbreProject.RefreshAllRechnungen(_dc, _abreData, err, null);
            dataGridViewRechnung.SetDataGridView();
            err.ShowReportWhenError(_dc, "Fehler bei der Berechnung!", false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 holds the buttons at 30 px, row 1 the grid across all 8 columns, and row 2 the
        /// cost-centre controls that SetLayoutKostentraeger toggles. Column 5 is the only percent
        /// column and absorbs extra width.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.buttonRechnungEdit = new AvaButton();
            this.buttonRechnungNew = new AvaButton();
            this.buttonRechnungCopy = new AvaButton();
            this.buttonRechnungDelete = new AvaButton();
            this.dataGridViewRechnung = new AvaDataGridViewRechnung();
            this.buttonExportDtr = new AvaButton();
            this.buttonPrint = new AvaButton();
            this.textBoxKt = new AbisTextBox();
            this.labelKt = new Label();
            this.buttonReCalc = new AvaButton();
            this.buttonKtAufteilung = new AvaButton();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.dataGridViewRechnung).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 8;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.Controls.Add(this.buttonRechnungEdit, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonRechnungNew, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonRechnungCopy, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonRechnungDelete, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.dataGridViewRechnung, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.buttonExportDtr, 6, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonPrint, 7, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxKt, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.labelKt, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.buttonReCalc, 5, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonKtAufteilung, 3, 2);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new Size(1247, 387);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // buttonRechnungEdit
            // 
            this.buttonRechnungEdit.Location = new Point(215, 3);
            this.buttonRechnungEdit.Name = "buttonRechnungEdit";
            this.buttonRechnungEdit.Anchor = AnchorStyles.Left;
            this.buttonRechnungEdit.TabIndex = 4;
            this.buttonRechnungEdit.Text = "Korrektur";
            this.buttonRechnungEdit.UseVisualStyleBackColor = true;
            this.buttonRechnungEdit.Click += new EventHandler(this.buttonRechnungEdit_Click);
            // 
            // buttonRechnungNew
            // 
            this.buttonRechnungNew.Location = new Point(3, 3);
            this.buttonRechnungNew.Name = "buttonRechnungNew";
            this.buttonRechnungNew.Anchor = AnchorStyles.Left;
            this.buttonRechnungNew.TabIndex = 1;
            this.buttonRechnungNew.Text = "Neue Rechnung";
            this.buttonRechnungNew.UseVisualStyleBackColor = true;
            this.buttonRechnungNew.Click += new EventHandler(this.buttonRechnungNew_Click);
            // 
            // buttonRechnungCopy
            // 
            this.buttonRechnungCopy.Location = new Point(109, 3);
            this.buttonRechnungCopy.Name = "buttonRechnungCopy";
            this.buttonRechnungCopy.Anchor = AnchorStyles.Left;
            this.buttonRechnungCopy.TabIndex = 2;
            this.buttonRechnungCopy.Text = "Kopieren";
            this.buttonRechnungCopy.UseVisualStyleBackColor = true;
            this.buttonRechnungCopy.Click += new EventHandler(this.buttonRechnungCopy_Click);
            // 
            // buttonRechnungDelete
            // 
            this.buttonRechnungDelete.Location = new Point(321, 3);
            this.buttonRechnungDelete.Name = "buttonRechnungDelete";
            this.buttonRechnungDelete.Anchor = AnchorStyles.Left;
            this.buttonRechnungDelete.TabIndex = 3;
            this.buttonRechnungDelete.Text = "Löschen";
            this.buttonRechnungDelete.UseVisualStyleBackColor = true;
            this.buttonRechnungDelete.Click += new EventHandler(this.buttonRechnungDelete_Click);
            // 
            // dataGridViewRechnung
            // 
            this.dataGridViewRechnung.AllowUserToAddRows = false;
            this.dataGridViewRechnung.AllowUserToDeleteRows = false;
            this.dataGridViewRechnung.AllowUserToResizeColumns = false;
            this.dataGridViewRechnung.AllowUserToResizeRows = false;
            this.dataGridViewRechnung.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewRechnung.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanel.SetColumnSpan(this.dataGridViewRechnung, 8);
            this.dataGridViewRechnung.Dock = DockStyle.Fill;
            this.dataGridViewRechnung.EnableCompactMode = false;
            this.dataGridViewRechnung.Location = new Point(3, 33);
            this.dataGridViewRechnung.MultiSelect = false;
            this.dataGridViewRechnung.Name = "dataGridViewRechnung";
            this.dataGridViewRechnung.RowHeadersVisible = false;
            this.dataGridViewRechnung.SelectedIndex = "";
            this.dataGridViewRechnung.SelectionMode = AvaSelectionMode.SingleSelection;
            this.dataGridViewRechnung.ShowCellToolTips = false;
            this.dataGridViewRechnung.Size = new Size(1241, 321);
            this.dataGridViewRechnung.TabIndex = 2;
            this.dataGridViewRechnung.VirtualMode = true;
            this.dataGridViewRechnung.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewRechnung_CellDoubleClick);
            // 
            // buttonExportDtr
            // 
            this.buttonExportDtr.Location = new Point(1038, 3);
            this.buttonExportDtr.Name = "buttonExportDtr";
            this.buttonExportDtr.Anchor = AnchorStyles.Left;
            this.buttonExportDtr.TabIndex = 5;
            this.buttonExportDtr.Text = "Datenträger";
            this.buttonExportDtr.UseVisualStyleBackColor = true;
            this.buttonExportDtr.Click += new EventHandler(this.buttonExportDtr_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new Point(1144, 3);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Anchor = AnchorStyles.Left;
            this.buttonPrint.TabIndex = 6;
            this.buttonPrint.Text = "Drucken";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            // 
            // textBoxKt
            // 
            this.tableLayoutPanel.SetColumnSpan(this.textBoxKt, 2);
            this.textBoxKt.DelayedTextChangedTimeout = 3000;
            this.textBoxKt.InputMask = TextBoxInputMask.None;
            this.textBoxKt.Location = new Point(109, 360);
            this.textBoxKt.MinimumSize = new Size(0, 0);
            this.textBoxKt.Name = "textBoxKt";
            this.textBoxKt.ReadOnly = true;
            this.textBoxKt.Size = new Size(204, 24);
            this.textBoxKt.TabIndex = 8;
            // 
            // labelKt
            // 
            this.labelKt.AutoSize = true;
            this.labelKt.Dock = DockStyle.Fill;
            this.labelKt.Location = new Point(4, 363);
            this.labelKt.Margin = new Padding(4, 6, 4, 3);
            this.labelKt.Name = "labelKt";
            this.labelKt.Size = new Size(98, 21);
            this.labelKt.TabIndex = 11;
            this.labelKt.Text = "Kostenträger:";
            // 
            // buttonReCalc
            // 
            this.buttonReCalc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonReCalc.Location = new Point(932, 3);
            this.buttonReCalc.Name = "buttonReCalc";
            this.buttonReCalc.TabIndex = 12;
            this.buttonReCalc.Text = "Berechnen";
            this.buttonReCalc.UseVisualStyleBackColor = true;
            this.buttonReCalc.Click += new EventHandler(this.buttonReCalc_Click);
            // 
            // buttonKtAufteilung
            // 
            this.buttonKtAufteilung.Location = new Point(321, 360);
            this.buttonKtAufteilung.Name = "buttonKtAufteilung";
            this.buttonKtAufteilung.TabIndex = 10;
            this.buttonKtAufteilung.Text = "KT Aufteilung";
            this.buttonKtAufteilung.UseVisualStyleBackColor = true;
            this.buttonKtAufteilung.Click += new EventHandler(this.buttonKtAufteilung_Click);
            // 
            // RechnungControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "RechnungControl";
            this.Size = new Size(1247, 387);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)this.dataGridViewRechnung).EndInit();
            this.ResumeLayout(false);
        }
    }
}
