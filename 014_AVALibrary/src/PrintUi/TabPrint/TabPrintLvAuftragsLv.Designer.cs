using LanbeVio.UiControls;

namespace AVALibrary.PrintUi.TabPrint;

partial class TabPrintLvAuftragsLv
{
    private System.ComponentModel.IContainer? components = null;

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
        components = new System.ComponentModel.Container();
        tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        tableLayoutPanelRightCol = new System.Windows.Forms.TableLayoutPanel();
        groupBoxZusaetze = new System.Windows.Forms.GroupBox();
        tableLayoutZusaetze = new System.Windows.Forms.TableLayoutPanel();
        checkBoxSchlusstextPageBreak = new System.Windows.Forms.CheckBox();
        radioButtonTableOfContentsStart = new System.Windows.Forms.RadioButton();
        radioButtonTableOfContentsEnd = new System.Windows.Forms.RadioButton();
        checkBoxTableOfContents = new System.Windows.Forms.CheckBox();
        checkBoxSchlusstext = new System.Windows.Forms.CheckBox();
        printOptionDeckblatt = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDeckblatt();
        checkBoxTableOfContentsUlg = new System.Windows.Forms.CheckBox();
        groupBoxNummering = new System.Windows.Forms.GroupBox();
        tableLayoutNumbering = new System.Windows.Forms.TableLayoutPanel();
        radioButtonPosNummer = new System.Windows.Forms.RadioButton();
        radioButtonPosnummerUndFortlaufendeNummer = new System.Windows.Forms.RadioButton();
        radioButtonFortlaufendeNummer = new System.Windows.Forms.RadioButton();
        groupBoxHeaderFooter = new System.Windows.Forms.GroupBox();
        tableLayoutPanelHeaderFooter = new System.Windows.Forms.TableLayoutPanel();
        checkBoxPreisbasis = new System.Windows.Forms.CheckBox();
        checkBoxSpaltenueberschrift = new System.Windows.Forms.CheckBox();
        checkBoxPrintHeadlineAuftragsLv = new System.Windows.Forms.CheckBox();
        printOptionDate1 = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDate();
        tableLayoutPanelMiddleCol = new System.Windows.Forms.TableLayoutPanel();
        groupBoxContent = new System.Windows.Forms.GroupBox();
        tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
        comboBoxSpiegelBieter = new AVALibrary.Selectors.ComboBoxSpiegelBieter();
        checkBoxUnusedPositions = new System.Windows.Forms.CheckBox();
        comboBoxVariante = new AVALibrary.Selectors.ComboBoxVariante();
        checkBoxUseEstimatedSollMengen = new System.Windows.Forms.CheckBox();
        comboBoxZusatzauftrag = new AVALibrary.Selectors.ComboBoxZusatzauftrag();
        _zusammenstellungControl = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.ZusammenstellungControl();
        tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
        groupBoxPositionsdaten = new System.Windows.Forms.GroupBox();
        tableLayoutPanelPositionData = new System.Windows.Forms.TableLayoutPanel();
        checkBoxPreisanteile = new System.Windows.Forms.CheckBox();
        checkBoxPreise = new System.Windows.Forms.CheckBox();
        printOptionOgNumber = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionOgNumber();
        printOptionHgNumber = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionHgNumber();
        checkBoxGroupHeadlines = new System.Windows.Forms.CheckBox();
        printOptionOgZusammengefasst = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionOgZusammengefasst();
        toolTipTableOfContent = new System.Windows.Forms.ToolTip(components);
        tableLayoutPanelMain.SuspendLayout();
        tableLayoutPanelRightCol.SuspendLayout();
        groupBoxZusaetze.SuspendLayout();
        tableLayoutZusaetze.SuspendLayout();
        groupBoxNummering.SuspendLayout();
        tableLayoutNumbering.SuspendLayout();
        groupBoxHeaderFooter.SuspendLayout();
        tableLayoutPanelHeaderFooter.SuspendLayout();
        tableLayoutPanelMiddleCol.SuspendLayout();
        groupBoxContent.SuspendLayout();
        tableLayoutPanelContent.SuspendLayout();
        tableLayoutPanelLeftCol.SuspendLayout();
        groupBoxPositionsdaten.SuspendLayout();
        tableLayoutPanelPositionData.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.ColumnCount = 3;
        tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 246F));
        tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 246F));
        tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
        tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelMain.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 1;
        tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMain.Size = new System.Drawing.Size(724, 563);
        tableLayoutPanelMain.TabIndex = 0;
        // 
        // tableLayoutPanelRightCol
        // 
        tableLayoutPanelRightCol.ColumnCount = 1;
        tableLayoutPanelRightCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelRightCol.Controls.Add(groupBoxZusaetze, 0, 1);
        tableLayoutPanelRightCol.Controls.Add(groupBoxNummering, 0, 0);
        tableLayoutPanelRightCol.Controls.Add(groupBoxHeaderFooter, 0, 2);
        tableLayoutPanelRightCol.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelRightCol.Font = new System.Drawing.Font("Segoe UI", 9F);
        tableLayoutPanelRightCol.Location = new System.Drawing.Point(475, 3);
        tableLayoutPanelRightCol.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
        tableLayoutPanelRightCol.RowCount = 4;
        tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
        tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 165F));
        tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 180F));
        tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelRightCol.Size = new System.Drawing.Size(246, 557);
        tableLayoutPanelRightCol.TabIndex = 1;
        // 
        // groupBoxZusaetze
        // 
        groupBoxZusaetze.Controls.Add(tableLayoutZusaetze);
        groupBoxZusaetze.Dock = System.Windows.Forms.DockStyle.Fill;
        groupBoxZusaetze.Font = new System.Drawing.Font("Segoe UI", 9F);
        groupBoxZusaetze.Location = new System.Drawing.Point(0, 111);
        groupBoxZusaetze.Margin = new System.Windows.Forms.Padding(0);
        groupBoxZusaetze.Name = "groupBoxZusaetze";
        groupBoxZusaetze.Padding = new System.Windows.Forms.Padding(0);
        groupBoxZusaetze.Size = new System.Drawing.Size(246, 165);
        groupBoxZusaetze.TabIndex = 21;
        groupBoxZusaetze.TabStop = false;
        groupBoxZusaetze.Text = "Zusätze";
        // 
        // tableLayoutZusaetze
        // 
        tableLayoutZusaetze.ColumnCount = 2;
        tableLayoutZusaetze.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutZusaetze.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutZusaetze.Controls.Add(checkBoxSchlusstextPageBreak, 1, 4);
        tableLayoutZusaetze.Controls.Add(radioButtonTableOfContentsStart, 0, 3);
        tableLayoutZusaetze.Controls.Add(radioButtonTableOfContentsEnd, 1, 3);
        tableLayoutZusaetze.Controls.Add(checkBoxTableOfContents, 0, 1);
        tableLayoutZusaetze.Controls.Add(checkBoxSchlusstext, 0, 4);
        tableLayoutZusaetze.Controls.Add(printOptionDeckblatt, 0, 0);
        tableLayoutZusaetze.Controls.Add(checkBoxTableOfContentsUlg, 0, 2);
        tableLayoutZusaetze.Font = new System.Drawing.Font("Segoe UI", 9F);
        tableLayoutZusaetze.Location = new System.Drawing.Point(0, 13);
        tableLayoutZusaetze.Name = "tableLayoutZusaetze";
        tableLayoutZusaetze.RowCount = 5;
        tableLayoutZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
        tableLayoutZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutZusaetze.Size = new System.Drawing.Size(296, 152);
        tableLayoutZusaetze.TabIndex = 18;
        // 
        // checkBoxSchlusstextPageBreak
        // 
        checkBoxSchlusstextPageBreak.AutoSize = true;
        checkBoxSchlusstextPageBreak.Enabled = false;
        checkBoxSchlusstextPageBreak.Location = new System.Drawing.Point(151, 130);
        checkBoxSchlusstextPageBreak.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxSchlusstextPageBreak.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        checkBoxSchlusstextPageBreak.Name = "checkBoxSchlusstextPageBreak";
        checkBoxSchlusstextPageBreak.Size = new System.Drawing.Size(85, 19);
        checkBoxSchlusstextPageBreak.TabIndex = 22;
        checkBoxSchlusstextPageBreak.Text = "als Anhang";
        checkBoxSchlusstextPageBreak.UseVisualStyleBackColor = true;
        checkBoxSchlusstext.CheckedChanged += checkBoxSchlusstextPageBreak_CheckedChanged;
        // 
        // radioButtonTableOfContentsStart
        // 
        radioButtonTableOfContentsStart.AutoSize = true;
        radioButtonTableOfContentsStart.Checked = true;
        radioButtonTableOfContentsStart.Location = new System.Drawing.Point(4, 105);
        radioButtonTableOfContentsStart.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
        radioButtonTableOfContentsStart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        radioButtonTableOfContentsStart.Name = "radioButtonTableOfContentsStart";
        radioButtonTableOfContentsStart.Size = new System.Drawing.Size(142, 20);
        radioButtonTableOfContentsStart.TabIndex = 10;
        radioButtonTableOfContentsStart.TabStop = true;
        radioButtonTableOfContentsStart.Text = "Am Anfang";
        radioButtonTableOfContentsStart.UseVisualStyleBackColor = true;
        // 
        // radioButtonTableOfContentsEnd
        // 
        radioButtonTableOfContentsEnd.AutoSize = true;
        radioButtonTableOfContentsEnd.Location = new System.Drawing.Point(152, 105);
        radioButtonTableOfContentsEnd.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
        radioButtonTableOfContentsEnd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        radioButtonTableOfContentsEnd.Name = "radioButtonTableOfContentsEnd";
        radioButtonTableOfContentsEnd.Size = new System.Drawing.Size(73, 19);
        radioButtonTableOfContentsEnd.TabIndex = 11;
        radioButtonTableOfContentsEnd.Text = "Am Ende";
        radioButtonTableOfContentsEnd.UseVisualStyleBackColor = true;
        // 
        // checkBoxTableOfContents
        // 
        checkBoxTableOfContents.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxTableOfContents.AutoSize = true;
        checkBoxTableOfContents.Checked = true;
        checkBoxTableOfContents.CheckState = System.Windows.Forms.CheckState.Checked;
        tableLayoutZusaetze.SetColumnSpan(checkBoxTableOfContents, 2);
        checkBoxTableOfContents.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxTableOfContents.Location = new System.Drawing.Point(4, 58);
        checkBoxTableOfContents.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
        checkBoxTableOfContents.Name = "checkBoxTableOfContents";
        checkBoxTableOfContents.Size = new System.Drawing.Size(119, 19);
        checkBoxTableOfContents.TabIndex = 5;
        checkBoxTableOfContents.Text = "Inhaltsverzeichnis";
        checkBoxTableOfContents.UseVisualStyleBackColor = true;
        checkBoxTableOfContents.CheckedChanged += checkBoxTableOfContents_CheckedChanged;
        checkBoxTableOfContents.EnabledChanged += checkBoxTableOfContents_CheckedChanged;
        // 
        // checkBoxSchlusstext
        // 
        checkBoxSchlusstext.AutoSize = true;
        checkBoxSchlusstext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxSchlusstext.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxSchlusstext.Location = new System.Drawing.Point(3, 129);
        checkBoxSchlusstext.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxSchlusstext.Name = "checkBoxSchlusstext";
        checkBoxSchlusstext.Size = new System.Drawing.Size(143, 21);
        checkBoxSchlusstext.TabIndex = 7;
        checkBoxSchlusstext.Text = "Schlusstext";
        checkBoxSchlusstext.UseVisualStyleBackColor = true;
        // 
        // printOptionDeckblatt
        // 
        tableLayoutZusaetze.SetColumnSpan(printOptionDeckblatt, 2);
        printOptionDeckblatt.Font = new System.Drawing.Font("Segoe UI", 9F);
        printOptionDeckblatt.Location = new System.Drawing.Point(0, 0);
        printOptionDeckblatt.Margin = new System.Windows.Forms.Padding(0);
        printOptionDeckblatt.Name = "printOptionDeckblatt";
        printOptionDeckblatt.Size = new System.Drawing.Size(240, 55);
        printOptionDeckblatt.TabIndex = 19;
        // 
        // checkBoxTableOfContentsUlg
        // 
        checkBoxTableOfContentsUlg.AutoSize = true;
        checkBoxTableOfContentsUlg.Checked = true;
        checkBoxTableOfContentsUlg.CheckState = System.Windows.Forms.CheckState.Checked;
        tableLayoutZusaetze.SetColumnSpan(checkBoxTableOfContentsUlg, 2);
        checkBoxTableOfContentsUlg.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxTableOfContentsUlg.Location = new System.Drawing.Point(4, 81);
        checkBoxTableOfContentsUlg.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
        checkBoxTableOfContentsUlg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxTableOfContentsUlg.Name = "checkBoxTableOfContentsUlg";
        checkBoxTableOfContentsUlg.Size = new System.Drawing.Size(147, 19);
        checkBoxTableOfContentsUlg.TabIndex = 13;
        checkBoxTableOfContentsUlg.Text = "Unterleistungsgruppen";
        checkBoxTableOfContentsUlg.UseVisualStyleBackColor = true;
        // 
        // groupBoxNummering
        // 
        groupBoxNummering.Controls.Add(tableLayoutNumbering);
        groupBoxNummering.Dock = System.Windows.Forms.DockStyle.Fill;
        groupBoxNummering.Font = new System.Drawing.Font("Segoe UI", 9F);
        groupBoxNummering.Location = new System.Drawing.Point(0, 0);
        groupBoxNummering.Margin = new System.Windows.Forms.Padding(0);
        groupBoxNummering.Name = "groupBoxNummering";
        groupBoxNummering.Padding = AvaLayout.GroupBoxContentPadding;
        groupBoxNummering.Size = new System.Drawing.Size(246, 118);
        groupBoxNummering.TabIndex = 20;
        groupBoxNummering.TabStop = false;
        groupBoxNummering.Text = "Nummerierung";
        // 
        // tableLayoutNumbering
        // 
        tableLayoutNumbering.ColumnCount = 1;
        tableLayoutNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutNumbering.Controls.Add(radioButtonPosNummer, 0, 0);
        tableLayoutNumbering.Controls.Add(radioButtonPosnummerUndFortlaufendeNummer, 0, 2);
        tableLayoutNumbering.Controls.Add(radioButtonFortlaufendeNummer, 0, 1);
        tableLayoutNumbering.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutNumbering.Font = new System.Drawing.Font("Segoe UI", 9F);
        tableLayoutNumbering.Location = new System.Drawing.Point(0, 13);
        tableLayoutNumbering.Name = "tableLayoutNumbering";
        tableLayoutNumbering.RowCount = 3;
        tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
        tableLayoutNumbering.Size = new System.Drawing.Size(240, 98);
        tableLayoutNumbering.TabIndex = 13;
        // 
        // radioButtonPosNummer
        // 
        radioButtonPosNummer.AutoSize = true;
        radioButtonPosNummer.Checked = true;
        radioButtonPosNummer.ForeColor = System.Drawing.SystemColors.ControlText;
        radioButtonPosNummer.Location = new System.Drawing.Point(3, 2);
        radioButtonPosNummer.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        radioButtonPosNummer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        radioButtonPosNummer.Name = "radioButtonPosNummer";
        radioButtonPosNummer.Size = new System.Drawing.Size(119, 19);
        radioButtonPosNummer.TabIndex = 11;
        radioButtonPosNummer.TabStop = true;
        radioButtonPosNummer.Text = "Positionsnummer";
        radioButtonPosNummer.UseVisualStyleBackColor = true;
        // 
        // radioButtonPosnummerUndFortlaufendeNummer
        // 
        radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
        radioButtonPosnummerUndFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
        radioButtonPosnummerUndFortlaufendeNummer.Location = new System.Drawing.Point(3, 50);
        radioButtonPosnummerUndFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
        radioButtonPosnummerUndFortlaufendeNummer.Anchor = System.Windows.Forms.AnchorStyles.Left;
        radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
        radioButtonPosnummerUndFortlaufendeNummer.Size = new System.Drawing.Size(143, 34);
        radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
        radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und\r\nfortlaufende Nummer";
        radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
        // 
        // radioButtonFortlaufendeNummer
        // 
        radioButtonFortlaufendeNummer.AutoSize = true;
        radioButtonFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
        radioButtonFortlaufendeNummer.Location = new System.Drawing.Point(3, 26);
        radioButtonFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        radioButtonFortlaufendeNummer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
        radioButtonFortlaufendeNummer.Size = new System.Drawing.Size(143, 19);
        radioButtonFortlaufendeNummer.TabIndex = 9;
        radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
        radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
        // 
        // groupBoxHeaderFooter
        // 
        groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
        groupBoxHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
        groupBoxHeaderFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
        groupBoxHeaderFooter.Location = new System.Drawing.Point(0, 276);
        groupBoxHeaderFooter.Margin = new System.Windows.Forms.Padding(0);
        groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
        groupBoxHeaderFooter.Padding = new System.Windows.Forms.Padding(0);
        groupBoxHeaderFooter.Size = new System.Drawing.Size(246, 180);
        groupBoxHeaderFooter.TabIndex = 22;
        groupBoxHeaderFooter.TabStop = false;
        groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
        // 
        // tableLayoutPanelHeaderFooter
        // 
        tableLayoutPanelHeaderFooter.ColumnCount = 1;
        tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelHeaderFooter.Controls.Add(checkBoxPreisbasis, 0, 3);
        tableLayoutPanelHeaderFooter.Controls.Add(checkBoxSpaltenueberschrift, 0, 1);
        tableLayoutPanelHeaderFooter.Controls.Add(checkBoxPrintHeadlineAuftragsLv, 0, 0);
        tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate1, 0, 2);
        tableLayoutPanelHeaderFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
        tableLayoutPanelHeaderFooter.Location = new System.Drawing.Point(0, 13);
        tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
        tableLayoutPanelHeaderFooter.RowCount = 4;
        tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
        tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelHeaderFooter.Size = new System.Drawing.Size(296, 147);
        tableLayoutPanelHeaderFooter.TabIndex = 5;
        // 
        // checkBoxPreisbasis
        // 
        checkBoxPreisbasis.AutoSize = true;
        checkBoxPreisbasis.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxPreisbasis.Location = new System.Drawing.Point(4, 123);
        checkBoxPreisbasis.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
        checkBoxPreisbasis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxPreisbasis.Name = "checkBoxPreisbasis";
        checkBoxPreisbasis.Size = new System.Drawing.Size(77, 19);
        checkBoxPreisbasis.TabIndex = 4;
        checkBoxPreisbasis.Text = "Preisbasis";
        checkBoxPreisbasis.UseVisualStyleBackColor = true;
        // 
        // checkBoxSpaltenueberschrift
        // 
        checkBoxSpaltenueberschrift.AutoSize = true;
        checkBoxSpaltenueberschrift.Checked = true;
        checkBoxSpaltenueberschrift.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxSpaltenueberschrift.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxSpaltenueberschrift.Location = new System.Drawing.Point(4, 26);
        checkBoxSpaltenueberschrift.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
        checkBoxSpaltenueberschrift.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
        checkBoxSpaltenueberschrift.Size = new System.Drawing.Size(122, 19);
        checkBoxSpaltenueberschrift.TabIndex = 0;
        checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
        checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
        // 
        // checkBoxPrintHeadlineAuftragsLv
        // 
        checkBoxPrintHeadlineAuftragsLv.AutoSize = true;
        checkBoxPrintHeadlineAuftragsLv.Location = new System.Drawing.Point(3, 2);
        checkBoxPrintHeadlineAuftragsLv.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        checkBoxPrintHeadlineAuftragsLv.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxPrintHeadlineAuftragsLv.Name = "checkBoxPrintHeadlineAuftragsLv";
        checkBoxPrintHeadlineAuftragsLv.Size = new System.Drawing.Size(159, 19);
        checkBoxPrintHeadlineAuftragsLv.TabIndex = 6;
        checkBoxPrintHeadlineAuftragsLv.Text = "Überschrift \"Auftrags-LV\"";
        checkBoxPrintHeadlineAuftragsLv.UseVisualStyleBackColor = true;
        // 
        // printOptionDate1
        // 
        printOptionDate1.Location = new System.Drawing.Point(0, 48);
        printOptionDate1.Margin = new System.Windows.Forms.Padding(0);
        printOptionDate1.Name = "printOptionDate1";
        printOptionDate1.Size = new System.Drawing.Size(216, 73);
        printOptionDate1.TabIndex = 5;
        // 
        // tableLayoutPanelMiddleCol
        // 
        tableLayoutPanelMiddleCol.ColumnCount = 1;
        tableLayoutPanelMiddleCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMiddleCol.Controls.Add(groupBoxContent, 0, 0);
        tableLayoutPanelMiddleCol.Controls.Add(_zusammenstellungControl, 0, 1);
        tableLayoutPanelMiddleCol.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelMiddleCol.Font = new System.Drawing.Font("Segoe UI", 9F);
        tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(229, 3);
        tableLayoutPanelMiddleCol.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
        tableLayoutPanelMiddleCol.RowCount = 3;
        tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 171F));
        tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 322F));
        tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(240, 557);
        tableLayoutPanelMiddleCol.TabIndex = 1;
        // 
        // groupBoxContent
        // 
        groupBoxContent.Controls.Add(tableLayoutPanelContent);
        groupBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
        groupBoxContent.Font = new System.Drawing.Font("Segoe UI", 9F);
        groupBoxContent.Location = new System.Drawing.Point(0, 0);
        groupBoxContent.Margin = new System.Windows.Forms.Padding(0);
        groupBoxContent.Name = "groupBoxContent";
        groupBoxContent.Padding = new System.Windows.Forms.Padding(0);
        groupBoxContent.Size = new System.Drawing.Size(240, 160);
        groupBoxContent.TabIndex = 21;
        groupBoxContent.TabStop = false;
        groupBoxContent.Text = "Inhalt";
        // 
        // tableLayoutPanelContent
        // 
        tableLayoutPanelContent.ColumnCount = 1;
        tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelContent.Controls.Add(comboBoxSpiegelBieter, 0, 4);
        tableLayoutPanelContent.Controls.Add(checkBoxUnusedPositions, 0, 3);
        tableLayoutPanelContent.Controls.Add(comboBoxVariante, 0, 1);
        tableLayoutPanelContent.Controls.Add(checkBoxUseEstimatedSollMengen, 0, 0);
        tableLayoutPanelContent.Controls.Add(comboBoxZusatzauftrag, 0, 2);
        tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelContent.Location = new System.Drawing.Point(0, 16);
        tableLayoutPanelContent.Name = "tableLayoutPanelContent";
        tableLayoutPanelContent.RowCount = 5;
        tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelContent.Size = new System.Drawing.Size(240, 144);
        tableLayoutPanelContent.TabIndex = 29;
        // 
        // comboBoxSpiegelBieter
        // 
        comboBoxSpiegelBieter.Dock = System.Windows.Forms.DockStyle.Fill;
        comboBoxSpiegelBieter.Font = new System.Drawing.Font("Segoe UI", 9F);
        comboBoxSpiegelBieter.Location = new System.Drawing.Point(3, 110);
        comboBoxSpiegelBieter.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
        comboBoxSpiegelBieter.MaximumSize = new System.Drawing.Size(0, 0);
        comboBoxSpiegelBieter.MinimumSize = new System.Drawing.Size(0, 0);
        comboBoxSpiegelBieter.Name = "comboBoxSpiegelBieter";
        comboBoxSpiegelBieter.ShowVirtualBieters = false;
        comboBoxSpiegelBieter.Size = new System.Drawing.Size(233, 24);
        comboBoxSpiegelBieter.TabIndex = 29;
        // 
        // checkBoxUnusedPositions
        // 
        checkBoxUnusedPositions.AutoSize = true;
        checkBoxUnusedPositions.Checked = true;
        checkBoxUnusedPositions.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxUnusedPositions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxUnusedPositions.Location = new System.Drawing.Point(3, 86);
        checkBoxUnusedPositions.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxUnusedPositions.Name = "checkBoxUnusedPositions";
        checkBoxUnusedPositions.Size = new System.Drawing.Size(235, 20);
        checkBoxUnusedPositions.TabIndex = 30;
        checkBoxUnusedPositions.Text = "Nicht berücksichtigte Positionen";
        checkBoxUnusedPositions.UseVisualStyleBackColor = true;
        // 
        // comboBoxVariante
        // 
        comboBoxVariante.Dock = System.Windows.Forms.DockStyle.Fill;
        comboBoxVariante.Location = new System.Drawing.Point(3, 26);
        comboBoxVariante.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
        comboBoxVariante.MaximumSize = new System.Drawing.Size(0, 0);
        comboBoxVariante.MinimumSize = new System.Drawing.Size(0, 0);
        comboBoxVariante.Name = "comboBoxVariante";
        comboBoxVariante.Size = new System.Drawing.Size(233, 24);
        comboBoxVariante.TabIndex = 28;
        comboBoxVariante.Value = null;
        // 
        // checkBoxUseEstimatedSollMengen
        // 
        checkBoxUseEstimatedSollMengen.AutoSize = true;
        checkBoxUseEstimatedSollMengen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxUseEstimatedSollMengen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxUseEstimatedSollMengen.Location = new System.Drawing.Point(3, 2);
        checkBoxUseEstimatedSollMengen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxUseEstimatedSollMengen.Name = "checkBoxUseEstimatedSollMengen";
        checkBoxUseEstimatedSollMengen.Size = new System.Drawing.Size(235, 20);
        checkBoxUseEstimatedSollMengen.TabIndex = 31;
        checkBoxUseEstimatedSollMengen.Text = "Geschätzte Sollmengen";
        checkBoxUseEstimatedSollMengen.UseVisualStyleBackColor = true;
        // 
        // comboBoxZusatzauftrag
        // 
        comboBoxZusatzauftrag.Dock = System.Windows.Forms.DockStyle.Fill;
        comboBoxZusatzauftrag.Location = new System.Drawing.Point(4, 57);
        comboBoxZusatzauftrag.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        comboBoxZusatzauftrag.MaximumSize = new System.Drawing.Size(0, 0);
        comboBoxZusatzauftrag.MinimumSize = new System.Drawing.Size(0, 0);
        comboBoxZusatzauftrag.Name = "comboBoxZusatzauftrag";
        comboBoxZusatzauftrag.Size = new System.Drawing.Size(200, 21);
        comboBoxZusatzauftrag.TabIndex = 32;
        comboBoxZusatzauftrag.Value = null;
        // 
        // _zusammenstellungControl
        // 
        _zusammenstellungControl.Dock = System.Windows.Forms.DockStyle.Fill;
        _zusammenstellungControl.Font = new System.Drawing.Font("Segoe UI", 9F);
        _zusammenstellungControl.Location = new System.Drawing.Point(0, 160);
        _zusammenstellungControl.Margin = new System.Windows.Forms.Padding(0);
        _zusammenstellungControl.Name = "_zusammenstellungControl";
        _zusammenstellungControl.Size = new System.Drawing.Size(240, 322);
        _zusammenstellungControl.TabIndex = 22;
        // 
        // tableLayoutPanelLeftCol
        // 
        tableLayoutPanelLeftCol.ColumnCount = 1;
        tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelLeftCol.Controls.Add(groupBoxPositionsdaten, 0, 0);
        tableLayoutPanelLeftCol.Controls.Add(printOptionOgZusammengefasst, 0, 1);
        tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelLeftCol.Font = new System.Drawing.Font("Segoe UI", 9F);
        tableLayoutPanelLeftCol.Location = new System.Drawing.Point(3, 3);
        tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
        tableLayoutPanelLeftCol.RowCount = 3;
        tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 199F));
        tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
        tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelLeftCol.Size = new System.Drawing.Size(220, 557);
        tableLayoutPanelLeftCol.TabIndex = 1;
        // 
        // groupBoxPositionsdaten
        // 
        groupBoxPositionsdaten.Controls.Add(tableLayoutPanelPositionData);
        groupBoxPositionsdaten.Dock = System.Windows.Forms.DockStyle.Fill;
        groupBoxPositionsdaten.ForeColor = System.Drawing.SystemColors.ControlText;
        groupBoxPositionsdaten.Location = new System.Drawing.Point(0, 0);
        groupBoxPositionsdaten.Margin = new System.Windows.Forms.Padding(0);
        groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
        groupBoxPositionsdaten.Padding = new System.Windows.Forms.Padding(0);
        groupBoxPositionsdaten.Size = new System.Drawing.Size(220, 174);
        groupBoxPositionsdaten.TabIndex = 16;
        groupBoxPositionsdaten.TabStop = false;
        groupBoxPositionsdaten.Text = "Positionsdaten";
        // 
        // tableLayoutPanelPositionData
        // 
        tableLayoutPanelPositionData.ColumnCount = 1;
        tableLayoutPanelPositionData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelPositionData.Controls.Add(checkBoxPreisanteile, 0, 4);
        tableLayoutPanelPositionData.Controls.Add(checkBoxPreise, 0, 2);
        tableLayoutPanelPositionData.Controls.Add(printOptionOgNumber, 0, 1);
        tableLayoutPanelPositionData.Controls.Add(printOptionHgNumber, 0, 0);
        tableLayoutPanelPositionData.Controls.Add(checkBoxGroupHeadlines, 0, 2);
        tableLayoutPanelPositionData.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelPositionData.Location = new System.Drawing.Point(0, 16);
        tableLayoutPanelPositionData.Name = "tableLayoutPanelPositionData";
        tableLayoutPanelPositionData.RowCount = 5;
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.Size = new System.Drawing.Size(220, 158);
        tableLayoutPanelPositionData.TabIndex = 11;
        // 
        // checkBoxPreisanteile
        // 
        checkBoxPreisanteile.AutoSize = true;
        checkBoxPreisanteile.Checked = true;
        checkBoxPreisanteile.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxPreisanteile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxPreisanteile.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxPreisanteile.Location = new System.Drawing.Point(3, 136);
        checkBoxPreisanteile.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxPreisanteile.Name = "checkBoxPreisanteile";
        checkBoxPreisanteile.Size = new System.Drawing.Size(215, 20);
        checkBoxPreisanteile.TabIndex = 13;
        checkBoxPreisanteile.Text = "Preisanteile";
        checkBoxPreisanteile.UseVisualStyleBackColor = true;
        // 
        // checkBoxPreise
        // 
        checkBoxPreise.AutoSize = true;
        checkBoxPreise.Checked = true;
        checkBoxPreise.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxPreise.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxPreise.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxPreise.Location = new System.Drawing.Point(3, 113);
        checkBoxPreise.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxPreise.Name = "checkBoxPreise";
        checkBoxPreise.Size = new System.Drawing.Size(215, 19);
        checkBoxPreise.TabIndex = 12;
        checkBoxPreise.Text = "Preise";
        checkBoxPreise.UseVisualStyleBackColor = true;
        checkBoxPreise.CheckedChanged += checkBoxPreise_CheckedChanged;
        // 
        // printOptionOgNumber
        // 
        printOptionOgNumber.Dock = System.Windows.Forms.DockStyle.Fill;
        printOptionOgNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
        printOptionOgNumber.Location = new System.Drawing.Point(0, 44);
        printOptionOgNumber.Margin = new System.Windows.Forms.Padding(0);
        printOptionOgNumber.Name = "printOptionOgNumber";
        printOptionOgNumber.Size = new System.Drawing.Size(220, 44);
        printOptionOgNumber.TabIndex = 10;
        // 
        // printOptionHgNumber
        // 
        printOptionHgNumber.Dock = System.Windows.Forms.DockStyle.Fill;
        printOptionHgNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
        printOptionHgNumber.Location = new System.Drawing.Point(0, 0);
        printOptionHgNumber.Margin = new System.Windows.Forms.Padding(0);
        printOptionHgNumber.Name = "printOptionHgNumber";
        printOptionHgNumber.Size = new System.Drawing.Size(220, 44);
        printOptionHgNumber.TabIndex = 9;
        // 
        // checkBoxGroupHeadlines
        // 
        checkBoxGroupHeadlines.AutoSize = true;
        checkBoxGroupHeadlines.Checked = true;
        checkBoxGroupHeadlines.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxGroupHeadlines.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxGroupHeadlines.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxGroupHeadlines.Location = new System.Drawing.Point(3, 90);
        checkBoxGroupHeadlines.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxGroupHeadlines.Name = "checkBoxGroupHeadlines";
        checkBoxGroupHeadlines.Size = new System.Drawing.Size(215, 19);
        checkBoxGroupHeadlines.TabIndex = 11;
        checkBoxGroupHeadlines.Text = "Überschriften";
        checkBoxGroupHeadlines.UseVisualStyleBackColor = true;
        checkBoxGroupHeadlines.CheckedChanged += checkBoxGroupHeadlines_CheckedChanged;
        // 
        // printOptionOgZusammengefasst
        // 
        printOptionOgZusammengefasst.Dock = System.Windows.Forms.DockStyle.Fill;
        printOptionOgZusammengefasst.Font = new System.Drawing.Font("Segoe UI", 9F);
        printOptionOgZusammengefasst.Location = new System.Drawing.Point(0, 174);
        printOptionOgZusammengefasst.Margin = new System.Windows.Forms.Padding(0);
        printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
        printOptionOgZusammengefasst.Size = new System.Drawing.Size(240, 118);
        printOptionOgZusammengefasst.TabIndex = 17;
        printOptionOgZusammengefasst.OgRestrictionChanged += printOptionOgZusammengefasst_OgRestrictionChanged;
        // 
        // TabPrintLvAuftragsLv
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tableLayoutPanelMain);
        Name = "TabPrintLvAuftragsLv";
        Size = new System.Drawing.Size(724, 563);
        tableLayoutPanelMain.ResumeLayout(false);
        tableLayoutPanelRightCol.ResumeLayout(false);
        groupBoxZusaetze.ResumeLayout(false);
        tableLayoutZusaetze.ResumeLayout(false);
        tableLayoutZusaetze.PerformLayout();
        groupBoxNummering.ResumeLayout(false);
        tableLayoutNumbering.ResumeLayout(false);
        tableLayoutNumbering.PerformLayout();
        groupBoxHeaderFooter.ResumeLayout(false);
        tableLayoutPanelHeaderFooter.ResumeLayout(false);
        tableLayoutPanelHeaderFooter.PerformLayout();
        tableLayoutPanelMiddleCol.ResumeLayout(false);
        groupBoxContent.ResumeLayout(false);
        tableLayoutPanelContent.ResumeLayout(false);
        tableLayoutPanelContent.PerformLayout();
        tableLayoutPanelLeftCol.ResumeLayout(false);
        groupBoxPositionsdaten.ResumeLayout(false);
        tableLayoutPanelPositionData.ResumeLayout(false);
        tableLayoutPanelPositionData.PerformLayout();
        ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightCol;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMiddleCol;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
    private System.Windows.Forms.GroupBox groupBoxContent;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
    private AVALibrary.Selectors.ComboBoxSpiegelBieter comboBoxSpiegelBieter;
    private System.Windows.Forms.CheckBox checkBoxUnusedPositions;
    private AVALibrary.Selectors.ComboBoxVariante comboBoxVariante;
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
    private System.Windows.Forms.CheckBox checkBoxPreisbasis;
    private System.Windows.Forms.CheckBox checkBoxSpaltenueberschrift;
    private System.Windows.Forms.GroupBox groupBoxPositionsdaten;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPositionData;
    private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionOgNumber printOptionOgNumber;
    private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionHgNumber printOptionHgNumber;
    private System.Windows.Forms.CheckBox checkBoxGroupHeadlines;
    private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDate printOptionDate1;
    private System.Windows.Forms.CheckBox checkBoxPreise;
    private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionOgZusammengefasst printOptionOgZusammengefasst;
    private AVALibrary.PrintUi.TabPrint.TabPrintComponents.ZusammenstellungControl _zusammenstellungControl;
    private System.Windows.Forms.CheckBox checkBoxPreisanteile;
    private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDeckblatt printOptionDeckblatt;
    private System.Windows.Forms.CheckBox checkBoxSchlusstextPageBreak;
    protected System.Windows.Forms.CheckBox checkBoxUseEstimatedSollMengen;
    private System.Windows.Forms.CheckBox checkBoxPrintHeadlineAuftragsLv;
    private AVALibrary.Selectors.ComboBoxZusatzauftrag comboBoxZusatzauftrag;
    private System.Windows.Forms.ToolTip toolTipTableOfContent;
}
