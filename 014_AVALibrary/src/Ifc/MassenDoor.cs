/*
 * Provides the form panel that shows a door element's quantities and its IFC door properties,
 * split over a values tab (count, width, height, perimeter, area) and a details tab of read-only
 * ratings, type boxes and tri-state flags. The constructor first builds the controls and then
 * fills UiInfoCollection, which ties each door property definition, looked up by name, to its
 * caption label and its input control. InitControl fills the three enum combo boxes, with German
 * captions when the program settings ask for them. It then passes the element,
 * massenReferenceControl and the error object on to the MassenControl base overload. The class
 * holds no value logic of its own beyond this mapping and setup.
 */
using LanbeVio;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Door;
using AVALibrary.Selectors.Ifc;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;

namespace AVALibrary.Ifc;

/// <summary>
/// A door-specific MassenControl whose work is mostly wiring: it declares the controls and maps
/// them to door properties for the base class.
/// </summary>
public class MassenDoor : MassenControl
{
	#region VARIABLES

	/// <summary>
	/// Owns bindingSource, which is created with it, and is disposed in Dispose when disposing is
	/// true.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.GroupBox groupBoxMassencode;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMassencodes;
	private System.Windows.Forms.Label labelWidth;
	private System.Windows.Forms.Label labelHeight;
	/// <summary>
	/// Registered with components, so it is disposed together with that container.
	/// </summary>
	private System.Windows.Forms.BindingSource bindingSource;
	/// <summary>
	/// Width, height, area and perimeter use quantity text boxes with three decimal digits; the
	/// count box is a number text box that starts at 1.
	/// </summary>
	private LanbeVio.UiControls.SydanixMengenTextBox textBoxWidth;
	private LanbeVio.UiControls.SydanixMengenTextBox textBoxHeight;
	/// <summary>
	/// Sits in the fixed 30-pixel top row of tableLayoutPanelMain and is the reference control
	/// handed to the base InitControl overload.
	/// </summary>
	private MassenReferenceControl massenReferenceControl;
	private System.Windows.Forms.Label labelAnzahl;
	private LanbeVio.UiControls.SydanixNumberTextBox textBoxAnzahl;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
	private System.Windows.Forms.TabControl tabControl;
	private System.Windows.Forms.TabPage tabPageValues;
	private System.Windows.Forms.Label labelOperationType;
	private System.Windows.Forms.TabPage tabPageDetails;
	private System.Windows.Forms.Label labelPerimeter;
	private LanbeVio.UiControls.SydanixMengenTextBox textBoxArea;
	private System.Windows.Forms.Label labelArea;
	private LanbeVio.UiControls.SydanixMengenTextBox textBoxPerimeter;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetails1;
	/// <summary>
	/// Read-only, like every rating text box on the details tab, so these values are shown, not
	/// edited, here.
	/// </summary>
	private LanbeVio.UiControls.SydanixTextBox textBoxReference;
	private System.Windows.Forms.Label labelStatus;
	/// <summary>
	/// The six tri-state boxes have AutoCheck off and start Indeterminate, so a click never changes
	/// them and the third state is available for values that are not set.
	/// </summary>
	private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxSmokeStop;
	/// <summary>
	/// Read-only, with NEW as its starting value both here and in InitControl.
	/// </summary>
	private AVALibrary.Selectors.Ifc.ComboBoxIfcElementStatus comboBoxIfcElementStatus;
	private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxSelfClosing;
	private System.Windows.Forms.Label labelAcousticRating;
	private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxIsExternal;
	private System.Windows.Forms.Label labelThermalTransmittance;
	private LanbeVio.UiControls.SydanixTextBox textBoxThermalTransmittance;
	private LanbeVio.UiControls.SydanixTextBox textBoxAcousticRating;
	private System.Windows.Forms.Label labelFireRating;
	private LanbeVio.UiControls.SydanixTextBox textBoxSecurityRating;
	private System.Windows.Forms.Label labelSecurityRating;
	private LanbeVio.UiControls.SydanixTextBox textBoxFireRating;
	private System.Windows.Forms.Label labelReference;
	private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxFireExit;
	private LanbeVio.UiControls.SydanixTextBox textBoxDurabilityRating;
	private System.Windows.Forms.Label labelGlazingAreaPercentage;
	private System.Windows.Forms.Label labelWaterTightnessRating;
	private LanbeVio.UiControls.SydanixTextBox textBoxWaterTightnessRating;
	private System.Windows.Forms.Label labelMechanicalLoadRating;
	private LanbeVio.UiControls.SydanixTextBox textBoxWindloadRating;
	private System.Windows.Forms.Label labelWindLoadRating;
	private LanbeVio.UiControls.SydanixTextBox textBoxMechanicalLoadRating;
	private System.Windows.Forms.Label labelDurabilityRating;
	private LanbeVio.UiControls.SydanixTextBox textBoxGlazingAreaFraction;
	private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxHasDrive;
	private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxHandicapAccessible;
	private System.Windows.Forms.Label labelHygrothermalRating;
	private LanbeVio.UiControls.SydanixTextBox textBoxHygrothermicalRating;
	private System.Windows.Forms.Label labelInfiltration;
	private LanbeVio.UiControls.SydanixTextBox textBoxInfiltration;
	private System.Windows.Forms.Label labelType;
	/// <summary>
	/// Read-only type selector; DOOR is its starting value in the layout and in InitControl.
	/// </summary>
	private AVALibrary.Selectors.Ifc.ComboBoxIfcDoorType comboBoxIfcDoorType;
	private AVALibrary.Selectors.Ifc.ComboBoxIfcDoorOperationType comboBoxIfcDoorOperationType;

	#endregion VARIABLES

	#region CONSTRUCTOR

	/// <summary>
	/// Builds the layout, marks the control as a door editor and registers the property-to-control
	/// mapping.
	/// </summary>
	public MassenDoor() : base()
	{
		// Must run before UiInfoCollection is built, because the entries read the control fields,
		// which are null until this call creates them.
		this.InitializeComponent();

		Category = ElementCategory.Door;

		// This instance supplies the property definitions, looked up by their Name from
		// AvaElementPropertyDoorConst; its values are not shown.
		var emptyUnitedIfcContent = new DoorUnitedIfcContent();

		// The check boxes are registered with a null label because their caption is their own
		// Text. Each label and control appears in exactly one entry.
		UiInfoCollection = new()
		{
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.Width.Name], labelWidth, this.textBoxWidth),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.Height.Name], labelHeight, this.textBoxHeight),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.Perimeter.Name], this.labelPerimeter, this.textBoxPerimeter),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.Area.Name], this.labelArea, this.textBoxArea),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.Count.Name], this.labelAnzahl, this.textBoxAnzahl),

			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.PredefinedType.Name], this.labelType, this.comboBoxIfcDoorType),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.OperationType.Name], this.labelOperationType, this.comboBoxIfcDoorOperationType),

			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.Reference.Name], this.labelReference, this.textBoxReference),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.Status.Name], this.labelStatus, this.comboBoxIfcElementStatus),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.AcousticRating.Name], this.labelAcousticRating, this.textBoxAcousticRating),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.FireRating.Name], this.labelFireRating, this.textBoxFireRating),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.SecurityRating.Name], this.labelSecurityRating, this.textBoxSecurityRating),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.ThermalTransmittance.Name], this.labelThermalTransmittance, this.textBoxThermalTransmittance),

			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.HandicapAccessible.Name], null, this.checkBoxHandicapAccessible),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.FireExit.Name], null, this.checkBoxFireExit),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.IsExternal.Name], null, this.checkBoxIsExternal),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.HasDrive.Name], null, this.checkBoxHasDrive),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.SelfClosing.Name], null, this.checkBoxSelfClosing),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.SmokeStop.Name], null, this.checkBoxSmokeStop),

			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.Infiltration.Name], this.labelInfiltration, this.textBoxInfiltration),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.DurabilityRating.Name], this.labelDurabilityRating, this.textBoxDurabilityRating),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.HygrothermalRating.Name], this.labelHygrothermalRating, this.textBoxHygrothermicalRating),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.GlazingAreaFraction.Name], this.labelGlazingAreaPercentage, this.textBoxGlazingAreaFraction),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.WaterTightnessRating.Name], this.labelWaterTightnessRating, this.textBoxWaterTightnessRating),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.MechanicalLoadRating.Name], this.labelMechanicalLoadRating, this.textBoxMechanicalLoadRating),
			new MassenControlUiInfo(emptyUnitedIfcContent.Properties[AvaElementPropertyDoorConst.WindLoadRating.Name], this.labelWindLoadRating, this.textBoxWindloadRating)
		};
	}

	#endregion CONSTRUCTOR

	#region PROPERTIES
	#endregion PROPERTIES

	#region PUBLIC METHODS

	/// <summary>
	/// Fills the combo boxes for the current configuration, then defers the rest of the setup to
	/// the base overload.
	/// </summary>
	public override void InitControl(DataControl dc, Element currentElement, AvaError ae)
	{
		// The translation setup runs before each box is filled, in the same order for all three
		// combo boxes.
		if (dc.ConfigPrg.ShowGermanIfcTranslations)
		{
			comboBoxIfcDoorType.InitTranslation();
		}

		// The starting value matches the Value set on this box in the layout.
		comboBoxIfcDoorType.InitializeComboBox(IfcDoorType.DOOR, true);

		if (dc.ConfigPrg.ShowGermanIfcTranslations)
		{
			comboBoxIfcDoorOperationType.InitTranslation();
		}

		// None is the starting operation type, matching the layout's Value for this box.
		comboBoxIfcDoorOperationType.InitializeComboBox(IfcDoorOperationsType.None, true);

		if (dc.ConfigPrg.ShowGermanIfcTranslations)
		{
			comboBoxIfcElementStatus.InitTranslation();
		}

		// NEW matches the status box's layout Value.
		comboBoxIfcElementStatus.InitializeComboBox(IfcElementStatus.NEW, true);
		// Runs last, after all three combo boxes have their items.
		InitControl(dc, currentElement, massenReferenceControl, ae);
	}

	#endregion PUBLIC METHODS

	#region PRIVATE METHODS

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		// When disposing is false, managed objects such as the container are left alone; the null
		// check covers a control whose components were never created.
		if (disposing && (this.components != null))
		{
			this.components.Dispose();
		}
		// Always reached, so the base class releases its own resources whichever branch was taken.
		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AVALibrary.Ifc.MassenDoor));
		this.labelOperationType = new System.Windows.Forms.Label();
		this.components = new System.ComponentModel.Container();
		this.groupBoxMassencode = new System.Windows.Forms.GroupBox();
		this.tableLayoutPanelMassencodes = new System.Windows.Forms.TableLayoutPanel();
		this.labelHeight = new System.Windows.Forms.Label();
		this.textBoxHeight = new LanbeVio.UiControls.SydanixMengenTextBox();
		this.labelWidth = new System.Windows.Forms.Label();
		this.textBoxWidth = new LanbeVio.UiControls.SydanixMengenTextBox();
		this.labelAnzahl = new System.Windows.Forms.Label();
		this.textBoxAnzahl = new LanbeVio.UiControls.SydanixNumberTextBox();
		this.labelPerimeter = new System.Windows.Forms.Label();
		this.labelArea = new System.Windows.Forms.Label();
		this.textBoxArea = new LanbeVio.UiControls.SydanixMengenTextBox();
		this.textBoxPerimeter = new LanbeVio.UiControls.SydanixMengenTextBox();
		this.massenReferenceControl = new AVALibrary.Ifc.MassenReferenceControl();
		this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
		this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		this.tabControl = new System.Windows.Forms.TabControl();
		this.tabPageValues = new System.Windows.Forms.TabPage();
		this.tabPageDetails = new System.Windows.Forms.TabPage();
		this.tableLayoutPanelDetails1 = new System.Windows.Forms.TableLayoutPanel();
		this.textBoxReference = new LanbeVio.UiControls.SydanixTextBox();
		this.labelStatus = new System.Windows.Forms.Label();
		this.comboBoxIfcElementStatus = new AVALibrary.Selectors.Ifc.ComboBoxIfcElementStatus();
		this.labelAcousticRating = new System.Windows.Forms.Label();
		this.checkBoxIsExternal = new LanbeVio.UiControls.AvaTriStateCheckBox();
		this.labelThermalTransmittance = new System.Windows.Forms.Label();
		this.textBoxThermalTransmittance = new LanbeVio.UiControls.SydanixTextBox();
		this.textBoxAcousticRating = new LanbeVio.UiControls.SydanixTextBox();
		this.labelFireRating = new System.Windows.Forms.Label();
		this.textBoxSecurityRating = new LanbeVio.UiControls.SydanixTextBox();
		this.labelSecurityRating = new System.Windows.Forms.Label();
		this.textBoxFireRating = new LanbeVio.UiControls.SydanixTextBox();
		this.labelReference = new System.Windows.Forms.Label();
		this.checkBoxFireExit = new LanbeVio.UiControls.AvaTriStateCheckBox();
		this.checkBoxSmokeStop = new LanbeVio.UiControls.AvaTriStateCheckBox();
		this.checkBoxSelfClosing = new LanbeVio.UiControls.AvaTriStateCheckBox();
		this.checkBoxHasDrive = new LanbeVio.UiControls.AvaTriStateCheckBox();
		this.checkBoxHandicapAccessible = new LanbeVio.UiControls.AvaTriStateCheckBox();
		this.labelType = new System.Windows.Forms.Label();
		this.comboBoxIfcDoorType = new AVALibrary.Selectors.Ifc.ComboBoxIfcDoorType();
		this.comboBoxIfcDoorOperationType = new AVALibrary.Selectors.Ifc.ComboBoxIfcDoorOperationType();
		this.textBoxDurabilityRating = new LanbeVio.UiControls.SydanixTextBox();
		this.labelGlazingAreaPercentage = new System.Windows.Forms.Label();
		this.labelWaterTightnessRating = new System.Windows.Forms.Label();
		this.textBoxWaterTightnessRating = new LanbeVio.UiControls.SydanixTextBox();
		this.labelMechanicalLoadRating = new System.Windows.Forms.Label();
		this.textBoxWindloadRating = new LanbeVio.UiControls.SydanixTextBox();
		this.labelWindLoadRating = new System.Windows.Forms.Label();
		this.textBoxMechanicalLoadRating = new LanbeVio.UiControls.SydanixTextBox();
		this.labelDurabilityRating = new System.Windows.Forms.Label();
		this.textBoxGlazingAreaFraction = new LanbeVio.UiControls.SydanixTextBox();
		this.labelHygrothermalRating = new System.Windows.Forms.Label();
		this.textBoxHygrothermicalRating = new LanbeVio.UiControls.SydanixTextBox();
		this.labelInfiltration = new System.Windows.Forms.Label();
		this.textBoxInfiltration = new LanbeVio.UiControls.SydanixTextBox();

		this.groupBoxMassencode.SuspendLayout();
		this.tableLayoutPanelMassencodes.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
		this.tableLayoutPanelMain.SuspendLayout();
		this.tabControl.SuspendLayout();
		this.tabPageValues.SuspendLayout();
		this.tabPageDetails.SuspendLayout();
		this.tableLayoutPanelDetails1.SuspendLayout();
		this.SuspendLayout();

		// groupBoxMassencode
		this.groupBoxMassencode.Controls.Add(this.tableLayoutPanelMassencodes);
		this.groupBoxMassencode.Location = new System.Drawing.Point(3, 3);
		this.groupBoxMassencode.Name = "groupBoxMassencode";
		this.groupBoxMassencode.Padding = new System.Windows.Forms.Padding(3);
		this.groupBoxMassencode.Dock = System.Windows.Forms.DockStyle.Top;
		this.groupBoxMassencode.AutoSize = true;
		this.groupBoxMassencode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.groupBoxMassencode.Size = new System.Drawing.Size(434, 185);
		this.groupBoxMassencode.TabIndex = 13;
		this.groupBoxMassencode.TabStop = false;
		this.groupBoxMassencode.Text = "Massencode";

		// tableLayoutPanelMassencodes
		this.tableLayoutPanelMassencodes.ColumnCount = 5;
		this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
		this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
		this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
		this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
		this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));

		this.tableLayoutPanelMassencodes.Controls.Add(this.labelHeight, 0, 2);
		this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxHeight, 1, 2);
		this.tableLayoutPanelMassencodes.Controls.Add(this.labelWidth, 0, 1);
		this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxWidth, 1, 1);
		this.tableLayoutPanelMassencodes.Controls.Add(this.labelAnzahl, 0, 0);
		this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxAnzahl, 1, 0);
		this.tableLayoutPanelMassencodes.Controls.Add(this.labelPerimeter, 2, 1);
		this.tableLayoutPanelMassencodes.Controls.Add(this.labelArea, 2, 2);
		this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxArea, 3, 2);
		this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxPerimeter, 3, 1);
		this.tableLayoutPanelMassencodes.Location = new System.Drawing.Point(3, 16);
		this.tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
		this.tableLayoutPanelMassencodes.Dock = System.Windows.Forms.DockStyle.Top;
		this.tableLayoutPanelMassencodes.AutoSize = true;
		this.tableLayoutPanelMassencodes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelMassencodes.RowCount = 3;
		this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelMassencodes.Size = new System.Drawing.Size(428, 166);
		this.tableLayoutPanelMassencodes.TabIndex = 10;

		// labelHeight
		this.labelHeight.AutoSize = true;
		this.labelHeight.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelHeight.Location = new System.Drawing.Point(3, 81);
		this.labelHeight.Name = "labelHeight";
		this.labelHeight.Size = new System.Drawing.Size(94, 27);
		this.labelHeight.TabIndex = 10;
		this.labelHeight.Text = "Höhe [H]";
		this.labelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxHeight
		// 
		this.textBoxHeight.DecimalDigits = 3;
		this.textBoxHeight.DecimalValue = new decimal(new int[] {
0,
0,
0,
196608});
		this.textBoxHeight.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxHeight.Location = new System.Drawing.Point(103, 84);
		this.textBoxHeight.Name = "textBoxHeight";
		this.textBoxHeight.TabIndex = 11;
		// 
		// labelWidth
		// 
		this.labelWidth.AutoSize = true;
		this.labelWidth.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelWidth.Location = new System.Drawing.Point(3, 54);
		this.labelWidth.Name = "labelWidth";
		this.labelWidth.Size = new System.Drawing.Size(94, 27);
		this.labelWidth.TabIndex = 5;
		this.labelWidth.Text = "Breite [B]";
		this.labelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxWidth
		// 
		this.textBoxWidth.DecimalDigits = 3;
		this.textBoxWidth.DecimalValue = new decimal(new int[] {
0,
0,
0,
196608});
		this.textBoxWidth.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxWidth.Location = new System.Drawing.Point(103, 57);
		this.textBoxWidth.Name = "textBoxWidth";
		this.textBoxWidth.TabIndex = 6;
		// 
		// labelAnzahl
		// 
		this.labelAnzahl.AutoSize = true;
		this.labelAnzahl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelAnzahl.Location = new System.Drawing.Point(3, 0);
		this.labelAnzahl.Name = "labelAnzahl";
		this.labelAnzahl.Size = new System.Drawing.Size(94, 27);
		this.labelAnzahl.TabIndex = 0;
		this.labelAnzahl.Text = "Anzahl [N]";
		this.labelAnzahl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxAnzahl
		// 
		this.textBoxAnzahl.DecimalDigits = 3;
		this.textBoxAnzahl.DecimalValue = new decimal(new int[] {
1,
0,
0,
0});
		this.textBoxAnzahl.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxAnzahl.Location = new System.Drawing.Point(103, 3);
		this.textBoxAnzahl.Name = "textBoxAnzahl";
		this.textBoxAnzahl.TabIndex = 1;
		this.textBoxAnzahl.Text = "1";
		// 
		// labelPerimeter
		// 
		this.labelPerimeter.AutoSize = true;
		this.labelPerimeter.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelPerimeter.Location = new System.Drawing.Point(203, 54);
		this.labelPerimeter.Name = "labelPerimeter";
		this.labelPerimeter.Size = new System.Drawing.Size(94, 27);
		this.labelPerimeter.TabIndex = 7;
		this.labelPerimeter.Text = "Umfang [U]";
		this.labelPerimeter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// labelArea
		// 
		this.labelArea.AutoSize = true;
		this.labelArea.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelArea.Location = new System.Drawing.Point(203, 81);
		this.labelArea.Name = "labelArea";
		this.labelArea.Size = new System.Drawing.Size(94, 27);
		this.labelArea.TabIndex = 12;
		this.labelArea.Text = "Fläche [F]";
		this.labelArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxArea
		// 
		this.textBoxArea.DecimalDigits = 3;
		this.textBoxArea.DecimalValue = new decimal(new int[] {
0,
0,
0,
196608});
		this.textBoxArea.Location = new System.Drawing.Point(303, 84);
		this.textBoxArea.Name = "textBoxArea";
		this.textBoxArea.Size = new System.Drawing.Size(94, 24);
		this.textBoxArea.TabIndex = 13;
		// 
		// textBoxPerimeter
		// 
		this.textBoxPerimeter.DecimalDigits = 3;
		this.textBoxPerimeter.DecimalValue = new decimal(new int[] {
0,
0,
0,
196608});
		this.textBoxPerimeter.Location = new System.Drawing.Point(303, 57);
		this.textBoxPerimeter.Name = "textBoxPerimeter";
		this.textBoxPerimeter.Size = new System.Drawing.Size(94, 24);
		this.textBoxPerimeter.TabIndex = 8;
		// 
		// massenReferenceControl
		// 
		this.massenReferenceControl.Location = new System.Drawing.Point(0, 0);
		this.massenReferenceControl.Margin = new System.Windows.Forms.Padding(0);
		this.massenReferenceControl.Name = "massenReferenceControl";
		this.massenReferenceControl.ShowRefreshIfc = true;
		this.massenReferenceControl.Size = new System.Drawing.Size(448, 27);
		this.massenReferenceControl.TabIndex = 38;
		// 
		// tableLayoutPanelMain
		// 
		this.tableLayoutPanelMain.ColumnCount = 1;
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));

		this.tableLayoutPanelMain.Controls.Add(this.massenReferenceControl, 0, 0);
		this.tableLayoutPanelMain.Controls.Add(this.tabControl, 0, 1);
		this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this.tableLayoutPanelMain.RowCount = 2;
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelMain.Size = new System.Drawing.Size(454, 250);
		this.tableLayoutPanelMain.TabIndex = 39;
		// 
		// tabControl
		// 
		this.tabControl.Controls.Add(this.tabPageValues);
		this.tabControl.Controls.Add(this.tabPageDetails);
		this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabControl.Location = new System.Drawing.Point(3, 30);
		this.tabControl.Name = "tabControl";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new System.Drawing.Size(448, 217);
		this.tabControl.TabIndex = 39;
		// 
		// tabPageValues
		// 
		this.tabPageValues.Controls.Add(this.groupBoxMassencode);
		this.tabPageValues.Location = new System.Drawing.Point(4, 22);
		this.tabPageValues.Name = "tabPageValues";
		this.tabPageValues.Padding = new System.Windows.Forms.Padding(3);
		this.tabPageValues.Size = new System.Drawing.Size(440, 191);
		this.tabPageValues.TabIndex = 0;
		this.tabPageValues.Text = "Werte";
		this.tabPageValues.UseVisualStyleBackColor = true;
		this.tabPageValues.AutoScroll = true;
		// 
		// labelOperationType
		// 
		this.labelOperationType.AutoSize = true;
		this.labelOperationType.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelOperationType.Name = "labelOperationType";
		this.labelOperationType.TabIndex = 36;
		resources.ApplyResources(this.labelOperationType, "labelOperationType");
		this.labelOperationType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// tabPageDetails
		// 
		this.tabPageDetails.Controls.Add(this.tableLayoutPanelDetails1);
		this.tabPageDetails.Location = new System.Drawing.Point(4, 22);
		this.tabPageDetails.Name = "tabPageDetails";
		this.tabPageDetails.Padding = new System.Windows.Forms.Padding(3);
		this.tabPageDetails.Size = new System.Drawing.Size(440, 191);
		this.tabPageDetails.TabIndex = 1;
		this.tabPageDetails.Text = "Details";
		this.tabPageDetails.UseVisualStyleBackColor = true;
		this.tabPageDetails.AutoScroll = true;
		// 
		// tableLayoutPanelDetails1
		// 
		this.tableLayoutPanelDetails1.ColumnCount = 3;
		this.tableLayoutPanelDetails1.Controls.Add(this.comboBoxIfcDoorType, 1, 0);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelType, 0, 0);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxReference, 1, 1);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelReference, 0, 1);
		this.tableLayoutPanelDetails1.Controls.Add(this.comboBoxIfcElementStatus, 1, 2);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelStatus, 0, 2);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxAcousticRating, 1, 3);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelAcousticRating, 0, 3);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxFireRating, 1, 4);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelFireRating, 0, 4);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxThermalTransmittance, 1, 5);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelThermalTransmittance, 0, 5);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxSecurityRating, 1, 6);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelSecurityRating, 0, 6);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxInfiltration, 1, 7);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelInfiltration, 0, 7);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxGlazingAreaFraction, 1, 8);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelGlazingAreaPercentage, 0, 8);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxWaterTightnessRating, 1, 9);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelWaterTightnessRating, 0, 9);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxMechanicalLoadRating, 1, 10);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelMechanicalLoadRating, 0, 10);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxWindloadRating, 1, 11);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelWindLoadRating, 0, 11);
		this.tableLayoutPanelDetails1.Controls.Add(this.comboBoxIfcDoorOperationType, 1, 12);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelOperationType, 0, 12);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxDurabilityRating, 1, 13);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelDurabilityRating, 0, 13);
		this.tableLayoutPanelDetails1.Controls.Add(this.textBoxHygrothermicalRating, 1, 14);
		this.tableLayoutPanelDetails1.Controls.Add(this.labelHygrothermalRating, 0, 14);
		this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxIsExternal, 2, 0);
		this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxFireExit, 2, 1);
		this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxSmokeStop, 2, 2);
		this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxSelfClosing, 2, 3);
		this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxHandicapAccessible, 2, 4);
		this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxHasDrive, 2, 5);
		this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
		this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
		this.tableLayoutPanelDetails1.Location = new System.Drawing.Point(3, 3);
		this.tableLayoutPanelDetails1.Name = "tableLayoutPanelDetails1";
		this.tableLayoutPanelDetails1.Dock = System.Windows.Forms.DockStyle.Top;
		this.tableLayoutPanelDetails1.AutoSize = true;
		this.tableLayoutPanelDetails1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelDetails1.RowCount = 15;
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanelDetails1.Size = new System.Drawing.Size(434, 185);
		this.tableLayoutPanelDetails1.TabIndex = 18;
		// 
		// textBoxReference
		// 
		this.textBoxReference.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxReference.Location = new System.Drawing.Point(133, 29);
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
		this.comboBoxIfcElementStatus.Size = new System.Drawing.Size(158, 22);
		this.comboBoxIfcElementStatus.TabIndex = 7;
		this.comboBoxIfcElementStatus.Value = LanbeVio.DataTypes.Ifc.IfcElementStatus.NEW;
		// 
		// labelAcousticRating
		// 
		this.labelAcousticRating.AutoSize = true;
		this.labelAcousticRating.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelAcousticRating.Location = new System.Drawing.Point(3, 78);
		this.labelAcousticRating.Name = "labelAcousticRating";
		this.labelAcousticRating.Size = new System.Drawing.Size(124, 26);
		this.labelAcousticRating.TabIndex = 9;
		this.labelAcousticRating.Text = "Schallschutzklasse";
		this.labelAcousticRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// checkBoxIsExternal
		// 
		this.checkBoxIsExternal.AutoCheck = false;
		this.checkBoxIsExternal.AutoSize = true;
		this.checkBoxIsExternal.Checked = true;
		this.checkBoxIsExternal.CheckState = System.Windows.Forms.CheckState.Indeterminate;
		this.checkBoxIsExternal.Dock = System.Windows.Forms.DockStyle.Fill;
		this.checkBoxIsExternal.ForeColor = System.Drawing.SystemColors.ControlText;
		this.checkBoxIsExternal.Location = new System.Drawing.Point(297, 81);
		this.checkBoxIsExternal.Name = "checkBoxIsExternal";
		this.checkBoxIsExternal.Size = new System.Drawing.Size(134, 20);
		this.checkBoxIsExternal.TabIndex = 2;
		this.checkBoxIsExternal.Text = "Außenbauteil";
		this.checkBoxIsExternal.ThreeState = true;
		this.checkBoxIsExternal.UseVisualStyleBackColor = true;
		// 
		// labelThermalTransmittance
		// 
		this.labelThermalTransmittance.AutoSize = true;
		this.labelThermalTransmittance.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelThermalTransmittance.Location = new System.Drawing.Point(3, 161);
		this.labelThermalTransmittance.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
		this.labelThermalTransmittance.Name = "labelThermalTransmittance";
		this.labelThermalTransmittance.Size = new System.Drawing.Size(124, 24);
		this.labelThermalTransmittance.TabIndex = 15;
		this.labelThermalTransmittance.Text = "U-Wert";
		// 
		// textBoxThermalTransmittance
		// 
		this.textBoxThermalTransmittance.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxThermalTransmittance.Location = new System.Drawing.Point(133, 159);
		this.textBoxThermalTransmittance.Name = "textBoxThermalTransmittance";
		this.textBoxThermalTransmittance.ReadOnly = true;
		this.textBoxThermalTransmittance.TabIndex = 16;
		// 
		// textBoxAcousticRating
		// 
		this.textBoxAcousticRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxAcousticRating.Location = new System.Drawing.Point(133, 81);
		this.textBoxAcousticRating.Name = "textBoxAcousticRating";
		this.textBoxAcousticRating.ReadOnly = true;
		this.textBoxAcousticRating.TabIndex = 10;
		// 
		// labelFireRating
		// 
		this.labelFireRating.AutoSize = true;
		this.labelFireRating.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelFireRating.Location = new System.Drawing.Point(3, 104);
		this.labelFireRating.Name = "labelFireRating";
		this.labelFireRating.Size = new System.Drawing.Size(124, 26);
		this.labelFireRating.TabIndex = 12;
		this.labelFireRating.Text = "Feuerwiderstandsklasse";
		this.labelFireRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxSecurityRating
		// 
		this.textBoxSecurityRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxSecurityRating.Location = new System.Drawing.Point(133, 133);
		this.textBoxSecurityRating.Name = "textBoxSecurityRating";
		this.textBoxSecurityRating.ReadOnly = true;
		this.textBoxSecurityRating.TabIndex = 19;
		// 
		// labelSecurityRating
		// 
		this.labelSecurityRating.AutoSize = true;
		this.labelSecurityRating.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelSecurityRating.Location = new System.Drawing.Point(3, 130);
		this.labelSecurityRating.Name = "labelSecurityRating";
		this.labelSecurityRating.Size = new System.Drawing.Size(124, 26);
		this.labelSecurityRating.TabIndex = 18;
		this.labelSecurityRating.Text = "Widerstandsklasse";
		this.labelSecurityRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxFireRating
		// 
		this.textBoxFireRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxFireRating.Location = new System.Drawing.Point(133, 107);
		this.textBoxFireRating.Name = "textBoxFireRating";
		this.textBoxFireRating.ReadOnly = true;
		this.textBoxFireRating.TabIndex = 13;
		// 
		// labelReference
		// 
		this.labelReference.AutoSize = true;
		this.labelReference.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelReference.Location = new System.Drawing.Point(3, 26);
		this.labelReference.Name = "labelReference";
		this.labelReference.Size = new System.Drawing.Size(124, 26);
		this.labelReference.TabIndex = 3;
		this.labelReference.Text = "Bauteilbezeichnung";
		this.labelReference.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// checkBoxFireExit
		// 
		this.checkBoxFireExit.AutoCheck = false;
		this.checkBoxFireExit.AutoSize = true;
		this.checkBoxFireExit.Checked = true;
		this.checkBoxFireExit.CheckState = System.Windows.Forms.CheckState.Indeterminate;
		this.checkBoxFireExit.Dock = System.Windows.Forms.DockStyle.Fill;
		this.checkBoxFireExit.ForeColor = System.Drawing.SystemColors.ControlText;
		this.checkBoxFireExit.Location = new System.Drawing.Point(297, 55);
		this.checkBoxFireExit.Name = "checkBoxFireExit";
		this.checkBoxFireExit.Size = new System.Drawing.Size(134, 20);
		this.checkBoxFireExit.TabIndex = 5;
		this.checkBoxFireExit.Text = "Fluchtweg";
		this.checkBoxFireExit.ThreeState = true;
		this.checkBoxFireExit.UseVisualStyleBackColor = true;
		// 
		// checkBoxSmokeStop
		// 
		this.checkBoxSmokeStop.AutoCheck = false;
		this.checkBoxSmokeStop.AutoSize = true;
		this.checkBoxSmokeStop.Checked = true;
		this.checkBoxSmokeStop.CheckState = System.Windows.Forms.CheckState.Indeterminate;
		this.checkBoxSmokeStop.ForeColor = System.Drawing.SystemColors.ControlText;
		this.checkBoxSmokeStop.Location = new System.Drawing.Point(297, 159);
		this.checkBoxSmokeStop.Name = "checkBoxSmokeStop";
		this.checkBoxSmokeStop.Size = new System.Drawing.Size(89, 17);
		this.checkBoxSmokeStop.TabIndex = 8;
		this.checkBoxSmokeStop.Text = "Rauchschutz";
		this.checkBoxSmokeStop.ThreeState = true;
		this.checkBoxSmokeStop.UseVisualStyleBackColor = true;
		// 
		// checkBoxSelfClosing
		// 
		this.checkBoxSelfClosing.AutoCheck = false;
		this.checkBoxSelfClosing.AutoSize = true;
		this.checkBoxSelfClosing.Checked = true;
		this.checkBoxSelfClosing.CheckState = System.Windows.Forms.CheckState.Indeterminate;
		this.checkBoxSelfClosing.ForeColor = System.Drawing.SystemColors.ControlText;
		this.checkBoxSelfClosing.Location = new System.Drawing.Point(297, 133);
		this.checkBoxSelfClosing.Name = "checkBoxSelfClosing";
		this.checkBoxSelfClosing.Size = new System.Drawing.Size(106, 17);
		this.checkBoxSelfClosing.TabIndex = 11;
		this.checkBoxSelfClosing.Text = "Selbstschließend";
		this.checkBoxSelfClosing.ThreeState = true;
		this.checkBoxSelfClosing.UseVisualStyleBackColor = true;
		// 
		// checkBoxHasDrive
		// 
		this.checkBoxHasDrive.AutoCheck = false;
		this.checkBoxHasDrive.AutoSize = true;
		this.checkBoxHasDrive.Checked = true;
		this.checkBoxHasDrive.CheckState = System.Windows.Forms.CheckState.Indeterminate;
		this.checkBoxHasDrive.ForeColor = System.Drawing.SystemColors.ControlText;
		this.checkBoxHasDrive.Location = new System.Drawing.Point(297, 107);
		this.checkBoxHasDrive.Name = "checkBoxHasDrive";
		this.checkBoxHasDrive.Size = new System.Drawing.Size(59, 17);
		this.checkBoxHasDrive.TabIndex = 17;
		this.checkBoxHasDrive.Text = "Antrieb";
		this.checkBoxHasDrive.ThreeState = true;
		this.checkBoxHasDrive.UseVisualStyleBackColor = true;
		// 
		// checkBoxHandicapAccessible
		// 
		this.checkBoxHandicapAccessible.AutoCheck = false;
		this.checkBoxHandicapAccessible.AutoSize = true;
		this.checkBoxHandicapAccessible.Checked = true;
		this.checkBoxHandicapAccessible.CheckState = System.Windows.Forms.CheckState.Indeterminate;
		this.checkBoxHandicapAccessible.ForeColor = System.Drawing.SystemColors.ControlText;
		this.checkBoxHandicapAccessible.Location = new System.Drawing.Point(297, 29);
		this.checkBoxHandicapAccessible.Name = "checkBoxHandicapAccessible";
		this.checkBoxHandicapAccessible.Size = new System.Drawing.Size(119, 17);
		this.checkBoxHandicapAccessible.TabIndex = 14;
		this.checkBoxHandicapAccessible.Text = "Barrierefrei";
		this.checkBoxHandicapAccessible.ThreeState = true;
		this.checkBoxHandicapAccessible.UseVisualStyleBackColor = true;
		// 
		// labelType
		// 
		this.labelType.AutoSize = true;
		this.labelType.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelType.Location = new System.Drawing.Point(3, 0);
		this.labelType.Name = "labelType";
		this.labelType.Size = new System.Drawing.Size(124, 26);
		this.labelType.TabIndex = 0;
		this.labelType.Text = "Typ";
		this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// comboBoxIfcDoorType
		// 
		this.comboBoxIfcDoorType.BackColor = System.Drawing.SystemColors.Control;
		this.comboBoxIfcDoorType.Dock = System.Windows.Forms.DockStyle.Fill;
		this.comboBoxIfcDoorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
		this.comboBoxIfcDoorType.HideArrowOnReadonly = true;
		this.comboBoxIfcDoorType.Location = new System.Drawing.Point(133, 2);
		this.comboBoxIfcDoorType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.comboBoxIfcDoorType.MaximumSize = new System.Drawing.Size(200, 0);
		this.comboBoxIfcDoorType.Name = "comboBoxIfcDoorType";
		this.comboBoxIfcDoorType.ReadOnly = true;
		this.comboBoxIfcDoorType.Size = new System.Drawing.Size(158, 22);
		this.comboBoxIfcDoorType.TabIndex = 1;
		this.comboBoxIfcDoorType.Value = LanbeVio.DataTypes.Ifc.Door.IfcDoorType.DOOR;
		// 
		// comboBoxIfcDoorOperationType
		// 
		this.comboBoxIfcDoorOperationType.BackColor = System.Drawing.SystemColors.Control;
		this.comboBoxIfcDoorOperationType.Dock = System.Windows.Forms.DockStyle.Fill;
		this.comboBoxIfcDoorOperationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
		this.comboBoxIfcDoorOperationType.HideArrowOnReadonly = true;
		this.comboBoxIfcDoorOperationType.Location = new System.Drawing.Point(297, 2);
		this.comboBoxIfcDoorOperationType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.comboBoxIfcDoorOperationType.MaximumSize = new System.Drawing.Size(200, 0);
		this.comboBoxIfcDoorOperationType.Name = "comboBoxIfcDoorOperationType";
		this.comboBoxIfcDoorOperationType.ReadOnly = true;
		this.comboBoxIfcDoorOperationType.Size = new System.Drawing.Size(134, 22);
		this.comboBoxIfcDoorOperationType.TabIndex = 37;
		this.comboBoxIfcDoorOperationType.Value = LanbeVio.DataTypes.Ifc.Door.IfcDoorOperationsType.None;
		// 
		// textBoxDurabilityRating
		// 
		this.textBoxDurabilityRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxDurabilityRating.Location = new System.Drawing.Point(133, 29);
		this.textBoxDurabilityRating.Name = "textBoxDurabilityRating";
		this.textBoxDurabilityRating.ReadOnly = true;
		this.textBoxDurabilityRating.TabIndex = 40;
		// 
		// labelGlazingAreaPercentage
		// 
		this.labelGlazingAreaPercentage.AutoSize = true;
		this.labelGlazingAreaPercentage.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelGlazingAreaPercentage.Location = new System.Drawing.Point(3, 78);
		this.labelGlazingAreaPercentage.Name = "labelGlazingAreaPercentage";
		this.labelGlazingAreaPercentage.Size = new System.Drawing.Size(124, 26);
		this.labelGlazingAreaPercentage.TabIndex = 24;
		this.labelGlazingAreaPercentage.Text = "Glasflächenanteil";
		this.labelGlazingAreaPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// labelWaterTightnessRating
		// 
		this.labelWaterTightnessRating.AutoSize = true;
		this.labelWaterTightnessRating.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelWaterTightnessRating.Location = new System.Drawing.Point(3, 104);
		this.labelWaterTightnessRating.Name = "labelWaterTightnessRating";
		this.labelWaterTightnessRating.Size = new System.Drawing.Size(124, 26);
		this.labelWaterTightnessRating.TabIndex = 27;
		this.labelWaterTightnessRating.Text = "Wasserdurchlässigkeit";
		this.labelWaterTightnessRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxWaterTightnessRating
		// 
		this.textBoxWaterTightnessRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxWaterTightnessRating.Location = new System.Drawing.Point(133, 107);
		this.textBoxWaterTightnessRating.Name = "textBoxWaterTightnessRating";
		this.textBoxWaterTightnessRating.ReadOnly = true;
		this.textBoxWaterTightnessRating.TabIndex = 28;
		// 
		// labelMechanicalLoadRating
		// 
		this.labelMechanicalLoadRating.AutoSize = true;
		this.labelMechanicalLoadRating.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelMechanicalLoadRating.Location = new System.Drawing.Point(3, 130);
		this.labelMechanicalLoadRating.Name = "labelMechanicalLoadRating";
		this.labelMechanicalLoadRating.Size = new System.Drawing.Size(124, 26);
		this.labelMechanicalLoadRating.TabIndex = 30;
		this.labelMechanicalLoadRating.Text = "Mechanische Beanspruchung";
		this.labelMechanicalLoadRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxWindloadRating
		// 
		this.textBoxWindloadRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxWindloadRating.Location = new System.Drawing.Point(133, 159);
		this.textBoxWindloadRating.Name = "textBoxWindloadRating";
		this.textBoxWindloadRating.ReadOnly = true;
		this.textBoxWindloadRating.TabIndex = 34;
		// 
		// labelWindLoadRating
		// 
		this.labelWindLoadRating.AutoSize = true;
		this.labelWindLoadRating.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelWindLoadRating.Location = new System.Drawing.Point(3, 156);
		this.labelWindLoadRating.Name = "labelWindLoadRating";
		this.labelWindLoadRating.Size = new System.Drawing.Size(124, 26);
		this.labelWindLoadRating.TabIndex = 33;
		this.labelWindLoadRating.Text = "Windlast-Widerstand";
		this.labelWindLoadRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxMechanicalLoadRating
		// 
		this.textBoxMechanicalLoadRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxMechanicalLoadRating.Location = new System.Drawing.Point(133, 133);
		this.textBoxMechanicalLoadRating.Name = "textBoxMechanicalLoadRating";
		this.textBoxMechanicalLoadRating.ReadOnly = true;
		this.textBoxMechanicalLoadRating.TabIndex = 31;
		// 
		// labelDurabilityRating
		// 
		this.labelDurabilityRating.AutoSize = true;
		this.labelDurabilityRating.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelDurabilityRating.Location = new System.Drawing.Point(3, 26);
		this.labelDurabilityRating.Name = "labelDurabilityRating";
		this.labelDurabilityRating.Size = new System.Drawing.Size(124, 26);
		this.labelDurabilityRating.TabIndex = 39;
		this.labelDurabilityRating.Text = "Beanspruchungsklasse";
		this.labelDurabilityRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxGlazingAreaFraction
		// 
		this.textBoxGlazingAreaFraction.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxGlazingAreaFraction.Location = new System.Drawing.Point(133, 81);
		this.textBoxGlazingAreaFraction.Name = "textBoxGlazingAreaFraction";
		this.textBoxGlazingAreaFraction.ReadOnly = true;
		this.textBoxGlazingAreaFraction.TabIndex = 25;
		// 
		// labelHygrothermalRating
		// 
		this.labelHygrothermalRating.AutoSize = true;
		this.labelHygrothermalRating.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelHygrothermalRating.Location = new System.Drawing.Point(3, 52);
		this.labelHygrothermalRating.Name = "labelHygrothermalRating";
		this.labelHygrothermalRating.Size = new System.Drawing.Size(124, 26);
		this.labelHygrothermalRating.TabIndex = 42;
		this.labelHygrothermalRating.Text = "Klimaklasse";
		this.labelHygrothermalRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxHygrothermicalRating
		// 
		this.textBoxHygrothermicalRating.Location = new System.Drawing.Point(133, 55);
		this.textBoxHygrothermicalRating.Name = "textBoxHygrothermicalRating";
		this.textBoxHygrothermicalRating.ReadOnly = true;
		this.textBoxHygrothermicalRating.Size = new System.Drawing.Size(164, 24);
		this.textBoxHygrothermicalRating.TabIndex = 43;
		// 
		// labelInfiltration
		// 
		this.labelInfiltration.AutoSize = true;
		this.labelInfiltration.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelInfiltration.Location = new System.Drawing.Point(3, 0);
		this.labelInfiltration.Name = "labelInfiltration";
		this.labelInfiltration.Size = new System.Drawing.Size(124, 26);
		this.labelInfiltration.TabIndex = 21;
		this.labelInfiltration.Text = "Luftdurchlässigkeit";
		this.labelInfiltration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBoxInfiltration
		// 
		this.textBoxInfiltration.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxInfiltration.Location = new System.Drawing.Point(133, 3);
		this.textBoxInfiltration.Name = "textBoxInfiltration";
		this.textBoxInfiltration.ReadOnly = true;
		this.textBoxInfiltration.TabIndex = 22;
		// 
		// MassenDoor
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanelMain);
		this.Name = "MassenDoor";
		this.Size = new System.Drawing.Size(454, 250);
		this.groupBoxMassencode.ResumeLayout(false);
		this.tableLayoutPanelMassencodes.ResumeLayout(false);
		this.tableLayoutPanelMassencodes.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.tabControl.ResumeLayout(false);
		this.tabPageValues.ResumeLayout(false);
		this.tabPageDetails.ResumeLayout(false);
		this.tableLayoutPanelDetails1.ResumeLayout(false);
		this.tableLayoutPanelDetails1.PerformLayout();
		this.ResumeLayout(false);
	}

	#endregion PRIVATE METHODS
}
