using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LanbeVio.UiControls;
using AVALibrary.Selectors.Ifc;

namespace AVALibrary.Ifc
{
  public class MassenWindow : MassenControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;
    private GroupBox groupBoxMassencode;
    private TableLayoutPanel tableLayoutPanelMassencodes;
    private BindingSource bindingSource;
    private Label labelWidth;
    private Label labelHeight;
    private SydanixMengenTextBox textBoxWidth;
    private SydanixMengenTextBox textBoxHeight;
    private MassenReferenceControl massenReferenceControl;
    private Label labelCount;
    private SydanixNumberTextBox textBoxAnzahl;
    private TableLayoutPanel tableLayoutPanelMain;
    private TabControl tabControl;
    private TabPage tabPageValues;
    private Label labelPartitioningType;
    private TabPage tabPageDetails;
    private Label labelPerimeter;
    private Label labelArea;
    private SydanixMengenTextBox textBoxArea;
    private SydanixMengenTextBox textBoxPerimeter;
    private TableLayoutPanel tableLayoutPanelDetails1;
    private SydanixTextBox textBoxReference;
    private Label labelStatus;
    private AvaTriStateCheckBox checkBoxSmokeStop;
    private ComboBoxIfcElementStatus comboBoxIfcElementStatus;
    private AvaTriStateCheckBox checkBoxHasDrive;
    private Label labelAcousticRating;
    private AvaTriStateCheckBox checkBoxIsExternal;
    private Label labelThermalTransmittance;
    private SydanixTextBox textBoxThermalTransmittance;
    private SydanixTextBox textBoxAcousticRating;
    private Label labelFireRating;
    private SydanixTextBox textBoxSecurityRating;
    private Label labelSecurityRating;
    private SydanixTextBox textBoxFireRating;
    private Label labelReference;
    private AvaTriStateCheckBox checkBoxFireExit;
    private SydanixTextBox textBoxInfiltration;
    private Label labelGlazingAreaPercentage;
    private Label labelWaterTightnessRating;
    private AvaTriStateCheckBox checkBoxSillInternal;
    private SydanixTextBox textBoxWaterTightnessRating;
    private Label labelMechanicalLoadRating;
    private SydanixTextBox textBoxWindloadRating;
    private Label labelWindLoadRating;
    private SydanixTextBox textBoxMechanicalLoadRating;
    private Label labelInfiltration;
    private AvaTriStateCheckBox checkBoxSillExternal;
    private SydanixTextBox textBoxGlazingAreaFraction;
    private Label labelType;
    private ComboBoxIfcWindowType comboBoxIfcWindowType;
    private ComboBoxIfcWindowPartitioningType comboBoxIfcWindowPartitioningType;

    public MassenWindow()
    {
      InitializeComponent();
      Category = LanbeVio.DataTypes.Elements.ElementCategory.Window;
      var content = new LanbeVio.DataTypes.Ifc.Window.WindowUnitedIfcContent();
      UiInfoCollection = new MassenControlUiInfoCollection
        {
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.Width.Name], labelWidth, textBoxWidth),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.Height.Name], labelHeight, textBoxHeight),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.Perimeter.Name], labelPerimeter, textBoxPerimeter),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.Area.Name], labelArea, textBoxArea),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.Count.Name], labelCount, textBoxAnzahl),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.PredefinedType.Name], labelType, comboBoxIfcWindowType),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.PartitioningType.Name], labelPartitioningType, comboBoxIfcWindowPartitioningType),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.Reference.Name], labelReference, textBoxReference),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.Status.Name], labelStatus, comboBoxIfcElementStatus),

          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.AcousticRating.Name], labelAcousticRating, textBoxAcousticRating),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.FireRating.Name], labelFireRating, textBoxFireRating),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.SecurityRating.Name], labelSecurityRating, textBoxSecurityRating),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.ThermalTransmittance.Name], labelThermalTransmittance, textBoxThermalTransmittance),

          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.FireExit.Name], null, checkBoxFireExit),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.IsExternal.Name], null, checkBoxIsExternal),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.HasDrive.Name], null, checkBoxHasDrive),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.SmokeStop.Name], null, checkBoxSmokeStop),

          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.Infiltration.Name], labelInfiltration, textBoxInfiltration),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.GlazingAreaFraction.Name], labelGlazingAreaPercentage, textBoxGlazingAreaFraction),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.WaterTightnessRating.Name], labelWaterTightnessRating, textBoxWaterTightnessRating),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.MechanicalLoadRating.Name], labelMechanicalLoadRating, textBoxMechanicalLoadRating),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.WindLoadRating.Name], labelWindLoadRating, textBoxWindloadRating),

          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.HasSillExternal.Name], null, checkBoxSillExternal),
          new MassenControlUiInfo(content.Properties[LanbeVio.DataTypes.Ifc.Window.IfcPropertyWindowConst.HasSillInternal.Name], null, checkBoxSillInternal),

        };
    }

    public override void InitControl(LanbeVio.DataControl dc, LanbeVio.DataTypes.Elements.Element currentElement, LanbeVio.DataTypes.Error.AvaError ae)
    {
      if (dc.ConfigPrg.ShowGermanIfcTranslations) this.comboBoxIfcWindowType.InitTranslation();
      comboBoxIfcWindowType.InitializeComboBox(LanbeVio.DataTypes.Ifc.Window.IfcWindowType.None, true);
      if (dc.ConfigPrg.ShowGermanIfcTranslations) this.comboBoxIfcWindowPartitioningType.InitTranslation();
      comboBoxIfcWindowPartitioningType.InitializeComboBox(LanbeVio.DataTypes.Ifc.Window.IfcWindowPartitioningType.None, true);
      if (dc.ConfigPrg.ShowGermanIfcTranslations) this.comboBoxIfcElementStatus.InitTranslation();
      comboBoxIfcElementStatus.InitializeComboBox(LanbeVio.DataTypes.Ifc.IfcElementStatus.None, true);
      InitControl(dc, currentElement, massenReferenceControl, ae);
    }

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
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(MassenWindow));
      this.labelPartitioningType = new System.Windows.Forms.Label();
      this.components = new System.ComponentModel.Container();
      this.groupBoxMassencode = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanelMassencodes = new System.Windows.Forms.TableLayoutPanel();
      this.labelHeight = new System.Windows.Forms.Label();
      this.textBoxHeight = new LanbeVio.UiControls.SydanixMengenTextBox();
      this.labelWidth = new System.Windows.Forms.Label();
      this.textBoxWidth = new LanbeVio.UiControls.SydanixMengenTextBox();
      this.labelCount = new System.Windows.Forms.Label();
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
      this.checkBoxSmokeStop = new LanbeVio.UiControls.AvaTriStateCheckBox();
      this.comboBoxIfcElementStatus = new ComboBoxIfcElementStatus();
      this.checkBoxHasDrive = new LanbeVio.UiControls.AvaTriStateCheckBox();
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
      this.labelType = new System.Windows.Forms.Label();
      this.comboBoxIfcWindowType = new ComboBoxIfcWindowType();
      this.comboBoxIfcWindowPartitioningType = new ComboBoxIfcWindowPartitioningType();
      this.textBoxInfiltration = new LanbeVio.UiControls.SydanixTextBox();
      this.labelGlazingAreaPercentage = new System.Windows.Forms.Label();
      this.labelWaterTightnessRating = new System.Windows.Forms.Label();
      this.checkBoxSillInternal = new LanbeVio.UiControls.AvaTriStateCheckBox();
      this.textBoxWaterTightnessRating = new LanbeVio.UiControls.SydanixTextBox();
      this.labelMechanicalLoadRating = new System.Windows.Forms.Label();
      this.textBoxWindloadRating = new LanbeVio.UiControls.SydanixTextBox();
      this.labelWindLoadRating = new System.Windows.Forms.Label();
      this.textBoxMechanicalLoadRating = new LanbeVio.UiControls.SydanixTextBox();
      this.labelInfiltration = new System.Windows.Forms.Label();
      this.checkBoxSillExternal = new LanbeVio.UiControls.AvaTriStateCheckBox();
      this.textBoxGlazingAreaFraction = new LanbeVio.UiControls.SydanixTextBox();
      this.groupBoxMassencode.SuspendLayout();
      this.tableLayoutPanelMassencodes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
      this.tableLayoutPanelMain.SuspendLayout();
      this.tabControl.SuspendLayout();
      this.tabPageValues.SuspendLayout();
      this.tabPageDetails.SuspendLayout();
      this.tableLayoutPanelDetails1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxMassencode
      // 
      this.groupBoxMassencode.Controls.Add(this.tableLayoutPanelMassencodes);
      this.groupBoxMassencode.Location = new System.Drawing.Point(3, 3);
      this.groupBoxMassencode.Name = "groupBoxMassencode";
      this.groupBoxMassencode.Padding = new System.Windows.Forms.Padding(3);
      this.groupBoxMassencode.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupBoxMassencode.AutoSize = true;
      this.groupBoxMassencode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      this.groupBoxMassencode.Size = new System.Drawing.Size(434, 185);
      this.groupBoxMassencode.TabIndex = 13;
      this.groupBoxMassencode.TabStop = false;
      this.groupBoxMassencode.Text = "Massencode";
      // 
      // tableLayoutPanelMassencodes
      // 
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
      this.tableLayoutPanelMassencodes.Controls.Add(this.labelCount, 0, 0);
      this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxAnzahl, 1, 0);
      this.tableLayoutPanelMassencodes.Controls.Add(this.labelPerimeter, 2, 1);
      this.tableLayoutPanelMassencodes.Controls.Add(this.labelArea, 2, 2);
      this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxArea, 3, 2);
      this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxPerimeter, 3, 1);
      this.tableLayoutPanelMassencodes.Location = new System.Drawing.Point(3, 16);
      this.tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
      this.tableLayoutPanelMassencodes.Dock = System.Windows.Forms.DockStyle.Top;
      this.tableLayoutPanelMassencodes.AutoSize = true;
      this.tableLayoutPanelMassencodes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      this.tableLayoutPanelMassencodes.RowCount = 3;
      this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelMassencodes.Size = new System.Drawing.Size(428, 166);
      this.tableLayoutPanelMassencodes.TabIndex = 10;
      // 
      // labelHeight
      // 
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
      // labelCount
      // 
      this.labelCount.AutoSize = true;
      this.labelCount.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelCount.Location = new System.Drawing.Point(3, 0);
      this.labelCount.Name = "labelCount";
      this.labelCount.Size = new System.Drawing.Size(94, 27);
      this.labelCount.TabIndex = 0;
      this.labelCount.Text = "Anzahl [N]";
      this.labelCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
      // labelPartitioningType
      // 
      this.labelPartitioningType.AutoSize = true;
      this.labelPartitioningType.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelPartitioningType.Name = "labelPartitioningType";
      this.labelPartitioningType.TabIndex = 36;
      resources.ApplyResources(this.labelPartitioningType, "labelPartitioningType");
      this.labelPartitioningType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
      this.tableLayoutPanelDetails1.Controls.Add(this.comboBoxIfcWindowType, 1, 0);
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
      this.tableLayoutPanelDetails1.Controls.Add(this.comboBoxIfcWindowPartitioningType, 1, 12);
      this.tableLayoutPanelDetails1.Controls.Add(this.labelPartitioningType, 0, 12);
      this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxIsExternal, 2, 0);
      this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxFireExit, 2, 1);
      this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxSmokeStop, 2, 2);
      this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxHasDrive, 2, 3);
      this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxSillExternal, 2, 4);
      this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxSillInternal, 2, 5);
      this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
      this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
      this.tableLayoutPanelDetails1.Location = new System.Drawing.Point(3, 3);
      this.tableLayoutPanelDetails1.Name = "tableLayoutPanelDetails1";
      this.tableLayoutPanelDetails1.Dock = System.Windows.Forms.DockStyle.Top;
      this.tableLayoutPanelDetails1.AutoSize = true;
      this.tableLayoutPanelDetails1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      this.tableLayoutPanelDetails1.RowCount = 13;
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
      // checkBoxSmokeStop
      // 
      this.checkBoxSmokeStop.AutoCheck = false;
      this.checkBoxSmokeStop.AutoSize = true;
      this.checkBoxSmokeStop.Checked = true;
      this.checkBoxSmokeStop.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.checkBoxSmokeStop.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxSmokeStop.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkBoxSmokeStop.Location = new System.Drawing.Point(297, 133);
      this.checkBoxSmokeStop.Name = "checkBoxSmokeStop";
      this.checkBoxSmokeStop.Size = new System.Drawing.Size(134, 20);
      this.checkBoxSmokeStop.TabIndex = 8;
      this.checkBoxSmokeStop.Text = "Rauchschutz";
      this.checkBoxSmokeStop.ThreeState = true;
      this.checkBoxSmokeStop.UseVisualStyleBackColor = true;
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
      this.comboBoxIfcElementStatus.Value = LanbeVio.DataTypes.Ifc.IfcElementStatus.None;
      // 
      // checkBoxHasDrive
      // 
      this.checkBoxHasDrive.AutoCheck = false;
      this.checkBoxHasDrive.AutoSize = true;
      this.checkBoxHasDrive.Checked = true;
      this.checkBoxHasDrive.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.checkBoxHasDrive.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxHasDrive.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkBoxHasDrive.Location = new System.Drawing.Point(297, 107);
      this.checkBoxHasDrive.Name = "checkBoxHasDrive";
      this.checkBoxHasDrive.Size = new System.Drawing.Size(134, 20);
      this.checkBoxHasDrive.TabIndex = 11;
      this.checkBoxHasDrive.Text = "Antrieb";
      this.checkBoxHasDrive.ThreeState = true;
      this.checkBoxHasDrive.UseVisualStyleBackColor = true;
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
      // comboBoxIfcWindowType
      // 
      this.comboBoxIfcWindowType.BackColor = System.Drawing.SystemColors.Control;
      this.comboBoxIfcWindowType.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxIfcWindowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
      this.comboBoxIfcWindowType.HideArrowOnReadonly = true;
      this.comboBoxIfcWindowType.Location = new System.Drawing.Point(133, 2);
      this.comboBoxIfcWindowType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.comboBoxIfcWindowType.MaximumSize = new System.Drawing.Size(200, 0);
      this.comboBoxIfcWindowType.Name = "comboBoxIfcWindowType";
      this.comboBoxIfcWindowType.ReadOnly = true;
      this.comboBoxIfcWindowType.Size = new System.Drawing.Size(158, 22);
      this.comboBoxIfcWindowType.TabIndex = 1;
      this.comboBoxIfcWindowType.Value = LanbeVio.DataTypes.Ifc.Window.IfcWindowType.None;
      // 
      // comboBoxIfcWindowPartitioningType
      // 
      this.comboBoxIfcWindowPartitioningType.BackColor = System.Drawing.SystemColors.Control;
      this.comboBoxIfcWindowPartitioningType.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxIfcWindowPartitioningType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
      this.comboBoxIfcWindowPartitioningType.HideArrowOnReadonly = true;
      this.comboBoxIfcWindowPartitioningType.Location = new System.Drawing.Point(297, 2);
      this.comboBoxIfcWindowPartitioningType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.comboBoxIfcWindowPartitioningType.MaximumSize = new System.Drawing.Size(200, 0);
      this.comboBoxIfcWindowPartitioningType.Name = "comboBoxIfcWindowPartitioningType";
      this.comboBoxIfcWindowPartitioningType.ReadOnly = true;
      this.comboBoxIfcWindowPartitioningType.Size = new System.Drawing.Size(134, 22);
      this.comboBoxIfcWindowPartitioningType.TabIndex = 37;
      this.comboBoxIfcWindowPartitioningType.Value = LanbeVio.DataTypes.Ifc.Window.IfcWindowPartitioningType.None;
      // 
      // textBoxInfiltration
      // 
      this.textBoxInfiltration.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.textBoxInfiltration.Location = new System.Drawing.Point(133, 3);
      this.textBoxInfiltration.Name = "textBoxInfiltration";
      this.textBoxInfiltration.ReadOnly = true;
      this.textBoxInfiltration.TabIndex = 22;
      // 
      // labelGlazingAreaPercentage
      // 
      this.labelGlazingAreaPercentage.AutoSize = true;
      this.labelGlazingAreaPercentage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelGlazingAreaPercentage.Location = new System.Drawing.Point(3, 26);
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
      this.labelWaterTightnessRating.Location = new System.Drawing.Point(3, 52);
      this.labelWaterTightnessRating.Name = "labelWaterTightnessRating";
      this.labelWaterTightnessRating.Size = new System.Drawing.Size(124, 26);
      this.labelWaterTightnessRating.TabIndex = 27;
      this.labelWaterTightnessRating.Text = "Wasserdurchlässigkeit";
      this.labelWaterTightnessRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // checkBoxSillInternal
      // 
      this.checkBoxSillInternal.AutoCheck = false;
      this.checkBoxSillInternal.AutoSize = true;
      this.checkBoxSillInternal.Checked = true;
      this.checkBoxSillInternal.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.checkBoxSillInternal.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxSillInternal.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkBoxSillInternal.Location = new System.Drawing.Point(303, 55);
      this.checkBoxSillInternal.Name = "checkBoxSillInternal";
      this.checkBoxSillInternal.Size = new System.Drawing.Size(134, 20);
      this.checkBoxSillInternal.TabIndex = 17;
      this.checkBoxSillInternal.Text = "Fensterbank innen";
      this.checkBoxSillInternal.ThreeState = true;
      this.checkBoxSillInternal.UseVisualStyleBackColor = true;
      // 
      // textBoxWaterTightnessRating
      // 
      this.textBoxWaterTightnessRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.textBoxWaterTightnessRating.Location = new System.Drawing.Point(133, 55);
      this.textBoxWaterTightnessRating.Name = "textBoxWaterTightnessRating";
      this.textBoxWaterTightnessRating.ReadOnly = true;
      this.textBoxWaterTightnessRating.TabIndex = 28;
      // 
      // labelMechanicalLoadRating
      // 
      this.labelMechanicalLoadRating.AutoSize = true;
      this.labelMechanicalLoadRating.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMechanicalLoadRating.Location = new System.Drawing.Point(3, 78);
      this.labelMechanicalLoadRating.Name = "labelMechanicalLoadRating";
      this.labelMechanicalLoadRating.Size = new System.Drawing.Size(124, 26);
      this.labelMechanicalLoadRating.TabIndex = 30;
      this.labelMechanicalLoadRating.Text = "Mechanische Beanspruchung";
      this.labelMechanicalLoadRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxWindloadRating
      // 
      this.textBoxWindloadRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.textBoxWindloadRating.Location = new System.Drawing.Point(133, 107);
      this.textBoxWindloadRating.Name = "textBoxWindloadRating";
      this.textBoxWindloadRating.ReadOnly = true;
      this.textBoxWindloadRating.TabIndex = 34;
      // 
      // labelWindLoadRating
      // 
      this.labelWindLoadRating.AutoSize = true;
      this.labelWindLoadRating.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelWindLoadRating.Location = new System.Drawing.Point(3, 104);
      this.labelWindLoadRating.Name = "labelWindLoadRating";
      this.labelWindLoadRating.Size = new System.Drawing.Size(124, 26);
      this.labelWindLoadRating.TabIndex = 33;
      this.labelWindLoadRating.Text = "Windlast-Widerstand";
      this.labelWindLoadRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxMechanicalLoadRating
      // 
      this.textBoxMechanicalLoadRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.textBoxMechanicalLoadRating.Location = new System.Drawing.Point(133, 81);
      this.textBoxMechanicalLoadRating.Name = "textBoxMechanicalLoadRating";
      this.textBoxMechanicalLoadRating.ReadOnly = true;
      this.textBoxMechanicalLoadRating.TabIndex = 31;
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
      // checkBoxSillExternal
      // 
      this.checkBoxSillExternal.AutoCheck = false;
      this.checkBoxSillExternal.AutoSize = true;
      this.checkBoxSillExternal.Checked = true;
      this.checkBoxSillExternal.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.checkBoxSillExternal.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxSillExternal.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkBoxSillExternal.Location = new System.Drawing.Point(303, 29);
      this.checkBoxSillExternal.Name = "checkBoxSillExternal";
      this.checkBoxSillExternal.Size = new System.Drawing.Size(134, 20);
      this.checkBoxSillExternal.TabIndex = 14;
      this.checkBoxSillExternal.Text = "Fensterbank aussen";
      this.checkBoxSillExternal.ThreeState = true;
      this.checkBoxSillExternal.UseVisualStyleBackColor = true;
      // 
      // textBoxGlazingAreaFraction
      // 
      this.textBoxGlazingAreaFraction.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.textBoxGlazingAreaFraction.Location = new System.Drawing.Point(133, 29);
      this.textBoxGlazingAreaFraction.Name = "textBoxGlazingAreaFraction";
      this.textBoxGlazingAreaFraction.ReadOnly = true;
      this.textBoxGlazingAreaFraction.TabIndex = 25;
      // 
      // MassenWindow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanelMain);
      this.Name = "MassenWindow";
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

    #endregion
  }
}
