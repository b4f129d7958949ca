namespace AVALibrary.PrintUi.TabPrint
{
    partial class TabPrintPunktebewertung
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
        private System.Windows.Forms.GroupBox groupBoxZuschlag;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelZuschlag;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightCol;
        private System.Windows.Forms.GroupBox groupBoxHeaderFooter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeaderFooter;

        private System.Windows.Forms.CheckBox checkBoxZuschlag;
        private global::AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDate printOptionDate;
        private System.Windows.Forms.CheckBox checkBoxLangtextZuschlag;
        private global::AVALibrary.Selectors.ComboBoxVariante comboBoxVariante;
        private System.Windows.Forms.GroupBox groupBoxEignung;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEignung;
        private System.Windows.Forms.CheckBox checkBoxEignung;
        private System.Windows.Forms.CheckBox checkBoxLangtextEignung;
        private System.Windows.Forms.CheckBox checkBoxEignungOverview;
        private System.Windows.Forms.CheckBox checkBoxZuschlagOverview;
        private System.Windows.Forms.GroupBox groupBoxZuschlagOverviewHeader;
        private System.Windows.Forms.RadioButton radioButtonZuschlagHeaderName;
        private System.Windows.Forms.RadioButton radioButtonZuschlagHeaderNumber;
        private System.Windows.Forms.GroupBox groupBoxEignungOverviewHeader;
        private System.Windows.Forms.RadioButton radioButtonEignungHeaderName;
        private System.Windows.Forms.RadioButton radioButtonEignungHeaderNumber;
        private System.Windows.Forms.CheckBox checkBoxOverviewEignungSum;
        private System.Windows.Forms.CheckBox checkBoxEignungDetail;
        private System.Windows.Forms.CheckBox checkBoxZuschlagDetail;
        private System.Windows.Forms.CheckBox checkBoxSchlusstext;
        private global::AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDeckblatt printOptionDeckblatt;
        private System.Windows.Forms.CheckBox checkBoxZuschlagskriterienValueTable;

        private System.Windows.Forms.GroupBox groupBoxAuswertungEignung;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEignungAuswertung;
        private System.Windows.Forms.GroupBox groupBoxAuswertungZuschlag;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelZuschlagAuswertung;
        private System.Windows.Forms.GroupBox groupBoxDocument;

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
            groupBoxEignung = new System.Windows.Forms.GroupBox();
            tableLayoutPanelEignung = new System.Windows.Forms.TableLayoutPanel();
            groupBoxAuswertungEignung = new System.Windows.Forms.GroupBox();
            tableLayoutPanelEignungAuswertung = new System.Windows.Forms.TableLayoutPanel();
            checkBoxOverviewEignungSum = new System.Windows.Forms.CheckBox();
            groupBoxEignungOverviewHeader = new System.Windows.Forms.GroupBox();
            radioButtonEignungHeaderName = new System.Windows.Forms.RadioButton();
            radioButtonEignungHeaderNumber = new System.Windows.Forms.RadioButton();
            checkBoxEignungOverview = new System.Windows.Forms.CheckBox();
            checkBoxEignungDetail = new System.Windows.Forms.CheckBox();
            checkBoxLangtextEignung = new System.Windows.Forms.CheckBox();
            groupBoxZuschlag = new System.Windows.Forms.GroupBox();
            tableLayoutPanelZuschlag = new System.Windows.Forms.TableLayoutPanel();
            checkBoxZuschlagskriterienValueTable = new System.Windows.Forms.CheckBox();
            checkBoxLangtextZuschlag = new System.Windows.Forms.CheckBox();
            groupBoxAuswertungZuschlag = new System.Windows.Forms.GroupBox();
            tableLayoutPanelZuschlagAuswertung = new System.Windows.Forms.TableLayoutPanel();
            comboBoxVariante = new global::AVALibrary.Selectors.ComboBoxVariante();
            groupBoxZuschlagOverviewHeader = new System.Windows.Forms.GroupBox();
            radioButtonZuschlagHeaderName = new System.Windows.Forms.RadioButton();
            radioButtonZuschlagHeaderNumber = new System.Windows.Forms.RadioButton();
            checkBoxZuschlagOverview = new System.Windows.Forms.CheckBox();
            checkBoxZuschlagDetail = new System.Windows.Forms.CheckBox();
            tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            checkBoxEignung = new System.Windows.Forms.CheckBox();
            printOptionDeckblatt = new global::AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDeckblatt();
            checkBoxZuschlag = new System.Windows.Forms.CheckBox();
            checkBoxSchlusstext = new System.Windows.Forms.CheckBox();
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelRightCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxHeaderFooter = new System.Windows.Forms.GroupBox();
            tableLayoutPanelHeaderFooter = new System.Windows.Forms.TableLayoutPanel();
            printOptionDate = new global::AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDate();
            groupBoxDocument = new System.Windows.Forms.GroupBox();
            groupBoxEignung.SuspendLayout();
            tableLayoutPanelEignung.SuspendLayout();
            groupBoxAuswertungEignung.SuspendLayout();
            tableLayoutPanelEignungAuswertung.SuspendLayout();
            groupBoxEignungOverviewHeader.SuspendLayout();
            groupBoxZuschlag.SuspendLayout();
            tableLayoutPanelZuschlag.SuspendLayout();
            groupBoxAuswertungZuschlag.SuspendLayout();
            tableLayoutPanelZuschlagAuswertung.SuspendLayout();
            groupBoxZuschlagOverviewHeader.SuspendLayout();
            tableLayoutPanelLeftCol.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelRightCol.SuspendLayout();
            groupBoxHeaderFooter.SuspendLayout();
            tableLayoutPanelHeaderFooter.SuspendLayout();
            groupBoxDocument.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxEignung
            // 
            groupBoxEignung.AutoSize = true;
            groupBoxEignung.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxEignung.Controls.Add(tableLayoutPanelEignung);
            groupBoxEignung.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxEignung.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBoxEignung.Location = new System.Drawing.Point(0, 146);
            groupBoxEignung.Margin = new System.Windows.Forms.Padding(0);
            groupBoxEignung.Name = "groupBoxEignung";
            groupBoxEignung.Padding = new System.Windows.Forms.Padding(0);
            groupBoxEignung.Size = new System.Drawing.Size(205, 346);
            groupBoxEignung.TabIndex = 17;
            groupBoxEignung.TabStop = false;
            groupBoxEignung.Text = "Eignungskriterien";
            // 
            // tableLayoutPanelEignung
            // 
            tableLayoutPanelEignung.AutoSize = true;
            tableLayoutPanelEignung.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelEignung.ColumnCount = 1;
            tableLayoutPanelEignung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelEignung.Controls.Add(groupBoxAuswertungEignung, 0, 2);
            tableLayoutPanelEignung.Controls.Add(checkBoxLangtextEignung, 0, 0);
            tableLayoutPanelEignung.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanelEignung.Location = new System.Drawing.Point(0, 13);
            tableLayoutPanelEignung.Name = "tableLayoutPanelEignung";
            tableLayoutPanelEignung.RowCount = 3;
            tableLayoutPanelEignung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelEignung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            tableLayoutPanelEignung.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelEignung.Size = new System.Drawing.Size(205, 333);
            tableLayoutPanelEignung.TabIndex = 11;
            // 
            // groupBoxAuswertungEignung
            // 
            groupBoxAuswertungEignung.AutoSize = true;
            groupBoxAuswertungEignung.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxAuswertungEignung.Controls.Add(tableLayoutPanelEignungAuswertung);
            groupBoxAuswertungEignung.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxAuswertungEignung.Location = new System.Drawing.Point(3, 34);
            groupBoxAuswertungEignung.Name = "groupBoxAuswertungEignung";
            groupBoxAuswertungEignung.Size = new System.Drawing.Size(199, 296);
            groupBoxAuswertungEignung.TabIndex = 29;
            groupBoxAuswertungEignung.TabStop = false;
            groupBoxAuswertungEignung.Text = "Auswertung";
            // 
            // tableLayoutPanelEignungAuswertung
            // 
            tableLayoutPanelEignungAuswertung.AutoSize = true;
            tableLayoutPanelEignungAuswertung.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelEignungAuswertung.ColumnCount = 1;
            tableLayoutPanelEignungAuswertung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelEignungAuswertung.Controls.Add(checkBoxOverviewEignungSum, 0, 2);
            tableLayoutPanelEignungAuswertung.Controls.Add(groupBoxEignungOverviewHeader, 0, 1);
            tableLayoutPanelEignungAuswertung.Controls.Add(checkBoxEignungOverview, 0, 0);
            tableLayoutPanelEignungAuswertung.Controls.Add(checkBoxEignungDetail, 0, 3);
            tableLayoutPanelEignungAuswertung.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanelEignungAuswertung.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanelEignungAuswertung.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelEignungAuswertung.Name = "tableLayoutPanelEignungAuswertung";
            tableLayoutPanelEignungAuswertung.RowCount = 4;
            tableLayoutPanelEignungAuswertung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelEignungAuswertung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            tableLayoutPanelEignungAuswertung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelEignungAuswertung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelEignungAuswertung.Size = new System.Drawing.Size(193, 277);
            tableLayoutPanelEignungAuswertung.TabIndex = 0;
            // 
            // checkBoxOverviewEignungSum
            // 
            checkBoxOverviewEignungSum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxOverviewEignungSum.AutoSize = true;
            checkBoxOverviewEignungSum.Location = new System.Drawing.Point(3, 71);
            checkBoxOverviewEignungSum.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxOverviewEignungSum.Name = "checkBoxOverviewEignungSum";
            checkBoxOverviewEignungSum.Size = new System.Drawing.Size(95, 17);
            checkBoxOverviewEignungSum.TabIndex = 28;
            checkBoxOverviewEignungSum.Text = "Ergebnisspalte";
            checkBoxOverviewEignungSum.UseVisualStyleBackColor = true;
            // 
            // groupBoxEignungOverviewHeader
            // 
            groupBoxEignungOverviewHeader.Controls.Add(radioButtonEignungHeaderName);
            groupBoxEignungOverviewHeader.Controls.Add(radioButtonEignungHeaderNumber);
            groupBoxEignungOverviewHeader.Location = new System.Drawing.Point(3, 26);
            groupBoxEignungOverviewHeader.Name = "groupBoxEignungOverviewHeader";
            groupBoxEignungOverviewHeader.Size = new System.Drawing.Size(181, 38);
            groupBoxEignungOverviewHeader.TabIndex = 2;
            groupBoxEignungOverviewHeader.TabStop = false;
            groupBoxEignungOverviewHeader.Text = "Spaltenüberschrift";
            // 
            // radioButtonEignungHeaderName
            // 
            radioButtonEignungHeaderName.AutoSize = true;
            radioButtonEignungHeaderName.Location = new System.Drawing.Point(90, 15);
            radioButtonEignungHeaderName.Name = "radioButtonEignungHeaderName";
            radioButtonEignungHeaderName.Size = new System.Drawing.Size(53, 17);
            radioButtonEignungHeaderName.TabIndex = 1;
            radioButtonEignungHeaderName.Text = "Name";
            radioButtonEignungHeaderName.UseVisualStyleBackColor = true;
            // 
            // radioButtonEignungHeaderNumber
            // 
            radioButtonEignungHeaderNumber.AutoSize = true;
            radioButtonEignungHeaderNumber.Checked = true;
            radioButtonEignungHeaderNumber.Location = new System.Drawing.Point(6, 15);
            radioButtonEignungHeaderNumber.Name = "radioButtonEignungHeaderNumber";
            radioButtonEignungHeaderNumber.Size = new System.Drawing.Size(64, 17);
            radioButtonEignungHeaderNumber.TabIndex = 0;
            radioButtonEignungHeaderNumber.TabStop = true;
            radioButtonEignungHeaderNumber.Text = "Nummer";
            radioButtonEignungHeaderNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxEignungOverview
            // 
            checkBoxEignungOverview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxEignungOverview.AutoSize = true;
            checkBoxEignungOverview.Checked = true;
            checkBoxEignungOverview.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxEignungOverview.Location = new System.Drawing.Point(3, 3);
            checkBoxEignungOverview.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxEignungOverview.Name = "checkBoxEignungOverview";
            checkBoxEignungOverview.Size = new System.Drawing.Size(107, 17);
            checkBoxEignungOverview.TabIndex = 26;
            checkBoxEignungOverview.Text = "Übersichtstabelle";
            checkBoxEignungOverview.UseVisualStyleBackColor = true;
            // 
            // checkBoxEignungDetail
            // 
            checkBoxEignungDetail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxEignungDetail.AutoSize = true;
            checkBoxEignungDetail.Location = new System.Drawing.Point(3, 94);
            checkBoxEignungDetail.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxEignungDetail.Name = "checkBoxEignungDetail";
            checkBoxEignungDetail.Size = new System.Drawing.Size(157, 17);
            checkBoxEignungDetail.TabIndex = 29;
            checkBoxEignungDetail.Text = "Einzelpunkte / Kommentare";
            checkBoxEignungDetail.UseVisualStyleBackColor = true;
            // 
            // checkBoxLangtextEignung
            // 
            checkBoxLangtextEignung.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxLangtextEignung.AutoSize = true;
            checkBoxLangtextEignung.Location = new System.Drawing.Point(3, 3);
            checkBoxLangtextEignung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxLangtextEignung.Name = "checkBoxLangtextEignung";
            checkBoxLangtextEignung.Size = new System.Drawing.Size(114, 17);
            checkBoxLangtextEignung.TabIndex = 25;
            checkBoxLangtextEignung.Text = "Kriterien - Langtext";
            checkBoxLangtextEignung.UseVisualStyleBackColor = true;
            // 
            // groupBoxZuschlag
            // 
            groupBoxZuschlag.AutoSize = true;
            groupBoxZuschlag.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxZuschlag.Controls.Add(tableLayoutPanelZuschlag);
            groupBoxZuschlag.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxZuschlag.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBoxZuschlag.Location = new System.Drawing.Point(205, 146);
            groupBoxZuschlag.Margin = new System.Windows.Forms.Padding(0);
            groupBoxZuschlag.Name = "groupBoxZuschlag";
            groupBoxZuschlag.Padding = new System.Windows.Forms.Padding(0);
            groupBoxZuschlag.Size = new System.Drawing.Size(205, 346);
            groupBoxZuschlag.TabIndex = 16;
            groupBoxZuschlag.TabStop = false;
            groupBoxZuschlag.Text = "Zuschlagskriterien";
            // 
            // tableLayoutPanelZuschlag
            // 
            tableLayoutPanelZuschlag.AutoSize = true;
            tableLayoutPanelZuschlag.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelZuschlag.ColumnCount = 1;
            tableLayoutPanelZuschlag.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelZuschlag.Controls.Add(checkBoxZuschlagskriterienValueTable, 0, 1);
            tableLayoutPanelZuschlag.Controls.Add(checkBoxLangtextZuschlag, 0, 0);
            tableLayoutPanelZuschlag.Controls.Add(groupBoxAuswertungZuschlag, 0, 3);
            tableLayoutPanelZuschlag.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanelZuschlag.Location = new System.Drawing.Point(0, 13);
            tableLayoutPanelZuschlag.Name = "tableLayoutPanelZuschlag";
            tableLayoutPanelZuschlag.RowCount = 4;
            tableLayoutPanelZuschlag.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelZuschlag.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelZuschlag.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            tableLayoutPanelZuschlag.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelZuschlag.Size = new System.Drawing.Size(205, 333);
            tableLayoutPanelZuschlag.TabIndex = 11;
            // 
            // checkBoxZuschlagskriterienValueTable
            // 
            checkBoxZuschlagskriterienValueTable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxZuschlagskriterienValueTable.AutoSize = true;
            checkBoxZuschlagskriterienValueTable.Location = new System.Drawing.Point(3, 26);
            checkBoxZuschlagskriterienValueTable.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxZuschlagskriterienValueTable.Name = "checkBoxZuschlagskriterienValueTable";
            checkBoxZuschlagskriterienValueTable.Size = new System.Drawing.Size(97, 17);
            checkBoxZuschlagskriterienValueTable.TabIndex = 25;
            checkBoxZuschlagskriterienValueTable.Text = "Punktetabellen";
            checkBoxZuschlagskriterienValueTable.UseVisualStyleBackColor = true;
            // 
            // checkBoxLangtextZuschlag
            // 
            checkBoxLangtextZuschlag.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxLangtextZuschlag.AutoSize = true;
            checkBoxLangtextZuschlag.Location = new System.Drawing.Point(3, 3);
            checkBoxLangtextZuschlag.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxLangtextZuschlag.Name = "checkBoxLangtextZuschlag";
            checkBoxLangtextZuschlag.Size = new System.Drawing.Size(114, 17);
            checkBoxLangtextZuschlag.TabIndex = 25;
            checkBoxLangtextZuschlag.Text = "Kriterien - Langtext";
            checkBoxLangtextZuschlag.UseVisualStyleBackColor = true;
            // 
            // groupBoxAuswertungZuschlag
            // 
            groupBoxAuswertungZuschlag.AutoSize = true;
            groupBoxAuswertungZuschlag.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxAuswertungZuschlag.Controls.Add(tableLayoutPanelZuschlagAuswertung);
            groupBoxAuswertungZuschlag.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxAuswertungZuschlag.Location = new System.Drawing.Point(3, 57);
            groupBoxAuswertungZuschlag.Name = "groupBoxAuswertungZuschlag";
            groupBoxAuswertungZuschlag.Size = new System.Drawing.Size(199, 273);
            groupBoxAuswertungZuschlag.TabIndex = 28;
            groupBoxAuswertungZuschlag.TabStop = false;
            groupBoxAuswertungZuschlag.Text = "Auswertung";
            // 
            // tableLayoutPanelZuschlagAuswertung
            // 
            tableLayoutPanelZuschlagAuswertung.AutoSize = true;
            tableLayoutPanelZuschlagAuswertung.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelZuschlagAuswertung.ColumnCount = 1;
            tableLayoutPanelZuschlagAuswertung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelZuschlagAuswertung.Controls.Add(comboBoxVariante, 0, 0);
            tableLayoutPanelZuschlagAuswertung.Controls.Add(groupBoxZuschlagOverviewHeader, 0, 2);
            tableLayoutPanelZuschlagAuswertung.Controls.Add(checkBoxZuschlagOverview, 0, 1);
            tableLayoutPanelZuschlagAuswertung.Controls.Add(checkBoxZuschlagDetail, 0, 3);
            tableLayoutPanelZuschlagAuswertung.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanelZuschlagAuswertung.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanelZuschlagAuswertung.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelZuschlagAuswertung.Name = "tableLayoutPanelZuschlagAuswertung";
            tableLayoutPanelZuschlagAuswertung.RowCount = 4;
            tableLayoutPanelZuschlagAuswertung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelZuschlagAuswertung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelZuschlagAuswertung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            tableLayoutPanelZuschlagAuswertung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelZuschlagAuswertung.Size = new System.Drawing.Size(193, 254);
            tableLayoutPanelZuschlagAuswertung.TabIndex = 0;
            // 
            // comboBoxVariante
            // 
            comboBoxVariante.Location = new System.Drawing.Point(3, 3);
            comboBoxVariante.MaximumSize = new System.Drawing.Size(200, 21);
            comboBoxVariante.MinimumSize = new System.Drawing.Size(0, 21);
            comboBoxVariante.Name = "comboBoxVariante";
            comboBoxVariante.Size = new System.Drawing.Size(181, 21);
            comboBoxVariante.TabIndex = 0;
            comboBoxVariante.Value = null;
            // 
            // groupBoxZuschlagOverviewHeader
            // 
            groupBoxZuschlagOverviewHeader.Controls.Add(radioButtonZuschlagHeaderName);
            groupBoxZuschlagOverviewHeader.Controls.Add(radioButtonZuschlagHeaderNumber);
            groupBoxZuschlagOverviewHeader.Location = new System.Drawing.Point(3, 51);
            groupBoxZuschlagOverviewHeader.Name = "groupBoxZuschlagOverviewHeader";
            groupBoxZuschlagOverviewHeader.Size = new System.Drawing.Size(181, 38);
            groupBoxZuschlagOverviewHeader.TabIndex = 0;
            groupBoxZuschlagOverviewHeader.TabStop = false;
            groupBoxZuschlagOverviewHeader.Text = "Spaltenüberschrift";
            // 
            // radioButtonZuschlagHeaderName
            // 
            radioButtonZuschlagHeaderName.AutoSize = true;
            radioButtonZuschlagHeaderName.Location = new System.Drawing.Point(90, 15);
            radioButtonZuschlagHeaderName.Name = "radioButtonZuschlagHeaderName";
            radioButtonZuschlagHeaderName.Size = new System.Drawing.Size(53, 17);
            radioButtonZuschlagHeaderName.TabIndex = 1;
            radioButtonZuschlagHeaderName.Text = "Name";
            radioButtonZuschlagHeaderName.UseVisualStyleBackColor = true;
            // 
            // radioButtonZuschlagHeaderNumber
            // 
            radioButtonZuschlagHeaderNumber.AutoSize = true;
            radioButtonZuschlagHeaderNumber.Checked = true;
            radioButtonZuschlagHeaderNumber.Location = new System.Drawing.Point(6, 15);
            radioButtonZuschlagHeaderNumber.Name = "radioButtonZuschlagHeaderNumber";
            radioButtonZuschlagHeaderNumber.Size = new System.Drawing.Size(64, 17);
            radioButtonZuschlagHeaderNumber.TabIndex = 0;
            radioButtonZuschlagHeaderNumber.TabStop = true;
            radioButtonZuschlagHeaderNumber.Text = "Nummer";
            radioButtonZuschlagHeaderNumber.UseVisualStyleBackColor = true;
            // 
            // checkBoxZuschlagOverview
            // 
            checkBoxZuschlagOverview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxZuschlagOverview.AutoSize = true;
            checkBoxZuschlagOverview.Checked = true;
            checkBoxZuschlagOverview.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxZuschlagOverview.Location = new System.Drawing.Point(3, 30);
            checkBoxZuschlagOverview.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxZuschlagOverview.Name = "checkBoxZuschlagOverview";
            checkBoxZuschlagOverview.Size = new System.Drawing.Size(107, 15);
            checkBoxZuschlagOverview.TabIndex = 27;
            checkBoxZuschlagOverview.Text = "Übersichtstabelle";
            checkBoxZuschlagOverview.UseVisualStyleBackColor = true;
            // 
            // checkBoxZuschlagDetail
            // 
            checkBoxZuschlagDetail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxZuschlagDetail.AutoSize = true;
            checkBoxZuschlagDetail.Location = new System.Drawing.Point(3, 96);
            checkBoxZuschlagDetail.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxZuschlagDetail.Name = "checkBoxZuschlagDetail";
            checkBoxZuschlagDetail.Size = new System.Drawing.Size(157, 17);
            checkBoxZuschlagDetail.TabIndex = 29;
            checkBoxZuschlagDetail.Text = "Einzelpunkte / Kommentare";
            checkBoxZuschlagDetail.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelLeftCol
            // 
            tableLayoutPanelLeftCol.AutoSize = true;
            tableLayoutPanelLeftCol.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelLeftCol.ColumnCount = 1;
            tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Controls.Add(checkBoxEignung, 0, 1);
            tableLayoutPanelLeftCol.Controls.Add(printOptionDeckblatt, 0, 0);
            tableLayoutPanelLeftCol.Controls.Add(checkBoxZuschlag, 0, 2);
            tableLayoutPanelLeftCol.Controls.Add(checkBoxSchlusstext, 0, 3);
            tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanelLeftCol.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            tableLayoutPanelLeftCol.RowCount = 4;
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelLeftCol.Size = new System.Drawing.Size(398, 121);
            tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // checkBoxEignung
            // 
            checkBoxEignung.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxEignung.AutoSize = true;
            checkBoxEignung.Checked = true;
            checkBoxEignung.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxEignung.Location = new System.Drawing.Point(3, 56);
            checkBoxEignung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxEignung.Name = "checkBoxEignung";
            checkBoxEignung.Size = new System.Drawing.Size(149, 17);
            checkBoxEignung.TabIndex = 21;
            checkBoxEignung.Text = "Eignungskriterien drucken";
            checkBoxEignung.UseVisualStyleBackColor = true;
            checkBoxEignung.CheckedChanged += checkBoxEignung_CheckedChanged;
            // 
            // printOptionDeckblatt
            // 
            printOptionDeckblatt.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionDeckblatt.Location = new System.Drawing.Point(3, 3);
            printOptionDeckblatt.Name = "printOptionDeckblatt";
            printOptionDeckblatt.Size = new System.Drawing.Size(392, 48);
            printOptionDeckblatt.TabIndex = 24;
            // 
            // checkBoxZuschlag
            // 
            checkBoxZuschlag.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxZuschlag.AutoSize = true;
            checkBoxZuschlag.Checked = true;
            checkBoxZuschlag.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxZuschlag.Location = new System.Drawing.Point(3, 77);
            checkBoxZuschlag.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxZuschlag.Name = "checkBoxZuschlag";
            checkBoxZuschlag.Size = new System.Drawing.Size(154, 17);
            checkBoxZuschlag.TabIndex = 21;
            checkBoxZuschlag.Text = "Zuschlagskriterien drucken";
            checkBoxZuschlag.UseVisualStyleBackColor = true;
            checkBoxZuschlag.CheckedChanged += checkBoxZuschlag_CheckedChanged;
            // 
            // checkBoxSchlusstext
            // 
            checkBoxSchlusstext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxSchlusstext.AutoSize = true;
            checkBoxSchlusstext.Location = new System.Drawing.Point(3, 99);
            checkBoxSchlusstext.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxSchlusstext.Name = "checkBoxSchlusstext";
            checkBoxSchlusstext.Size = new System.Drawing.Size(80, 15);
            checkBoxSchlusstext.TabIndex = 23;
            checkBoxSchlusstext.Text = "Schlusstext";
            checkBoxSchlusstext.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 205F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 205F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 216F));
            tableLayoutPanelMain.Controls.Add(groupBoxEignung, 0, 1);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
            tableLayoutPanelMain.Controls.Add(groupBoxZuschlag, 1, 1);
            tableLayoutPanelMain.Controls.Add(groupBoxDocument, 0, 0);
            tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 3;
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new System.Drawing.Size(621, 492);
            tableLayoutPanelMain.TabIndex = 1;
            // 
            // tableLayoutPanelRightCol
            // 
            tableLayoutPanelRightCol.ColumnCount = 1;
            tableLayoutPanelRightCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Controls.Add(groupBoxHeaderFooter, 0, 0);
            tableLayoutPanelRightCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelRightCol.Location = new System.Drawing.Point(413, 3);
            tableLayoutPanelRightCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            tableLayoutPanelRightCol.RowCount = 2;
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelRightCol.Size = new System.Drawing.Size(210, 140);
            tableLayoutPanelRightCol.TabIndex = 1;
            // 
            // groupBoxHeaderFooter
            // 
            groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
            groupBoxHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxHeaderFooter.Location = new System.Drawing.Point(0, 0);
            groupBoxHeaderFooter.Margin = new System.Windows.Forms.Padding(0);
            groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
            groupBoxHeaderFooter.Padding = new System.Windows.Forms.Padding(0);
            groupBoxHeaderFooter.Size = new System.Drawing.Size(210, 108);
            groupBoxHeaderFooter.TabIndex = 22;
            groupBoxHeaderFooter.TabStop = false;
            groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
            // 
            // tableLayoutPanelHeaderFooter
            // 
            tableLayoutPanelHeaderFooter.ColumnCount = 1;
            tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate, 0, 0);
            tableLayoutPanelHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelHeaderFooter.Location = new System.Drawing.Point(0, 13);
            tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
            tableLayoutPanelHeaderFooter.RowCount = 1;
            tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelHeaderFooter.Size = new System.Drawing.Size(210, 95);
            tableLayoutPanelHeaderFooter.TabIndex = 5;
            // 
            // printOptionDate
            // 
            printOptionDate.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionDate.Location = new System.Drawing.Point(0, 0);
            printOptionDate.Margin = new System.Windows.Forms.Padding(0);
            printOptionDate.Name = "printOptionDate";
            printOptionDate.Size = new System.Drawing.Size(210, 95);
            printOptionDate.TabIndex = 1;
            // 
            // groupBoxDocument
            // 
            tableLayoutPanelMain.SetColumnSpan(groupBoxDocument, 2);
            groupBoxDocument.AutoSize = true;
            groupBoxDocument.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxDocument.Controls.Add(tableLayoutPanelLeftCol);
            groupBoxDocument.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxDocument.Location = new System.Drawing.Point(3, 3);
            groupBoxDocument.Name = "groupBoxDocument";
            groupBoxDocument.Size = new System.Drawing.Size(404, 140);
            groupBoxDocument.TabIndex = 18;
            groupBoxDocument.TabStop = false;
            groupBoxDocument.Text = "Dokument";
            // 
            // TabPrintPunktebewertung
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Name = "TabPrintPunktebewertung";
            Size = new System.Drawing.Size(621, 492);
            groupBoxEignung.ResumeLayout(false);
            tableLayoutPanelEignung.ResumeLayout(false);
            tableLayoutPanelEignung.PerformLayout();
            groupBoxAuswertungEignung.ResumeLayout(false);
            tableLayoutPanelEignungAuswertung.ResumeLayout(false);
            tableLayoutPanelEignungAuswertung.PerformLayout();
            groupBoxEignungOverviewHeader.ResumeLayout(false);
            groupBoxEignungOverviewHeader.PerformLayout();
            groupBoxZuschlag.ResumeLayout(false);
            tableLayoutPanelZuschlag.ResumeLayout(false);
            tableLayoutPanelZuschlag.PerformLayout();
            groupBoxAuswertungZuschlag.ResumeLayout(false);
            tableLayoutPanelZuschlagAuswertung.ResumeLayout(false);
            tableLayoutPanelZuschlagAuswertung.PerformLayout();
            groupBoxZuschlagOverviewHeader.ResumeLayout(false);
            groupBoxZuschlagOverviewHeader.PerformLayout();
            tableLayoutPanelLeftCol.ResumeLayout(false);
            tableLayoutPanelLeftCol.PerformLayout();
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelRightCol.ResumeLayout(false);
            groupBoxHeaderFooter.ResumeLayout(false);
            tableLayoutPanelHeaderFooter.ResumeLayout(false);
            groupBoxDocument.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
