namespace AVALibrary.Ifc;

partial class MassenCurtainWall
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.BindingSource bindingSource;
    private MassenReferenceControl massenReferenceControl;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageValues;
    private System.Windows.Forms.GroupBox groupBoxMassencode;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMassencodes;
    private System.Windows.Forms.Label labelBruttoWandflaeche;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxGrossSideArea;
    private System.Windows.Forms.Label labelWandflaeche;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxNetSideArea;
    private System.Windows.Forms.Label labelLaenge;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxLaenge;



    private System.Windows.Forms.TabPage tabPageDetails;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetails1;
    private LanbeVio.UiControls.SydanixTextBox textBoxReference;
    private System.Windows.Forms.Label labelStatus;
    private Selectors.Ifc.ComboBoxIfcStatusType comboBoxIfcElementStatus;
    private System.Windows.Forms.Label labelAcousticRating;
    private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxIsExternal;
    private LanbeVio.UiControls.SydanixTextBox textBoxAcousticRating;
    private System.Windows.Forms.Label labelFireRating;
    private LanbeVio.UiControls.SydanixTextBox textBoxFireRating;
    private System.Windows.Forms.Label labelReference;
    private System.Windows.Forms.Label labelType;
    private Selectors.Ifc.ComboBoxIfcCurtainWallType comboBoxIfcCurtainWallType;
    private System.Windows.Forms.Label labelThermalTransmittance;
    private LanbeVio.UiControls.SydanixTextBox textBoxThermalTransmittance;
    private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxCombustible;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxHoehe;
    private System.Windows.Forms.Label labelSurfaceSpreadOfFlame;
    private LanbeVio.UiControls.SydanixTextBox textBoxSurfaceSpreadOfFlame;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxStaerke;
    private System.Windows.Forms.Label labelHoehe;
    private System.Windows.Forms.Label labelStaerke;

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
        massenReferenceControl = new MassenReferenceControl();
        bindingSource = new System.Windows.Forms.BindingSource(components);
        tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        tabControl = new System.Windows.Forms.TabControl();
        tabPageValues = new System.Windows.Forms.TabPage();
        groupBoxMassencode = new System.Windows.Forms.GroupBox();
        tableLayoutPanelMassencodes = new System.Windows.Forms.TableLayoutPanel();
        textBoxLaenge = new LanbeVio.UiControls.SydanixMengenTextBox();
        labelWandflaeche = new System.Windows.Forms.Label();
        labelBruttoWandflaeche = new System.Windows.Forms.Label();
        textBoxNetSideArea = new LanbeVio.UiControls.SydanixMengenTextBox();
        textBoxGrossSideArea = new LanbeVio.UiControls.SydanixMengenTextBox();
        textBoxHoehe = new LanbeVio.UiControls.SydanixMengenTextBox();
        textBoxStaerke = new LanbeVio.UiControls.SydanixMengenTextBox();
        labelHoehe = new System.Windows.Forms.Label();
        labelLaenge = new System.Windows.Forms.Label();
        labelStaerke = new System.Windows.Forms.Label();
        tabPageDetails = new System.Windows.Forms.TabPage();
        tableLayoutPanelDetails1 = new System.Windows.Forms.TableLayoutPanel();
        labelSurfaceSpreadOfFlame = new System.Windows.Forms.Label();
        textBoxSurfaceSpreadOfFlame = new LanbeVio.UiControls.SydanixTextBox();
        textBoxReference = new LanbeVio.UiControls.SydanixTextBox();
        labelStatus = new System.Windows.Forms.Label();
        comboBoxIfcElementStatus = new Selectors.Ifc.ComboBoxIfcStatusType();
        labelAcousticRating = new System.Windows.Forms.Label();
        checkBoxIsExternal = new LanbeVio.UiControls.AvaTriStateCheckBox();
        textBoxAcousticRating = new LanbeVio.UiControls.SydanixTextBox();
        labelFireRating = new System.Windows.Forms.Label();
        textBoxFireRating = new LanbeVio.UiControls.SydanixTextBox();
        labelReference = new System.Windows.Forms.Label();
        labelType = new System.Windows.Forms.Label();
        comboBoxIfcCurtainWallType = new Selectors.Ifc.ComboBoxIfcCurtainWallType();
        labelThermalTransmittance = new System.Windows.Forms.Label();
        textBoxThermalTransmittance = new LanbeVio.UiControls.SydanixTextBox();
        checkBoxCombustible = new LanbeVio.UiControls.AvaTriStateCheckBox();
        ((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
        tableLayoutPanelMain.SuspendLayout();
        tabControl.SuspendLayout();
        tabPageValues.SuspendLayout();
        groupBoxMassencode.SuspendLayout();
        tableLayoutPanelMassencodes.SuspendLayout();
        tabPageDetails.SuspendLayout();
        tableLayoutPanelDetails1.SuspendLayout();
        SuspendLayout();
        // 
        // massenReferenceControl
        // 
        massenReferenceControl.Location = new System.Drawing.Point(0, 0);
        massenReferenceControl.Margin = new System.Windows.Forms.Padding(0);
        massenReferenceControl.Name = "massenReferenceControl";
        massenReferenceControl.ShowRefreshIfc = true;
        massenReferenceControl.Size = new System.Drawing.Size(448, 27);
        massenReferenceControl.TabIndex = 38;
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.ColumnCount = 1;
        tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMain.Controls.Add(massenReferenceControl, 0, 0);
        tableLayoutPanelMain.Controls.Add(tabControl, 0, 1);
        tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 2;
        tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMain.Size = new System.Drawing.Size(454, 250);
        tableLayoutPanelMain.TabIndex = 39;
        // 
        // tabControl
        // 
        tabControl.Controls.Add(tabPageValues);
        tabControl.Controls.Add(tabPageDetails);
        tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        tabControl.Location = new System.Drawing.Point(3, 30);
        tabControl.Name = "tabControl";
        tabControl.SelectedIndex = 0;
        tabControl.Size = new System.Drawing.Size(448, 217);
        tabControl.TabIndex = 39;
        // 
        // tabPageValues
        // 
        tabPageValues.Controls.Add(groupBoxMassencode);
        tabPageValues.Location = new System.Drawing.Point(4, 22);
        tabPageValues.Name = "tabPageValues";
        tabPageValues.Padding = new System.Windows.Forms.Padding(3);
        tabPageValues.Size = new System.Drawing.Size(440, 191);
        tabPageValues.TabIndex = 0;
        tabPageValues.Text = "Werte";
        tabPageValues.UseVisualStyleBackColor = true;
        tabPageValues.AutoScroll = true;
        // 
        // groupBoxMassencode
        // 
        groupBoxMassencode.Controls.Add(tableLayoutPanelMassencodes);
        groupBoxMassencode.Location = new System.Drawing.Point(3, 3);
        groupBoxMassencode.Name = "groupBoxMassencode";
        groupBoxMassencode.Padding = new System.Windows.Forms.Padding(3);
        groupBoxMassencode.Dock = System.Windows.Forms.DockStyle.Top;
        groupBoxMassencode.AutoSize = true;
        groupBoxMassencode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        groupBoxMassencode.Size = new System.Drawing.Size(434, 185);
        groupBoxMassencode.TabIndex = 13;
        groupBoxMassencode.TabStop = false;
        groupBoxMassencode.Text = "Massencode";
        // 
        // tableLayoutPanelMassencodes
        // 
        tableLayoutPanelMassencodes.ColumnCount = 5;
        tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
        tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
        tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
        tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
        tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMassencodes.Controls.Add(textBoxLaenge, 1, 0);
        tableLayoutPanelMassencodes.Controls.Add(labelWandflaeche, 2, 1);
        tableLayoutPanelMassencodes.Controls.Add(labelBruttoWandflaeche, 2, 0);
        tableLayoutPanelMassencodes.Controls.Add(textBoxNetSideArea, 3, 1);
        tableLayoutPanelMassencodes.Controls.Add(textBoxGrossSideArea, 3, 0);
        tableLayoutPanelMassencodes.Controls.Add(textBoxHoehe, 1, 1);
        tableLayoutPanelMassencodes.Controls.Add(textBoxStaerke, 1, 2);
        tableLayoutPanelMassencodes.Controls.Add(labelHoehe, 0, 1);
        tableLayoutPanelMassencodes.Controls.Add(labelLaenge, 0, 0);
        tableLayoutPanelMassencodes.Controls.Add(labelStaerke, 0, 2);
        tableLayoutPanelMassencodes.Location = new System.Drawing.Point(3, 16);
        tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
        tableLayoutPanelMassencodes.Dock = System.Windows.Forms.DockStyle.Top;
        tableLayoutPanelMassencodes.AutoSize = true;
        tableLayoutPanelMassencodes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        tableLayoutPanelMassencodes.RowCount = 3;
        tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanelMassencodes.Size = new System.Drawing.Size(428, 166);
        tableLayoutPanelMassencodes.TabIndex = 10;
        // 
        // textBoxLaenge
        // 
        textBoxLaenge.DecimalDigits = 3;
        textBoxLaenge.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxLaenge.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxLaenge.Location = new System.Drawing.Point(103, 30);
        textBoxLaenge.Name = "textBoxLaenge";
        textBoxLaenge.TabIndex = 1;
        // 
        // labelWandflaeche
        // 
        labelWandflaeche.AutoSize = true;
        labelWandflaeche.Dock = System.Windows.Forms.DockStyle.Fill;
        labelWandflaeche.Location = new System.Drawing.Point(203, 27);
        labelWandflaeche.Name = "labelWandflaeche";
        labelWandflaeche.Size = new System.Drawing.Size(94, 27);
        labelWandflaeche.TabIndex = 7;
        labelWandflaeche.Text = "Netto\r\nWandfläche [W]";
        labelWandflaeche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelBruttoWandflaeche
        // 
        labelBruttoWandflaeche.AutoSize = true;
        labelBruttoWandflaeche.Dock = System.Windows.Forms.DockStyle.Fill;
        labelBruttoWandflaeche.Location = new System.Drawing.Point(203, 54);
        labelBruttoWandflaeche.Name = "labelBruttoWandflaeche";
        labelBruttoWandflaeche.Size = new System.Drawing.Size(94, 27);
        labelBruttoWandflaeche.TabIndex = 2;
        labelBruttoWandflaeche.Text = "Brutto\r\nWandfläche [WB]";
        labelBruttoWandflaeche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxNetSideArea
        // 
        textBoxNetSideArea.DecimalDigits = 3;
        textBoxNetSideArea.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxNetSideArea.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxNetSideArea.Location = new System.Drawing.Point(303, 30);
        textBoxNetSideArea.Name = "textBoxNetSideArea";
        textBoxNetSideArea.TabIndex = 8;
        // 
        // textBoxGrossSideArea
        // 
        textBoxGrossSideArea.DecimalDigits = 3;
        textBoxGrossSideArea.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxGrossSideArea.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxGrossSideArea.Location = new System.Drawing.Point(303, 57);
        textBoxGrossSideArea.Name = "textBoxGrossSideArea";
        textBoxGrossSideArea.TabIndex = 3;
        // 
        // textBoxHoehe
        // 
        textBoxHoehe.DecimalDigits = 3;
        textBoxHoehe.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxHoehe.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxHoehe.Location = new System.Drawing.Point(103, 57);
        textBoxHoehe.Name = "textBoxHoehe";
        textBoxHoehe.TabIndex = 6;
        // 
        // textBoxStaerke
        // 
        textBoxStaerke.DecimalDigits = 3;
        textBoxStaerke.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxStaerke.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxStaerke.Location = new System.Drawing.Point(103, 84);
        textBoxStaerke.Name = "textBoxStaerke";
        textBoxStaerke.TabIndex = 11;
        // 
        // labelHoehe
        // 
        labelHoehe.AutoSize = true;
        labelHoehe.Dock = System.Windows.Forms.DockStyle.Fill;
        labelHoehe.Location = new System.Drawing.Point(3, 54);
        labelHoehe.Name = "labelHoehe";
        labelHoehe.Size = new System.Drawing.Size(94, 27);
        labelHoehe.TabIndex = 5;
        labelHoehe.Text = "Höhe [H]";
        labelHoehe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelLaenge
        // 
        labelLaenge.AutoSize = true;
        labelLaenge.Dock = System.Windows.Forms.DockStyle.Fill;
        labelLaenge.Location = new System.Drawing.Point(3, 27);
        labelLaenge.Name = "labelLaenge";
        labelLaenge.Size = new System.Drawing.Size(94, 27);
        labelLaenge.TabIndex = 0;
        labelLaenge.Text = "Länge [L]";
        labelLaenge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelStaerke
        // 
        labelStaerke.AutoSize = true;
        labelStaerke.Dock = System.Windows.Forms.DockStyle.Fill;
        labelStaerke.Location = new System.Drawing.Point(3, 81);
        labelStaerke.Name = "labelStaerke";
        labelStaerke.Size = new System.Drawing.Size(94, 27);
        labelStaerke.TabIndex = 10;
        labelStaerke.Text = "Stärke [S]";
        labelStaerke.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // tabPageDetails
        // 
        tabPageDetails.Controls.Add(tableLayoutPanelDetails1);
        tabPageDetails.Location = new System.Drawing.Point(4, 22);
        tabPageDetails.Name = "tabPageDetails";
        tabPageDetails.Padding = new System.Windows.Forms.Padding(3);
        tabPageDetails.Size = new System.Drawing.Size(440, 191);
        tabPageDetails.TabIndex = 1;
        tabPageDetails.Text = "Details";
        tabPageDetails.UseVisualStyleBackColor = true;
        tabPageDetails.AutoScroll = true;
        // 
        // tableLayoutPanelDetails1
        // 
        tableLayoutPanelDetails1.ColumnCount = 3;
        tableLayoutPanelDetails1.Controls.Add(comboBoxIfcCurtainWallType, 1, 0);
        tableLayoutPanelDetails1.Controls.Add(labelType, 0, 0);
        tableLayoutPanelDetails1.Controls.Add(textBoxReference, 1, 1);
        tableLayoutPanelDetails1.Controls.Add(labelReference, 0, 1);
        tableLayoutPanelDetails1.Controls.Add(comboBoxIfcElementStatus, 1, 2);
        tableLayoutPanelDetails1.Controls.Add(labelStatus, 0, 2);
        tableLayoutPanelDetails1.Controls.Add(textBoxAcousticRating, 1, 3);
        tableLayoutPanelDetails1.Controls.Add(labelAcousticRating, 0, 3);
        tableLayoutPanelDetails1.Controls.Add(textBoxFireRating, 1, 4);
        tableLayoutPanelDetails1.Controls.Add(labelFireRating, 0, 4);
        tableLayoutPanelDetails1.Controls.Add(textBoxSurfaceSpreadOfFlame, 1, 5);
        tableLayoutPanelDetails1.Controls.Add(labelSurfaceSpreadOfFlame, 0, 5);
        tableLayoutPanelDetails1.Controls.Add(textBoxThermalTransmittance, 1, 6);
        tableLayoutPanelDetails1.Controls.Add(labelThermalTransmittance, 0, 6);
        tableLayoutPanelDetails1.Controls.Add(checkBoxIsExternal, 2, 0);
        tableLayoutPanelDetails1.Controls.Add(checkBoxCombustible, 2, 1);
        tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
        tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
        tableLayoutPanelDetails1.Location = new System.Drawing.Point(3, 3);
        tableLayoutPanelDetails1.Name = "tableLayoutPanelDetails1";
        tableLayoutPanelDetails1.Dock = System.Windows.Forms.DockStyle.Top;
        tableLayoutPanelDetails1.AutoSize = true;
        tableLayoutPanelDetails1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        tableLayoutPanelDetails1.RowCount = 7;
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanelDetails1.Size = new System.Drawing.Size(434, 185);
        tableLayoutPanelDetails1.TabIndex = 18;
        // 
        // labelSurfaceSpreadOfFlame
        // 
        labelSurfaceSpreadOfFlame.AutoSize = true;
        labelSurfaceSpreadOfFlame.Dock = System.Windows.Forms.DockStyle.Fill;
        labelSurfaceSpreadOfFlame.Location = new System.Drawing.Point(3, 156);
        labelSurfaceSpreadOfFlame.Name = "labelSurfaceSpreadOfFlame";
        labelSurfaceSpreadOfFlame.Size = new System.Drawing.Size(124, 29);
        labelSurfaceSpreadOfFlame.TabIndex = 15;
        labelSurfaceSpreadOfFlame.Text = "Brandverhalten";
        labelSurfaceSpreadOfFlame.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxSurfaceSpreadOfFlame
        // 
        textBoxSurfaceSpreadOfFlame.Location = new System.Drawing.Point(133, 159);
        textBoxSurfaceSpreadOfFlame.Name = "textBoxSurfaceSpreadOfFlame";
        textBoxSurfaceSpreadOfFlame.ReadOnly = true;
        textBoxSurfaceSpreadOfFlame.Size = new System.Drawing.Size(158, 24);
        textBoxSurfaceSpreadOfFlame.TabIndex = 16;
        // 
        // textBoxReference
        // 
        textBoxReference.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxReference.Location = new System.Drawing.Point(133, 29);
        textBoxReference.Name = "textBoxReference";
        textBoxReference.ReadOnly = true;
        textBoxReference.TabIndex = 4;
        // 
        // labelStatus
        // 
        labelStatus.AutoSize = true;
        labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
        labelStatus.Location = new System.Drawing.Point(3, 52);
        labelStatus.Name = "labelStatus";
        labelStatus.Size = new System.Drawing.Size(124, 26);
        labelStatus.TabIndex = 6;
        labelStatus.Text = "Status";
        labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // comboBoxIfcElementStatus
        // 
        comboBoxIfcElementStatus.BackColor = System.Drawing.SystemColors.Control;
        comboBoxIfcElementStatus.Dock = System.Windows.Forms.DockStyle.Fill;
        comboBoxIfcElementStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
        comboBoxIfcElementStatus.HideArrowOnReadonly = true;
        comboBoxIfcElementStatus.Location = new System.Drawing.Point(133, 54);
        comboBoxIfcElementStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        comboBoxIfcElementStatus.MaximumSize = new System.Drawing.Size(200, 0);
        comboBoxIfcElementStatus.Name = "comboBoxIfcElementStatus";
        comboBoxIfcElementStatus.ReadOnly = true;
        comboBoxIfcElementStatus.Size = new System.Drawing.Size(158, 22);
        comboBoxIfcElementStatus.TabIndex = 7;
        comboBoxIfcElementStatus.Value = LanbeVio.DataTypes.Ifc.IfcStatusType.UNSET;
        // 
        // labelAcousticRating
        // 
        labelAcousticRating.AutoSize = true;
        labelAcousticRating.Dock = System.Windows.Forms.DockStyle.Fill;
        labelAcousticRating.Location = new System.Drawing.Point(3, 78);
        labelAcousticRating.Name = "labelAcousticRating";
        labelAcousticRating.Size = new System.Drawing.Size(124, 26);
        labelAcousticRating.TabIndex = 9;
        labelAcousticRating.Text = "Schallschutzklasse";
        labelAcousticRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // checkBoxIsExternal
        // 
        checkBoxIsExternal.AutoCheck = false;
        checkBoxIsExternal.AutoSize = true;
        checkBoxIsExternal.Checked = true;
        checkBoxIsExternal.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        checkBoxIsExternal.Dock = System.Windows.Forms.DockStyle.Fill;
        checkBoxIsExternal.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxIsExternal.Location = new System.Drawing.Point(297, 81);
        checkBoxIsExternal.Name = "checkBoxIsExternal";
        checkBoxIsExternal.Size = new System.Drawing.Size(134, 20);
        checkBoxIsExternal.TabIndex = 2;
        checkBoxIsExternal.Text = "Außenbauteil";
        checkBoxIsExternal.ThreeState = true;
        checkBoxIsExternal.UseVisualStyleBackColor = true;
        // 
        // textBoxAcousticRating
        // 
        textBoxAcousticRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxAcousticRating.Location = new System.Drawing.Point(133, 81);
        textBoxAcousticRating.Name = "textBoxAcousticRating";
        textBoxAcousticRating.ReadOnly = true;
        textBoxAcousticRating.TabIndex = 10;
        // 
        // labelFireRating
        // 
        labelFireRating.AutoSize = true;
        labelFireRating.Dock = System.Windows.Forms.DockStyle.Fill;
        labelFireRating.Location = new System.Drawing.Point(3, 104);
        labelFireRating.Name = "labelFireRating";
        labelFireRating.Size = new System.Drawing.Size(124, 26);
        labelFireRating.TabIndex = 12;
        labelFireRating.Text = "Feuerwiderstandsklasse";
        labelFireRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxFireRating
        // 
        textBoxFireRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxFireRating.Location = new System.Drawing.Point(133, 107);
        textBoxFireRating.Name = "textBoxFireRating";
        textBoxFireRating.ReadOnly = true;
        textBoxFireRating.TabIndex = 13;
        // 
        // labelReference
        // 
        labelReference.AutoSize = true;
        labelReference.Dock = System.Windows.Forms.DockStyle.Fill;
        labelReference.Location = new System.Drawing.Point(3, 26);
        labelReference.Name = "labelReference";
        labelReference.Size = new System.Drawing.Size(124, 26);
        labelReference.TabIndex = 3;
        labelReference.Text = "Bauteilbezeichnung";
        labelReference.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelType
        // 
        labelType.AutoSize = true;
        labelType.Dock = System.Windows.Forms.DockStyle.Fill;
        labelType.Location = new System.Drawing.Point(3, 0);
        labelType.Name = "labelType";
        labelType.Size = new System.Drawing.Size(124, 26);
        labelType.TabIndex = 0;
        labelType.Text = "Typ";
        labelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // comboBoxIfcCurtainWallType
        // 
        comboBoxIfcCurtainWallType.BackColor = System.Drawing.SystemColors.Control;
        comboBoxIfcCurtainWallType.Dock = System.Windows.Forms.DockStyle.Fill;
        comboBoxIfcCurtainWallType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
        comboBoxIfcCurtainWallType.HideArrowOnReadonly = true;
        comboBoxIfcCurtainWallType.Location = new System.Drawing.Point(133, 2);
        comboBoxIfcCurtainWallType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        comboBoxIfcCurtainWallType.MaximumSize = new System.Drawing.Size(200, 0);
        comboBoxIfcCurtainWallType.Name = "comboBoxIfcCurtainWallType";
        comboBoxIfcCurtainWallType.ReadOnly = true;
        comboBoxIfcCurtainWallType.Size = new System.Drawing.Size(158, 22);
        comboBoxIfcCurtainWallType.TabIndex = 1;
        comboBoxIfcCurtainWallType.Value = LanbeVio.DataTypes.Ifc.CurtainWall.IfcCurtainWallType.NOTDEFINED;
        // 
        // labelThermalTransmittance
        // 
        labelThermalTransmittance.AutoSize = true;
        labelThermalTransmittance.Location = new System.Drawing.Point(3, 135);
        labelThermalTransmittance.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
        labelThermalTransmittance.Name = "labelThermalTransmittance";
        labelThermalTransmittance.Size = new System.Drawing.Size(41, 13);
        labelThermalTransmittance.TabIndex = 18;
        labelThermalTransmittance.Text = "U-Wert";
        labelThermalTransmittance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxThermalTransmittance
        // 
        textBoxThermalTransmittance.Location = new System.Drawing.Point(133, 133);
        textBoxThermalTransmittance.Name = "textBoxThermalTransmittance";
        textBoxThermalTransmittance.ReadOnly = true;
        textBoxThermalTransmittance.Size = new System.Drawing.Size(158, 24);
        textBoxThermalTransmittance.TabIndex = 19;
        // 
        // checkBoxCombustible
        // 
        checkBoxCombustible.AutoCheck = false;
        checkBoxCombustible.AutoSize = true;
        checkBoxCombustible.Checked = true;
        checkBoxCombustible.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        checkBoxCombustible.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxCombustible.Location = new System.Drawing.Point(297, 107);
        checkBoxCombustible.Name = "checkBoxCombustible";
        checkBoxCombustible.Size = new System.Drawing.Size(120, 17);
        checkBoxCombustible.TabIndex = 5;
        checkBoxCombustible.Text = "Brennbares Material";
        checkBoxCombustible.ThreeState = true;
        checkBoxCombustible.UseVisualStyleBackColor = true;
        // 
        // MassenCurtainWall
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tableLayoutPanelMain);
        Name = "MassenCurtainWall";
        Size = new System.Drawing.Size(454, 250);
        ((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
        tableLayoutPanelMain.ResumeLayout(false);
        tabControl.ResumeLayout(false);
        tabPageValues.ResumeLayout(false);
        groupBoxMassencode.ResumeLayout(false);
        tableLayoutPanelMassencodes.ResumeLayout(false);
        tableLayoutPanelMassencodes.PerformLayout();
        tabPageDetails.ResumeLayout(false);
        tableLayoutPanelDetails1.ResumeLayout(false);
        tableLayoutPanelDetails1.PerformLayout();
        ResumeLayout(false);
    }
}
