using System.Windows.Forms;

namespace AVALibrary.Ifc;

partial class MassenFooting
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.GroupBox groupBoxMassencode;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMassencodes;
    private System.Windows.Forms.BindingSource bindingSource;
    private System.Windows.Forms.Label labelLength;
    private System.Windows.Forms.Label labelHeight;
    private System.Windows.Forms.Label labelCrossSectionArea;
    private System.Windows.Forms.Label labelNetVolume;
    private System.Windows.Forms.Label labelGrossVolume;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxHeight;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxVolumen;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxBruttoVolumen;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxLaenge;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxCrossSectionArea;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxOuterSurfaceArea;
    private MassenReferenceControl massenReferenceControl;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageValues;
    private System.Windows.Forms.TabPage tabPageDetails;
    private System.Windows.Forms.Label labelOuterSurfaceArea;
    private System.Windows.Forms.Label labelNetWeight;
    private System.Windows.Forms.Label labelGrossWeight;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxGewicht;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxBruttoGewicht;
    private Selectors.Ifc.ComboBoxIfcElementStatus comboBoxIfcElementStatus;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private LanbeVio.UiControls.SydanixTextBox textBoxReference;
    private System.Windows.Forms.Label labelStatus;
    private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxLoadBearing;
    private System.Windows.Forms.Label labelReference;
    private Selectors.Ifc.ComboBoxIfcFootingType comboBoxFootingType;
    private System.Windows.Forms.Label labelGrossSurfaceArea;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxGrossSurfaceArea;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxWidth;
    private System.Windows.Forms.Label labelWidth;
    private System.Windows.Forms.Label labelFootingType;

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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();

        bindingSource = new BindingSource(components);
        groupBoxMassencode = new GroupBox();
        tableLayoutPanelMain = new TableLayoutPanel();
        massenReferenceControl = new MassenReferenceControl();
        tabControl = new TabControl();
        tabPageValues = new TabPage();
        tableLayoutPanelMassencodes = new TableLayoutPanel();
        labelWidth = new Label();
        labelHeight = new Label();
        textBoxHeight = new LanbeVio.UiControls.SydanixMengenTextBox();
        textBoxCrossSectionArea = new LanbeVio.UiControls.SydanixMengenTextBox();
        textBoxOuterSurfaceArea = new LanbeVio.UiControls.SydanixMengenTextBox();
        labelOuterSurfaceArea = new Label();
        labelCrossSectionArea = new Label();
        labelGrossSurfaceArea = new Label();
        labelGrossVolume = new Label();
        textBoxBruttoVolumen = new LanbeVio.UiControls.SydanixMengenTextBox();
        labelNetVolume = new Label();
        textBoxVolumen = new LanbeVio.UiControls.SydanixMengenTextBox();
        labelGrossWeight = new Label();
        labelNetWeight = new Label();
        textBoxGewicht = new LanbeVio.UiControls.SydanixMengenTextBox();
        textBoxBruttoGewicht = new LanbeVio.UiControls.SydanixMengenTextBox();
        textBoxGrossSurfaceArea = new LanbeVio.UiControls.SydanixMengenTextBox();
        textBoxLaenge = new LanbeVio.UiControls.SydanixMengenTextBox();
        labelLength = new Label();
        textBoxWidth = new LanbeVio.UiControls.SydanixMengenTextBox();
        tabPageDetails = new TabPage();
        tableLayoutPanel1 = new TableLayoutPanel();
        textBoxReference = new LanbeVio.UiControls.SydanixTextBox();
        labelStatus = new Label();
        comboBoxIfcElementStatus = new Selectors.Ifc.ComboBoxIfcElementStatus();
        labelReference = new Label();
        comboBoxFootingType = new Selectors.Ifc.ComboBoxIfcFootingType();
        checkBoxLoadBearing = new LanbeVio.UiControls.AvaTriStateCheckBox();
        labelFootingType = new Label();
        ((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
        groupBoxMassencode.SuspendLayout();
        tableLayoutPanelMain.SuspendLayout();
        tabControl.SuspendLayout();
        tabPageValues.SuspendLayout();
        tableLayoutPanelMassencodes.SuspendLayout();
        tabPageDetails.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        // 
        // groupBoxMassencode
        // 
        groupBoxMassencode.Controls.Add(tableLayoutPanelMassencodes);
        groupBoxMassencode.Dock = DockStyle.Top;
        groupBoxMassencode.Location = new System.Drawing.Point(0, 0);
        groupBoxMassencode.Margin = new Padding(3);
        groupBoxMassencode.Name = "groupBoxMassencode";
        groupBoxMassencode.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        groupBoxMassencode.AutoSize = true;
        groupBoxMassencode.Padding = new Padding(3);
        groupBoxMassencode.Size = new System.Drawing.Size(530, 288);
        groupBoxMassencode.TabIndex = 13;
        groupBoxMassencode.TabStop = false;
        groupBoxMassencode.Text = "Massencode";
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.ColumnCount = 1;
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.Controls.Add(massenReferenceControl, 0, 0);
        tableLayoutPanelMain.Controls.Add(tabControl, 0, 1);
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Location = new System.Drawing.Point(4, 19);
        tableLayoutPanelMain.Margin = new Padding(3);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 2;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.Size = new System.Drawing.Size(522, 266);
        tableLayoutPanelMain.TabIndex = 41;
        // 
        // massenReferenceControl
        // 
        massenReferenceControl.Location = new System.Drawing.Point(0, 0);
        massenReferenceControl.Margin = new Padding(0);
        massenReferenceControl.Name = "massenReferenceControl";
        massenReferenceControl.ShowRefreshIfc = true;
        massenReferenceControl.Size = new System.Drawing.Size(522, 31);
        massenReferenceControl.TabIndex = 40;
        // 
        // tabControl
        // 
        tabControl.Controls.Add(tabPageValues);
        tabControl.Controls.Add(tabPageDetails);
        tabControl.Dock = DockStyle.Fill;
        tabControl.Location = new System.Drawing.Point(4, 34);
        tabControl.Margin = new Padding(3);
        tabControl.Name = "tabControl";
        tabControl.SelectedIndex = 0;
        tabControl.Size = new System.Drawing.Size(514, 229);
        tabControl.TabIndex = 41;
        // 
        // tabPageValues
        // 
        tabPageValues.Controls.Add(groupBoxMassencode);
        tabPageValues.Location = new System.Drawing.Point(4, 24);
        tabPageValues.Margin = new Padding(3);
        tabPageValues.Name = "tabPageValues";
        tabPageValues.Padding = new Padding(3);
        tabPageValues.Size = new System.Drawing.Size(506, 201);
        tabPageValues.TabIndex = 0;
        tabPageValues.Text = "Werte";
        tabPageValues.UseVisualStyleBackColor = true;
        tabPageValues.AutoScroll = true;
        // 
        // tableLayoutPanelMassencodes
        // 
        tableLayoutPanelMassencodes.ColumnCount = 5;
        tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
        tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
        tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
        tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
        tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelMassencodes.Controls.Add(labelWidth, 0, 1);
        tableLayoutPanelMassencodes.Controls.Add(labelHeight, 0, 2);
        tableLayoutPanelMassencodes.Controls.Add(textBoxHeight, 1, 2);
        tableLayoutPanelMassencodes.Controls.Add(textBoxCrossSectionArea, 1, 3);
        tableLayoutPanelMassencodes.Controls.Add(textBoxOuterSurfaceArea, 1, 4);
        tableLayoutPanelMassencodes.Controls.Add(labelOuterSurfaceArea, 0, 4);
        tableLayoutPanelMassencodes.Controls.Add(labelCrossSectionArea, 0, 3);
        tableLayoutPanelMassencodes.Controls.Add(labelGrossSurfaceArea, 0, 5);
        tableLayoutPanelMassencodes.Controls.Add(labelGrossVolume, 2, 0);
        tableLayoutPanelMassencodes.Controls.Add(textBoxBruttoVolumen, 3, 0);
        tableLayoutPanelMassencodes.Controls.Add(labelNetVolume, 2, 1);
        tableLayoutPanelMassencodes.Controls.Add(textBoxVolumen, 3, 1);
        tableLayoutPanelMassencodes.Controls.Add(labelGrossWeight, 2, 2);
        tableLayoutPanelMassencodes.Controls.Add(labelNetWeight, 2, 3);
        tableLayoutPanelMassencodes.Controls.Add(textBoxGewicht, 3, 3);
        tableLayoutPanelMassencodes.Controls.Add(textBoxBruttoGewicht, 3, 2);
        tableLayoutPanelMassencodes.Controls.Add(textBoxGrossSurfaceArea, 1, 5);
        tableLayoutPanelMassencodes.Controls.Add(textBoxLaenge, 1, 0);
        tableLayoutPanelMassencodes.Controls.Add(labelLength, 0, 0);
        tableLayoutPanelMassencodes.Controls.Add(textBoxWidth, 1, 1);
        tableLayoutPanelMassencodes.Dock = DockStyle.Top;
        tableLayoutPanelMassencodes.Location = new System.Drawing.Point(4, 3);
        tableLayoutPanelMassencodes.Margin = new Padding(3);
        tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
        tableLayoutPanelMassencodes.AutoSize = true;
        tableLayoutPanelMassencodes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tableLayoutPanelMassencodes.RowCount = 6;
        tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanelMassencodes.Size = new System.Drawing.Size(498, 195);
        tableLayoutPanelMassencodes.TabIndex = 10;
        // 
        // labelWidth
        // 
        labelWidth.AutoSize = true;
        labelWidth.Dock = DockStyle.Fill;
        labelWidth.Location = new System.Drawing.Point(4, 30);
        labelWidth.Margin = new Padding(3, 0, 3, 0);
        labelWidth.Name = "labelWidth";
        labelWidth.Size = new System.Drawing.Size(109, 30);
        labelWidth.TabIndex = 5;
        labelWidth.Text = "Breite [B]";
        labelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelHeight
        // 
        labelHeight.AutoSize = true;
        labelHeight.Dock = DockStyle.Fill;
        labelHeight.Location = new System.Drawing.Point(4, 60);
        labelHeight.Margin = new Padding(3, 0, 3, 0);
        labelHeight.Name = "labelHeight";
        labelHeight.Size = new System.Drawing.Size(109, 30);
        labelHeight.TabIndex = 10;
        labelHeight.Text = "Höhe [H]";
        labelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxHeight
        // 
        textBoxHeight.DecimalDigits = 3;
        textBoxHeight.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxHeight.DelayedTextChangedTimeout = 3000;
        textBoxHeight.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxHeight.Location = new System.Drawing.Point(121, 63);
        textBoxHeight.Margin = new Padding(3);
        textBoxHeight.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxHeight.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxHeight.Name = "textBoxHeight";
        textBoxHeight.Size = new System.Drawing.Size(109, 24);
        textBoxHeight.TabIndex = 11;
        // 
        // textBoxCrossSectionArea
        // 
        textBoxCrossSectionArea.DecimalDigits = 3;
        textBoxCrossSectionArea.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxCrossSectionArea.DelayedTextChangedTimeout = 3000;
        textBoxCrossSectionArea.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxCrossSectionArea.Location = new System.Drawing.Point(121, 93);
        textBoxCrossSectionArea.Margin = new Padding(3);
        textBoxCrossSectionArea.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxCrossSectionArea.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxCrossSectionArea.Name = "textBoxCrossSectionArea";
        textBoxCrossSectionArea.Size = new System.Drawing.Size(109, 24);
        textBoxCrossSectionArea.TabIndex = 16;
        // 
        // textBoxOuterSurfaceArea
        // 
        textBoxOuterSurfaceArea.DecimalDigits = 3;
        textBoxOuterSurfaceArea.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxOuterSurfaceArea.DelayedTextChangedTimeout = 3000;
        textBoxOuterSurfaceArea.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxOuterSurfaceArea.Location = new System.Drawing.Point(121, 123);
        textBoxOuterSurfaceArea.Margin = new Padding(3);
        textBoxOuterSurfaceArea.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxOuterSurfaceArea.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxOuterSurfaceArea.Name = "textBoxOuterSurfaceArea";
        textBoxOuterSurfaceArea.Size = new System.Drawing.Size(109, 24);
        textBoxOuterSurfaceArea.TabIndex = 21;
        // 
        // labelOuterSurfaceArea
        // 
        labelOuterSurfaceArea.AutoSize = true;
        labelOuterSurfaceArea.Dock = DockStyle.Fill;
        labelOuterSurfaceArea.Location = new System.Drawing.Point(4, 120);
        labelOuterSurfaceArea.Margin = new Padding(3, 0, 3, 0);
        labelOuterSurfaceArea.Name = "labelOuterSurfaceArea";
        labelOuterSurfaceArea.Size = new System.Drawing.Size(109, 30);
        labelOuterSurfaceArea.TabIndex = 20;
        labelOuterSurfaceArea.Text = "Mantelfläche [M]";
        labelOuterSurfaceArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelCrossSectionArea
        // 
        labelCrossSectionArea.AutoSize = true;
        labelCrossSectionArea.Dock = DockStyle.Fill;
        labelCrossSectionArea.Location = new System.Drawing.Point(4, 90);
        labelCrossSectionArea.Margin = new Padding(3, 0, 3, 0);
        labelCrossSectionArea.Name = "labelCrossSectionArea";
        labelCrossSectionArea.Size = new System.Drawing.Size(109, 30);
        labelCrossSectionArea.TabIndex = 15;
        labelCrossSectionArea.Text = "Quers.fläche [QF]";
        labelCrossSectionArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelGrossSurfaceArea
        // 
        labelGrossSurfaceArea.AutoSize = true;
        labelGrossSurfaceArea.Dock = DockStyle.Fill;
        labelGrossSurfaceArea.Location = new System.Drawing.Point(4, 150);
        labelGrossSurfaceArea.Margin = new Padding(3, 0, 3, 0);
        labelGrossSurfaceArea.Name = "labelGrossSurfaceArea";
        labelGrossSurfaceArea.Size = new System.Drawing.Size(109, 30);
        labelGrossSurfaceArea.TabIndex = 25;
        labelGrossSurfaceArea.Text = "Brutto - Oberfläche [OB]";
        labelGrossSurfaceArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelGrossVolume
        // 
        labelGrossVolume.AutoSize = true;
        labelGrossVolume.Dock = DockStyle.Fill;
        labelGrossVolume.Location = new System.Drawing.Point(238, 0);
        labelGrossVolume.Margin = new Padding(3, 0, 3, 0);
        labelGrossVolume.Name = "labelGrossVolume";
        labelGrossVolume.Size = new System.Drawing.Size(109, 30);
        labelGrossVolume.TabIndex = 2;
        labelGrossVolume.Text = "Brutto - Volumen [VB]";
        labelGrossVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxBruttoVolumen
        // 
        textBoxBruttoVolumen.DecimalDigits = 3;
        textBoxBruttoVolumen.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxBruttoVolumen.DelayedTextChangedTimeout = 3000;
        textBoxBruttoVolumen.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxBruttoVolumen.Location = new System.Drawing.Point(355, 3);
        textBoxBruttoVolumen.Margin = new Padding(3);
        textBoxBruttoVolumen.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBruttoVolumen.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBruttoVolumen.Name = "textBoxBruttoVolumen";
        textBoxBruttoVolumen.Size = new System.Drawing.Size(109, 24);
        textBoxBruttoVolumen.TabIndex = 3;
        // 
        // labelNetVolume
        // 
        labelNetVolume.AutoSize = true;
        labelNetVolume.Dock = DockStyle.Fill;
        labelNetVolume.Location = new System.Drawing.Point(238, 30);
        labelNetVolume.Margin = new Padding(3, 0, 3, 0);
        labelNetVolume.Name = "labelNetVolume";
        labelNetVolume.Size = new System.Drawing.Size(109, 30);
        labelNetVolume.TabIndex = 7;
        labelNetVolume.Text = "Volumen [V]";
        labelNetVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxVolumen
        // 
        textBoxVolumen.DecimalDigits = 3;
        textBoxVolumen.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxVolumen.DelayedTextChangedTimeout = 3000;
        textBoxVolumen.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxVolumen.Location = new System.Drawing.Point(355, 33);
        textBoxVolumen.Margin = new Padding(3);
        textBoxVolumen.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxVolumen.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxVolumen.Name = "textBoxVolumen";
        textBoxVolumen.Size = new System.Drawing.Size(109, 24);
        textBoxVolumen.TabIndex = 8;
        // 
        // labelGrossWeight
        // 
        labelGrossWeight.AutoSize = true;
        labelGrossWeight.Dock = DockStyle.Fill;
        labelGrossWeight.Location = new System.Drawing.Point(238, 60);
        labelGrossWeight.Margin = new Padding(3, 0, 3, 0);
        labelGrossWeight.Name = "labelGrossWeight";
        labelGrossWeight.Size = new System.Drawing.Size(109, 30);
        labelGrossWeight.TabIndex = 12;
        labelGrossWeight.Text = "Brutto - Gewicht [GWB]";
        labelGrossWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelNetWeight
        // 
        labelNetWeight.AutoSize = true;
        labelNetWeight.Dock = DockStyle.Fill;
        labelNetWeight.Location = new System.Drawing.Point(238, 90);
        labelNetWeight.Margin = new Padding(3, 0, 3, 0);
        labelNetWeight.Name = "labelNetWeight";
        labelNetWeight.Size = new System.Drawing.Size(109, 30);
        labelNetWeight.TabIndex = 17;
        labelNetWeight.Text = "Gewicht [GW]";
        labelNetWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxGewicht
        // 
        textBoxGewicht.DecimalDigits = 3;
        textBoxGewicht.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxGewicht.DelayedTextChangedTimeout = 3000;
        textBoxGewicht.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxGewicht.Location = new System.Drawing.Point(355, 93);
        textBoxGewicht.Margin = new Padding(3);
        textBoxGewicht.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxGewicht.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxGewicht.Name = "textBoxGewicht";
        textBoxGewicht.Size = new System.Drawing.Size(109, 24);
        textBoxGewicht.TabIndex = 18;
        // 
        // textBoxBruttoGewicht
        // 
        textBoxBruttoGewicht.DecimalDigits = 3;
        textBoxBruttoGewicht.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxBruttoGewicht.DelayedTextChangedTimeout = 3000;
        textBoxBruttoGewicht.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxBruttoGewicht.Location = new System.Drawing.Point(355, 63);
        textBoxBruttoGewicht.Margin = new Padding(3);
        textBoxBruttoGewicht.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBruttoGewicht.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBruttoGewicht.Name = "textBoxBruttoGewicht";
        textBoxBruttoGewicht.Size = new System.Drawing.Size(109, 24);
        textBoxBruttoGewicht.TabIndex = 13;
        // 
        // textBoxGrossSurfaceArea
        // 
        textBoxGrossSurfaceArea.DecimalDigits = 3;
        textBoxGrossSurfaceArea.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxGrossSurfaceArea.DelayedTextChangedTimeout = 3000;
        textBoxGrossSurfaceArea.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxGrossSurfaceArea.Location = new System.Drawing.Point(121, 153);
        textBoxGrossSurfaceArea.Margin = new Padding(3);
        textBoxGrossSurfaceArea.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxGrossSurfaceArea.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxGrossSurfaceArea.Name = "textBoxGrossSurfaceArea";
        textBoxGrossSurfaceArea.Size = new System.Drawing.Size(109, 24);
        textBoxGrossSurfaceArea.TabIndex = 26;
        // 
        // textBoxLaenge
        // 
        textBoxLaenge.DecimalDigits = 3;
        textBoxLaenge.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxLaenge.DelayedTextChangedTimeout = 3000;
        textBoxLaenge.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxLaenge.Location = new System.Drawing.Point(121, 3);
        textBoxLaenge.Margin = new Padding(3);
        textBoxLaenge.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxLaenge.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxLaenge.Name = "textBoxLaenge";
        textBoxLaenge.Size = new System.Drawing.Size(109, 24);
        textBoxLaenge.TabIndex = 1;
        // 
        // labelLength
        // 
        labelLength.AutoSize = true;
        labelLength.Dock = DockStyle.Fill;
        labelLength.Location = new System.Drawing.Point(4, 0);
        labelLength.Margin = new Padding(3, 0, 3, 0);
        labelLength.Name = "labelLength";
        labelLength.Size = new System.Drawing.Size(109, 30);
        labelLength.TabIndex = 0;
        labelLength.Text = "Länge [L]";
        labelLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxWidth
        // 
        textBoxWidth.DecimalDigits = 3;
        textBoxWidth.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxWidth.DelayedTextChangedTimeout = 3000;
        textBoxWidth.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxWidth.Location = new System.Drawing.Point(121, 33);
        textBoxWidth.Margin = new Padding(3);
        textBoxWidth.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxWidth.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxWidth.Name = "textBoxWidth";
        textBoxWidth.Size = new System.Drawing.Size(109, 24);
        textBoxWidth.TabIndex = 6;
        // 
        // tabPageDetails
        // 
        tabPageDetails.Controls.Add(tableLayoutPanel1);
        tabPageDetails.Location = new System.Drawing.Point(4, 24);
        tabPageDetails.Margin = new Padding(3);
        tabPageDetails.Name = "tabPageDetails";
        tabPageDetails.Padding = new Padding(3);
        tabPageDetails.Size = new System.Drawing.Size(508, 200);
        tabPageDetails.TabIndex = 1;
        tabPageDetails.Text = "Details";
        tabPageDetails.UseVisualStyleBackColor = true;
        tabPageDetails.AutoScroll = true;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 3;
        tableLayoutPanel1.Controls.Add(comboBoxFootingType, 1, 0);
        tableLayoutPanel1.Controls.Add(labelFootingType, 0, 0);
        tableLayoutPanel1.Controls.Add(textBoxReference, 1, 1);
        tableLayoutPanel1.Controls.Add(labelReference, 0, 1);
        tableLayoutPanel1.Controls.Add(comboBoxIfcElementStatus, 1, 2);
        tableLayoutPanel1.Controls.Add(labelStatus, 0, 2);
        tableLayoutPanel1.Controls.Add(checkBoxLoadBearing, 2, 0);
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
        tableLayoutPanel1.Location = new System.Drawing.Point(4, 3);
        tableLayoutPanel1.Margin = new Padding(3);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.Dock = DockStyle.Top;
        tableLayoutPanel1.AutoSize = true;
        tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tableLayoutPanel1.RowCount = 3;
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.Size = new System.Drawing.Size(499, 192);
        tableLayoutPanel1.TabIndex = 17;
        // 
        // textBoxReference
        // 
        textBoxReference.DelayedTextChangedTimeout = 3000;
        textBoxReference.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxReference.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxReference.Location = new System.Drawing.Point(156, 3);
        textBoxReference.Margin = new Padding(3);
        textBoxReference.Name = "textBoxReference";
        textBoxReference.ReadOnly = true;
        textBoxReference.TabIndex = 4;
        // 
        // labelStatus
        // 
        labelStatus.AutoSize = true;
        labelStatus.Dock = DockStyle.Fill;
        labelStatus.Location = new System.Drawing.Point(4, 60);
        labelStatus.Margin = new Padding(3, 0, 3, 0);
        labelStatus.Name = "labelStatus";
        labelStatus.Size = new System.Drawing.Size(144, 30);
        labelStatus.TabIndex = 6;
        labelStatus.Text = "Status";
        labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // comboBoxIfcElementStatus
        // 
        comboBoxIfcElementStatus.BackColor = System.Drawing.SystemColors.Control;
        comboBoxIfcElementStatus.Dock = DockStyle.Fill;
        comboBoxIfcElementStatus.DropDownStyle = ComboBoxStyle.Simple;
        comboBoxIfcElementStatus.HideArrowOnReadonly = true;
        comboBoxIfcElementStatus.Location = new System.Drawing.Point(156, 62);
        comboBoxIfcElementStatus.Margin = new Padding(3, 2, 3, 2);
        comboBoxIfcElementStatus.MaximumSize = new System.Drawing.Size(0, 0);
        comboBoxIfcElementStatus.Name = "comboBoxIfcElementStatus";
        comboBoxIfcElementStatus.ReadOnly = true;
        comboBoxIfcElementStatus.Size = new System.Drawing.Size(176, 26);
        comboBoxIfcElementStatus.TabIndex = 7;
        // 
        // labelReference
        // 
        labelReference.AutoSize = true;
        labelReference.Dock = DockStyle.Fill;
        labelReference.Location = new System.Drawing.Point(4, 0);
        labelReference.Margin = new Padding(3, 0, 3, 0);
        labelReference.Name = "labelReference";
        labelReference.Size = new System.Drawing.Size(144, 30);
        labelReference.TabIndex = 3;
        labelReference.Text = "Bauteilbezeichnung";
        labelReference.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // comboBoxFootingType
        // 
        comboBoxFootingType.BackColor = System.Drawing.SystemColors.Control;
        comboBoxFootingType.Dock = DockStyle.Fill;
        comboBoxFootingType.DropDownStyle = ComboBoxStyle.Simple;
        comboBoxFootingType.HideArrowOnReadonly = true;
        comboBoxFootingType.Location = new System.Drawing.Point(156, 32);
        comboBoxFootingType.Margin = new Padding(3, 2, 3, 2);
        comboBoxFootingType.MaximumSize = new System.Drawing.Size(0, 0);
        comboBoxFootingType.Name = "comboBoxFootingType";
        comboBoxFootingType.ReadOnly = true;
        comboBoxFootingType.Size = new System.Drawing.Size(176, 26);
        comboBoxFootingType.TabIndex = 1;
        // 
        // checkBoxLoadBearing
        // 
        checkBoxLoadBearing.AutoCheck = false;
        checkBoxLoadBearing.AutoSize = true;
        checkBoxLoadBearing.Checked = true;
        checkBoxLoadBearing.CheckState = CheckState.Indeterminate;
        checkBoxLoadBearing.Dock = DockStyle.Fill;
        checkBoxLoadBearing.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxLoadBearing.Location = new System.Drawing.Point(340, 63);
        checkBoxLoadBearing.Margin = new Padding(3);
        checkBoxLoadBearing.Name = "checkBoxLoadBearing";
        checkBoxLoadBearing.ReadOnly = false;
        checkBoxLoadBearing.Size = new System.Drawing.Size(155, 24);
        checkBoxLoadBearing.TabIndex = 2;
        checkBoxLoadBearing.Text = "Tragendes Bauteil";
        checkBoxLoadBearing.ThreeState = true;
        checkBoxLoadBearing.UseVisualStyleBackColor = true;
        // 
        // labelFootingType
        // 
        labelFootingType.AutoSize = true;
        labelFootingType.Dock = DockStyle.Fill;
        labelFootingType.Location = new System.Drawing.Point(4, 30);
        labelFootingType.Margin = new Padding(3, 0, 3, 0);
        labelFootingType.Name = "labelFootingType";
        labelFootingType.Size = new System.Drawing.Size(144, 30);
        labelFootingType.TabIndex = 0;
        labelFootingType.Text = "Typ";
        labelFootingType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // MassenFooting
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanelMain);
        Margin = new Padding(3);
        Name = "MassenFooting";
        Size = new System.Drawing.Size(530, 288);
        ((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
        groupBoxMassencode.ResumeLayout(false);
        tableLayoutPanelMain.ResumeLayout(false);
        tabControl.ResumeLayout(false);
        tabPageValues.ResumeLayout(false);
        tableLayoutPanelMassencodes.ResumeLayout(false);
        tableLayoutPanelMassencodes.PerformLayout();
        tabPageDetails.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
