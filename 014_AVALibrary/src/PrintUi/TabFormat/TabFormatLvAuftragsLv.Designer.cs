namespace AVALibrary.PrintUi.TabFormat {
    
    
    public partial class TabFormatLvAuftragsLv : global::LanbeVio.UiControls.AvaUserControl, global::AVALibrary.PrintUi.IPrintOptionsInterface {
        
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region INITIALIZEABLE_COMPONENT_UI - GENERATED REGION; DO NOT CHANGE BY HAND [WINDOWS_FORMS_DESIGNER]
        private void InitializeComponent() {
            this.einzugControl = new global::AVALibrary.PrintUi.TabFormat.Components.EinzugControl();
            this.groupBoxStartseite = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelSeitenumbruch2 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxStartseite = new global::LanbeVio.UiControls.SydanixNumberTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxStichwortGrossbuchstaben = new System.Windows.Forms.CheckBox();
            this.groupBoxSeitenumbruch = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelSetenumbruch = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxPageBreakEndzusammenstellung = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelMiddleCol = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelTextFormat = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxZusatzpositionkennzeichen = new global::LanbeVio.UiControls.SydanixTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxUnderlineWesentliche = new System.Windows.Forms.CheckBox();
            this.groupBoxTextFormat = new System.Windows.Forms.GroupBox();
            this.fontControl = new global::AVALibrary.PrintUi.TabFormat.Components.FontControl();
            this.tableLayoutPanelRightCol = new System.Windows.Forms.TableLayoutPanel();
            this.numberSeparatorControlPreise = new global::AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
            this.groupBoxCurrency = new System.Windows.Forms.GroupBox();
            this.currencySelector = new global::AVALibrary.Localization.CurUi.CurrencySelector();
            this.numberSeparatorControlMengen = new global::AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
            this.groupBoxStartseite.SuspendLayout();
            this.tableLayoutPanelSeitenumbruch2.SuspendLayout();
            this.groupBoxSeitenumbruch.SuspendLayout();
            this.tableLayoutPanelSetenumbruch.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelMiddleCol.SuspendLayout();
            this.tableLayoutPanelLeftCol.SuspendLayout();
            this.tableLayoutPanelTextFormat.SuspendLayout();
            this.groupBoxTextFormat.SuspendLayout();
            this.tableLayoutPanelRightCol.SuspendLayout();
            this.groupBoxCurrency.SuspendLayout();
            this.SuspendLayout();
            // 
            // einzugControl
            // 
            this.einzugControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.einzugControl.Location = new System.Drawing.Point(0, 0);
            this.einzugControl.Margin = new System.Windows.Forms.Padding(0);
            this.einzugControl.Name = "einzugControl";
            this.einzugControl.Size = new System.Drawing.Size(305, 181);
            this.einzugControl.TabIndex = 31;
            // 
            // groupBoxStartseite
            // 
            this.groupBoxStartseite.Controls.Add(this.tableLayoutPanelSeitenumbruch2);
            this.groupBoxStartseite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStartseite.Location = new System.Drawing.Point(0, 46);
            this.groupBoxStartseite.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxStartseite.Name = "groupBoxStartseite";
            this.groupBoxStartseite.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxStartseite.Size = new System.Drawing.Size(305, 46);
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
            this.tableLayoutPanelSeitenumbruch2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSeitenumbruch2.Name = "tableLayoutPanelSeitenumbruch2";
            this.tableLayoutPanelSeitenumbruch2.RowCount = 1;
            this.tableLayoutPanelSeitenumbruch2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelSeitenumbruch2.Size = new System.Drawing.Size(305, 30);
            this.tableLayoutPanelSeitenumbruch2.TabIndex = 1;
            // 
            // textBoxStartseite
            // 
            this.textBoxStartseite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.textBoxStartseite.DecimalDigits = 0;
            this.textBoxStartseite.DecimalValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.textBoxStartseite.Location = new System.Drawing.Point(261, 3);
            this.textBoxStartseite.MaxLength = 5;
            this.textBoxStartseite.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxStartseite.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxStartseite.Name = "textBoxStartseite";
            this.textBoxStartseite.Size = new System.Drawing.Size(39, 24);
            this.textBoxStartseite.TabIndex = 17;
            this.textBoxStartseite.TextChanged += new System.EventHandler(this.textBoxStartseite_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(4, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 18;
            this.label2.Text = "Startseite";
            // 
            // checkBoxStichwortGrossbuchstaben
            // 
            this.checkBoxStichwortGrossbuchstaben.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxStichwortGrossbuchstaben.AutoSize = true;
            this.checkBoxStichwortGrossbuchstaben.Checked = true;
            this.checkBoxStichwortGrossbuchstaben.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxStichwortGrossbuchstaben.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxStichwortGrossbuchstaben.Location = new System.Drawing.Point(3, 0);
            this.checkBoxStichwortGrossbuchstaben.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxStichwortGrossbuchstaben.Name = "checkBoxStichwortGrossbuchstaben";
            this.checkBoxStichwortGrossbuchstaben.Size = new System.Drawing.Size(180, 26);
            this.checkBoxStichwortGrossbuchstaben.TabIndex = 4;
            this.checkBoxStichwortGrossbuchstaben.Text = "Stichwort in Großbuchstaben";
            this.checkBoxStichwortGrossbuchstaben.UseVisualStyleBackColor = true;
            // 
            // groupBoxSeitenumbruch
            // 
            this.groupBoxSeitenumbruch.Controls.Add(this.tableLayoutPanelSetenumbruch);
            this.groupBoxSeitenumbruch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSeitenumbruch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxSeitenumbruch.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSeitenumbruch.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxSeitenumbruch.Name = "groupBoxSeitenumbruch";
            this.groupBoxSeitenumbruch.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxSeitenumbruch.Size = new System.Drawing.Size(305, 46);
            this.groupBoxSeitenumbruch.TabIndex = 22;
            this.groupBoxSeitenumbruch.TabStop = false;
            this.groupBoxSeitenumbruch.Text = "Seitenumbruch";
            // 
            // tableLayoutPanelSetenumbruch
            // 
            this.tableLayoutPanelSetenumbruch.ColumnCount = 1;
            this.tableLayoutPanelSetenumbruch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 79.72973F));
            this.tableLayoutPanelSetenumbruch.Controls.Add(this.checkBoxPageBreakEndzusammenstellung, 0, 0);
            this.tableLayoutPanelSetenumbruch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSetenumbruch.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanelSetenumbruch.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSetenumbruch.Name = "tableLayoutPanelSetenumbruch";
            this.tableLayoutPanelSetenumbruch.RowCount = 1;
            this.tableLayoutPanelSetenumbruch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelSetenumbruch.Size = new System.Drawing.Size(305, 30);
            this.tableLayoutPanelSetenumbruch.TabIndex = 0;
            // 
            // checkBoxPageBreakEndzusammenstellung
            // 
            this.checkBoxPageBreakEndzusammenstellung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPageBreakEndzusammenstellung.AutoSize = true;
            this.checkBoxPageBreakEndzusammenstellung.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxPageBreakEndzusammenstellung.Location = new System.Drawing.Point(4, 0);
            this.checkBoxPageBreakEndzusammenstellung.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkBoxPageBreakEndzusammenstellung.Name = "checkBoxPageBreakEndzusammenstellung";
            this.checkBoxPageBreakEndzusammenstellung.Size = new System.Drawing.Size(184, 30);
            this.checkBoxPageBreakEndzusammenstellung.TabIndex = 14;
            this.checkBoxPageBreakEndzusammenstellung.Text = "Sv. b. End-Zusammenstellung";
            this.checkBoxPageBreakEndzusammenstellung.UseVisualStyleBackColor = true;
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
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(915, 630);
            this.tableLayoutPanelMain.TabIndex = 30;
            // 
            // tableLayoutPanelMiddleCol
            // 
            this.tableLayoutPanelMiddleCol.ColumnCount = 1;
            this.tableLayoutPanelMiddleCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMiddleCol.Controls.Add(this.groupBoxStartseite, 0, 1);
            this.tableLayoutPanelMiddleCol.Controls.Add(this.groupBoxSeitenumbruch, 0, 0);
            this.tableLayoutPanelMiddleCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(305, 0);
            this.tableLayoutPanelMiddleCol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            this.tableLayoutPanelMiddleCol.RowCount = 3;
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(305, 630);
            this.tableLayoutPanelMiddleCol.TabIndex = 2;
            // 
            // tableLayoutPanelLeftCol
            // 
            this.tableLayoutPanelLeftCol.ColumnCount = 1;
            this.tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.Controls.Add(this.tableLayoutPanelTextFormat, 0, 1);
            this.tableLayoutPanelLeftCol.Controls.Add(this.groupBoxTextFormat, 0, 0);
            this.tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeftCol.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            this.tableLayoutPanelLeftCol.RowCount = 3;
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 258F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLeftCol.Size = new System.Drawing.Size(305, 630);
            this.tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // tableLayoutPanelTextFormat
            // 
            this.tableLayoutPanelTextFormat.ColumnCount = 2;
            this.tableLayoutPanelTextFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTextFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelTextFormat.Controls.Add(this.checkBoxStichwortGrossbuchstaben, 0, 0);
            this.tableLayoutPanelTextFormat.Controls.Add(this.textBoxZusatzpositionkennzeichen, 1, 2);
            this.tableLayoutPanelTextFormat.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanelTextFormat.Controls.Add(this.checkBoxUnderlineWesentliche, 0, 1);
            this.tableLayoutPanelTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTextFormat.Location = new System.Drawing.Point(0, 258);
            this.tableLayoutPanelTextFormat.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTextFormat.Name = "tableLayoutPanelTextFormat";
            this.tableLayoutPanelTextFormat.RowCount = 4;
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTextFormat.Size = new System.Drawing.Size(305, 352);
            this.tableLayoutPanelTextFormat.TabIndex = 0;
            // 
            // textBoxZusatzpositionkennzeichen
            // 
            this.textBoxZusatzpositionkennzeichen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxZusatzpositionkennzeichen.ReadOnly = false;
            this.textBoxZusatzpositionkennzeichen.TabStop = true;
            this.textBoxZusatzpositionkennzeichen.Location = new System.Drawing.Point(280, 71);
            this.textBoxZusatzpositionkennzeichen.MaxLength = 1;
            this.textBoxZusatzpositionkennzeichen.Name = "textBoxZusatzpositionkennzeichen";
            this.textBoxZusatzpositionkennzeichen.Size = new System.Drawing.Size(22, 24);
            this.textBoxZusatzpositionkennzeichen.TabIndex = 15;
            this.textBoxZusatzpositionkennzeichen.Text = "Z";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(4, 74);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 15);
            this.label1.TabIndex = 16;
            this.label1.Text = "Zusatzpositionkennzeichen";
            // 
            // checkBoxUnderlineWesentliche
            // 
            this.checkBoxUnderlineWesentliche.Anchor = (System.Windows.Forms.AnchorStyles.Left);
            this.checkBoxUnderlineWesentliche.AutoSize = true;
            this.checkBoxUnderlineWesentliche.Location = new System.Drawing.Point(3, 30);
            this.checkBoxUnderlineWesentliche.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxUnderlineWesentliche.Name = "checkBoxUnderlineWesentliche";
            this.checkBoxUnderlineWesentliche.Size = new System.Drawing.Size(168, 34);
            this.checkBoxUnderlineWesentliche.TabIndex = 17;
            this.checkBoxUnderlineWesentliche.Text = "Stichwort Wesentliche Pos.\r\nhervorheben\r\n";
            this.checkBoxUnderlineWesentliche.UseVisualStyleBackColor = true;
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
            this.groupBoxTextFormat.Size = new System.Drawing.Size(305, 258);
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
            this.fontControl.Size = new System.Drawing.Size(305, 242);
            this.fontControl.TabIndex = 0;
            // 
            // tableLayoutPanelRightCol
            // 
            this.tableLayoutPanelRightCol.ColumnCount = 1;
            this.tableLayoutPanelRightCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightCol.Controls.Add(this.numberSeparatorControlPreise, 0, 2);
            this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxCurrency, 0, 3);
            this.tableLayoutPanelRightCol.Controls.Add(this.einzugControl, 0, 0);
            this.tableLayoutPanelRightCol.Controls.Add(this.numberSeparatorControlMengen, 0, 1);
            this.tableLayoutPanelRightCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRightCol.Location = new System.Drawing.Point(610, 0);
            this.tableLayoutPanelRightCol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            this.tableLayoutPanelRightCol.RowCount = 5;
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 181F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightCol.Size = new System.Drawing.Size(305, 630);
            this.tableLayoutPanelRightCol.TabIndex = 0;
            // 
            // numberSeparatorControlPreise
            // 
            this.numberSeparatorControlPreise.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numberSeparatorControlPreise.Location = new System.Drawing.Point(5, 268);
            this.numberSeparatorControlPreise.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.numberSeparatorControlPreise.Mode = global::AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorMode.Preise;
            this.numberSeparatorControlPreise.Name = "numberSeparatorControlPreise";
            this.numberSeparatorControlPreise.Size = new System.Drawing.Size(295, 78);
            this.numberSeparatorControlPreise.TabIndex = 30;
            // 
            // groupBoxCurrency
            // 
            this.groupBoxCurrency.Controls.Add(this.currencySelector);
            this.groupBoxCurrency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCurrency.Location = new System.Drawing.Point(3, 352);
            this.groupBoxCurrency.Name = "groupBoxCurrency";
            this.groupBoxCurrency.Size = new System.Drawing.Size(299, 54);
            this.groupBoxCurrency.TabIndex = 29;
            this.groupBoxCurrency.TabStop = false;
            this.groupBoxCurrency.Text = "Währung";
            // 
            // currencySelector
            // 
            this.currencySelector.Dock = System.Windows.Forms.DockStyle.Top;
            this.currencySelector.Location = new System.Drawing.Point(3, 19);
            this.currencySelector.Margin = new System.Windows.Forms.Padding(0);
            this.currencySelector.Name = "currencySelector";
            this.currencySelector.Size = new System.Drawing.Size(293, 24);
            this.currencySelector.TabIndex = 0;
            this.currencySelector.Value = null;
            // 
            // numberSeparatorControlMengen
            // 
            this.numberSeparatorControlMengen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numberSeparatorControlMengen.Location = new System.Drawing.Point(5, 184);
            this.numberSeparatorControlMengen.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
            this.numberSeparatorControlMengen.Size = new System.Drawing.Size(295, 78);
            this.numberSeparatorControlMengen.TabIndex = 28;
            // 
            // TabFormatLvAuftragsLv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "TabFormatLvAuftragsLv";
            this.Size = new System.Drawing.Size(915, 630);
            this.groupBoxStartseite.ResumeLayout(false);
            this.tableLayoutPanelSeitenumbruch2.ResumeLayout(false);
            this.tableLayoutPanelSeitenumbruch2.PerformLayout();
            this.groupBoxSeitenumbruch.ResumeLayout(false);
            this.tableLayoutPanelSetenumbruch.ResumeLayout(false);
            this.tableLayoutPanelSetenumbruch.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMiddleCol.ResumeLayout(false);
            this.tableLayoutPanelLeftCol.ResumeLayout(false);
            this.tableLayoutPanelTextFormat.ResumeLayout(false);
            this.tableLayoutPanelTextFormat.PerformLayout();
            this.groupBoxTextFormat.ResumeLayout(false);
            this.tableLayoutPanelRightCol.ResumeLayout(false);
            this.groupBoxCurrency.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        private global::System.ComponentModel.IContainer components;
        
        private global::System.Windows.Forms.GroupBox groupBoxStartseite;
        
        private global::System.Windows.Forms.CheckBox checkBoxStichwortGrossbuchstaben;
        
        private global::System.Windows.Forms.GroupBox groupBoxSeitenumbruch;
        
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelSeitenumbruch2;
        
        private global::LanbeVio.UiControls.SydanixNumberTextBox textBoxStartseite;
        
        private global::System.Windows.Forms.Label label2;
        
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelSetenumbruch;
        
        private global::System.Windows.Forms.CheckBox checkBoxPageBreakEndzusammenstellung;
        
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelMiddleCol;
        
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
        
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelTextFormat;
        
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightCol;
        
        private global::System.Windows.Forms.CheckBox checkBoxUnderlineWesentliche;
        
        private Components.NumberSeparatorControl numberSeparatorControlMengen;
        
        private global::System.Windows.Forms.GroupBox groupBoxTextFormat;
        
        private global::LanbeVio.UiControls.SydanixTextBox textBoxZusatzpositionkennzeichen;
        
        private global::System.Windows.Forms.Label label1;
        
        private Components.FontControl fontControl;
        
        private global::System.Windows.Forms.GroupBox groupBoxCurrency;
        
        private global::AVALibrary.Localization.CurUi.CurrencySelector currencySelector;
        
        private Components.NumberSeparatorControl numberSeparatorControlPreise;
        
        private Components.EinzugControl einzugControl;
    }
}
