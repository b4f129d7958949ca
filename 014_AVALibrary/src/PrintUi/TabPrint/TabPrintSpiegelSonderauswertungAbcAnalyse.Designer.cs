namespace AVALibrary.PrintUi.TabPrint;

partial class TabPrintSpiegelSonderauswertungAbcAnalyse
{
    private global::System.ComponentModel.IContainer components = null;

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
            this.radioButtonPosNummer = new global::System.Windows.Forms.RadioButton();
            this.tableLayoutPanelMiddleCol = new global::System.Windows.Forms.TableLayoutPanel();
            this.groupBoxContent = new global::System.Windows.Forms.GroupBox();
            this.tableLayoutPanelContent = new global::System.Windows.Forms.TableLayoutPanel();
            this.checkBoxSortPreis = new global::System.Windows.Forms.CheckBox();
            this.checkBoxAbcFilterOnlyA = new global::System.Windows.Forms.CheckBox();
            this.checkBoxUnusedPositions = new global::System.Windows.Forms.CheckBox();
            this.checkBoxEinschraenken = new global::System.Windows.Forms.CheckBox();
            this.comboBoxVariante = new global::AVALibrary.Selectors.ComboBoxVariante();
            this.groupSelector = new global::AVALibrary.Selectors.GroupSelector();
            this.checkBoxAbcWeight = new global::System.Windows.Forms.CheckBox();
            this.abcControl = new global::AVALibrary.PreisspiegelUi.AbcControl();
            this.tableLayoutPanelLeftCol = new global::System.Windows.Forms.TableLayoutPanel();
            this.groupBoxPositionsdaten = new global::System.Windows.Forms.GroupBox();
            this.tableLayoutPanelPositionData = new global::System.Windows.Forms.TableLayoutPanel();
            this.radioButtonPaRel = new global::System.Windows.Forms.RadioButton();
            this.labelPercentualPriceBezug = new global::System.Windows.Forms.Label();
            this.checkBoxValuePercentual = new global::System.Windows.Forms.CheckBox();
            this.checkBoxValueGraphical = new global::System.Windows.Forms.CheckBox();
            this.checkBoxValueAbsolut = new global::System.Windows.Forms.CheckBox();
            this.checkBoxEinheitspreis = new global::System.Windows.Forms.CheckBox();
            this.checkBoxPreisanteile = new global::System.Windows.Forms.CheckBox();
            this.checkBoxAvgMinMax = new global::System.Windows.Forms.CheckBox();
            this.checkBoxMengeEinheit = new global::System.Windows.Forms.CheckBox();
            this.labelDeviationBezug = new global::System.Windows.Forms.Label();
            this.radioButtonPaAbs = new global::System.Windows.Forms.RadioButton();
            this.comboBoxPercentReferenceValue = new global::AVALibrary.Selectors.ComboBoxPercentReference();
            this.comboBoxPercentReferenceDeviation = new global::AVALibrary.Selectors.ComboBoxPercentReference();
            this.checkBoxDeviationAbs = new global::System.Windows.Forms.CheckBox();
            this.checkBoxDeviationRel = new global::System.Windows.Forms.CheckBox();
            this.panel1 = new global::System.Windows.Forms.Panel();
            this.radioButtonAbwAbsEp = new global::System.Windows.Forms.RadioButton();
            this.radioButtonAbwAbsPp = new global::System.Windows.Forms.RadioButton();
            this.printOptionOgZusammengefasst = new global::AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionOgZusammengefasst();
            this.radioButtonPosnummerUndFortlaufendeNummer = new global::System.Windows.Forms.RadioButton();
            this.tableLayoutPanelMain = new global::System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelRightCol = new global::System.Windows.Forms.TableLayoutPanel();
            this.checkBoxCalcDiscountsInPosition = new global::System.Windows.Forms.CheckBox();
            this.groupBoxHeaderFooter = new global::System.Windows.Forms.GroupBox();
            this.tableLayoutPanelHeaderFooter = new global::System.Windows.Forms.TableLayoutPanel();
            this.checkBoxPreisbasis = new global::System.Windows.Forms.CheckBox();
            this.checkBoxSpaltenueberschrift = new global::System.Windows.Forms.CheckBox();
            this.printOptionDate1 = new global::AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDate();
            this.groupBoxNummering = new global::System.Windows.Forms.GroupBox();
            this.tableLayoutNumbering = new global::System.Windows.Forms.TableLayoutPanel();
            this.radioButtonFortlaufendeNummer = new global::System.Windows.Forms.RadioButton();
            this.tableLayoutPanelMiddleCol.SuspendLayout();
            this.groupBoxContent.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.tableLayoutPanelLeftCol.SuspendLayout();
            this.groupBoxPositionsdaten.SuspendLayout();
            this.tableLayoutPanelPositionData.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelRightCol.SuspendLayout();
            this.groupBoxHeaderFooter.SuspendLayout();
            this.tableLayoutPanelHeaderFooter.SuspendLayout();
            this.groupBoxNummering.SuspendLayout();
            this.tableLayoutNumbering.SuspendLayout();
            this.SuspendLayout();
            //
            // radioButtonPosNummer
            //
            this.radioButtonPosNummer.AutoSize = true;
            this.radioButtonPosNummer.Checked = true;
            this.radioButtonPosNummer.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.radioButtonPosNummer.Location = new global::System.Drawing.Point(3, 2);
            this.radioButtonPosNummer.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.radioButtonPosNummer.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonPosNummer.Name = "radioButtonPosNummer";
            this.radioButtonPosNummer.Size = new global::System.Drawing.Size(241, 19);
            this.radioButtonPosNummer.TabIndex = 11;
            this.radioButtonPosNummer.TabStop = true;
            this.radioButtonPosNummer.Text = "Positionsnummer";
            this.radioButtonPosNummer.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanelMiddleCol
            //
            this.tableLayoutPanelMiddleCol.ColumnCount = 1;
            this.tableLayoutPanelMiddleCol.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMiddleCol.Controls.Add(this.groupBoxContent, 0, 0);
            this.tableLayoutPanelMiddleCol.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMiddleCol.Location = new global::System.Drawing.Point(243, 3);
            this.tableLayoutPanelMiddleCol.Margin = new global::System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            this.tableLayoutPanelMiddleCol.RowCount = 2;
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 244F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMiddleCol.Size = new global::System.Drawing.Size(231, 562);
            this.tableLayoutPanelMiddleCol.TabIndex = 1;
            //
            // groupBoxContent
            //
            this.groupBoxContent.Controls.Add(this.tableLayoutPanelContent);
            this.groupBoxContent.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.groupBoxContent.Location = new global::System.Drawing.Point(0, 0);
            this.groupBoxContent.Margin = new global::System.Windows.Forms.Padding(0);
            this.groupBoxContent.Name = "groupBoxContent";
            this.groupBoxContent.Padding = new global::System.Windows.Forms.Padding(0);
            this.groupBoxContent.Size = new global::System.Drawing.Size(231, 562);
            this.groupBoxContent.TabIndex = 21;
            this.groupBoxContent.TabStop = false;
            this.groupBoxContent.Text = "Inhalt";
            //
            // tableLayoutPanelContent
            //
            this.tableLayoutPanelContent.ColumnCount = 1;
            this.tableLayoutPanelContent.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContent.Controls.Add(this.checkBoxSortPreis, 0, 0);
            this.tableLayoutPanelContent.Controls.Add(this.checkBoxAbcFilterOnlyA, 0, 1);
            this.tableLayoutPanelContent.Controls.Add(this.checkBoxUnusedPositions, 0, 3);
            this.tableLayoutPanelContent.Controls.Add(this.checkBoxEinschraenken, 0, 4);
            this.tableLayoutPanelContent.Controls.Add(this.comboBoxVariante, 0, 2);
            this.tableLayoutPanelContent.Controls.Add(this.groupSelector, 0, 5);
            this.tableLayoutPanelContent.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new global::System.Drawing.Point(0, 16);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 7;
            this.tableLayoutPanelContent.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelContent.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelContent.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelContent.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelContent.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanelContent.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.Size = new global::System.Drawing.Size(231, 546);
            this.tableLayoutPanelContent.TabIndex = 29;
            //
            // checkBoxSortPreis
            //
            this.checkBoxSortPreis.AutoSize = true;
            this.checkBoxSortPreis.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSortPreis.Location = new global::System.Drawing.Point(3, 2);
            this.checkBoxSortPreis.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxSortPreis.Name = "checkBoxSortPreis";
            this.checkBoxSortPreis.Size = new global::System.Drawing.Size(226, 19);
            this.checkBoxSortPreis.TabIndex = 17;
            this.checkBoxSortPreis.Text = "Positionen nach Preis sortieren";
            this.checkBoxSortPreis.UseVisualStyleBackColor = true;
            //
            // checkBoxAbcFilterOnlyA
            //
            this.checkBoxAbcFilterOnlyA.AutoSize = true;
            this.checkBoxAbcFilterOnlyA.Location = new global::System.Drawing.Point(3, 25);
            this.checkBoxAbcFilterOnlyA.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxAbcFilterOnlyA.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxAbcFilterOnlyA.Name = "checkBoxAbcFilterOnlyA";
            this.checkBoxAbcFilterOnlyA.Size = new global::System.Drawing.Size(166, 19);
            this.checkBoxAbcFilterOnlyA.TabIndex = 62;
            this.checkBoxAbcFilterOnlyA.Text = "nur A-Positionen anzeigen";
            this.checkBoxAbcFilterOnlyA.UseVisualStyleBackColor = true;
            //
            // checkBoxUnusedPositions
            //
            this.checkBoxUnusedPositions.AutoSize = true;
            this.checkBoxUnusedPositions.Checked = true;
            this.checkBoxUnusedPositions.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.checkBoxUnusedPositions.Location = new global::System.Drawing.Point(3, 75);
            this.checkBoxUnusedPositions.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxUnusedPositions.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxUnusedPositions.Name = "checkBoxUnusedPositions";
            this.checkBoxUnusedPositions.Size = new global::System.Drawing.Size(194, 19);
            this.checkBoxUnusedPositions.TabIndex = 30;
            this.checkBoxUnusedPositions.Text = "Nicht berücksichtigte Positionen";
            this.checkBoxUnusedPositions.UseVisualStyleBackColor = true;
            //
            // checkBoxEinschraenken
            //
            this.checkBoxEinschraenken.AutoSize = true;
            this.checkBoxEinschraenken.Checked = true;
            this.checkBoxEinschraenken.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.checkBoxEinschraenken.Location = new global::System.Drawing.Point(3, 98);
            this.checkBoxEinschraenken.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxEinschraenken.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxEinschraenken.Name = "checkBoxEinschraenken";
            this.checkBoxEinschraenken.Size = new global::System.Drawing.Size(129, 19);
            this.checkBoxEinschraenken.TabIndex = 27;
            this.checkBoxEinschraenken.Text = "Inhalt einschränken";
            this.checkBoxEinschraenken.UseVisualStyleBackColor = true;
            this.checkBoxEinschraenken.CheckedChanged += new global::System.EventHandler(this.checkBoxEinschraenken_CheckedChanged);
            //
            // comboBoxVariante
            //
            this.comboBoxVariante.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.comboBoxVariante.Location = new global::System.Drawing.Point(3, 48);
            this.comboBoxVariante.Margin = new global::System.Windows.Forms.Padding(3, 2, 2, 2);
            this.comboBoxVariante.MaximumSize = new global::System.Drawing.Size(0, 0);
            this.comboBoxVariante.MinimumSize = new global::System.Drawing.Size(0, 0);
            this.comboBoxVariante.Name = "comboBoxVariante";
            this.comboBoxVariante.Size = new global::System.Drawing.Size(226, 24);
            this.comboBoxVariante.TabIndex = 28;
            this.comboBoxVariante.Value = null;
            //
            // groupSelector
            //
            this.groupSelector.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.groupSelector.EnableUlg = false;
            this.groupSelector.HideStichwort = false;
            this.groupSelector.Location = new global::System.Drawing.Point(3, 119);
            this.groupSelector.Margin = new global::System.Windows.Forms.Padding(3, 0, 3, 3);
            this.groupSelector.Name = "groupSelector";
            this.groupSelector.Size = new global::System.Drawing.Size(225, 48);
            this.groupSelector.TabIndex = 26;
            this.groupSelector.SelectedPosChanged += new global::System.EventHandler(this.groupSelector_SelectedLpChanged);
            //
            // checkBoxAbcWeight
            //
            this.checkBoxAbcWeight.AutoSize = true;
            this.checkBoxAbcWeight.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxAbcWeight.Location = new global::System.Drawing.Point(3, 33);
            this.checkBoxAbcWeight.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxAbcWeight.Name = "checkBoxAbcWeight";
            this.checkBoxAbcWeight.Size = new global::System.Drawing.Size(111, 19);
            this.checkBoxAbcWeight.TabIndex = 61;
            this.checkBoxAbcWeight.Text = "Gewichtung anzeigen";
            this.checkBoxAbcWeight.UseVisualStyleBackColor = true;
            //
            // abcControl
            //
            this.tableLayoutPanelPositionData.SetColumnSpan(this.abcControl, 2);
            this.abcControl.Location = new global::System.Drawing.Point(3, 2);
            this.abcControl.Margin = new global::System.Windows.Forms.Padding(3, 2, 3, 2);
            this.abcControl.Name = "abcControl";
            this.abcControl.Size = new global::System.Drawing.Size(223, 27);
            this.abcControl.TabIndex = 63;
            //
            // tableLayoutPanelLeftCol
            //
            this.tableLayoutPanelLeftCol.ColumnCount = 1;
            this.tableLayoutPanelLeftCol.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.Controls.Add(this.groupBoxPositionsdaten, 0, 0);
            this.tableLayoutPanelLeftCol.Controls.Add(this.printOptionOgZusammengefasst, 0, 1);
            this.tableLayoutPanelLeftCol.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeftCol.Location = new global::System.Drawing.Point(3, 3);
            this.tableLayoutPanelLeftCol.Margin = new global::System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            this.tableLayoutPanelLeftCol.RowCount = 3;
            this.tableLayoutPanelLeftCol.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 413F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 118F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.Size = new global::System.Drawing.Size(233, 562);
            this.tableLayoutPanelLeftCol.TabIndex = 1;
            //
            // groupBoxPositionsdaten
            //
            this.groupBoxPositionsdaten.Controls.Add(this.tableLayoutPanelPositionData);
            this.groupBoxPositionsdaten.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPositionsdaten.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.groupBoxPositionsdaten.Location = new global::System.Drawing.Point(0, 0);
            this.groupBoxPositionsdaten.Margin = new global::System.Windows.Forms.Padding(0);
            this.groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
            this.groupBoxPositionsdaten.Padding = new global::System.Windows.Forms.Padding(0);
            this.groupBoxPositionsdaten.Size = new global::System.Drawing.Size(233, 358);
            this.groupBoxPositionsdaten.TabIndex = 18;
            this.groupBoxPositionsdaten.TabStop = false;
            this.groupBoxPositionsdaten.Text = "Positionsdaten";
            //
            // tableLayoutPanelPositionData
            //
            this.tableLayoutPanelPositionData.ColumnCount = 2;
            this.tableLayoutPanelPositionData.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPositionData.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPositionData.Controls.Add(this.radioButtonPaRel, 1, 5);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxAbcWeight, 0, 1);
            this.tableLayoutPanelPositionData.Controls.Add(this.abcControl, 0, 0);
            this.tableLayoutPanelPositionData.Controls.Add(this.labelPercentualPriceBezug, 0, 9);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxValuePercentual, 1, 8);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxValueGraphical, 1, 7);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxValueAbsolut, 0, 7);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxEinheitspreis, 0, 6);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxPreisanteile, 0, 4);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxAvgMinMax, 0, 3);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxMengeEinheit, 0, 2);
            this.tableLayoutPanelPositionData.Controls.Add(this.labelDeviationBezug, 0, 13);
            this.tableLayoutPanelPositionData.Controls.Add(this.radioButtonPaAbs, 1, 4);
            this.tableLayoutPanelPositionData.Controls.Add(this.comboBoxPercentReferenceValue, 1, 9);
            this.tableLayoutPanelPositionData.Controls.Add(this.comboBoxPercentReferenceDeviation, 1, 13);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxDeviationAbs, 0, 10);
            this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxDeviationRel, 0, 12);
            this.tableLayoutPanelPositionData.Controls.Add(this.panel1, 1, 10);
            this.tableLayoutPanelPositionData.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPositionData.Location = new global::System.Drawing.Point(0, 16);
            this.tableLayoutPanelPositionData.Margin = new global::System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanelPositionData.Name = "tableLayoutPanelPositionData";
            this.tableLayoutPanelPositionData.RowCount = 14;
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionData.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelPositionData.Size = new global::System.Drawing.Size(233, 342);
            this.tableLayoutPanelPositionData.TabIndex = 11;
            //
            // radioButtonPaRel
            //
            this.radioButtonPaRel.AutoSize = true;
            this.radioButtonPaRel.Enabled = false;
            this.radioButtonPaRel.Location = new global::System.Drawing.Point(119, 125);
            this.radioButtonPaRel.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.radioButtonPaRel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonPaRel.Name = "radioButtonPaRel";
            this.radioButtonPaRel.Size = new global::System.Drawing.Size(112, 19);
            this.radioButtonPaRel.TabIndex = 3;
            this.radioButtonPaRel.Text = "Prozentuell";
            this.radioButtonPaRel.UseVisualStyleBackColor = true;
            //
            // labelPercentualPriceBezug
            //
            this.labelPercentualPriceBezug.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.labelPercentualPriceBezug.AutoSize = true;
            this.labelPercentualPriceBezug.Location = new global::System.Drawing.Point(72, 220);
            this.labelPercentualPriceBezug.Margin = new global::System.Windows.Forms.Padding(3, 5, 2, 2);
            this.labelPercentualPriceBezug.Name = "labelPercentualPriceBezug";
            this.labelPercentualPriceBezug.Size = new global::System.Drawing.Size(42, 15);
            this.labelPercentualPriceBezug.TabIndex = 41;
            this.labelPercentualPriceBezug.Text = "Bezug:";
            //
            // checkBoxValuePercentual
            //
            this.checkBoxValuePercentual.AutoSize = true;
            this.checkBoxValuePercentual.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxValuePercentual.Location = new global::System.Drawing.Point(119, 194);
            this.checkBoxValuePercentual.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxValuePercentual.Name = "checkBoxValuePercentual";
            this.checkBoxValuePercentual.Size = new global::System.Drawing.Size(112, 19);
            this.checkBoxValuePercentual.TabIndex = 18;
            this.checkBoxValuePercentual.Text = "Prozentuell";
            this.checkBoxValuePercentual.UseVisualStyleBackColor = true;
            //
            // checkBoxValueGraphical
            //
            this.checkBoxValueGraphical.AutoSize = true;
            this.checkBoxValueGraphical.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxValueGraphical.Location = new global::System.Drawing.Point(119, 171);
            this.checkBoxValueGraphical.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxValueGraphical.Name = "checkBoxValueGraphical";
            this.checkBoxValueGraphical.Size = new global::System.Drawing.Size(112, 19);
            this.checkBoxValueGraphical.TabIndex = 17;
            this.checkBoxValueGraphical.Text = "Graphisch";
            this.checkBoxValueGraphical.UseVisualStyleBackColor = true;
            //
            // checkBoxValueAbsolut
            //
            this.checkBoxValueAbsolut.AutoSize = true;
            this.checkBoxValueAbsolut.Checked = true;
            this.checkBoxValueAbsolut.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.checkBoxValueAbsolut.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxValueAbsolut.Location = new global::System.Drawing.Point(3, 171);
            this.checkBoxValueAbsolut.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxValueAbsolut.Name = "checkBoxValueAbsolut";
            this.checkBoxValueAbsolut.Size = new global::System.Drawing.Size(111, 19);
            this.checkBoxValueAbsolut.TabIndex = 16;
            this.checkBoxValueAbsolut.Text = "Positionspreis";
            this.checkBoxValueAbsolut.UseVisualStyleBackColor = true;
            //
            // checkBoxEinheitspreis
            //
            this.checkBoxEinheitspreis.AutoSize = true;
            this.checkBoxEinheitspreis.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxEinheitspreis.Location = new global::System.Drawing.Point(3, 148);
            this.checkBoxEinheitspreis.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxEinheitspreis.Name = "checkBoxEinheitspreis";
            this.checkBoxEinheitspreis.Size = new global::System.Drawing.Size(111, 19);
            this.checkBoxEinheitspreis.TabIndex = 15;
            this.checkBoxEinheitspreis.Text = "Einheitspreis";
            this.checkBoxEinheitspreis.UseVisualStyleBackColor = true;
            //
            // checkBoxPreisanteile
            //
            this.checkBoxPreisanteile.AutoSize = true;
            this.checkBoxPreisanteile.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPreisanteile.Location = new global::System.Drawing.Point(3, 102);
            this.checkBoxPreisanteile.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxPreisanteile.Name = "checkBoxPreisanteile";
            this.checkBoxPreisanteile.Size = new global::System.Drawing.Size(111, 19);
            this.checkBoxPreisanteile.TabIndex = 14;
            this.checkBoxPreisanteile.Text = "Preisanteile";
            this.checkBoxPreisanteile.UseVisualStyleBackColor = true;
            this.checkBoxPreisanteile.CheckedChanged += new global::System.EventHandler(this.checkBoxPreisanteile_CheckedChanged);
            //
            // checkBoxAvgMinMax
            //
            this.checkBoxAvgMinMax.AutoSize = true;
            this.tableLayoutPanelPositionData.SetColumnSpan(this.checkBoxAvgMinMax, 2);
            this.checkBoxAvgMinMax.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxAvgMinMax.Location = new global::System.Drawing.Point(3, 79);
            this.checkBoxAvgMinMax.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxAvgMinMax.Name = "checkBoxAvgMinMax";
            this.checkBoxAvgMinMax.Size = new global::System.Drawing.Size(228, 19);
            this.checkBoxAvgMinMax.TabIndex = 13;
            this.checkBoxAvgMinMax.Text = "Mittelpreis, Min, Max";
            this.checkBoxAvgMinMax.UseVisualStyleBackColor = true;
            //
            // checkBoxMengeEinheit
            //
            this.checkBoxMengeEinheit.AutoSize = true;
            this.checkBoxMengeEinheit.Checked = true;
            this.checkBoxMengeEinheit.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanelPositionData.SetColumnSpan(this.checkBoxMengeEinheit, 2);
            this.checkBoxMengeEinheit.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxMengeEinheit.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.checkBoxMengeEinheit.Location = new global::System.Drawing.Point(3, 56);
            this.checkBoxMengeEinheit.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxMengeEinheit.Name = "checkBoxMengeEinheit";
            this.checkBoxMengeEinheit.Size = new global::System.Drawing.Size(228, 19);
            this.checkBoxMengeEinheit.TabIndex = 4;
            this.checkBoxMengeEinheit.Text = "Menge, Einheit";
            this.checkBoxMengeEinheit.UseVisualStyleBackColor = true;
            //
            // labelDeviationBezug
            //
            this.labelDeviationBezug.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.labelDeviationBezug.AutoSize = true;
            this.labelDeviationBezug.Location = new global::System.Drawing.Point(69, 320);
            this.labelDeviationBezug.Margin = new global::System.Windows.Forms.Padding(3, 5, 2, 2);
            this.labelDeviationBezug.Name = "labelDeviationBezug";
            this.labelDeviationBezug.Size = new global::System.Drawing.Size(45, 15);
            this.labelDeviationBezug.TabIndex = 48;
            this.labelDeviationBezug.Text = "Bezug :";
            //
            // radioButtonPaAbs
            //
            this.radioButtonPaAbs.AutoSize = true;
            this.radioButtonPaAbs.Checked = true;
            this.radioButtonPaAbs.Enabled = false;
            this.radioButtonPaAbs.Location = new global::System.Drawing.Point(119, 102);
            this.radioButtonPaAbs.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.radioButtonPaAbs.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonPaAbs.Name = "radioButtonPaAbs";
            this.radioButtonPaAbs.Size = new global::System.Drawing.Size(112, 19);
            this.radioButtonPaAbs.TabIndex = 4;
            this.radioButtonPaAbs.TabStop = true;
            this.radioButtonPaAbs.Text = "Absolut";
            this.radioButtonPaAbs.UseVisualStyleBackColor = true;
            //
            // comboBoxPercentReferenceValue
            //
            this.comboBoxPercentReferenceValue.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.comboBoxPercentReferenceValue.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPercentReferenceValue.FormattingEnabled = true;
            this.comboBoxPercentReferenceValue.Location = new global::System.Drawing.Point(119, 217);
            this.comboBoxPercentReferenceValue.Margin = new global::System.Windows.Forms.Padding(3, 2, 2, 2);
            this.comboBoxPercentReferenceValue.Name = "comboBoxPercentReferenceValue";
            this.comboBoxPercentReferenceValue.Size = new global::System.Drawing.Size(112, 23);
            this.comboBoxPercentReferenceValue.TabIndex = 65;
            //
            // comboBoxPercentReferenceDeviation
            //
            this.comboBoxPercentReferenceDeviation.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.comboBoxPercentReferenceDeviation.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPercentReferenceDeviation.FormattingEnabled = true;
            this.comboBoxPercentReferenceDeviation.Location = new global::System.Drawing.Point(119, 317);
            this.comboBoxPercentReferenceDeviation.Margin = new global::System.Windows.Forms.Padding(3, 2, 2, 2);
            this.comboBoxPercentReferenceDeviation.Name = "comboBoxPercentReferenceDeviation";
            this.comboBoxPercentReferenceDeviation.Size = new global::System.Drawing.Size(112, 23);
            this.comboBoxPercentReferenceDeviation.TabIndex = 66;
            //
            // checkBoxDeviationAbs
            //
            this.checkBoxDeviationAbs.AutoSize = true;
            this.checkBoxDeviationAbs.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxDeviationAbs.Location = new global::System.Drawing.Point(3, 248);
            this.checkBoxDeviationAbs.Margin = new global::System.Windows.Forms.Padding(3, 2, 2, 2);
            this.checkBoxDeviationAbs.Name = "checkBoxDeviationAbs";
            this.checkBoxDeviationAbs.Size = new global::System.Drawing.Size(111, 19);
            this.checkBoxDeviationAbs.TabIndex = 70;
            this.checkBoxDeviationAbs.Text = "Abs. Abweich";
            this.checkBoxDeviationAbs.UseVisualStyleBackColor = true;
            this.checkBoxDeviationAbs.CheckedChanged += new global::System.EventHandler(this.checkBoxAbwAbs_CheckedChanged);
            //
            // checkBoxDeviationRel
            //
            this.checkBoxDeviationRel.AutoSize = true;
            this.tableLayoutPanelPositionData.SetColumnSpan(this.checkBoxDeviationRel, 2);
            this.checkBoxDeviationRel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxDeviationRel.Location = new global::System.Drawing.Point(3, 294);
            this.checkBoxDeviationRel.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxDeviationRel.Name = "checkBoxDeviationRel";
            this.checkBoxDeviationRel.Size = new global::System.Drawing.Size(228, 19);
            this.checkBoxDeviationRel.TabIndex = 71;
            this.checkBoxDeviationRel.Text = "Relative Abweichung";
            this.checkBoxDeviationRel.UseVisualStyleBackColor = true;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.radioButtonAbwAbsEp);
            this.panel1.Controls.Add(this.radioButtonAbwAbsPp);
            this.panel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new global::System.Drawing.Point(116, 246);
            this.panel1.Margin = new global::System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.tableLayoutPanelPositionData.SetRowSpan(this.panel1, 2);
            this.panel1.Size = new global::System.Drawing.Size(117, 46);
            this.panel1.TabIndex = 72;
            //
            // radioButtonAbwAbsEp
            //
            this.radioButtonAbwAbsEp.AutoSize = true;
            this.radioButtonAbwAbsEp.Enabled = false;
            this.radioButtonAbwAbsEp.Location = new global::System.Drawing.Point(4, 3);
            this.radioButtonAbwAbsEp.Margin = new global::System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonAbwAbsEp.Name = "radioButtonAbwAbsEp";
            this.radioButtonAbwAbsEp.Size = new global::System.Drawing.Size(91, 19);
            this.radioButtonAbwAbsEp.TabIndex = 69;
            this.radioButtonAbwAbsEp.Text = "Einheitspreis";
            this.radioButtonAbwAbsEp.UseVisualStyleBackColor = true;
            //
            // radioButtonAbwAbsPp
            //
            this.radioButtonAbwAbsPp.AutoSize = true;
            this.radioButtonAbwAbsPp.Checked = true;
            this.radioButtonAbwAbsPp.Enabled = false;
            this.radioButtonAbwAbsPp.Location = new global::System.Drawing.Point(4, 27);
            this.radioButtonAbwAbsPp.Margin = new global::System.Windows.Forms.Padding(3, 2, 2, 2);
            this.radioButtonAbwAbsPp.Name = "radioButtonAbwAbsPp";
            this.radioButtonAbwAbsPp.Size = new global::System.Drawing.Size(98, 19);
            this.radioButtonAbwAbsPp.TabIndex = 68;
            this.radioButtonAbwAbsPp.TabStop = true;
            this.radioButtonAbwAbsPp.Text = "Positionspreis";
            this.radioButtonAbwAbsPp.UseVisualStyleBackColor = true;
            //
            // printOptionOgZusammengefasst
            //
            this.printOptionOgZusammengefasst.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.printOptionOgZusammengefasst.Location = new global::System.Drawing.Point(0, 358);
            this.printOptionOgZusammengefasst.Margin = new global::System.Windows.Forms.Padding(0);
            this.printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
            this.printOptionOgZusammengefasst.Size = new global::System.Drawing.Size(232, 111);
            this.printOptionOgZusammengefasst.TabIndex = 17;
            this.printOptionOgZusammengefasst.OgRestrictionChanged += new global::System.EventHandler(this.printOptionOgZusammengefasst_OgRestrictionChanged);
            //
            // radioButtonPosnummerUndFortlaufendeNummer
            //
            this.radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
            this.radioButtonPosnummerUndFortlaufendeNummer.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.radioButtonPosnummerUndFortlaufendeNummer.Location = new global::System.Drawing.Point(3, 48);
            this.radioButtonPosnummerUndFortlaufendeNummer.Margin = new global::System.Windows.Forms.Padding(3, 2, 2, 2);
            this.radioButtonPosnummerUndFortlaufendeNummer.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
            this.radioButtonPosnummerUndFortlaufendeNummer.Size = new global::System.Drawing.Size(241, 34);
            this.radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
            this.radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und\r\nfortlaufende Nummer\r\n";
            this.radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanelMain
            //
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 239F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 239F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 252F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelRightCol, 2, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelMiddleCol, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLeftCol, 0, 0);
            this.tableLayoutPanelMain.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new global::System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new global::System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Size = new global::System.Drawing.Size(730, 568);
            this.tableLayoutPanelMain.TabIndex = 1;
            //
            // tableLayoutPanelRightCol
            //
            this.tableLayoutPanelRightCol.ColumnCount = 1;
            this.tableLayoutPanelRightCol.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightCol.Controls.Add(this.checkBoxCalcDiscountsInPosition, 0, 2);
            this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxHeaderFooter, 0, 1);
            this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxNummering, 0, 0);
            this.tableLayoutPanelRightCol.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRightCol.Location = new global::System.Drawing.Point(481, 3);
            this.tableLayoutPanelRightCol.Margin = new global::System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            this.tableLayoutPanelRightCol.RowCount = 4;
            this.tableLayoutPanelRightCol.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 123F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 159F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightCol.Size = new global::System.Drawing.Size(246, 562);
            this.tableLayoutPanelRightCol.TabIndex = 1;
            //
            // checkBoxCalcDiscountsInPosition
            //
            this.checkBoxCalcDiscountsInPosition.AutoSize = true;
            this.checkBoxCalcDiscountsInPosition.Checked = true;
            this.checkBoxCalcDiscountsInPosition.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.checkBoxCalcDiscountsInPosition.Location = new global::System.Drawing.Point(3, 241);
            this.checkBoxCalcDiscountsInPosition.Margin = new global::System.Windows.Forms.Padding(3, 2, 2, 2);
            this.checkBoxCalcDiscountsInPosition.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxCalcDiscountsInPosition.Name = "checkBoxCalcDiscountsInPosition";
            this.checkBoxCalcDiscountsInPosition.Size = new global::System.Drawing.Size(151, 34);
            this.checkBoxCalcDiscountsInPosition.TabIndex = 25;
            this.checkBoxCalcDiscountsInPosition.Text = "Nachlässe in Positionen\r\neinrechnen";
            this.checkBoxCalcDiscountsInPosition.UseVisualStyleBackColor = true;
            //
            // groupBoxHeaderFooter
            //
            this.groupBoxHeaderFooter.Controls.Add(this.tableLayoutPanelHeaderFooter);
            this.groupBoxHeaderFooter.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.groupBoxHeaderFooter.Location = new global::System.Drawing.Point(0, 100);
            this.groupBoxHeaderFooter.Margin = new global::System.Windows.Forms.Padding(0);
            this.groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
            this.groupBoxHeaderFooter.Padding = new global::System.Windows.Forms.Padding(0);
            this.groupBoxHeaderFooter.Size = new global::System.Drawing.Size(246, 139);
            this.groupBoxHeaderFooter.TabIndex = 22;
            this.groupBoxHeaderFooter.TabStop = false;
            this.groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
            //
            // tableLayoutPanelHeaderFooter
            //
            this.tableLayoutPanelHeaderFooter.ColumnCount = 1;
            this.tableLayoutPanelHeaderFooter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHeaderFooter.Controls.Add(this.checkBoxPreisbasis, 0, 2);
            this.tableLayoutPanelHeaderFooter.Controls.Add(this.checkBoxSpaltenueberschrift, 0, 0);
            this.tableLayoutPanelHeaderFooter.Controls.Add(this.printOptionDate1, 0, 1);
            this.tableLayoutPanelHeaderFooter.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelHeaderFooter.Location = new global::System.Drawing.Point(0, 16);
            this.tableLayoutPanelHeaderFooter.Margin = new global::System.Windows.Forms.Padding(3, 2, 2, 2);
            this.tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
            this.tableLayoutPanelHeaderFooter.RowCount = 3;
            this.tableLayoutPanelHeaderFooter.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelHeaderFooter.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanelHeaderFooter.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelHeaderFooter.Size = new global::System.Drawing.Size(246, 123);
            this.tableLayoutPanelHeaderFooter.TabIndex = 5;
            //
            // checkBoxPreisbasis
            //
            this.checkBoxPreisbasis.AutoSize = true;
            this.checkBoxPreisbasis.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPreisbasis.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.checkBoxPreisbasis.Location = new global::System.Drawing.Point(3, 99);
            this.checkBoxPreisbasis.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxPreisbasis.Name = "checkBoxPreisbasis";
            this.checkBoxPreisbasis.Size = new global::System.Drawing.Size(241, 22);
            this.checkBoxPreisbasis.TabIndex = 4;
            this.checkBoxPreisbasis.Text = "Preisbasis - Datum";
            this.checkBoxPreisbasis.UseVisualStyleBackColor = true;
            //
            // checkBoxSpaltenueberschrift
            //
            this.checkBoxSpaltenueberschrift.AutoSize = true;
            this.checkBoxSpaltenueberschrift.Checked = true;
            this.checkBoxSpaltenueberschrift.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.checkBoxSpaltenueberschrift.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.checkBoxSpaltenueberschrift.Location = new global::System.Drawing.Point(3, 2);
            this.checkBoxSpaltenueberschrift.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxSpaltenueberschrift.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
            this.checkBoxSpaltenueberschrift.Size = new global::System.Drawing.Size(122, 19);
            this.checkBoxSpaltenueberschrift.TabIndex = 0;
            this.checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
            this.checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
            //
            // printOptionDate1
            //
            this.printOptionDate1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.printOptionDate1.Location = new global::System.Drawing.Point(0, 24);
            this.printOptionDate1.Margin = new global::System.Windows.Forms.Padding(0);
            this.printOptionDate1.Name = "printOptionDate1";
            this.printOptionDate1.Size = new global::System.Drawing.Size(246, 73);
            this.printOptionDate1.TabIndex = 5;
            //
            // groupBoxNummering
            //
            this.groupBoxNummering.Controls.Add(this.tableLayoutNumbering);
            this.groupBoxNummering.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.groupBoxNummering.Location = new global::System.Drawing.Point(0, 0);
            this.groupBoxNummering.Margin = new global::System.Windows.Forms.Padding(0);
            this.groupBoxNummering.Name = "groupBoxNummering";
            this.groupBoxNummering.Padding = new global::System.Windows.Forms.Padding(0);
            this.groupBoxNummering.Size = new global::System.Drawing.Size(246, 100);
            this.groupBoxNummering.TabIndex = 20;
            this.groupBoxNummering.TabStop = false;
            this.groupBoxNummering.Text = "Nummerierung";
            //
            // tableLayoutNumbering
            //
            this.tableLayoutNumbering.ColumnCount = 1;
            this.tableLayoutNumbering.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutNumbering.Controls.Add(this.radioButtonPosNummer, 0, 0);
            this.tableLayoutNumbering.Controls.Add(this.radioButtonPosnummerUndFortlaufendeNummer, 0, 2);
            this.tableLayoutNumbering.Controls.Add(this.radioButtonFortlaufendeNummer, 0, 1);
            this.tableLayoutNumbering.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutNumbering.Location = new global::System.Drawing.Point(0, 16);
            this.tableLayoutNumbering.Margin = new global::System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutNumbering.Name = "tableLayoutNumbering";
            this.tableLayoutNumbering.RowCount = 3;
            this.tableLayoutNumbering.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutNumbering.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutNumbering.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutNumbering.Size = new global::System.Drawing.Size(246, 84);
            this.tableLayoutNumbering.TabIndex = 13;
            //
            // radioButtonFortlaufendeNummer
            //
            this.radioButtonFortlaufendeNummer.AutoSize = true;
            this.radioButtonFortlaufendeNummer.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.radioButtonFortlaufendeNummer.Location = new global::System.Drawing.Point(3, 25);
            this.radioButtonFortlaufendeNummer.Margin = new global::System.Windows.Forms.Padding(3, 0, 2, 0);
            this.radioButtonFortlaufendeNummer.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
            this.radioButtonFortlaufendeNummer.Size = new global::System.Drawing.Size(241, 19);
            this.radioButtonFortlaufendeNummer.TabIndex = 9;
            this.radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
            this.radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
            //
            // TabPrintSpiegelSonderauswertungAbcAnalyse
            //
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Margin = new global::System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Name = "TabPrintSpiegelSonderauswertungAbcAnalyse";
            this.Size = new global::System.Drawing.Size(730, 568);
            this.tableLayoutPanelMiddleCol.ResumeLayout(false);
            this.groupBoxContent.ResumeLayout(false);
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.tableLayoutPanelLeftCol.ResumeLayout(false);
            this.groupBoxPositionsdaten.ResumeLayout(false);
            this.tableLayoutPanelPositionData.ResumeLayout(false);
            this.tableLayoutPanelPositionData.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelRightCol.ResumeLayout(false);
            this.tableLayoutPanelRightCol.PerformLayout();
            this.groupBoxHeaderFooter.ResumeLayout(false);
            this.tableLayoutPanelHeaderFooter.ResumeLayout(false);
            this.tableLayoutPanelHeaderFooter.PerformLayout();
            this.groupBoxNummering.ResumeLayout(false);
            this.tableLayoutNumbering.ResumeLayout(false);
            this.tableLayoutNumbering.PerformLayout();
            this.ResumeLayout(false);
    }

    #endregion

    private global::System.Windows.Forms.RadioButton radioButtonPosNummer;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelMiddleCol;
    private global::System.Windows.Forms.GroupBox groupBoxContent;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
    private global::System.Windows.Forms.CheckBox checkBoxUnusedPositions;
    private global::AVALibrary.Selectors.ComboBoxVariante comboBoxVariante;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
    private global::System.Windows.Forms.RadioButton radioButtonPosnummerUndFortlaufendeNummer;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightCol;
    private global::System.Windows.Forms.GroupBox groupBoxHeaderFooter;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeaderFooter;
    private global::System.Windows.Forms.CheckBox checkBoxPreisbasis;
    private global::System.Windows.Forms.CheckBox checkBoxSpaltenueberschrift;
    private global::System.Windows.Forms.GroupBox groupBoxNummering;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutNumbering;
    private global::System.Windows.Forms.RadioButton radioButtonFortlaufendeNummer;
    private global::AVALibrary.Selectors.GroupSelector groupSelector;
    private global::System.Windows.Forms.CheckBox checkBoxEinschraenken;
    private global::AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDate printOptionDate1;
    private global::AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionOgZusammengefasst printOptionOgZusammengefasst;
    private global::System.Windows.Forms.CheckBox checkBoxAbcWeight;
    private global::AVALibrary.PreisspiegelUi.AbcControl abcControl;
    private global::System.Windows.Forms.CheckBox checkBoxAbcFilterOnlyA;
    private global::System.Windows.Forms.CheckBox checkBoxSortPreis;
    private global::System.Windows.Forms.GroupBox groupBoxPositionsdaten;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelPositionData;
    private global::System.Windows.Forms.RadioButton radioButtonPaRel;
    private global::System.Windows.Forms.Label labelPercentualPriceBezug;
    private global::System.Windows.Forms.CheckBox checkBoxValuePercentual;
    private global::System.Windows.Forms.CheckBox checkBoxValueGraphical;
    private global::System.Windows.Forms.CheckBox checkBoxValueAbsolut;
    private global::System.Windows.Forms.CheckBox checkBoxEinheitspreis;
    private global::System.Windows.Forms.CheckBox checkBoxPreisanteile;
    private global::System.Windows.Forms.CheckBox checkBoxAvgMinMax;
    private global::System.Windows.Forms.CheckBox checkBoxMengeEinheit;
    private global::System.Windows.Forms.Label labelDeviationBezug;
    private global::System.Windows.Forms.RadioButton radioButtonPaAbs;
    private global::System.Windows.Forms.CheckBox checkBoxCalcDiscountsInPosition;
    private global::AVALibrary.Selectors.ComboBoxPercentReference comboBoxPercentReferenceValue;
    private global::AVALibrary.Selectors.ComboBoxPercentReference comboBoxPercentReferenceDeviation;
    private global::System.Windows.Forms.RadioButton radioButtonAbwAbsPp;
    private global::System.Windows.Forms.RadioButton radioButtonAbwAbsEp;
    private global::System.Windows.Forms.CheckBox checkBoxDeviationAbs;
    private global::System.Windows.Forms.CheckBox checkBoxDeviationRel;
    private global::System.Windows.Forms.Panel panel1;
}
