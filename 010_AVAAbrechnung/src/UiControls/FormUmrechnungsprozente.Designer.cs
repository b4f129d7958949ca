using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.GroupUi;

namespace AVAAbrechnung.UiControls;

#nullable disable

partial class FormUmrechnungsprozente
{
    private IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        tableLayoutPanel = new TableLayoutPanel();
        tableLayoutPanel2 = new TableLayoutPanel();
        labelPa1 = new Label();
        labelPa2 = new Label();
        textBoxPreisanteil2 = new SydanixPercentTextBox();
        dateTimePickerStartDate = new DateTimePicker();
        textBoxPreisanteil1 = new SydanixPercentTextBox();
        buttonAdd = new AvaButton();
        leistungsteilSelector = new LeistungsteilSelector();
        menuStrip = new AvaMenuStrip();
        menuRemoveAllUmrechnungsprozente = new ToolStripMenuItem();
        buttonCancel = new AvaButton();
        buttonRemove = new AvaButton();
        dataGridView = new AvaDataGridView();
        buttonOkay = new AvaButton();
        labelPreisbasis = new Label();
        tableLayoutPanel.SuspendLayout();
        tableLayoutPanel2.SuspendLayout();
        menuStrip.SuspendLayout();
        ((ISupportInitialize)dataGridView).BeginInit();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 3;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanel.Controls.Add(tableLayoutPanel2, 0, 0);
        tableLayoutPanel.Controls.Add(buttonCancel, 2, 2);
        tableLayoutPanel.Controls.Add(buttonRemove, 2, 1);
        tableLayoutPanel.Controls.Add(dataGridView, 0, 1);
        tableLayoutPanel.Controls.Add(buttonOkay, 1, 2);
        tableLayoutPanel.Controls.Add(labelPreisbasis, 0, 2);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 3;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(933, 519);
        tableLayoutPanel.TabIndex = 0;
        // 
        // tableLayoutPanel2
        // 
        tableLayoutPanel2.ColumnCount = 5;
        tableLayoutPanel.SetColumnSpan(tableLayoutPanel2, 3);
        tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel2.Controls.Add(labelPa1, 1, 0);
        tableLayoutPanel2.Controls.Add(labelPa2, 2, 0);
        tableLayoutPanel2.Controls.Add(textBoxPreisanteil2, 2, 1);
        tableLayoutPanel2.Controls.Add(dateTimePickerStartDate, 3, 1);
        tableLayoutPanel2.Controls.Add(textBoxPreisanteil1, 1, 1);
        tableLayoutPanel2.Controls.Add(buttonAdd, 4, 1);
        tableLayoutPanel2.Controls.Add(leistungsteilSelector, 0, 1);
        tableLayoutPanel2.Controls.Add(menuStrip, 0, 0);
        tableLayoutPanel2.Dock = DockStyle.Fill;
        tableLayoutPanel2.Location = new Point(0, 0);
        tableLayoutPanel2.Margin = new Padding(0);
        tableLayoutPanel2.Name = "tableLayoutPanel2";
        tableLayoutPanel2.RowCount = 2;
        tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel2.Size = new Size(933, 54);
        tableLayoutPanel2.TabIndex = 12;
        // 
        // labelPa1
        // 
        labelPa1.AutoSize = true;
        labelPa1.Dock = DockStyle.Fill;
        labelPa1.Location = new Point(512, 0);
        labelPa1.Name = "labelPa1";
        labelPa1.Size = new Size(100, 24);
        labelPa1.TabIndex = 10;
        labelPa1.Text = "Preisanteil1";
        labelPa1.TextAlign = ContentAlignment.BottomLeft;
        // 
        // labelPa2
        // 
        labelPa2.AutoSize = true;
        labelPa2.Dock = DockStyle.Fill;
        labelPa2.Location = new Point(618, 0);
        labelPa2.Name = "labelPa2";
        labelPa2.Size = new Size(100, 24);
        labelPa2.TabIndex = 11;
        labelPa2.Text = "Preisanteil2";
        labelPa2.TextAlign = ContentAlignment.BottomLeft;
        // 
        // textBoxPreisanteil2
        // 
        textBoxPreisanteil2.BackColor = Color.FromArgb(255, 230, 240);
        textBoxPreisanteil2.DecimalDigits = 2;
        textBoxPreisanteil2.DecimalValue = 0.00m;
        textBoxPreisanteil2.DelayedTextChangedTimeout = 3000;
        textBoxPreisanteil2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxPreisanteil2.InputMask = TextBoxInputMask.None;
        textBoxPreisanteil2.Location = new Point(618, 27);
        textBoxPreisanteil2.MaxValue = 100m;
        textBoxPreisanteil2.MinValue = 0m;
        textBoxPreisanteil2.Name = "textBoxPreisanteil2";
        textBoxPreisanteil2.TabIndex = 9;
        // 
        // dateTimePickerStartDate
        // 
        dateTimePickerStartDate.Format = DateTimePickerFormat.Short;
        dateTimePickerStartDate.Location = new Point(724, 27);
        dateTimePickerStartDate.Name = "dateTimePickerStartDate";
        dateTimePickerStartDate.Size = new Size(98, 23);
        dateTimePickerStartDate.TabIndex = 2;
        // 
        // textBoxPreisanteil1
        // 
        textBoxPreisanteil1.BackColor = Color.FromArgb(255, 230, 240);
        textBoxPreisanteil1.DecimalDigits = 2;
        textBoxPreisanteil1.DecimalValue = 0.00m;
        textBoxPreisanteil1.DelayedTextChangedTimeout = 3000;
        textBoxPreisanteil1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxPreisanteil1.InputMask = TextBoxInputMask.None;
        textBoxPreisanteil1.Location = new Point(512, 27);
        textBoxPreisanteil1.MaxValue = 100m;
        textBoxPreisanteil1.MinValue = 0m;
        textBoxPreisanteil1.Name = "textBoxPreisanteil1";
        textBoxPreisanteil1.TabIndex = 8;
        // 
        // buttonAdd
        // 
        buttonAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonAdd.Location = new Point(830, 27);
        buttonAdd.Name = "buttonAdd";
        buttonAdd.TabIndex = 6;
        buttonAdd.Text = "Erstellen";
        buttonAdd.UseVisualStyleBackColor = true;
        buttonAdd.Click += buttonAdd_Click;
        // 
        // leistungsteilSelector
        // 
        leistungsteilSelector.Dock = DockStyle.Fill;
        leistungsteilSelector.Location = new Point(3, 27);
        leistungsteilSelector.Name = "leistungsteilSelector";
        leistungsteilSelector.Size = new Size(503, 24);
        leistungsteilSelector.TabIndex = 12;
        // 
        // menuStrip
        // 
        menuStrip.Items.AddRange(new ToolStripItem[] { menuRemoveAllUmrechnungsprozente });
        menuStrip.Location = new Point(0, 0);
        menuStrip.Name = "menuStrip";
        menuStrip.Size = new Size(509, 24);
        menuStrip.TabIndex = 13;
        menuStrip.Text = "menuStrip1";
        // 
        // menuRemoveAllUmrechnungsprozente
        // 
        menuRemoveAllUmrechnungsprozente.Name = "menuRemoveAllUmrechnungsprozente";
        menuRemoveAllUmrechnungsprozente.Size = new Size(210, 20);
        menuRemoveAllUmrechnungsprozente.Text = UiText("K09DesignerText1");
        menuRemoveAllUmrechnungsprozente.Click += menuRemoveAllUmrechnungsprozente_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(830, 492);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 1;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // buttonRemove
        // 
        buttonRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonRemove.Location = new Point(830, 57);
        buttonRemove.Name = "buttonRemove";
        buttonRemove.TabIndex = 7;
        buttonRemove.Text = "Löschen";
        buttonRemove.UseVisualStyleBackColor = true;
        buttonRemove.Click += buttonRemove_Click;
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeColumns = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel.SetColumnSpan(dataGridView, 2);
        dataGridView.Dock = DockStyle.Fill;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(3, 57);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.RowHeadersVisible = false;
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new Size(821, 429);
        dataGridView.TabIndex = 2;
        dataGridView.VirtualMode = true;
        dataGridView.CellEndEdit += dataGridView_CellEndEdit;
        // 
        // buttonOkay
        // 
        buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOkay.Location = new Point(724, 492);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 0;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // labelPreisbasis
        // 
        labelPreisbasis.AutoSize = true;
        labelPreisbasis.Dock = DockStyle.Fill;
        labelPreisbasis.Location = new Point(3, 489);
        labelPreisbasis.Name = "labelPreisbasis";
        labelPreisbasis.Size = new Size(715, 30);
        labelPreisbasis.TabIndex = 13;
        labelPreisbasis.Text = "Preisbasis: ";
        labelPreisbasis.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // FormUmrechnungsprozente
        // 
        AcceptButton = buttonOkay;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(933, 519);
        Controls.Add(tableLayoutPanel);
        MainMenuStrip = menuStrip;
        Margin = new Padding(4, 3, 4, 3);
        MinimizeBox = false;
        Name = "FormUmrechnungsprozente";
        Text = "Umrechnungsprozente";
        Load += FormUmrechnungsprozente_Load;
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        tableLayoutPanel2.ResumeLayout(false);
        tableLayoutPanel2.PerformLayout();
        menuStrip.ResumeLayout(false);
        menuStrip.PerformLayout();
        ((ISupportInitialize)dataGridView).EndInit();
        ResumeLayout(false);
    }

    #endregion

    private TableLayoutPanel tableLayoutPanel;
    private AvaButton buttonCancel;
    private AvaButton buttonOkay;
    private AvaDataGridView dataGridView;
    private DateTimePicker dateTimePickerStartDate;
    private TableLayoutPanel tableLayoutPanel2;
    private Label labelPa1;
    private Label labelPa2;
    private AvaButton buttonRemove;
    private AvaButton buttonAdd;
    private SydanixPercentTextBox textBoxPreisanteil2;
    private SydanixPercentTextBox textBoxPreisanteil1;
    private LeistungsteilSelector leistungsteilSelector;
    private Label labelPreisbasis;
    private AvaMenuStrip menuStrip;
    private ToolStripMenuItem menuRemoveAllUmrechnungsprozente;
}
