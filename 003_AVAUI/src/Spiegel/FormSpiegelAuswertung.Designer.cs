using LanbeVio.UiControls;

namespace AVAUI.Spiegel;

public partial class FormSpiegelAuswertung : AvaForm
{
    #region Initialize und Stuff

    /// <summary>
    /// Builds the dialog layout; handlers wired here must exist in the other partial file.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.dataGridViewSummary = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tabPageOverview = new System.Windows.Forms.TabPage();
        this.tableLayoutPanelOverview = new System.Windows.Forms.TableLayoutPanel();
        this.panelGraphicalControls = new System.Windows.Forms.Panel();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.textBoxGraphYellow = new LanbeVio.UiControls.SydanixPercentTextBox();
        this.textBoxGraphRed = new LanbeVio.UiControls.SydanixPercentTextBox();
        this.checkBoxColorsRanking = new System.Windows.Forms.CheckBox();
        this.tabPageSpiegel = new System.Windows.Forms.TabPage();
        this.tableLayoutPanelPreisspiegel = new System.Windows.Forms.TableLayoutPanel();
        this.tabControlSettings = new System.Windows.Forms.TabControl();
        this.tabPageAnzeige = new System.Windows.Forms.TabPage();
        this.tableLayoutPanelPosGroup = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxOg = new System.Windows.Forms.CheckBox();
        this.checkBoxShowPositions = new System.Windows.Forms.CheckBox();
        this.checkBoxShowGroups = new System.Windows.Forms.CheckBox();
        this.checkBoxHg = new System.Windows.Forms.CheckBox();
        this.checkBoxLg = new System.Windows.Forms.CheckBox();
        this.checkBoxUlg = new System.Windows.Forms.CheckBox();
        this.checkBoxPositionDiscount = new System.Windows.Forms.CheckBox();
        this.checkBoxEinheitspreis = new System.Windows.Forms.CheckBox();
        this.groupBoxMisc = new System.Windows.Forms.GroupBox();
        this.checkBoxMeanMinMax = new System.Windows.Forms.CheckBox();
        this.checkBoxMenge = new System.Windows.Forms.CheckBox();
        this.checkBoxTheoreticalMinimum = new System.Windows.Forms.CheckBox();
        this.groupBoxPreisanteile = new System.Windows.Forms.GroupBox();
        this.radioButtonPaRel = new System.Windows.Forms.RadioButton();
        this.radioButtonPaAbs = new System.Windows.Forms.RadioButton();
        this.checkBoxPreisanteile = new System.Windows.Forms.CheckBox();
        this.groupBoxValues = new System.Windows.Forms.GroupBox();
        this.comboBoxPercentReferenceValue = new AVALibrary.Selectors.ComboBoxPercentReference();
        this.checkBoxValueAbsolut = new System.Windows.Forms.CheckBox();
        this.checkBoxValuePercentage = new System.Windows.Forms.CheckBox();
        this.checkBoxValueGraphic = new System.Windows.Forms.CheckBox();
        this.labelPercentBezug = new System.Windows.Forms.Label();
        this.groupBoxDeviation = new System.Windows.Forms.GroupBox();
        this.comboBoxPercentReferenceDeviation = new AVALibrary.Selectors.ComboBoxPercentReference();
        this.checkBoxDeviationRelative = new System.Windows.Forms.CheckBox();
        this.checkBoxDeviationAbsolut = new System.Windows.Forms.CheckBox();
        this.label4 = new System.Windows.Forms.Label();
        this.tabPageFilter = new System.Windows.Forms.TabPage();
        this.checkBoxOnlyWesentlich = new System.Windows.Forms.CheckBox();
        this.groupBoxEinheitFilter = new System.Windows.Forms.GroupBox();
        this.radioButtonOnlyStk = new System.Windows.Forms.RadioButton();
        this.radioButtonOnlyPa = new System.Windows.Forms.RadioButton();
        this.checkBoxEinheitFilter = new System.Windows.Forms.CheckBox();
        this.groupBoxPreisbereich = new System.Windows.Forms.GroupBox();
        this.label1 = new System.Windows.Forms.Label();
        this.checkTextBoxDeviationFilterMinPreis = new LanbeVio.UiControls.SydanixCheckTextBox();
        this.checkTextBoxDeviationFilterMaxPreis = new LanbeVio.UiControls.SydanixCheckTextBox();
        this.checkBoxPreisbereich = new System.Windows.Forms.CheckBox();
        this.checkBoxDeviationFilter = new System.Windows.Forms.CheckBox();
        this.groupBoxDeviationFilter = new System.Windows.Forms.GroupBox();
        this.comboBoxPercentReferenceDeviationFilter = new AVALibrary.Selectors.ComboBoxPercentReference();
        this.labelReference = new System.Windows.Forms.Label();
        this.checkBoxDeviationFilterRelative = new System.Windows.Forms.CheckBox();
        this.checkBoxDeviationFilterAbsolute = new System.Windows.Forms.CheckBox();
        this.textBoxDeviationFilterAbsolute = new LanbeVio.UiControls.SydanixPriceTextBox();
        this.radioButtonAnd = new System.Windows.Forms.RadioButton();
        this.radioButtonOr = new System.Windows.Forms.RadioButton();
        this.textBoxDeviationFilterRelative = new LanbeVio.UiControls.SydanixPercentTextBox();
        this.tabPageAnalysis = new System.Windows.Forms.TabPage();
        this.groupBoxSummenanteile = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanelRelativeSummen = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxHgSumRel = new System.Windows.Forms.CheckBox();
        this.checkBoxUlgSumRel = new System.Windows.Forms.CheckBox();
        this.checkBoxOgSumRel = new System.Windows.Forms.CheckBox();
        this.checkBoxLgSumRel = new System.Windows.Forms.CheckBox();
        this.checkBoxSummenanteile = new System.Windows.Forms.CheckBox();
        this.groupBoxAbc = new System.Windows.Forms.GroupBox();
        this.abcControl = new AVALibrary.PreisspiegelUi.AbcControl();
        this.checkBoxAbcFilterOnlyA = new System.Windows.Forms.CheckBox();
        this.checkBoxAbcWeight = new System.Windows.Forms.CheckBox();
        this.checkBoxAbcGroup = new System.Windows.Forms.CheckBox();
        this.dataGridViewSpiegel = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
        this.groupSelectorPreisspiegel = new AVALibrary.Selectors.GroupSelector();
        this.tabPageProjected = new System.Windows.Forms.TabPage();
        this.tableLayoutPanelProjectedTable = new System.Windows.Forms.TableLayoutPanel();
        this.dataGridViewProjectedTable = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
        this.tabPageSingle = new System.Windows.Forms.TabPage();
        this.tableLayoutPanelSingle = new System.Windows.Forms.TableLayoutPanel();
        this.dataGridViewEinzelauswertung = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
        this.panel1 = new System.Windows.Forms.Panel();
        this.labelSelectedBieter = new System.Windows.Forms.Label();
        this.comboBoxSelectedBieter = new AVALibrary.Selectors.ComboBoxSpiegelBieter();
        this.tabPageBieterluecken = new System.Windows.Forms.TabPage();
        this.buttonLangtext = new LanbeVio.UiControls.AvaButton();
        this.dataGridViewBieterluecken = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
        this.checkBoxCalcDiscountsInPosition = new System.Windows.Forms.CheckBox();
        this.buttonOK = new LanbeVio.UiControls.AvaButton();
        this.buttonExportExcel = new LanbeVio.UiControls.AvaButton();
        this.buttonCancel = new LanbeVio.UiControls.AvaButton();
        this.comboBoxVariante = new AVALibrary.Selectors.ComboBoxVariante();
        this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
        this.timerRefreshPositionDgv = new System.Windows.Forms.Timer(this.components);
        this.checkBoxNotUsedPositions = new System.Windows.Forms.CheckBox();
        this.checkBoxAutomaticRefresh = new System.Windows.Forms.CheckBox();
        this.buttonRefresh = new LanbeVio.UiControls.AvaButton();
        this.buttonCsvExport = new LanbeVio.UiControls.AvaButton();
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelBottomControls = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxSummarizeAllNachlass = new System.Windows.Forms.CheckBox();
        this.groupBoxVarianten = new System.Windows.Forms.GroupBox();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSummary)).BeginInit();
        this.tabControl.SuspendLayout();
        this.tabPageOverview.SuspendLayout();
        this.tableLayoutPanelOverview.SuspendLayout();
        this.panelGraphicalControls.SuspendLayout();
        this.tabPageSpiegel.SuspendLayout();
        this.tableLayoutPanelPreisspiegel.SuspendLayout();
        this.tabControlSettings.SuspendLayout();
        this.tabPageAnzeige.SuspendLayout();
        this.tableLayoutPanelPosGroup.SuspendLayout();
        this.groupBoxMisc.SuspendLayout();
        this.groupBoxPreisanteile.SuspendLayout();
        this.groupBoxValues.SuspendLayout();
        this.groupBoxDeviation.SuspendLayout();
        this.tabPageFilter.SuspendLayout();
        this.groupBoxEinheitFilter.SuspendLayout();
        this.groupBoxPreisbereich.SuspendLayout();
        this.groupBoxDeviationFilter.SuspendLayout();
        this.tabPageAnalysis.SuspendLayout();
        this.groupBoxSummenanteile.SuspendLayout();
        this.tableLayoutPanelRelativeSummen.SuspendLayout();
        this.groupBoxAbc.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpiegel)).BeginInit();
        this.tabPageProjected.SuspendLayout();
        this.tableLayoutPanelProjectedTable.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjectedTable)).BeginInit();
        this.tabPageSingle.SuspendLayout();
        this.tableLayoutPanelSingle.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEinzelauswertung)).BeginInit();
        this.panel1.SuspendLayout();
        this.tabPageBieterluecken.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBieterluecken)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
        this.tableLayoutPanelMain.SuspendLayout();
        this.tableLayoutPanelBottomControls.SuspendLayout();
        this.groupBoxVarianten.SuspendLayout();
        this.SuspendLayout();
        // 
        // dataGridViewSummary
        // 
        this.dataGridViewSummary.AllowUserToAddRows = false;
        this.dataGridViewSummary.AllowUserToDeleteRows = false;
        this.dataGridViewSummary.AllowUserToResizeColumns = false;
        this.dataGridViewSummary.AllowUserToResizeRows = false;
        this.dataGridViewSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.dataGridViewSummary.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridViewSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridViewSummary.EnableCompactMode = true;
        this.dataGridViewSummary.Location = new System.Drawing.Point(2, 236);
        this.dataGridViewSummary.Margin = new System.Windows.Forms.Padding(2);
        this.dataGridViewSummary.MultiSelect = false;
        this.dataGridViewSummary.Name = "dataGridViewSummary";
        this.dataGridViewSummary.RowHeadersVisible = false;
        this.dataGridViewSummary.RowTemplate.Height = 24;
        this.dataGridViewSummary.SelectedIndex = "";
        this.dataGridViewSummary.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.CellSelect;
        this.dataGridViewSummary.ShowCellToolTips = false;
        this.dataGridViewSummary.Size = new System.Drawing.Size(969, 200);
        this.dataGridViewSummary.TabIndex = 0;
        this.dataGridViewSummary.VirtualMode = true;
        // 
        // tabControl
        // 
        this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
        this.tableLayoutPanelMain.SetColumnSpan(this.tabControl, 2);
        this.tabControl.Controls.Add(this.tabPageOverview);
        this.tabControl.Controls.Add(this.tabPageSpiegel);
        this.tabControl.Controls.Add(this.tabPageProjected);
        this.tabControl.Controls.Add(this.tabPageSingle);
        this.tabControl.Controls.Add(this.tabPageBieterluecken);
        this.tabControl.ItemSize = new System.Drawing.Size(150, 26);
        this.tabControl.Location = new System.Drawing.Point(0, 0);
        this.tabControl.Margin = new System.Windows.Forms.Padding(0);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(985, 473);
        this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
        this.tabControl.TabIndex = 1;
        this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControlPositionen_SelectedIndexChanged);
        // 
        // tabPageOverview
        // 
        this.tabPageOverview.Controls.Add(this.tableLayoutPanelOverview);
        this.tabPageOverview.Location = new System.Drawing.Point(4, 27);
        this.tabPageOverview.Margin = new System.Windows.Forms.Padding(2);
        this.tabPageOverview.Name = "tabPageOverview";
        this.tabPageOverview.Padding = new System.Windows.Forms.Padding(2);
        this.tabPageOverview.Size = new System.Drawing.Size(977, 442);
        this.tabPageOverview.TabIndex = 0;
        this.tabPageOverview.Text = "Übersicht";
        this.tabPageOverview.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelOverview
        // 
        this.tableLayoutPanelOverview.ColumnCount = 1;
        this.tableLayoutPanelOverview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelOverview.Controls.Add(this.dataGridViewSummary, 0, 2);
        this.tableLayoutPanelOverview.Controls.Add(this.panelGraphicalControls, 0, 0);
        this.tableLayoutPanelOverview.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelOverview.Location = new System.Drawing.Point(2, 2);
        this.tableLayoutPanelOverview.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelOverview.Name = "tableLayoutPanelOverview";
        this.tableLayoutPanelOverview.RowCount = 3;
        this.tableLayoutPanelOverview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelOverview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanelOverview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanelOverview.Size = new System.Drawing.Size(973, 438);
        this.tableLayoutPanelOverview.TabIndex = 2;
        // 
        // panelGraphicalControls
        // 
        this.panelGraphicalControls.Controls.Add(this.label2);
        this.panelGraphicalControls.Controls.Add(this.label3);
        this.panelGraphicalControls.Controls.Add(this.textBoxGraphYellow);
        this.panelGraphicalControls.Controls.Add(this.textBoxGraphRed);
        this.panelGraphicalControls.Controls.Add(this.checkBoxColorsRanking);
        this.panelGraphicalControls.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelGraphicalControls.Location = new System.Drawing.Point(0, 0);
        this.panelGraphicalControls.Margin = new System.Windows.Forms.Padding(0);
        this.panelGraphicalControls.Name = "panelGraphicalControls";
        this.panelGraphicalControls.Size = new System.Drawing.Size(973, 31);
        this.panelGraphicalControls.TabIndex = 2;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(183, 8);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(30, 15);
        this.label2.TabIndex = 23;
        this.label2.Text = "gelb";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(282, 8);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(22, 15);
        this.label3.TabIndex = 24;
        this.label3.Text = "rot";
        this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxGraphYellow
        // 
        this.textBoxGraphYellow.BackColor = System.Drawing.SystemColors.Control;
        this.textBoxGraphYellow.DecimalDigits = 2;
        this.textBoxGraphYellow.DecimalValue = new decimal(new int[] {
        0,
        0,
        0,
        131072});
        this.textBoxGraphYellow.DelayedTextChangedTimeout = 3000;
        this.textBoxGraphYellow.InputMask = LanbeVio.UiControls.TextBoxInputMask.Price;
        this.textBoxGraphYellow.Location = new System.Drawing.Point(222, 5);
        this.textBoxGraphYellow.MaxValue = new decimal(new int[] {
        100,
        0,
        0,
        0});
        this.textBoxGraphYellow.MinValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.textBoxGraphYellow.Name = "textBoxGraphYellow";
        this.textBoxGraphYellow.ReadOnly = true;
        this.textBoxGraphYellow.Size = new System.Drawing.Size(53, 24);
        this.textBoxGraphYellow.TabIndex = 25;
        // 
        // textBoxGraphRed
        // 
        this.textBoxGraphRed.BackColor = System.Drawing.SystemColors.Control;
        this.textBoxGraphRed.DecimalDigits = 2;
        this.textBoxGraphRed.DecimalValue = new decimal(new int[] {
        0,
        0,
        0,
        131072});
        this.textBoxGraphRed.DelayedTextChangedTimeout = 3000;
        this.textBoxGraphRed.InputMask = LanbeVio.UiControls.TextBoxInputMask.Price;
        this.textBoxGraphRed.Location = new System.Drawing.Point(312, 5);
        this.textBoxGraphRed.MaxValue = new decimal(new int[] {
        100,
        0,
        0,
        0});
        this.textBoxGraphRed.MinValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.textBoxGraphRed.Name = "textBoxGraphRed";
        this.textBoxGraphRed.ReadOnly = true;
        this.textBoxGraphRed.Size = new System.Drawing.Size(54, 24);
        this.textBoxGraphRed.TabIndex = 26;
        // 
        // checkBoxColorsRanking
        // 
        this.checkBoxColorsRanking.AutoSize = true;
        this.checkBoxColorsRanking.Location = new System.Drawing.Point(4, 7);
        this.checkBoxColorsRanking.Margin = new System.Windows.Forms.Padding(27, 2, 4, 2);
        this.checkBoxColorsRanking.Name = "checkBoxColorsRanking";
        this.checkBoxColorsRanking.Size = new System.Drawing.Size(161, 19);
        this.checkBoxColorsRanking.TabIndex = 22;
        this.checkBoxColorsRanking.Text = "Farben nach Abweichung";
        this.checkBoxColorsRanking.UseVisualStyleBackColor = true;
        this.checkBoxColorsRanking.CheckedChanged += new System.EventHandler(this.checkBoxColorsRanking_CheckedChanged);
        // 
        // tabPageSpiegel
        // 
        this.tabPageSpiegel.Controls.Add(this.tableLayoutPanelPreisspiegel);
        this.tabPageSpiegel.Location = new System.Drawing.Point(4, 27);
        this.tabPageSpiegel.Margin = new System.Windows.Forms.Padding(2);
        this.tabPageSpiegel.Name = "tabPageSpiegel";
        this.tabPageSpiegel.Padding = new System.Windows.Forms.Padding(2);
        this.tabPageSpiegel.Size = new System.Drawing.Size(977, 442);
        this.tabPageSpiegel.TabIndex = 1;
        this.tabPageSpiegel.Text = "Preisspiegel";
        this.tabPageSpiegel.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelPreisspiegel
        // 
        this.tableLayoutPanelPreisspiegel.ColumnCount = 1;
        this.tableLayoutPanelPreisspiegel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelPreisspiegel.Controls.Add(this.tabControlSettings, 0, 0);
        this.tableLayoutPanelPreisspiegel.Controls.Add(this.dataGridViewSpiegel, 0, 2);
        this.tableLayoutPanelPreisspiegel.Controls.Add(this.groupSelectorPreisspiegel, 0, 1);
        this.tableLayoutPanelPreisspiegel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelPreisspiegel.Location = new System.Drawing.Point(2, 2);
        this.tableLayoutPanelPreisspiegel.Name = "tableLayoutPanelPreisspiegel";
        this.tableLayoutPanelPreisspiegel.RowCount = 3;
        this.tableLayoutPanelPreisspiegel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 180F));
        this.tableLayoutPanelPreisspiegel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
        this.tableLayoutPanelPreisspiegel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelPreisspiegel.Size = new System.Drawing.Size(973, 438);
        this.tableLayoutPanelPreisspiegel.TabIndex = 61;
        // 
        // tabControlSettings
        // 
        this.tabControlSettings.Alignment = System.Windows.Forms.TabAlignment.Left;
        this.tabControlSettings.Controls.Add(this.tabPageAnzeige);
        this.tabControlSettings.Controls.Add(this.tabPageFilter);
        this.tabControlSettings.Controls.Add(this.tabPageAnalysis);
        this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabControlSettings.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
        this.tabControlSettings.ItemSize = new System.Drawing.Size(27, 96);
        this.tabControlSettings.Location = new System.Drawing.Point(3, 3);
        this.tabControlSettings.Multiline = true;
        this.tabControlSettings.Name = "tabControlSettings";
        this.tabControlSettings.SelectedIndex = 0;
        this.tabControlSettings.Size = new System.Drawing.Size(967, 156);
        this.tabControlSettings.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
        this.tabControlSettings.TabIndex = 60;
        this.tabControlSettings.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControlProperties_DrawItem);
        this.tabControlSettings.SelectedIndexChanged += new System.EventHandler(this.tabControlDruckParams_SelectedIndexChanged);
        // 
        // tabPageAnzeige
        // 
        this.tabPageAnzeige.Controls.Add(this.tableLayoutPanelPosGroup);
        this.tabPageAnzeige.Controls.Add(this.checkBoxPositionDiscount);
        this.tabPageAnzeige.Controls.Add(this.checkBoxEinheitspreis);
        this.tabPageAnzeige.Controls.Add(this.groupBoxMisc);
        this.tabPageAnzeige.Controls.Add(this.groupBoxPreisanteile);
        this.tabPageAnzeige.Controls.Add(this.checkBoxPreisanteile);
        this.tabPageAnzeige.Controls.Add(this.groupBoxValues);
        this.tabPageAnzeige.Controls.Add(this.groupBoxDeviation);
        this.tabPageAnzeige.Location = new System.Drawing.Point(100, 4);
        this.tabPageAnzeige.Name = "tabPageAnzeige";
        this.tabPageAnzeige.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.tabPageAnzeige.Size = new System.Drawing.Size(863, 148);
        this.tabPageAnzeige.TabIndex = 0;
        this.tabPageAnzeige.Text = "Anzeige";
        this.tabPageAnzeige.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelPosGroup
        // 
        this.tableLayoutPanelPosGroup.ColumnCount = 1;
        this.tableLayoutPanelPosGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelPosGroup.Controls.Add(this.checkBoxOg, 0, 2);
        this.tableLayoutPanelPosGroup.Controls.Add(this.checkBoxShowPositions, 0, 5);
        this.tableLayoutPanelPosGroup.Controls.Add(this.checkBoxShowGroups, 0, 0);
        this.tableLayoutPanelPosGroup.Controls.Add(this.checkBoxHg, 0, 1);
        this.tableLayoutPanelPosGroup.Controls.Add(this.checkBoxLg, 0, 3);
        this.tableLayoutPanelPosGroup.Controls.Add(this.checkBoxUlg, 0, 4);
        this.tableLayoutPanelPosGroup.Location = new System.Drawing.Point(5, 8);
        this.tableLayoutPanelPosGroup.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelPosGroup.Name = "tableLayoutPanelPosGroup";
        this.tableLayoutPanelPosGroup.RowCount = 6;
        this.tableLayoutPanelPosGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelPosGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelPosGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelPosGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelPosGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelPosGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelPosGroup.Size = new System.Drawing.Size(184, 151);
        this.tableLayoutPanelPosGroup.TabIndex = 14;
        // 
        // checkBoxOg
        // 
        this.checkBoxOg.AutoSize = true;
        this.checkBoxOg.Checked = true;
        this.checkBoxOg.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxOg.Location = new System.Drawing.Point(20, 46);
        this.checkBoxOg.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
        this.checkBoxOg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxOg.Name = "checkBoxOg";
        this.checkBoxOg.Size = new System.Drawing.Size(97, 19);
        this.checkBoxOg.TabIndex = 6;
        this.checkBoxOg.Text = "Obergruppen";
        this.checkBoxOg.UseVisualStyleBackColor = true;
        this.checkBoxOg.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxShowPositions
        // 
        this.checkBoxShowPositions.AutoSize = true;
        this.checkBoxShowPositions.Checked = true;
        this.checkBoxShowPositions.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxShowPositions.Location = new System.Drawing.Point(3, 112);
        this.checkBoxShowPositions.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.checkBoxShowPositions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxShowPositions.Name = "checkBoxShowPositions";
        this.checkBoxShowPositions.Size = new System.Drawing.Size(82, 19);
        this.checkBoxShowPositions.TabIndex = 1;
        this.checkBoxShowPositions.Text = "Positionen";
        this.checkBoxShowPositions.UseVisualStyleBackColor = true;
        this.checkBoxShowPositions.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxShowGroups
        // 
        this.checkBoxShowGroups.AutoSize = true;
        this.checkBoxShowGroups.Checked = true;
        this.checkBoxShowGroups.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxShowGroups.Location = new System.Drawing.Point(3, 2);
        this.checkBoxShowGroups.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.checkBoxShowGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxShowGroups.Name = "checkBoxShowGroups";
        this.checkBoxShowGroups.Size = new System.Drawing.Size(72, 19);
        this.checkBoxShowGroups.TabIndex = 2;
        this.checkBoxShowGroups.Text = "Gruppen";
        this.checkBoxShowGroups.UseVisualStyleBackColor = true;
        this.checkBoxShowGroups.CheckedChanged += new System.EventHandler(this.checkBoxShowGroups_CheckedChanged);
        // 
        // checkBoxHg
        // 
        this.checkBoxHg.AutoSize = true;
        this.checkBoxHg.Checked = true;
        this.checkBoxHg.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxHg.Location = new System.Drawing.Point(20, 24);
        this.checkBoxHg.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
        this.checkBoxHg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxHg.Name = "checkBoxHg";
        this.checkBoxHg.Size = new System.Drawing.Size(104, 19);
        this.checkBoxHg.TabIndex = 3;
        this.checkBoxHg.Text = "Hauptgruppen";
        this.checkBoxHg.UseVisualStyleBackColor = true;
        this.checkBoxHg.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxLg
        // 
        this.checkBoxLg.AutoSize = true;
        this.checkBoxLg.Checked = true;
        this.checkBoxLg.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxLg.Location = new System.Drawing.Point(20, 68);
        this.checkBoxLg.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
        this.checkBoxLg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxLg.Name = "checkBoxLg";
        this.checkBoxLg.Size = new System.Drawing.Size(121, 19);
        this.checkBoxLg.TabIndex = 5;
        this.checkBoxLg.Text = "Leistungsgruppen";
        this.checkBoxLg.UseVisualStyleBackColor = true;
        this.checkBoxLg.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxUlg
        // 
        this.checkBoxUlg.AutoSize = true;
        this.checkBoxUlg.Checked = true;
        this.checkBoxUlg.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxUlg.Location = new System.Drawing.Point(20, 90);
        this.checkBoxUlg.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
        this.checkBoxUlg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxUlg.Name = "checkBoxUlg";
        this.checkBoxUlg.Size = new System.Drawing.Size(147, 19);
        this.checkBoxUlg.TabIndex = 4;
        this.checkBoxUlg.Text = "Unterleistungsgruppen";
        this.checkBoxUlg.UseVisualStyleBackColor = true;
        this.checkBoxUlg.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxPositionDiscount
        // 
        this.checkBoxPositionDiscount.AutoSize = true;
        this.checkBoxPositionDiscount.Enabled = false;
        this.checkBoxPositionDiscount.Location = new System.Drawing.Point(694, 120);
        this.checkBoxPositionDiscount.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxPositionDiscount.Name = "checkBoxPositionDiscount";
        this.checkBoxPositionDiscount.Size = new System.Drawing.Size(143, 19);
        this.checkBoxPositionDiscount.TabIndex = 58;
        this.checkBoxPositionDiscount.Text = "Positionsnachlass (EP)";
        this.checkBoxPositionDiscount.UseVisualStyleBackColor = true;
        this.checkBoxPositionDiscount.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxEinheitspreis
        // 
        this.checkBoxEinheitspreis.AutoSize = true;
        this.checkBoxEinheitspreis.Location = new System.Drawing.Point(199, 96);
        this.checkBoxEinheitspreis.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxEinheitspreis.Name = "checkBoxEinheitspreis";
        this.checkBoxEinheitspreis.Size = new System.Drawing.Size(92, 19);
        this.checkBoxEinheitspreis.TabIndex = 42;
        this.checkBoxEinheitspreis.Text = global::AVAUI.Properties.Resources.EinheitspreisDefault;
        this.checkBoxEinheitspreis.UseVisualStyleBackColor = true;
        this.checkBoxEinheitspreis.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // groupBoxMisc
        // 
        this.groupBoxMisc.Controls.Add(this.checkBoxMeanMinMax);
        this.groupBoxMisc.Controls.Add(this.checkBoxMenge);
        this.groupBoxMisc.Controls.Add(this.checkBoxTheoreticalMinimum);
        this.groupBoxMisc.Location = new System.Drawing.Point(687, 8);
        this.groupBoxMisc.Name = "groupBoxMisc";
        this.groupBoxMisc.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxMisc.Size = new System.Drawing.Size(169, 98);
        this.groupBoxMisc.TabIndex = 57;
        this.groupBoxMisc.TabStop = false;
        this.groupBoxMisc.Text = "Sonstiges";
        // 
        // checkBoxMeanMinMax
        // 
        this.checkBoxMeanMinMax.AutoSize = true;
        this.checkBoxMeanMinMax.Checked = true;
        this.checkBoxMeanMinMax.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxMeanMinMax.Location = new System.Drawing.Point(7, 22);
        this.checkBoxMeanMinMax.Name = "checkBoxMeanMinMax";
        this.checkBoxMeanMinMax.Size = new System.Drawing.Size(143, 19);
        this.checkBoxMeanMinMax.TabIndex = 41;
        this.checkBoxMeanMinMax.Text = "Mittelpreis, Min., Max.";
        this.checkBoxMeanMinMax.UseVisualStyleBackColor = true;
        this.checkBoxMeanMinMax.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxMenge
        // 
        this.checkBoxMenge.AutoSize = true;
        this.checkBoxMenge.Location = new System.Drawing.Point(6, 45);
        this.checkBoxMenge.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxMenge.Name = "checkBoxMenge";
        this.checkBoxMenge.Size = new System.Drawing.Size(105, 19);
        this.checkBoxMenge.TabIndex = 36;
        this.checkBoxMenge.Text = "Menge, Einheit";
        this.checkBoxMenge.UseVisualStyleBackColor = true;
        this.checkBoxMenge.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxTheoreticalMinimum
        // 
        this.checkBoxTheoreticalMinimum.AutoSize = true;
        this.checkBoxTheoreticalMinimum.Location = new System.Drawing.Point(6, 67);
        this.checkBoxTheoreticalMinimum.Name = "checkBoxTheoreticalMinimum";
        this.checkBoxTheoreticalMinimum.Size = new System.Drawing.Size(116, 19);
        this.checkBoxTheoreticalMinimum.TabIndex = 56;
        this.checkBoxTheoreticalMinimum.Text = "Theor. Minimum";
        this.checkBoxTheoreticalMinimum.UseVisualStyleBackColor = true;
        this.checkBoxTheoreticalMinimum.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // groupBoxPreisanteile
        // 
        this.groupBoxPreisanteile.Controls.Add(this.radioButtonPaRel);
        this.groupBoxPreisanteile.Controls.Add(this.radioButtonPaAbs);
        this.groupBoxPreisanteile.Enabled = false;
        this.groupBoxPreisanteile.Location = new System.Drawing.Point(315, 97);
        this.groupBoxPreisanteile.Name = "groupBoxPreisanteile";
        this.groupBoxPreisanteile.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxPreisanteile.Size = new System.Drawing.Size(145, 44);
        this.groupBoxPreisanteile.TabIndex = 43;
        this.groupBoxPreisanteile.TabStop = false;
        this.groupBoxPreisanteile.Text = "Preisanteile";
        // 
        // radioButtonPaRel
        // 
        this.radioButtonPaRel.AutoSize = true;
        this.radioButtonPaRel.Location = new System.Drawing.Point(84, 16);
        this.radioButtonPaRel.Name = "radioButtonPaRel";
        this.radioButtonPaRel.Size = new System.Drawing.Size(57, 19);
        this.radioButtonPaRel.TabIndex = 1;
        this.radioButtonPaRel.TabStop = true;
        this.radioButtonPaRel.Text = "relativ";
        this.radioButtonPaRel.UseVisualStyleBackColor = true;
        this.radioButtonPaRel.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // radioButtonPaAbs
        // 
        this.radioButtonPaAbs.AutoSize = true;
        this.radioButtonPaAbs.Location = new System.Drawing.Point(8, 16);
        this.radioButtonPaAbs.Name = "radioButtonPaAbs";
        this.radioButtonPaAbs.Size = new System.Drawing.Size(64, 19);
        this.radioButtonPaAbs.TabIndex = 0;
        this.radioButtonPaAbs.TabStop = true;
        this.radioButtonPaAbs.Text = "absolut";
        this.radioButtonPaAbs.UseVisualStyleBackColor = true;
        this.radioButtonPaAbs.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxPreisanteile
        // 
        this.checkBoxPreisanteile.AutoSize = true;
        this.checkBoxPreisanteile.Location = new System.Drawing.Point(302, 98);
        this.checkBoxPreisanteile.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxPreisanteile.Name = "checkBoxPreisanteile";
        this.checkBoxPreisanteile.Size = new System.Drawing.Size(15, 14);
        this.checkBoxPreisanteile.TabIndex = 41;
        this.checkBoxPreisanteile.UseVisualStyleBackColor = true;
        this.checkBoxPreisanteile.CheckedChanged += new System.EventHandler(this.checkBoxPreisanteile_CheckedChanged);
        // 
        // groupBoxValues
        // 
        this.groupBoxValues.Controls.Add(this.comboBoxPercentReferenceValue);
        this.groupBoxValues.Controls.Add(this.checkBoxValueAbsolut);
        this.groupBoxValues.Controls.Add(this.checkBoxValuePercentage);
        this.groupBoxValues.Controls.Add(this.checkBoxValueGraphic);
        this.groupBoxValues.Controls.Add(this.labelPercentBezug);
        this.groupBoxValues.Location = new System.Drawing.Point(192, 8);
        this.groupBoxValues.Name = "groupBoxValues";
        this.groupBoxValues.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxValues.Size = new System.Drawing.Size(275, 83);
        this.groupBoxValues.TabIndex = 52;
        this.groupBoxValues.TabStop = false;
        this.groupBoxValues.Text = "Positionspreis";
        // 
        // comboBoxPercentReferenceValue
        // 
        this.comboBoxPercentReferenceValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxPercentReferenceValue.FormattingEnabled = true;
        this.comboBoxPercentReferenceValue.Location = new System.Drawing.Point(59, 40);
        this.comboBoxPercentReferenceValue.Name = "comboBoxPercentReferenceValue";
        this.comboBoxPercentReferenceValue.Size = new System.Drawing.Size(140, 23);
        this.comboBoxPercentReferenceValue.TabIndex = 41;
        this.comboBoxPercentReferenceValue.SelectedIndexChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxValueAbsolut
        // 
        this.checkBoxValueAbsolut.AutoSize = true;
        this.checkBoxValueAbsolut.Location = new System.Drawing.Point(6, 17);
        this.checkBoxValueAbsolut.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxValueAbsolut.Name = "checkBoxValueAbsolut";
        this.checkBoxValueAbsolut.Size = new System.Drawing.Size(65, 19);
        this.checkBoxValueAbsolut.TabIndex = 40;
        this.checkBoxValueAbsolut.Text = "absolut";
        this.checkBoxValueAbsolut.UseVisualStyleBackColor = true;
        this.checkBoxValueAbsolut.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxValuePercentage
        // 
        this.checkBoxValuePercentage.AutoSize = true;
        this.checkBoxValuePercentage.Location = new System.Drawing.Point(162, 16);
        this.checkBoxValuePercentage.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxValuePercentage.Name = "checkBoxValuePercentage";
        this.checkBoxValuePercentage.Size = new System.Drawing.Size(85, 19);
        this.checkBoxValuePercentage.TabIndex = 37;
        this.checkBoxValuePercentage.Text = "prozentuell";
        this.checkBoxValuePercentage.UseVisualStyleBackColor = true;
        this.checkBoxValuePercentage.CheckedChanged += new System.EventHandler(this.checkBoxValue_CheckedChanged);
        // 
        // checkBoxValueGraphic
        // 
        this.checkBoxValueGraphic.AutoSize = true;
        this.checkBoxValueGraphic.Location = new System.Drawing.Point(80, 17);
        this.checkBoxValueGraphic.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxValueGraphic.Name = "checkBoxValueGraphic";
        this.checkBoxValueGraphic.Size = new System.Drawing.Size(78, 19);
        this.checkBoxValueGraphic.TabIndex = 38;
        this.checkBoxValueGraphic.Text = "graphisch";
        this.checkBoxValueGraphic.UseVisualStyleBackColor = true;
        this.checkBoxValueGraphic.CheckedChanged += new System.EventHandler(this.checkBoxValue_CheckedChanged);
        // 
        // labelPercentBezug
        // 
        this.labelPercentBezug.AutoSize = true;
        this.labelPercentBezug.Location = new System.Drawing.Point(7, 43);
        this.labelPercentBezug.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelPercentBezug.Name = "labelPercentBezug";
        this.labelPercentBezug.Size = new System.Drawing.Size(42, 15);
        this.labelPercentBezug.TabIndex = 39;
        this.labelPercentBezug.Text = "Bezug:";
        // 
        // groupBoxDeviation
        // 
        this.groupBoxDeviation.Controls.Add(this.comboBoxPercentReferenceDeviation);
        this.groupBoxDeviation.Controls.Add(this.checkBoxDeviationRelative);
        this.groupBoxDeviation.Controls.Add(this.checkBoxDeviationAbsolut);
        this.groupBoxDeviation.Controls.Add(this.label4);
        this.groupBoxDeviation.Location = new System.Drawing.Point(466, 8);
        this.groupBoxDeviation.Name = "groupBoxDeviation";
        this.groupBoxDeviation.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxDeviation.Size = new System.Drawing.Size(214, 98);
        this.groupBoxDeviation.TabIndex = 55;
        this.groupBoxDeviation.TabStop = false;
        this.groupBoxDeviation.Text = "Preisabweichung";
        // 
        // comboBoxPercentReferenceDeviation
        // 
        this.comboBoxPercentReferenceDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxPercentReferenceDeviation.FormattingEnabled = true;
        this.comboBoxPercentReferenceDeviation.Location = new System.Drawing.Point(65, 65);
        this.comboBoxPercentReferenceDeviation.Name = "comboBoxPercentReferenceDeviation";
        this.comboBoxPercentReferenceDeviation.Size = new System.Drawing.Size(140, 23);
        this.comboBoxPercentReferenceDeviation.TabIndex = 42;
        this.comboBoxPercentReferenceDeviation.SelectedIndexChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxDeviationRelative
        // 
        this.checkBoxDeviationRelative.AutoSize = true;
        this.checkBoxDeviationRelative.Location = new System.Drawing.Point(6, 40);
        this.checkBoxDeviationRelative.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxDeviationRelative.Name = "checkBoxDeviationRelative";
        this.checkBoxDeviationRelative.Size = new System.Drawing.Size(85, 19);
        this.checkBoxDeviationRelative.TabIndex = 37;
        this.checkBoxDeviationRelative.Text = "prozentuell";
        this.checkBoxDeviationRelative.UseVisualStyleBackColor = true;
        this.checkBoxDeviationRelative.CheckedChanged += new System.EventHandler(this.checkBoxDeviationAbsolut_CheckedChanged);
        // 
        // checkBoxDeviationAbsolut
        // 
        this.checkBoxDeviationAbsolut.AutoSize = true;
        this.checkBoxDeviationAbsolut.Location = new System.Drawing.Point(6, 16);
        this.checkBoxDeviationAbsolut.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxDeviationAbsolut.Name = "checkBoxDeviationAbsolut";
        this.checkBoxDeviationAbsolut.Size = new System.Drawing.Size(65, 19);
        this.checkBoxDeviationAbsolut.TabIndex = 38;
        this.checkBoxDeviationAbsolut.Text = "absolut";
        this.checkBoxDeviationAbsolut.UseVisualStyleBackColor = true;
        this.checkBoxDeviationAbsolut.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(7, 68);
        this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(42, 15);
        this.label4.TabIndex = 39;
        this.label4.Text = "Bezug:";
        // 
        // tabPageFilter
        // 
        this.tabPageFilter.Controls.Add(this.checkBoxOnlyWesentlich);
        this.tabPageFilter.Controls.Add(this.groupBoxEinheitFilter);
        this.tabPageFilter.Controls.Add(this.checkBoxEinheitFilter);
        this.tabPageFilter.Controls.Add(this.groupBoxPreisbereich);
        this.tabPageFilter.Controls.Add(this.checkBoxPreisbereich);
        this.tabPageFilter.Controls.Add(this.checkBoxDeviationFilter);
        this.tabPageFilter.Controls.Add(this.groupBoxDeviationFilter);
        this.tabPageFilter.Location = new System.Drawing.Point(100, 4);
        this.tabPageFilter.Name = "tabPageFilter";
        this.tabPageFilter.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.tabPageFilter.Size = new System.Drawing.Size(863, 148);
        this.tabPageFilter.TabIndex = 1;
        this.tabPageFilter.Text = "Filter";
        this.tabPageFilter.UseVisualStyleBackColor = true;
        // 
        // checkBoxOnlyWesentlich
        // 
        this.checkBoxOnlyWesentlich.AutoSize = true;
        this.checkBoxOnlyWesentlich.Location = new System.Drawing.Point(593, 90);
        this.checkBoxOnlyWesentlich.Name = "checkBoxOnlyWesentlich";
        this.checkBoxOnlyWesentlich.Size = new System.Drawing.Size(170, 19);
        this.checkBoxOnlyWesentlich.TabIndex = 63;
        this.checkBoxOnlyWesentlich.Text = "nur Wesentliche Positionen";
        this.checkBoxOnlyWesentlich.UseVisualStyleBackColor = true;
        this.checkBoxOnlyWesentlich.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // groupBoxEinheitFilter
        // 
        this.groupBoxEinheitFilter.Controls.Add(this.radioButtonOnlyStk);
        this.groupBoxEinheitFilter.Controls.Add(this.radioButtonOnlyPa);
        this.groupBoxEinheitFilter.Enabled = false;
        this.groupBoxEinheitFilter.Location = new System.Drawing.Point(616, 7);
        this.groupBoxEinheitFilter.Name = "groupBoxEinheitFilter";
        this.groupBoxEinheitFilter.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxEinheitFilter.Size = new System.Drawing.Size(209, 81);
        this.groupBoxEinheitFilter.TabIndex = 62;
        this.groupBoxEinheitFilter.TabStop = false;
        this.groupBoxEinheitFilter.Text = "Einheiten-Filter";
        // 
        // radioButtonOnlyStk
        // 
        this.radioButtonOnlyStk.AutoSize = true;
        this.radioButtonOnlyStk.Location = new System.Drawing.Point(7, 44);
        this.radioButtonOnlyStk.Name = "radioButtonOnlyStk";
        this.radioButtonOnlyStk.Size = new System.Drawing.Size(133, 19);
        this.radioButtonOnlyStk.TabIndex = 1;
        this.radioButtonOnlyStk.TabStop = true;
        this.radioButtonOnlyStk.Text = "Nur Stückpositionen";
        this.radioButtonOnlyStk.UseVisualStyleBackColor = true;
        this.radioButtonOnlyStk.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // radioButtonOnlyPa
        // 
        this.radioButtonOnlyPa.AutoSize = true;
        this.radioButtonOnlyPa.Location = new System.Drawing.Point(7, 17);
        this.radioButtonOnlyPa.Name = "radioButtonOnlyPa";
        this.radioButtonOnlyPa.Size = new System.Drawing.Size(151, 19);
        this.radioButtonOnlyPa.TabIndex = 0;
        this.radioButtonOnlyPa.TabStop = true;
        this.radioButtonOnlyPa.Text = "Nur Pauschalpositionen";
        this.radioButtonOnlyPa.UseVisualStyleBackColor = true;
        this.radioButtonOnlyPa.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxEinheitFilter
        // 
        this.checkBoxEinheitFilter.AutoSize = true;
        this.checkBoxEinheitFilter.Location = new System.Drawing.Point(589, 16);
        this.checkBoxEinheitFilter.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxEinheitFilter.Name = "checkBoxEinheitFilter";
        this.checkBoxEinheitFilter.Size = new System.Drawing.Size(15, 14);
        this.checkBoxEinheitFilter.TabIndex = 61;
        this.checkBoxEinheitFilter.UseVisualStyleBackColor = true;
        this.checkBoxEinheitFilter.CheckedChanged += new System.EventHandler(this.checkBoxEinheitFilter_CheckedChanged);
        // 
        // groupBoxPreisbereich
        // 
        this.groupBoxPreisbereich.Controls.Add(this.label1);
        this.groupBoxPreisbereich.Controls.Add(this.checkTextBoxDeviationFilterMinPreis);
        this.groupBoxPreisbereich.Controls.Add(this.checkTextBoxDeviationFilterMaxPreis);
        this.groupBoxPreisbereich.Enabled = false;
        this.groupBoxPreisbereich.Location = new System.Drawing.Point(354, 8);
        this.groupBoxPreisbereich.Name = "groupBoxPreisbereich";
        this.groupBoxPreisbereich.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxPreisbereich.Size = new System.Drawing.Size(231, 110);
        this.groupBoxPreisbereich.TabIndex = 60;
        this.groupBoxPreisbereich.TabStop = false;
        this.groupBoxPreisbereich.Text = "Preisbereich";
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(30, 82);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(138, 15);
        this.label1.TabIndex = 35;
        this.label1.Text = "Referenz: Mittelpreis (EP)";
        // 
        // checkTextBoxDeviationFilterMinPreis
        // 
        this.checkTextBoxDeviationFilterMinPreis.CheckBoxTitle = "Min. Preis";
        this.checkTextBoxDeviationFilterMinPreis.Checked = false;
        this.checkTextBoxDeviationFilterMinPreis.DecimalDigits = 2;
        this.checkTextBoxDeviationFilterMinPreis.DecimalValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.checkTextBoxDeviationFilterMinPreis.InitializeWithOne = false;
        this.checkTextBoxDeviationFilterMinPreis.Location = new System.Drawing.Point(0, 17);
        this.checkTextBoxDeviationFilterMinPreis.Margin = new System.Windows.Forms.Padding(0);
        this.checkTextBoxDeviationFilterMinPreis.Name = "checkTextBoxDeviationFilterMinPreis";
        this.checkTextBoxDeviationFilterMinPreis.Size = new System.Drawing.Size(224, 31);
        this.checkTextBoxDeviationFilterMinPreis.TabIndex = 34;
        this.checkTextBoxDeviationFilterMinPreis.CheckChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkTextBoxDeviationFilterMaxPreis
        // 
        this.checkTextBoxDeviationFilterMaxPreis.CheckBoxTitle = "Max. Preis";
        this.checkTextBoxDeviationFilterMaxPreis.Checked = false;
        this.checkTextBoxDeviationFilterMaxPreis.DecimalDigits = 2;
        this.checkTextBoxDeviationFilterMaxPreis.DecimalValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.checkTextBoxDeviationFilterMaxPreis.InitializeWithOne = false;
        this.checkTextBoxDeviationFilterMaxPreis.Location = new System.Drawing.Point(0, 48);
        this.checkTextBoxDeviationFilterMaxPreis.Margin = new System.Windows.Forms.Padding(0);
        this.checkTextBoxDeviationFilterMaxPreis.Name = "checkTextBoxDeviationFilterMaxPreis";
        this.checkTextBoxDeviationFilterMaxPreis.Size = new System.Drawing.Size(224, 31);
        this.checkTextBoxDeviationFilterMaxPreis.TabIndex = 33;
        this.checkTextBoxDeviationFilterMaxPreis.CheckChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxPreisbereich
        // 
        this.checkBoxPreisbereich.AutoSize = true;
        this.checkBoxPreisbereich.Location = new System.Drawing.Point(330, 17);
        this.checkBoxPreisbereich.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxPreisbereich.Name = "checkBoxPreisbereich";
        this.checkBoxPreisbereich.Size = new System.Drawing.Size(15, 14);
        this.checkBoxPreisbereich.TabIndex = 59;
        this.checkBoxPreisbereich.UseVisualStyleBackColor = true;
        this.checkBoxPreisbereich.CheckedChanged += new System.EventHandler(this.checkBoxPreisbereich_CheckedChanged);
        // 
        // checkBoxDeviationFilter
        // 
        this.checkBoxDeviationFilter.AutoSize = true;
        this.checkBoxDeviationFilter.Location = new System.Drawing.Point(21, 17);
        this.checkBoxDeviationFilter.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxDeviationFilter.Name = "checkBoxDeviationFilter";
        this.checkBoxDeviationFilter.Size = new System.Drawing.Size(15, 14);
        this.checkBoxDeviationFilter.TabIndex = 58;
        this.checkBoxDeviationFilter.UseVisualStyleBackColor = true;
        this.checkBoxDeviationFilter.CheckedChanged += new System.EventHandler(this.checkBoxDeviationFilter_CheckedChanged);
        // 
        // groupBoxDeviationFilter
        // 
        this.groupBoxDeviationFilter.Controls.Add(this.comboBoxPercentReferenceDeviationFilter);
        this.groupBoxDeviationFilter.Controls.Add(this.labelReference);
        this.groupBoxDeviationFilter.Controls.Add(this.checkBoxDeviationFilterRelative);
        this.groupBoxDeviationFilter.Controls.Add(this.checkBoxDeviationFilterAbsolute);
        this.groupBoxDeviationFilter.Controls.Add(this.textBoxDeviationFilterAbsolute);
        this.groupBoxDeviationFilter.Controls.Add(this.radioButtonAnd);
        this.groupBoxDeviationFilter.Controls.Add(this.radioButtonOr);
        this.groupBoxDeviationFilter.Controls.Add(this.textBoxDeviationFilterRelative);
        this.groupBoxDeviationFilter.Enabled = false;
        this.groupBoxDeviationFilter.Location = new System.Drawing.Point(44, 7);
        this.groupBoxDeviationFilter.Name = "groupBoxDeviationFilter";
        this.groupBoxDeviationFilter.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxDeviationFilter.Size = new System.Drawing.Size(280, 132);
        this.groupBoxDeviationFilter.TabIndex = 57;
        this.groupBoxDeviationFilter.TabStop = false;
        this.groupBoxDeviationFilter.Text = "Abweichende Pos filtern";
        // 
        // comboBoxPercentReferenceDeviationFilter
        // 
        this.comboBoxPercentReferenceDeviationFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxPercentReferenceDeviationFilter.FormattingEnabled = true;
        this.comboBoxPercentReferenceDeviationFilter.Location = new System.Drawing.Point(76, 100);
        this.comboBoxPercentReferenceDeviationFilter.Name = "comboBoxPercentReferenceDeviationFilter";
        this.comboBoxPercentReferenceDeviationFilter.Size = new System.Drawing.Size(185, 23);
        this.comboBoxPercentReferenceDeviationFilter.TabIndex = 65;
        // 
        // labelReference
        // 
        this.labelReference.AutoSize = true;
        this.labelReference.Location = new System.Drawing.Point(22, 104);
        this.labelReference.Name = "labelReference";
        this.labelReference.Size = new System.Drawing.Size(42, 15);
        this.labelReference.TabIndex = 64;
        this.labelReference.Text = "Bezug:";
        // 
        // checkBoxDeviationFilterRelative
        // 
        this.checkBoxDeviationFilterRelative.AutoSize = true;
        this.checkBoxDeviationFilterRelative.Checked = true;
        this.checkBoxDeviationFilterRelative.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxDeviationFilterRelative.Location = new System.Drawing.Point(7, 18);
        this.checkBoxDeviationFilterRelative.Name = "checkBoxDeviationFilterRelative";
        this.checkBoxDeviationFilterRelative.Size = new System.Drawing.Size(136, 19);
        this.checkBoxDeviationFilterRelative.TabIndex = 39;
        this.checkBoxDeviationFilterRelative.Text = "Rel. Abweichung [%]";
        this.checkBoxDeviationFilterRelative.UseVisualStyleBackColor = true;
        this.checkBoxDeviationFilterRelative.CheckedChanged += new System.EventHandler(this.checkBoxAbsRel_CheckedChanged);
        // 
        // checkBoxDeviationFilterAbsolute
        // 
        this.checkBoxDeviationFilterAbsolute.AutoSize = true;
        this.checkBoxDeviationFilterAbsolute.Location = new System.Drawing.Point(7, 70);
        this.checkBoxDeviationFilterAbsolute.Name = "checkBoxDeviationFilterAbsolute";
        this.checkBoxDeviationFilterAbsolute.Size = new System.Drawing.Size(119, 19);
        this.checkBoxDeviationFilterAbsolute.TabIndex = 37;
        this.checkBoxDeviationFilterAbsolute.Text = "Abs. Abweichung";
        this.checkBoxDeviationFilterAbsolute.UseVisualStyleBackColor = true;
        this.checkBoxDeviationFilterAbsolute.CheckedChanged += new System.EventHandler(this.checkBoxAbsRel_CheckedChanged);
        // 
        // textBoxDeviationFilterAbsolute
        // 
        this.textBoxDeviationFilterAbsolute.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
        this.textBoxDeviationFilterAbsolute.DecimalDigits = 2;
        this.textBoxDeviationFilterAbsolute.DecimalValue = new decimal(new int[] {
        0,
        0,
        0,
        131072});
        this.textBoxDeviationFilterAbsolute.DelayedTextChangedTimeout = 3000;
        this.textBoxDeviationFilterAbsolute.Enabled = false;
        this.textBoxDeviationFilterAbsolute.InputMask = LanbeVio.UiControls.TextBoxInputMask.Price;
        this.textBoxDeviationFilterAbsolute.Location = new System.Drawing.Point(159, 70);
        this.textBoxDeviationFilterAbsolute.MaxValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.textBoxDeviationFilterAbsolute.MinValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.textBoxDeviationFilterAbsolute.Name = "textBoxDeviationFilterAbsolute";
        this.textBoxDeviationFilterAbsolute.Size = new System.Drawing.Size(102, 24);
        this.textBoxDeviationFilterAbsolute.TabIndex = 38;
        this.textBoxDeviationFilterAbsolute.UserInputChanged += new System.EventHandler(this.textBoxDeviationFilter_UserInputChanged);
        // 
        // radioButtonAnd
        // 
        this.radioButtonAnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.radioButtonAnd.AutoSize = true;
        this.radioButtonAnd.Checked = true;
        this.radioButtonAnd.Enabled = false;
        this.radioButtonAnd.Location = new System.Drawing.Point(30, 45);
        this.radioButtonAnd.Name = "radioButtonAnd";
        this.radioButtonAnd.Size = new System.Drawing.Size(46, 19);
        this.radioButtonAnd.TabIndex = 35;
        this.radioButtonAnd.TabStop = true;
        this.radioButtonAnd.Text = "und";
        this.radioButtonAnd.UseMnemonic = false;
        this.radioButtonAnd.UseVisualStyleBackColor = true;
        this.radioButtonAnd.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // radioButtonOr
        // 
        this.radioButtonOr.AutoSize = true;
        this.radioButtonOr.Enabled = false;
        this.radioButtonOr.Location = new System.Drawing.Point(121, 44);
        this.radioButtonOr.Name = "radioButtonOr";
        this.radioButtonOr.Size = new System.Drawing.Size(49, 19);
        this.radioButtonOr.TabIndex = 36;
        this.radioButtonOr.Text = "oder";
        this.radioButtonOr.UseVisualStyleBackColor = true;
        this.radioButtonOr.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // textBoxDeviationFilterRelative
        // 
        this.textBoxDeviationFilterRelative.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(240)))));
        this.textBoxDeviationFilterRelative.DecimalDigits = 4;
        this.textBoxDeviationFilterRelative.DecimalValue = new decimal(new int[] {
        1000,
        0,
        0,
        131072});
        this.textBoxDeviationFilterRelative.DelayedTextChangedTimeout = 3000;
        this.textBoxDeviationFilterRelative.InputMask = LanbeVio.UiControls.TextBoxInputMask.Price;
        this.textBoxDeviationFilterRelative.Location = new System.Drawing.Point(160, 17);
        this.textBoxDeviationFilterRelative.MaxLength = 6;
        this.textBoxDeviationFilterRelative.MaxValue = new decimal(new int[] {
        100,
        0,
        0,
        0});
        this.textBoxDeviationFilterRelative.MinValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.textBoxDeviationFilterRelative.Name = "textBoxDeviationFilterRelative";
        this.textBoxDeviationFilterRelative.Size = new System.Drawing.Size(101, 24);
        this.textBoxDeviationFilterRelative.TabIndex = 2;
        this.textBoxDeviationFilterRelative.UserInputChanged += new System.EventHandler(this.textBoxDeviationFilter_UserInputChanged);
        // 
        // tabPageAnalysis
        // 
        this.tabPageAnalysis.Controls.Add(this.groupBoxSummenanteile);
        this.tabPageAnalysis.Controls.Add(this.checkBoxSummenanteile);
        this.tabPageAnalysis.Controls.Add(this.groupBoxAbc);
        this.tabPageAnalysis.Controls.Add(this.checkBoxAbcGroup);
        this.tabPageAnalysis.Location = new System.Drawing.Point(100, 4);
        this.tabPageAnalysis.Name = "tabPageAnalysis";
        this.tabPageAnalysis.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.tabPageAnalysis.Size = new System.Drawing.Size(863, 148);
        this.tabPageAnalysis.TabIndex = 2;
        this.tabPageAnalysis.Text = "Analyse";
        this.tabPageAnalysis.UseVisualStyleBackColor = true;
        // 
        // groupBoxSummenanteile
        // 
        this.groupBoxSummenanteile.Controls.Add(this.tableLayoutPanelRelativeSummen);
        this.groupBoxSummenanteile.Enabled = false;
        this.groupBoxSummenanteile.Location = new System.Drawing.Point(315, 7);
        this.groupBoxSummenanteile.Name = "groupBoxSummenanteile";
        this.groupBoxSummenanteile.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxSummenanteile.Size = new System.Drawing.Size(276, 123);
        this.groupBoxSummenanteile.TabIndex = 55;
        this.groupBoxSummenanteile.TabStop = false;
        this.groupBoxSummenanteile.Text = "Aktive Bezugsebenen";
        // 
        // tableLayoutPanelRelativeSummen
        // 
        this.tableLayoutPanelRelativeSummen.ColumnCount = 1;
        this.tableLayoutPanelRelativeSummen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelRelativeSummen.Controls.Add(this.checkBoxHgSumRel, 0, 0);
        this.tableLayoutPanelRelativeSummen.Controls.Add(this.checkBoxUlgSumRel, 0, 3);
        this.tableLayoutPanelRelativeSummen.Controls.Add(this.checkBoxOgSumRel, 0, 1);
        this.tableLayoutPanelRelativeSummen.Controls.Add(this.checkBoxLgSumRel, 0, 2);
        this.tableLayoutPanelRelativeSummen.Location = new System.Drawing.Point(4, 19);
        this.tableLayoutPanelRelativeSummen.Name = "tableLayoutPanelRelativeSummen";
        this.tableLayoutPanelRelativeSummen.RowCount = 5;
        this.tableLayoutPanelRelativeSummen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelRelativeSummen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelRelativeSummen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelRelativeSummen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelRelativeSummen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelRelativeSummen.Size = new System.Drawing.Size(268, 101);
        this.tableLayoutPanelRelativeSummen.TabIndex = 60;
        // 
        // checkBoxHgSumRel
        // 
        this.checkBoxHgSumRel.AutoSize = true;
        this.checkBoxHgSumRel.Checked = true;
        this.checkBoxHgSumRel.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxHgSumRel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.checkBoxHgSumRel.Location = new System.Drawing.Point(4, 2);
        this.checkBoxHgSumRel.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
        this.checkBoxHgSumRel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxHgSumRel.Name = "checkBoxHgSumRel";
        this.checkBoxHgSumRel.Size = new System.Drawing.Size(102, 19);
        this.checkBoxHgSumRel.TabIndex = 58;
        this.checkBoxHgSumRel.Text = "HG - Summen";
        this.checkBoxHgSumRel.UseVisualStyleBackColor = true;
        this.checkBoxHgSumRel.CheckedChanged += new System.EventHandler(this.Control_SaveAndReCalc);
        // 
        // checkBoxUlgSumRel
        // 
        this.checkBoxUlgSumRel.AutoSize = true;
        this.checkBoxUlgSumRel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.checkBoxUlgSumRel.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        this.checkBoxUlgSumRel.Location = new System.Drawing.Point(4, 74);
        this.checkBoxUlgSumRel.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
        this.checkBoxUlgSumRel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxUlgSumRel.Name = "checkBoxUlgSumRel";
        this.checkBoxUlgSumRel.Size = new System.Drawing.Size(107, 19);
        this.checkBoxUlgSumRel.TabIndex = 57;
        this.checkBoxUlgSumRel.Text = "ULG - Summen";
        this.checkBoxUlgSumRel.UseVisualStyleBackColor = true;
        this.checkBoxUlgSumRel.CheckedChanged += new System.EventHandler(this.Control_SaveAndReCalc);
        // 
        // checkBoxOgSumRel
        // 
        this.checkBoxOgSumRel.AutoSize = true;
        this.checkBoxOgSumRel.Checked = true;
        this.checkBoxOgSumRel.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxOgSumRel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.checkBoxOgSumRel.Location = new System.Drawing.Point(4, 26);
        this.checkBoxOgSumRel.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
        this.checkBoxOgSumRel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxOgSumRel.Name = "checkBoxOgSumRel";
        this.checkBoxOgSumRel.Size = new System.Drawing.Size(102, 19);
        this.checkBoxOgSumRel.TabIndex = 59;
        this.checkBoxOgSumRel.Text = "OG - Summen";
        this.checkBoxOgSumRel.UseVisualStyleBackColor = true;
        this.checkBoxOgSumRel.CheckedChanged += new System.EventHandler(this.Control_SaveAndReCalc);
        // 
        // checkBoxLgSumRel
        // 
        this.checkBoxLgSumRel.AutoSize = true;
        this.checkBoxLgSumRel.Checked = true;
        this.checkBoxLgSumRel.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxLgSumRel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.checkBoxLgSumRel.Location = new System.Drawing.Point(4, 50);
        this.checkBoxLgSumRel.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
        this.checkBoxLgSumRel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxLgSumRel.Name = "checkBoxLgSumRel";
        this.checkBoxLgSumRel.Size = new System.Drawing.Size(99, 19);
        this.checkBoxLgSumRel.TabIndex = 56;
        this.checkBoxLgSumRel.Text = "LG - Summen";
        this.checkBoxLgSumRel.UseVisualStyleBackColor = true;
        this.checkBoxLgSumRel.CheckedChanged += new System.EventHandler(this.Control_SaveAndReCalc);
        // 
        // checkBoxSummenanteile
        // 
        this.checkBoxSummenanteile.AutoSize = true;
        this.checkBoxSummenanteile.Location = new System.Drawing.Point(292, 17);
        this.checkBoxSummenanteile.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxSummenanteile.Name = "checkBoxSummenanteile";
        this.checkBoxSummenanteile.Size = new System.Drawing.Size(15, 14);
        this.checkBoxSummenanteile.TabIndex = 54;
        this.checkBoxSummenanteile.UseVisualStyleBackColor = true;
        this.checkBoxSummenanteile.CheckedChanged += new System.EventHandler(this.checkBoxSummenanteile_CheckedChanged);
        // 
        // groupBoxAbc
        // 
        this.groupBoxAbc.Controls.Add(this.abcControl);
        this.groupBoxAbc.Controls.Add(this.checkBoxAbcFilterOnlyA);
        this.groupBoxAbc.Controls.Add(this.checkBoxAbcWeight);
        this.groupBoxAbc.Enabled = false;
        this.groupBoxAbc.Location = new System.Drawing.Point(44, 7);
        this.groupBoxAbc.Name = "groupBoxAbc";
        this.groupBoxAbc.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxAbc.Size = new System.Drawing.Size(236, 93);
        this.groupBoxAbc.TabIndex = 52;
        this.groupBoxAbc.TabStop = false;
        this.groupBoxAbc.Text = "Abc - Analyse";
        // 
        // abcControl
        // 
        this.abcControl.Location = new System.Drawing.Point(1, 13);
        this.abcControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.abcControl.Name = "abcControl";
        this.abcControl.Size = new System.Drawing.Size(234, 32);
        this.abcControl.TabIndex = 60;
        this.abcControl.AbcUpdated += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxAbcFilterOnlyA
        // 
        this.checkBoxAbcFilterOnlyA.AutoSize = true;
        this.checkBoxAbcFilterOnlyA.Location = new System.Drawing.Point(6, 69);
        this.checkBoxAbcFilterOnlyA.Name = "checkBoxAbcFilterOnlyA";
        this.checkBoxAbcFilterOnlyA.Size = new System.Drawing.Size(166, 19);
        this.checkBoxAbcFilterOnlyA.TabIndex = 59;
        this.checkBoxAbcFilterOnlyA.Text = "nur A-Positionen anzeigen";
        this.checkBoxAbcFilterOnlyA.UseVisualStyleBackColor = true;
        this.checkBoxAbcFilterOnlyA.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxAbcWeight
        // 
        this.checkBoxAbcWeight.AutoSize = true;
        this.checkBoxAbcWeight.Location = new System.Drawing.Point(6, 47);
        this.checkBoxAbcWeight.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxAbcWeight.Name = "checkBoxAbcWeight";
        this.checkBoxAbcWeight.Size = new System.Drawing.Size(140, 19);
        this.checkBoxAbcWeight.TabIndex = 51;
        this.checkBoxAbcWeight.Text = "Gewichtung anzeigen";
        this.checkBoxAbcWeight.UseVisualStyleBackColor = true;
        this.checkBoxAbcWeight.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxAbcGroup
        // 
        this.checkBoxAbcGroup.AutoSize = true;
        this.checkBoxAbcGroup.Location = new System.Drawing.Point(21, 17);
        this.checkBoxAbcGroup.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxAbcGroup.Name = "checkBoxAbcGroup";
        this.checkBoxAbcGroup.Size = new System.Drawing.Size(15, 14);
        this.checkBoxAbcGroup.TabIndex = 53;
        this.checkBoxAbcGroup.UseVisualStyleBackColor = true;
        this.checkBoxAbcGroup.CheckedChanged += new System.EventHandler(this.checkBoxAbcGroup_CheckedChanged);
        // 
        // dataGridViewSpiegel
        // 
        this.dataGridViewSpiegel.AllowUserToAddRows = false;
        this.dataGridViewSpiegel.AllowUserToDeleteRows = false;
        this.dataGridViewSpiegel.AllowUserToResizeRows = false;
        this.dataGridViewSpiegel.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridViewSpiegel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridViewSpiegel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridViewSpiegel.EnableCompactMode = false;
        this.dataGridViewSpiegel.Location = new System.Drawing.Point(2, 212);
        this.dataGridViewSpiegel.Margin = new System.Windows.Forms.Padding(2);
        this.dataGridViewSpiegel.MultiSelect = false;
        this.dataGridViewSpiegel.Name = "dataGridViewSpiegel";
        this.dataGridViewSpiegel.RowHeadersVisible = false;
        this.dataGridViewSpiegel.RowTemplate.Height = 24;
        this.dataGridViewSpiegel.SelectedIndex = "";
        this.dataGridViewSpiegel.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.CellSelect;
        this.dataGridViewSpiegel.ShowCellToolTips = false;
        this.dataGridViewSpiegel.Size = new System.Drawing.Size(969, 224);
        this.dataGridViewSpiegel.TabIndex = 2;
        this.dataGridViewSpiegel.VirtualMode = true;
        this.dataGridViewSpiegel.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewPositionspreise_DataError);
        // 
        // groupSelectorPreisspiegel
        // 
        this.groupSelectorPreisspiegel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupSelectorPreisspiegel.EnableUlg = false;
        this.groupSelectorPreisspiegel.HideStichwort = false;
        this.groupSelectorPreisspiegel.Location = new System.Drawing.Point(2, 164);
        this.groupSelectorPreisspiegel.Margin = new System.Windows.Forms.Padding(2);
        this.groupSelectorPreisspiegel.MinimumSize = new System.Drawing.Size(0, 0);
        this.groupSelectorPreisspiegel.Name = "groupSelectorPreisspiegel";
        this.groupSelectorPreisspiegel.Size = new System.Drawing.Size(969, 52);
        this.groupSelectorPreisspiegel.TabIndex = 32;
        this.groupSelectorPreisspiegel.SelectedPosChanged += new System.EventHandler(this.groupSelectorPreisspiegel_SelectedLpChanged);
        // 
        // tabPageProjected
        // 
        this.tabPageProjected.Controls.Add(this.tableLayoutPanelProjectedTable);
        this.tabPageProjected.Location = new System.Drawing.Point(4, 27);
        this.tabPageProjected.Name = "tabPageProjected";
        this.tabPageProjected.Size = new System.Drawing.Size(977, 442);
        this.tabPageProjected.TabIndex = 4;
        this.tabPageProjected.Text = "Projizierte Tabelle";
        this.tabPageProjected.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelProjectedTable
        // 
        this.tableLayoutPanelProjectedTable.ColumnCount = 1;
        this.tableLayoutPanelProjectedTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelProjectedTable.Controls.Add(this.dataGridViewProjectedTable, 0, 2);
        this.tableLayoutPanelProjectedTable.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelProjectedTable.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelProjectedTable.Name = "tableLayoutPanelProjectedTable";
        this.tableLayoutPanelProjectedTable.RowCount = 3;
        this.tableLayoutPanelProjectedTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 180F));
        this.tableLayoutPanelProjectedTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
        this.tableLayoutPanelProjectedTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelProjectedTable.Size = new System.Drawing.Size(977, 442);
        this.tableLayoutPanelProjectedTable.TabIndex = 4;
        // 
        // dataGridViewProjectedTable
        // 
        this.dataGridViewProjectedTable.AllowUserToAddRows = false;
        this.dataGridViewProjectedTable.AllowUserToDeleteRows = false;
        this.dataGridViewProjectedTable.AllowUserToResizeRows = false;
        this.dataGridViewProjectedTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridViewProjectedTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridViewProjectedTable.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridViewProjectedTable.EnableCompactMode = false;
        this.dataGridViewProjectedTable.Location = new System.Drawing.Point(2, 212);
        this.dataGridViewProjectedTable.Margin = new System.Windows.Forms.Padding(2);
        this.dataGridViewProjectedTable.MultiSelect = false;
        this.dataGridViewProjectedTable.Name = "dataGridViewProjectedTable";
        this.dataGridViewProjectedTable.RowHeadersVisible = false;
        this.dataGridViewProjectedTable.RowTemplate.Height = 24;
        this.dataGridViewProjectedTable.SelectedIndex = "";
        this.dataGridViewProjectedTable.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.CellSelect;
        this.dataGridViewProjectedTable.ShowCellToolTips = false;
        this.dataGridViewProjectedTable.Size = new System.Drawing.Size(973, 228);
        this.dataGridViewProjectedTable.TabIndex = 3;
        this.dataGridViewProjectedTable.VirtualMode = true;
        // 
        // tabPageSingle
        // 
        this.tabPageSingle.Controls.Add(this.tableLayoutPanelSingle);
        this.tabPageSingle.Location = new System.Drawing.Point(4, 27);
        this.tabPageSingle.Name = "tabPageSingle";
        this.tabPageSingle.Size = new System.Drawing.Size(977, 442);
        this.tabPageSingle.TabIndex = 5;
        this.tabPageSingle.Text = "Einzelauswertung";
        this.tabPageSingle.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelSingle
        // 
        this.tableLayoutPanelSingle.ColumnCount = 2;
        this.tableLayoutPanelSingle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelSingle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 233F));
        this.tableLayoutPanelSingle.Controls.Add(this.dataGridViewEinzelauswertung, 0, 2);
        this.tableLayoutPanelSingle.Controls.Add(this.panel1, 1, 1);
        this.tableLayoutPanelSingle.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelSingle.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelSingle.Name = "tableLayoutPanelSingle";
        this.tableLayoutPanelSingle.RowCount = 3;
        this.tableLayoutPanelSingle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 180F));
        this.tableLayoutPanelSingle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
        this.tableLayoutPanelSingle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelSingle.Size = new System.Drawing.Size(977, 442);
        this.tableLayoutPanelSingle.TabIndex = 43;
        // 
        // dataGridViewEinzelauswertung
        // 
        this.dataGridViewEinzelauswertung.AllowUserToAddRows = false;
        this.dataGridViewEinzelauswertung.AllowUserToDeleteRows = false;
        this.dataGridViewEinzelauswertung.AllowUserToResizeRows = false;
        this.dataGridViewEinzelauswertung.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.dataGridViewEinzelauswertung.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridViewEinzelauswertung.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.tableLayoutPanelSingle.SetColumnSpan(this.dataGridViewEinzelauswertung, 2);
        this.dataGridViewEinzelauswertung.EnableCompactMode = false;
        this.dataGridViewEinzelauswertung.Location = new System.Drawing.Point(2, 212);
        this.dataGridViewEinzelauswertung.Margin = new System.Windows.Forms.Padding(2);
        this.dataGridViewEinzelauswertung.MultiSelect = false;
        this.dataGridViewEinzelauswertung.Name = "dataGridViewEinzelauswertung";
        this.dataGridViewEinzelauswertung.RowHeadersVisible = false;
        this.dataGridViewEinzelauswertung.RowTemplate.Height = 24;
        this.dataGridViewEinzelauswertung.SelectedIndex = "";
        this.dataGridViewEinzelauswertung.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.CellSelect;
        this.dataGridViewEinzelauswertung.ShowCellToolTips = false;
        this.dataGridViewEinzelauswertung.Size = new System.Drawing.Size(973, 228);
        this.dataGridViewEinzelauswertung.TabIndex = 42;
        this.dataGridViewEinzelauswertung.VirtualMode = true;
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.labelSelectedBieter);
        this.panel1.Controls.Add(this.comboBoxSelectedBieter);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel1.Location = new System.Drawing.Point(744, 162);
        this.panel1.Margin = new System.Windows.Forms.Padding(0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(233, 48);
        this.panel1.TabIndex = 43;
        // 
        // labelSelectedBieter
        // 
        this.labelSelectedBieter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.labelSelectedBieter.AutoSize = true;
        this.labelSelectedBieter.Location = new System.Drawing.Point(4, 1);
        this.labelSelectedBieter.Name = "labelSelectedBieter";
        this.labelSelectedBieter.Size = new System.Drawing.Size(92, 15);
        this.labelSelectedBieter.TabIndex = 41;
        this.labelSelectedBieter.Text = "gewählter Bieter";
        // 
        // comboBoxSelectedBieter
        // 
        this.comboBoxSelectedBieter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.comboBoxSelectedBieter.Location = new System.Drawing.Point(4, 17);
        this.comboBoxSelectedBieter.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.comboBoxSelectedBieter.MaximumSize = new System.Drawing.Size(0, 0);
        this.comboBoxSelectedBieter.MinimumSize = new System.Drawing.Size(0, 0);
        this.comboBoxSelectedBieter.Name = "comboBoxSelectedBieter";
        this.comboBoxSelectedBieter.ShowVirtualBieters = true;
        this.comboBoxSelectedBieter.Size = new System.Drawing.Size(220, 24);
        this.comboBoxSelectedBieter.TabIndex = 40;
        this.comboBoxSelectedBieter.SelectedBieterChanged += new System.EventHandler<LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Project.BieterClass>>(this.comboBoxSpiegelBieter_SelectedBieterChanged);
        // 
        // tabPageBieterluecken
        // 
        this.tabPageBieterluecken.Controls.Add(this.buttonLangtext);
        this.tabPageBieterluecken.Controls.Add(this.dataGridViewBieterluecken);
        this.tabPageBieterluecken.Location = new System.Drawing.Point(4, 27);
        this.tabPageBieterluecken.Name = "tabPageBieterluecken";
        this.tabPageBieterluecken.Padding = new System.Windows.Forms.Padding(4, 40, 4, 3);
        this.tabPageBieterluecken.Size = new System.Drawing.Size(977, 442);
        this.tabPageBieterluecken.TabIndex = 3;
        this.tabPageBieterluecken.Text = "Bieterlücken";
        this.tabPageBieterluecken.UseVisualStyleBackColor = true;
        // 
        // buttonLangtext
        // 
        this.buttonLangtext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonLangtext.Location = new System.Drawing.Point(860, 7);
        this.buttonLangtext.Name = "buttonLangtext";
        this.buttonLangtext.TabIndex = 35;
        this.buttonLangtext.Text = "Langtext";
        this.buttonLangtext.UseVisualStyleBackColor = true;
        this.buttonLangtext.Click += new System.EventHandler(this.buttonLangtext_Click);
        // 
        // dataGridViewBieterluecken
        // 
        this.dataGridViewBieterluecken.AllowUserToAddRows = false;
        this.dataGridViewBieterluecken.AllowUserToDeleteRows = false;
        this.dataGridViewBieterluecken.AllowUserToResizeRows = false;
        this.dataGridViewBieterluecken.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridViewBieterluecken.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridViewBieterluecken.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridViewBieterluecken.EnableCompactMode = false;
        this.dataGridViewBieterluecken.Location = new System.Drawing.Point(4, 40);
        this.dataGridViewBieterluecken.Margin = new System.Windows.Forms.Padding(0);
        this.dataGridViewBieterluecken.MultiSelect = false;
        this.dataGridViewBieterluecken.Name = "dataGridViewBieterluecken";
        this.dataGridViewBieterluecken.RowHeadersVisible = false;
        this.dataGridViewBieterluecken.RowTemplate.Height = 24;
        this.dataGridViewBieterluecken.SelectedIndex = "";
        this.dataGridViewBieterluecken.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.CellSelect;
        this.dataGridViewBieterluecken.ShowCellToolTips = false;
        this.dataGridViewBieterluecken.Size = new System.Drawing.Size(969, 399);
        this.dataGridViewBieterluecken.TabIndex = 34;
        this.dataGridViewBieterluecken.VirtualMode = true;
        this.dataGridViewBieterluecken.SelectedRowChanged += new System.EventHandler(this.dataGridViewBieterluecken_SelectionChanged);
        // 
        // checkBoxCalcDiscountsInPosition
        // 
        this.checkBoxCalcDiscountsInPosition.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.checkBoxCalcDiscountsInPosition.AutoSize = true;
        this.checkBoxCalcDiscountsInPosition.Location = new System.Drawing.Point(170, 6);
        this.checkBoxCalcDiscountsInPosition.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        this.checkBoxCalcDiscountsInPosition.Name = "checkBoxCalcDiscountsInPosition";
        this.checkBoxCalcDiscountsInPosition.Size = new System.Drawing.Size(144, 34);
        this.checkBoxCalcDiscountsInPosition.TabIndex = 59;
        this.checkBoxCalcDiscountsInPosition.Text = "Nachlässe direkt in Positionen einrechnen";
        this.tableLayoutPanelBottomControls.SetColumnSpan(this.checkBoxCalcDiscountsInPosition, 4);
        this.checkBoxCalcDiscountsInPosition.TextAlign = System.Drawing.ContentAlignment.BottomRight;
        this.checkBoxCalcDiscountsInPosition.UseVisualStyleBackColor = true;
        this.checkBoxCalcDiscountsInPosition.CheckedChanged += new System.EventHandler(this.checkBoxCalcDiscountsInPosition_CheckedChanged);
        // 
        // buttonOK
        // 
        this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonOK.Location = new System.Drawing.Point(426, 73);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.TabIndex = 30;
        this.buttonOK.Text = "Drucken";
        this.buttonOK.UseVisualStyleBackColor = true;
        this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
        // 
        // buttonExportExcel
        // 
        this.buttonExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonExportExcel.Location = new System.Drawing.Point(320, 73);
        this.buttonExportExcel.Name = "buttonExportExcel";
        this.buttonExportExcel.TabIndex = 2;
        this.buttonExportExcel.Text = "Excel - Export";
        this.buttonExportExcel.UseVisualStyleBackColor = true;
        this.buttonExportExcel.Click += new System.EventHandler(this.buttonExcelExport_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(532, 73);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.TabIndex = 31;
        this.buttonCancel.Text = "Schließen";
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // comboBoxVariante
        // 
        this.comboBoxVariante.Dock = System.Windows.Forms.DockStyle.Top;
        this.comboBoxVariante.Location = new System.Drawing.Point(30, 38);
        this.comboBoxVariante.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.comboBoxVariante.MaximumSize = new System.Drawing.Size(0, 0);
        this.comboBoxVariante.MinimumSize = new System.Drawing.Size(0, 0);
        this.comboBoxVariante.Name = "comboBoxVariante";
        this.comboBoxVariante.Size = new System.Drawing.Size(233, 24);
        this.comboBoxVariante.TabIndex = 30;
        this.comboBoxVariante.Value = null;
        // 
        // avaErrorProvider
        // 
        this.avaErrorProvider.ContainerControl = this;
        // 
        // timerRefreshPositionDgv
        // 
        this.timerRefreshPositionDgv.Interval = 1000;
        this.timerRefreshPositionDgv.Tick += new System.EventHandler(this.timerRefreshPositionDgv_Tick);
        // 
        // checkBoxNotUsedPositions
        // 
        this.checkBoxNotUsedPositions.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.checkBoxNotUsedPositions.AutoSize = true;
        this.checkBoxNotUsedPositions.Location = new System.Drawing.Point(30, 69);
        this.checkBoxNotUsedPositions.Name = "checkBoxNotUsedPositions";
        this.checkBoxNotUsedPositions.Size = new System.Drawing.Size(248, 19);
        this.checkBoxNotUsedPositions.TabIndex = 59;
        this.checkBoxNotUsedPositions.Text = "Nicht berücksichtigte Positionen anzeigen";
        this.checkBoxNotUsedPositions.UseVisualStyleBackColor = true;
        this.checkBoxNotUsedPositions.CheckedChanged += new System.EventHandler(this.Control_SaveAndRedraw);
        // 
        // checkBoxAutomaticRefresh
        // 
        this.checkBoxAutomaticRefresh.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.checkBoxAutomaticRefresh.AutoSize = true;
        this.checkBoxAutomaticRefresh.Checked = true;
        this.checkBoxAutomaticRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
        this.tableLayoutPanelBottomControls.SetColumnSpan(this.checkBoxAutomaticRefresh, 2);
        this.checkBoxAutomaticRefresh.Location = new System.Drawing.Point(365, 48);
        this.checkBoxAutomaticRefresh.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        this.checkBoxAutomaticRefresh.Name = "checkBoxAutomaticRefresh";
        this.checkBoxAutomaticRefresh.Size = new System.Drawing.Size(161, 19);
        this.checkBoxAutomaticRefresh.TabIndex = 33;
        this.checkBoxAutomaticRefresh.Text = "automatisch aktualisieren";
        this.checkBoxAutomaticRefresh.UseVisualStyleBackColor = true;
        this.checkBoxAutomaticRefresh.CheckedChanged += new System.EventHandler(this.checkBoxAutomaticRefresh_CheckedChanged);
        // 
        // buttonRefresh
        // 
        this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonRefresh.Enabled = false;
        this.buttonRefresh.Location = new System.Drawing.Point(532, 43);
        this.buttonRefresh.Name = "buttonRefresh";
        this.buttonRefresh.TabIndex = 34;
        this.buttonRefresh.Text = "Aktualisieren";
        this.buttonRefresh.UseVisualStyleBackColor = true;
        this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
        // 
        // buttonCsvExport
        // 
        this.buttonCsvExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonCsvExport.Location = new System.Drawing.Point(214, 73);
        this.buttonCsvExport.Name = "buttonCsvExport";
        this.buttonCsvExport.TabIndex = 60;
        this.buttonCsvExport.Text = "CSV - Export";
        this.buttonCsvExport.UseVisualStyleBackColor = true;
        this.buttonCsvExport.Click += new System.EventHandler(this.buttonCSV_Click);
        // 
        // tableLayoutPanelMain
        // 
        this.tableLayoutPanelMain.ColumnCount = 2;
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 350F));
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelBottomControls, 1, 1);
        this.tableLayoutPanelMain.Controls.Add(this.tabControl, 0, 0);
        this.tableLayoutPanelMain.Controls.Add(this.groupBoxVarianten, 0, 1);
        this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        this.tableLayoutPanelMain.RowCount = 2;
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
        this.tableLayoutPanelMain.Size = new System.Drawing.Size(985, 573);
        this.tableLayoutPanelMain.TabIndex = 61;
        // 
        // tableLayoutPanelBottomControls
        // 
        this.tableLayoutPanelBottomControls.ColumnCount = 4;
        this.tableLayoutPanelBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanelBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanelBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanelBottomControls.Controls.Add(this.buttonRefresh, 3, 1);
        this.tableLayoutPanelBottomControls.Controls.Add(this.buttonCsvExport, 0, 2);
        this.tableLayoutPanelBottomControls.Controls.Add(this.buttonCancel, 3, 2);
        this.tableLayoutPanelBottomControls.Controls.Add(this.buttonExportExcel, 1, 2);
        this.tableLayoutPanelBottomControls.Controls.Add(this.buttonOK, 2, 2);
        this.tableLayoutPanelBottomControls.Controls.Add(this.checkBoxAutomaticRefresh, 1, 1);
        this.tableLayoutPanelBottomControls.Controls.Add(this.checkBoxCalcDiscountsInPosition, 0, 0);
        this.tableLayoutPanelBottomControls.Controls.Add(this.checkBoxSummarizeAllNachlass, 0, 1);
        this.tableLayoutPanelBottomControls.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelBottomControls.Location = new System.Drawing.Point(350, 473);
        this.tableLayoutPanelBottomControls.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelBottomControls.Name = "tableLayoutPanelBottomControls";
        this.tableLayoutPanelBottomControls.RowCount = 3;
        this.tableLayoutPanelBottomControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelBottomControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelBottomControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelBottomControls.Size = new System.Drawing.Size(635, 100);
        this.tableLayoutPanelBottomControls.TabIndex = 62;
        // 
        // checkBoxSummarizeAllNachlass
        // 
        this.checkBoxSummarizeAllNachlass.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.checkBoxSummarizeAllNachlass.AutoSize = true;
        this.checkBoxSummarizeAllNachlass.Location = new System.Drawing.Point(128, 43);
        this.checkBoxSummarizeAllNachlass.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        this.checkBoxSummarizeAllNachlass.Name = "checkBoxSummarizeAllNachlass";
        this.checkBoxSummarizeAllNachlass.Size = new System.Drawing.Size(186, 19);
        this.checkBoxSummarizeAllNachlass.TabIndex = 61;
        this.checkBoxSummarizeAllNachlass.Text = "Gruppennachlässe kumulieren";
        this.checkBoxSummarizeAllNachlass.UseVisualStyleBackColor = true;
        this.checkBoxSummarizeAllNachlass.CheckedChanged += new System.EventHandler(this.checkBoxSummarizeAllNachlass_CheckedChanged);
        // 
        // groupBoxVarianten
        // 
        this.groupBoxVarianten.Controls.Add(this.comboBoxVariante);
        this.groupBoxVarianten.Controls.Add(this.checkBoxNotUsedPositions);
        this.groupBoxVarianten.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxVarianten.Location = new System.Drawing.Point(3, 476);
        this.groupBoxVarianten.Name = "groupBoxVarianten";
        this.groupBoxVarianten.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxVarianten.Size = new System.Drawing.Size(344, 94);
        this.groupBoxVarianten.TabIndex = 2;
        this.groupBoxVarianten.TabStop = false;
        this.groupBoxVarianten.Text = "Varianten";
        // 
        // FormSpiegelAuswertung
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(985, 573);
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Margin = new System.Windows.Forms.Padding(2);
        this.MinimumSize = new System.Drawing.Size(1001, 582);
        this.Name = "FormSpiegelAuswertung";
        this.Text = "Preisspiegel - Auswertung";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSpiegelAuswertung_FormClosing);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSummary)).EndInit();
        this.tabControl.ResumeLayout(false);
        this.tabPageOverview.ResumeLayout(false);
        this.tableLayoutPanelOverview.ResumeLayout(false);
        this.panelGraphicalControls.ResumeLayout(false);
        this.panelGraphicalControls.PerformLayout();
        this.tabPageSpiegel.ResumeLayout(false);
        this.tableLayoutPanelPreisspiegel.ResumeLayout(false);
        this.tabControlSettings.ResumeLayout(false);
        this.tabPageAnzeige.ResumeLayout(false);
        this.tabPageAnzeige.PerformLayout();
        this.tableLayoutPanelPosGroup.ResumeLayout(false);
        this.tableLayoutPanelPosGroup.PerformLayout();
        this.groupBoxMisc.ResumeLayout(false);
        this.groupBoxMisc.PerformLayout();
        this.groupBoxPreisanteile.ResumeLayout(false);
        this.groupBoxPreisanteile.PerformLayout();
        this.groupBoxValues.ResumeLayout(false);
        this.groupBoxValues.PerformLayout();
        this.groupBoxDeviation.ResumeLayout(false);
        this.groupBoxDeviation.PerformLayout();
        this.tabPageFilter.ResumeLayout(false);
        this.tabPageFilter.PerformLayout();
        this.groupBoxEinheitFilter.ResumeLayout(false);
        this.groupBoxEinheitFilter.PerformLayout();
        this.groupBoxPreisbereich.ResumeLayout(false);
        this.groupBoxPreisbereich.PerformLayout();
        this.groupBoxDeviationFilter.ResumeLayout(false);
        this.groupBoxDeviationFilter.PerformLayout();
        this.tabPageAnalysis.ResumeLayout(false);
        this.tabPageAnalysis.PerformLayout();
        this.groupBoxSummenanteile.ResumeLayout(false);
        this.tableLayoutPanelRelativeSummen.ResumeLayout(false);
        this.tableLayoutPanelRelativeSummen.PerformLayout();
        this.groupBoxAbc.ResumeLayout(false);
        this.groupBoxAbc.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpiegel)).EndInit();
        this.tabPageProjected.ResumeLayout(false);
        this.tableLayoutPanelProjectedTable.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjectedTable)).EndInit();
        this.tabPageSingle.ResumeLayout(false);
        this.tableLayoutPanelSingle.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEinzelauswertung)).EndInit();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.tabPageBieterluecken.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBieterluecken)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelBottomControls.ResumeLayout(false);
        this.tableLayoutPanelBottomControls.PerformLayout();
        this.groupBoxVarianten.ResumeLayout(false);
        this.groupBoxVarianten.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion

}
