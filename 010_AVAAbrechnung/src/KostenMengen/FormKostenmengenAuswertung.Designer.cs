namespace AVAAbrechnung.KostenMengen;
using LanbeVio.DataTypes;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Properties;

public partial class FormKostenmengenAuswertung
{

    private System.ComponentModel.IContainer? components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        tableLayoutPanel1 = new TableLayoutPanel();
        checkBoxIncludeEinzelrechnungen = new CheckBox();
        kostenMengenSelector = new KostenMengenSelector();
        dataGridViewKm = new AvaDataGridView();
        buttonApply = new AvaButton();
        buttonClose = new AvaButton();
        label1 = new Label();
        listBoxSort = new ListBox();
        buttonSortUp = new AvaButton();
        buttonSortDown = new AvaButton();
        textBoxGesamtpreis = new SydanixPriceTextBox();
        checkBoxExclusiveRegiepositionen = new CheckBox();
        checkBoxOnlySums = new CheckBox();
        groupBox1 = new GroupBox();
        checkBoxSortByAmbl = new CheckBox();
        buttonRestrictAmbl = new AvaButton();
        checkBoxAmBlRestriction = new CheckBox();
        checkBoxConsiderNachlassAufschlag = new CheckBox();
        checkBoxConsiderPreisumrechnung = new CheckBox();
        buttonExcelExport = new AvaButton();
        buttonPrint = new AvaButton();
        statusStrip1 = new StatusStrip();
        progressBar = new ToolStripProgressBar();
        statusLabel = new AvaStatusLabel();
        zusatzauftragSelector = new AVALibrary.Selectors.ZusatzauftragSelector();
        checkBoxNoRounding = new CheckBox();
        checkBoxIncludeRegiepositionen = new CheckBox();
        tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridViewKm).BeginInit();
        groupBox1.SuspendLayout();
        statusStrip1.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 6;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 188F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanel1.Controls.Add(checkBoxIncludeEinzelrechnungen, 3, 7);
        tableLayoutPanel1.Controls.Add(kostenMengenSelector, 2, 0);
        tableLayoutPanel1.Controls.Add(dataGridViewKm, 0, 10);
        tableLayoutPanel1.Controls.Add(buttonApply, 5, 9);
        tableLayoutPanel1.Controls.Add(buttonClose, 5, 11);
        tableLayoutPanel1.Controls.Add(label1, 0, 0);
        tableLayoutPanel1.Controls.Add(listBoxSort, 0, 1);
        tableLayoutPanel1.Controls.Add(buttonSortUp, 1, 1);
        tableLayoutPanel1.Controls.Add(buttonSortDown, 1, 2);
        tableLayoutPanel1.Controls.Add(textBoxGesamtpreis, 0, 11);
        tableLayoutPanel1.Controls.Add(checkBoxExclusiveRegiepositionen, 3, 9);
        tableLayoutPanel1.Controls.Add(checkBoxOnlySums, 0, 7);
        tableLayoutPanel1.Controls.Add(groupBox1, 0, 3);
        tableLayoutPanel1.Controls.Add(checkBoxConsiderNachlassAufschlag, 0, 5);
        tableLayoutPanel1.Controls.Add(checkBoxConsiderPreisumrechnung, 0, 6);
        tableLayoutPanel1.Controls.Add(buttonExcelExport, 3, 11);
        tableLayoutPanel1.Controls.Add(buttonPrint, 4, 11);
        tableLayoutPanel1.Controls.Add(statusStrip1, 2, 11);
        tableLayoutPanel1.Controls.Add(zusatzauftragSelector, 2, 7);
        tableLayoutPanel1.Controls.Add(checkBoxNoRounding, 0, 4);
        tableLayoutPanel1.Controls.Add(checkBoxIncludeRegiepositionen, 3, 8);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 12;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 47F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 99F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.Size = new System.Drawing.Size(1021, 577);
        tableLayoutPanel1.TabIndex = 0;
        // 
        // checkBoxIncludeEinzelrechnungen
        // 
        checkBoxIncludeEinzelrechnungen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxIncludeEinzelrechnungen.AutoSize = true;
        tableLayoutPanel1.SetColumnSpan(checkBoxIncludeEinzelrechnungen, 2);
        checkBoxIncludeEinzelrechnungen.Location = new System.Drawing.Point(706, 327);
        checkBoxIncludeEinzelrechnungen.Margin = new Padding(3, 2, 3, 2);
        checkBoxIncludeEinzelrechnungen.Name = "checkBoxIncludeEinzelrechnungen";
        checkBoxIncludeEinzelrechnungen.Size = new System.Drawing.Size(141, 19);
        checkBoxIncludeEinzelrechnungen.TabIndex = 66;
        checkBoxIncludeEinzelrechnungen.Text = "mit Einzelrechnungen";
        checkBoxIncludeEinzelrechnungen.UseVisualStyleBackColor = true;
        checkBoxIncludeEinzelrechnungen.CheckedChanged += checkBoxIncludeEinzelrechnungen_CheckedChanged;
        // 
        // kostenMengenSelector
        // 
        tableLayoutPanel1.SetColumnSpan(kostenMengenSelector, 4);
        kostenMengenSelector.Dock = DockStyle.Fill;
        kostenMengenSelector.Location = new System.Drawing.Point(227, 3);
        kostenMengenSelector.Margin = new Padding(5, 3, 5, 3);
        kostenMengenSelector.Name = "kostenMengenSelector";
        tableLayoutPanel1.SetRowSpan(kostenMengenSelector, 7);
        kostenMengenSelector.Size = new System.Drawing.Size(789, 296);
        kostenMengenSelector.TabIndex = 0;
        // 
        // dataGridViewKm
        // 
        dataGridViewKm.AllowUserToAddRows = false;
        dataGridViewKm.AllowUserToDeleteRows = false;
        dataGridViewKm.AllowUserToResizeRows = false;
        dataGridViewKm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dataGridViewKm.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewKm.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        tableLayoutPanel1.SetColumnSpan(dataGridViewKm, 6);
        dataGridViewKm.EnableCompactMode = false;
        dataGridViewKm.Location = new System.Drawing.Point(2, 404);
        dataGridViewKm.Margin = new Padding(2);
        dataGridViewKm.MultiSelect = false;
        dataGridViewKm.Name = "dataGridViewKm";
        dataGridViewKm.RowHeadersVisible = false;
        dataGridViewKm.RowTemplate.Height = 24;
        dataGridViewKm.SelectedIndex = "";
        dataGridViewKm.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridViewKm.ShowCellToolTips = false;
        dataGridViewKm.Size = new System.Drawing.Size(1017, 141);
        dataGridViewKm.TabIndex = 43;
        dataGridViewKm.VirtualMode = true;
        // 
        // buttonApply
        // 
        buttonApply.Location = new System.Drawing.Point(918, 375);
        buttonApply.Name = "buttonApply";
        buttonApply.TabIndex = 44;
        buttonApply.Text = "Anwenden";
        buttonApply.UseVisualStyleBackColor = true;
        buttonApply.Click += buttonApply_Click;
        // 
        // buttonClose
        // 
        buttonClose.Location = new System.Drawing.Point(918, 550);
        buttonClose.Name = "buttonClose";
        buttonClose.TabIndex = 45;
        buttonClose.Text = "Schließen";
        buttonClose.UseVisualStyleBackColor = true;
        buttonClose.Click += buttonClose_Click;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = DockStyle.Fill;
        label1.Location = new System.Drawing.Point(3, 0);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(182, 23);
        label1.TabIndex = 48;
        label1.Text = "Sortierrang";
        label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // listBoxSort
        // 
        listBoxSort.AllowDrop = true;
        listBoxSort.Dock = DockStyle.Fill;
        listBoxSort.FormattingEnabled = true;
        listBoxSort.ItemHeight = 15;
        listBoxSort.Items.AddRange(["Positionsnummer", UiText("K09DesignerText1"), "Leistungszeitraum", "Auswertungskennzeichen"]);
        listBoxSort.Location = new System.Drawing.Point(3, 26);
        listBoxSort.Name = "listBoxSort";
        tableLayoutPanel1.SetRowSpan(listBoxSort, 2);
        listBoxSort.Size = new System.Drawing.Size(182, 71);
        listBoxSort.TabIndex = 49;
        listBoxSort.DragDrop += listBoxSort_DragDrop;
        listBoxSort.DragOver += listBoxSort_DragOver;
        listBoxSort.MouseDown += listBoxSort_MouseDown;
        // 
        // buttonSortUp
        // 
        buttonSortUp.AccessibleName = "Sortierrang nach oben";
        buttonSortUp.Location = new System.Drawing.Point(191, 26);
        buttonSortUp.Name = "buttonSortUp";
        buttonSortUp.Role = ButtonRole.Navigation;
        buttonSortUp.TabIndex = 50;
        buttonSortUp.UseVisualStyleBackColor = true;
        buttonSortUp.Click += buttonSortUp_Click;
        // 
        // buttonSortDown
        // 
        buttonSortDown.AccessibleName = "Sortierrang nach unten";
        buttonSortDown.Location = new System.Drawing.Point(191, 56);
        buttonSortDown.Name = "buttonSortDown";
        buttonSortDown.Role = ButtonRole.Navigation;
        buttonSortDown.TabIndex = 51;
        buttonSortDown.UseVisualStyleBackColor = true;
        buttonSortDown.Click += buttonSortDown_Click;
        // 
        // textBoxGesamtpreis
        // 
        textBoxGesamtpreis.BackColor = SystemColors.Control;
        textBoxGesamtpreis.DecimalDigits = 2;
        textBoxGesamtpreis.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
        textBoxGesamtpreis.DelayedTextChangedTimeout = 3000;
        textBoxGesamtpreis.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxGesamtpreis.InputMask = TextBoxInputMask.None;
        textBoxGesamtpreis.Location = new System.Drawing.Point(3, 550);
        textBoxGesamtpreis.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxGesamtpreis.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxGesamtpreis.Name = "textBoxGesamtpreis";
        textBoxGesamtpreis.ReadOnly = true;
        textBoxGesamtpreis.TabIndex = 53;
        // 
        // checkBoxExclusiveRegiepositionen
        // 
        checkBoxExclusiveRegiepositionen.AutoSize = true;
        tableLayoutPanel1.SetColumnSpan(checkBoxExclusiveRegiepositionen, 2);
        checkBoxExclusiveRegiepositionen.Enabled = false;
        checkBoxExclusiveRegiepositionen.Location = new System.Drawing.Point(730, 374);
        checkBoxExclusiveRegiepositionen.Margin = new Padding(27, 2, 4, 2);
        checkBoxExclusiveRegiepositionen.Anchor = AnchorStyles.Left;
        checkBoxExclusiveRegiepositionen.Name = "checkBoxExclusiveRegiepositionen";
        checkBoxExclusiveRegiepositionen.Size = new System.Drawing.Size(132, 19);
        checkBoxExclusiveRegiepositionen.TabIndex = 56;
        checkBoxExclusiveRegiepositionen.Text = "nur Regiepositionen";
        checkBoxExclusiveRegiepositionen.UseVisualStyleBackColor = true;
        checkBoxExclusiveRegiepositionen.CheckedChanged += checkBoxExclusiveRegiepositionen_CheckedChanged;
        // 
        // checkBoxOnlySums
        // 
        checkBoxOnlySums.AutoSize = true;
        checkBoxOnlySums.Location = new System.Drawing.Point(3, 304);
        checkBoxOnlySums.Margin = new Padding(3, 2, 3, 2);
        checkBoxOnlySums.Name = "checkBoxOnlySums";
        checkBoxOnlySums.Size = new System.Drawing.Size(149, 19);
        checkBoxOnlySums.TabIndex = 58;
        checkBoxOnlySums.Text = "nur Summen ausgeben";
        checkBoxOnlySums.UseVisualStyleBackColor = true;
        // 
        // groupBox1
        // 
        groupBox1.Controls.Add(checkBoxSortByAmbl);
        groupBox1.Controls.Add(buttonRestrictAmbl);
        groupBox1.Controls.Add(checkBoxAmBlRestriction);
        groupBox1.Dock = DockStyle.Fill;
        groupBox1.Location = new System.Drawing.Point(3, 103);
        groupBox1.Name = "groupBox1";
        groupBox1.Padding = new Padding(4, 3, 4, 3);
        groupBox1.Size = new System.Drawing.Size(182, 93);
        groupBox1.TabIndex = 59;
        groupBox1.TabStop = false;
        groupBox1.Text = "Aufmaßblätter";
        // 
        // checkBoxSortByAmbl
        // 
        checkBoxSortByAmbl.AutoSize = true;
        checkBoxSortByAmbl.Location = new System.Drawing.Point(21, 22);
        checkBoxSortByAmbl.Name = "checkBoxSortByAmbl";
        checkBoxSortByAmbl.Size = new System.Drawing.Size(122, 34);
        checkBoxSortByAmbl.TabIndex = 4;
        checkBoxSortByAmbl.Text = "nach Aufmaßblatt\r\nsortieren";
        checkBoxSortByAmbl.UseVisualStyleBackColor = true;
        // 
        // buttonRestrictAmbl
        // 
        buttonRestrictAmbl.Enabled = false;
        buttonRestrictAmbl.Location = new System.Drawing.Point(41, 58);
        buttonRestrictAmbl.Name = "buttonRestrictAmbl";
        buttonRestrictAmbl.Role = ButtonRole.Secondary;
        buttonRestrictAmbl.TabIndex = 3;
        buttonRestrictAmbl.Text = "AmBl einschränken";
        buttonRestrictAmbl.UseVisualStyleBackColor = true;
        buttonRestrictAmbl.Click += buttonRestrictAmBl_Click;
        // 
        // checkBoxAmBlRestriction
        // 
        checkBoxAmBlRestriction.AutoSize = true;
        checkBoxAmBlRestriction.Location = new System.Drawing.Point(21, 63);
        checkBoxAmBlRestriction.Name = "checkBoxAmBlRestriction";
        checkBoxAmBlRestriction.Size = new System.Drawing.Size(15, 14);
        checkBoxAmBlRestriction.TabIndex = 2;
        checkBoxAmBlRestriction.UseVisualStyleBackColor = true;
        checkBoxAmBlRestriction.CheckedChanged += checkBoxAmBlRestriction_CheckedChanged;
        // 
        // checkBoxConsiderNachlassAufschlag
        // 
        checkBoxConsiderNachlassAufschlag.AutoSize = true;
        checkBoxConsiderNachlassAufschlag.Checked = true;
        checkBoxConsiderNachlassAufschlag.CheckState = System.Windows.Forms.CheckState.Checked;
        tableLayoutPanel1.SetColumnSpan(checkBoxConsiderNachlassAufschlag, 2);
        checkBoxConsiderNachlassAufschlag.Location = new System.Drawing.Point(3, 224);
        checkBoxConsiderNachlassAufschlag.Margin = new Padding(3, 2, 3, 2);
        checkBoxConsiderNachlassAufschlag.Anchor = AnchorStyles.Left;
        checkBoxConsiderNachlassAufschlag.Name = "checkBoxConsiderNachlassAufschlag";
        checkBoxConsiderNachlassAufschlag.Size = new System.Drawing.Size(146, 34);
        checkBoxConsiderNachlassAufschlag.TabIndex = 60;
        checkBoxConsiderNachlassAufschlag.Text = "Nachlässe/Aufschläge \r\nberücksichtigen";
        checkBoxConsiderNachlassAufschlag.UseVisualStyleBackColor = true;
        // 
        // checkBoxConsiderPreisumrechnung
        // 
        checkBoxConsiderPreisumrechnung.AutoSize = true;
        checkBoxConsiderPreisumrechnung.Checked = true;
        checkBoxConsiderPreisumrechnung.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxConsiderPreisumrechnung.Location = new System.Drawing.Point(3, 264);
        checkBoxConsiderPreisumrechnung.Margin = new Padding(3, 2, 3, 2);
        checkBoxConsiderPreisumrechnung.Anchor = AnchorStyles.Left;
        checkBoxConsiderPreisumrechnung.Name = "checkBoxConsiderPreisumrechnung";
        checkBoxConsiderPreisumrechnung.Size = new System.Drawing.Size(123, 34);
        checkBoxConsiderPreisumrechnung.TabIndex = 61;
        checkBoxConsiderPreisumrechnung.Text = "Preisumrechnung \r\nberücksichtigen";
        checkBoxConsiderPreisumrechnung.UseVisualStyleBackColor = true;
        // 
        // buttonExcelExport
        // 
        buttonExcelExport.Location = new System.Drawing.Point(706, 550);
        buttonExcelExport.Name = "buttonExcelExport";
        buttonExcelExport.TabIndex = 47;
        buttonExcelExport.Text = "Excel - Export";
        buttonExcelExport.UseVisualStyleBackColor = true;
        buttonExcelExport.Click += buttonExcelExport_Click;
        // 
        // buttonPrint
        // 
        buttonPrint.Location = new System.Drawing.Point(812, 550);
        buttonPrint.Name = "buttonPrint";
        buttonPrint.TabIndex = 62;
        buttonPrint.Text = "Drucken";
        buttonPrint.UseVisualStyleBackColor = true;
        buttonPrint.Click += buttonPrint_Click;
        // 
        // statusStrip1
        // 
        statusStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
        statusStrip1.Items.AddRange([progressBar, statusLabel]);
        statusStrip1.Location = new System.Drawing.Point(222, 553);
        statusStrip1.Name = "statusStrip1";
        statusStrip1.Padding = new Padding(1, 0, 16, 0);
        statusStrip1.Size = new System.Drawing.Size(481, 24);
        statusStrip1.TabIndex = 63;
        statusStrip1.Text = "statusStrip1";
        // 
        // progressBar
        // 
        progressBar.MarqueeAnimationSpeed = 60;
        progressBar.Name = "progressBar";
        progressBar.Size = new System.Drawing.Size(117, 18);
        progressBar.Style = ProgressBarStyle.Marquee;
        progressBar.Value = 20;
        // 
        // statusLabel
        // 
        statusLabel.ClearTimeMs = 3500;
        statusLabel.Name = "statusLabel";
        statusLabel.Size = new System.Drawing.Size(0, 19);
        // 
        // zusatzauftragSelector
        // 
        zusatzauftragSelector.Dock = DockStyle.Fill;
        zusatzauftragSelector.EnableAddRemove = false;
        zusatzauftragSelector.EnableColumnActive = true;
        zusatzauftragSelector.EnableMengenControls = false;
        zusatzauftragSelector.HauptauftragCanBeActivated = true;
        zusatzauftragSelector.Location = new System.Drawing.Point(226, 305);
        zusatzauftragSelector.Margin = new Padding(3, 3, 3, 3);
        zusatzauftragSelector.Name = "zusatzauftragSelector";
        tableLayoutPanel1.SetRowSpan(zusatzauftragSelector, 3);
        zusatzauftragSelector.Size = new System.Drawing.Size(473, 94);
        zusatzauftragSelector.TabIndex = 64;
        // 
        // checkBoxNoRounding
        // 
        checkBoxNoRounding.AutoSize = true;
        checkBoxNoRounding.Checked = true;
        checkBoxNoRounding.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxNoRounding.Location = new System.Drawing.Point(3, 201);
        checkBoxNoRounding.Margin = new Padding(3, 0, 3, 0);
        checkBoxNoRounding.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxNoRounding.Name = "checkBoxNoRounding";
        checkBoxNoRounding.Size = new System.Drawing.Size(166, 19);
        checkBoxNoRounding.TabIndex = 65;
        checkBoxNoRounding.Text = "Ohne Rundung berechnen";
        checkBoxNoRounding.UseVisualStyleBackColor = true;
        // 
        // checkBoxIncludeRegiepositionen
        // 
        checkBoxIncludeRegiepositionen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxIncludeRegiepositionen.AutoSize = true;
        tableLayoutPanel1.SetColumnSpan(checkBoxIncludeRegiepositionen, 2);
        checkBoxIncludeRegiepositionen.Location = new System.Drawing.Point(706, 351);
        checkBoxIncludeRegiepositionen.Margin = new Padding(3, 0, 3, 0);
        checkBoxIncludeRegiepositionen.Name = "checkBoxIncludeRegiepositionen";
        checkBoxIncludeRegiepositionen.Size = new System.Drawing.Size(132, 19);
        checkBoxIncludeRegiepositionen.TabIndex = 55;
        checkBoxIncludeRegiepositionen.Text = "mit Regiepositionen";
        checkBoxIncludeRegiepositionen.UseVisualStyleBackColor = true;
        checkBoxIncludeRegiepositionen.CheckedChanged += checkBoxRegieInclude_CheckedChanged;
        // 
        // FormKostenmengenAuswertung
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1021, 577);
        Controls.Add(tableLayoutPanel1);
        Margin = new Padding(4, 3, 4, 3);
        MinimumSize = new System.Drawing.Size(1037, 616);
        Name = "FormKostenmengenAuswertung";
        Text = UiText("K09DesignerText2");
        Load += FormKostenmengenauswertung_Load;
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridViewKm).EndInit();
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        statusStrip1.ResumeLayout(false);
        statusStrip1.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private TableLayoutPanel tableLayoutPanel1;
    private KostenMengenSelector kostenMengenSelector;
    private AvaDataGridView dataGridViewKm;
    private AvaButton buttonApply;
    private AvaButton buttonClose;
    private AvaButton buttonExcelExport;
    private Label label1;
    private ListBox listBoxSort;
    private AvaButton buttonSortUp;
    private AvaButton buttonSortDown;
    private SydanixPriceTextBox textBoxGesamtpreis;
    private CheckBox checkBoxIncludeRegiepositionen;
    private CheckBox checkBoxExclusiveRegiepositionen;
    private CheckBox checkBoxOnlySums;
    private GroupBox groupBox1;
    private AvaButton buttonRestrictAmbl;
    private CheckBox checkBoxAmBlRestriction;
    private CheckBox checkBoxSortByAmbl;
    private CheckBox checkBoxConsiderNachlassAufschlag;
    private CheckBox checkBoxConsiderPreisumrechnung;
    private AvaButton buttonPrint;
    private StatusStrip statusStrip1;
    private ToolStripProgressBar progressBar;
    private AvaStatusLabel statusLabel;
    private AVALibrary.Selectors.ZusatzauftragSelector zusatzauftragSelector;
    private CheckBox checkBoxNoRounding;
    private CheckBox checkBoxIncludeEinzelrechnungen;
}
