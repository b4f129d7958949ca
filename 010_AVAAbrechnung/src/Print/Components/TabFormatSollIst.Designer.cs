namespace AVAAbrechnung.Print.Components;

partial class TabFormatSollIst
{
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;

    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.groupBoxStartseite = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelSeitenumbruch2 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxStartseite = new LanbeVio.UiControls.SydanixTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxTextFormat = new System.Windows.Forms.GroupBox();
            this.fontControl = new AVALibrary.PrintUi.TabFormat.Components.FontControl();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxZusatzpositionkennzeichen = new LanbeVio.UiControls.SydanixTextBox();
            this.checkBoxStichwortGrossbuchstaben = new System.Windows.Forms.CheckBox();
            this.checkBoxPageBreakUlg = new System.Windows.Forms.CheckBox();
            this.checkBoxPageBreakLg = new System.Windows.Forms.CheckBox();
            this.checkBoxPageBreakHg = new System.Windows.Forms.CheckBox();
            this.checkBoxPageBreakOg = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelMiddleCol = new System.Windows.Forms.TableLayoutPanel();
            this.colorPickEditUlg = new DevExpress.XtraEditors.ColorPickEdit();
            this.colorPickEditLg = new DevExpress.XtraEditors.ColorPickEdit();
            this.colorPickEditOg = new DevExpress.XtraEditors.ColorPickEdit();
            this.labelBackgroundHg = new System.Windows.Forms.Label();
            this.labelBackgroundOg = new System.Windows.Forms.Label();
            this.labelBackgroundLg = new System.Windows.Forms.Label();
            this.labelBackgroundUlg = new System.Windows.Forms.Label();
            this.colorPickEditHg = new DevExpress.XtraEditors.ColorPickEdit();
            this.tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelTextFormat = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxTrennzeichen = new LanbeVio.UiControls.SydanixTextBox();
            this.labelTrennzeichen = new System.Windows.Forms.Label();
            this.tableLayoutPanelRightCol = new System.Windows.Forms.TableLayoutPanel();
            this.numberSeparatorControlPreise = new AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
            this.numberSeparatorControlMengen = new AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
            this.groupBoxStartseite.SuspendLayout();
            this.tableLayoutPanelSeitenumbruch2.SuspendLayout();
            this.groupBoxTextFormat.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelMiddleCol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditUlg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditLg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditOg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditHg.Properties)).BeginInit();
            this.tableLayoutPanelLeftCol.SuspendLayout();
            this.tableLayoutPanelTextFormat.SuspendLayout();
            this.tableLayoutPanelRightCol.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxStartseite
            // 
            this.groupBoxStartseite.Controls.Add(this.tableLayoutPanelSeitenumbruch2);
            this.groupBoxStartseite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStartseite.Location = new System.Drawing.Point(0, 96);
            this.groupBoxStartseite.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxStartseite.Name = "groupBoxStartseite";
            this.groupBoxStartseite.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxStartseite.Size = new System.Drawing.Size(233, 60);
            this.groupBoxStartseite.TabIndex = 25;
            this.groupBoxStartseite.TabStop = false;
            // 
            // tableLayoutPanelSeitenumbruch2
            // 
            this.tableLayoutPanelSeitenumbruch2.ColumnCount = 2;
            this.tableLayoutPanelSeitenumbruch2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSeitenumbruch2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tableLayoutPanelSeitenumbruch2.Controls.Add(this.textBoxStartseite, 1, 0);
            this.tableLayoutPanelSeitenumbruch2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanelSeitenumbruch2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSeitenumbruch2.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanelSeitenumbruch2.Name = "tableLayoutPanelSeitenumbruch2";
            this.tableLayoutPanelSeitenumbruch2.RowCount = 1;
            this.tableLayoutPanelSeitenumbruch2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelSeitenumbruch2.Size = new System.Drawing.Size(233, 29);
            this.tableLayoutPanelSeitenumbruch2.TabIndex = 1;
            // 
            // textBoxStartseite
            // 
            this.textBoxStartseite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxStartseite.Location = new System.Drawing.Point(190, 3);
            this.textBoxStartseite.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxStartseite.MaxLength = 5;
            this.textBoxStartseite.Name = "textBoxStartseite";
            this.textBoxStartseite.TabIndex = 17;
            this.textBoxStartseite.Text = "1";
            this.textBoxStartseite.TextChanged += new System.EventHandler(this.textBoxStartseite_TextChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(4, 7);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 18;
            this.label2.Text = "Startseite";
            // 
            // groupBoxTextFormat
            // 
            this.groupBoxTextFormat.Controls.Add(this.fontControl);
            this.groupBoxTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTextFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTextFormat.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTextFormat.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxTextFormat.Name = "groupBoxTextFormat";
            this.groupBoxTextFormat.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxTextFormat.Size = new System.Drawing.Size(233, 335);
            this.groupBoxTextFormat.TabIndex = 23;
            this.groupBoxTextFormat.TabStop = false;
            this.groupBoxTextFormat.Text = "Textformatierung";
            // 
            // fontControl
            // 
            this.fontControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontControl.Location = new System.Drawing.Point(0, 16);
            this.fontControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.fontControl.Name = "fontControl";
            this.fontControl.Size = new System.Drawing.Size(233, 319);
            this.fontControl.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(3, 26);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 22);
            this.label1.TabIndex = 16;
            this.label1.Text = "Zusatzpositionkennzeichen";
            // 
            // textBoxZusatzpositionkennzeichen
            // 
            this.textBoxZusatzpositionkennzeichen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxZusatzpositionkennzeichen.Enabled = true;
            this.textBoxZusatzpositionkennzeichen.Location = new System.Drawing.Point(200, 26);
            this.textBoxZusatzpositionkennzeichen.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            this.textBoxZusatzpositionkennzeichen.MaxLength = 1;
            this.textBoxZusatzpositionkennzeichen.Name = "textBoxZusatzpositionkennzeichen";
            this.textBoxZusatzpositionkennzeichen.TabIndex = 15;
            this.textBoxZusatzpositionkennzeichen.Text = "Z";
            // 
            // checkBoxStichwortGrossbuchstaben
            // 
            this.checkBoxStichwortGrossbuchstaben.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxStichwortGrossbuchstaben.AutoSize = true;
            this.checkBoxStichwortGrossbuchstaben.Checked = true;
            this.checkBoxStichwortGrossbuchstaben.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxStichwortGrossbuchstaben.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxStichwortGrossbuchstaben.Location = new System.Drawing.Point(4, 3);
            this.checkBoxStichwortGrossbuchstaben.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxStichwortGrossbuchstaben.Name = "checkBoxStichwortGrossbuchstaben";
            this.checkBoxStichwortGrossbuchstaben.Size = new System.Drawing.Size(189, 18);
            this.checkBoxStichwortGrossbuchstaben.TabIndex = 4;
            this.checkBoxStichwortGrossbuchstaben.Text = "Stichwort in Großbuchstaben";
            this.checkBoxStichwortGrossbuchstaben.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakUlg
            // 
            this.checkBoxPageBreakUlg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPageBreakUlg.AutoSize = true;
            this.checkBoxPageBreakUlg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxPageBreakUlg.Location = new System.Drawing.Point(3, 74);
            this.checkBoxPageBreakUlg.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxPageBreakUlg.Name = "checkBoxPageBreakUlg";
            this.checkBoxPageBreakUlg.Size = new System.Drawing.Size(151, 19);
            this.checkBoxPageBreakUlg.TabIndex = 26;
            this.checkBoxPageBreakUlg.Text = "Seitenvorschub bei ULG";
            this.checkBoxPageBreakUlg.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakLg
            // 
            this.checkBoxPageBreakLg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPageBreakLg.AutoSize = true;
            this.checkBoxPageBreakLg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxPageBreakLg.Location = new System.Drawing.Point(3, 50);
            this.checkBoxPageBreakLg.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxPageBreakLg.Name = "checkBoxPageBreakLg";
            this.checkBoxPageBreakLg.Size = new System.Drawing.Size(143, 19);
            this.checkBoxPageBreakLg.TabIndex = 26;
            this.checkBoxPageBreakLg.Text = "Seitenvorschub bei LG";
            this.checkBoxPageBreakLg.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakHg
            // 
            this.checkBoxPageBreakHg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPageBreakHg.AutoSize = true;
            this.checkBoxPageBreakHg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxPageBreakHg.Location = new System.Drawing.Point(3, 2);
            this.checkBoxPageBreakHg.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxPageBreakHg.Name = "checkBoxPageBreakHg";
            this.checkBoxPageBreakHg.Size = new System.Drawing.Size(146, 19);
            this.checkBoxPageBreakHg.TabIndex = 12;
            this.checkBoxPageBreakHg.Text = "Seitenvorschub bei HG";
            this.checkBoxPageBreakHg.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakOg
            // 
            this.checkBoxPageBreakOg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPageBreakOg.AutoSize = true;
            this.checkBoxPageBreakOg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxPageBreakOg.Location = new System.Drawing.Point(3, 26);
            this.checkBoxPageBreakOg.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxPageBreakOg.Name = "checkBoxPageBreakOg";
            this.checkBoxPageBreakOg.Size = new System.Drawing.Size(146, 19);
            this.checkBoxPageBreakOg.TabIndex = 13;
            this.checkBoxPageBreakOg.Text = "Seitenvorschub bei OG";
            this.checkBoxPageBreakOg.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelMiddleCol, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLeftCol, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelRightCol, 2, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(724, 460);
            this.tableLayoutPanelMain.TabIndex = 30;
            // 
            // tableLayoutPanelMiddleCol
            // 
            this.tableLayoutPanelMiddleCol.ColumnCount = 1;
            this.tableLayoutPanelMiddleCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMiddleCol.Controls.Add(this.checkBoxPageBreakUlg, 0, 3);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.colorPickEditUlg, 0, 12);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.checkBoxPageBreakLg, 0, 2);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.colorPickEditLg, 0, 10);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.checkBoxPageBreakOg, 0, 1);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.checkBoxPageBreakHg, 0, 0);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.colorPickEditOg, 0, 8);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.groupBoxStartseite, 0, 4);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.labelBackgroundHg, 0, 5);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.labelBackgroundOg, 0, 7);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.labelBackgroundLg, 0, 9);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.labelBackgroundUlg, 0, 11);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.colorPickEditHg, 0, 6);
            this.tableLayoutPanelMiddleCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(245, 3);
            this.tableLayoutPanelMiddleCol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            this.tableLayoutPanelMiddleCol.RowCount = 14;
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(233, 454);
            this.tableLayoutPanelMiddleCol.TabIndex = 2;
            // 
            // colorPickEditUlg
            // 
            this.colorPickEditUlg.EditValue = System.Drawing.Color.Empty;
            this.colorPickEditUlg.Location = new System.Drawing.Point(3, 305);
            this.colorPickEditUlg.Name = "colorPickEditUlg";
            this.colorPickEditUlg.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEditUlg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditUlg.Size = new System.Drawing.Size(137, 20);
            this.colorPickEditUlg.TabIndex = 33;
            // 
            // colorPickEditLg
            // 
            this.colorPickEditLg.EditValue = System.Drawing.Color.Empty;
            this.colorPickEditLg.Location = new System.Drawing.Point(3, 258);
            this.colorPickEditLg.Name = "colorPickEditLg";
            this.colorPickEditLg.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEditLg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditLg.Size = new System.Drawing.Size(137, 20);
            this.colorPickEditLg.TabIndex = 32;
            // 
            // colorPickEditOg
            // 
            this.colorPickEditOg.EditValue = System.Drawing.Color.Empty;
            this.colorPickEditOg.Location = new System.Drawing.Point(3, 211);
            this.colorPickEditOg.Name = "colorPickEditOg";
            this.colorPickEditOg.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEditOg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditOg.Size = new System.Drawing.Size(137, 20);
            this.colorPickEditOg.TabIndex = 31;
            // 
            // labelBackgroundHg
            // 
            this.labelBackgroundHg.AutoSize = true;
            this.labelBackgroundHg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBackgroundHg.Location = new System.Drawing.Point(3, 141);
            this.labelBackgroundHg.Name = "labelBackgroundHg";
            this.labelBackgroundHg.Size = new System.Drawing.Size(227, 20);
            this.labelBackgroundHg.TabIndex = 26;
            this.labelBackgroundHg.Text = "Hintergrund HG";
            // 
            // labelBackgroundOg
            // 
            this.labelBackgroundOg.AutoSize = true;
            this.labelBackgroundOg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBackgroundOg.Location = new System.Drawing.Point(3, 188);
            this.labelBackgroundOg.Name = "labelBackgroundOg";
            this.labelBackgroundOg.Size = new System.Drawing.Size(227, 20);
            this.labelBackgroundOg.TabIndex = 27;
            this.labelBackgroundOg.Text = "Hintergrund OG";
            // 
            // labelBackgroundLg
            // 
            this.labelBackgroundLg.AutoSize = true;
            this.labelBackgroundLg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBackgroundLg.Location = new System.Drawing.Point(3, 235);
            this.labelBackgroundLg.Name = "labelBackgroundLg";
            this.labelBackgroundLg.Size = new System.Drawing.Size(227, 20);
            this.labelBackgroundLg.TabIndex = 28;
            this.labelBackgroundLg.Text = "Hintergrund LG";
            // 
            // labelBackgroundUlg
            // 
            this.labelBackgroundUlg.AutoSize = true;
            this.labelBackgroundUlg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBackgroundUlg.Location = new System.Drawing.Point(3, 282);
            this.labelBackgroundUlg.Name = "labelBackgroundUlg";
            this.labelBackgroundUlg.Size = new System.Drawing.Size(227, 20);
            this.labelBackgroundUlg.TabIndex = 29;
            this.labelBackgroundUlg.Text = "Hintergrund ULG";
            // 
            // colorPickEditHg
            // 
            this.colorPickEditHg.EditValue = System.Drawing.Color.Empty;
            this.colorPickEditHg.Location = new System.Drawing.Point(3, 164);
            this.colorPickEditHg.Name = "colorPickEditHg";
            this.colorPickEditHg.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEditHg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditHg.Size = new System.Drawing.Size(137, 20);
            this.colorPickEditHg.TabIndex = 30;
            // 
            // tableLayoutPanelLeftCol
            // 
            this.tableLayoutPanelLeftCol.ColumnCount = 1;
            this.tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.Controls.Add(this.tableLayoutPanelTextFormat, 0, 1);
            this.tableLayoutPanelLeftCol.Controls.Add(this.groupBoxTextFormat, 0, 0);
            this.tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeftCol.Location = new System.Drawing.Point(4, 3);
            this.tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            this.tableLayoutPanelLeftCol.RowCount = 2;
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.Size = new System.Drawing.Size(233, 454);
            this.tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // tableLayoutPanelTextFormat
            // 
            this.tableLayoutPanelTextFormat.ColumnCount = 2;
            this.tableLayoutPanelTextFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTextFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTextFormat.Controls.Add(this.textBoxTrennzeichen, 1, 2);
            this.tableLayoutPanelTextFormat.Controls.Add(this.labelTrennzeichen, 0, 2);
            this.tableLayoutPanelTextFormat.Controls.Add(this.checkBoxStichwortGrossbuchstaben, 0, 0);
            this.tableLayoutPanelTextFormat.Controls.Add(this.textBoxZusatzpositionkennzeichen, 1, 1);
            this.tableLayoutPanelTextFormat.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanelTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTextFormat.Location = new System.Drawing.Point(4, 338);
            this.tableLayoutPanelTextFormat.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTextFormat.Name = "tableLayoutPanelTextFormat";
            this.tableLayoutPanelTextFormat.RowCount = 4;
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTextFormat.Size = new System.Drawing.Size(225, 113);
            this.tableLayoutPanelTextFormat.TabIndex = 0;
            // 
            // textBoxTrennzeichen
            // 
            this.textBoxTrennzeichen.DelayedTextChangedTimeout = 3000;
            this.textBoxTrennzeichen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTrennzeichen.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxTrennzeichen.Location = new System.Drawing.Point(200, 52);
            this.textBoxTrennzeichen.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            this.textBoxTrennzeichen.MaxLength = 3;
            this.textBoxTrennzeichen.Name = "textBoxTrennzeichen";
            this.textBoxTrennzeichen.TabIndex = 22;
            // 
            // labelTrennzeichen
            // 
            this.labelTrennzeichen.AutoSize = true;
            this.labelTrennzeichen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTrennzeichen.Location = new System.Drawing.Point(3, 52);
            this.labelTrennzeichen.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            this.labelTrennzeichen.Name = "labelTrennzeichen";
            this.labelTrennzeichen.Size = new System.Drawing.Size(192, 22);
            this.labelTrennzeichen.TabIndex = 21;
            this.labelTrennzeichen.Text = "Positions-Trennzeichen";
            this.labelTrennzeichen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelRightCol
            // 
            this.tableLayoutPanelRightCol.ColumnCount = 1;
            this.tableLayoutPanelRightCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightCol.Controls.Add(this.numberSeparatorControlPreise, 0, 1);
            this.tableLayoutPanelRightCol.Controls.Add(this.numberSeparatorControlMengen, 0, 0);
            this.tableLayoutPanelRightCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRightCol.Location = new System.Drawing.Point(486, 3);
            this.tableLayoutPanelRightCol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            this.tableLayoutPanelRightCol.RowCount = 3;
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightCol.Size = new System.Drawing.Size(234, 454);
            this.tableLayoutPanelRightCol.TabIndex = 0;
            // 
            // numberSeparatorControlPreise
            // 
            this.numberSeparatorControlPreise.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numberSeparatorControlPreise.Location = new System.Drawing.Point(4, 81);
            this.numberSeparatorControlPreise.Margin = new System.Windows.Forms.Padding(3);
            this.numberSeparatorControlPreise.Mode = AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorMode.Preise;
            this.numberSeparatorControlPreise.Name = "numberSeparatorControlPreise";
            this.numberSeparatorControlPreise.Size = new System.Drawing.Size(226, 96);
            this.numberSeparatorControlPreise.TabIndex = 29;
            // 
            // numberSeparatorControlMengen
            // 
            this.numberSeparatorControlMengen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numberSeparatorControlMengen.Location = new System.Drawing.Point(4, 3);
            this.numberSeparatorControlMengen.Margin = new System.Windows.Forms.Padding(3);
            this.numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
            this.numberSeparatorControlMengen.Size = new System.Drawing.Size(226, 72);
            this.numberSeparatorControlMengen.TabIndex = 28;
            // 
            // TabFormatSollIst
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "TabFormatSollIst";
            this.Size = new System.Drawing.Size(724, 460);
            this.groupBoxStartseite.ResumeLayout(false);
            this.tableLayoutPanelSeitenumbruch2.ResumeLayout(false);
            this.tableLayoutPanelSeitenumbruch2.PerformLayout();
            this.groupBoxTextFormat.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMiddleCol.ResumeLayout(false);
            this.tableLayoutPanelMiddleCol.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditUlg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditLg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditOg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditHg.Properties)).EndInit();
            this.tableLayoutPanelLeftCol.ResumeLayout(false);
            this.tableLayoutPanelTextFormat.ResumeLayout(false);
            this.tableLayoutPanelTextFormat.PerformLayout();
            this.tableLayoutPanelRightCol.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.GroupBox groupBoxStartseite;
    private System.Windows.Forms.GroupBox groupBoxTextFormat;
    private System.Windows.Forms.Label label1;
    private LanbeVio.UiControls.SydanixTextBox textBoxZusatzpositionkennzeichen;
    private System.Windows.Forms.CheckBox checkBoxStichwortGrossbuchstaben;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSeitenumbruch2;
    private LanbeVio.UiControls.SydanixTextBox textBoxStartseite;
    private System.Windows.Forms.Label label2;
    private AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl numberSeparatorControlMengen;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMiddleCol;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
    private AVALibrary.PrintUi.TabFormat.Components.FontControl fontControl;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTextFormat;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightCol;
    private System.Windows.Forms.CheckBox checkBoxPageBreakHg;
    private System.Windows.Forms.CheckBox checkBoxPageBreakOg;
    private System.Windows.Forms.CheckBox checkBoxPageBreakLg;
    private System.Windows.Forms.CheckBox checkBoxPageBreakUlg;
    private AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl numberSeparatorControlPreise;
    private System.Windows.Forms.Label labelTrennzeichen;
    private LanbeVio.UiControls.SydanixTextBox textBoxTrennzeichen;
    private System.Windows.Forms.Label labelBackgroundHg;
    private System.Windows.Forms.Label labelBackgroundOg;
    private System.Windows.Forms.Label labelBackgroundLg;
    private System.Windows.Forms.Label labelBackgroundUlg;
    private DevExpress.XtraEditors.ColorPickEdit colorPickEditUlg;
    private DevExpress.XtraEditors.ColorPickEdit colorPickEditLg;
    private DevExpress.XtraEditors.ColorPickEdit colorPickEditOg;
    private DevExpress.XtraEditors.ColorPickEdit colorPickEditHg;
}
