namespace AVALibrary.PrintUi.TabPrint
{
    partial class TabPrintSpiegel
    {


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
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


        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxPositionsdaten = new System.Windows.Forms.GroupBox();
            tableLayoutPanelPositionData = new System.Windows.Forms.TableLayoutPanel();
            radioButtonPaRel = new System.Windows.Forms.RadioButton();
            checkBoxDeviationPercentual = new System.Windows.Forms.CheckBox();
            checkBoxDeviationAbsolut = new System.Windows.Forms.CheckBox();
            labelPercentualPriceBezug = new System.Windows.Forms.Label();
            checkBoxValuePercentual = new System.Windows.Forms.CheckBox();
            checkBoxValueGraphical = new System.Windows.Forms.CheckBox();
            checkBoxValueAbsolut = new System.Windows.Forms.CheckBox();
            checkBoxEinheitspreis = new System.Windows.Forms.CheckBox();
            checkBoxPreisanteile = new System.Windows.Forms.CheckBox();
            checkBoxAvgMinMax = new System.Windows.Forms.CheckBox();
            checkBoxMengeEinheit = new System.Windows.Forms.CheckBox();
            printOptionOgNumber = new TabPrintComponents.PrintOptionOgNumber();
            printOptionHgNumber = new TabPrintComponents.PrintOptionHgNumber();
            labelDeviationBezug = new System.Windows.Forms.Label();
            radioButtonPaAbs = new System.Windows.Forms.RadioButton();
            checkBoxPositionen = new System.Windows.Forms.CheckBox();
            checkBoxHeadline = new System.Windows.Forms.CheckBox();
            labelAbw = new System.Windows.Forms.Label();
            comboBoxPercentReferenceValue = new AVALibrary.Selectors.ComboBoxPercentReference();
            comboBoxPercentReferenceDeviation = new AVALibrary.Selectors.ComboBoxPercentReference();
            printOptionOgZusammengefasst = new TabPrintComponents.PrintOptionOgZusammengefasst();
            tableLayoutPanelMiddleCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxContent = new System.Windows.Forms.GroupBox();
            tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            groupSelector = new Selectors.GroupSelector();
            checkBoxEinschraenken = new System.Windows.Forms.CheckBox();
            checkBoxWesentlichePositionen = new System.Windows.Forms.CheckBox();
            checkBoxNotUsedPositions = new System.Windows.Forms.CheckBox();
            comboBoxVariante = new AVALibrary.Selectors.ComboBoxVariante();
            _zusammenstellungControl = new TabPrintComponents.ZusammenstellungControl();
            checkBoxTheoreticalMinPreis = new System.Windows.Forms.CheckBox();
            checkBoxCalcDiscountsInPosition = new System.Windows.Forms.CheckBox();
            tableLayoutPanelRightCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxHeaderFooter = new System.Windows.Forms.GroupBox();
            tableLayoutPanelHeaderFooter = new System.Windows.Forms.TableLayoutPanel();
            checkBoxSpaltenueberschrift = new System.Windows.Forms.CheckBox();
            checkBoxPreisbasis = new System.Windows.Forms.CheckBox();
            printOptionDate1 = new TabPrintComponents.PrintOptionDate();
            groupBoxNummering = new System.Windows.Forms.GroupBox();
            tableLayoutPanelNumbering = new System.Windows.Forms.TableLayoutPanel();
            radioButtonPosNummer = new System.Windows.Forms.RadioButton();
            radioButtonPosnummerUndFortlaufendeNummer = new System.Windows.Forms.RadioButton();
            radioButtonFortlaufendeNummer = new System.Windows.Forms.RadioButton();
            groupBoxZusaetze = new System.Windows.Forms.GroupBox();
            tableLayoutPanelZusaetze = new System.Windows.Forms.TableLayoutPanel();
            buttonOptionsSummenblatt = new LanbeVio.UiControls.AvaButton();
            checkBoxSummenblatt = new System.Windows.Forms.CheckBox();
            tableLayoutPanelTableOfContent = new System.Windows.Forms.TableLayoutPanel();
            radioButtonTableOfContentsEnd = new System.Windows.Forms.RadioButton();
            radioButtonTableOfContentsStart = new System.Windows.Forms.RadioButton();
            checkBoxTableOfContentsUlg = new System.Windows.Forms.CheckBox();
            checkBoxTableOfContents = new System.Windows.Forms.CheckBox();
            printOptionDocs = new TabPrintComponents.PrintOptionDocs();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelLeftCol.SuspendLayout();
            groupBoxPositionsdaten.SuspendLayout();
            tableLayoutPanelPositionData.SuspendLayout();
            tableLayoutPanelMiddleCol.SuspendLayout();
            groupBoxContent.SuspendLayout();
            tableLayoutPanelContent.SuspendLayout();
            tableLayoutPanelRightCol.SuspendLayout();
            groupBoxHeaderFooter.SuspendLayout();
            tableLayoutPanelHeaderFooter.SuspendLayout();
            groupBoxNummering.SuspendLayout();
            tableLayoutPanelNumbering.SuspendLayout();
            groupBoxZusaetze.SuspendLayout();
            tableLayoutPanelZusaetze.SuspendLayout();
            tableLayoutPanelTableOfContent.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 246F));
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
            tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 1;
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelMain.Size = new System.Drawing.Size(724, 673);
            tableLayoutPanelMain.TabIndex = 0;
            // 
            // tableLayoutPanelLeftCol
            // 
            tableLayoutPanelLeftCol.ColumnCount = 1;
            tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Controls.Add(groupBoxPositionsdaten, 0, 0);
            tableLayoutPanelLeftCol.Controls.Add(printOptionOgZusammengefasst, 0, 1);
            tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelLeftCol.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            tableLayoutPanelLeftCol.RowCount = 4;
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 471F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelLeftCol.Size = new System.Drawing.Size(233, 667);
            tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // groupBoxPositionsdaten
            // 
            groupBoxPositionsdaten.Controls.Add(tableLayoutPanelPositionData);
            groupBoxPositionsdaten.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBoxPositionsdaten.Location = new System.Drawing.Point(0, 0);
            groupBoxPositionsdaten.Margin = new System.Windows.Forms.Padding(0);
            groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
            groupBoxPositionsdaten.Padding = new System.Windows.Forms.Padding(0);
            groupBoxPositionsdaten.Size = new System.Drawing.Size(232, 511);
            groupBoxPositionsdaten.TabIndex = 16;
            groupBoxPositionsdaten.TabStop = false;
            groupBoxPositionsdaten.Text = "Positionsdaten";
            // 
            // tableLayoutPanelPositionData
            // 
            tableLayoutPanelPositionData.ColumnCount = 2;
            tableLayoutPanelPositionData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelPositionData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelPositionData.Controls.Add(radioButtonPaRel, 1, 6);
            tableLayoutPanelPositionData.Controls.Add(checkBoxDeviationPercentual, 1, 12);
            tableLayoutPanelPositionData.Controls.Add(checkBoxDeviationAbsolut, 1, 11);
            tableLayoutPanelPositionData.Controls.Add(labelPercentualPriceBezug, 0, 10);
            tableLayoutPanelPositionData.Controls.Add(checkBoxValuePercentual, 1, 9);
            tableLayoutPanelPositionData.Controls.Add(checkBoxValueGraphical, 1, 8);
            tableLayoutPanelPositionData.Controls.Add(checkBoxValueAbsolut, 0, 8);
            tableLayoutPanelPositionData.Controls.Add(checkBoxEinheitspreis, 0, 7);
            tableLayoutPanelPositionData.Controls.Add(checkBoxPreisanteile, 0, 5);
            tableLayoutPanelPositionData.Controls.Add(checkBoxAvgMinMax, 0, 4);
            tableLayoutPanelPositionData.Controls.Add(checkBoxMengeEinheit, 0, 3);
            tableLayoutPanelPositionData.Controls.Add(printOptionOgNumber, 0, 1);
            tableLayoutPanelPositionData.Controls.Add(printOptionHgNumber, 0, 0);
            tableLayoutPanelPositionData.Controls.Add(labelDeviationBezug, 0, 13);
            tableLayoutPanelPositionData.Controls.Add(radioButtonPaAbs, 1, 5);
            tableLayoutPanelPositionData.Controls.Add(checkBoxPositionen, 0, 2);
            tableLayoutPanelPositionData.Controls.Add(checkBoxHeadline, 1, 2);
            tableLayoutPanelPositionData.Controls.Add(labelAbw, 0, 11);
            tableLayoutPanelPositionData.Controls.Add(comboBoxPercentReferenceValue, 1, 10);
            tableLayoutPanelPositionData.Controls.Add(comboBoxPercentReferenceDeviation, 1, 13);
            tableLayoutPanelPositionData.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelPositionData.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelPositionData.Name = "tableLayoutPanelPositionData";
            tableLayoutPanelPositionData.RowCount = 16;
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelPositionData.Size = new System.Drawing.Size(232, 495);
            tableLayoutPanelPositionData.TabIndex = 11;
            // 
            // radioButtonPaRel
            // 
            radioButtonPaRel.AutoSize = true;
            radioButtonPaRel.Enabled = false;
            radioButtonPaRel.Location = new System.Drawing.Point(119, 182);
            radioButtonPaRel.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            radioButtonPaRel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            radioButtonPaRel.Name = "radioButtonPaRel";
            radioButtonPaRel.Size = new System.Drawing.Size(84, 19);
            radioButtonPaRel.TabIndex = 3;
            radioButtonPaRel.Text = "Prozentuell";
            radioButtonPaRel.UseVisualStyleBackColor = true;
            // 
            // checkBoxDeviationPercentual
            // 
            checkBoxDeviationPercentual.AutoSize = true;
            checkBoxDeviationPercentual.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxDeviationPercentual.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            checkBoxDeviationPercentual.Location = new System.Drawing.Point(119, 325);
            checkBoxDeviationPercentual.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxDeviationPercentual.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxDeviationPercentual.Name = "checkBoxDeviationPercentual";
            checkBoxDeviationPercentual.Size = new System.Drawing.Size(85, 19);
            checkBoxDeviationPercentual.TabIndex = 45;
            checkBoxDeviationPercentual.Text = "Prozentuell";
            checkBoxDeviationPercentual.UseVisualStyleBackColor = true;
            // 
            // checkBoxDeviationAbsolut
            // 
            checkBoxDeviationAbsolut.AutoSize = true;
            checkBoxDeviationAbsolut.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxDeviationAbsolut.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            checkBoxDeviationAbsolut.Location = new System.Drawing.Point(119, 302);
            checkBoxDeviationAbsolut.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            checkBoxDeviationAbsolut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            checkBoxDeviationAbsolut.Name = "checkBoxDeviationAbsolut";
            checkBoxDeviationAbsolut.Size = new System.Drawing.Size(67, 19);
            checkBoxDeviationAbsolut.TabIndex = 47;
            checkBoxDeviationAbsolut.Text = "Absolut";
            checkBoxDeviationAbsolut.UseVisualStyleBackColor = true;
            // 
            // labelPercentualPriceBezug
            // 
            labelPercentualPriceBezug.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            labelPercentualPriceBezug.AutoSize = true;
            labelPercentualPriceBezug.Location = new System.Drawing.Point(72, 274);
            labelPercentualPriceBezug.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            labelPercentualPriceBezug.Name = "labelPercentualPriceBezug";
            labelPercentualPriceBezug.Size = new System.Drawing.Size(42, 15);
            labelPercentualPriceBezug.TabIndex = 41;
            labelPercentualPriceBezug.Text = "Bezug:";
            // 
            // checkBoxValuePercentual
            // 
            checkBoxValuePercentual.AutoSize = true;
            checkBoxValuePercentual.Location = new System.Drawing.Point(119, 251);
            checkBoxValuePercentual.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxValuePercentual.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxValuePercentual.Name = "checkBoxValuePercentual";
            checkBoxValuePercentual.Size = new System.Drawing.Size(85, 19);
            checkBoxValuePercentual.TabIndex = 18;
            checkBoxValuePercentual.Text = "Prozentuell";
            checkBoxValuePercentual.UseVisualStyleBackColor = true;
            // 
            // checkBoxValueGraphical
            // 
            checkBoxValueGraphical.AutoSize = true;
            checkBoxValueGraphical.Location = new System.Drawing.Point(119, 228);
            checkBoxValueGraphical.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxValueGraphical.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxValueGraphical.Name = "checkBoxValueGraphical";
            checkBoxValueGraphical.Size = new System.Drawing.Size(79, 19);
            checkBoxValueGraphical.TabIndex = 17;
            checkBoxValueGraphical.Text = "Graphisch";
            checkBoxValueGraphical.UseVisualStyleBackColor = true;
            // 
            // checkBoxValueAbsolut
            // 
            checkBoxValueAbsolut.AutoSize = true;
            checkBoxValueAbsolut.Checked = true;
            checkBoxValueAbsolut.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxValueAbsolut.Location = new System.Drawing.Point(3, 228);
            checkBoxValueAbsolut.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxValueAbsolut.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxValueAbsolut.Name = "checkBoxValueAbsolut";
            checkBoxValueAbsolut.Size = new System.Drawing.Size(99, 19);
            checkBoxValueAbsolut.TabIndex = 16;
            checkBoxValueAbsolut.Text = "Positionspreis";
            checkBoxValueAbsolut.UseVisualStyleBackColor = true;
            checkBoxValueAbsolut.CheckedChanged += checkBoxValueAbsolut_CheckedChanged;
            // 
            // checkBoxEinheitspreis
            // 
            checkBoxEinheitspreis.AutoSize = true;
            checkBoxEinheitspreis.Location = new System.Drawing.Point(3, 205);
            checkBoxEinheitspreis.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxEinheitspreis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxEinheitspreis.Name = "checkBoxEinheitspreis";
            checkBoxEinheitspreis.Size = new System.Drawing.Size(92, 19);
            checkBoxEinheitspreis.TabIndex = 15;
            checkBoxEinheitspreis.Text = "Einheitspreis";
            checkBoxEinheitspreis.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisanteile
            // 
            checkBoxPreisanteile.AutoSize = true;
            checkBoxPreisanteile.Location = new System.Drawing.Point(3, 159);
            checkBoxPreisanteile.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxPreisanteile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxPreisanteile.Name = "checkBoxPreisanteile";
            checkBoxPreisanteile.Size = new System.Drawing.Size(86, 19);
            checkBoxPreisanteile.TabIndex = 14;
            checkBoxPreisanteile.Text = "Preisanteile";
            checkBoxPreisanteile.UseVisualStyleBackColor = true;
            checkBoxPreisanteile.CheckedChanged += checkBoxPreisanteile_CheckedChanged;
            // 
            // checkBoxAvgMinMax
            // 
            checkBoxAvgMinMax.AutoSize = true;
            tableLayoutPanelPositionData.SetColumnSpan(checkBoxAvgMinMax, 2);
            checkBoxAvgMinMax.Location = new System.Drawing.Point(3, 136);
            checkBoxAvgMinMax.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxAvgMinMax.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxAvgMinMax.Name = "checkBoxAvgMinMax";
            checkBoxAvgMinMax.Size = new System.Drawing.Size(137, 19);
            checkBoxAvgMinMax.TabIndex = 13;
            checkBoxAvgMinMax.Text = "Mittelpreis, Min, Max";
            checkBoxAvgMinMax.UseVisualStyleBackColor = true;
            checkBoxAvgMinMax.CheckedChanged += checkBoxAvgMinMax_CheckedChanged;
            // 
            // checkBoxMengeEinheit
            // 
            checkBoxMengeEinheit.AutoSize = true;
            checkBoxMengeEinheit.Checked = true;
            checkBoxMengeEinheit.CheckState = System.Windows.Forms.CheckState.Checked;
            tableLayoutPanelPositionData.SetColumnSpan(checkBoxMengeEinheit, 2);
            checkBoxMengeEinheit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxMengeEinheit.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxMengeEinheit.Location = new System.Drawing.Point(3, 113);
            checkBoxMengeEinheit.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxMengeEinheit.Name = "checkBoxMengeEinheit";
            checkBoxMengeEinheit.Size = new System.Drawing.Size(227, 19);
            checkBoxMengeEinheit.TabIndex = 4;
            checkBoxMengeEinheit.Text = "Menge, Einheit";
            checkBoxMengeEinheit.UseVisualStyleBackColor = true;
            // 
            // printOptionOgNumber
            // 
            tableLayoutPanelPositionData.SetColumnSpan(printOptionOgNumber, 2);
            printOptionOgNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionOgNumber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            printOptionOgNumber.Location = new System.Drawing.Point(0, 44);
            printOptionOgNumber.Margin = new System.Windows.Forms.Padding(0);
            printOptionOgNumber.Name = "printOptionOgNumber";
            printOptionOgNumber.Size = new System.Drawing.Size(232, 44);
            printOptionOgNumber.TabIndex = 10;
            // 
            // printOptionHgNumber
            // 
            tableLayoutPanelPositionData.SetColumnSpan(printOptionHgNumber, 2);
            printOptionHgNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionHgNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
            printOptionHgNumber.Location = new System.Drawing.Point(0, 0);
            printOptionHgNumber.Margin = new System.Windows.Forms.Padding(0);
            printOptionHgNumber.Name = "printOptionHgNumber";
            printOptionHgNumber.Size = new System.Drawing.Size(232, 44);
            printOptionHgNumber.TabIndex = 9;
            // 
            // labelDeviationBezug
            // 
            labelDeviationBezug.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            labelDeviationBezug.AutoSize = true;
            labelDeviationBezug.Location = new System.Drawing.Point(69, 348);
            labelDeviationBezug.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            labelDeviationBezug.Name = "labelDeviationBezug";
            labelDeviationBezug.Size = new System.Drawing.Size(45, 15);
            labelDeviationBezug.TabIndex = 48;
            labelDeviationBezug.Text = "Bezug :";
            // 
            // radioButtonPaAbs
            // 
            radioButtonPaAbs.AutoSize = true;
            radioButtonPaAbs.Checked = true;
            radioButtonPaAbs.Enabled = false;
            radioButtonPaAbs.Location = new System.Drawing.Point(119, 159);
            radioButtonPaAbs.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            radioButtonPaAbs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            radioButtonPaAbs.Name = "radioButtonPaAbs";
            radioButtonPaAbs.Size = new System.Drawing.Size(66, 19);
            radioButtonPaAbs.TabIndex = 4;
            radioButtonPaAbs.TabStop = true;
            radioButtonPaAbs.Text = "Absolut";
            radioButtonPaAbs.UseVisualStyleBackColor = true;
            // 
            // checkBoxPositionen
            // 
            checkBoxPositionen.AutoSize = true;
            checkBoxPositionen.Checked = true;
            checkBoxPositionen.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPositionen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxPositionen.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxPositionen.Location = new System.Drawing.Point(3, 90);
            checkBoxPositionen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxPositionen.Name = "checkBoxPositionen";
            checkBoxPositionen.Size = new System.Drawing.Size(111, 19);
            checkBoxPositionen.TabIndex = 43;
            checkBoxPositionen.Text = "Positionen";
            checkBoxPositionen.UseVisualStyleBackColor = true;
            // 
            // checkBoxHeadline
            // 
            checkBoxHeadline.AutoSize = true;
            checkBoxHeadline.Checked = true;
            checkBoxHeadline.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxHeadline.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxHeadline.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxHeadline.Location = new System.Drawing.Point(119, 90);
            checkBoxHeadline.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxHeadline.Name = "checkBoxHeadline";
            checkBoxHeadline.Size = new System.Drawing.Size(111, 19);
            checkBoxHeadline.TabIndex = 49;
            checkBoxHeadline.Text = "Überschriften";
            checkBoxHeadline.UseVisualStyleBackColor = true;
            checkBoxHeadline.CheckedChanged += checkBoxHeadline_CheckedChanged;
            checkBoxHeadline.EnabledChanged += this.checkBoxHeadline_CheckedChanged;
            // 
            // labelAbw
            // 
            labelAbw.AutoSize = true;
            labelAbw.Dock = System.Windows.Forms.DockStyle.Fill;
            labelAbw.Location = new System.Drawing.Point(3, 300);
            labelAbw.Margin = new System.Windows.Forms.Padding(3, 0, 2, 2);
            labelAbw.Name = "labelAbw";
            labelAbw.Size = new System.Drawing.Size(111, 21);
            labelAbw.TabIndex = 50;
            labelAbw.Text = "Abweichung";
            labelAbw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxPercentReferenceValue
            // 
            comboBoxPercentReferenceValue.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBoxPercentReferenceValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxPercentReferenceValue.FormattingEnabled = true;
            comboBoxPercentReferenceValue.Location = new System.Drawing.Point(119, 274);
            comboBoxPercentReferenceValue.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            comboBoxPercentReferenceValue.Name = "comboBoxPercentReferenceValue";
            comboBoxPercentReferenceValue.Size = new System.Drawing.Size(111, 23);
            comboBoxPercentReferenceValue.TabIndex = 51;
            // 
            // comboBoxPercentReferenceDeviation
            // 
            comboBoxPercentReferenceDeviation.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBoxPercentReferenceDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxPercentReferenceDeviation.FormattingEnabled = true;
            comboBoxPercentReferenceDeviation.Location = new System.Drawing.Point(119, 348);
            comboBoxPercentReferenceDeviation.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            comboBoxPercentReferenceDeviation.Name = "comboBoxPercentReferenceDeviation";
            comboBoxPercentReferenceDeviation.Size = new System.Drawing.Size(111, 23);
            comboBoxPercentReferenceDeviation.TabIndex = 52;
            // 
            // printOptionOgZusammengefasst
            // 
            printOptionOgZusammengefasst.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionOgZusammengefasst.Location = new System.Drawing.Point(0, 514);
            printOptionOgZusammengefasst.Margin = new System.Windows.Forms.Padding(0);
            printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
            printOptionOgZusammengefasst.Size = new System.Drawing.Size(233, 118);
            printOptionOgZusammengefasst.TabIndex = 17;
            printOptionOgZusammengefasst.OgPrintChanged += printOptionOgZusammengefasst_OgRestrictionChanged;
            // 
            // tableLayoutPanelMiddleCol
            // 
            tableLayoutPanelMiddleCol.ColumnCount = 1;
            tableLayoutPanelMiddleCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Controls.Add(groupBoxContent, 0, 0);
            tableLayoutPanelMiddleCol.Controls.Add(_zusammenstellungControl, 0, 1);
            tableLayoutPanelMiddleCol.Controls.Add(checkBoxTheoreticalMinPreis, 0, 2);
            tableLayoutPanelMiddleCol.Controls.Add(checkBoxCalcDiscountsInPosition, 0, 3);
            tableLayoutPanelMiddleCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(242, 3);
            tableLayoutPanelMiddleCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            tableLayoutPanelMiddleCol.RowCount = 5;
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 185F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 321F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(233, 667);
            tableLayoutPanelMiddleCol.TabIndex = 2;
            // 
            // groupBoxContent
            // 
            groupBoxContent.Controls.Add(tableLayoutPanelContent);
            groupBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxContent.Location = new System.Drawing.Point(0, 0);
            groupBoxContent.Margin = new System.Windows.Forms.Padding(0);
            groupBoxContent.Name = "groupBoxContent";
            groupBoxContent.Padding = new System.Windows.Forms.Padding(0);
            groupBoxContent.Size = new System.Drawing.Size(233, 174);
            groupBoxContent.TabIndex = 21;
            groupBoxContent.TabStop = false;
            groupBoxContent.Text = "Inhalt";
            // 
            // tableLayoutPanelContent
            // 
            tableLayoutPanelContent.ColumnCount = 1;
            tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelContent.Controls.Add(groupSelector, 0, 4);
            tableLayoutPanelContent.Controls.Add(checkBoxEinschraenken, 0, 3);
            tableLayoutPanelContent.Controls.Add(checkBoxWesentlichePositionen, 0, 2);
            tableLayoutPanelContent.Controls.Add(checkBoxNotUsedPositions, 0, 1);
            tableLayoutPanelContent.Controls.Add(comboBoxVariante, 0, 0);
            tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelContent.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelContent.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            tableLayoutPanelContent.RowCount = 5;
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelContent.Size = new System.Drawing.Size(233, 158);
            tableLayoutPanelContent.TabIndex = 29;
            // 
            // groupSelector
            // 
            groupSelector.EnableUlg = false;
            groupSelector.HideStichwort = false;
            groupSelector.Location = new System.Drawing.Point(3, 103);
            groupSelector.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            groupSelector.Name = "groupSelector";
            groupSelector.Size = new System.Drawing.Size(227, 50);
            groupSelector.TabIndex = 26;
            groupSelector.SelectedPosChanged += groupSelector_SelectedLpChanged;
            // 
            // checkBoxEinschraenken
            // 
            checkBoxEinschraenken.AutoSize = true;
            checkBoxEinschraenken.Checked = true;
            checkBoxEinschraenken.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxEinschraenken.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxEinschraenken.Location = new System.Drawing.Point(3, 81);
            checkBoxEinschraenken.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxEinschraenken.Name = "checkBoxEinschraenken";
            checkBoxEinschraenken.Size = new System.Drawing.Size(228, 20);
            checkBoxEinschraenken.TabIndex = 27;
            checkBoxEinschraenken.Text = "Inhalt einschränken";
            checkBoxEinschraenken.UseVisualStyleBackColor = true;
            checkBoxEinschraenken.CheckedChanged += checkBoxEinschraenken_CheckedChanged;
            // 
            // checkBoxWesentlichePositionen
            // 
            checkBoxWesentlichePositionen.AutoSize = true;
            checkBoxWesentlichePositionen.Checked = true;
            checkBoxWesentlichePositionen.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxWesentlichePositionen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxWesentlichePositionen.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxWesentlichePositionen.Location = new System.Drawing.Point(3, 57);
            checkBoxWesentlichePositionen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxWesentlichePositionen.Name = "checkBoxWesentlichePositionen";
            checkBoxWesentlichePositionen.Size = new System.Drawing.Size(228, 20);
            checkBoxWesentlichePositionen.TabIndex = 43;
            checkBoxWesentlichePositionen.Text = "nur wesentliche Positionen";
            checkBoxWesentlichePositionen.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotUsedPositions
            // 
            checkBoxNotUsedPositions.AutoSize = true;
            checkBoxNotUsedPositions.Checked = true;
            checkBoxNotUsedPositions.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxNotUsedPositions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxNotUsedPositions.Location = new System.Drawing.Point(3, 33);
            checkBoxNotUsedPositions.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxNotUsedPositions.Name = "checkBoxNotUsedPositions";
            checkBoxNotUsedPositions.Size = new System.Drawing.Size(228, 20);
            checkBoxNotUsedPositions.TabIndex = 29;
            checkBoxNotUsedPositions.Text = "Nicht berücksichtigte Positionen";
            checkBoxNotUsedPositions.UseVisualStyleBackColor = true;
            // 
            // comboBoxVariante
            // 
            comboBoxVariante.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBoxVariante.Location = new System.Drawing.Point(3, 2);
            comboBoxVariante.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            comboBoxVariante.MaximumSize = new System.Drawing.Size(0, 0);
            comboBoxVariante.MinimumSize = new System.Drawing.Size(0, 0);
            comboBoxVariante.Name = "comboBoxVariante";
            comboBoxVariante.Size = new System.Drawing.Size(228, 24);
            comboBoxVariante.TabIndex = 28;
            comboBoxVariante.Value = null;
            // 
            // _zusammenstellungControl
            // 
            _zusammenstellungControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _zusammenstellungControl.Location = new System.Drawing.Point(0, 174);
            _zusammenstellungControl.Margin = new System.Windows.Forms.Padding(0);
            _zusammenstellungControl.Name = "_zusammenstellungControl";
            _zusammenstellungControl.Size = new System.Drawing.Size(233, 321);
            _zusammenstellungControl.TabIndex = 22;
            // 
            // checkBoxTheoreticalMinPreis
            // 
            checkBoxTheoreticalMinPreis.AutoSize = true;
            checkBoxTheoreticalMinPreis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxTheoreticalMinPreis.Location = new System.Drawing.Point(3, 497);
            checkBoxTheoreticalMinPreis.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxTheoreticalMinPreis.Name = "checkBoxTheoreticalMinPreis";
            checkBoxTheoreticalMinPreis.Size = new System.Drawing.Size(228, 19);
            checkBoxTheoreticalMinPreis.TabIndex = 23;
            checkBoxTheoreticalMinPreis.Text = "Theoretisches Minimum";
            checkBoxTheoreticalMinPreis.UseVisualStyleBackColor = true;
            // 
            // checkBoxCalcDiscountsInPosition
            // 
            checkBoxCalcDiscountsInPosition.AutoSize = true;
            checkBoxCalcDiscountsInPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            checkBoxCalcDiscountsInPosition.Location = new System.Drawing.Point(3, 520);
            checkBoxCalcDiscountsInPosition.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            checkBoxCalcDiscountsInPosition.Name = "checkBoxCalcDiscountsInPosition";
            checkBoxCalcDiscountsInPosition.Size = new System.Drawing.Size(228, 35);
            checkBoxCalcDiscountsInPosition.TabIndex = 23;
            checkBoxCalcDiscountsInPosition.Text = "Nachlässe direkt in \r\nPositionen einrechnen";
            checkBoxCalcDiscountsInPosition.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelRightCol
            // 
            tableLayoutPanelRightCol.ColumnCount = 1;
            tableLayoutPanelRightCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Controls.Add(groupBoxHeaderFooter, 0, 2);
            tableLayoutPanelRightCol.Controls.Add(groupBoxNummering, 0, 0);
            tableLayoutPanelRightCol.Controls.Add(groupBoxZusaetze, 0, 1);
            tableLayoutPanelRightCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelRightCol.Location = new System.Drawing.Point(481, 3);
            tableLayoutPanelRightCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            tableLayoutPanelRightCol.RowCount = 4;
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 271F));
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 159F));
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            tableLayoutPanelRightCol.Size = new System.Drawing.Size(240, 667);
            tableLayoutPanelRightCol.TabIndex = 3;
            // 
            // groupBoxHeaderFooter
            // 
            groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
            groupBoxHeaderFooter.Location = new System.Drawing.Point(0, 369);
            groupBoxHeaderFooter.Margin = new System.Windows.Forms.Padding(0);
            groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
            groupBoxHeaderFooter.Padding = new System.Windows.Forms.Padding(0);
            groupBoxHeaderFooter.Size = new System.Drawing.Size(239, 134);
            groupBoxHeaderFooter.TabIndex = 22;
            groupBoxHeaderFooter.TabStop = false;
            groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
            // 
            // tableLayoutPanelHeaderFooter
            // 
            tableLayoutPanelHeaderFooter.ColumnCount = 1;
            tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelHeaderFooter.Controls.Add(checkBoxSpaltenueberschrift, 0, 0);
            tableLayoutPanelHeaderFooter.Controls.Add(checkBoxPreisbasis, 0, 2);
            tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate1, 0, 1);
            tableLayoutPanelHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelHeaderFooter.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelHeaderFooter.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
            tableLayoutPanelHeaderFooter.RowCount = 3;
            tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelHeaderFooter.Size = new System.Drawing.Size(239, 118);
            tableLayoutPanelHeaderFooter.TabIndex = 4;
            // 
            // checkBoxSpaltenueberschrift
            // 
            checkBoxSpaltenueberschrift.AutoSize = true;
            checkBoxSpaltenueberschrift.Checked = true;
            checkBoxSpaltenueberschrift.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxSpaltenueberschrift.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxSpaltenueberschrift.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxSpaltenueberschrift.Location = new System.Drawing.Point(3, 2);
            checkBoxSpaltenueberschrift.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
            checkBoxSpaltenueberschrift.Size = new System.Drawing.Size(234, 20);
            checkBoxSpaltenueberschrift.TabIndex = 0;
            checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
            checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisbasis
            // 
            checkBoxPreisbasis.AutoSize = true;
            checkBoxPreisbasis.Checked = true;
            checkBoxPreisbasis.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPreisbasis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxPreisbasis.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxPreisbasis.Location = new System.Drawing.Point(3, 99);
            checkBoxPreisbasis.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxPreisbasis.Name = "checkBoxPreisbasis";
            checkBoxPreisbasis.Size = new System.Drawing.Size(234, 20);
            checkBoxPreisbasis.TabIndex = 3;
            checkBoxPreisbasis.Text = "Preisbasis - Datum";
            checkBoxPreisbasis.UseVisualStyleBackColor = true;
            // 
            // printOptionDate1
            // 
            printOptionDate1.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionDate1.Location = new System.Drawing.Point(0, 24);
            printOptionDate1.Margin = new System.Windows.Forms.Padding(0);
            printOptionDate1.Name = "printOptionDate1";
            printOptionDate1.Size = new System.Drawing.Size(239, 73);
            printOptionDate1.TabIndex = 4;
            // 
            // groupBoxNummering
            // 
            groupBoxNummering.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            groupBoxNummering.Controls.Add(tableLayoutPanelNumbering);
            groupBoxNummering.Location = new System.Drawing.Point(0, 0);
            groupBoxNummering.Margin = new System.Windows.Forms.Padding(0);
            groupBoxNummering.Name = "groupBoxNummering";
            groupBoxNummering.Padding = new System.Windows.Forms.Padding(0);
            groupBoxNummering.Size = new System.Drawing.Size(239, 98);
            groupBoxNummering.TabIndex = 20;
            groupBoxNummering.TabStop = false;
            groupBoxNummering.Text = "Nummerierung";
            // 
            // tableLayoutPanelNumbering
            // 
            tableLayoutPanelNumbering.ColumnCount = 1;
            tableLayoutPanelNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelNumbering.Controls.Add(radioButtonPosNummer, 0, 0);
            tableLayoutPanelNumbering.Controls.Add(radioButtonPosnummerUndFortlaufendeNummer, 0, 2);
            tableLayoutPanelNumbering.Controls.Add(radioButtonFortlaufendeNummer, 0, 1);
            tableLayoutPanelNumbering.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelNumbering.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelNumbering.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanelNumbering.Name = "tableLayoutPanelNumbering";
            tableLayoutPanelNumbering.RowCount = 3;
            tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            tableLayoutPanelNumbering.Size = new System.Drawing.Size(239, 82);
            tableLayoutPanelNumbering.TabIndex = 13;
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
            radioButtonPosNummer.Size = new System.Drawing.Size(234, 19);
            radioButtonPosNummer.TabIndex = 11;
            radioButtonPosNummer.TabStop = true;
            radioButtonPosNummer.Text = "Positionsnummer";
            radioButtonPosNummer.UseVisualStyleBackColor = true;
            // 
            // radioButtonPosnummerUndFortlaufendeNummer
            // 
            radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
            radioButtonPosnummerUndFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            radioButtonPosnummerUndFortlaufendeNummer.Location = new System.Drawing.Point(3, 48);
            radioButtonPosnummerUndFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            radioButtonPosnummerUndFortlaufendeNummer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
            radioButtonPosnummerUndFortlaufendeNummer.Size = new System.Drawing.Size(234, 34);
            radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
            radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und\r\nfortlaufende Nummer\r\n";
            radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // radioButtonFortlaufendeNummer
            // 
            radioButtonFortlaufendeNummer.AutoSize = true;
            radioButtonFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            radioButtonFortlaufendeNummer.Location = new System.Drawing.Point(3, 25);
            radioButtonFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            radioButtonFortlaufendeNummer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
            radioButtonFortlaufendeNummer.Size = new System.Drawing.Size(234, 19);
            radioButtonFortlaufendeNummer.TabIndex = 9;
            radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
            radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // groupBoxZusaetze
            // 
            groupBoxZusaetze.Controls.Add(tableLayoutPanelZusaetze);
            groupBoxZusaetze.Location = new System.Drawing.Point(0, 98);
            groupBoxZusaetze.Margin = new System.Windows.Forms.Padding(0);
            groupBoxZusaetze.Name = "groupBoxZusaetze";
            groupBoxZusaetze.Padding = new System.Windows.Forms.Padding(0);
            groupBoxZusaetze.Size = new System.Drawing.Size(239, 271);
            groupBoxZusaetze.TabIndex = 21;
            groupBoxZusaetze.TabStop = false;
            groupBoxZusaetze.Text = "Zusätze";
            // 
            // tableLayoutPanelZusaetze
            // 
            tableLayoutPanelZusaetze.ColumnCount = 1;
            tableLayoutPanelZusaetze.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelZusaetze.Controls.Add(buttonOptionsSummenblatt, 0, 1);
            tableLayoutPanelZusaetze.Controls.Add(checkBoxSummenblatt, 0, 0);
            tableLayoutPanelZusaetze.Controls.Add(tableLayoutPanelTableOfContent, 0, 4);
            tableLayoutPanelZusaetze.Controls.Add(checkBoxTableOfContents, 0, 3);
            tableLayoutPanelZusaetze.Controls.Add(printOptionDocs, 0, 2);
            tableLayoutPanelZusaetze.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelZusaetze.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelZusaetze.Name = "tableLayoutPanelZusaetze";
            tableLayoutPanelZusaetze.RowCount = 5;
            tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            tableLayoutPanelZusaetze.Size = new System.Drawing.Size(237, 246);
            tableLayoutPanelZusaetze.TabIndex = 2;
            // 
            // buttonOptionsSummenblatt
            // 
            buttonOptionsSummenblatt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonOptionsSummenblatt.Enabled = false;
            buttonOptionsSummenblatt.Location = new System.Drawing.Point(4, 26);
            buttonOptionsSummenblatt.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            buttonOptionsSummenblatt.Name = "buttonOptionsSummenblatt";
            buttonOptionsSummenblatt.Role = LanbeVio.UiControls.ButtonRole.Small;
            buttonOptionsSummenblatt.TabIndex = 57;
            buttonOptionsSummenblatt.Text = "Optionen Summenblatt ...";
            buttonOptionsSummenblatt.UseVisualStyleBackColor = true;
            buttonOptionsSummenblatt.Click += buttonOptionsSummenblatt_click;
            // 
            // checkBoxSummenblatt
            // 
            checkBoxSummenblatt.AutoSize = true;
            checkBoxSummenblatt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxSummenblatt.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxSummenblatt.Location = new System.Drawing.Point(3, 2);
            checkBoxSummenblatt.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxSummenblatt.Name = "checkBoxSummenblatt";
            checkBoxSummenblatt.Size = new System.Drawing.Size(232, 19);
            checkBoxSummenblatt.TabIndex = 26;
            checkBoxSummenblatt.Text = "Summenblatt";
            checkBoxSummenblatt.UseVisualStyleBackColor = true;
            checkBoxSummenblatt.CheckedChanged += checkBoxSummenblatt_CheckedChanged;
            // 
            // tableLayoutPanelTableOfContent
            // 
            tableLayoutPanelTableOfContent.ColumnCount = 3;
            tableLayoutPanelTableOfContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            tableLayoutPanelTableOfContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelTableOfContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelTableOfContent.Controls.Add(radioButtonTableOfContentsEnd, 2, 1);
            tableLayoutPanelTableOfContent.Controls.Add(radioButtonTableOfContentsStart, 1, 1);
            tableLayoutPanelTableOfContent.Controls.Add(checkBoxTableOfContentsUlg, 1, 0);
            tableLayoutPanelTableOfContent.Location = new System.Drawing.Point(0, 183);
            tableLayoutPanelTableOfContent.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelTableOfContent.Name = "tableLayoutPanelTableOfContent";
            tableLayoutPanelTableOfContent.RowCount = 2;
            tableLayoutPanelTableOfContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelTableOfContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelTableOfContent.Size = new System.Drawing.Size(221, 48);
            tableLayoutPanelTableOfContent.TabIndex = 18;
            // 
            // radioButtonTableOfContentsEnd
            // 
            radioButtonTableOfContentsEnd.AutoSize = true;
            radioButtonTableOfContentsEnd.Location = new System.Drawing.Point(125, 26);
            radioButtonTableOfContentsEnd.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            radioButtonTableOfContentsEnd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            radioButtonTableOfContentsEnd.Name = "radioButtonTableOfContentsEnd";
            radioButtonTableOfContentsEnd.Size = new System.Drawing.Size(94, 20);
            radioButtonTableOfContentsEnd.TabIndex = 11;
            radioButtonTableOfContentsEnd.Text = "Am Ende";
            radioButtonTableOfContentsEnd.UseVisualStyleBackColor = true;
            // 
            // radioButtonTableOfContentsStart
            // 
            radioButtonTableOfContentsStart.AutoSize = true;
            radioButtonTableOfContentsStart.Checked = true;
            radioButtonTableOfContentsStart.Location = new System.Drawing.Point(26, 26);
            radioButtonTableOfContentsStart.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            radioButtonTableOfContentsStart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            radioButtonTableOfContentsStart.Name = "radioButtonTableOfContentsStart";
            radioButtonTableOfContentsStart.Size = new System.Drawing.Size(94, 20);
            radioButtonTableOfContentsStart.TabIndex = 10;
            radioButtonTableOfContentsStart.TabStop = true;
            radioButtonTableOfContentsStart.Text = "Am Anfang";
            radioButtonTableOfContentsStart.UseVisualStyleBackColor = true;
            // 
            // checkBoxTableOfContentsUlg
            // 
            checkBoxTableOfContentsUlg.AutoSize = true;
            checkBoxTableOfContentsUlg.Checked = true;
            checkBoxTableOfContentsUlg.CheckState = System.Windows.Forms.CheckState.Checked;
            tableLayoutPanelTableOfContent.SetColumnSpan(checkBoxTableOfContentsUlg, 2);
            checkBoxTableOfContentsUlg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxTableOfContentsUlg.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxTableOfContentsUlg.Location = new System.Drawing.Point(26, 2);
            checkBoxTableOfContentsUlg.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxTableOfContentsUlg.Name = "checkBoxTableOfContentsUlg";
            checkBoxTableOfContentsUlg.Size = new System.Drawing.Size(193, 20);
            checkBoxTableOfContentsUlg.TabIndex = 13;
            checkBoxTableOfContentsUlg.Text = "Unterleistungsgruppen";
            checkBoxTableOfContentsUlg.UseVisualStyleBackColor = true;
            // 
            // checkBoxTableOfContents
            // 
            checkBoxTableOfContents.AutoSize = true;
            checkBoxTableOfContents.Checked = true;
            checkBoxTableOfContents.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxTableOfContents.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxTableOfContents.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxTableOfContents.Location = new System.Drawing.Point(3, 162);
            checkBoxTableOfContents.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxTableOfContents.Name = "checkBoxTableOfContents";
            checkBoxTableOfContents.Size = new System.Drawing.Size(232, 19);
            checkBoxTableOfContents.TabIndex = 5;
            checkBoxTableOfContents.Text = "Inhaltsverzeichnis";
            checkBoxTableOfContents.UseVisualStyleBackColor = true;
            checkBoxTableOfContents.CheckedChanged += checkBoxTableOfContents_CheckedChanged;
            checkBoxTableOfContents.EnabledChanged += this.checkBoxTableOfContents_CheckedChanged;
            // 
            // printOptionDocs
            // 
            printOptionDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionDocs.Location = new System.Drawing.Point(4, 59);
            printOptionDocs.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            printOptionDocs.Name = "printOptionDocs";
            printOptionDocs.Size = new System.Drawing.Size(229, 98);
            printOptionDocs.TabIndex = 25;
            // 
            // TabPrintSpiegel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            Name = "TabPrintSpiegel";
            Size = new System.Drawing.Size(724, 673);
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelLeftCol.ResumeLayout(false);
            groupBoxPositionsdaten.ResumeLayout(false);
            tableLayoutPanelPositionData.ResumeLayout(false);
            tableLayoutPanelPositionData.PerformLayout();
            tableLayoutPanelMiddleCol.ResumeLayout(false);
            tableLayoutPanelMiddleCol.PerformLayout();
            groupBoxContent.ResumeLayout(false);
            tableLayoutPanelContent.ResumeLayout(false);
            tableLayoutPanelContent.PerformLayout();
            tableLayoutPanelRightCol.ResumeLayout(false);
            groupBoxHeaderFooter.ResumeLayout(false);
            tableLayoutPanelHeaderFooter.ResumeLayout(false);
            tableLayoutPanelHeaderFooter.PerformLayout();
            groupBoxNummering.ResumeLayout(false);
            tableLayoutPanelNumbering.ResumeLayout(false);
            tableLayoutPanelNumbering.PerformLayout();
            groupBoxZusaetze.ResumeLayout(false);
            tableLayoutPanelZusaetze.ResumeLayout(false);
            tableLayoutPanelZusaetze.PerformLayout();
            tableLayoutPanelTableOfContent.ResumeLayout(false);
            tableLayoutPanelTableOfContent.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMiddleCol;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightCol;
        private System.Windows.Forms.GroupBox groupBoxNummering;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNumbering;
        private System.Windows.Forms.RadioButton radioButtonPosNummer;
        private System.Windows.Forms.RadioButton radioButtonPosnummerUndFortlaufendeNummer;
        private System.Windows.Forms.RadioButton radioButtonFortlaufendeNummer;
        private System.Windows.Forms.GroupBox groupBoxZusaetze;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelZusaetze;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTableOfContent;
        private System.Windows.Forms.RadioButton radioButtonTableOfContentsEnd;
        private System.Windows.Forms.RadioButton radioButtonTableOfContentsStart;
        private System.Windows.Forms.CheckBox checkBoxTableOfContentsUlg;
        private System.Windows.Forms.CheckBox checkBoxTableOfContents;
        private System.Windows.Forms.GroupBox groupBoxHeaderFooter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeaderFooter;
        private System.Windows.Forms.CheckBox checkBoxSpaltenueberschrift;
        private System.Windows.Forms.CheckBox checkBoxPreisbasis;
        private System.Windows.Forms.GroupBox groupBoxPositionsdaten;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPositionData;
        private System.Windows.Forms.RadioButton radioButtonPaRel;
        private System.Windows.Forms.CheckBox checkBoxDeviationPercentual;
        private System.Windows.Forms.CheckBox checkBoxDeviationAbsolut;
        private System.Windows.Forms.Label labelPercentualPriceBezug;
        private System.Windows.Forms.CheckBox checkBoxValuePercentual;
        private System.Windows.Forms.CheckBox checkBoxValueGraphical;
        private System.Windows.Forms.CheckBox checkBoxValueAbsolut;
        private System.Windows.Forms.CheckBox checkBoxEinheitspreis;
        private System.Windows.Forms.CheckBox checkBoxPreisanteile;
        private System.Windows.Forms.CheckBox checkBoxAvgMinMax;
        private System.Windows.Forms.CheckBox checkBoxMengeEinheit;
        private System.Windows.Forms.CheckBox checkBoxPositionen;
        private TabPrintComponents.PrintOptionOgNumber printOptionOgNumber;
        private TabPrintComponents.PrintOptionHgNumber printOptionHgNumber;
        private System.Windows.Forms.Label labelDeviationBezug;
        private System.Windows.Forms.RadioButton radioButtonPaAbs;
        private System.Windows.Forms.GroupBox groupBoxContent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;

        private Selectors.GroupSelector groupSelector;
        private System.Windows.Forms.CheckBox checkBoxEinschraenken;
        private System.Windows.Forms.CheckBox checkBoxWesentlichePositionen;
        private System.Windows.Forms.CheckBox checkBoxNotUsedPositions;
        private Selectors.ComboBoxVariante comboBoxVariante;
        private System.Windows.Forms.CheckBox checkBoxHeadline;
        private System.Windows.Forms.CheckBox checkBoxCalcDiscountsInPosition;
        private TabPrintComponents.PrintOptionDate printOptionDate1;
        private TabPrintComponents.PrintOptionOgZusammengefasst printOptionOgZusammengefasst;
        private System.Windows.Forms.Label labelAbw;
        private Selectors.ComboBoxPercentReference comboBoxPercentReferenceValue;
        private Selectors.ComboBoxPercentReference comboBoxPercentReferenceDeviation;
        private TabPrintComponents.ZusammenstellungControl _zusammenstellungControl;
        private System.Windows.Forms.CheckBox checkBoxTheoreticalMinPreis;
        private TabPrintComponents.PrintOptionDocs printOptionDocs;
        private System.Windows.Forms.CheckBox checkBoxSummenblatt;
        private LanbeVio.UiControls.AvaButton buttonOptionsSummenblatt;
    }
}
