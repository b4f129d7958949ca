/*
 * Shows the quantity and IFC detail values of a roof element in a Windows Forms control. The
 * constructor builds the designer controls, sets the category to Roof, and pairs each roof
 * property definition from a new RoofUnitedIfcContent with its label and input control in
 * UiInfoCollection. InitControl then fills the two enum combo boxes, with German translations if
 * the program configuration asks for them. It passes the element and the reference control on to
 * the base class.
 */
namespace AVALibrary.Ifc
{
    using LanbeVio;
    using LanbeVio.DataTypes;
    using LanbeVio.DataTypes.Elements;
    using LanbeVio.DataTypes.Error;
    using LanbeVio.DataTypes.Ifc;
    using LanbeVio.DataTypes.Ifc.Roof;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class MassenRoof : MassenControl
    {
        public MassenRoof()
        {
            // This call must come first, because each MassenControlUiInfo below captures the label
            // and control fields, which are null until the designer code creates them.
            this.InitializeComponent();
            this.Category = ElementCategory.Roof;
            // This instance serves only as a lookup: its Properties indexer yields the property
            // definition for each roof constant's Name.
            RoofUnitedIfcContent content = new RoofUnitedIfcContent();
            // The IsExternal and LoadBearing entries pass null as the label, since those check
            // boxes show their own text.
            this.UiInfoCollection = new MassenControlUiInfoCollection
            {
                new MassenControlUiInfo(content.Properties[AvaElementPropertyRoofConst.NetArea.Name], this.labelFlaeche, this.textBoxNetArea),
                new MassenControlUiInfo(content.Properties[AvaElementPropertyRoofConst.GrossArea.Name], this.labelBruttoFlaeche, this.textBoxGrossArea),
                new MassenControlUiInfo(content.Properties[AvaElementPropertyRoofConst.ProjectedArea.Name], this.labelProjizierteFlaeche, this.textBoxProjectedArea),
                new MassenControlUiInfo(content.Properties[AvaElementPropertyRoofConst.PredefinedType.Name], this.labelType, this.comboBoxIfcRoofType),
                new MassenControlUiInfo(content.Properties[AvaElementPropertyRoofConst.Reference.Name], this.labelReference, this.textBoxReference),
                new MassenControlUiInfo(content.Properties[AvaElementPropertyRoofConst.Status.Name], this.labelStatus, this.comboBoxIfcElementStatus),
                new MassenControlUiInfo(content.Properties[AvaElementPropertyRoofConst.AcousticRating.Name], this.labelAcousticRating, this.textBoxAcousticRating),
                new MassenControlUiInfo(content.Properties[AvaElementPropertyRoofConst.FireRating.Name], this.labelFireRating, this.textBoxFireRating),
                new MassenControlUiInfo(content.Properties[AvaElementPropertyRoofConst.ThermalTransmittance.Name], this.labelThermalTransmittance, this.textBoxThermalTransmittance),
                new MassenControlUiInfo(content.Properties[AvaElementPropertyRoofConst.IsExternal.Name], null, this.checkBoxIsExternal),
                new MassenControlUiInfo(content.Properties[AvaElementPropertyRoofConst.LoadBearing.Name], null, this.checkBoxLoadBearing)
            };
        }

        public override void InitControl(DataControl dc, Element currentElement, AvaError ae)
        {
            // Translation setup runs only when the configuration flag is set, and always before
            // the combo box is filled.
            if (dc.ConfigPrg.ShowGermanIfcTranslations)
            {
                this.comboBoxIfcRoofType.InitTranslation();
            }
            // FLAT_ROOF and None match the Value each combo box gets in the designer code.
            this.comboBoxIfcRoofType.InitializeComboBox(IfcRoofType.FLAT_ROOF, true);
            if (dc.ConfigPrg.ShowGermanIfcTranslations)
            {
                this.comboBoxIfcElementStatus.InitTranslation();
            }
            this.comboBoxIfcElementStatus.InitializeComboBox(IfcElementStatus.None, true);
            // This base overload also receives massenReferenceControl, which sits in the top row
            // of the main layout.
            base.InitControl(dc, currentElement, this.massenReferenceControl, ae);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call (disposing true), and
            // only if the designer code created it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private BindingSource bindingSource;
        private MassenReferenceControl massenReferenceControl;
        /// <summary>
        /// This panel has two rows: a fixed 30-pixel row holds the reference control, and the tab
        /// control fills the rest.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelMain;
        private TabControl tabControl;
        private TabPage tabPageValues;
        private GroupBox groupBoxMassencode;
        /// <summary>
        /// The five columns hold two label and value pairs per row, and the last column takes the
        /// remaining width; gross and net area share columns 0 and 1.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelMassencodes;
        private Label labelBruttoFlaeche;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxGrossArea;
        private Label labelFlaeche;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxNetArea;
        private Label labelProjizierteFlaeche;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxProjectedArea;
        private TabPage tabPageDetails;
        /// <summary>
        /// Column 0 holds the labels, column 1 the values, and column 2 the two check boxes in rows
        /// 0 and 1.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelDetails1;
        private LanbeVio.UiControls.SydanixTextBox textBoxReference;
        private Label labelStatus;
        private AVALibrary.Selectors.Ifc.ComboBoxIfcElementStatus comboBoxIfcElementStatus;
        private Label labelAcousticRating;
        /// <summary>
        /// Both check boxes have three states and AutoCheck off, so a click does not change them.
        /// They start Indeterminate.
        /// </summary>
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxIsExternal;
        private LanbeVio.UiControls.SydanixTextBox textBoxAcousticRating;
        private Label labelFireRating;
        private LanbeVio.UiControls.SydanixTextBox textBoxFireRating;
        private Label labelReference;
        private Label labelType;
        /// <summary>
        /// Like the status combo box, this one is read-only and uses the Simple style, and its
        /// arrow is hidden while read-only.
        /// </summary>
        private AVALibrary.Selectors.Ifc.ComboBoxIfcRoofType comboBoxIfcRoofType;
        private Label labelThermalTransmittance;
        private LanbeVio.UiControls.SydanixTextBox textBoxThermalTransmittance;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxLoadBearing;

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.massenReferenceControl = new MassenReferenceControl();
            this.bindingSource = new BindingSource(this.components);
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.tabControl = new TabControl();
            this.tabPageValues = new TabPage();
            this.groupBoxMassencode = new GroupBox();
            this.tableLayoutPanelMassencodes = new TableLayoutPanel();
            this.labelBruttoFlaeche = new Label();
            this.textBoxGrossArea = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelFlaeche = new Label();
            this.textBoxNetArea = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelProjizierteFlaeche = new Label();
            this.textBoxProjectedArea = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.tabPageDetails = new TabPage();
            this.tableLayoutPanelDetails1 = new TableLayoutPanel();
            this.textBoxReference = new LanbeVio.UiControls.SydanixTextBox();
            this.labelStatus = new Label();
            this.comboBoxIfcElementStatus = new AVALibrary.Selectors.Ifc.ComboBoxIfcElementStatus();
            this.labelAcousticRating = new Label();
            this.checkBoxIsExternal = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.textBoxAcousticRating = new LanbeVio.UiControls.SydanixTextBox();
            this.labelFireRating = new Label();
            this.textBoxFireRating = new LanbeVio.UiControls.SydanixTextBox();
            this.labelReference = new Label();
            this.labelType = new Label();
            this.comboBoxIfcRoofType = new AVALibrary.Selectors.Ifc.ComboBoxIfcRoofType();
            this.labelThermalTransmittance = new Label();
            this.textBoxThermalTransmittance = new LanbeVio.UiControls.SydanixTextBox();
            this.checkBoxLoadBearing = new LanbeVio.UiControls.AvaTriStateCheckBox();
            ((ISupportInitialize)this.bindingSource).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageValues.SuspendLayout();
            this.groupBoxMassencode.SuspendLayout();
            this.tableLayoutPanelMassencodes.SuspendLayout();
            this.tabPageDetails.SuspendLayout();
            this.tableLayoutPanelDetails1.SuspendLayout();
            this.SuspendLayout();
            // 
            // massenReferenceControl
            // 
            this.massenReferenceControl.Location = new System.Drawing.Point(0, 0);
            this.massenReferenceControl.Margin = new Padding(0);
            this.massenReferenceControl.Name = "massenReferenceControl";
            this.massenReferenceControl.ShowRefreshIfc = true;
            this.massenReferenceControl.Size = new System.Drawing.Size(448, 27);
            this.massenReferenceControl.TabIndex = 38;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.massenReferenceControl, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tabControl, 0, 1);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(454, 250);
            this.tableLayoutPanelMain.TabIndex = 39;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageValues);
            this.tabControl.Controls.Add(this.tabPageDetails);
            this.tabControl.Dock = DockStyle.Fill;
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
            this.tabPageValues.Padding = new Padding(3);
            this.tabPageValues.Size = new System.Drawing.Size(440, 191);
            this.tabPageValues.TabIndex = 0;
            this.tabPageValues.Text = "Werte";
            this.tabPageValues.UseVisualStyleBackColor = true;
            this.tabPageValues.AutoScroll = true;
            // 
            // groupBoxMassencode
            // 
            this.groupBoxMassencode.Controls.Add(this.tableLayoutPanelMassencodes);
            this.groupBoxMassencode.Location = new System.Drawing.Point(3, 3);
            this.groupBoxMassencode.Name = "groupBoxMassencode";
            this.groupBoxMassencode.Padding = new Padding(3);
            this.groupBoxMassencode.Dock = DockStyle.Top;
            this.groupBoxMassencode.AutoSize = true;
            this.groupBoxMassencode.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxMassencode.Size = new System.Drawing.Size(434, 185);
            this.groupBoxMassencode.TabIndex = 13;
            this.groupBoxMassencode.TabStop = false;
            this.groupBoxMassencode.Text = "Massencode";
            // 
            // tableLayoutPanelMassencodes
            // 
            this.tableLayoutPanelMassencodes.ColumnCount = 5;
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelBruttoFlaeche, 0, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxGrossArea, 1, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelFlaeche, 0, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxNetArea, 1, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelProjizierteFlaeche, 2, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxProjectedArea, 3, 0);
            this.tableLayoutPanelMassencodes.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
            this.tableLayoutPanelMassencodes.Dock = DockStyle.Top;
            this.tableLayoutPanelMassencodes.AutoSize = true;
            this.tableLayoutPanelMassencodes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMassencodes.RowCount = 2;
            this.tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelMassencodes.Size = new System.Drawing.Size(428, 166);
            this.tableLayoutPanelMassencodes.TabIndex = 10;
            // 
            // labelBruttoFlaeche
            // 
            this.labelBruttoFlaeche.AutoSize = true;
            this.labelBruttoFlaeche.Dock = DockStyle.Fill;
            this.labelBruttoFlaeche.Location = new System.Drawing.Point(3, 81);
            this.labelBruttoFlaeche.Name = "labelBruttoFlaeche";
            this.labelBruttoFlaeche.Size = new System.Drawing.Size(94, 27);
            this.labelBruttoFlaeche.TabIndex = 0;
            this.labelBruttoFlaeche.Text = "Bruttofläche [FB]";
            this.labelBruttoFlaeche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGrossArea
            // 
            this.textBoxGrossArea.DecimalDigits = 3;
            this.textBoxGrossArea.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            this.textBoxGrossArea.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.textBoxGrossArea.Location = new System.Drawing.Point(103, 84);
            this.textBoxGrossArea.Name = "textBoxGrossArea";
            this.textBoxGrossArea.TabIndex = 1;
            // 
            // labelFlaeche
            // 
            this.labelFlaeche.AutoSize = true;
            this.labelFlaeche.Dock = DockStyle.Fill;
            this.labelFlaeche.Location = new System.Drawing.Point(3, 54);
            this.labelFlaeche.Name = "labelFlaeche";
            this.labelFlaeche.Size = new System.Drawing.Size(94, 27);
            this.labelFlaeche.TabIndex = 5;
            this.labelFlaeche.Text = "Nettofläche [F]";
            this.labelFlaeche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxNetArea
            // 
            this.textBoxNetArea.DecimalDigits = 3;
            this.textBoxNetArea.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            this.textBoxNetArea.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.textBoxNetArea.Location = new System.Drawing.Point(103, 57);
            this.textBoxNetArea.Name = "textBoxNetArea";
            this.textBoxNetArea.TabIndex = 6;
            // 
            // labelProjizierteFlaeche
            // 
            this.labelProjizierteFlaeche.AutoSize = true;
            this.labelProjizierteFlaeche.Dock = DockStyle.Fill;
            this.labelProjizierteFlaeche.Location = new System.Drawing.Point(203, 54);
            this.labelProjizierteFlaeche.Name = "labelProjizierteFlaeche";
            this.labelProjizierteFlaeche.Size = new System.Drawing.Size(94, 27);
            this.labelProjizierteFlaeche.TabIndex = 2;
            this.labelProjizierteFlaeche.Text = "Projizierte Fläche [PF]";
            this.labelProjizierteFlaeche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxProjectedArea
            // 
            this.textBoxProjectedArea.DecimalDigits = 3;
            this.textBoxProjectedArea.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            this.textBoxProjectedArea.Location = new System.Drawing.Point(303, 57);
            this.textBoxProjectedArea.Name = "textBoxProjectedArea";
            this.textBoxProjectedArea.Size = new System.Drawing.Size(94, 24);
            this.textBoxProjectedArea.TabIndex = 3;
            // 
            // tabPageDetails
            // 
            this.tabPageDetails.Controls.Add(this.tableLayoutPanelDetails1);
            this.tabPageDetails.Location = new System.Drawing.Point(4, 22);
            this.tabPageDetails.Name = "tabPageDetails";
            this.tabPageDetails.Padding = new Padding(3);
            this.tabPageDetails.Size = new System.Drawing.Size(440, 191);
            this.tabPageDetails.TabIndex = 1;
            this.tabPageDetails.Text = "Details";
            this.tabPageDetails.UseVisualStyleBackColor = true;
            this.tabPageDetails.AutoScroll = true;
            // 
            // tableLayoutPanelDetails1
            // 
            this.tableLayoutPanelDetails1.ColumnCount = 3;
            this.tableLayoutPanelDetails1.Controls.Add(this.comboBoxIfcRoofType, 1, 0);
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
            this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxIsExternal, 2, 0);
            this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxLoadBearing, 2, 1);
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
            this.tableLayoutPanelDetails1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelDetails1.Name = "tableLayoutPanelDetails1";
            this.tableLayoutPanelDetails1.Dock = DockStyle.Top;
            this.tableLayoutPanelDetails1.AutoSize = true;
            this.tableLayoutPanelDetails1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDetails1.RowCount = 6;
            this.tableLayoutPanelDetails1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelDetails1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelDetails1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelDetails1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelDetails1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelDetails1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelDetails1.Size = new System.Drawing.Size(434, 185);
            this.tableLayoutPanelDetails1.TabIndex = 18;
            // 
            // textBoxReference
            // 
            this.textBoxReference.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.textBoxReference.Location = new System.Drawing.Point(133, 29);
            this.textBoxReference.Name = "textBoxReference";
            this.textBoxReference.ReadOnly = true;
            this.textBoxReference.TabIndex = 4;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Dock = DockStyle.Fill;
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
            this.comboBoxIfcElementStatus.Dock = DockStyle.Fill;
            this.comboBoxIfcElementStatus.DropDownStyle = ComboBoxStyle.Simple;
            this.comboBoxIfcElementStatus.HideArrowOnReadonly = true;
            this.comboBoxIfcElementStatus.Location = new System.Drawing.Point(133, 54);
            this.comboBoxIfcElementStatus.Margin = new Padding(3, 2, 3, 2);
            this.comboBoxIfcElementStatus.MaximumSize = new System.Drawing.Size(200, 0);
            this.comboBoxIfcElementStatus.Name = "comboBoxIfcElementStatus";
            this.comboBoxIfcElementStatus.ReadOnly = true;
            this.comboBoxIfcElementStatus.Size = new System.Drawing.Size(158, 22);
            this.comboBoxIfcElementStatus.TabIndex = 7;
            this.comboBoxIfcElementStatus.Value = LanbeVio.DataTypes.Ifc.IfcElementStatus.None;
            // 
            // labelAcousticRating
            // 
            this.labelAcousticRating.AutoSize = true;
            this.labelAcousticRating.Dock = DockStyle.Fill;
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
            this.checkBoxIsExternal.CheckState = CheckState.Indeterminate;
            this.checkBoxIsExternal.Dock = DockStyle.Fill;
            this.checkBoxIsExternal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxIsExternal.Location = new System.Drawing.Point(297, 81);
            this.checkBoxIsExternal.Name = "checkBoxIsExternal";
            this.checkBoxIsExternal.Size = new System.Drawing.Size(134, 20);
            this.checkBoxIsExternal.TabIndex = 2;
            this.checkBoxIsExternal.Text = "Außenbauteil";
            this.checkBoxIsExternal.ThreeState = true;
            this.checkBoxIsExternal.UseVisualStyleBackColor = true;
            // 
            // textBoxAcousticRating
            // 
            this.textBoxAcousticRating.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.textBoxAcousticRating.Location = new System.Drawing.Point(133, 81);
            this.textBoxAcousticRating.Name = "textBoxAcousticRating";
            this.textBoxAcousticRating.ReadOnly = true;
            this.textBoxAcousticRating.TabIndex = 10;
            // 
            // labelFireRating
            // 
            this.labelFireRating.AutoSize = true;
            this.labelFireRating.Dock = DockStyle.Fill;
            this.labelFireRating.Location = new System.Drawing.Point(3, 104);
            this.labelFireRating.Name = "labelFireRating";
            this.labelFireRating.Size = new System.Drawing.Size(124, 26);
            this.labelFireRating.TabIndex = 12;
            this.labelFireRating.Text = "Feuerwiderstandsklasse";
            this.labelFireRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxFireRating
            // 
            this.textBoxFireRating.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.textBoxFireRating.Location = new System.Drawing.Point(133, 107);
            this.textBoxFireRating.Name = "textBoxFireRating";
            this.textBoxFireRating.ReadOnly = true;
            this.textBoxFireRating.TabIndex = 13;
            // 
            // labelReference
            // 
            this.labelReference.AutoSize = true;
            this.labelReference.Dock = DockStyle.Fill;
            this.labelReference.Location = new System.Drawing.Point(3, 26);
            this.labelReference.Name = "labelReference";
            this.labelReference.Size = new System.Drawing.Size(124, 26);
            this.labelReference.TabIndex = 3;
            this.labelReference.Text = "Bauteilbezeichnung";
            this.labelReference.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Dock = DockStyle.Fill;
            this.labelType.Location = new System.Drawing.Point(3, 0);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(124, 26);
            this.labelType.TabIndex = 0;
            this.labelType.Text = "Typ";
            this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxIfcRoofType
            // 
            this.comboBoxIfcRoofType.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxIfcRoofType.Dock = DockStyle.Fill;
            this.comboBoxIfcRoofType.DropDownStyle = ComboBoxStyle.Simple;
            this.comboBoxIfcRoofType.HideArrowOnReadonly = true;
            this.comboBoxIfcRoofType.Location = new System.Drawing.Point(133, 2);
            this.comboBoxIfcRoofType.Margin = new Padding(3, 2, 3, 2);
            this.comboBoxIfcRoofType.MaximumSize = new System.Drawing.Size(200, 0);
            this.comboBoxIfcRoofType.Name = "comboBoxIfcRoofType";
            this.comboBoxIfcRoofType.ReadOnly = true;
            this.comboBoxIfcRoofType.Size = new System.Drawing.Size(158, 22);
            this.comboBoxIfcRoofType.TabIndex = 1;
            this.comboBoxIfcRoofType.Value = LanbeVio.DataTypes.Ifc.Roof.IfcRoofType.FLAT_ROOF;
            // 
            // labelThermalTransmittance
            // 
            this.labelThermalTransmittance.AutoSize = true;
            this.labelThermalTransmittance.Dock = DockStyle.Fill;
            this.labelThermalTransmittance.Location = new System.Drawing.Point(3, 135);
            this.labelThermalTransmittance.Margin = new Padding(3, 5, 3, 0);
            this.labelThermalTransmittance.Name = "labelThermalTransmittance";
            this.labelThermalTransmittance.Size = new System.Drawing.Size(124, 21);
            this.labelThermalTransmittance.TabIndex = 15;
            this.labelThermalTransmittance.Text = "U-Wert";
            this.labelThermalTransmittance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxThermalTransmittance
            // 
            this.textBoxThermalTransmittance.Location = new System.Drawing.Point(133, 133);
            this.textBoxThermalTransmittance.Name = "textBoxThermalTransmittance";
            this.textBoxThermalTransmittance.ReadOnly = true;
            this.textBoxThermalTransmittance.Size = new System.Drawing.Size(158, 24);
            this.textBoxThermalTransmittance.TabIndex = 16;
            // 
            // checkBoxLoadBearing
            // 
            this.checkBoxLoadBearing.AutoCheck = false;
            this.checkBoxLoadBearing.AutoSize = true;
            this.checkBoxLoadBearing.Checked = true;
            this.checkBoxLoadBearing.CheckState = CheckState.Indeterminate;
            this.checkBoxLoadBearing.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxLoadBearing.Location = new System.Drawing.Point(297, 107);
            this.checkBoxLoadBearing.Name = "checkBoxLoadBearing";
            this.checkBoxLoadBearing.Size = new System.Drawing.Size(112, 17);
            this.checkBoxLoadBearing.TabIndex = 5;
            this.checkBoxLoadBearing.Text = "Tragendes Bauteil";
            this.checkBoxLoadBearing.ThreeState = true;
            this.checkBoxLoadBearing.UseVisualStyleBackColor = true;
            // 
            // MassenRoof
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "MassenRoof";
            this.Size = new System.Drawing.Size(454, 250);
            ((ISupportInitialize)this.bindingSource).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageValues.ResumeLayout(false);
            this.groupBoxMassencode.ResumeLayout(false);
            this.tableLayoutPanelMassencodes.ResumeLayout(false);
            this.tableLayoutPanelMassencodes.PerformLayout();
            this.tabPageDetails.ResumeLayout(false);
            this.tableLayoutPanelDetails1.ResumeLayout(false);
            this.tableLayoutPanelDetails1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
