namespace AVALibrary.PreisspiegelUi;

partial class AvaProjektPreiseingabe
{
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        label6 = new System.Windows.Forms.Label();
        textBoxEH = new LanbeVio.UiControls.AbisTextBox();
        textBoxMenge = new LanbeVio.UiControls.AbisMengenTextBox();
        label5 = new System.Windows.Forms.Label();
        tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
        groupSelector = new AVALibrary.Selectors.GroupSelector();
        tableLayoutPanelSumLabel = new System.Windows.Forms.TableLayoutPanel();
        labelGroupSum = new System.Windows.Forms.Label();
        labelUlgSum = new System.Windows.Forms.Label();
        checkBoxNachlaesse = new System.Windows.Forms.CheckBox();
        timerUpdateGroupSum = new System.Windows.Forms.Timer(components);
        tableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
        tableLayoutPanelSumLabel.SuspendLayout();
        SuspendLayout();
        // 
        // label6
        // 
        label6.Dock = System.Windows.Forms.DockStyle.Fill;
        label6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        label6.Location = new System.Drawing.Point(1058, 7);
        label6.Margin = new System.Windows.Forms.Padding(0);
        label6.Name = "label6";
        label6.Size = new System.Drawing.Size(63, 13);
        label6.TabIndex = 22;
        label6.Text = "Einheit";
        label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxEH
        // 
        textBoxEH.DelayedTextChangedTimeout = 3000;
        textBoxEH.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxEH.Location = new System.Drawing.Point(1061, 23);
        textBoxEH.Name = "textBoxEH";
        textBoxEH.ReadOnly = true;
        textBoxEH.Size = new System.Drawing.Size(42, 24);
        textBoxEH.TabIndex = 21;
        textBoxEH.TabStop = false;
        // 
        // textBoxMenge
        // 
        textBoxMenge.BackColor = System.Drawing.SystemColors.Control;
        textBoxMenge.DecimalDigits = 2;
        textBoxMenge.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
        textBoxMenge.DelayedTextChangedTimeout = 3000;
        textBoxMenge.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxMenge.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxMenge.Location = new System.Drawing.Point(998, 23);
        textBoxMenge.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxMenge.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxMenge.Name = "textBoxMenge";
        textBoxMenge.ReadOnly = true;
        textBoxMenge.TabIndex = 19;
        textBoxMenge.TabStop = false;
        // 
        // label5
        // 
        label5.Dock = System.Windows.Forms.DockStyle.Fill;
        label5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        label5.Location = new System.Drawing.Point(995, 7);
        label5.Margin = new System.Windows.Forms.Padding(0);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(63, 13);
        label5.TabIndex = 20;
        label5.Text = "Menge";
        label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 3;
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
        tableLayoutPanel.Controls.Add(label6, 2, 0);
        tableLayoutPanel.Controls.Add(dataGridView, 0, 2);
        tableLayoutPanel.Controls.Add(textBoxMenge, 1, 1);
        tableLayoutPanel.Controls.Add(groupSelector, 0, 0);
        tableLayoutPanel.Controls.Add(label5, 1, 0);
        tableLayoutPanel.Controls.Add(tableLayoutPanelSumLabel, 0, 3);
        tableLayoutPanel.Controls.Add(textBoxEH, 2, 1);
        tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel.Margin = new System.Windows.Forms.Padding(2);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 4;
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new System.Drawing.Size(1121, 449);
        tableLayoutPanel.TabIndex = 25;
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
        dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel.SetColumnSpan(dataGridView, 3);
        dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
        dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new System.Drawing.Point(3, 53);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.RowHeadersVisible = false;
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new System.Drawing.Size(1115, 370);
        dataGridView.TabIndex = 23;
        dataGridView.VirtualMode = true;
        dataGridView.SelectedRowChanged += dataGridView_SelectedRowChanged;
        dataGridView.CellEnter += dataGridView_CellEnter;
        dataGridView.RowLeave += dataGridViewPreis_RowLeave;
        // 
        // groupSelector
        // 
        groupSelector.Dock = System.Windows.Forms.DockStyle.Fill;
        groupSelector.EnableUlg = false;
        groupSelector.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        groupSelector.HideStichwort = false;
        groupSelector.LogicalLabelRowHeight = 18;
        groupSelector.Location = new System.Drawing.Point(2, 2);
        groupSelector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        groupSelector.MinimumSize = new System.Drawing.Size(0, 0);
        groupSelector.Name = "groupSelector";
        tableLayoutPanel.SetRowSpan(groupSelector, 2);
        groupSelector.Size = new System.Drawing.Size(991, 45);
        groupSelector.TabIndex = 24;
        // 
        // tableLayoutPanelSumLabel
        // 
        tableLayoutPanelSumLabel.ColumnCount = 3;
        tableLayoutPanel.SetColumnSpan(tableLayoutPanelSumLabel, 3);
        tableLayoutPanelSumLabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanelSumLabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
        tableLayoutPanelSumLabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanelSumLabel.Controls.Add(labelGroupSum, 0, 0);
        tableLayoutPanelSumLabel.Controls.Add(labelUlgSum, 2, 0);
        tableLayoutPanelSumLabel.Controls.Add(checkBoxNachlaesse, 1, 0);
        tableLayoutPanelSumLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelSumLabel.Location = new System.Drawing.Point(0, 426);
        tableLayoutPanelSumLabel.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelSumLabel.Name = "tableLayoutPanelSumLabel";
        tableLayoutPanelSumLabel.RowCount = 1;
        tableLayoutPanelSumLabel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelSumLabel.Size = new System.Drawing.Size(1121, 23);
        tableLayoutPanelSumLabel.TabIndex = 26;
        // 
        // labelGroupSum
        // 
        labelGroupSum.AutoSize = true;
        labelGroupSum.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        labelGroupSum.Location = new System.Drawing.Point(3, 0);
        labelGroupSum.Name = "labelGroupSum";
        labelGroupSum.Size = new System.Drawing.Size(91, 13);
        labelGroupSum.TabIndex = 25;
        labelGroupSum.Text = "Bereichs-Summe";
        labelGroupSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelUlgSum
        // 
        labelUlgSum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        labelUlgSum.AutoSize = true;
        labelUlgSum.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        labelUlgSum.Location = new System.Drawing.Point(1052, 0);
        labelUlgSum.Name = "labelUlgSum";
        labelUlgSum.Size = new System.Drawing.Size(66, 13);
        labelUlgSum.TabIndex = 26;
        labelUlgSum.Text = "Ulg-Summe";
        labelUlgSum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // checkBoxNachlaesse
        // 
        checkBoxNachlaesse.AutoSize = true;
        checkBoxNachlaesse.Checked = true;
        checkBoxNachlaesse.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxNachlaesse.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxNachlaesse.Location = new System.Drawing.Point(515, 1);
        checkBoxNachlaesse.Margin = new System.Windows.Forms.Padding(1);
        checkBoxNachlaesse.Name = "checkBoxNachlaesse";
        checkBoxNachlaesse.Size = new System.Drawing.Size(77, 17);
        checkBoxNachlaesse.TabIndex = 27;
        checkBoxNachlaesse.Text = "Nachlässe";
        checkBoxNachlaesse.UseVisualStyleBackColor = true;
        checkBoxNachlaesse.CheckedChanged += checkBoxNachlaesse_CheckedChanged;
        // 
        // timerUpdateGroupSum
        // 
        timerUpdateGroupSum.Interval = 800;
        timerUpdateGroupSum.Tick += timerUpdateGroupSum_Tick;
        // 
        // AvaProjektPreiseingabe
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel);
        Margin = new System.Windows.Forms.Padding(2);
        Name = "AvaProjektPreiseingabe";
        Size = new System.Drawing.Size(1121, 449);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
        tableLayoutPanelSumLabel.ResumeLayout(false);
        tableLayoutPanelSumLabel.PerformLayout();
        ResumeLayout(false);
    }

    private AVALibrary.Selectors.GroupSelector groupSelector;
    private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
    private System.Windows.Forms.Label label6;
    private LanbeVio.UiControls.AbisTextBox textBoxEH;
    private LanbeVio.UiControls.AbisMengenTextBox textBoxMenge;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.Label labelGroupSum;
    private System.Windows.Forms.Timer timerUpdateGroupSum;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSumLabel;
    private System.Windows.Forms.Label labelUlgSum;
    private System.Windows.Forms.CheckBox checkBoxNachlaesse;
}
