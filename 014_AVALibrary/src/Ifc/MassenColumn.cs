/*
 * Shows the quantities and IFC properties of a column element as a WinForms control derived from
 * MassenControl. The constructor builds the controls, sets the element category to Column, and
 * fills UiInfoCollection with one entry per column property, pairing each property definition with
 * its label and input control. InitControl must run before use: it fills the type and status combo
 * boxes, with German translations only when the program config asks for them, then passes the data
 * control, element, error object and the reference strip to the base overload.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Column;
using LanbeVio.UiControls;
using AVALibrary.Selectors.Ifc;

namespace AVALibrary.Ifc;

public partial class MassenColumn : MassenControl
{
    public MassenColumn()
    {
        // The field controls are null until this call creates them, so it must come before
        // UiInfoCollection is built below.
        InitializeComponent();
        Category = ElementCategory.Column;
        // This instance only supplies the column property definitions, looked up by the name
        // constants below.
        var unitedIfcContent = new ColumnUnitedIfcContent();

        // Each entry joins a property to its caption label and its editor. The IsExternal and
        // LoadBearing entries pass null for the label because those check boxes carry their own
        // text.
        UiInfoCollection =
        [
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.Length.Name],
                labelLength, textBoxLaenge),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.CrossSectionArea.Name],
                labelCrossSectionArea, textBoxCrossSectionArea),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.OuterSurfaceArea.Name],
                labelOuterSurfaceArea, textBoxOuterSurfaceArea),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.GrossSurfaceArea.Name],
                labelGrossSurfaceArea, textBoxGrossSurfaceArea),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.NetSurfaceArea.Name],
                labelNetSurfaceArea, textBoxNetSurfaceArea),
            new (unitedIfcContent.Properties[AvaElementPropertyColumnConst.GrossVolume.Name],
                labelGrossVolume, textBoxBruttoVolumen),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.NetVolume.Name],
                labelNetVolume, textBoxVolumen),
            new (unitedIfcContent.Properties[AvaElementPropertyColumnConst.GrossWeight.Name],
                labelGrossWeight, textBoxBruttoGewicht),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.NetWeight.Name],
                labelNetWeight, textBoxGewicht),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.Slope.Name],
                labelSlope, textBoxSlope),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.Roll.Name],
                labelRoll, textBoxRoll),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.PredefinedType.Name],
                labelBeamType, comboBoxIfcColumnType),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.Reference.Name],
                labelReference, textBoxReference),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.Status.Name],
                labelStatus, comboBoxIfcElementStatus),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.FireRating.Name],
                labelFireRating, textBoxFireRating),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.ThermalTransmittance.Name],
                labelThermalTransmittance, textBoxThermalTransmittance),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.IsExternal.Name],
                null, checkBoxIsExternal),
            new(unitedIfcContent.Properties[AvaElementPropertyColumnConst.LoadBearing.Name],
                null, checkBoxLoadBearing)
        ];
    }

    /// <summary>
    /// Owns the BindingSource, so disposing it in Dispose also releases the binding source.
    /// </summary>
    private IContainer components = null;
    private GroupBox groupBoxMassencode;
    private TableLayoutPanel tableLayoutPanelMassencodes;
    private BindingSource bindingSource;
    private Label labelLength;
    private Label labelCrossSectionArea;
    private Label labelOuterSurfaceArea;
    private Label labelNetVolume;
    private Label labelGrossVolume;
    private SydanixMengenTextBox textBoxCrossSectionArea;
    private SydanixMengenTextBox textBoxVolumen;
    private SydanixMengenTextBox textBoxBruttoVolumen;
    private SydanixMengenTextBox textBoxLaenge;
    private SydanixMengenTextBox textBoxOuterSurfaceArea;
    private SydanixMengenTextBox textBoxGrossSurfaceArea;
    private MassenReferenceControl massenReferenceControl;
    private TableLayoutPanel tableLayoutPanelMain;
    private TabControl tabControl;
    private TabPage tabPageValues;
    private TabPage tabPageDetails;
    private Label labelGrossSurfaceArea;
    private Label labelNetWeight;
    private Label labelGrossWeight;
    private SydanixMengenTextBox textBoxGewicht;
    private SydanixMengenTextBox textBoxBruttoGewicht;
    private ComboBoxIfcElementStatus comboBoxIfcElementStatus;
    private TableLayoutPanel tableLayoutPanel1;
    private SydanixTextBox textBoxReference;
    private Label labelStatus;
    private AvaTriStateCheckBox checkBoxLoadBearing;
    private AvaTriStateCheckBox checkBoxIsExternal;
    private Label labelThermalTransmittance;
    private SydanixTextBox textBoxThermalTransmittance;
    private Label labelFireRating;
    private SydanixTextBox textBoxFireRating;
    private Label labelReference;
    private ComboBoxIfcColumnType comboBoxIfcColumnType;
    private Label labelNetSurfaceArea;
    private SydanixMengenTextBox textBoxNetSurfaceArea;
    private SydanixMengenTextBox textBoxRoll;
    private SydanixMengenTextBox textBoxSlope;
    private Label labelRoll;
    private Label labelSlope;
    private Label labelBeamType;

    /// <summary>
    /// Each combo box is set up in a fixed order. The optional translation step runs before
    /// InitializeComboBox, and NOTDEFINED and None are the starting values.
    /// </summary>
    public override void InitControl(DataControl dc, Element currentElement, AvaError ae)
    {
        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            comboBoxIfcColumnType.InitTranslation();
        }
        comboBoxIfcColumnType.InitializeComboBox(IfcColumnType.NOTDEFINED, true);

        if (dc.ConfigPrg.ShowGermanIfcTranslations)
        {
            comboBoxIfcElementStatus.InitTranslation();
        }
        comboBoxIfcElementStatus.InitializeComboBox(IfcElementStatus.None, true);

        // Hands off to the base overload, which also receives the reference control shown in the
        // top row of the layout.
        InitControl(dc, currentElement, massenReferenceControl, ae);
    }
    

    /// <summary>
    /// Follows the standard dispose pattern. The designer container is released only on an explicit
    /// dispose, and the base class always runs afterwards.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
    

    /// <summary>
    /// Builds a two-row main grid. The first row is a fixed 30-pixel strip for the reference
    /// control, and the second row is a tab control that fills the rest. The "Werte" tab holds five
    /// columns: label and value pairs at 150 and 100 pixels, then a filler column. That gives
    /// length through net surface area on the left and volumes, weights, slope and roll on the
    /// right, each value shown with three decimals. The "Details" tab holds the read-only type,
    /// reference, status, fire rating and U-value fields, plus two three-state check boxes.
    /// Suspending layout until the end avoids repeated re-layout while children are added.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBoxMassencode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.massenReferenceControl = new AVALibrary.Ifc.MassenReferenceControl();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageValues = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelMassencodes = new System.Windows.Forms.TableLayoutPanel();
            this.labelRoll = new System.Windows.Forms.Label();
            this.labelSlope = new System.Windows.Forms.Label();
            this.textBoxRoll = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxSlope = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelCrossSectionArea = new System.Windows.Forms.Label();
            this.textBoxCrossSectionArea = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxOuterSurfaceArea = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxGrossSurfaceArea = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelGrossSurfaceArea = new System.Windows.Forms.Label();
            this.labelOuterSurfaceArea = new System.Windows.Forms.Label();
            this.labelNetSurfaceArea = new System.Windows.Forms.Label();
            this.labelGrossVolume = new System.Windows.Forms.Label();
            this.textBoxBruttoVolumen = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelNetVolume = new System.Windows.Forms.Label();
            this.textBoxVolumen = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelGrossWeight = new System.Windows.Forms.Label();
            this.labelNetWeight = new System.Windows.Forms.Label();
            this.textBoxGewicht = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxBruttoGewicht = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxNetSurfaceArea = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxLaenge = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelLength = new System.Windows.Forms.Label();
            this.tabPageDetails = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxReference = new LanbeVio.UiControls.SydanixTextBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.comboBoxIfcElementStatus = new AVALibrary.Selectors.Ifc.ComboBoxIfcElementStatus();
            this.labelThermalTransmittance = new System.Windows.Forms.Label();
            this.textBoxThermalTransmittance = new LanbeVio.UiControls.SydanixTextBox();
            this.labelFireRating = new System.Windows.Forms.Label();
            this.textBoxFireRating = new LanbeVio.UiControls.SydanixTextBox();
            this.labelReference = new System.Windows.Forms.Label();
            this.comboBoxIfcColumnType = new AVALibrary.Selectors.Ifc.ComboBoxIfcColumnType();
            this.checkBoxIsExternal = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.checkBoxLoadBearing = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.labelBeamType = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.groupBoxMassencode.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageValues.SuspendLayout();
            this.tableLayoutPanelMassencodes.SuspendLayout();
            this.tabPageDetails.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMassencode
            // 
            this.groupBoxMassencode.Controls.Add(this.tableLayoutPanelMassencodes);
            this.groupBoxMassencode.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxMassencode.Location = new System.Drawing.Point(0, 0);
            this.groupBoxMassencode.Name = "groupBoxMassencode";
            this.groupBoxMassencode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxMassencode.AutoSize = true;
            this.groupBoxMassencode.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxMassencode.Size = new System.Drawing.Size(454, 250);
            this.groupBoxMassencode.TabIndex = 13;
            this.groupBoxMassencode.TabStop = false;
            this.groupBoxMassencode.Text = "Massencode";
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.massenReferenceControl, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tabControl, 0, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(448, 231);
            this.tableLayoutPanelMain.TabIndex = 41;
            // 
            // massenReferenceControl
            // 
            this.massenReferenceControl.Location = new System.Drawing.Point(0, 0);
            this.massenReferenceControl.Margin = new System.Windows.Forms.Padding(0);
            this.massenReferenceControl.Name = "massenReferenceControl";
            this.massenReferenceControl.ShowRefreshIfc = true;
            this.massenReferenceControl.Size = new System.Drawing.Size(448, 27);
            this.massenReferenceControl.TabIndex = 40;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageValues);
            this.tabControl.Controls.Add(this.tabPageDetails);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 30);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(442, 198);
            this.tabControl.TabIndex = 41;
            // 
            // tabPageValues
            // 
            this.tabPageValues.Controls.Add(this.groupBoxMassencode);
            this.tabPageValues.Location = new System.Drawing.Point(4, 22);
            this.tabPageValues.Name = "tabPageValues";
            this.tabPageValues.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageValues.Size = new System.Drawing.Size(434, 172);
            this.tabPageValues.TabIndex = 0;
            this.tabPageValues.Text = "Werte";
            this.tabPageValues.UseVisualStyleBackColor = true;
            this.tabPageValues.AutoScroll = true;
            // 
            // tableLayoutPanelMassencodes
            // 
            this.tableLayoutPanelMassencodes.ColumnCount = 5;
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelRoll, 2, 5);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelSlope, 2, 4);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxRoll, 3, 5);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxSlope, 3, 4);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelCrossSectionArea, 0, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxCrossSectionArea, 1, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxOuterSurfaceArea, 1, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxGrossSurfaceArea, 1, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelGrossSurfaceArea, 0, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelOuterSurfaceArea, 0, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelNetSurfaceArea, 0, 4);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelGrossVolume, 2, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxBruttoVolumen, 3, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelNetVolume, 2, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxVolumen, 3, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelGrossWeight, 2, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelNetWeight, 2, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxGewicht, 3, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxBruttoGewicht, 3, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxNetSurfaceArea, 1, 4);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxLaenge, 1, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelLength, 0, 0);
            this.tableLayoutPanelMassencodes.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
            this.tableLayoutPanelMassencodes.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelMassencodes.AutoSize = true;
            this.tableLayoutPanelMassencodes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMassencodes.RowCount = 6;
            this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelMassencodes.Size = new System.Drawing.Size(428, 166);
            this.tableLayoutPanelMassencodes.TabIndex = 10;
            // 
            // labelRoll
            // 
            this.labelRoll.AutoSize = true;
            this.labelRoll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRoll.Location = new System.Drawing.Point(203, 130);
            this.labelRoll.Name = "labelRoll";
            this.labelRoll.Size = new System.Drawing.Size(94, 26);
            this.labelRoll.TabIndex = 27;
            this.labelRoll.Text = "Kippwinkel [KW]";
            this.labelRoll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSlope
            // 
            this.labelSlope.AutoSize = true;
            this.labelSlope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSlope.Location = new System.Drawing.Point(203, 104);
            this.labelSlope.Name = "labelSlope";
            this.labelSlope.Size = new System.Drawing.Size(94, 26);
            this.labelSlope.TabIndex = 22;
            this.labelSlope.Text = "Neigungswinkel [NW]";
            this.labelSlope.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxRoll
            // 
            this.textBoxRoll.DecimalDigits = 3;
            this.textBoxRoll.DecimalValue = 0.000M;
            this.textBoxRoll.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxRoll.Location = new System.Drawing.Point(303, 133);
            this.textBoxRoll.Name = "textBoxRoll";
            this.textBoxRoll.TabIndex = 28;
            // 
            // textBoxSlope
            // 
            this.textBoxSlope.DecimalDigits = 3;
            this.textBoxSlope.DecimalValue = 0.000M;
            this.textBoxSlope.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxSlope.Location = new System.Drawing.Point(303, 107);
            this.textBoxSlope.Name = "textBoxSlope";
            this.textBoxSlope.TabIndex = 23;
            // 
            // labelCrossSectionArea
            // 
            this.labelCrossSectionArea.AutoSize = true;
            this.labelCrossSectionArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCrossSectionArea.Location = new System.Drawing.Point(3, 52);
            this.labelCrossSectionArea.Name = "labelCrossSectionArea";
            this.labelCrossSectionArea.Size = new System.Drawing.Size(94, 26);
            this.labelCrossSectionArea.TabIndex = 5;
            this.labelCrossSectionArea.Text = "Quers.fläche [QF]";
            this.labelCrossSectionArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxCrossSectionArea
            // 
            this.textBoxCrossSectionArea.DecimalDigits = 3;
            this.textBoxCrossSectionArea.DecimalValue = 0.000M; 
            this.textBoxCrossSectionArea.Location = new System.Drawing.Point(103, 55);
            this.textBoxCrossSectionArea.Name = "textBoxCrossSectionArea";
            this.textBoxCrossSectionArea.Size = new System.Drawing.Size(94, 24);
            this.textBoxCrossSectionArea.TabIndex = 6;
            // 
            // textBoxOuterSurfaceArea
            // 
            this.textBoxOuterSurfaceArea.DecimalDigits = 3;
            this.textBoxOuterSurfaceArea.DecimalValue = 0.000M; 
            this.textBoxOuterSurfaceArea.Location = new System.Drawing.Point(103, 81);
            this.textBoxOuterSurfaceArea.Name = "textBoxOuterSurfaceArea";
            this.textBoxOuterSurfaceArea.Size = new System.Drawing.Size(94, 24);
            this.textBoxOuterSurfaceArea.TabIndex = 11;
            // 
            // textBoxGrossSurfaceArea
            // 
            this.textBoxGrossSurfaceArea.DecimalDigits = 3;
            this.textBoxGrossSurfaceArea.DecimalValue = 0.000M;
            this.textBoxGrossSurfaceArea.Location = new System.Drawing.Point(103, 107);
            this.textBoxGrossSurfaceArea.Name = "textBoxGrossSurfaceArea";
            this.textBoxGrossSurfaceArea.Size = new System.Drawing.Size(94, 24);
            this.textBoxGrossSurfaceArea.TabIndex = 16;
            // 
            // labelGrossSurfaceArea
            // 
            this.labelGrossSurfaceArea.AutoSize = true;
            this.labelGrossSurfaceArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGrossSurfaceArea.Location = new System.Drawing.Point(3, 104);
            this.labelGrossSurfaceArea.Name = "labelGrossSurfaceArea";
            this.labelGrossSurfaceArea.Size = new System.Drawing.Size(94, 26);
            this.labelGrossSurfaceArea.TabIndex = 15;
            this.labelGrossSurfaceArea.Text = "Brutto - Oberfläche [OB]";
            this.labelGrossSurfaceArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOuterSurfaceArea
            // 
            this.labelOuterSurfaceArea.AutoSize = true;
            this.labelOuterSurfaceArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOuterSurfaceArea.Location = new System.Drawing.Point(3, 78);
            this.labelOuterSurfaceArea.Name = "labelOuterSurfaceArea";
            this.labelOuterSurfaceArea.Size = new System.Drawing.Size(94, 26);
            this.labelOuterSurfaceArea.TabIndex = 10;
            this.labelOuterSurfaceArea.Text = "Mantelfläche [M]";
            this.labelOuterSurfaceArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNetSurfaceArea
            // 
            this.labelNetSurfaceArea.AutoSize = true;
            this.labelNetSurfaceArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNetSurfaceArea.Location = new System.Drawing.Point(3, 130);
            this.labelNetSurfaceArea.Name = "labelNetSurfaceArea";
            this.labelNetSurfaceArea.Size = new System.Drawing.Size(94, 26);
            this.labelNetSurfaceArea.TabIndex = 20;
            this.labelNetSurfaceArea.Text = "Oberfläche [O]";
            this.labelNetSurfaceArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGrossVolume
            // 
            this.labelGrossVolume.AutoSize = true;
            this.labelGrossVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGrossVolume.Location = new System.Drawing.Point(203, 0);
            this.labelGrossVolume.Name = "labelGrossVolume";
            this.labelGrossVolume.Size = new System.Drawing.Size(94, 26);
            this.labelGrossVolume.TabIndex = 2;
            this.labelGrossVolume.Text = "Brutto - Volumen [VB]";
            this.labelGrossVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxBruttoVolumen
            // 
            this.textBoxBruttoVolumen.DecimalDigits = 3;
            this.textBoxBruttoVolumen.DecimalValue = 0.000M; 
            this.textBoxBruttoVolumen.Location = new System.Drawing.Point(303, 3);
            this.textBoxBruttoVolumen.Name = "textBoxBruttoVolumen";
            this.textBoxBruttoVolumen.Size = new System.Drawing.Size(94, 24);
            this.textBoxBruttoVolumen.TabIndex = 3;
            // 
            // labelNetVolume
            // 
            this.labelNetVolume.AutoSize = true;
            this.labelNetVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNetVolume.Location = new System.Drawing.Point(203, 26);
            this.labelNetVolume.Name = "labelNetVolume";
            this.labelNetVolume.Size = new System.Drawing.Size(94, 26);
            this.labelNetVolume.TabIndex = 7;
            this.labelNetVolume.Text = "Volumen [V]";
            this.labelNetVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxVolumen
            // 
            this.textBoxVolumen.DecimalDigits = 3;
            this.textBoxVolumen.DecimalValue = 0.000M; 
            this.textBoxVolumen.Location = new System.Drawing.Point(303, 29);
            this.textBoxVolumen.Name = "textBoxVolumen";
            this.textBoxVolumen.Size = new System.Drawing.Size(94, 24);
            this.textBoxVolumen.TabIndex = 8;
            // 
            // labelGrossWeight
            // 
            this.labelGrossWeight.AutoSize = true;
            this.labelGrossWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGrossWeight.Location = new System.Drawing.Point(203, 52);
            this.labelGrossWeight.Name = "labelGrossWeight";
            this.labelGrossWeight.Size = new System.Drawing.Size(94, 26);
            this.labelGrossWeight.TabIndex = 12;
            this.labelGrossWeight.Text = "Brutto - Gewicht [GWB]";
            this.labelGrossWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNetWeight
            // 
            this.labelNetWeight.AutoSize = true;
            this.labelNetWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNetWeight.Location = new System.Drawing.Point(203, 78);
            this.labelNetWeight.Name = "labelNetWeight";
            this.labelNetWeight.Size = new System.Drawing.Size(94, 26);
            this.labelNetWeight.TabIndex = 17;
            this.labelNetWeight.Text = "Gewicht [GW]";
            this.labelNetWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGewicht
            // 
            this.textBoxGewicht.DecimalDigits = 3;
            this.textBoxGewicht.DecimalValue = 0.000M; 
            this.textBoxGewicht.Location = new System.Drawing.Point(303, 81);
            this.textBoxGewicht.Name = "textBoxGewicht";
            this.textBoxGewicht.Size = new System.Drawing.Size(94, 24);
            this.textBoxGewicht.TabIndex = 18;
            // 
            // textBoxBruttoGewicht
            // 
            this.textBoxBruttoGewicht.DecimalDigits = 3;
            this.textBoxBruttoGewicht.DecimalValue = 0.000M; 
            this.textBoxBruttoGewicht.Location = new System.Drawing.Point(303, 55);
            this.textBoxBruttoGewicht.Name = "textBoxBruttoGewicht";
            this.textBoxBruttoGewicht.Size = new System.Drawing.Size(94, 24);
            this.textBoxBruttoGewicht.TabIndex = 13;
            // 
            // textBoxNetSurfaceArea
            // 
            this.textBoxNetSurfaceArea.DecimalDigits = 3;
            this.textBoxNetSurfaceArea.DecimalValue = 0.000M; 
            this.textBoxNetSurfaceArea.Location = new System.Drawing.Point(103, 133);
            this.textBoxNetSurfaceArea.Name = "textBoxNetSurfaceArea";
            this.textBoxNetSurfaceArea.Size = new System.Drawing.Size(94, 24);
            this.textBoxNetSurfaceArea.TabIndex = 21;
            // 
            // textBoxLaenge
            // 
            this.textBoxLaenge.DecimalDigits = 3; 
            this.textBoxLaenge.DecimalValue = 0.000M; 
            this.textBoxLaenge.Location = new System.Drawing.Point(103, 3);
            this.textBoxLaenge.Name = "textBoxLaenge";
            this.textBoxLaenge.Size = new System.Drawing.Size(94, 24);
            this.textBoxLaenge.TabIndex = 1;
            // 
            // labelLength
            // 
            this.labelLength.AutoSize = true;
            this.labelLength.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLength.Location = new System.Drawing.Point(3, 0);
            this.labelLength.Name = "labelLength";
            this.labelLength.Size = new System.Drawing.Size(94, 26);
            this.labelLength.TabIndex = 0;
            this.labelLength.Text = "Länge [L]";
            this.labelLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageDetails
            // 
            this.tabPageDetails.Controls.Add(this.tableLayoutPanel1);
            this.tabPageDetails.Location = new System.Drawing.Point(4, 22);
            this.tabPageDetails.Name = "tabPageDetails";
            this.tabPageDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDetails.Size = new System.Drawing.Size(434, 172);
            this.tabPageDetails.TabIndex = 1;
            this.tabPageDetails.Text = "Details";
            this.tabPageDetails.UseVisualStyleBackColor = true;
            this.tabPageDetails.AutoScroll = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.Controls.Add(this.comboBoxIfcColumnType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelBeamType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxReference, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelReference, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxIfcElementStatus, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxFireRating, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelFireRating, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxThermalTransmittance, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelThermalTransmittance, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxIsExternal, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxLoadBearing, 2, 1);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(428, 166);
            this.tableLayoutPanel1.TabIndex = 17;
            // 
            // textBoxReference
            // 
            this.textBoxReference.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxReference.Location = new System.Drawing.Point(133, 3);
            this.textBoxReference.Name = "textBoxReference";
            this.textBoxReference.ReadOnly = true;
            this.textBoxReference.TabIndex = 4;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatus.Location = new System.Drawing.Point(3, 52);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(124, 26);
            this.labelStatus.TabIndex = 6;
            this.labelStatus.Text = "Status";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxIfcElementStatus
            // 
            this.comboBoxIfcElementStatus.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxIfcElementStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxIfcElementStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxIfcElementStatus.HideArrowOnReadonly = true;
            this.comboBoxIfcElementStatus.Location = new System.Drawing.Point(133, 54);
            this.comboBoxIfcElementStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxIfcElementStatus.MaximumSize = new System.Drawing.Size(200, 0);
            this.comboBoxIfcElementStatus.Name = "comboBoxIfcElementStatus";
            this.comboBoxIfcElementStatus.ReadOnly = true;
            this.comboBoxIfcElementStatus.Size = new System.Drawing.Size(152, 22);
            this.comboBoxIfcElementStatus.TabIndex = 7;
            this.comboBoxIfcElementStatus.Value = LanbeVio.DataTypes.Ifc.IfcElementStatus.None;
            // 
            // labelThermalTransmittance
            // 
            this.labelThermalTransmittance.AutoSize = true;
            this.labelThermalTransmittance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelThermalTransmittance.Location = new System.Drawing.Point(3, 135);
            this.labelThermalTransmittance.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.labelThermalTransmittance.Name = "labelThermalTransmittance";
            this.labelThermalTransmittance.Size = new System.Drawing.Size(124, 31);
            this.labelThermalTransmittance.TabIndex = 12;
            this.labelThermalTransmittance.Text = "U-Wert";
            // 
            // textBoxThermalTransmittance
            // 
            this.textBoxThermalTransmittance.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxThermalTransmittance.Location = new System.Drawing.Point(133, 133);
            this.textBoxThermalTransmittance.Name = "textBoxThermalTransmittance";
            this.textBoxThermalTransmittance.ReadOnly = true;
            this.textBoxThermalTransmittance.TabIndex = 13;
            // 
            // labelFireRating
            // 
            this.labelFireRating.AutoSize = true;
            this.labelFireRating.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFireRating.Location = new System.Drawing.Point(3, 104);
            this.labelFireRating.Name = "labelFireRating";
            this.labelFireRating.Size = new System.Drawing.Size(124, 26);
            this.labelFireRating.TabIndex = 9;
            this.labelFireRating.Text = "Feuerwiderstandsklasse";
            this.labelFireRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxFireRating
            // 
            this.textBoxFireRating.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxFireRating.Location = new System.Drawing.Point(133, 107);
            this.textBoxFireRating.Name = "textBoxFireRating";
            this.textBoxFireRating.ReadOnly = true;
            this.textBoxFireRating.TabIndex = 10;
            // 
            // labelReference
            // 
            this.labelReference.AutoSize = true;
            this.labelReference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelReference.Location = new System.Drawing.Point(3, 0);
            this.labelReference.Name = "labelReference";
            this.labelReference.Size = new System.Drawing.Size(124, 26);
            this.labelReference.TabIndex = 3;
            this.labelReference.Text = "Bauteilbezeichnung";
            this.labelReference.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxIfcColumnType
            // 
            this.comboBoxIfcColumnType.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxIfcColumnType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxIfcColumnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxIfcColumnType.HideArrowOnReadonly = true;
            this.comboBoxIfcColumnType.Location = new System.Drawing.Point(133, 28);
            this.comboBoxIfcColumnType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxIfcColumnType.MaximumSize = new System.Drawing.Size(200, 0);
            this.comboBoxIfcColumnType.Name = "comboBoxIfcColumnType";
            this.comboBoxIfcColumnType.ReadOnly = true;
            this.comboBoxIfcColumnType.Size = new System.Drawing.Size(152, 22);
            this.comboBoxIfcColumnType.TabIndex = 1;
            this.comboBoxIfcColumnType.Value = LanbeVio.DataTypes.Ifc.Column.IfcColumnType.NOTDEFINED;
            //
            // checkBoxIsExternal
            //
            this.checkBoxIsExternal.AutoCheck = false;
            this.checkBoxIsExternal.AutoSize = true;
            this.checkBoxIsExternal.Checked = true;
            this.checkBoxIsExternal.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxIsExternal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxIsExternal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxIsExternal.Location = new System.Drawing.Point(291, 29);
            this.checkBoxIsExternal.Name = "checkBoxIsExternal";
            this.checkBoxIsExternal.Size = new System.Drawing.Size(134, 20);
            this.checkBoxIsExternal.TabIndex = 2;
            this.checkBoxIsExternal.Text = "Außenbauteil";
            this.checkBoxIsExternal.ThreeState = true;
            this.checkBoxIsExternal.UseVisualStyleBackColor = true;
            //
            // checkBoxLoadBearing
            //
            this.checkBoxLoadBearing.AutoCheck = false;
            this.checkBoxLoadBearing.AutoSize = true;
            this.checkBoxLoadBearing.Checked = true;
            this.checkBoxLoadBearing.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxLoadBearing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxLoadBearing.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxLoadBearing.Location = new System.Drawing.Point(291, 55);
            this.checkBoxLoadBearing.Name = "checkBoxLoadBearing";
            this.checkBoxLoadBearing.Size = new System.Drawing.Size(134, 20);
            this.checkBoxLoadBearing.TabIndex = 5;
            this.checkBoxLoadBearing.Text = "Tragendes Bauteil";
            this.checkBoxLoadBearing.ThreeState = true;
            this.checkBoxLoadBearing.UseVisualStyleBackColor = true;
            //
            // labelBeamType
            //
            this.labelBeamType.AutoSize = true;
            this.labelBeamType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBeamType.Location = new System.Drawing.Point(3, 26);
            this.labelBeamType.Name = "labelBeamType";
            this.labelBeamType.Size = new System.Drawing.Size(124, 26);
            this.labelBeamType.TabIndex = 0;
            this.labelBeamType.Text = "Typ";
            this.labelBeamType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MassenColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "MassenColumn";
            this.Size = new System.Drawing.Size(454, 250);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.groupBoxMassencode.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageValues.ResumeLayout(false);
            this.tableLayoutPanelMassencodes.ResumeLayout(false);
            this.tableLayoutPanelMassencodes.PerformLayout();
            this.tabPageDetails.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

    }
}
