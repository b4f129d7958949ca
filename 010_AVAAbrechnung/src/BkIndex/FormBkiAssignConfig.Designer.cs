namespace AVAAbrechnung.BkIndex;

partial class FormBkiAssignConfig
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
        buttonSave = new LanbeVio.UiControls.AvaButton();
        buttonClose = new LanbeVio.UiControls.AvaButton();
        saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        tableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(dataGridView, 0, 0);
        tableLayoutPanel.Controls.Add(buttonSave, 0, 1);
        tableLayoutPanel.Controls.Add(buttonClose, 1, 1);
        tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 2;
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new System.Drawing.Size(933, 519);
        tableLayoutPanel.TabIndex = 0;
        // 
        // dataGridView
        // 
        dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel.SetColumnSpan(dataGridView, 2);
        dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new System.Drawing.Point(4, 3);
        dataGridView.Margin = new System.Windows.Forms.Padding(3);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.MultiSelection;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new System.Drawing.Size(925, 483);
        dataGridView.TabIndex = 0;
        dataGridView.VirtualMode = true;
        dataGridView.PasteKeyPressed += dataGridView_PasteKeyPressed;
        // 
        // buttonSave
        // 
        buttonSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        buttonSave.Location = new System.Drawing.Point(724, 492);
        buttonSave.Name = "buttonSave";
        buttonSave.TabIndex = 1;
        buttonSave.Text = "Speichern";
        buttonSave.UseVisualStyleBackColor = true;
        buttonSave.Click += buttonSave_Click;
        // 
        // buttonClose
        // 
        buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonClose.Location = new System.Drawing.Point(830, 492);
        buttonClose.Name = "buttonClose";
        buttonClose.TabIndex = 2;
        buttonClose.Text = "Schließen";
        buttonClose.UseVisualStyleBackColor = true;
        // 
        // FormBkiAssignConfig
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = buttonClose;
        ClientSize = new System.Drawing.Size(933, 519);
        Controls.Add(tableLayoutPanel);
        Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        Name = "FormBkiAssignConfig";
        Text = "BKI Zuweisung konfigurieren";
        Load += FormBkiAssignConfig_Load;
        tableLayoutPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
        ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
    private LanbeVio.UiControls.AvaButton buttonSave;
    private LanbeVio.UiControls.AvaButton buttonClose;
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
}
