using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAAbrechnung.BkIndex;

partial class BkIndexExcelImportControl
{
    private System.ComponentModel.IContainer components = null;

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
        dataGridView = new AvaDataGridView();
        tableLayoutPanel1 = new TableLayoutPanel();
        textBoxPreisbasis = new SydanixNumberTextBox();
        labelPreisbasis = new Label();
        buttonOkay = new AvaButton();
        label1 = new Label();
        textBoxFilePath = new SydanixTextBox();
        buttonLoadFile = new AvaButton();
        menuStrip = new AvaMenuStrip();
        menuAuswahl = new ToolStripMenuItem();
        menuAuswahlBekannteBki = new ToolStripMenuItem();
        menuAuswahlProfilLaden = new ToolStripMenuItem();
        toolStripMenuItem1 = new ToolStripSeparator();
        menuAuswahlProfilSpeichern = new ToolStripMenuItem();
        openFileDialog = new OpenFileDialog();
        openFileDialogProfile = new OpenFileDialog();
        saveFileDialogProfile = new SaveFileDialog();
        ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
        tableLayoutPanel1.SuspendLayout();
        menuStrip.SuspendLayout();
        SuspendLayout();
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel1.SetColumnSpan(dataGridView, 4);
        dataGridView.Dock = DockStyle.Fill;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(4, 54);
        dataGridView.Margin = new Padding(3, 3, 3, 3);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.RowHeadersVisible = false;
        dataGridView.RowTemplate.Height = 24;
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = AvaSelectionMode.NoSelection;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new Size(1002, 446);
        dataGridView.TabIndex = 1;
        dataGridView.VirtualMode = true;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 4;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel1.Controls.Add(dataGridView, 0, 2);
        tableLayoutPanel1.Controls.Add(textBoxPreisbasis, 1, 3);
        tableLayoutPanel1.Controls.Add(labelPreisbasis, 0, 3);
        tableLayoutPanel1.Controls.Add(buttonOkay, 3, 3);
        tableLayoutPanel1.Controls.Add(label1, 0, 1);
        tableLayoutPanel1.Controls.Add(textBoxFilePath, 1, 1);
        tableLayoutPanel1.Controls.Add(buttonLoadFile, 3, 1);
        tableLayoutPanel1.Controls.Add(menuStrip, 0, 0);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 0);
        tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 4;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.Size = new Size(1010, 533);
        tableLayoutPanel1.TabIndex = 2;
        // 
        // textBoxPreisbasis
        // 
        textBoxPreisbasis.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxPreisbasis.Location = new Point(85, 507);
        textBoxPreisbasis.Margin = new Padding(3, 4, 3, 3);
        textBoxPreisbasis.Name = "textBoxPreisbasis";
        textBoxPreisbasis.ReadOnly = true;
        textBoxPreisbasis.TabIndex = 5;
        // 
        // labelPreisbasis
        // 
        labelPreisbasis.AutoSize = true;
        labelPreisbasis.Dock = DockStyle.Fill;
        labelPreisbasis.Location = new Point(4, 503);
        labelPreisbasis.Margin = new Padding(3, 0, 3, 0);
        labelPreisbasis.Name = "labelPreisbasis";
        labelPreisbasis.Size = new Size(74, 30);
        labelPreisbasis.TabIndex = 6;
        labelPreisbasis.Text = "Preisbasis";
        labelPreisbasis.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // buttonOkay
        // 
        buttonOkay.Location = new Point(907, 506);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.Anchor = AnchorStyles.Left;
        buttonOkay.TabIndex = 2;
        buttonOkay.Text = "Einfügen";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(4, 21);
        label1.Margin = new Padding(3, 0, 3, 0);
        label1.Name = "label1";
        label1.Size = new Size(74, 30);
        label1.TabIndex = 7;
        label1.Text = "Datei:";
        label1.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxFilePath
        // 
        tableLayoutPanel1.SetColumnSpan(textBoxFilePath, 2);
        textBoxFilePath.Location = new Point(86, 24);
        textBoxFilePath.Margin = new Padding(3, 3, 3, 3);
        textBoxFilePath.Name = "textBoxFilePath";
        textBoxFilePath.ReadOnly = true;
        textBoxFilePath.Size = new Size(797, 24);
        textBoxFilePath.TabIndex = 8;
        // 
        // buttonLoadFile
        // 
        buttonLoadFile.Location = new Point(907, 24);
        buttonLoadFile.Name = "buttonLoadFile";
        buttonLoadFile.Anchor = AnchorStyles.Left;
        buttonLoadFile.TabIndex = 9;
        buttonLoadFile.Text = "Datei laden";
        buttonLoadFile.UseVisualStyleBackColor = true;
        buttonLoadFile.Click += buttonLoadFile_Click;
        // 
        // menuStrip
        // 
        tableLayoutPanel1.SetColumnSpan(menuStrip, 4);
        menuStrip.Dock = DockStyle.None;
        menuStrip.Items.AddRange(new ToolStripItem[] { menuAuswahl });
        menuStrip.Location = new Point(0, 0);
        menuStrip.Name = "menuStrip";
        menuStrip.Padding = new Padding(7, 2, 0, 2);
        menuStrip.Size = new Size(73, 21);
        menuStrip.TabIndex = 10;
        menuStrip.Text = "menuStrip1";
        // 
        // menuAuswahl
        // 
        menuAuswahl.DropDownItems.AddRange(new ToolStripItem[]
        {
            menuAuswahlBekannteBki, menuAuswahlProfilLaden, toolStripMenuItem1, menuAuswahlProfilSpeichern
        });
        menuAuswahl.Name = "menuAuswahl";
        menuAuswahl.Size = new Size(64, 17);
        menuAuswahl.Text = "Auswahl";
        // 
        // menuAuswahlBekannteBki
        // 
        menuAuswahlBekannteBki.Name = "menuAuswahlBekannteBki";
        menuAuswahlBekannteBki.Size = new Size(202, 22);
        menuAuswahlBekannteBki.Text = "Bekannte BKI auswählen";
        menuAuswahlBekannteBki.Click += menuAuswahlBekannteBki_Click;
        // 
        // menuAuswahlProfilLaden
        // 
        menuAuswahlProfilLaden.Name = "menuAuswahlProfilLaden";
        menuAuswahlProfilLaden.Size = new Size(202, 22);
        menuAuswahlProfilLaden.Text = "Profil laden...";
        menuAuswahlProfilLaden.Click += menuAuswahlProfilLaden_Click;
        // 
        // toolStripMenuItem1
        // 
        toolStripMenuItem1.Name = "toolStripMenuItem1";
        toolStripMenuItem1.Size = new Size(199, 6);
        // 
        // menuAuswahlProfilSpeichern
        // 
        menuAuswahlProfilSpeichern.Name = "menuAuswahlProfilSpeichern";
        menuAuswahlProfilSpeichern.Size = new Size(202, 22);
        menuAuswahlProfilSpeichern.Text = "Profil speichern...";
        menuAuswahlProfilSpeichern.Click += menuAuswahlProfilSpeichern_Click;
        // 
        // openFileDialog
        // 
        openFileDialog.Multiselect = true;
        // 
        // BkIndexExcelImportControl
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel1);
        Margin = new Padding(4, 3, 4, 3);
        Name = "BkIndexExcelImportControl";
        Size = new Size(1010, 533);
        Load += FormBkIndexImport_Load;
        ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        menuStrip.ResumeLayout(false);
        menuStrip.PerformLayout();
        ResumeLayout(false);
    }

    private AvaDataGridView dataGridView;
    private TableLayoutPanel tableLayoutPanel1;
    private AvaButton buttonOkay;
    private OpenFileDialog openFileDialog;
    private SydanixNumberTextBox textBoxPreisbasis;
    private Label labelPreisbasis;
    private Label label1;
    private SydanixTextBox textBoxFilePath;
    private AvaButton buttonLoadFile;
    private AvaMenuStrip menuStrip;
    private ToolStripMenuItem menuAuswahl;
    private ToolStripMenuItem menuAuswahlBekannteBki;
    private ToolStripMenuItem menuAuswahlProfilLaden;
    private ToolStripSeparator toolStripMenuItem1;
    private ToolStripMenuItem menuAuswahlProfilSpeichern;
    private OpenFileDialog openFileDialogProfile;
    private SaveFileDialog saveFileDialogProfile;
}
