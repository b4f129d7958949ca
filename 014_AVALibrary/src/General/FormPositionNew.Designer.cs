using LanbeVio.UiControls;

namespace AVALibrary.General;

partial class FormPositionNew
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private AvaButton buttonApply;
    private AvaButton buttonCancel;
    private AvaButton buttonOK;
    private System.Windows.Forms.Label labelPOS;
    private System.Windows.Forms.Label labelStichwort;
    private AvaRichTextBox textBoxKurztext;
    private AvaComboBox comboBoxEinheit;
    private System.Windows.Forms.Label labelEinheit;
    private AbisTextBox textBoxLg;
    private System.Windows.Forms.Label labelPosTyp;
    private AvaErrorProvider avaErrorProvider;
    private AvaButton buttonIncreaseNumberUlg;
    private AvaComboBox comboBoxPostyp;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCommands;
    private AvaButton buttonIncreaseNumberGPos;
    private AvaButton buttonIncreaseNumberFpos;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    private System.Windows.Forms.GroupBox groupBoxTyp;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
    private System.Windows.Forms.RadioButton radioButtonLBZusatz;
    private System.Windows.Forms.RadioButton radioButtonStandardPos;
    private System.Windows.Forms.RadioButton radioButtonErgaenzungsposition;
    private System.Windows.Forms.RadioButton radioButtonProjektZusatz;
    private System.Windows.Forms.CheckBox checkBoxChangeInLb;
    private System.Windows.Forms.CheckBox checkBoxChangeInProject;
    private System.Windows.Forms.CheckBox checkBoxRegieposition;
    private AvaButton buttonPrintPreview;
    private AVALibrary.RichTextEdit.AvaLangtextEingabe avaLangtextEingabe;
    private AbisTextBox textBoxPosNumber;
    private System.Windows.Forms.CheckBox checkBoxChangeAllContentIds;
    private AvaButton buttonPosPrevious;
    private AvaButton buttonPosNext;

    // Deferred-content loading context is managed by the base AvaForm.
    // Verzögerte Inhaltserstellung via Basisklasse.

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    #region Windows Form-Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPositionNew));
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.labelPOS = new System.Windows.Forms.Label();
        this.textBoxLg = new LanbeVio.UiControls.AbisTextBox();
        this.textBoxKurztext = new AvaRichTextBox();
        this.labelStichwort = new System.Windows.Forms.Label();
        this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
        this.groupBoxTyp = new System.Windows.Forms.GroupBox();
        this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
        this.radioButtonLBZusatz = new System.Windows.Forms.RadioButton();
        this.radioButtonStandardPos = new System.Windows.Forms.RadioButton();
        this.radioButtonErgaenzungsposition = new System.Windows.Forms.RadioButton();
        this.radioButtonProjektZusatz = new System.Windows.Forms.RadioButton();
        this.checkBoxChangeInLb = new System.Windows.Forms.CheckBox();
        this.checkBoxChangeInProject = new System.Windows.Forms.CheckBox();
        this.checkBoxChangeAllContentIds = new System.Windows.Forms.CheckBox();
        this.checkBoxRegieposition = new System.Windows.Forms.CheckBox();
        this.buttonApply = new AvaButton();
        this.buttonPrintPreview = new AvaButton();
        this.tableLayoutPanelCommands = new System.Windows.Forms.TableLayoutPanel();
        this.buttonOK = new AvaButton();
        this.buttonCancel = new AvaButton();
        this.comboBoxPostyp = new AvaComboBox();
        this.labelPosTyp = new System.Windows.Forms.Label();
        this.labelEinheit = new System.Windows.Forms.Label();
        this.comboBoxEinheit = new AvaComboBox();
        this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
        this.textBoxPosNumber = new LanbeVio.UiControls.AbisTextBox();
        this.buttonPosPrevious = new AvaButton();
        this.buttonPosNext = new AvaButton();
        this.buttonIncreaseNumberUlg = new AvaButton();
        this.buttonIncreaseNumberGPos = new AvaButton();
        this.buttonIncreaseNumberFpos = new AvaButton();
        this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
        this.tableLayoutPanel.SuspendLayout();
        this.flowLayoutPanel1.SuspendLayout();
        this.flowLayoutPanel2.SuspendLayout();
        this.groupBoxTyp.SuspendLayout();
        this.flowLayoutPanel3.SuspendLayout();
        this.tableLayoutPanelCommands.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();

        this.SuspendLayout();
        // 
        // openFileDialog
        // 
        this.openFileDialog.FileName = "openFileDialogImage";
        this.openFileDialog.Filter = "Bilddateien |*.BMP;*.TIF;*.WMF;*.PNG;*.JPG;*.JPEG;*.GIF;*.EMF";
        // 
        // tablelayoutPanel
        // 
        this.tableLayoutPanel.ColumnCount = 7;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.Controls.Add(this.labelPOS, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.textBoxLg, 1, 0);
        this.tableLayoutPanel.Controls.Add(this.textBoxKurztext, 1, 1);
        this.tableLayoutPanel.Controls.Add(this.labelStichwort, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel1, 6, 2);
        this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelCommands, 4, 3);
        this.tableLayoutPanel.Controls.Add(this.comboBoxPostyp, 4, 0);
        this.tableLayoutPanel.Controls.Add(this.labelPosTyp, 3, 0);
        this.tableLayoutPanel.Controls.Add(this.labelEinheit, 5, 1);
        this.tableLayoutPanel.Controls.Add(this.comboBoxEinheit, 6, 1);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel2, 2, 0);
        this.tableLayoutPanel.Controls.Add(this.buttonPosPrevious, 0, 3);
        this.tableLayoutPanel.Controls.Add(this.buttonPosNext, 1, 3);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        this.tableLayoutPanel.RowCount = 4;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.Size = new System.Drawing.Size(745, 553);
        this.tableLayoutPanel.TabIndex = 79;
        // 
        // labelPOS
        // 
        this.labelPOS.AutoSize = true;
        this.labelPOS.Location = new System.Drawing.Point(4, 6);
        this.labelPOS.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
        this.labelPOS.Name = "labelPOS";
        this.labelPOS.Size = new System.Drawing.Size(50, 15);
        this.labelPOS.TabIndex = 52;
        this.labelPOS.Text = "Position";
        // 
        // textBoxLg
        // 
        this.textBoxLg.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.textBoxLg.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.textBoxLg.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        this.textBoxLg.Location = new System.Drawing.Point(73, 3);
        this.textBoxLg.Name = "textBoxLg";
        this.textBoxLg.Size = new System.Drawing.Size(35, 24);
        this.textBoxLg.TabIndex = 1;
        this.textBoxLg.Text = "01";
        this.textBoxLg.Leave += new System.EventHandler(this.textBoxLG_Leave);
        // 
        // textBoxKurztext
        // 
        this.textBoxKurztext.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.textBoxKurztext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.tableLayoutPanel.SetColumnSpan(this.textBoxKurztext, 4);
        this.textBoxKurztext.Location = new System.Drawing.Point(73, 33);
        this.textBoxKurztext.MaxLength = 100;
        this.textBoxKurztext.Name = "textBoxKurztext";
        this.textBoxKurztext.Size = new System.Drawing.Size(409, 24);
        this.textBoxKurztext.SpellChecker = null;
        this.textBoxKurztext.TabIndex = 4;
        this.textBoxKurztext.Text = "";
        this.textBoxKurztext.UserInputIdleTimeout = 3000;
        this.textBoxKurztext.TextChanged += new System.EventHandler(this.textBoxKurztext_TextChanged);
        // 
        // labelStichwort
        // 
        this.labelStichwort.AutoSize = true;
        this.labelStichwort.Location = new System.Drawing.Point(4, 36);
        this.labelStichwort.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
        this.labelStichwort.Name = "labelStichwort";
        this.labelStichwort.Size = new System.Drawing.Size(57, 15);
        this.labelStichwort.TabIndex = 51;
        this.labelStichwort.Text = "Stichwort";
        // 
        // flowLayoutPanel1
        // 
        this.flowLayoutPanel1.AutoSize = true;
        this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.flowLayoutPanel1.Controls.Add(this.groupBoxTyp);
        this.flowLayoutPanel1.Controls.Add(this.checkBoxChangeInLb);
        this.flowLayoutPanel1.Controls.Add(this.checkBoxChangeInProject);
        this.flowLayoutPanel1.Controls.Add(this.checkBoxChangeAllContentIds);
        this.flowLayoutPanel1.Controls.Add(this.checkBoxRegieposition);
        this.flowLayoutPanel1.Controls.Add(this.buttonApply);
        this.flowLayoutPanel1.Controls.Add(this.buttonPrintPreview);
        this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
        this.flowLayoutPanel1.Location = new System.Drawing.Point(555, 60);
        this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
        this.flowLayoutPanel1.Size = new System.Drawing.Size(130, 463);
        this.flowLayoutPanel1.TabIndex = 79;
        this.flowLayoutPanel1.WrapContents = false;
        // 
        // groupBoxTyp
        // 
        this.groupBoxTyp.Controls.Add(this.flowLayoutPanel3);
        this.groupBoxTyp.Location = new System.Drawing.Point(3, 3);
        this.groupBoxTyp.Name = "groupBoxTyp";
        this.groupBoxTyp.Padding = new System.Windows.Forms.Padding(0);
        this.groupBoxTyp.Size = new System.Drawing.Size(124, 202);
        this.groupBoxTyp.TabIndex = 7;
        this.groupBoxTyp.TabStop = false;
        // 
        // flowLayoutPanel3
        // 
        this.flowLayoutPanel3.AutoSize = true;
        this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.flowLayoutPanel3.Controls.Add(this.radioButtonLBZusatz);
        this.flowLayoutPanel3.Controls.Add(this.radioButtonStandardPos);
        this.flowLayoutPanel3.Controls.Add(this.radioButtonErgaenzungsposition);
        this.flowLayoutPanel3.Controls.Add(this.radioButtonProjektZusatz);
        this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
        this.flowLayoutPanel3.WrapContents = false;
        this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 16);
        this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
        this.flowLayoutPanel3.Name = "flowLayoutPanel3";
        this.flowLayoutPanel3.Size = new System.Drawing.Size(124, 186);
        this.flowLayoutPanel3.TabIndex = 5;
        // 
        // radioButtonLBZusatz
        // 
        this.radioButtonLBZusatz.AutoSize = true;
        this.radioButtonLBZusatz.Checked = true;
        this.radioButtonLBZusatz.Location = new System.Drawing.Point(3, 3);
        this.radioButtonLBZusatz.Name = "radioButtonLBZusatz";
        this.radioButtonLBZusatz.Size = new System.Drawing.Size(118, 35);
        this.radioButtonLBZusatz.TabIndex = 1;
        this.radioButtonLBZusatz.TabStop = true;
        this.radioButtonLBZusatz.Text = "Leistungsbuch-\r\nZusatzposition";
        this.radioButtonLBZusatz.UseVisualStyleBackColor = true;
        this.radioButtonLBZusatz.CheckedChanged += new System.EventHandler(this.radioButtonTyp_CheckedChanged);
        // 
        // radioButtonStandardPos
        // 
        this.radioButtonStandardPos.AutoSize = true;
        this.radioButtonStandardPos.Location = new System.Drawing.Point(3, 44);
        this.radioButtonStandardPos.Name = "radioButtonStandardPos";
        this.radioButtonStandardPos.Size = new System.Drawing.Size(118, 35);
        this.radioButtonStandardPos.TabIndex = 2;
        this.radioButtonStandardPos.Text = "Standard-\r\nPosition";
        this.radioButtonStandardPos.UseVisualStyleBackColor = true;
        this.radioButtonStandardPos.Visible = false;
        this.radioButtonStandardPos.CheckedChanged += new System.EventHandler(this.radioButtonTyp_CheckedChanged);
        // 
        // radioButtonErgaenzungsposition
        // 
        this.radioButtonErgaenzungsposition.AutoSize = true;
        this.radioButtonErgaenzungsposition.Location = new System.Drawing.Point(3, 85);
        this.radioButtonErgaenzungsposition.Name = "radioButtonErgaenzungsposition";
        this.radioButtonErgaenzungsposition.Size = new System.Drawing.Size(118, 35);
        this.radioButtonErgaenzungsposition.TabIndex = 3;
        this.radioButtonErgaenzungsposition.Text = "Ergänzungs-\r\nPosition";
        this.radioButtonErgaenzungsposition.UseVisualStyleBackColor = true;
        this.radioButtonErgaenzungsposition.Visible = false;
        this.radioButtonErgaenzungsposition.CheckedChanged += new System.EventHandler(this.radioButtonTyp_CheckedChanged);
        // 
        // radioButtonProjektZusatz
        // 
        this.radioButtonProjektZusatz.AutoSize = true;
        this.radioButtonProjektZusatz.Location = new System.Drawing.Point(3, 126);
        this.radioButtonProjektZusatz.Name = "radioButtonProjektZusatz";
        this.radioButtonProjektZusatz.Size = new System.Drawing.Size(118, 35);
        this.radioButtonProjektZusatz.TabIndex = 4;
        this.radioButtonProjektZusatz.Text = resources.GetString("radioButtonProjektZusatz.Text");
        this.radioButtonProjektZusatz.UseVisualStyleBackColor = true;
        this.radioButtonProjektZusatz.CheckedChanged += new System.EventHandler(this.radioButtonTyp_CheckedChanged);
        // 
        // checkBoxChangeInLb
        // 
        this.checkBoxChangeInLb.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.checkBoxChangeInLb.Location = new System.Drawing.Point(3, 211);
        this.checkBoxChangeInLb.Name = "checkBoxChangeInLb";
        this.checkBoxChangeInLb.Size = new System.Drawing.Size(124, 39);
        this.checkBoxChangeInLb.TabIndex = 8;
        this.checkBoxChangeInLb.Text = "in Leistungsbuch einfügen";
        this.checkBoxChangeInLb.UseVisualStyleBackColor = true;
        // 
        // checkBoxChangeInProject
        // 
        this.checkBoxChangeInProject.AutoSize = true;
        this.checkBoxChangeInProject.Checked = true;
        this.checkBoxChangeInProject.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxChangeInProject.Location = new System.Drawing.Point(3, 256);
        this.checkBoxChangeInProject.Name = "checkBoxChangeInProject";
        this.checkBoxChangeInProject.Size = new System.Drawing.Size(124, 35);
        this.checkBoxChangeInProject.TabIndex = 9;
        this.checkBoxChangeInProject.Text = resources.GetString("CheckboxInsertInLv");
        this.checkBoxChangeInProject.UseVisualStyleBackColor = true;
        // 
        // checkBoxChangeAllContentIds
        // 
        this.checkBoxChangeAllContentIds.AutoSize = true;
        this.checkBoxChangeAllContentIds.Checked = true;
        this.checkBoxChangeAllContentIds.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxChangeAllContentIds.Location = new System.Drawing.Point(3, 297);
        this.checkBoxChangeAllContentIds.Name = "checkBoxChangeAllContentIds";
        this.checkBoxChangeAllContentIds.Size = new System.Drawing.Size(124, 35);
        this.checkBoxChangeAllContentIds.TabIndex = 12;
        this.checkBoxChangeAllContentIds.Text = "alle Texte dieser\r\nNummer ändern";
        this.checkBoxChangeAllContentIds.UseVisualStyleBackColor = true;
        this.checkBoxChangeAllContentIds.CheckedChanged += new System.EventHandler(this.checkBoxChangeAllContentIds_CheckedChanged);
        // 
        // checkBoxRegieposition
        // 
        this.checkBoxRegieposition.AutoSize = true;
        this.checkBoxRegieposition.Location = new System.Drawing.Point(3, 338);
        this.checkBoxRegieposition.Name = "checkBoxRegieposition";
        this.checkBoxRegieposition.Size = new System.Drawing.Size(98, 19);
        this.checkBoxRegieposition.TabIndex = 10;
        this.checkBoxRegieposition.Text = "Regieposition";
        this.checkBoxRegieposition.UseVisualStyleBackColor = true;
        // 
        // buttonApply
        // 
        this.buttonApply.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.None;
        this.buttonApply.Location = new System.Drawing.Point(27, 363);
        this.buttonApply.Name = "buttonApply";
        this.buttonApply.Size = new System.Drawing.Size(100, 24);
        this.buttonApply.TabIndex = 12;
        this.buttonApply.Text = "Übernehmen ...";
        this.buttonApply.UseVisualStyleBackColor = true;
        this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
        // 
        // buttonPrintPreview
        // 
        this.buttonPrintPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.buttonPrintPreview.Location = new System.Drawing.Point(27, 393);
        this.buttonPrintPreview.Name = "buttonPrintPreview";
        this.buttonPrintPreview.Size = new System.Drawing.Size(100, 24);
        this.buttonPrintPreview.TabIndex = 11;
        this.buttonPrintPreview.Text = "Druckansicht";
        this.buttonPrintPreview.UseVisualStyleBackColor = true;
        this.buttonPrintPreview.Click += new System.EventHandler(this.buttonDruckansicht_Click);
        // 
        // tableLayoutPanelCommands
        // 
        this.tableLayoutPanelCommands.ColumnCount = 3;
        this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelCommands, 3);
        this.tableLayoutPanelCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanelCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanelCommands.Controls.Add(this.buttonOK, 1, 0);
        this.tableLayoutPanelCommands.Controls.Add(this.buttonCancel, 2, 0);
        this.tableLayoutPanelCommands.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelCommands.Location = new System.Drawing.Point(279, 523);
        this.tableLayoutPanelCommands.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelCommands.Name = "tableLayoutPanelCommands";
        this.tableLayoutPanelCommands.RowCount = 1;
        this.tableLayoutPanelCommands.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelCommands.Size = new System.Drawing.Size(406, 30);
        this.tableLayoutPanelCommands.TabIndex = 82;
        // 
        // buttonOK
        // 
        this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.buttonOK.Location = new System.Drawing.Point(197, 3);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new System.Drawing.Size(100, 24);
        this.buttonOK.TabIndex = 13;
        this.buttonOK.Text = "Okay";
        this.buttonOK.UseVisualStyleBackColor = true;
        this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(303, 3);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new System.Drawing.Size(100, 24);
        this.buttonCancel.TabIndex = 14;
        this.buttonCancel.Text = "Abbrechen";
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // comboBoxPostyp
        // 
        this.comboBoxPostyp.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.comboBoxPostyp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.comboBoxPostyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxPostyp.FormattingEnabled = true;
        this.comboBoxPostyp.ItemHeight = 18;
        this.comboBoxPostyp.Location = new System.Drawing.Point(282, 3);
        this.comboBoxPostyp.Name = "comboBoxPostyp";
        this.comboBoxPostyp.Size = new System.Drawing.Size(200, 24);
        this.comboBoxPostyp.TabIndex = 3;
        this.comboBoxPostyp.SelectedIndexChanged += new System.EventHandler(this.comboBoxPosTyp_SelectedIndexChanged);
        // 
        // labelPosTyp
        // 
        this.labelPosTyp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.labelPosTyp.AutoSize = true;
        this.labelPosTyp.Location = new System.Drawing.Point(251, 6);
        this.labelPosTyp.Margin = new System.Windows.Forms.Padding(2, 6, 2, 0);
        this.labelPosTyp.Name = "labelPosTyp";
        this.labelPosTyp.Size = new System.Drawing.Size(26, 15);
        this.labelPosTyp.TabIndex = 78;
        this.labelPosTyp.Text = "Typ";
        // 
        // labelEinheit
        // 
        this.labelEinheit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.labelEinheit.AutoSize = true;
        this.labelEinheit.Location = new System.Drawing.Point(502, 36);
        this.labelEinheit.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
        this.labelEinheit.Name = "labelEinheit";
        this.labelEinheit.Size = new System.Drawing.Size(49, 15);
        this.labelEinheit.TabIndex = 48;
        this.labelEinheit.Text = "Einheit :";
        // 
        // comboBoxEinheit
        // 
        this.comboBoxEinheit.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.comboBoxEinheit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.comboBoxEinheit.FormattingEnabled = true;
        this.comboBoxEinheit.ItemHeight = 18;
        this.comboBoxEinheit.Location = new System.Drawing.Point(558, 33);
        this.comboBoxEinheit.Name = "comboBoxEinheit";
        this.comboBoxEinheit.Size = new System.Drawing.Size(124, 24);
        this.comboBoxEinheit.TabIndex = 5;
        this.comboBoxEinheit.TextChanged += new System.EventHandler(this.comboBoxEinheit_SelectedIndexChanged);
        // 
        // flowLayoutPanel2
        // 
        this.flowLayoutPanel2.AutoSize = true;
        this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.flowLayoutPanel2.Controls.Add(this.textBoxPosNumber);
        this.flowLayoutPanel2.Controls.Add(this.buttonIncreaseNumberUlg);
        this.flowLayoutPanel2.Controls.Add(this.buttonIncreaseNumberGPos);
        this.flowLayoutPanel2.Controls.Add(this.buttonIncreaseNumberFpos);
        this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.flowLayoutPanel2.Location = new System.Drawing.Point(111, 0);
        this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
        this.flowLayoutPanel2.Name = "flowLayoutPanel2";
        this.flowLayoutPanel2.Size = new System.Drawing.Size(168, 30);
        this.flowLayoutPanel2.TabIndex = 2;
        this.flowLayoutPanel2.WrapContents = false;
        // 
        // textBoxPosNumber
        // 
        this.textBoxPosNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.textBoxPosNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.textBoxPosNumber.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        this.textBoxPosNumber.Location = new System.Drawing.Point(3, 3);
        this.textBoxPosNumber.Name = "textBoxPosNumber";
        this.textBoxPosNumber.Size = new System.Drawing.Size(64, 24);
        this.textBoxPosNumber.TabIndex = 2;
        this.textBoxPosNumber.Leave += new System.EventHandler(this.textBoxPosNummer_Leave);
        // 
        // buttonPosPrevious
        // 
        this.buttonPosPrevious.Location = new System.Drawing.Point(3, 526);
        this.buttonPosPrevious.Name = "buttonPosPrevious";
        this.buttonPosPrevious.Role = LanbeVio.UiControls.ButtonRole.Navigation;
        this.buttonPosPrevious.Size = new System.Drawing.Size(32, 24);
        this.buttonPosPrevious.TabIndex = 80;
        this.buttonPosPrevious.UseVisualStyleBackColor = true;
        this.buttonPosPrevious.Click += new System.EventHandler(this.buttonPosPrevious_Click);
        // 
        // buttonPosNext
        // 
        this.tableLayoutPanel.SetColumnSpan(this.buttonPosNext, 2);
        this.buttonPosNext.Location = new System.Drawing.Point(73, 526);
        this.buttonPosNext.Name = "buttonPosNext";
        this.buttonPosNext.Role = LanbeVio.UiControls.ButtonRole.Navigation;
        this.buttonPosNext.Size = new System.Drawing.Size(32, 24);
        this.buttonPosNext.TabIndex = 81;
        this.buttonPosNext.UseVisualStyleBackColor = true;
        this.buttonPosNext.Click += new System.EventHandler(this.buttonPosNext_Click);
        // 
        // buttonIncreaseNumberUlg
        // 
        this.buttonIncreaseNumberUlg.Location = new System.Drawing.Point(71, 3);
        this.buttonIncreaseNumberUlg.Margin = new System.Windows.Forms.Padding(1, 3, 0, 0);
        this.buttonIncreaseNumberUlg.Name = "buttonIncreaseNumberUlg";
        this.buttonIncreaseNumberUlg.Role = LanbeVio.UiControls.ButtonRole.Navigation;
        this.buttonIncreaseNumberUlg.Size = new System.Drawing.Size(32, 24);
        this.buttonIncreaseNumberUlg.TabIndex = 12;
        this.buttonIncreaseNumberUlg.Text = "+";
        this.buttonIncreaseNumberUlg.UseVisualStyleBackColor = true;
        this.buttonIncreaseNumberUlg.Click += new System.EventHandler(this.buttonIncreaseNumberUlg_Click);
        //
        // buttonIncreaseNumberGPos
        //
        this.buttonIncreaseNumberGPos.Location = new System.Drawing.Point(103, 3);
        this.buttonIncreaseNumberGPos.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
        this.buttonIncreaseNumberGPos.Name = "buttonIncreaseNumberGPos";
        this.buttonIncreaseNumberGPos.Role = LanbeVio.UiControls.ButtonRole.Navigation;
        this.buttonIncreaseNumberGPos.Size = new System.Drawing.Size(32, 24);
        this.buttonIncreaseNumberGPos.TabIndex = 13;
        this.buttonIncreaseNumberGPos.Text = "+";
        this.buttonIncreaseNumberGPos.UseVisualStyleBackColor = true;
        this.buttonIncreaseNumberGPos.Click += new System.EventHandler(this.buttonIncreaseNumberGPos_Click);
        // 
        // buttonIncreaseNumberFPos
        // 
        this.buttonIncreaseNumberFpos.Location = new System.Drawing.Point(135, 3);
        this.buttonIncreaseNumberFpos.Margin = new System.Windows.Forms.Padding(0, 3, 1, 0);
        this.buttonIncreaseNumberFpos.Name = "buttonIncreaseNumberFpos";
        this.buttonIncreaseNumberFpos.Role = LanbeVio.UiControls.ButtonRole.Navigation;
        this.buttonIncreaseNumberFpos.Size = new System.Drawing.Size(32, 24);
        this.buttonIncreaseNumberFpos.TabIndex = 14;
        this.buttonIncreaseNumberFpos.Text = "+";
        this.buttonIncreaseNumberFpos.UseVisualStyleBackColor = true;
        this.buttonIncreaseNumberFpos.Click += new System.EventHandler(this.buttonIncreaseNumberFPos_Click);
        // 
        // avaErrorProvider
        // 
        this.avaErrorProvider.ContainerControl = this;
        // 
        // FormPositionNew
        // 
        this.AcceptButton = this.buttonOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(745, 553);
        this.Controls.Add(this.tableLayoutPanel);
        this.MinimumSize = new System.Drawing.Size(761, 592);
        this.Name = "FormPositionNew";
        this.Opacity = 0D;
        this.Text = "Neue Position";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPositionNew_FormClosing);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.flowLayoutPanel1.ResumeLayout(false);
        this.flowLayoutPanel1.PerformLayout();
        this.flowLayoutPanel2.ResumeLayout(false);
        this.flowLayoutPanel2.PerformLayout();
        this.groupBoxTyp.ResumeLayout(false);
        this.flowLayoutPanel3.ResumeLayout(false);
        this.tableLayoutPanelCommands.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();

        this.ResumeLayout(false);
    }

    #endregion
}
