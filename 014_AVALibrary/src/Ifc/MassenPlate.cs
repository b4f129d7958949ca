/*
 * Provides a Windows Forms panel that shows the quantity and IFC property values of a plate
 * element. The constructor builds the designer controls, sets the element category and looks up
 * plate property definitions from a PlateUnitedIfcContent by their name constants. It pairs each
 * definition with its label and input control in UiInfoCollection. InitControl fills the two enum
 * combo boxes, with German translations if the program configuration asks for them, and then hands
 * over to the inherited InitControl overload together with the reference control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Plate;
using LanbeVio;
using LanbeVio.DataTypes;
using AVALibrary.Selectors.Ifc;

namespace AVALibrary.Ifc
{
  /// <summary>
  /// Quantities sit on the "Werte" tab in a four-row grid of label and value pairs; type,
  /// reference, status, ratings and the two flags sit on the "Details" tab.
  /// </summary>
  public class MassenPlate : MassenControl
  {
    public MassenPlate()
    {
      // Must run first, because each UI info entry below captures label and control references
      // that stay null until the designer code creates them.
      InitializeComponent();
      Category = ElementCategory.Plate;
      // Serves only as a lookup here: each property definition is fetched from Properties by the
      // Name of its AvaElementPropertyPlateConst entry.
      UnitedIfcContent ifcContent = new PlateUnitedIfcContent();

      // Each entry binds one property to a label and an input control; IsExternal and LoadBearing
      // pass a null label because their check boxes carry their own text.
      UiInfoCollection = new MassenControlUiInfoCollection{
        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.Width.Name],
          labelStaerke, textBoxStaerke),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.Perimeter.Name],
          labelPerimeter, textBoxUmfang),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.GrossArea.Name],
          labelGrossArea, textBoxBruttoflaeche),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.NetArea.Name],
          labelNetArea, textBoxNettoflaeche),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.GrossVolume.Name],
          labelGrossVolume, textBoxBruttoVolumen),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.NetVolume.Name],
          labelNetVolume, textBoxVolumen),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.GrossWeight.Name],
          labelGrossWeight, textBoxBruttoGewicht),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.NetWeight.Name],
          labelNetWeight, textBoxGewicht),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.PredefinedType.Name],
          labelType, comboBoxIfcPlateType),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.Reference.Name],
          labelReference, textBoxReference),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.Status.Name],
          labelStatus, comboBoxIfcElementStatus),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.AcousticRating.Name],
          labelAcousticRating, textBoxAcousticRating),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.FireRating.Name],
          labelFireRating, textBoxFireRating),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.ThermalTransmittance.Name],
          labelThermalTransmittance, textBoxThermalTransmittance),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.IsExternal.Name],
          null, checkBoxIsExternal),

        new MassenControlUiInfo(
          ifcContent.Properties[AvaElementPropertyPlateConst.LoadBearing.Name],
          null, checkBoxLoadBearing),
      };
    }

    public override void InitControl(DataControl dc, Element currentElement, AvaError ae)
    {
      // For both combo boxes, translation is switched on before InitializeComboBox is called, and
      // only when the configuration flag is set.
      if (dc.ConfigPrg.ShowGermanIfcTranslations)
      {
        comboBoxIfcPlateType.InitTranslation();
      }

      // NOTDEFINED matches the Value the designer code assigns to this combo box.
      comboBoxIfcPlateType.InitializeComboBox(IfcPlateType.NOTDEFINED, true);

      if (dc.ConfigPrg.ShowGermanIfcTranslations)
      {
        comboBoxIfcElementStatus.InitTranslation();
      }

      // UNSET matches the Value the designer code assigns to this combo box.
      comboBoxIfcElementStatus.InitializeComboBox(IfcStatusType.UNSET, true);

      // Adds massenReferenceControl, which fills the fixed 30-pixel top row of
      // tableLayoutPanelMain, to the arguments passed on.
      InitControl(dc, currentElement, massenReferenceControl, ae);
    }

    /// <summary>
    /// Frees the designer container only on an explicit dispose; base.Dispose runs in either case.
    /// </summary>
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
    /// Erforderliche Designervariable.
    /// </summary>
    private IContainer components = null;

    private GroupBox groupBoxMassencode;
    private TableLayoutPanel tableLayoutPanelMassencodes;
    /// <summary>
    /// Created inside the designer container, so it is released when components is disposed.
    /// </summary>
    private BindingSource bindingSource;
    private Label labelStaerke;
    private Label labelPerimeter;
    private Label labelNetVolume;
    private Label labelGrossVolume;
    /// <summary>
    /// Every quantity text box is configured for three decimal digits.
    /// </summary>
    private AbisMengenTextBox textBoxStaerke;
    private AbisMengenTextBox textBoxVolumen;
    private AbisMengenTextBox textBoxBruttoVolumen;
    private AbisMengenTextBox textBoxUmfang;
    private AbisMengenTextBox textBoxBruttoflaeche;
    private MassenReferenceControl massenReferenceControl;
    private TableLayoutPanel tableLayoutPanelMain;
    private TabControl tabControl;
    private TabPage tabPageValues;
    private TabPage tabPageDetails;
    private Label labelGrossArea;
    private Label labelNetWeight;
    private Label labelGrossWeight;
    private AbisMengenTextBox textBoxGewicht;
    private AbisMengenTextBox textBoxBruttoGewicht;
    /// <summary>
    /// Read-only, with a simple drop-down style and its arrow hidden while read-only, so it shows
    /// the value without offering a list.
    /// </summary>
    private ComboBoxIfcStatusType comboBoxIfcElementStatus;
    private TableLayoutPanel tableLayoutPanel1;
    /// <summary>
    /// Read-only, like the other text boxes on the Details tab.
    /// </summary>
    private AbisTextBox textBoxReference;
    private Label labelStatus;
    /// <summary>
    /// Both flag check boxes are three-state with AutoCheck off and start Indeterminate, so clicks
    /// do not change them and "unknown" is shown until a value is set.
    /// </summary>
    private AvaTriStateCheckBox checkBoxLoadBearing;
    private Label labelAcousticRating;
    private AvaTriStateCheckBox checkBoxIsExternal;
    private Label labelThermalTransmittance;
    private AbisTextBox textBoxThermalTransmittance;
    private AbisTextBox textBoxAcousticRating;
    private Label labelFireRating;
    private AbisTextBox textBoxFireRating;
    private Label labelReference;
    private ComboBoxIfcPlateType comboBoxIfcPlateType;
    private Label labelNetArea;
    private AbisMengenTextBox textBoxNettoflaeche;
    private Label labelType;

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      bindingSource = new BindingSource(components);
      groupBoxMassencode = new GroupBox();
      tableLayoutPanelMain = new TableLayoutPanel();
      massenReferenceControl = new MassenReferenceControl();
      tabControl = new TabControl();
      tabPageValues = new TabPage();
      tableLayoutPanelMassencodes = new TableLayoutPanel();
      textBoxUmfang = new AbisMengenTextBox();
      textBoxBruttoflaeche = new AbisMengenTextBox();
      labelGrossArea = new Label();
      labelPerimeter = new Label();
      labelNetArea = new Label();
      labelGrossVolume = new Label();
      textBoxBruttoVolumen = new AbisMengenTextBox();
      labelNetVolume = new Label();
      textBoxVolumen = new AbisMengenTextBox();
      labelGrossWeight = new Label();
      labelNetWeight = new Label();
      textBoxGewicht = new AbisMengenTextBox();
      textBoxBruttoGewicht = new AbisMengenTextBox();
      textBoxNettoflaeche = new AbisMengenTextBox();
      labelStaerke = new Label();
      textBoxStaerke = new AbisMengenTextBox();
      tabPageDetails = new TabPage();
      tableLayoutPanel1 = new TableLayoutPanel();
      labelType = new Label();
      textBoxReference = new AbisTextBox();
      labelStatus = new Label();
      comboBoxIfcElementStatus = new ComboBoxIfcStatusType();
      labelAcousticRating = new Label();
      labelThermalTransmittance = new Label();
      textBoxThermalTransmittance = new AbisTextBox();
      textBoxAcousticRating = new AbisTextBox();
      labelFireRating = new Label();
      textBoxFireRating = new AbisTextBox();
      labelReference = new Label();
      checkBoxIsExternal = new AvaTriStateCheckBox();
      checkBoxLoadBearing = new AvaTriStateCheckBox();
      comboBoxIfcPlateType = new ComboBoxIfcPlateType();
      ((ISupportInitialize)bindingSource).BeginInit();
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
      groupBoxMassencode.Location = new Point(0, 0);
      groupBoxMassencode.Name = "groupBoxMassencode";
      groupBoxMassencode.AutoSizeMode = AutoSizeMode.GrowOnly;
      groupBoxMassencode.AutoSize = true;
      groupBoxMassencode.Padding = new Padding(3);
      groupBoxMassencode.Size = new Size(454, 250);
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
      tableLayoutPanelMain.Location = new Point(3, 16);
      tableLayoutPanelMain.Name = "tableLayoutPanelMain";
      tableLayoutPanelMain.RowCount = 2;
      tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
      tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanelMain.Size = new Size(448, 231);
      tableLayoutPanelMain.TabIndex = 41;
      // 
      // massenReferenceControl
      // 
      massenReferenceControl.Location = new Point(0, 0);
      massenReferenceControl.Margin = new Padding(0);
      massenReferenceControl.Name = "massenReferenceControl";
      massenReferenceControl.ShowRefreshIfc = true;
      massenReferenceControl.Size = new Size(448, 27);
      massenReferenceControl.TabIndex = 40;
      // 
      // tabControl
      // 
      tabControl.Controls.Add(tabPageValues);
      tabControl.Controls.Add(tabPageDetails);
      tabControl.Dock = DockStyle.Fill;
      tabControl.Location = new Point(3, 30);
      tabControl.Name = "tabControl";
      tabControl.SelectedIndex = 0;
      tabControl.Size = new Size(442, 198);
      tabControl.TabIndex = 41;
      // 
      // tabPageValues
      // 
      tabPageValues.AutoScroll = true;
      tabPageValues.Controls.Add(groupBoxMassencode);
      tabPageValues.Location = new Point(4, 22);
      tabPageValues.Name = "tabPageValues";
      tabPageValues.Padding = new Padding(3);
      tabPageValues.Size = new Size(434, 172);
      tabPageValues.TabIndex = 0;
      tabPageValues.Text = "Werte";
      tabPageValues.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanelMassencodes
      // 
      tableLayoutPanelMassencodes.ColumnCount = 5;
      tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
      tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
      tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
      tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
      tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanelMassencodes.Controls.Add(textBoxUmfang, 1, 1);
      tableLayoutPanelMassencodes.Controls.Add(textBoxBruttoflaeche, 1, 2);
      tableLayoutPanelMassencodes.Controls.Add(labelGrossArea, 0, 2);
      tableLayoutPanelMassencodes.Controls.Add(labelPerimeter, 0, 1);
      tableLayoutPanelMassencodes.Controls.Add(labelNetArea, 0, 3);
      tableLayoutPanelMassencodes.Controls.Add(labelGrossVolume, 2, 0);
      tableLayoutPanelMassencodes.Controls.Add(textBoxBruttoVolumen, 3, 0);
      tableLayoutPanelMassencodes.Controls.Add(labelNetVolume, 2, 1);
      tableLayoutPanelMassencodes.Controls.Add(textBoxVolumen, 3, 1);
      tableLayoutPanelMassencodes.Controls.Add(labelGrossWeight, 2, 2);
      tableLayoutPanelMassencodes.Controls.Add(labelNetWeight, 2, 3);
      tableLayoutPanelMassencodes.Controls.Add(textBoxGewicht, 3, 3);
      tableLayoutPanelMassencodes.Controls.Add(textBoxBruttoGewicht, 3, 2);
      tableLayoutPanelMassencodes.Controls.Add(textBoxNettoflaeche, 1, 3);
      tableLayoutPanelMassencodes.Controls.Add(labelStaerke, 0, 0);
      tableLayoutPanelMassencodes.Controls.Add(textBoxStaerke, 1, 0);
      tableLayoutPanelMassencodes.Location = new Point(3, 3);
      tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
      tableLayoutPanelMassencodes.Dock = DockStyle.Top;
      tableLayoutPanelMassencodes.AutoSize = true;
      tableLayoutPanelMassencodes.AutoSizeMode = AutoSizeMode.GrowOnly;
      tableLayoutPanelMassencodes.RowCount = 4;
      tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle());
      tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle());
      tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle());
      tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle());
      tableLayoutPanelMassencodes.Size = new Size(428, 166);
      tableLayoutPanelMassencodes.TabIndex = 10;
      // 
      // textBoxUmfang
      // 
      textBoxUmfang.DecimalDigits = 3;
      textBoxUmfang.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
      textBoxUmfang.Location = new Point(103, 81);
      textBoxUmfang.Name = "textBoxUmfang";
      textBoxUmfang.Size = new Size(94, 24);
      textBoxUmfang.TabIndex = 6;
      // 
      // textBoxBruttoflaeche
      // 
      textBoxBruttoflaeche.DecimalDigits = 3;
      textBoxBruttoflaeche.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
      textBoxBruttoflaeche.Location = new Point(103, 107);
      textBoxBruttoflaeche.Name = "textBoxBruttoflaeche";
      textBoxBruttoflaeche.Size = new Size(94, 24);
      textBoxBruttoflaeche.TabIndex = 11;
      // 
      // labelGrossArea
      // 
      labelGrossArea.AutoSize = true;
      labelGrossArea.Dock = DockStyle.Fill;
      labelGrossArea.Location = new Point(3, 104);
      labelGrossArea.Name = "labelGrossArea";
      labelGrossArea.Size = new Size(94, 26);
      labelGrossArea.TabIndex = 10;
      labelGrossArea.Text = "Bruttofläche [FB]";
      labelGrossArea.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // labelPerimeter
      // 
      labelPerimeter.AutoSize = true;
      labelPerimeter.Dock = DockStyle.Fill;
      labelPerimeter.Location = new Point(3, 78);
      labelPerimeter.Name = "labelPerimeter";
      labelPerimeter.Size = new Size(94, 26);
      labelPerimeter.TabIndex = 5;
      labelPerimeter.Text = "Umfang [U]";
      labelPerimeter.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // labelNetArea
      // 
      labelNetArea.AutoSize = true;
      labelNetArea.Dock = DockStyle.Fill;
      labelNetArea.Location = new Point(3, 130);
      labelNetArea.Name = "labelNetArea";
      labelNetArea.Size = new Size(94, 26);
      labelNetArea.TabIndex = 15;
      labelNetArea.Text = "Nettofläche [F]";
      labelNetArea.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // labelGrossVolume
      // 
      labelGrossVolume.AutoSize = true;
      labelGrossVolume.Dock = DockStyle.Fill;
      labelGrossVolume.Location = new Point(203, 26);
      labelGrossVolume.Name = "labelGrossVolume";
      labelGrossVolume.Size = new Size(94, 26);
      labelGrossVolume.TabIndex = 2;
      labelGrossVolume.Text = "Brutto - Volumen [VB]";
      labelGrossVolume.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // textBoxBruttoVolumen
      // 
      textBoxBruttoVolumen.DecimalDigits = 3;
      textBoxBruttoVolumen.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
      textBoxBruttoVolumen.Location = new Point(303, 29);
      textBoxBruttoVolumen.Name = "textBoxBruttoVolumen";
      textBoxBruttoVolumen.Size = new Size(94, 24);
      textBoxBruttoVolumen.TabIndex = 3;
      // 
      // labelNetVolume
      // 
      labelNetVolume.AutoSize = true;
      labelNetVolume.Dock = DockStyle.Fill;
      labelNetVolume.Location = new Point(203, 52);
      labelNetVolume.Name = "labelNetVolume";
      labelNetVolume.Size = new Size(94, 26);
      labelNetVolume.TabIndex = 7;
      labelNetVolume.Text = "Volumen [V]";
      labelNetVolume.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // textBoxVolumen
      // 
      textBoxVolumen.DecimalDigits = 3;
      textBoxVolumen.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
      textBoxVolumen.Location = new Point(303, 55);
      textBoxVolumen.Name = "textBoxVolumen";
      textBoxVolumen.Size = new Size(94, 24);
      textBoxVolumen.TabIndex = 8;
      // 
      // labelGrossWeight
      // 
      labelGrossWeight.AutoSize = true;
      labelGrossWeight.Dock = DockStyle.Fill;
      labelGrossWeight.Location = new Point(203, 78);
      labelGrossWeight.Name = "labelGrossWeight";
      labelGrossWeight.Size = new Size(94, 26);
      labelGrossWeight.TabIndex = 12;
      labelGrossWeight.Text = "Brutto - Gewicht [GWB]";
      labelGrossWeight.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // labelNetWeight
      // 
      labelNetWeight.AutoSize = true;
      labelNetWeight.Dock = DockStyle.Fill;
      labelNetWeight.Location = new Point(203, 104);
      labelNetWeight.Name = "labelNetWeight";
      labelNetWeight.Size = new Size(94, 26);
      labelNetWeight.TabIndex = 17;
      labelNetWeight.Text = "Gewicht [GW]";
      labelNetWeight.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // textBoxGewicht
      // 
      textBoxGewicht.DecimalDigits = 3;
      textBoxGewicht.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
      textBoxGewicht.Location = new Point(303, 107);
      textBoxGewicht.Name = "textBoxGewicht";
      textBoxGewicht.Size = new Size(94, 24);
      textBoxGewicht.TabIndex = 18;
      // 
      // textBoxBruttoGewicht
      // 
      textBoxBruttoGewicht.DecimalDigits = 3;
      textBoxBruttoGewicht.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
      textBoxBruttoGewicht.Location = new Point(303, 81);
      textBoxBruttoGewicht.Name = "textBoxBruttoGewicht";
      textBoxBruttoGewicht.Size = new Size(94, 24);
      textBoxBruttoGewicht.TabIndex = 13;
      // 
      // textBoxNettoflaeche
      // 
      textBoxNettoflaeche.DecimalDigits = 3;
      textBoxNettoflaeche.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
      textBoxNettoflaeche.Location = new Point(103, 133);
      textBoxNettoflaeche.Name = "textBoxNettoflaeche";
      textBoxNettoflaeche.Size = new Size(94, 24);
      textBoxNettoflaeche.TabIndex = 16;
      // 
      // labelStaerke
      // 
      labelStaerke.AutoSize = true;
      labelStaerke.Dock = DockStyle.Fill;
      labelStaerke.Location = new Point(3, 26);
      labelStaerke.Name = "labelStaerke";
      labelStaerke.Size = new Size(94, 26);
      labelStaerke.TabIndex = 0;
      labelStaerke.Text = "Plattenstärke [S]";
      labelStaerke.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // textBoxStaerke
      // 
      textBoxStaerke.DecimalDigits = 3;
      textBoxStaerke.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
      textBoxStaerke.Location = new Point(103, 29);
      textBoxStaerke.Name = "textBoxStaerke";
      textBoxStaerke.Size = new Size(94, 24);
      textBoxStaerke.TabIndex = 1;
      // 
      // tabPageDetails
      // 
      tabPageDetails.AutoScroll = true;
      tabPageDetails.Controls.Add(tableLayoutPanel1);
      tabPageDetails.Location = new Point(4, 22);
      tabPageDetails.Name = "tabPageDetails";
      tabPageDetails.Padding = new Padding(3);
      tabPageDetails.Size = new Size(434, 172);
      tabPageDetails.TabIndex = 1;
      tabPageDetails.Text = "Details";
      tabPageDetails.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel1
      // 
      tableLayoutPanel1.ColumnCount = 3;
      tableLayoutPanel1.Controls.Add(comboBoxIfcPlateType, 1, 0);
      tableLayoutPanel1.Controls.Add(labelType, 0, 0);
      tableLayoutPanel1.Controls.Add(textBoxReference, 1, 1);
      tableLayoutPanel1.Controls.Add(labelReference, 0, 1);
      tableLayoutPanel1.Controls.Add(comboBoxIfcElementStatus, 1, 2);
      tableLayoutPanel1.Controls.Add(labelStatus, 0, 2);
      tableLayoutPanel1.Controls.Add(textBoxAcousticRating, 1, 3);
      tableLayoutPanel1.Controls.Add(labelAcousticRating, 0, 3);
      tableLayoutPanel1.Controls.Add(textBoxFireRating, 1, 4);
      tableLayoutPanel1.Controls.Add(labelFireRating, 0, 4);
      tableLayoutPanel1.Controls.Add(textBoxThermalTransmittance, 1, 5);
      tableLayoutPanel1.Controls.Add(labelThermalTransmittance, 0, 5);
      tableLayoutPanel1.Controls.Add(checkBoxIsExternal, 2, 0);
      tableLayoutPanel1.Controls.Add(checkBoxLoadBearing, 2, 1);
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
      tableLayoutPanel1.Location = new Point(3, 3);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.Dock = DockStyle.Top;
      tableLayoutPanel1.AutoSize = true;
      tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowOnly;
      tableLayoutPanel1.RowCount = 6;
      tableLayoutPanel1.RowStyles.Add(new RowStyle());
      tableLayoutPanel1.RowStyles.Add(new RowStyle());
      tableLayoutPanel1.RowStyles.Add(new RowStyle());
      tableLayoutPanel1.RowStyles.Add(new RowStyle());
      tableLayoutPanel1.RowStyles.Add(new RowStyle());
      tableLayoutPanel1.RowStyles.Add(new RowStyle());
      tableLayoutPanel1.Size = new Size(428, 166);
      tableLayoutPanel1.TabIndex = 17;
      // 
      // labelType
      // 
      labelType.AutoSize = true;
      labelType.Dock = DockStyle.Fill;
      labelType.Location = new Point(3, 0);
      labelType.Name = "labelType";
      labelType.Size = new Size(124, 26);
      labelType.TabIndex = 0;
      labelType.Text = "Typ";
      labelType.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // textBoxReference
      // 
      textBoxReference.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      textBoxReference.Location = new Point(133, 29);
      textBoxReference.Name = "textBoxReference";
      textBoxReference.ReadOnly = true;
      textBoxReference.TabIndex = 4;
      // 
      // labelStatus
      // 
      labelStatus.AutoSize = true;
      labelStatus.Dock = DockStyle.Fill;
      labelStatus.Location = new Point(3, 52);
      labelStatus.Name = "labelStatus";
      labelStatus.Size = new Size(124, 26);
      labelStatus.TabIndex = 6;
      labelStatus.Text = "Status";
      labelStatus.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // comboBoxIfcElementStatus
      // 
      comboBoxIfcElementStatus.BackColor = SystemColors.Control;
      comboBoxIfcElementStatus.Dock = DockStyle.Fill;
      comboBoxIfcElementStatus.DropDownStyle = ComboBoxStyle.Simple;
      comboBoxIfcElementStatus.HideArrowOnReadonly = true;
      comboBoxIfcElementStatus.Location = new Point(133, 54);
      comboBoxIfcElementStatus.Margin = new Padding(3, 2, 3, 2);
      comboBoxIfcElementStatus.MaximumSize = new Size(200, 0);
      comboBoxIfcElementStatus.Name = "comboBoxIfcElementStatus";
      comboBoxIfcElementStatus.ReadOnly = true;
      comboBoxIfcElementStatus.Size = new Size(152, 22);
      comboBoxIfcElementStatus.TabIndex = 7;
      comboBoxIfcElementStatus.Value = IfcStatusType.UNSET;
      // 
      // labelAcousticRating
      // 
      labelAcousticRating.AutoSize = true;
      labelAcousticRating.Dock = DockStyle.Fill;
      labelAcousticRating.Location = new Point(3, 78);
      labelAcousticRating.Name = "labelAcousticRating";
      labelAcousticRating.Size = new Size(124, 26);
      labelAcousticRating.TabIndex = 9;
      labelAcousticRating.Text = "Schallschutzklasse";
      labelAcousticRating.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // labelThermalTransmittance
      // 
      labelThermalTransmittance.AutoSize = true;
      labelThermalTransmittance.Dock = DockStyle.Fill;
      labelThermalTransmittance.Location = new Point(3, 135);
      labelThermalTransmittance.Margin = new Padding(3, 5, 3, 0);
      labelThermalTransmittance.Name = "labelThermalTransmittance";
      labelThermalTransmittance.Size = new Size(124, 21);
      labelThermalTransmittance.TabIndex = 15;
      labelThermalTransmittance.Text = "U-Wert";
      // 
      // textBoxThermalTransmittance
      // 
      textBoxThermalTransmittance.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      textBoxThermalTransmittance.Location = new Point(133, 133);
      textBoxThermalTransmittance.Name = "textBoxThermalTransmittance";
      textBoxThermalTransmittance.ReadOnly = true;
      textBoxThermalTransmittance.TabIndex = 16;
      // 
      // textBoxAcousticRating
      // 
      textBoxAcousticRating.Location = new Point(133, 81);
      textBoxAcousticRating.Name = "textBoxAcousticRating";
      textBoxAcousticRating.ReadOnly = true;
      textBoxAcousticRating.Size = new Size(152, 24);
      textBoxAcousticRating.TabIndex = 10;
      // 
      // labelFireRating
      // 
      labelFireRating.AutoSize = true;
      labelFireRating.Dock = DockStyle.Fill;
      labelFireRating.Location = new Point(3, 104);
      labelFireRating.Name = "labelFireRating";
      labelFireRating.Size = new Size(124, 26);
      labelFireRating.TabIndex = 12;
      labelFireRating.Text = "Feuerwiderstandsklasse";
      labelFireRating.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // textBoxFireRating
      // 
      textBoxFireRating.Location = new Point(133, 107);
      textBoxFireRating.Name = "textBoxFireRating";
      textBoxFireRating.ReadOnly = true;
      textBoxFireRating.Size = new Size(152, 24);
      textBoxFireRating.TabIndex = 13;
      // 
      // labelReference
      // 
      labelReference.AutoSize = true;
      labelReference.Dock = DockStyle.Fill;
      labelReference.Location = new Point(3, 26);
      labelReference.Name = "labelReference";
      labelReference.Size = new Size(124, 26);
      labelReference.TabIndex = 3;
      labelReference.Text = "Bauteilbezeichnung";
      labelReference.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // checkBoxIsExternal
      // 
      checkBoxIsExternal.AutoCheck = false;
      checkBoxIsExternal.AutoSize = true;
      checkBoxIsExternal.Checked = true;
      checkBoxIsExternal.CheckState = CheckState.Indeterminate;
      checkBoxIsExternal.Dock = DockStyle.Fill;
      checkBoxIsExternal.ForeColor = SystemColors.ControlText;
      checkBoxIsExternal.Location = new Point(291, 29);
      checkBoxIsExternal.Name = "checkBoxIsExternal";
      checkBoxIsExternal.Size = new Size(134, 20);
      checkBoxIsExternal.TabIndex = 2;
      checkBoxIsExternal.Text = "Außenbauteil";
      checkBoxIsExternal.ThreeState = true;
      checkBoxIsExternal.UseVisualStyleBackColor = true;
      // 
      // checkBoxLoadBearing
      // 
      checkBoxLoadBearing.AutoCheck = false;
      checkBoxLoadBearing.AutoSize = true;
      checkBoxLoadBearing.Checked = true;
      checkBoxLoadBearing.CheckState = CheckState.Indeterminate;
      checkBoxLoadBearing.Dock = DockStyle.Fill;
      checkBoxLoadBearing.ForeColor = SystemColors.ControlText;
      checkBoxLoadBearing.Location = new Point(291, 55);
      checkBoxLoadBearing.Name = "checkBoxLoadBearing";
      checkBoxLoadBearing.Size = new Size(134, 20);
      checkBoxLoadBearing.TabIndex = 5;
      checkBoxLoadBearing.Text = "Tragendes Bauteil";
      checkBoxLoadBearing.ThreeState = true;
      checkBoxLoadBearing.UseVisualStyleBackColor = true;
      // 
      // comboBoxIfcPlateType
      // 
      comboBoxIfcPlateType.BackColor = SystemColors.Control;
      comboBoxIfcPlateType.Dock = DockStyle.Fill;
      comboBoxIfcPlateType.DropDownStyle = ComboBoxStyle.Simple;
      comboBoxIfcPlateType.HideArrowOnReadonly = true;
      comboBoxIfcPlateType.Location = new Point(133, 2);
      comboBoxIfcPlateType.Margin = new Padding(3, 2, 3, 2);
      comboBoxIfcPlateType.MaximumSize = new Size(200, 0);
      comboBoxIfcPlateType.Name = "comboBoxIfcPlateType";
      comboBoxIfcPlateType.ReadOnly = true;
      comboBoxIfcPlateType.Size = new Size(152, 22);
      comboBoxIfcPlateType.TabIndex = 1;
      comboBoxIfcPlateType.Value = IfcPlateType.NOTDEFINED;
      // 
      // MassenPlate
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tableLayoutPanelMain);
      Name = "MassenPlate";
      Size = new Size(454, 250);
      ((ISupportInitialize)bindingSource).EndInit();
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
}
