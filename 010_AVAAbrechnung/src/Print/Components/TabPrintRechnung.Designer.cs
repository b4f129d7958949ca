namespace AVAAbrechnung.Print.Components
{
    partial class TabPrintRechnung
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
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxContent = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxUmrechnungsprozenteTable = new System.Windows.Forms.CheckBox();
            this.radioButtonGesamtausdruck = new System.Windows.Forms.RadioButton();
            this.buttonEditRechnung = new LanbeVio.UiControls.AvaButton();
            this.textBoxRechnungsdatum = new LanbeVio.UiControls.AbisTextBox();
            this.checkBoxPrintInternalRechnungsnummer = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintKommentarRechnung = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintExternalRechnungsnummer = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintOriginalMengen = new System.Windows.Forms.CheckBox();
            this.buttonRechnungRestrictions = new LanbeVio.UiControls.AvaButton();
            this.checkBoxRechnungRestriction = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButtonNurSummenblatt = new System.Windows.Forms.RadioButton();
            this.checkBoxSummenblattVorne = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonOptionsSummenblatt = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanelRightCol = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxHeaderFooter = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelHeaderFooter = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxSpaltenueberschrift = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintDate = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintTime = new System.Windows.Forms.CheckBox();
            this.checkBoxPreisbasis = new System.Windows.Forms.CheckBox();
            this.groupBoxZusaetze = new System.Windows.Forms.GroupBox();
            this.tableLayoutZusaetze = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxSchlusstextPageBreak = new System.Windows.Forms.CheckBox();
            this.radioButtonTableOfContentsEnd = new System.Windows.Forms.RadioButton();
            this.radioButtonTableOfContentsStart = new System.Windows.Forms.RadioButton();
            this.checkBoxTableOfContents = new System.Windows.Forms.CheckBox();
            this.checkBoxSchlusstext = new System.Windows.Forms.CheckBox();
            this.printOptionDeckblatt = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDeckblatt();
            this.checkBoxTableOfContentsUlg = new System.Windows.Forms.CheckBox();
            this.groupBoxNummering = new System.Windows.Forms.GroupBox();
            this.tableLayoutNumbering = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonPosNummer = new System.Windows.Forms.RadioButton();
            this.radioButtonPosnummerUndFortlaufendeNummer = new System.Windows.Forms.RadioButton();
            this.radioButtonFortlaufendeNummer = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxPositionsdaten = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelPositionData = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxPreisanteile = new System.Windows.Forms.CheckBox();
            this.printOptionOgNumber = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionOgNumber();
            this.groupBoxPositionspreise = new System.Windows.Forms.GroupBox();
            this.radioButtonPreislineAllPeriods = new System.Windows.Forms.RadioButton();
            this.radioButtonPreislineSummarized = new System.Windows.Forms.RadioButton();
            this.radioButtonPreislineCompact = new System.Windows.Forms.RadioButton();
            this.printOptionHgNumber = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionHgNumber();
            this.checkBoxGroupHeadlines = new System.Windows.Forms.CheckBox();
            this.checkBoxLeistungsteil = new System.Windows.Forms.CheckBox();
            this.groupBoxUmrechnungsprozente = new System.Windows.Forms.GroupBox();
            this.checkBoxShowUrBaseSums = new System.Windows.Forms.CheckBox();
            this.checkBoxAdeptToGroupCalc = new System.Windows.Forms.CheckBox();
            this.checkBoxNoRounding = new System.Windows.Forms.CheckBox();
            this.radioButtonUmrechnungsprozentePosition = new System.Windows.Forms.RadioButton();
            this.radioButtonUmrechnungsprozenteGroup = new System.Windows.Forms.RadioButton();
            this.zusammenstellungControl = new ZusammenstellungControlRechnung();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxContent.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelRightCol.SuspendLayout();
            this.groupBoxHeaderFooter.SuspendLayout();
            this.tableLayoutPanelHeaderFooter.SuspendLayout();
            this.groupBoxZusaetze.SuspendLayout();
            this.tableLayoutZusaetze.SuspendLayout();
            this.groupBoxNummering.SuspendLayout();
            this.tableLayoutNumbering.SuspendLayout();
            this.tableLayoutPanelLeftCol.SuspendLayout();
            this.groupBoxPositionsdaten.SuspendLayout();
            this.tableLayoutPanelPositionData.SuspendLayout();
            this.groupBoxPositionspreise.SuspendLayout();
            this.groupBoxUmrechnungsprozente.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 246F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxContent, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelRightCol, 2, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLeftCol, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.zusammenstellungControl, 0, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 441F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(724, 610);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // groupBoxContent
            // 
            this.groupBoxContent.Controls.Add(this.tableLayoutPanelContent);
            this.groupBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxContent.Location = new System.Drawing.Point(242, 3);
            this.groupBoxContent.Name = "groupBoxContent";
            this.groupBoxContent.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxContent.Size = new System.Drawing.Size(233, 386);
            this.groupBoxContent.TabIndex = 21;
            this.groupBoxContent.TabStop = false;
            this.groupBoxContent.Text = "Inhalt";
            // 
            // tableLayoutPanelContent
            // 
            this.tableLayoutPanelContent.ColumnCount = 2;
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContent.Controls.Add(this.label1, 0, 6);
            this.tableLayoutPanelContent.Controls.Add(this.checkBoxUmrechnungsprozenteTable, 1, 2);
            this.tableLayoutPanelContent.Controls.Add(this.radioButtonGesamtausdruck, 0, 1);
            this.tableLayoutPanelContent.Controls.Add(this.buttonEditRechnung, 1, 11);
            this.tableLayoutPanelContent.Controls.Add(this.textBoxRechnungsdatum, 0, 7);
            this.tableLayoutPanelContent.Controls.Add(this.checkBoxPrintInternalRechnungsnummer, 0, 8);
            this.tableLayoutPanelContent.Controls.Add(this.checkBoxPrintKommentarRechnung, 0, 10);
            this.tableLayoutPanelContent.Controls.Add(this.checkBoxPrintExternalRechnungsnummer, 0, 9);
            this.tableLayoutPanelContent.Controls.Add(this.checkBoxPrintOriginalMengen, 0, 4);
            this.tableLayoutPanelContent.Controls.Add(this.buttonRechnungRestrictions, 1, 0);
            this.tableLayoutPanelContent.Controls.Add(this.checkBoxRechnungRestriction, 0, 0);
            this.tableLayoutPanelContent.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tableLayoutPanelContent.Controls.Add(this.flowLayoutPanel2, 0, 12);
            this.tableLayoutPanelContent.Controls.Add(this.buttonOptionsSummenblatt, 1, 5);
            this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 15;
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.Size = new System.Drawing.Size(233, 370);
            this.tableLayoutPanelContent.TabIndex = 29;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tableLayoutPanelContent.SetColumnSpan(this.label1, 2);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 162);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(227, 27);
            this.label1.TabIndex = 34;
            this.label1.Text = "Rechnungsdatum";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // checkBoxUmrechnungsprozenteTable
            // 
            this.checkBoxUmrechnungsprozenteTable.AutoSize = true;
            this.checkBoxUmrechnungsprozenteTable.Location = new System.Drawing.Point(26, 59);
            this.checkBoxUmrechnungsprozenteTable.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxUmrechnungsprozenteTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxUmrechnungsprozenteTable.Name = "checkBoxUmrechnungsprozenteTable";
            this.checkBoxUmrechnungsprozenteTable.Size = new System.Drawing.Size(167, 19);
            this.checkBoxUmrechnungsprozenteTable.TabIndex = 19;
            this.checkBoxUmrechnungsprozenteTable.Text = "Umrechnungsprozentsätze";
            this.checkBoxUmrechnungsprozenteTable.UseVisualStyleBackColor = true;
            // 
            // radioButtonGesamtausdruck
            // 
            this.radioButtonGesamtausdruck.AutoSize = true;
            this.radioButtonGesamtausdruck.Checked = true;
            this.tableLayoutPanelContent.SetColumnSpan(this.radioButtonGesamtausdruck, 2);
            this.radioButtonGesamtausdruck.Location = new System.Drawing.Point(3, 36);
            this.radioButtonGesamtausdruck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonGesamtausdruck.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonGesamtausdruck.Name = "radioButtonGesamtausdruck";
            this.radioButtonGesamtausdruck.Size = new System.Drawing.Size(113, 18);
            this.radioButtonGesamtausdruck.TabIndex = 36;
            this.radioButtonGesamtausdruck.TabStop = true;
            this.radioButtonGesamtausdruck.Text = "Gesamtausdruck";
            this.radioButtonGesamtausdruck.UseVisualStyleBackColor = true;
            this.radioButtonGesamtausdruck.CheckedChanged += new System.EventHandler(this.radioButtonAusdruck_CheckedChanged);
            // 
            // buttonEditRechnung
            // 
            this.buttonEditRechnung.Location = new System.Drawing.Point(26, 295);
            this.buttonEditRechnung.Name = "buttonEditRechnung";
            this.buttonEditRechnung.Role = LanbeVio.UiControls.ButtonRole.Secondary;
            this.buttonEditRechnung.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonEditRechnung.TabIndex = 41;
            this.buttonEditRechnung.Text = "Rechnung bearbeiten";
            this.buttonEditRechnung.UseVisualStyleBackColor = true;
            this.buttonEditRechnung.Click += new System.EventHandler(this.buttonEditRechnung_Click);
            // 
            // textBoxRechnungsdatum
            // 
            this.tableLayoutPanelContent.SetColumnSpan(this.textBoxRechnungsdatum, 2);
            this.textBoxRechnungsdatum.DelayedTextChangedTimeout = 3000;
            this.textBoxRechnungsdatum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRechnungsdatum.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxRechnungsdatum.Location = new System.Drawing.Point(3, 192);
            this.textBoxRechnungsdatum.Name = "textBoxRechnungsdatum";
            this.textBoxRechnungsdatum.ReadOnly = true;
            this.textBoxRechnungsdatum.TabIndex = 42;
            // 
            // checkBoxPrintInternalRechnungsnummer
            // 
            this.checkBoxPrintInternalRechnungsnummer.AutoSize = true;
            this.tableLayoutPanelContent.SetColumnSpan(this.checkBoxPrintInternalRechnungsnummer, 2);
            this.checkBoxPrintInternalRechnungsnummer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPrintInternalRechnungsnummer.Location = new System.Drawing.Point(3, 222);
            this.checkBoxPrintInternalRechnungsnummer.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintInternalRechnungsnummer.Name = "checkBoxPrintInternalRechnungsnummer";
            this.checkBoxPrintInternalRechnungsnummer.Size = new System.Drawing.Size(227, 20);
            this.checkBoxPrintInternalRechnungsnummer.TabIndex = 44;
            this.checkBoxPrintInternalRechnungsnummer.Text = "Interne Rechnungsnummer";
            this.checkBoxPrintInternalRechnungsnummer.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.checkBoxPrintInternalRechnungsnummer.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintKommentarRechnung
            // 
            this.checkBoxPrintKommentarRechnung.AutoSize = true;
            this.tableLayoutPanelContent.SetColumnSpan(this.checkBoxPrintKommentarRechnung, 2);
            this.checkBoxPrintKommentarRechnung.Location = new System.Drawing.Point(3, 270);
            this.checkBoxPrintKommentarRechnung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintKommentarRechnung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPrintKommentarRechnung.Name = "checkBoxPrintKommentarRechnung";
            this.checkBoxPrintKommentarRechnung.Size = new System.Drawing.Size(89, 19);
            this.checkBoxPrintKommentarRechnung.TabIndex = 46;
            this.checkBoxPrintKommentarRechnung.Text = "Kommentar";
            this.checkBoxPrintKommentarRechnung.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintExternalRechnungsnummer
            // 
            this.checkBoxPrintExternalRechnungsnummer.AutoSize = true;
            this.tableLayoutPanelContent.SetColumnSpan(this.checkBoxPrintExternalRechnungsnummer, 2);
            this.checkBoxPrintExternalRechnungsnummer.Location = new System.Drawing.Point(3, 246);
            this.checkBoxPrintExternalRechnungsnummer.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintExternalRechnungsnummer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPrintExternalRechnungsnummer.Name = "checkBoxPrintExternalRechnungsnummer";
            this.checkBoxPrintExternalRechnungsnummer.Size = new System.Drawing.Size(140, 19);
            this.checkBoxPrintExternalRechnungsnummer.TabIndex = 47;
            this.checkBoxPrintExternalRechnungsnummer.Text = "Fremdbelegsnummer";
            this.checkBoxPrintExternalRechnungsnummer.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintOriginalMengen
            // 
            this.checkBoxPrintOriginalMengen.AutoSize = true;
            this.tableLayoutPanelContent.SetColumnSpan(this.checkBoxPrintOriginalMengen, 2);
            this.checkBoxPrintOriginalMengen.Location = new System.Drawing.Point(3, 107);
            this.checkBoxPrintOriginalMengen.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxPrintOriginalMengen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPrintOriginalMengen.Name = "checkBoxPrintOriginalMengen";
            this.checkBoxPrintOriginalMengen.Size = new System.Drawing.Size(172, 19);
            this.checkBoxPrintOriginalMengen.TabIndex = 48;
            this.checkBoxPrintOriginalMengen.Text = "Original-Werte als Vergleich\r\n";
            this.checkBoxPrintOriginalMengen.UseVisualStyleBackColor = true;
            // 
            // buttonRechnungRestrictions
            // 
            this.buttonRechnungRestrictions.Enabled = false;
            this.buttonRechnungRestrictions.Location = new System.Drawing.Point(26, 3);
            this.buttonRechnungRestrictions.Name = "buttonRechnungRestrictions";
            this.buttonRechnungRestrictions.Role = LanbeVio.UiControls.ButtonRole.Secondary;
            this.buttonRechnungRestrictions.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonRechnungRestrictions.TabIndex = 49;
            this.buttonRechnungRestrictions.Text = "Einschränken ...";
            this.buttonRechnungRestrictions.UseVisualStyleBackColor = true;
            this.buttonRechnungRestrictions.Click += new System.EventHandler(this.buttonRechnungRestrictions_Click);
            // 
            // checkBoxRechnungRestriction
            // 
            this.checkBoxRechnungRestriction.AutoSize = true;
            this.checkBoxRechnungRestriction.Location = new System.Drawing.Point(4, 7);
            this.checkBoxRechnungRestriction.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.checkBoxRechnungRestriction.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxRechnungRestriction.Name = "checkBoxRechnungRestriction";
            this.checkBoxRechnungRestriction.Size = new System.Drawing.Size(15, 19);
            this.checkBoxRechnungRestriction.TabIndex = 50;
            this.checkBoxRechnungRestriction.Text = "";
            this.checkBoxRechnungRestriction.UseVisualStyleBackColor = true;
            this.checkBoxRechnungRestriction.CheckedChanged += new System.EventHandler(this.checkBoxRestriction_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.tableLayoutPanelContent.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.flowLayoutPanel1.Controls.Add(this.radioButtonNurSummenblatt);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxSummenblattVorne);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 81);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(231, 24);
            this.flowLayoutPanel1.TabIndex = 54;
            // 
            // radioButtonNurSummenblatt
            // 
            this.radioButtonNurSummenblatt.AutoSize = true;
            this.radioButtonNurSummenblatt.Location = new System.Drawing.Point(3, 3);
            this.radioButtonNurSummenblatt.Name = "radioButtonNurSummenblatt";
            this.radioButtonNurSummenblatt.Size = new System.Drawing.Size(120, 19);
            this.radioButtonNurSummenblatt.TabIndex = 37;
            this.radioButtonNurSummenblatt.Text = "Nur Summenblatt";
            this.radioButtonNurSummenblatt.UseVisualStyleBackColor = true;
            this.radioButtonNurSummenblatt.CheckedChanged += new System.EventHandler(this.radioButtonAusdruck_CheckedChanged);
            // 
            // checkBoxSummenblattVorne
            // 
            this.checkBoxSummenblattVorne.AutoSize = true;
            this.checkBoxSummenblattVorne.Location = new System.Drawing.Point(129, 3);
            this.checkBoxSummenblattVorne.Name = "checkBoxSummenblattVorne";
            this.checkBoxSummenblattVorne.Size = new System.Drawing.Size(72, 19);
            this.checkBoxSummenblattVorne.TabIndex = 38;
            this.checkBoxSummenblattVorne.Text = "SB vorne";
            this.checkBoxSummenblattVorne.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            this.tableLayoutPanelContent.SetColumnSpan(this.flowLayoutPanel2, 2);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 325);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(233, 24);
            this.flowLayoutPanel2.TabIndex = 55;
            // 
            // buttonOptionsSummenblatt
            // 
            this.buttonOptionsSummenblatt.Location = new System.Drawing.Point(26, 132);
            this.buttonOptionsSummenblatt.Name = "buttonOptionsSummenblatt";
            this.buttonOptionsSummenblatt.Role = LanbeVio.UiControls.ButtonRole.Secondary;
            this.buttonOptionsSummenblatt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonOptionsSummenblatt.TabIndex = 56;
            this.buttonOptionsSummenblatt.Text = "Optionen Summenblatt ...";
            this.buttonOptionsSummenblatt.UseVisualStyleBackColor = true;
            this.buttonOptionsSummenblatt.Click += new System.EventHandler(this.buttonOptionsSummenblatt_Click);
            // 
            // tableLayoutPanelRightCol
            // 
            this.tableLayoutPanelRightCol.ColumnCount = 1;
            this.tableLayoutPanelRightCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxHeaderFooter, 0, 2);
            this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxZusaetze, 0, 1);
            this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxNummering, 0, 0);
            this.tableLayoutPanelRightCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRightCol.Location = new System.Drawing.Point(481, 3);
            this.tableLayoutPanelRightCol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            this.tableLayoutPanelRightCol.RowCount = 4;
            this.tableLayoutPanelMain.SetRowSpan(this.tableLayoutPanelRightCol, 2);
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 188F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightCol.Size = new System.Drawing.Size(240, 604);
            this.tableLayoutPanelRightCol.TabIndex = 1;
            // 
            // groupBoxHeaderFooter
            // 
            this.groupBoxHeaderFooter.Controls.Add(this.tableLayoutPanelHeaderFooter);
            this.groupBoxHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxHeaderFooter.Location = new System.Drawing.Point(0, 289);
            this.groupBoxHeaderFooter.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
            this.groupBoxHeaderFooter.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxHeaderFooter.Size = new System.Drawing.Size(240, 67);
            this.groupBoxHeaderFooter.TabIndex = 22;
            this.groupBoxHeaderFooter.TabStop = false;
            this.groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
            // 
            // tableLayoutPanelHeaderFooter
            // 
            this.tableLayoutPanelHeaderFooter.ColumnCount = 2;
            this.tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tableLayoutPanelHeaderFooter.Controls.Add(this.checkBoxSpaltenueberschrift, 0, 0);
            this.tableLayoutPanelHeaderFooter.Controls.Add(this.checkBoxPrintDate, 0, 1);
            this.tableLayoutPanelHeaderFooter.Controls.Add(this.checkBoxPrintTime, 1, 1);
            this.tableLayoutPanelHeaderFooter.Controls.Add(this.checkBoxPreisbasis, 1, 2);
            this.tableLayoutPanelHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelHeaderFooter.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
            this.tableLayoutPanelHeaderFooter.RowCount = 3;
            this.tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelHeaderFooter.Size = new System.Drawing.Size(240, 51);
            this.tableLayoutPanelHeaderFooter.TabIndex = 5;
            // 
            // checkBoxSpaltenueberschrift
            // 
            this.checkBoxSpaltenueberschrift.AutoSize = true;
            this.checkBoxSpaltenueberschrift.Checked = true;
            this.checkBoxSpaltenueberschrift.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSpaltenueberschrift.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxSpaltenueberschrift.Location = new System.Drawing.Point(4, 2);
            this.checkBoxSpaltenueberschrift.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
            this.checkBoxSpaltenueberschrift.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
            this.checkBoxSpaltenueberschrift.Size = new System.Drawing.Size(122, 19);
            this.checkBoxSpaltenueberschrift.TabIndex = 0;
            this.checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
            this.checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintDate
            // 
            this.checkBoxPrintDate.AutoSize = true;
            this.checkBoxPrintDate.Location = new System.Drawing.Point(3, 27);
            this.checkBoxPrintDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPrintDate.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintDate.Name = "checkBoxPrintDate";
            this.checkBoxPrintDate.Size = new System.Drawing.Size(92, 18);
            this.checkBoxPrintDate.TabIndex = 5;
            this.checkBoxPrintDate.Text = "Druckdatum";
            this.checkBoxPrintDate.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintTime
            // 
            this.checkBoxPrintTime.AutoSize = true;
            this.checkBoxPrintTime.Location = new System.Drawing.Point(150, 27);
            this.checkBoxPrintTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPrintTime.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintTime.Name = "checkBoxPrintTime";
            this.checkBoxPrintTime.Size = new System.Drawing.Size(46, 18);
            this.checkBoxPrintTime.TabIndex = 6;
            this.checkBoxPrintTime.Text = "Zeit";
            this.checkBoxPrintTime.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisbasis
            // 
            this.checkBoxPreisbasis.AutoSize = true;
            this.checkBoxPreisbasis.Location = new System.Drawing.Point(150, 51);
            this.checkBoxPreisbasis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPreisbasis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPreisbasis.Name = "checkBoxPreisbasis";
            this.checkBoxPreisbasis.Size = new System.Drawing.Size(77, 18);
            this.checkBoxPreisbasis.TabIndex = 40;
            this.checkBoxPreisbasis.Text = "Preisbasis";
            this.checkBoxPreisbasis.UseVisualStyleBackColor = true;
            // 
            // groupBoxZusaetze
            // 
            this.groupBoxZusaetze.Controls.Add(this.tableLayoutZusaetze);
            this.groupBoxZusaetze.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxZusaetze.Location = new System.Drawing.Point(0, 111);
            this.groupBoxZusaetze.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxZusaetze.Name = "groupBoxZusaetze";
            this.groupBoxZusaetze.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxZusaetze.Size = new System.Drawing.Size(240, 178);
            this.groupBoxZusaetze.TabIndex = 21;
            this.groupBoxZusaetze.TabStop = false;
            this.groupBoxZusaetze.Text = "Zusätze";
            // 
            // tableLayoutZusaetze
            // 
            this.tableLayoutZusaetze.ColumnCount = 3;
            this.tableLayoutZusaetze.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutZusaetze.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tableLayoutZusaetze.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutZusaetze.Controls.Add(this.checkBoxSchlusstextPageBreak, 1, 4);
            this.tableLayoutZusaetze.Controls.Add(this.radioButtonTableOfContentsEnd, 1, 3);
            this.tableLayoutZusaetze.Controls.Add(this.radioButtonTableOfContentsStart, 0, 3);
            this.tableLayoutZusaetze.Controls.Add(this.checkBoxTableOfContents, 0, 1);
            this.tableLayoutZusaetze.Controls.Add(this.checkBoxSchlusstext, 0, 4);
            this.tableLayoutZusaetze.Controls.Add(this.printOptionDeckblatt, 0, 0);
            this.tableLayoutZusaetze.Controls.Add(this.checkBoxTableOfContentsUlg, 0, 2);
            this.tableLayoutZusaetze.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutZusaetze.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutZusaetze.Name = "tableLayoutZusaetze";
            this.tableLayoutZusaetze.RowCount = 5;
            this.tableLayoutZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutZusaetze.Size = new System.Drawing.Size(240, 162);
            this.tableLayoutZusaetze.TabIndex = 18;
            // 
            // checkBoxSchlusstextPageBreak
            // 
            this.checkBoxSchlusstextPageBreak.AutoSize = true;
            this.checkBoxSchlusstextPageBreak.Enabled = false;
            this.checkBoxSchlusstextPageBreak.Location = new System.Drawing.Point(123, 130);
            this.checkBoxSchlusstextPageBreak.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSchlusstextPageBreak.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxSchlusstextPageBreak.Name = "checkBoxSchlusstextPageBreak";
            this.checkBoxSchlusstextPageBreak.Size = new System.Drawing.Size(85, 19);
            this.checkBoxSchlusstextPageBreak.TabIndex = 22;
            this.checkBoxSchlusstextPageBreak.Text = "als Anhang";
            this.checkBoxSchlusstextPageBreak.UseVisualStyleBackColor = true;
            this.checkBoxSchlusstextPageBreak.Visible = false;
            // 
            // radioButtonTableOfContentsEnd
            // 
            this.radioButtonTableOfContentsEnd.AutoSize = true;
            this.radioButtonTableOfContentsEnd.Location = new System.Drawing.Point(124, 105);
            this.radioButtonTableOfContentsEnd.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
            this.radioButtonTableOfContentsEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonTableOfContentsEnd.Name = "radioButtonTableOfContentsEnd";
            this.radioButtonTableOfContentsEnd.Size = new System.Drawing.Size(73, 19);
            this.radioButtonTableOfContentsEnd.TabIndex = 11;
            this.radioButtonTableOfContentsEnd.Text = "Am Ende";
            this.radioButtonTableOfContentsEnd.UseVisualStyleBackColor = true;
            // 
            // radioButtonTableOfContentsStart
            // 
            this.radioButtonTableOfContentsStart.AutoSize = true;
            this.radioButtonTableOfContentsStart.Checked = true;
            this.radioButtonTableOfContentsStart.Location = new System.Drawing.Point(27, 105);
            this.radioButtonTableOfContentsStart.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.radioButtonTableOfContentsStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonTableOfContentsStart.Name = "radioButtonTableOfContentsStart";
            this.radioButtonTableOfContentsStart.Size = new System.Drawing.Size(86, 19);
            this.radioButtonTableOfContentsStart.TabIndex = 10;
            this.radioButtonTableOfContentsStart.TabStop = true;
            this.radioButtonTableOfContentsStart.Text = "Am Anfang";
            this.radioButtonTableOfContentsStart.UseVisualStyleBackColor = true;
            // 
            // checkBoxTableOfContents
            // 
            this.checkBoxTableOfContents.AutoSize = true;
            this.checkBoxTableOfContents.Checked = true;
            this.checkBoxTableOfContents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutZusaetze.SetColumnSpan(this.checkBoxTableOfContents, 3);
            this.checkBoxTableOfContents.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxTableOfContents.Location = new System.Drawing.Point(4, 57);
            this.checkBoxTableOfContents.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
            this.checkBoxTableOfContents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxTableOfContents.Name = "checkBoxTableOfContents";
            this.checkBoxTableOfContents.Size = new System.Drawing.Size(119, 19);
            this.checkBoxTableOfContents.TabIndex = 5;
            this.checkBoxTableOfContents.Text = "Inhaltsverzeichnis";
            this.checkBoxTableOfContents.UseVisualStyleBackColor = true;
            this.checkBoxTableOfContents.CheckedChanged += new System.EventHandler(this.checkBoxTableOfContents_CheckedChanged);
            this.checkBoxTableOfContents.EnabledChanged += new System.EventHandler(this.checkBoxTableOfContents_CheckedChanged);
            // 
            // checkBoxSchlusstext
            // 
            this.checkBoxSchlusstext.AutoSize = true;
            this.checkBoxSchlusstext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxSchlusstext.Location = new System.Drawing.Point(4, 129);
            this.checkBoxSchlusstext.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
            this.checkBoxSchlusstext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSchlusstext.Name = "checkBoxSchlusstext";
            this.checkBoxSchlusstext.Size = new System.Drawing.Size(84, 19);
            this.checkBoxSchlusstext.TabIndex = 7;
            this.checkBoxSchlusstext.Text = "Schlusstext";
            this.checkBoxSchlusstext.UseVisualStyleBackColor = true;
            this.checkBoxSchlusstext.CheckedChanged += new System.EventHandler(this.checkBoxSchlusstext_CheckedChanged);
            // 
            // printOptionDeckblatt
            // 
            this.tableLayoutZusaetze.SetColumnSpan(this.printOptionDeckblatt, 3);
            this.printOptionDeckblatt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printOptionDeckblatt.Location = new System.Drawing.Point(0, 0);
            this.printOptionDeckblatt.Margin = new System.Windows.Forms.Padding(0);
            this.printOptionDeckblatt.Name = "printOptionDeckblatt";
            this.printOptionDeckblatt.Size = new System.Drawing.Size(240, 55);
            this.printOptionDeckblatt.TabIndex = 19;
            // 
            // checkBoxTableOfContentsUlg
            // 
            this.checkBoxTableOfContentsUlg.AutoSize = true;
            this.checkBoxTableOfContentsUlg.Checked = true;
            this.checkBoxTableOfContentsUlg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutZusaetze.SetColumnSpan(this.checkBoxTableOfContentsUlg, 3);
            this.checkBoxTableOfContentsUlg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxTableOfContentsUlg.Location = new System.Drawing.Point(27, 81);
            this.checkBoxTableOfContentsUlg.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxTableOfContentsUlg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxTableOfContentsUlg.Name = "checkBoxTableOfContentsUlg";
            this.checkBoxTableOfContentsUlg.Size = new System.Drawing.Size(147, 19);
            this.checkBoxTableOfContentsUlg.TabIndex = 13;
            this.checkBoxTableOfContentsUlg.Text = "Unterleistungsgruppen";
            this.checkBoxTableOfContentsUlg.UseVisualStyleBackColor = true;
            // 
            // groupBoxNummering
            // 
            this.groupBoxNummering.Controls.Add(this.tableLayoutNumbering);
            this.groupBoxNummering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxNummering.Location = new System.Drawing.Point(0, 0);
            this.groupBoxNummering.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxNummering.Name = "groupBoxNummering";
            this.groupBoxNummering.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxNummering.Size = new System.Drawing.Size(240, 111);
            this.groupBoxNummering.TabIndex = 20;
            this.groupBoxNummering.TabStop = false;
            this.groupBoxNummering.Text = "Nummerierung";
            // 
            // tableLayoutNumbering
            // 
            this.tableLayoutNumbering.ColumnCount = 1;
            this.tableLayoutNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutNumbering.Controls.Add(this.radioButtonPosNummer, 0, 0);
            this.tableLayoutNumbering.Controls.Add(this.radioButtonPosnummerUndFortlaufendeNummer, 0, 2);
            this.tableLayoutNumbering.Controls.Add(this.radioButtonFortlaufendeNummer, 0, 1);
            this.tableLayoutNumbering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutNumbering.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutNumbering.Name = "tableLayoutNumbering";
            this.tableLayoutNumbering.RowCount = 3;
            this.tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutNumbering.Size = new System.Drawing.Size(240, 95);
            this.tableLayoutNumbering.TabIndex = 13;
            // 
            // radioButtonPosNummer
            // 
            this.radioButtonPosNummer.AutoSize = true;
            this.radioButtonPosNummer.Checked = true;
            this.radioButtonPosNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonPosNummer.Location = new System.Drawing.Point(4, 2);
            this.radioButtonPosNummer.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
            this.radioButtonPosNummer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonPosNummer.Name = "radioButtonPosNummer";
            this.radioButtonPosNummer.Size = new System.Drawing.Size(119, 19);
            this.radioButtonPosNummer.TabIndex = 11;
            this.radioButtonPosNummer.TabStop = true;
            this.radioButtonPosNummer.Text = "Positionsnummer";
            this.radioButtonPosNummer.UseVisualStyleBackColor = true;
            // 
            // radioButtonPosnummerUndFortlaufendeNummer
            // 
            this.radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
            this.radioButtonPosnummerUndFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonPosnummerUndFortlaufendeNummer.Location = new System.Drawing.Point(4, 49);
            this.radioButtonPosnummerUndFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.radioButtonPosnummerUndFortlaufendeNummer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
            this.radioButtonPosnummerUndFortlaufendeNummer.Size = new System.Drawing.Size(143, 34);
            this.radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
            this.radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und\r\nfortlaufende Nummer\r\n";
            this.radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // radioButtonFortlaufendeNummer
            // 
            this.radioButtonFortlaufendeNummer.AutoSize = true;
            this.radioButtonFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonFortlaufendeNummer.Location = new System.Drawing.Point(4, 26);
            this.radioButtonFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
            this.radioButtonFortlaufendeNummer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
            this.radioButtonFortlaufendeNummer.Size = new System.Drawing.Size(143, 19);
            this.radioButtonFortlaufendeNummer.TabIndex = 9;
            this.radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
            this.radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelLeftCol
            // 
            this.tableLayoutPanelLeftCol.ColumnCount = 1;
            this.tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.Controls.Add(this.groupBoxPositionsdaten, 0, 0);
            this.tableLayoutPanelLeftCol.Controls.Add(this.groupBoxUmrechnungsprozente, 0, 1);
            this.tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeftCol.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            this.tableLayoutPanelLeftCol.RowCount = 2;
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 321F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelLeftCol.Size = new System.Drawing.Size(233, 386);
            this.tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // groupBoxPositionsdaten
            // 
            this.groupBoxPositionsdaten.Controls.Add(this.tableLayoutPanelPositionData);
            this.groupBoxPositionsdaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPositionsdaten.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPositionsdaten.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPositionsdaten.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
            this.groupBoxPositionsdaten.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxPositionsdaten.Size = new System.Drawing.Size(233, 272);
            this.groupBoxPositionsdaten.TabIndex = 16;
            this.groupBoxPositionsdaten.TabStop = false;
            this.groupBoxPositionsdaten.Text = "Positionsdaten";
            // 
            // tableLayoutPanelPositionData
            // 
            this.tableLayoutPanelPositionData.ColumnCount = 1;
            this.tableLayoutPanelPositionData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxPreisanteile, 0, 4);
            this.tableLayoutPanelPositionData.Controls.Add(this.printOptionOgNumber, 0, 1);
            this.tableLayoutPanelPositionData.Controls.Add(this.groupBoxPositionspreise, 0, 5);
            this.tableLayoutPanelPositionData.Controls.Add(this.printOptionHgNumber, 0, 0);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxGroupHeadlines, 0, 2);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxLeistungsteil, 0, 3);
            this.tableLayoutPanelPositionData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPositionData.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanelPositionData.Name = "tableLayoutPanelPositionData";
            this.tableLayoutPanelPositionData.RowCount = 7;
            this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPositionData.Size = new System.Drawing.Size(233, 256);
            this.tableLayoutPanelPositionData.TabIndex = 11;
            // 
            // checkBoxPreisanteile
            // 
            this.checkBoxPreisanteile.AutoSize = true;
            this.checkBoxPreisanteile.Checked = true;
            this.checkBoxPreisanteile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPreisanteile.Location = new System.Drawing.Point(3, 139);
            this.checkBoxPreisanteile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPreisanteile.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPreisanteile.Name = "checkBoxPreisanteile";
            this.checkBoxPreisanteile.Size = new System.Drawing.Size(86, 18);
            this.checkBoxPreisanteile.TabIndex = 12;
            this.checkBoxPreisanteile.Text = "Preisanteile";
            this.checkBoxPreisanteile.UseVisualStyleBackColor = true;
            // 
            // printOptionOgNumber
            // 
            this.printOptionOgNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printOptionOgNumber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.printOptionOgNumber.Location = new System.Drawing.Point(0, 44);
            this.printOptionOgNumber.Margin = new System.Windows.Forms.Padding(0);
            this.printOptionOgNumber.Name = "printOptionOgNumber";
            this.printOptionOgNumber.Size = new System.Drawing.Size(233, 44);
            this.printOptionOgNumber.TabIndex = 10;
            // 
            // groupBoxPositionspreise
            // 
            this.groupBoxPositionspreise.Controls.Add(this.radioButtonPreislineAllPeriods);
            this.groupBoxPositionspreise.Controls.Add(this.radioButtonPreislineSummarized);
            this.groupBoxPositionspreise.Controls.Add(this.radioButtonPreislineCompact);
            this.groupBoxPositionspreise.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPositionspreise.Location = new System.Drawing.Point(0, 160);
            this.groupBoxPositionspreise.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxPositionspreise.Name = "groupBoxPositionspreise";
            this.groupBoxPositionspreise.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxPositionspreise.Size = new System.Drawing.Size(233, 127);
            this.groupBoxPositionspreise.TabIndex = 22;
            this.groupBoxPositionspreise.TabStop = false;
            this.groupBoxPositionspreise.Text = "Positionspreise";
            // 
            // radioButtonPreislineAllPeriods
            // 
            this.radioButtonPreislineAllPeriods.AutoSize = true;
            this.radioButtonPreislineAllPeriods.Location = new System.Drawing.Point(7, 66);
            this.radioButtonPreislineAllPeriods.Name = "radioButtonPreislineAllPeriods";
            this.radioButtonPreislineAllPeriods.Size = new System.Drawing.Size(120, 19);
            this.radioButtonPreislineAllPeriods.TabIndex = 22;
            this.radioButtonPreislineAllPeriods.TabStop = true;
            this.radioButtonPreislineAllPeriods.Text = "Alle Preisperioden";
            this.radioButtonPreislineAllPeriods.UseVisualStyleBackColor = true;
            // 
            // radioButtonPreislineSummarized
            // 
            this.radioButtonPreislineSummarized.AutoSize = true;
            this.radioButtonPreislineSummarized.Location = new System.Drawing.Point(7, 40);
            this.radioButtonPreislineSummarized.Name = "radioButtonPreislineSummarized";
            this.radioButtonPreislineSummarized.Size = new System.Drawing.Size(122, 19);
            this.radioButtonPreislineSummarized.TabIndex = 21;
            this.radioButtonPreislineSummarized.TabStop = true;
            this.radioButtonPreislineSummarized.Text = "Zusammengefasst";
            this.radioButtonPreislineSummarized.UseVisualStyleBackColor = true;
            // 
            // radioButtonPreislineCompact
            // 
            this.radioButtonPreislineCompact.AutoSize = true;
            this.radioButtonPreislineCompact.Location = new System.Drawing.Point(7, 17);
            this.radioButtonPreislineCompact.Name = "radioButtonPreislineCompact";
            this.radioButtonPreislineCompact.Size = new System.Drawing.Size(73, 19);
            this.radioButtonPreislineCompact.TabIndex = 20;
            this.radioButtonPreislineCompact.TabStop = true;
            this.radioButtonPreislineCompact.Text = "Kompakt";
            this.radioButtonPreislineCompact.UseVisualStyleBackColor = true;
            // 
            // printOptionHgNumber
            // 
            this.printOptionHgNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printOptionHgNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.printOptionHgNumber.Location = new System.Drawing.Point(0, 0);
            this.printOptionHgNumber.Margin = new System.Windows.Forms.Padding(0);
            this.printOptionHgNumber.Name = "printOptionHgNumber";
            this.printOptionHgNumber.Size = new System.Drawing.Size(233, 44);
            this.printOptionHgNumber.TabIndex = 9;
            // 
            // checkBoxGroupHeadlines
            // 
            this.checkBoxGroupHeadlines.AutoSize = true;
            this.checkBoxGroupHeadlines.Checked = true;
            this.checkBoxGroupHeadlines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGroupHeadlines.Location = new System.Drawing.Point(3, 91);
            this.checkBoxGroupHeadlines.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxGroupHeadlines.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxGroupHeadlines.Name = "checkBoxGroupHeadlines";
            this.checkBoxGroupHeadlines.Size = new System.Drawing.Size(97, 18);
            this.checkBoxGroupHeadlines.TabIndex = 11;
            this.checkBoxGroupHeadlines.Text = "Überschriften";
            this.checkBoxGroupHeadlines.UseVisualStyleBackColor = true;
            this.checkBoxGroupHeadlines.CheckedChanged += new System.EventHandler(this.checkBoxGroupHeadlines_CheckedChanged);
            // 
            // checkBoxLeistungsteil
            // 
            this.checkBoxLeistungsteil.AutoSize = true;
            this.checkBoxLeistungsteil.Location = new System.Drawing.Point(3, 114);
            this.checkBoxLeistungsteil.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxLeistungsteil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxLeistungsteil.Name = "checkBoxLeistungsteil";
            this.checkBoxLeistungsteil.Size = new System.Drawing.Size(92, 19);
            this.checkBoxLeistungsteil.TabIndex = 23;
            this.checkBoxLeistungsteil.Text = "Leistungsteil";
            this.checkBoxLeistungsteil.UseVisualStyleBackColor = true;
            // 
            // groupBoxUmrechnungsprozente
            // 
            this.groupBoxUmrechnungsprozente.Controls.Add(this.checkBoxShowUrBaseSums);
            this.groupBoxUmrechnungsprozente.Controls.Add(this.checkBoxAdeptToGroupCalc);
            this.groupBoxUmrechnungsprozente.Controls.Add(this.checkBoxNoRounding);
            this.groupBoxUmrechnungsprozente.Controls.Add(this.radioButtonUmrechnungsprozentePosition);
            this.groupBoxUmrechnungsprozente.Controls.Add(this.radioButtonUmrechnungsprozenteGroup);
            this.groupBoxUmrechnungsprozente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxUmrechnungsprozente.Location = new System.Drawing.Point(0, 272);
            this.groupBoxUmrechnungsprozente.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxUmrechnungsprozente.Name = "groupBoxUmrechnungsprozente";
            this.groupBoxUmrechnungsprozente.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxUmrechnungsprozente.Size = new System.Drawing.Size(233, 114);
            this.groupBoxUmrechnungsprozente.TabIndex = 18;
            this.groupBoxUmrechnungsprozente.TabStop = false;
            this.groupBoxUmrechnungsprozente.Text = "Umrechnungsprozente";
            // 
            // checkBoxShowUrBaseSums
            // 
            this.checkBoxShowUrBaseSums.AutoSize = true;
            this.checkBoxShowUrBaseSums.Location = new System.Drawing.Point(7, 87);
            this.checkBoxShowUrBaseSums.Name = "checkBoxShowUrBaseSums";
            this.checkBoxShowUrBaseSums.Size = new System.Drawing.Size(202, 19);
            this.checkBoxShowUrBaseSums.TabIndex = 4;
            this.checkBoxShowUrBaseSums.Text = "nicht erhöhte Summen ausgeben";
            this.checkBoxShowUrBaseSums.UseVisualStyleBackColor = true;
            // 
            // checkBoxAdeptToGroupCalc
            // 
            this.checkBoxAdeptToGroupCalc.AutoSize = true;
            this.checkBoxAdeptToGroupCalc.Enabled = false;
            this.checkBoxAdeptToGroupCalc.Location = new System.Drawing.Point(100, 55);
            this.checkBoxAdeptToGroupCalc.Name = "checkBoxAdeptToGroupCalc";
            this.checkBoxAdeptToGroupCalc.Size = new System.Drawing.Size(84, 34);
            this.checkBoxAdeptToGroupCalc.TabIndex = 3;
            this.checkBoxAdeptToGroupCalc.Text = "An ÖNorm\r\nanpassen";
            this.checkBoxAdeptToGroupCalc.UseVisualStyleBackColor = true;
            // 
            // checkBoxNoRounding
            // 
            this.checkBoxNoRounding.AutoSize = true;
            this.checkBoxNoRounding.Enabled = false;
            this.checkBoxNoRounding.Location = new System.Drawing.Point(99, 37);
            this.checkBoxNoRounding.Name = "checkBoxNoRounding";
            this.checkBoxNoRounding.Size = new System.Drawing.Size(110, 19);
            this.checkBoxNoRounding.TabIndex = 2;
            this.checkBoxNoRounding.Text = "Ohne Rundung ";
            this.checkBoxNoRounding.UseVisualStyleBackColor = true;
            // 
            // radioButtonUmrechnungsprozentePosition
            // 
            this.radioButtonUmrechnungsprozentePosition.AutoSize = true;
            this.radioButtonUmrechnungsprozentePosition.Location = new System.Drawing.Point(82, 15);
            this.radioButtonUmrechnungsprozentePosition.Name = "radioButtonUmrechnungsprozentePosition";
            this.radioButtonUmrechnungsprozentePosition.Size = new System.Drawing.Size(102, 19);
            this.radioButtonUmrechnungsprozentePosition.TabIndex = 1;
            this.radioButtonUmrechnungsprozentePosition.Text = "Positionsweise";
            this.radioButtonUmrechnungsprozentePosition.UseVisualStyleBackColor = true;
            this.radioButtonUmrechnungsprozentePosition.CheckedChanged += new System.EventHandler(this.radioButtonUmrechnungsprozentePosition_CheckedChanged);
            // 
            // radioButtonUmrechnungsprozenteGroup
            // 
            this.radioButtonUmrechnungsprozenteGroup.AutoSize = true;
            this.radioButtonUmrechnungsprozenteGroup.Checked = true;
            this.radioButtonUmrechnungsprozenteGroup.Location = new System.Drawing.Point(7, 15);
            this.radioButtonUmrechnungsprozenteGroup.Name = "radioButtonUmrechnungsprozenteGroup";
            this.radioButtonUmrechnungsprozenteGroup.Size = new System.Drawing.Size(60, 19);
            this.radioButtonUmrechnungsprozenteGroup.TabIndex = 0;
            this.radioButtonUmrechnungsprozenteGroup.TabStop = true;
            this.radioButtonUmrechnungsprozenteGroup.Text = "in ULG";
            this.radioButtonUmrechnungsprozenteGroup.UseVisualStyleBackColor = true;
            // 
            // zusammenstellungControl
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.zusammenstellungControl, 2);
            this.zusammenstellungControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zusammenstellungControl.Location = new System.Drawing.Point(5, 395);
            this.zusammenstellungControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.zusammenstellungControl.Name = "zusammenstellungControl";
            this.zusammenstellungControl.Size = new System.Drawing.Size(468, 212);
            this.zusammenstellungControl.TabIndex = 2;
            // 
            // TabPrintRechnung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "TabPrintRechnung";
            this.Size = new System.Drawing.Size(724, 610);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxContent.ResumeLayout(false);
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanelRightCol.ResumeLayout(false);
            this.groupBoxHeaderFooter.ResumeLayout(false);
            this.tableLayoutPanelHeaderFooter.ResumeLayout(false);
            this.tableLayoutPanelHeaderFooter.PerformLayout();
            this.groupBoxZusaetze.ResumeLayout(false);
            this.tableLayoutZusaetze.ResumeLayout(false);
            this.tableLayoutZusaetze.PerformLayout();
            this.groupBoxNummering.ResumeLayout(false);
            this.tableLayoutNumbering.ResumeLayout(false);
            this.tableLayoutNumbering.PerformLayout();
            this.tableLayoutPanelLeftCol.ResumeLayout(false);
            this.groupBoxPositionsdaten.ResumeLayout(false);
            this.tableLayoutPanelPositionData.ResumeLayout(false);
            this.tableLayoutPanelPositionData.PerformLayout();
            this.groupBoxPositionspreise.ResumeLayout(false);
            this.groupBoxPositionspreise.PerformLayout();
            this.groupBoxUmrechnungsprozente.ResumeLayout(false);
            this.groupBoxUmrechnungsprozente.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightCol;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
        private System.Windows.Forms.GroupBox groupBoxContent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
        private System.Windows.Forms.GroupBox groupBoxNummering;
        private System.Windows.Forms.TableLayoutPanel tableLayoutNumbering;
        private System.Windows.Forms.RadioButton radioButtonPosNummer;
        private System.Windows.Forms.RadioButton radioButtonPosnummerUndFortlaufendeNummer;
        private System.Windows.Forms.RadioButton radioButtonFortlaufendeNummer;
        private System.Windows.Forms.GroupBox groupBoxZusaetze;
        private System.Windows.Forms.TableLayoutPanel tableLayoutZusaetze;
        private System.Windows.Forms.RadioButton radioButtonTableOfContentsEnd;
        private System.Windows.Forms.RadioButton radioButtonTableOfContentsStart;
        private System.Windows.Forms.CheckBox checkBoxTableOfContentsUlg;
        private System.Windows.Forms.CheckBox checkBoxTableOfContents;
        private System.Windows.Forms.CheckBox checkBoxSchlusstext;
        private System.Windows.Forms.GroupBox groupBoxHeaderFooter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeaderFooter;
        private System.Windows.Forms.CheckBox checkBoxSpaltenueberschrift;
        private System.Windows.Forms.GroupBox groupBoxPositionsdaten;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPositionData;
        private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionOgNumber printOptionOgNumber;
        private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionHgNumber printOptionHgNumber;
        private System.Windows.Forms.CheckBox checkBoxGroupHeadlines;
        private System.Windows.Forms.CheckBox checkBoxPreisanteile;
        private System.Windows.Forms.CheckBox checkBoxPrintDate;
        private System.Windows.Forms.CheckBox checkBoxPrintTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonGesamtausdruck;
        private System.Windows.Forms.RadioButton radioButtonNurSummenblatt;
        private System.Windows.Forms.CheckBox checkBoxPreisbasis;
        private ZusammenstellungControlRechnung zusammenstellungControl;
        private System.Windows.Forms.GroupBox groupBoxUmrechnungsprozente;
        private System.Windows.Forms.RadioButton radioButtonUmrechnungsprozentePosition;
        private System.Windows.Forms.RadioButton radioButtonUmrechnungsprozenteGroup;
        private System.Windows.Forms.CheckBox checkBoxNoRounding;
        private System.Windows.Forms.CheckBox checkBoxUmrechnungsprozenteTable;
        private System.Windows.Forms.CheckBox checkBoxAdeptToGroupCalc;
        private System.Windows.Forms.GroupBox groupBoxPositionspreise;
        private System.Windows.Forms.RadioButton radioButtonPreislineAllPeriods;
        private System.Windows.Forms.RadioButton radioButtonPreislineSummarized;
        private System.Windows.Forms.RadioButton radioButtonPreislineCompact;
        private System.Windows.Forms.CheckBox checkBoxLeistungsteil;
        private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDeckblatt printOptionDeckblatt;
        private LanbeVio.UiControls.AvaButton buttonEditRechnung;
        private LanbeVio.UiControls.AbisTextBox textBoxRechnungsdatum;
        private System.Windows.Forms.CheckBox checkBoxPrintInternalRechnungsnummer;
        private System.Windows.Forms.CheckBox checkBoxPrintKommentarRechnung;
        private System.Windows.Forms.CheckBox checkBoxPrintExternalRechnungsnummer;
        private System.Windows.Forms.CheckBox checkBoxSchlusstextPageBreak;
        private System.Windows.Forms.CheckBox checkBoxPrintOriginalMengen;
        private LanbeVio.UiControls.AvaButton buttonRechnungRestrictions;
        private System.Windows.Forms.CheckBox checkBoxRechnungRestriction;
        private System.Windows.Forms.CheckBox checkBoxShowUrBaseSums;
        private System.Windows.Forms.CheckBox checkBoxSummenblattVorne;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private LanbeVio.UiControls.AvaButton buttonOptionsSummenblatt;
    }
}
