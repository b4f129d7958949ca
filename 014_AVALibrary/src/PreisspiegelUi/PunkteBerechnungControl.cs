/*
 * Edits the points-scoring settings of a ZuschlagsKriterium in a WinForms control. InitControl
 * fills the model combo box with PunkteBerechnung objects and sets up the two-column value/points
 * grid. SetControl then copies a criterion into the widgets, and SaveControl writes the widgets
 * back into a criterion. Whenever a model is chosen, SetFormToMode shows or hides the table row,
 * the best-value row and the malus row to match that model. SetControl fills the DataTable that
 * InitControl prepares, so InitControl must run first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;

namespace AVALibrary.PreisspiegelUi
{
    public class PunkteBerechnungControl : LanbeVio.UiControls.AvaUserControl
    {
        private IContainer components = null;
        private System.Windows.Forms.Label labelModel;
        private LanbeVio.UiControls.AvaComboBox comboBox;
        private LanbeVio.UiControls.AbisPercentTextBox textBoxMalus;
        private System.Windows.Forms.Label labelMalus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
        private System.Windows.Forms.Label labelTableValues;
        private System.Windows.Forms.GroupBox groupBoxBestwert;
        private LanbeVio.UiControls.AvaComboBox comboBoxEqu;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxBestValueTarget;
        private System.Windows.Forms.RadioButton radioButtonBestValueCustom;
        private System.Windows.Forms.RadioButton radioButtonBestValueLowest;
        private System.Windows.Forms.RadioButton radioButtonBestValueHighest;
        private System.Windows.Forms.Label labelBestwert;
        private System.Windows.Forms.Label labelMaxPunkte;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxMaxPunkte;
        private System.Windows.Forms.Label labelMinPunkte;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxMinPunkte;

        /// <summary>
        /// Applies the layout for zk's stored model, not for the combo box selection, so the
        /// best-value row updates at once.
        /// </summary>
        public void SetBestWertSelectable(ZuschlagsKriterium zk, bool value)
        {
            _bestWertSelectable = value;
            SetFormToMode(zk.ScoreCalc);
        }

        /// <summary>
        /// Starts true. When false, SetFormToMode hides the best-value row for every model.
        /// </summary>
        private bool _bestWertSelectable = true;

        public PunkteBerechnungControl()
        {
            InitializeComponent();
        }

        public void InitControl(LanbeVio.DataControl dc)
        {
            comboBox.Items.Clear();
            // The items are PunkteBerechnung objects. The selection handlers and SaveControl
            // depend on this through their `is PunkteBerechnung` checks.
            var allTypes = PunkteBerechnung.GetAllTypes().ToList();

            comboBox.Items.AddRange(allTypes.ToArray());

            dataGridView.InitDataTable(dc.ConfigPrg.UiP);
            dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
            dataGridView.InitDataColumns("Wert", "Punkte".AsDecimal());
            dataGridView.SetColumn("Wert", Resources.PunkteBerechnungControl_ColWert);
            dataGridView.SetColumn("Punkte", Resources.PunkteBerechnungControl_ColPunkte);
            dataGridView.CellJumpInfo = new() { { "Wert", new EditCellJumpInfo("Wert", "Punkte", false, null) }, { "Punkte", new EditCellJumpInfo("Punkte", "Wert", true, null) } };
        }

        public void SetControl(ZuschlagsKriterium zk)
        {
            // FindString returns the first item whose text starts with the display string, or -1
            // if none does, which clears the selection. A change of selection raises
            // SelectedValueChanged, which re-lays out the form.
            comboBox.SelectedIndex = comboBox.FindString(zk.ScoreCalc.FullDisplay);

            textBoxMinPunkte.DecimalValue = zk.MinPoints;
            textBoxMaxPunkte.DecimalValue = zk.MaxPoints;

            textBoxMalus.DecimalValue = zk.Malus;

            // Clearing first keeps repeated SetControl calls from piling up rows.
            dataGridView.DataTable.Clear();
            foreach (var pair in zk.ValuePointMap)
            {
                System.Data.DataRow dr = dataGridView.DataTable.NewRow();
                dr["Wert"] = pair.Key;
                dr["Punkte"] = pair.Value;

                dataGridView.DataTable.Rows.Add(dr);
            }

            // Defaults the comparator to "=". If TvMode matches no case below, the radio buttons
            // keep their earlier state.
            comboBoxEqu.SelectedIndex = 0;
            switch (zk.PointSource.TvMode)
            {
                case PunkteSource.TargetValueMode.EqualTargetValue:
                    radioButtonBestValueCustom.Checked = true;
                    comboBoxEqu.SelectedIndex = 0;
                    break;
                case PunkteSource.TargetValueMode.HigherEqualTargetValue:
                    radioButtonBestValueCustom.Checked = true;
                    comboBoxEqu.SelectedIndex = 1;
                    break;
                case PunkteSource.TargetValueMode.LowerEqualTargetValue:
                    radioButtonBestValueCustom.Checked = true;
                    comboBoxEqu.SelectedIndex = 2;
                    break;
                case PunkteSource.TargetValueMode.Highest:
                    radioButtonBestValueHighest.Checked = true;
                    break;
                case PunkteSource.TargetValueMode.Lowest:
                    radioButtonBestValueLowest.Checked = true;
                    break;
            }

            // The target value is copied whatever the mode is, so it survives switching between
            // radio buttons.
            textBoxBestValueTarget.DecimalValue = zk.PointSource.TargetValue;
        }

        public void SetBestwertSection(bool set)
        {
            labelBestwert.Visible = set;
            groupBoxBestwert.Visible = set;
            // Row 3 of the table holds both the Bestwert label and its group box.
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, 3, set);
        }

        protected override void ApplyCustomDpiLayout()
        {
            // Re-applies row visibility after a DPI layout pass. Nothing happens while no model is
            // selected.
            var selectedPunkteBerechnung = comboBox.SelectedItem as PunkteBerechnung;
            if (selectedPunkteBerechnung is not null) SetFormToMode(selectedPunkteBerechnung);
        }

        public void SaveControl(ZuschlagsKriterium zk)
        {
            // Commits a cell still being edited, so the last typed value is in the grid before the
            // rows are read.
            if (dataGridView.IsCurrentCellInEditMode)
            {
                dataGridView.EndEdit();
            }

            // With no selection, ScoreCalc keeps its previous value.
            if (comboBox.SelectedItem is PunkteBerechnung pb) zk.ScoreCalc = pb;

            zk.MinPoints = textBoxMinPunkte.DecimalValue;
            zk.MaxPoints = textBoxMaxPunkte.DecimalValue;

            zk.Malus = textBoxMalus.DecimalValue;

            //Wertepunkte
            zk.ValuePointMap = new();
            // The map is rebuilt from scratch on each save, so deleted rows drop out.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Skips rows whose Wert cell holds DBNull instead of a string.
                if (row.Cells["Wert"].Value is DBNull) continue;

                var value = (string)row.Cells["Wert"].Value;
                if (value == null) continue;
                var points = dataGridView.GetDecimalValue(dataGridView.GetColumn("Punkte").Index, row.Index);

                // Skips empty values. On duplicates, TryAdd keeps the first row: rows "A"→5 and
                // then "A"→8 store A→5.
                if (!string.IsNullOrEmpty(value)) zk.ValuePointMap.TryAdd(value, points);
            }

            if (radioButtonBestValueHighest.Checked) zk.PointSource.TvMode = PunkteSource.TargetValueMode.Highest;
            if (radioButtonBestValueLowest.Checked) zk.PointSource.TvMode = PunkteSource.TargetValueMode.Lowest;
            // If the custom option is checked but no comparator is selected, TvMode stays as it
            // was.
            if (radioButtonBestValueCustom.Checked)
            {
                if (comboBoxEqu.SelectedIndex == 0) zk.PointSource.TvMode = PunkteSource.TargetValueMode.EqualTargetValue;
                if (comboBoxEqu.SelectedIndex == 1) zk.PointSource.TvMode = PunkteSource.TargetValueMode.HigherEqualTargetValue;
                if (comboBoxEqu.SelectedIndex == 2) zk.PointSource.TvMode = PunkteSource.TargetValueMode.LowerEqualTargetValue;
            }
            // Saved even when the target box is disabled.
            zk.PointSource.TargetValue = textBoxBestValueTarget.DecimalValue;
        }

        private void SetFormToMode(PunkteBerechnung pb)
        {
            bool wpMode = pb == PunkteBerechnung.Manuell;
            // Punktemalus is in both this list and maMode, so it shows the best-value row and the
            // malus row together.
            bool bwMode = _bestWertSelectable && (pb == PunkteBerechnung.SkalierungBestwert || pb == PunkteBerechnung.SkalierungMinMax || pb == PunkteBerechnung.VerhaeltnisBestwert || pb == PunkteBerechnung.Punktemalus);
            bool maMode = pb == PunkteBerechnung.Punktemalus;

            labelTableValues.Visible = wpMode;
            dataGridView.Visible = wpMode;
            // Row 2 is percent-sized. At 100 it takes all leftover height, and at 0 it collapses.
            tableLayoutPanel.RowStyles[2].Height = wpMode ? 100 : 0;

            SetBestwertSection(bwMode);

            labelMalus.Visible = maMode;
            textBoxMalus.Visible = maMode;
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, 4, maMode);
        }

        private void comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBox.SelectedItem is PunkteBerechnung pb)
            {
                SetFormToMode(pb);
            }
        }

        private void radioButtonBestValueCustom_CheckedChanged(object sender, EventArgs e)
        {
            // The target box and the comparator are enabled only for the custom option. The
            // designer starts the target box disabled to match.
            textBoxBestValueTarget.Enabled = comboBoxEqu.Enabled = radioButtonBestValueCustom.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 4-column, 5-row table: model, min/max points, value table, best value, then
        /// malus. SetFormToMode shows or hides rows by these indexes.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelModel = new System.Windows.Forms.Label();
            this.comboBox = new LanbeVio.UiControls.AvaComboBox();
            this.labelMalus = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxMalus = new LanbeVio.UiControls.AbisPercentTextBox();
            this.dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            this.labelTableValues = new System.Windows.Forms.Label();
            this.groupBoxBestwert = new System.Windows.Forms.GroupBox();
            this.comboBoxEqu = new LanbeVio.UiControls.AvaComboBox();
            this.textBoxBestValueTarget = new LanbeVio.UiControls.AbisMengenTextBox();
            this.radioButtonBestValueCustom = new System.Windows.Forms.RadioButton();
            this.radioButtonBestValueLowest = new System.Windows.Forms.RadioButton();
            this.radioButtonBestValueHighest = new System.Windows.Forms.RadioButton();
            this.labelBestwert = new System.Windows.Forms.Label();
            this.labelMaxPunkte = new System.Windows.Forms.Label();
            this.textBoxMaxPunkte = new LanbeVio.UiControls.AbisMengenTextBox();
            this.labelMinPunkte = new System.Windows.Forms.Label();
            this.textBoxMinPunkte = new LanbeVio.UiControls.AbisMengenTextBox();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.groupBoxBestwert.SuspendLayout();
            this.SuspendLayout();
            //
            // labelModel
            //
            this.labelModel.AutoSize = true;
            this.labelModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelModel.Location = new System.Drawing.Point(3, 0);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(134, 30);
            this.labelModel.TabIndex = 28;
            this.labelModel.Text = "Bewertungsmodell";
            this.labelModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // comboBox
            //
            this.tableLayoutPanel.SetColumnSpan(this.comboBox, 3);
            this.comboBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(143, 3);
            this.comboBox.Name = "comboBox";
            this.comboBox.TabIndex = 27;
            this.comboBox.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            //
            // labelMalus
            //
            this.labelMalus.AutoSize = true;
            this.labelMalus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMalus.Location = new System.Drawing.Point(3, 237);
            this.labelMalus.Name = "labelMalus";
            this.labelMalus.Size = new System.Drawing.Size(134, 30);
            this.labelMalus.TabIndex = 31;
            this.labelMalus.Text = "Malus pro [%] Abweichung";
            this.labelMalus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.textBoxMalus, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.labelMalus, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.labelModel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.comboBox, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.dataGridView, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.labelTableValues, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.groupBoxBestwert, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.labelBestwert, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.labelMaxPunkte, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.textBoxMaxPunkte, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.labelMinPunkte, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.textBoxMinPunkte, 1, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(481, 267);
            this.tableLayoutPanel.TabIndex = 32;
            //
            // textBoxMalus
            //
            this.textBoxMalus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(240)))));
            this.textBoxMalus.DecimalDigits = 2;
            this.textBoxMalus.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxMalus.DelayedTextChangedTimeout = 3000;
            this.textBoxMalus.InputMask = LanbeVio.UiControls.TextBoxInputMask.Decimal;
            this.textBoxMalus.Location = new System.Drawing.Point(143, 240);
            this.textBoxMalus.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.textBoxMalus.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxMalus.Name = "textBoxMalus";
            this.textBoxMalus.Size = new System.Drawing.Size(60, 24);
            this.textBoxMalus.TabIndex = 30;
            //
            // dataGridView
            //
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanel.SetColumnSpan(this.dataGridView, 3);
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.EnableCompactMode = false;
            this.dataGridView.Location = new System.Drawing.Point(143, 63);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersWidth = 20;
            this.dataGridView.SelectedIndex = "";
            this.dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
            this.dataGridView.ShowCellToolTips = false;
            this.dataGridView.Size = new System.Drawing.Size(335, 71);
            this.dataGridView.TabIndex = 32;
            this.dataGridView.VirtualMode = true;
            //
            // labelTableValues
            //
            this.labelTableValues.AutoSize = true;
            this.labelTableValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTableValues.Location = new System.Drawing.Point(3, 60);
            this.labelTableValues.Name = "labelTableValues";
            this.labelTableValues.Size = new System.Drawing.Size(134, 77);
            this.labelTableValues.TabIndex = 33;
            this.labelTableValues.Text = "Tabellenwerte";
            this.labelTableValues.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // groupBoxBestwert
            //
            this.tableLayoutPanel.SetColumnSpan(this.groupBoxBestwert, 3);
            this.groupBoxBestwert.Controls.Add(this.comboBoxEqu);
            this.groupBoxBestwert.Controls.Add(this.textBoxBestValueTarget);
            this.groupBoxBestwert.Controls.Add(this.radioButtonBestValueCustom);
            this.groupBoxBestwert.Controls.Add(this.radioButtonBestValueLowest);
            this.groupBoxBestwert.Controls.Add(this.radioButtonBestValueHighest);
            this.groupBoxBestwert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxBestwert.Location = new System.Drawing.Point(143, 140);
            this.groupBoxBestwert.Name = "groupBoxBestwert";
            this.groupBoxBestwert.Size = new System.Drawing.Size(335, 94);
            this.groupBoxBestwert.TabIndex = 34;
            this.groupBoxBestwert.TabStop = false;
            //
            // comboBoxEqu
            //
            this.comboBoxEqu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEqu.FormattingEnabled = true;
            this.comboBoxEqu.Items.AddRange(new object[] {
            "=",
            "≥",
            "≤"});
            this.comboBoxEqu.Location = new System.Drawing.Point(90, 59);
            this.comboBoxEqu.Name = "comboBoxEqu";
            this.comboBoxEqu.Size = new System.Drawing.Size(40, 24);
            this.comboBoxEqu.TabIndex = 4;
            //
            // textBoxBestValueTarget
            //
            this.textBoxBestValueTarget.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
            this.textBoxBestValueTarget.DecimalDigits = 2;
            this.textBoxBestValueTarget.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxBestValueTarget.DelayedTextChangedTimeout = 3000;
            this.textBoxBestValueTarget.Enabled = false;
            this.textBoxBestValueTarget.InputMask = LanbeVio.UiControls.TextBoxInputMask.Decimal;
            this.textBoxBestValueTarget.Location = new System.Drawing.Point(138, 59);
            this.textBoxBestValueTarget.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxBestValueTarget.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxBestValueTarget.Name = "textBoxBestValueTarget";
            this.textBoxBestValueTarget.Size = new System.Drawing.Size(52, 24);
            this.textBoxBestValueTarget.TabIndex = 3;
            //
            // radioButtonBestValueCustom
            //
            this.radioButtonBestValueCustom.AutoSize = true;
            this.radioButtonBestValueCustom.Location = new System.Drawing.Point(6, 63);
            this.radioButtonBestValueCustom.Name = "radioButtonBestValueCustom";
            this.radioButtonBestValueCustom.Size = new System.Drawing.Size(70, 19);
            this.radioButtonBestValueCustom.TabIndex = 2;
            this.radioButtonBestValueCustom.TabStop = true;
            this.radioButtonBestValueCustom.Text = " Zielwert";
            this.radioButtonBestValueCustom.UseVisualStyleBackColor = true;
            this.radioButtonBestValueCustom.CheckedChanged += new System.EventHandler(this.radioButtonBestValueCustom_CheckedChanged);
            //
            // radioButtonBestValueLowest
            //
            this.radioButtonBestValueLowest.AutoSize = true;
            this.radioButtonBestValueLowest.Location = new System.Drawing.Point(6, 37);
            this.radioButtonBestValueLowest.Name = "radioButtonBestValueLowest";
            this.radioButtonBestValueLowest.Size = new System.Drawing.Size(83, 19);
            this.radioButtonBestValueLowest.TabIndex = 1;
            this.radioButtonBestValueLowest.TabStop = true;
            this.radioButtonBestValueLowest.Text = "Niedrigster";
            this.radioButtonBestValueLowest.UseVisualStyleBackColor = true;
            //
            // radioButtonBestValueHighest
            //
            this.radioButtonBestValueHighest.AutoSize = true;
            this.radioButtonBestValueHighest.Location = new System.Drawing.Point(6, 10);
            this.radioButtonBestValueHighest.Name = "radioButtonBestValueHighest";
            this.radioButtonBestValueHighest.Size = new System.Drawing.Size(73, 19);
            this.radioButtonBestValueHighest.TabIndex = 0;
            this.radioButtonBestValueHighest.TabStop = true;
            this.radioButtonBestValueHighest.Text = "Höchster";
            this.radioButtonBestValueHighest.UseVisualStyleBackColor = true;
            //
            // labelBestwert
            //
            this.labelBestwert.AutoSize = true;
            this.labelBestwert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBestwert.Location = new System.Drawing.Point(3, 137);
            this.labelBestwert.Name = "labelBestwert";
            this.labelBestwert.Size = new System.Drawing.Size(134, 100);
            this.labelBestwert.TabIndex = 35;
            this.labelBestwert.Text = "Bestwert";
            this.labelBestwert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // labelMaxPunkte
            //
            this.labelMaxPunkte.AutoSize = true;
            this.labelMaxPunkte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMaxPunkte.Location = new System.Drawing.Point(256, 36);
            this.labelMaxPunkte.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.labelMaxPunkte.Name = "labelMaxPunkte";
            this.labelMaxPunkte.Size = new System.Drawing.Size(109, 24);
            this.labelMaxPunkte.TabIndex = 39;
            this.labelMaxPunkte.Text = "Maximale Punkte";
            //
            // textBoxMaxPunkte
            //
            this.textBoxMaxPunkte.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
            this.textBoxMaxPunkte.DecimalDigits = 2;
            this.textBoxMaxPunkte.DecimalValue = new decimal(new int[] { 10000, 0, 0, 131072 });
            this.textBoxMaxPunkte.DelayedTextChangedTimeout = 3000;
            this.textBoxMaxPunkte.InputMask = LanbeVio.UiControls.TextBoxInputMask.Decimal;
            this.textBoxMaxPunkte.Location = new System.Drawing.Point(372, 33);
            this.textBoxMaxPunkte.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxMaxPunkte.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxMaxPunkte.Name = "textBoxMaxPunkte";
            this.textBoxMaxPunkte.Size = new System.Drawing.Size(52, 24);
            this.textBoxMaxPunkte.TabIndex = 37;
            this.textBoxMaxPunkte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // labelMinPunkte
            //
            this.labelMinPunkte.AutoSize = true;
            this.labelMinPunkte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMinPunkte.Location = new System.Drawing.Point(4, 36);
            this.labelMinPunkte.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.labelMinPunkte.Name = "labelMinPunkte";
            this.labelMinPunkte.Size = new System.Drawing.Size(132, 24);
            this.labelMinPunkte.TabIndex = 38;
            this.labelMinPunkte.Text = "Minimale Punkte";
            //
            // textBoxMinPunkte
            //
            this.textBoxMinPunkte.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
            this.textBoxMinPunkte.DecimalDigits = 2;
            this.textBoxMinPunkte.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxMinPunkte.DelayedTextChangedTimeout = 3000;
            this.textBoxMinPunkte.InputMask = LanbeVio.UiControls.TextBoxInputMask.Decimal;
            this.textBoxMinPunkte.Location = new System.Drawing.Point(143, 33);
            this.textBoxMinPunkte.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxMinPunkte.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxMinPunkte.Name = "textBoxMinPunkte";
            this.textBoxMinPunkte.Size = new System.Drawing.Size(52, 24);
            this.textBoxMinPunkte.TabIndex = 36;
            this.textBoxMinPunkte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // PunkteBerechnungControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "PunkteBerechnungControl";
            this.Size = new System.Drawing.Size(481, 267);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.groupBoxBestwert.ResumeLayout(false);
            this.groupBoxBestwert.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
