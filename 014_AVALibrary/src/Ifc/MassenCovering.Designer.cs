namespace AVALibrary.Ifc;

using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Covering;
using LanbeVio.UiControls;

partial class MassenCovering
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.BindingSource bindingSource;
    private MassenReferenceControl massenReferenceControl;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageValues;
    private System.Windows.Forms.GroupBox groupBoxMassencode;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMassencodes;
    private System.Windows.Forms.Label labelBruttoFlaeche;
    private SydanixMengenTextBox textBoxGrossArea;
    private System.Windows.Forms.Label labelFlaeche;
    private SydanixMengenTextBox textBoxNetArea;
    private System.Windows.Forms.Label labelStaerke;
    private SydanixMengenTextBox textBoxStaerke;
    private System.Windows.Forms.TabPage tabPageDetails;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetails1;
    private SydanixTextBox textBoxReference;
    private System.Windows.Forms.Label labelStatus;
    private Selectors.Ifc.ComboBoxIfcStatusType comboBoxIfcElementStatus;
    private System.Windows.Forms.Label labelAcousticRating;
    private AvaTriStateCheckBox checkBoxIsExternal;
    private SydanixTextBox textBoxAcousticRating;
    private System.Windows.Forms.Label labelFireRating;
    private SydanixTextBox textBoxFireRating;
    private System.Windows.Forms.Label labelReference;
    private System.Windows.Forms.Label labelType;
    private Selectors.Ifc.ComboBoxIfcCoveringType comboBoxIfcCoveringType;
    private System.Windows.Forms.Label labelThermalTransmittance;
    private SydanixTextBox textBoxThermalTransmittance;
    private AvaTriStateCheckBox checkBoxCombustible;
    private SydanixTextBox textBoxFragilityRating;
    private System.Windows.Forms.Label labelFlammabilityRating;
    private SydanixTextBox textBoxFlammabilityRating;
    private System.Windows.Forms.Label labelSurfaceSpreadOfFlame;
    private SydanixTextBox textBoxSurfaceSpreadOfFlame;
    private System.Windows.Forms.Label labelFragilityRating;
    private System.Windows.Forms.Label labelFinish;
    private SydanixTextBox textBoxFinish;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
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
        labelBruttoFlaeche = new System.Windows.Forms.Label();
        textBoxGrossArea = new SydanixMengenTextBox();
        labelFlaeche = new System.Windows.Forms.Label();
        textBoxNetArea = new SydanixMengenTextBox();
        labelStaerke = new System.Windows.Forms.Label();
        textBoxStaerke = new SydanixMengenTextBox();
        tabPageDetails = new System.Windows.Forms.TabPage();
        tableLayoutPanelDetails1 = new System.Windows.Forms.TableLayoutPanel();
        textBoxReference = new SydanixTextBox();
        labelStatus = new System.Windows.Forms.Label();
        comboBoxIfcElementStatus = new Selectors.Ifc.ComboBoxIfcStatusType();
        labelAcousticRating = new System.Windows.Forms.Label();
        checkBoxIsExternal = new AvaTriStateCheckBox();
        textBoxAcousticRating = new SydanixTextBox();
        labelFireRating = new System.Windows.Forms.Label();
        textBoxFireRating = new SydanixTextBox();
        labelReference = new System.Windows.Forms.Label();
        labelType = new System.Windows.Forms.Label();
        comboBoxIfcCoveringType = new Selectors.Ifc.ComboBoxIfcCoveringType();
        labelThermalTransmittance = new System.Windows.Forms.Label();
        textBoxThermalTransmittance = new SydanixTextBox();
        checkBoxCombustible = new AvaTriStateCheckBox();
        textBoxFragilityRating = new SydanixTextBox();
        labelFlammabilityRating = new System.Windows.Forms.Label();
        textBoxFlammabilityRating = new SydanixTextBox();
        labelSurfaceSpreadOfFlame = new System.Windows.Forms.Label();
        textBoxSurfaceSpreadOfFlame = new SydanixTextBox();
        labelFragilityRating = new System.Windows.Forms.Label();
        labelFinish = new System.Windows.Forms.Label();
        textBoxFinish = new SydanixTextBox();
        ((System.ComponentModel.ISupportInitialize)(bindingSource)).BeginInit();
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
        tabPageValues.AutoScroll = true;
        tabPageValues.Controls.Add(groupBoxMassencode);
        tabPageValues.Location = new System.Drawing.Point(4, 22);
        tabPageValues.Name = "tabPageValues";
        tabPageValues.Padding = new System.Windows.Forms.Padding(3);
        tabPageValues.Size = new System.Drawing.Size(440, 191);
        tabPageValues.TabIndex = 0;
        tabPageValues.Text = "Werte";
        tabPageValues.UseVisualStyleBackColor = true;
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
        tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
        tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
        tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMassencodes.Controls.Add(labelBruttoFlaeche, 0, 1);
        tableLayoutPanelMassencodes.Controls.Add(textBoxGrossArea, 1, 1);
        tableLayoutPanelMassencodes.Controls.Add(labelFlaeche, 0, 2);
        tableLayoutPanelMassencodes.Controls.Add(textBoxNetArea, 1, 2);
        tableLayoutPanelMassencodes.Controls.Add(labelStaerke, 0, 0);
        tableLayoutPanelMassencodes.Controls.Add(textBoxStaerke, 1, 0);
        tableLayoutPanelMassencodes.Location = new System.Drawing.Point(3, 16);
        tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
        tableLayoutPanelMassencodes.Dock = System.Windows.Forms.DockStyle.Top;
        tableLayoutPanelMassencodes.AutoSize = true;
        tableLayoutPanelMassencodes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        tableLayoutPanelMassencodes.RowCount = 3;
        tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelMassencodes.Size = new System.Drawing.Size(428, 166);
        tableLayoutPanelMassencodes.TabIndex = 10;
        // 
        // labelBruttoFlaeche
        // 
        labelBruttoFlaeche.AutoSize = true;
        labelBruttoFlaeche.Dock = System.Windows.Forms.DockStyle.Fill;
        labelBruttoFlaeche.Location = new System.Drawing.Point(3, 81);
        labelBruttoFlaeche.Name = "labelBruttoFlaeche";
        labelBruttoFlaeche.Size = new System.Drawing.Size(94, 27);
        labelBruttoFlaeche.TabIndex = 5;
        labelBruttoFlaeche.Text = "Bruttofläche [FB]";
        labelBruttoFlaeche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxGrossArea
        // 
        textBoxGrossArea.DecimalDigits = 3;
        textBoxGrossArea.DecimalValue = 0.000M;
        textBoxGrossArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        textBoxGrossArea.Location = new System.Drawing.Point(103, 84);
        textBoxGrossArea.Name = "textBoxGrossArea";
        textBoxGrossArea.TabIndex = 6;
        // 
        // labelFlaeche
        // 
        labelFlaeche.AutoSize = true;
        labelFlaeche.Dock = System.Windows.Forms.DockStyle.Fill;
        labelFlaeche.Location = new System.Drawing.Point(3, 54);
        labelFlaeche.Name = "labelFlaeche";
        labelFlaeche.Size = new System.Drawing.Size(94, 27);
        labelFlaeche.TabIndex = 10;
        labelFlaeche.Text = "Nettofläche [F]";
        labelFlaeche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxNetArea
        // 
        textBoxNetArea.DecimalDigits = 3;
        textBoxNetArea.DecimalValue = 0.000M;
        textBoxNetArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        textBoxNetArea.Location = new System.Drawing.Point(103, 57);
        textBoxNetArea.Name = "textBoxNetArea";
        textBoxNetArea.TabIndex = 11;
        // 
        // labelStaerke
        // 
        labelStaerke.AutoSize = true;
        labelStaerke.Dock = System.Windows.Forms.DockStyle.Fill;
        labelStaerke.Location = new System.Drawing.Point(3, 27);
        labelStaerke.Name = "labelStaerke";
        labelStaerke.Size = new System.Drawing.Size(94, 27);
        labelStaerke.TabIndex = 0;
        labelStaerke.Text = "Stärke [S]";
        labelStaerke.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxStaerke
        // 
        textBoxStaerke.DecimalDigits = 3;
        textBoxStaerke.DecimalValue = 0.000M;
        textBoxStaerke.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        textBoxStaerke.Location = new System.Drawing.Point(103, 30);
        textBoxStaerke.Name = "textBoxStaerke";
        textBoxStaerke.TabIndex = 1;
        // 
        // tabPageDetails
        // 
        tabPageDetails.AutoScroll = true;
        tabPageDetails.Controls.Add(tableLayoutPanelDetails1);
        tabPageDetails.Location = new System.Drawing.Point(4, 22);
        tabPageDetails.Name = "tabPageDetails";
        tabPageDetails.Padding = new System.Windows.Forms.Padding(3);
        tabPageDetails.Size = new System.Drawing.Size(440, 191);
        tabPageDetails.TabIndex = 1;
        tabPageDetails.Text = "Details";
        tabPageDetails.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelDetails1
        // 
        tableLayoutPanelDetails1.ColumnCount = 3;
        tableLayoutPanelDetails1.Controls.Add(comboBoxIfcCoveringType, 1, 0);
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
        tableLayoutPanelDetails1.Controls.Add(textBoxFragilityRating, 1, 7);
        tableLayoutPanelDetails1.Controls.Add(labelFragilityRating, 0, 7);
        tableLayoutPanelDetails1.Controls.Add(textBoxFlammabilityRating, 1, 8);
        tableLayoutPanelDetails1.Controls.Add(labelFlammabilityRating, 0, 8);
        tableLayoutPanelDetails1.Controls.Add(textBoxFinish, 1, 9);
        tableLayoutPanelDetails1.Controls.Add(labelFinish, 0, 9);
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
        tableLayoutPanelDetails1.RowCount = 10;
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        tableLayoutPanelDetails1.Size = new System.Drawing.Size(434, 185);
        tableLayoutPanelDetails1.TabIndex = 18;
        // 
        // textBoxReference
        // 
        textBoxReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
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
        comboBoxIfcElementStatus.Value = LanbeVio.DataTypes.Ifc.IfcStatusType.None;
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
        textBoxAcousticRating.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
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
        textBoxFireRating.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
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
        // comboBoxIfcCoveringType
        // 
        comboBoxIfcCoveringType.BackColor = System.Drawing.SystemColors.Control;
        comboBoxIfcCoveringType.Dock = System.Windows.Forms.DockStyle.Fill;
        comboBoxIfcCoveringType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
        comboBoxIfcCoveringType.HideArrowOnReadonly = true;
        comboBoxIfcCoveringType.Location = new System.Drawing.Point(133, 2);
        comboBoxIfcCoveringType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        comboBoxIfcCoveringType.MaximumSize = new System.Drawing.Size(200, 0);
        comboBoxIfcCoveringType.Name = "comboBoxIfcCoveringType";
        comboBoxIfcCoveringType.ReadOnly = true;
        comboBoxIfcCoveringType.Size = new System.Drawing.Size(158, 22);
        comboBoxIfcCoveringType.TabIndex = 1;
        comboBoxIfcCoveringType.Value = LanbeVio.DataTypes.Ifc.Covering.IfcCoveringType.None;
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
        // textBoxFragilityRating
        // 
        textBoxFragilityRating.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        textBoxFragilityRating.Location = new System.Drawing.Point(133, 29);
        textBoxFragilityRating.Name = "textBoxFragilityRating";
        textBoxFragilityRating.ReadOnly = true;
        textBoxFragilityRating.TabIndex = 22;
        // 
        // labelFlammabilityRating
        // 
        labelFlammabilityRating.AutoSize = true;
        labelFlammabilityRating.Dock = System.Windows.Forms.DockStyle.Fill;
        labelFlammabilityRating.Location = new System.Drawing.Point(3, 78);
        labelFlammabilityRating.Name = "labelFlammabilityRating";
        labelFlammabilityRating.Size = new System.Drawing.Size(124, 26);
        labelFlammabilityRating.TabIndex = 24;
        labelFlammabilityRating.Text = "Entflammbarkeitsklasse";
        labelFlammabilityRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxFlammabilityRating
        // 
        textBoxFlammabilityRating.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        textBoxFlammabilityRating.Location = new System.Drawing.Point(133, 81);
        textBoxFlammabilityRating.Name = "textBoxFlammabilityRating";
        textBoxFlammabilityRating.ReadOnly = true;
        textBoxFlammabilityRating.TabIndex = 25;
        // 
        // labelSurfaceSpreadOfFlame
        // 
        labelSurfaceSpreadOfFlame.AutoSize = true;
        labelSurfaceSpreadOfFlame.Dock = System.Windows.Forms.DockStyle.Fill;
        labelSurfaceSpreadOfFlame.Location = new System.Drawing.Point(3, 104);
        labelSurfaceSpreadOfFlame.Name = "labelSurfaceSpreadOfFlame";
        labelSurfaceSpreadOfFlame.Size = new System.Drawing.Size(124, 26);
        labelSurfaceSpreadOfFlame.TabIndex = 15;
        labelSurfaceSpreadOfFlame.Text = "Brandverhalten";
        labelSurfaceSpreadOfFlame.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxSurfaceSpreadOfFlame
        // 
        textBoxSurfaceSpreadOfFlame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        textBoxSurfaceSpreadOfFlame.Location = new System.Drawing.Point(133, 107);
        textBoxSurfaceSpreadOfFlame.Name = "textBoxSurfaceSpreadOfFlame";
        textBoxSurfaceSpreadOfFlame.ReadOnly = true;
        textBoxSurfaceSpreadOfFlame.TabIndex = 16;
        // 
        // labelFragilityRating
        // 
        labelFragilityRating.AutoSize = true;
        labelFragilityRating.Dock = System.Windows.Forms.DockStyle.Fill;
        labelFragilityRating.Location = new System.Drawing.Point(3, 26);
        labelFragilityRating.Name = "labelFragilityRating";
        labelFragilityRating.Size = new System.Drawing.Size(124, 26);
        labelFragilityRating.TabIndex = 21;
        labelFragilityRating.Text = "Fragilitätsklasse";
        labelFragilityRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelFinish
        // 
        labelFinish.AutoSize = true;
        labelFinish.Location = new System.Drawing.Point(3, 135);
        labelFinish.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
        labelFinish.Name = "labelFinish";
        labelFinish.Size = new System.Drawing.Size(86, 13);
        labelFinish.TabIndex = 27;
        labelFinish.Text = "Oberflächengüte";
        labelFinish.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxFinish
        // 
        textBoxFinish.Location = new System.Drawing.Point(133, 133);
        textBoxFinish.Name = "textBoxFinish";
        textBoxFinish.ReadOnly = true;
        textBoxFinish.Size = new System.Drawing.Size(158, 24);
        textBoxFinish.TabIndex = 28;
        // 
        // MassenCovering
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tableLayoutPanelMain);
        Name = "MassenCovering";
        Size = new System.Drawing.Size(454, 250);
        ((System.ComponentModel.ISupportInitialize)(bindingSource)).EndInit();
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

    #endregion
}
