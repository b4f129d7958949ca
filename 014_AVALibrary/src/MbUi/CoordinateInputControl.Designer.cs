using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVALibrary.MbUi;

partial class CoordinateInputControl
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

    #region Vom Komponenten-Designer generierter Code

    private void InitializeComponent()
    {
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        tableLayoutPanel1 = new TableLayoutPanel();
        labelN = new Label();
        textBoxCount = new AbisNumberTextBox();
        buttonAdd = new AvaButton();
        buttonInsert = new AvaButton();
        buttonDelete = new AvaButton();
        dataGridView = new AvaDataGridView();
        panelPreview = new Panel();
        label1 = new Label();
        hyperlinkLabelControl1 = new DevExpress.XtraEditors.HyperlinkLabelControl();
        label2 = new Label();
        textBoxMultiplikator = new AbisMengenTextBox();
        tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 5;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel1.Controls.Add(labelN, 0, 0);
        tableLayoutPanel1.Controls.Add(textBoxCount, 1, 0);
        tableLayoutPanel1.Controls.Add(buttonAdd, 4, 0);
        tableLayoutPanel1.Controls.Add(buttonInsert, 4, 1);
        tableLayoutPanel1.Controls.Add(buttonDelete, 4, 2);
        tableLayoutPanel1.Controls.Add(dataGridView, 0, 1);
        tableLayoutPanel1.Controls.Add(panelPreview, 2, 4);
        tableLayoutPanel1.Controls.Add(label1, 2, 3);
        tableLayoutPanel1.Controls.Add(label2, 2, 0);
        tableLayoutPanel1.Controls.Add(textBoxMultiplikator, 3, 0);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 5;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.Size = new Size(369, 272);
        tableLayoutPanel1.TabIndex = 0;
        // 
        // labelN
        // 
        labelN.AutoSize = true;
        labelN.Dock = DockStyle.Fill;
        labelN.Location = new Point(3, 0);
        labelN.Name = "labelN";
        labelN.Size = new Size(39, 30);
        labelN.TabIndex = 0;
        labelN.Text = "n =";
        labelN.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxCount
        // 
        textBoxCount.DecimalDigits = 0;
        textBoxCount.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxCount.DelayedTextChangedTimeout = 500;
        textBoxCount.InputMask = TextBoxInputMask.None;
        textBoxCount.Location = new Point(48, 3);
        textBoxCount.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxCount.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxCount.Name = "textBoxCount";
        textBoxCount.ReadOnly = false;
        textBoxCount.Size = new Size(71, 24);
        textBoxCount.TabIndex = 1;
        // 
        // buttonAdd
        // 
        buttonAdd.Location = new Point(266, 3);
        buttonAdd.Name = "buttonAdd";
        buttonAdd.Anchor = AnchorStyles.Left;
        buttonAdd.TabIndex = 2;
        buttonAdd.Text = "Hinzufügen";
        buttonAdd.UseVisualStyleBackColor = true;
        buttonAdd.Click += buttonAdd_Click;
        // 
        // buttonInsert
        // 
        buttonInsert.Location = new Point(266, 33);
        buttonInsert.Name = "buttonInsert";
        buttonInsert.Anchor = AnchorStyles.Left;
        buttonInsert.TabIndex = 3;
        buttonInsert.Text = "Einfügen";
        buttonInsert.UseVisualStyleBackColor = true;
        buttonInsert.Click += buttonInsert_Click;
        // 
        // buttonDelete
        // 
        buttonDelete.Location = new Point(266, 63);
        buttonDelete.Name = "buttonDelete";
        buttonDelete.Anchor = AnchorStyles.Left;
        buttonDelete.TabIndex = 4;
        buttonDelete.Text = "Löschen";
        buttonDelete.UseVisualStyleBackColor = true;
        buttonDelete.Click += buttonDelete_Click;
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeColumns = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = SystemColors.Control;
        dataGridViewCellStyle1.Font = new Font("Segoe UI", 9F);
        dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
        dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel1.SetColumnSpan(dataGridView, 2);
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = SystemColors.Window;
        dataGridViewCellStyle2.Font = new Font("Segoe UI", 9F);
        dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
        dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
        dataGridView.Dock = DockStyle.Fill;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(3, 33);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.ReadOnly = true;
        tableLayoutPanel1.SetRowSpan(dataGridView, 4);
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridView.Size = new Size(151, 236);
        dataGridView.TabIndex = 5;
        dataGridView.VirtualMode = true;
        dataGridView.DragOperation += dataGridView_DragOperation;
        dataGridView.CellEndEdit += dataGridView_CellEndEdit;
        dataGridView.CellValueNeeded += dataGridView_CellValueChanged;
        dataGridView.SelectionChanged += dataGridView_SelectionChanged;
        // 
        // panelPreview
        // 
        tableLayoutPanel1.SetColumnSpan(panelPreview, 3);
        panelPreview.Dock = DockStyle.Fill;
        panelPreview.Location = new Point(160, 114);
        panelPreview.Name = "panelPreview";
        panelPreview.Size = new Size(206, 155);
        panelPreview.TabIndex = 6;
        panelPreview.Paint += PanelPreview_Paint;
        // 
        // label1
        // 
        label1.AutoSize = true;
        tableLayoutPanel1.SetColumnSpan(label1, 2);
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(160, 90);
        label1.Name = "label1";
        label1.Size = new Size(100, 21);
        label1.TabIndex = 7;
        label1.Text = "Vorschau";
        label1.TextAlign = ContentAlignment.BottomLeft;
        // 
        // hyperlinkLabelControl1
        // 
        hyperlinkLabelControl1.Location = new Point(0, 0);
        hyperlinkLabelControl1.Name = "hyperlinkLabelControl1";
        hyperlinkLabelControl1.TabIndex = 0;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Dock = DockStyle.Fill;
        label2.Location = new Point(160, 0);
        label2.Name = "label2";
        label2.Size = new Size(20, 30);
        label2.TabIndex = 8;
        label2.Text = "*=";
        label2.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxMultiplikator
        // 
        textBoxMultiplikator.BackColor = Color.FromArgb(230, 255, 230);
        textBoxMultiplikator.DecimalDigits = 3;
        textBoxMultiplikator.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxMultiplikator.DelayedTextChangedTimeout = 3000;
        textBoxMultiplikator.InputMask = TextBoxInputMask.None;
        textBoxMultiplikator.Location = new Point(186, 3);
        textBoxMultiplikator.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxMultiplikator.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxMultiplikator.Name = "textBoxMultiplikator";
        textBoxMultiplikator.Size = new Size(74, 24);
        textBoxMultiplikator.TabIndex = 9;
        // 
        // CoordinateInputControl
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel1);
        Name = "CoordinateInputControl";
        Size = new Size(369, 272);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
        ResumeLayout(false);
    }

    #endregion

    private TableLayoutPanel tableLayoutPanel1;
    private Label labelN;
    private AbisNumberTextBox textBoxCount;
    private AvaButton buttonAdd;
    private AvaButton buttonInsert;
    private AvaButton buttonDelete;
    private AvaDataGridView dataGridView;
    private Panel panelPreview;
    private Label label1;
    private Label label2;
    private AbisMengenTextBox textBoxMultiplikator;
    private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControl1;
}
