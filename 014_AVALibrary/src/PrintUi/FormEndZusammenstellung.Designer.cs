using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
namespace AVALibrary.PrintUi;
partial class FormEndZusammenstellung
{
    private IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    private void InitializeComponent()
    {
        buttonOkay = new AvaButton();
        buttonCancel = new AvaButton();
        groupBox2 = new GroupBox();
        tableLayoutPanelPreisdarstellung = new TableLayoutPanel();
        dataGridView = new AvaDataGridView();
        groupBox2.SuspendLayout();
        tableLayoutPanelPreisdarstellung.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
        SuspendLayout();
        //
        // buttonOkay
        //
        buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOkay.Location = new Point(322, 226);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 2;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        //
        // buttonCancel
        //
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(428, 226);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 3;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        //
        // groupBox2
        //
        groupBox2.Controls.Add(tableLayoutPanelPreisdarstellung);
        groupBox2.Dock = DockStyle.Fill;
        groupBox2.Location = new Point(0, 0);
        groupBox2.Margin = new Padding(3, 3, 3, 3);
        groupBox2.Name = "groupBox2";
        groupBox2.Padding = new Padding(4, 3, 4, 3);
        groupBox2.Size = new Size(539, 275);
        groupBox2.TabIndex = 114;
        groupBox2.TabStop = false;
        //
        // tableLayoutPanelPreisdarstellung
        //
        tableLayoutPanelPreisdarstellung.ColumnCount = 3;
        tableLayoutPanelPreisdarstellung.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelPreisdarstellung.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelPreisdarstellung.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelPreisdarstellung.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
        tableLayoutPanelPreisdarstellung.Controls.Add(buttonCancel, 2, 1);
        tableLayoutPanelPreisdarstellung.Controls.Add(buttonOkay, 1, 1);
        tableLayoutPanelPreisdarstellung.Controls.Add(dataGridView, 0, 0);
        tableLayoutPanelPreisdarstellung.Dock = DockStyle.Fill;
        tableLayoutPanelPreisdarstellung.Location = new Point(4, 19);
        tableLayoutPanelPreisdarstellung.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelPreisdarstellung.Name = "tableLayoutPanelPreisdarstellung";
        tableLayoutPanelPreisdarstellung.RowCount = 2;
        tableLayoutPanelPreisdarstellung.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelPreisdarstellung.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelPreisdarstellung.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelPreisdarstellung.Size = new Size(531, 253);
        tableLayoutPanelPreisdarstellung.TabIndex = 1;
        //
        // dataGridView
        //
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeColumns = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanelPreisdarstellung.SetColumnSpan(dataGridView, 3);
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(4, 3);
        dataGridView.Margin = new Padding(3, 3, 3, 3);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.RowHeadersVisible = false;
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new Size(523, 217);
        dataGridView.TabIndex = 120;
        dataGridView.VirtualMode = true;
        //
        // FormEndZusammenstellung
        //
        AcceptButton = buttonOkay;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(539, 275);
        Controls.Add(groupBox2);
        Margin = new Padding(3, 3, 3, 3);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(555, 240);
        Name = "FormEndZusammenstellung";
        Text = "End-Zusammenstellung konfigurieren";
        Load += FormEndZusammenstellung_Load;
        groupBox2.ResumeLayout(false);
        tableLayoutPanelPreisdarstellung.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
        ResumeLayout(false);
    }

    #endregion

    private AvaButton buttonOkay;
    private AvaButton buttonCancel;
    private GroupBox groupBox2;
    private TableLayoutPanel tableLayoutPanelPreisdarstellung;
    private AvaDataGridView dataGridView;
}
