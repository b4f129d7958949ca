/*
 * Shows a dialog listing the given positions, each with a checkbox that starts checked, and
 * returns the checked ones in SelectedPositionsToReplace. Checkbox state lives in _cbState, keyed
 * by PosIndex. The constructor seeds it, Load copies it into the grid, and OK reads it back before
 * building the result in the original position order. A separate long-text window, opened with the
 * Langtext button, then follows the grid's selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;


namespace AVALibrary.TextBrowser
{
    public class FormReplaceByStamm : AvaForm
    {

        readonly LanbeVio.DataTypes.Pos.PositionCollection _affectedPositions;

        /// <summary>
        /// Keyed by PosIndex, so positions sharing a PosIndex share one entry, and the last such
        /// grid row read wins in SaveCbState.
        /// </summary>
        readonly Dictionary<string, bool> _cbState;

        /// <summary>
        /// Created on first use by UpdateLangtextView, created again if the user has closed it, and
        /// disposed together with this form.
        /// </summary>
        General.FormLangtextView _formLangtextView;

        /// <summary>
        /// Stays empty if the dialog is cancelled or closed without pressing OK.
        /// </summary>
        public LanbeVio.DataTypes.Pos.PositionCollection SelectedPositionsToReplace { get; private set; } = new LanbeVio.DataTypes.Pos.PositionCollection();

        #region Windows.Forms
        System.ComponentModel.IContainer components = null;

        System.Windows.Forms.Label label1;

        System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        AvaButton buttonCancel;

        AvaButton buttonOk;

        AvaDataGridView dataGridView;

        AvaButton buttonLangtext;

        Label label2;
        System.Windows.Forms.PictureBox pictureBoxWarning;


        public FormReplaceByStamm(DataControl dc, LanbeVio.DataTypes.Pos.PositionCollection affectedPositions)
            : base(dc)
        {
            _affectedPositions = affectedPositions;
            _cbState = new Dictionary<string, bool>();
            foreach (LanbeVio.DataTypes.Pos.Position p in _affectedPositions)
                _cbState[p.PosIndex] = true;

            InitializeComponent();
        }

        private void LvImportUnknownOrigin_Load(object sender, EventArgs e)
        {
			pictureBoxWarning.Image = SystemIcons.Warning.ToBitmap();

			// Columns must exist before FillDataGrid writes rows into them by name.
			InitDataGrid();
            FillDataGrid();
        }

        void InitDataGrid()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns(
                "Cb".AsBool(),
                nameof(LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass.PosIndex),
                "Position",
                nameof(LanbeVio.DataTypes.Pos.Position.ContentId).AsDecimal(),
                nameof(LanbeVio.DataTypes.Pos.Position.Stichwort)
            );
            // UpdateLangtextView looks up the grid's SelectedIndex string in _affectedPositions,
            // so it relies on PosIndex being the selection key set here.
            dataGridView.SetSingleSelect(nameof(LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass.PosIndex));
            dataGridView.SetCheckboxColumn("Cb");
            dataGridView.SetHiddenColumn(nameof(LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass.PosIndex));
            // Column width comes from the display length of a Folgeposition number together with
            // the header text.
            dataGridView.SetColumn(
                "Position", Properties.Resources.FormReplaceByStamm_ColPosition, AvaDataType.Text,
                Dc.Project.Positions.GetPosNumberDisplayLength(
                    Dc.ConfigPrg.UiP,
                    LanbeVio.DataTypes.Pos.Enums.PosTyp.Folgeposition,
                    Properties.Resources.FormReplaceByStamm_ColPosition
                ), false, true
            );
            dataGridView.SetHiddenColumn(nameof(LanbeVio.DataTypes.Pos.Position.ContentId));
            dataGridView.SetColumn(nameof(LanbeVio.DataTypes.Pos.Position.Stichwort), Properties.Resources.FormReplaceByStamm_ColStichwort, AvaDataType.Text, 80, true, true);
        }

        void FillDataGrid()
        {
            // Bulk-adding between BeginLoadData and EndLoadData suspends DataTable notifications
            // and constraint checks until the load ends.
            dataGridView.DataTable.BeginLoadData();
            foreach (var p in _affectedPositions)
            {
                DataRow row = dataGridView.DataTable.NewRow();
                // Taken from _cbState, so every box is checked on first display.
                row["Cb"] = _cbState[p.PosIndex];
                row[nameof(LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass.PosIndex)] = p.PosIndex;
                row["Position"] = p.PrintPosNumber(false, "Z", false);
                row[nameof(LanbeVio.DataTypes.Pos.Position.ContentId)] = p.ContentId;
                row[nameof(LanbeVio.DataTypes.Pos.Position.Stichwort)] = p.Stichwort;

                dataGridView.DataTable.Rows.Add(row);
            }
            dataGridView.DataTable.EndLoadData();

            dataGridView.PerformFormat();
        }

        private void SaveCbState()
        {
            foreach (DataGridViewRow dgRow in dataGridView.Rows)
            {
                // Null cells and keys unknown to _cbState are skipped, so only seeded positions
                // are updated.
                string posIndex = dgRow.Cells[nameof(LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass.PosIndex)].Value?.ToString();
                if (posIndex != null && _cbState.ContainsKey(posIndex))
                    _cbState[posIndex] = (bool)dgRow.Cells["Cb"].Value;
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            SaveCbState();
            // Rebuilt from scratch, then filled by walking _affectedPositions. For example, with
            // positions A, B, C and B unchecked, the result is A, C.
            SelectedPositionsToReplace = new LanbeVio.DataTypes.Pos.PositionCollection();
            foreach (var p in _affectedPositions)
            {
                if (_cbState.TryGetValue(p.PosIndex, out bool selected) && selected)
                    SelectedPositionsToReplace.Add(p);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonLangtext_Click(object sender, EventArgs e)
        {
            UpdateLangtextView(false);
        }

        void UpdateLangtextView(bool onlyUpdate)
        {
            // No selected row means there is nothing to show.
            if (string.IsNullOrEmpty(dataGridView.SelectedIndex))
                return;
            if (_formLangtextView == null || _formLangtextView.IsDisposed)
            {
                // Selection changes pass true, so they only refresh a window that is already open;
                // only the button may open one.
                if (onlyUpdate)
                    return;
                _formLangtextView = new General.FormLangtextView(Dc, Dc.Project, this, General.FormLangtextView.FormMode.ViewOnly);
            }
            LanbeVio.DataTypes.Pos.Position pos = _affectedPositions[dataGridView.SelectedIndex];
            _formLangtextView.SetLangtextView(pos, true, null, pos.ContentId, LanbeVio.DataTypes.Pos.Enums.ContentOrigin.None, null);
            _formLangtextView.Show();
        }

        private void dataGridView_SelectedRowChanged(object sender, EventArgs e)
        {
            UpdateLangtextView(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                // The long-text window is not added to components, so it is disposed here.
                _formLangtextView?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 3-column by 4-row table. The warning icon spans the first two rows on the left,
        /// beside the heading and the instruction label with the Langtext button. The grid spans
        /// all columns, and OK and Cancel sit in the bottom row. Cancel is both CancelButton and
        /// DialogResult.Cancel, so it closes without touching the result.
        /// </summary>
        void InitializeComponent()
        {
            Text = "Positionen durch Stamm ersetzen";
            tableLayoutPanel1 = new TableLayoutPanel();
            label1 = new Label() { AutoSize = true};

            label2 = new Label() { AutoSize = true };
            pictureBoxWarning = new System.Windows.Forms.PictureBox();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxWarning)).BeginInit();
            SuspendLayout();
            tableLayoutPanel1.SetColumnSpan(label1, 2);
            label1.Dock = DockStyle.Fill;
            label1.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(52, 0);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(369, 46);
            label1.TabIndex = 1;
            label1.Text = "Mehrere unterschiedliche Texte mit dieser Nummer vorhanden!";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            buttonLangtext = new AvaButton();
            buttonLangtext.Location = new System.Drawing.Point(320, 49);
            buttonLangtext.Name = "buttonLangtext";
            buttonLangtext.TabIndex = 5;
            buttonLangtext.Text = "Langtext";
            buttonLangtext.UseVisualStyleBackColor = true;
            buttonLangtext.Click += new EventHandler(buttonLangtext_Click);
            buttonOk = new AvaButton();
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOk.Location = new System.Drawing.Point(214, 234);
            buttonOk.Name = "buttonOk";
            buttonOk.TabIndex = 2;
            buttonOk.Text = "Okay";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonAdd_Click);
			dataGridView = new AvaDataGridView();
			((System.ComponentModel.ISupportInitialize)(dataGridView)).BeginInit();
			dataGridView.AllowUserToAddRows = false;
			dataGridView.AllowUserToDeleteRows = false;
			dataGridView.AllowUserToResizeColumns = false;
			dataGridView.AllowUserToResizeRows = false;
			dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			tableLayoutPanel1.SetColumnSpan(dataGridView, 3);
            dataGridView.EnableCompactMode = false;
			dataGridView.Location = new System.Drawing.Point(2, 78);
			dataGridView.Margin = new Padding(2);
			dataGridView.MultiSelect = false;
			dataGridView.Name = "dataGridView";
			dataGridView.ReadOnly = true;
			dataGridView.RowHeadersVisible = false;
			dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridView.RowTemplate.Height = 24;
			dataGridView.SelectedIndex = "";
			dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
			dataGridView.ShowCellToolTips = false;
			dataGridView.Size = new System.Drawing.Size(419, 151);
			dataGridView.TabIndex = 0;
			dataGridView.VirtualMode = true;
            dataGridView.SelectedRowChanged += new EventHandler(dataGridView_SelectedRowChanged);
            buttonCancel = new AvaButton();
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(320, 234);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 11;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;

            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel1.Controls.Add(buttonCancel, 2, 3);
            tableLayoutPanel1.Controls.Add(buttonOk, 1, 3);
            tableLayoutPanel1.Controls.Add(label1, 1, 0);
            tableLayoutPanel1.Controls.Add(dataGridView, 0, 2);
            tableLayoutPanel1.Controls.Add(buttonLangtext, 2, 1);
            tableLayoutPanel1.Controls.Add(pictureBoxWarning, 0, 0);
            tableLayoutPanel1.Controls.Add(label2, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(423, 261);
            tableLayoutPanel1.TabIndex = 9;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = buttonCancel;
            this.ClientSize = new System.Drawing.Size(423, 261);
            this.Controls.Add(tableLayoutPanel1);
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(396, 300);
            this.Name = "FormReplaceByStamm";
            this.Load += new EventHandler(LvImportUnknownOrigin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            pictureBoxWarning.Dock = DockStyle.Fill;
            pictureBoxWarning.Location = new System.Drawing.Point(3, 3);
            pictureBoxWarning.Name = "pictureBoxWarning";
            tableLayoutPanel1.SetRowSpan(pictureBoxWarning, 2);
			pictureBoxWarning.Size = new System.Drawing.Size(44, 70);
			pictureBoxWarning.TabIndex = 13;
			pictureBoxWarning.TabStop = false;
            label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(53, 61);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(246, 15);
            label2.TabIndex = 12;
            label2.Text = "Wählen Sie die Texte, die ersetzt werden sollen:";
            ((System.ComponentModel.ISupportInitialize)(pictureBoxWarning)).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
