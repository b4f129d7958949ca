/*
 * A Windows Forms user control that shows quantities for an element of unknown category. The
 * "Werte" tab holds a count and four decimal values. The "Details" tab holds a type, a reference,
 * a status and four attributes, all read-only. The constructor builds the controls, then pairs
 * each property of an UnknownUnitedIfcContent, looked up by name, with its label and input control
 * in UiInfoCollection. InitControl prepares the status combo box, then passes the data control,
 * element, reference control and error object to the four-argument InitControl.
 */
namespace AVALibrary.Ifc
{
    /// <summary>
    /// Category, UiInfoCollection and the four-argument InitControl are not declared here, so they
    /// come from MassenControl.
    /// </summary>
    public class MassenMisc : MassenControl
    {
        #region Constructors and Destructors
        /// <summary>
        /// Creates a new MassenMisc class and initializes it.
        /// </summary>
        public MassenMisc()
        {
            // InitializeComponent must run first, because it creates the labels and boxes that the
            // UiInfoCollection entries below receive; before this call those fields are null.
            InitializeComponent();
            Category = LanbeVio.DataTypes.Elements.ElementCategory.Unknown;

            // This content object is only used to look up property descriptors by name for the
            // entries below; it is not stored.
            LanbeVio.DataTypes.Ifc.UnitedIfcContent unitedIfcContent = new LanbeVio.DataTypes.Ifc.Unknown.UnknownUnitedIfcContent();
            // Twelve entries, one for every label/input pair on both tabs: count, values 1 to 4,
            // type, reference, status and attributes 1 to 4.
            UiInfoCollection = new MassenControlUiInfoCollection
            {
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.Count.Name], labelCount, textBoxCount),
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.Value1.Name], labelValue1, textBoxValue1),
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.Value2.Name], labelValue2, textBoxValue2),
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.Value3.Name], labelValue3, textBoxValue3),
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.Value4.Name], labelValue4, textBoxValue4),
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.PredefinedType.Name], labelType, textBoxType),
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.Reference.Name], labelReference, textBoxReference),
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.Status.Name], labelStatus, comboBoxIfcElementStatus),
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.Attribute1.Name], labelAttribute1, textBoxAttribute1),
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.Attribute2.Name], labelAttribute2, textBoxAttribute2),
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.Attribute3.Name], labelAttribute3, textBoxAttribute3),
                new MassenControlUiInfo(unitedIfcContent.Properties[LanbeVio.DataTypes.Ifc.Unknown.AvaElementPropertyUnknownConst.Attribute4.Name], labelAttribute4, textBoxAttribute4),
            };
        }
        #endregion

        #region Public Methods and Operators
        /// <summary>
        /// Initializes the control with the specified parameters.
        /// </summary>
        /// <param name="dc">
        /// The data control.
        /// </param>
        /// <param name="currentElement">
        /// The current element.
        /// </param>
        /// <param name="ae">
        /// The avaerror.
        /// </param>
        public override void InitControl(
            LanbeVio.DataControl dc,
            LanbeVio.DataTypes.Elements.Element currentElement,
            LanbeVio.DataTypes.Error.AvaError ae)
        {
            // InitTranslation runs only when the program configuration asks for German
            // translations, and it always runs before InitializeComboBox.
            if (dc.ConfigPrg.ShowGermanIfcTranslations)
            {
                comboBoxIfcElementStatus.InitTranslation();
            }

            // NOTKNOWN is the starting value, the same Value the designer code assigns to this
            // combo box.
            comboBoxIfcElementStatus.InitializeComboBox(LanbeVio.DataTypes.Ifc.IfcElementStatus.NOTKNOWN, true);

            // call the base of massen control to set the standard values
            this.InitControl(dc, currentElement, this.massenReferenceControl, ae);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Dispose the control.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed during an explicit Dispose, not from a finalizer; the
            // null check avoids an exception if construction stopped before the container was
            // created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code


        /// <summary>
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.massenReferenceControl = new AVALibrary.Ifc.MassenReferenceControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageValues = new System.Windows.Forms.TabPage();
            this.groupBoxMassencode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelMassencodes = new System.Windows.Forms.TableLayoutPanel();
            this.labelValue3 = new System.Windows.Forms.Label();
            this.textBoxValue3 = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelValue1 = new System.Windows.Forms.Label();
            this.textBoxValue1 = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelValue2 = new System.Windows.Forms.Label();
            this.textBoxValue2 = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxCount = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.labelValue4 = new System.Windows.Forms.Label();
            this.textBoxValue4 = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.tabPageDetails = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelDetails1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelAttribute4 = new System.Windows.Forms.Label();
            this.textBoxAttribute2 = new LanbeVio.UiControls.SydanixTextBox();
            this.labelAttribute2 = new System.Windows.Forms.Label();
            this.textBoxAttribute1 = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxReference = new LanbeVio.UiControls.SydanixTextBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.comboBoxIfcElementStatus = new AVALibrary.Selectors.Ifc.ComboBoxIfcElementStatus();
            this.labelReference = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelAttribute1 = new System.Windows.Forms.Label();
            this.labelAttribute3 = new System.Windows.Forms.Label();
            this.textBoxAttribute3 = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxAttribute4 = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxType = new LanbeVio.UiControls.SydanixTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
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
            // groupBoxMassencode
            // 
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
            // 
            // tableLayoutPanelMassencodes
            // 
            this.tableLayoutPanelMassencodes.ColumnCount = 5;
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelValue3, 0, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxValue3, 1, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelValue1, 0, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxValue1, 1, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelValue2, 2, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxValue2, 3, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxCount, 1, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelCount, 0, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelValue4, 2, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxValue4, 3, 2);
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
            // 
            // labelValue3
            // 
            this.labelValue3.AutoSize = true;
            this.labelValue3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValue3.Location = new System.Drawing.Point(3, 81);
            this.labelValue3.Name = "labelValue3";
            this.labelValue3.Size = new System.Drawing.Size(94, 27);
            this.labelValue3.TabIndex = 10;
            this.labelValue3.Text = "Wert3 [V3]";
            this.labelValue3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxValue3
            // 
            this.textBoxValue3.DecimalDigits = 3;
            this.textBoxValue3.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxValue3.Location = new System.Drawing.Point(103, 84);
            this.textBoxValue3.Name = "textBoxValue3";
            this.textBoxValue3.Size = new System.Drawing.Size(94, 24);
            this.textBoxValue3.TabIndex = 11;
            // 
            // labelValue1
            // 
            this.labelValue1.AutoSize = true;
            this.labelValue1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValue1.Location = new System.Drawing.Point(3, 54);
            this.labelValue1.Name = "labelValue1";
            this.labelValue1.Size = new System.Drawing.Size(94, 27);
            this.labelValue1.TabIndex = 5;
            this.labelValue1.Text = "Wert1 [V1]";
            this.labelValue1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxValue1
            // 
            this.textBoxValue1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxValue1.DecimalDigits = 3;
            this.textBoxValue1.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxValue1.Location = new System.Drawing.Point(103, 57);
            this.textBoxValue1.Name = "textBoxValue1";
            this.textBoxValue1.TabIndex = 6;
            // 
            // labelValue2
            // 
            this.labelValue2.AutoSize = true;
            this.labelValue2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValue2.Location = new System.Drawing.Point(203, 54);
            this.labelValue2.Name = "labelValue2";
            this.labelValue2.Size = new System.Drawing.Size(94, 27);
            this.labelValue2.TabIndex = 7;
            this.labelValue2.Text = "Wert2 [V2]";
            this.labelValue2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxValue2
            // 
            this.textBoxValue2.DecimalDigits = 3;
            this.textBoxValue2.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxValue2.Location = new System.Drawing.Point(303, 57);
            this.textBoxValue2.Name = "textBoxValue2";
            this.textBoxValue2.Size = new System.Drawing.Size(94, 24);
            this.textBoxValue2.TabIndex = 8;
            // 
            // textBoxCount
            // 
            this.textBoxCount.DecimalDigits = 3;
            this.textBoxCount.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxCount.Location = new System.Drawing.Point(103, 3);
            this.textBoxCount.Name = "textBoxCount";
            this.textBoxCount.Size = new System.Drawing.Size(94, 24);
            this.textBoxCount.TabIndex = 1;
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
            // labelValue4
            // 
            this.labelValue4.AutoSize = true;
            this.labelValue4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValue4.Location = new System.Drawing.Point(203, 81);
            this.labelValue4.Name = "labelValue4";
            this.labelValue4.Size = new System.Drawing.Size(94, 27);
            this.labelValue4.TabIndex = 12;
            this.labelValue4.Text = "Wert4 [V4]";
            this.labelValue4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxValue4
            // 
            this.textBoxValue4.DecimalDigits = 3;
            this.textBoxValue4.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxValue4.Location = new System.Drawing.Point(303, 84);
            this.textBoxValue4.Name = "textBoxValue4";
            this.textBoxValue4.Size = new System.Drawing.Size(94, 24);
            this.textBoxValue4.TabIndex = 13;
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
            this.tableLayoutPanelDetails1.Controls.Add(this.textBoxType, 1, 0);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelType, 0, 0);
            this.tableLayoutPanelDetails1.Controls.Add(this.textBoxReference, 1, 1);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelReference, 0, 1);
            this.tableLayoutPanelDetails1.Controls.Add(this.comboBoxIfcElementStatus, 1, 2);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelStatus, 0, 2);
            this.tableLayoutPanelDetails1.Controls.Add(this.textBoxAttribute1, 1, 3);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelAttribute1, 0, 3);
            this.tableLayoutPanelDetails1.Controls.Add(this.textBoxAttribute2, 1, 4);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelAttribute2, 0, 4);
            this.tableLayoutPanelDetails1.Controls.Add(this.textBoxAttribute3, 1, 5);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelAttribute3, 0, 5);
            this.tableLayoutPanelDetails1.Controls.Add(this.textBoxAttribute4, 1, 6);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelAttribute4, 0, 6);
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanelDetails1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelDetails1.Name = "tableLayoutPanelDetails1";
            this.tableLayoutPanelDetails1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelDetails1.AutoSize = true;
            this.tableLayoutPanelDetails1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDetails1.RowCount = 7;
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
            // labelAttribute4
            // 
            this.labelAttribute4.AutoSize = true;
            this.labelAttribute4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAttribute4.Location = new System.Drawing.Point(3, 156);
            this.labelAttribute4.Name = "labelAttribute4";
            this.labelAttribute4.Size = new System.Drawing.Size(124, 29);
            this.labelAttribute4.TabIndex = 18;
            this.labelAttribute4.Text = "Eigenschaft 4";
            this.labelAttribute4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxAttribute2
            // 
            this.textBoxAttribute2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAttribute2.Location = new System.Drawing.Point(133, 107);
            this.textBoxAttribute2.Name = "textBoxAttribute2";
            this.textBoxAttribute2.TabIndex = 13;
            this.textBoxAttribute2.ReadOnly = true;
            // 
            // labelAttribute2
            // 
            this.labelAttribute2.AutoSize = true;
            this.labelAttribute2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAttribute2.Location = new System.Drawing.Point(3, 104);
            this.labelAttribute2.Name = "labelAttribute2";
            this.labelAttribute2.Size = new System.Drawing.Size(124, 26);
            this.labelAttribute2.TabIndex = 12;
            this.labelAttribute2.Text = "Eigenschaft 2";
            this.labelAttribute2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxAttribute1
            // 
            this.textBoxAttribute1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAttribute1.Location = new System.Drawing.Point(133, 81);
            this.textBoxAttribute1.Name = "textBoxAttribute1";
            this.textBoxAttribute1.TabIndex = 10;
            this.textBoxAttribute1.ReadOnly = true;
            // 
            // textBoxReference
            // 
            this.textBoxReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxReference.Location = new System.Drawing.Point(133, 29);
            this.textBoxReference.Name = "textBoxReference";
            this.textBoxReference.TabIndex = 4;
            this.textBoxReference.ReadOnly = true;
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
            this.comboBoxIfcElementStatus.Value = LanbeVio.DataTypes.Ifc.IfcElementStatus.NOTKNOWN;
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
            // labelAttribute1
            // 
            this.labelAttribute1.AutoSize = true;
            this.labelAttribute1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAttribute1.Location = new System.Drawing.Point(3, 78);
            this.labelAttribute1.Name = "labelAttribute1";
            this.labelAttribute1.Size = new System.Drawing.Size(124, 26);
            this.labelAttribute1.TabIndex = 9;
            this.labelAttribute1.Text = "Eigenschaft 1";
            this.labelAttribute1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAttribute3
            // 
            this.labelAttribute3.AutoSize = true;
            this.labelAttribute3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAttribute3.Location = new System.Drawing.Point(3, 130);
            this.labelAttribute3.Name = "labelAttribute3";
            this.labelAttribute3.Size = new System.Drawing.Size(124, 26);
            this.labelAttribute3.TabIndex = 15;
            this.labelAttribute3.Text = "Eigenschaft 3";
            this.labelAttribute3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxAttribute3
            // 
            this.textBoxAttribute3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAttribute3.Location = new System.Drawing.Point(133, 133);
            this.textBoxAttribute3.Name = "textBoxAttribute3";
            this.textBoxAttribute3.TabIndex = 16;
            this.textBoxAttribute3.ReadOnly = true;
            // 
            // textBoxAttribute4
            // 
            this.textBoxAttribute4.Location = new System.Drawing.Point(133, 159);
            this.textBoxAttribute4.Name = "textBoxAttribute4";
            this.textBoxAttribute4.Size = new System.Drawing.Size(158, 24);
            this.textBoxAttribute4.TabIndex = 19;
            this.textBoxAttribute4.ReadOnly = true;
            // 
            // textBoxType
            // 
            this.textBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxType.Location = new System.Drawing.Point(133, 3);
            this.textBoxType.Name = "textBoxType";
            this.textBoxType.TabIndex = 1;
            this.textBoxType.ReadOnly = true;
            // 
            // MassenMisc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "MassenMisc";
            this.Size = new System.Drawing.Size(454, 250);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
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

        /// <summary>
        /// The container owns bindingSource, which is created with this container, so disposing it
        /// in Dispose also disposes bindingSource.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Fields

        /// <summary>
        /// The binding source.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource;

        /// <summary>
        /// The label attribute 1.
        /// </summary>
        private System.Windows.Forms.Label labelAttribute1;

        /// <summary>
        /// The label attribute 2.
        /// </summary>
        private System.Windows.Forms.Label labelAttribute2;

        private LanbeVio.UiControls.SydanixTextBox textBoxAttribute2;

        /// <summary>
        /// The label count.
        /// </summary>
        private System.Windows.Forms.Label labelCount;
        private LanbeVio.UiControls.SydanixNumberTextBox textBoxCount;

        /// <summary>
        /// The label reference.
        /// </summary>
        private System.Windows.Forms.Label labelReference;

        /// <summary>
        /// The label value 1.
        /// </summary>
        private System.Windows.Forms.Label labelValue1;
        /// <summary>
        /// Massencode grid: columns of 150, 100, 150 and 100 px plus a stretching rest. Count sits
        /// in row 0, V1 and V2 in row 1, V3 and V4 in row 2, with labels in columns 0 and 2 and
        /// boxes in columns 1 and 3.
        /// </summary>
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxValue1;

        /// <summary>
        /// The label value 2.
        /// </summary>
        private System.Windows.Forms.Label labelValue2;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxValue2;

        /// <summary>
        /// The label value 3.
        /// </summary>
        private System.Windows.Forms.Label labelValue3;
        /// <summary>
        /// Each value box has DecimalDigits 3 and an initial DecimalValue built from the bits
        /// {0,0,0,196608}. In the decimal constructor the last word holds the scale in bits 16 to
        /// 23, here 3, so the box starts at 0.000.
        /// </summary>
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxValue3;

        private System.Windows.Forms.Label labelValue4;
        /// <summary>
        /// Value 4 and value 3 share row 2 of the grid; value 4 sits at x = 303 beside value 3 at x
        /// = 103.
        /// </summary>
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxValue4;

        /// <summary>
        /// The ref massen control.
        /// </summary>
        private AVALibrary.Ifc.MassenReferenceControl massenReferenceControl;

        /// <summary>
        /// The group box massencode.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxMassencode;

        /// <summary>
        /// The table layout panel massencodes.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMassencodes;

        /// <summary>
        /// The status combo box is read-only, uses the Simple drop-down style, hides its arrow
        /// while read-only and is capped at 200 px wide.
        /// </summary>
        private System.Windows.Forms.Label labelStatus;

        /// <summary>
        /// The status combo box.
        /// </summary>
        private AVALibrary.Selectors.Ifc.ComboBoxIfcElementStatus comboBoxIfcElementStatus;
        private System.Windows.Forms.Label labelAttribute3;
        private LanbeVio.UiControls.SydanixTextBox textBoxAttribute3;
        private LanbeVio.UiControls.SydanixTextBox textBoxAttribute4;
        private System.Windows.Forms.Label labelAttribute4;
        private LanbeVio.UiControls.SydanixTextBox textBoxReference;
        private LanbeVio.UiControls.SydanixTextBox textBoxAttribute1;
        private LanbeVio.UiControls.SydanixTextBox textBoxType;

        private System.Windows.Forms.Label labelType;

        /// <summary>
        /// Two rows: a fixed 30 px row for massenReferenceControl and a 100 % row for tabControl,
        /// filling the 454 x 250 control.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TabControl tabControl;
        /// <summary>
        /// Both tab pages scroll automatically, so the auto-sized tables stay reachable when the
        /// control is smaller than their content.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageValues;
        private System.Windows.Forms.TabPage tabPageDetails;

        /// <summary>
        /// Seven auto-sized rows: type, reference, status, then attributes 1 to 4. Labels sit in
        /// column 0 (180 px) and values in column 1 (stretching), while column 2 is fixed at 170 px
        /// and holds no control.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetails1;
        #endregion
    }
}
