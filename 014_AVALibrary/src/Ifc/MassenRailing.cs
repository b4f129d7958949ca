/*
 * A Windows Forms user control for entering railing quantities (length, height, diameter) and
 * showing read-only details (type, reference, status, external flag). The constructor builds the
 * designer controls first, then pairs each railing property definition with its label and input
 * control in UiInfoCollection. InitControl fills the railing-type and element-status combo boxes,
 * optionally with German IFC translations, and then hands the reference control to the base
 * InitControl overload. Dispose releases the designer container before the base cleanup.
 */
namespace AVALibrary.Ifc
{
    using LanbeVio.DataTypes.Elements;
    using LanbeVio.DataTypes.Error;
    using System.Windows.Forms;

    /// <summary>
    /// MassenGelaender.
    /// </summary>
    public class MassenRailing : MassenControl
    {
        #region Fields

        /// <summary>
        /// Owns the bindingSource created in InitializeComponent; Dispose releases it when
        /// disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSource;
        /// <summary>
        /// Sits in the top row of the main layout and is passed to the base InitControl overload.
        /// </summary>
        private MassenReferenceControl massenReferenceControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TabControl tabControl;

        #region Tab Values

        private System.Windows.Forms.TabPage tabPageValues;
        private System.Windows.Forms.GroupBox groupBoxMassencode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMassencodes;
        private System.Windows.Forms.Label labelHeight;

        /// <summary>
        /// Length, height and diameter boxes are set to three decimal digits in
        /// InitializeComponent.
        /// </summary>
        private LanbeVio.UiControls.AbisMengenTextBox textBoxHeight;

        private System.Windows.Forms.Label labelLength;

        private LanbeVio.UiControls.AbisMengenTextBox textBoxLength;

        private System.Windows.Forms.Label labelDiameter;

        private LanbeVio.UiControls.AbisMengenTextBox textBoxDiameter;

        #endregion Tab Values

        #region Tab Details

        private System.Windows.Forms.TabPage tabPageDetails;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetails1;

        /// <summary>
        /// Read-only in the designer, so the reference is shown but cannot be typed.
        /// </summary>
        private LanbeVio.UiControls.AbisTextBox textBoxReference;

        private System.Windows.Forms.Label labelStatus;

        private AVALibrary.Selectors.Ifc.ComboBoxIfcElementStatus comboBoxIfcElementStatus;

        /// <summary>
        /// Three-state with AutoCheck off, so a click does not change its state; it starts as
        /// Indeterminate.
        /// </summary>
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxIsExternal;

        private System.Windows.Forms.Label labelReference;

        private System.Windows.Forms.Label labelType;

        private AVALibrary.Selectors.Ifc.ComboBoxIfcRailingType comboBoxIfcRailingType;

        #endregion Tab Details

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MassenRailing"/> class.
        /// </summary>
        public MassenRailing()
        {
            // Must run first: the fields used below are null until InitializeComponent creates
            // them.
            this.InitializeComponent();

            this.Category = ElementCategory.Railing;

            // Used only as the source of property definitions, each looked up by its name.
            var uic = new LanbeVio.DataTypes.Ifc.Railing.RailingUnitedIfcContent();

            // Each entry ties one property to its label and control; IsExternal has no label
            // because the check box shows its own text.
            this.UiInfoCollection = new MassenControlUiInfoCollection
            {
                new MassenControlUiInfo(uic.Properties[LanbeVio.DataTypes.Ifc.Railing.AvaElementPropertyRailingConst.Length.Name], this.labelLength, this.textBoxLength),
                new MassenControlUiInfo(uic.Properties[LanbeVio.DataTypes.Ifc.Railing.AvaElementPropertyRailingConst.Height.Name], this.labelHeight, this.textBoxHeight),
                new MassenControlUiInfo(uic.Properties[LanbeVio.DataTypes.Ifc.Railing.AvaElementPropertyRailingConst.Diameter.Name], this.labelDiameter, this.textBoxDiameter),
                new MassenControlUiInfo(uic.Properties[LanbeVio.DataTypes.Ifc.Railing.AvaElementPropertyRailingConst.PredefinedType.Name], this.labelType, this.comboBoxIfcRailingType),
                new MassenControlUiInfo(uic.Properties[LanbeVio.DataTypes.Ifc.Railing.AvaElementPropertyRailingConst.Reference.Name], this.labelReference, this.textBoxReference),
                new MassenControlUiInfo(uic.Properties[LanbeVio.DataTypes.Ifc.Railing.AvaElementPropertyRailingConst.Status.Name], this.labelStatus, this.comboBoxIfcElementStatus),
                new MassenControlUiInfo(uic.Properties[LanbeVio.DataTypes.Ifc.Railing.AvaElementPropertyRailingConst.IsExternal.Name], null, this.checkBoxIsExternal),
            };
        }

        #endregion Constructors

        /// <summary>
        /// Fills both combo boxes before the base overload runs, so they already hold their items
        /// when the element is loaded.
        /// </summary>
        public override void InitControl(LanbeVio.DataControl dc, Element currentElement, AvaError ae)
        {
            // Translation setup happens before InitializeComboBox, and only when the program
            // configuration asks for German IFC names.
            if (dc.ConfigPrg.ShowGermanIfcTranslations)
            {
                this.comboBoxIfcRailingType.InitTranslation();
            }
            this.comboBoxIfcRailingType.InitializeComboBox(LanbeVio.DataTypes.Ifc.Railing.IfcRailingType.None, true);

            // Same order as for the railing type: optional translation, then initialization with
            // None.
            if (dc.ConfigPrg.ShowGermanIfcTranslations)
            {
                this.comboBoxIfcElementStatus.InitTranslation();
            }
            this.comboBoxIfcElementStatus.InitializeComboBox(LanbeVio.DataTypes.Ifc.IfcElementStatus.None, true);

            // Delegates the remaining setup to the base overload, adding this control's reference
            // control.
            this.InitControl(dc, currentElement, this.massenReferenceControl, ae);
        }

        #region Methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a Dispose call made before InitializeComponent has created the
            // container.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // Called in every case, so the base class always runs its own cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support. Do not change
        /// the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.massenReferenceControl = new MassenReferenceControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageValues = new System.Windows.Forms.TabPage();
            this.groupBoxMassencode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelMassencodes = new System.Windows.Forms.TableLayoutPanel();
            this.labelHeight = new System.Windows.Forms.Label();
            this.textBoxHeight = new LanbeVio.UiControls.AbisMengenTextBox();
            this.labelLength = new System.Windows.Forms.Label();
            this.textBoxLength = new LanbeVio.UiControls.AbisMengenTextBox();
            this.labelDiameter = new System.Windows.Forms.Label();
            this.textBoxDiameter = new LanbeVio.UiControls.AbisMengenTextBox();
            this.tabPageDetails = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelDetails1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxReference = new LanbeVio.UiControls.AbisTextBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.comboBoxIfcElementStatus = new AVALibrary.Selectors.Ifc.ComboBoxIfcElementStatus();
            this.checkBoxIsExternal = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.labelReference = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxIfcRailingType = new AVALibrary.Selectors.Ifc.ComboBoxIfcRailingType();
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
            this.tabPageValues.AutoScroll = true;
            this.tabPageValues.Controls.Add(this.groupBoxMassencode);
            this.tabPageValues.Location = new System.Drawing.Point(4, 22);
            this.tabPageValues.Name = "tabPageValues";
            this.tabPageValues.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageValues.Size = new System.Drawing.Size(440, 191);
            this.tabPageValues.TabIndex = 0;
            this.tabPageValues.Text = "Werte";
            this.tabPageValues.UseVisualStyleBackColor = true;
            // 
            // groupBoxMassencode
            // 
            this.groupBoxMassencode.AutoSize = true;
            this.groupBoxMassencode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxMassencode.Controls.Add(this.tableLayoutPanelMassencodes);
            this.groupBoxMassencode.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxMassencode.Location = new System.Drawing.Point(3, 3);
            this.groupBoxMassencode.Name = "groupBoxMassencode";
            this.groupBoxMassencode.Padding = new System.Windows.Forms.Padding(3);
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
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelHeight, 0, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxHeight, 1, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelLength, 0, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxLength, 1, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelDiameter, 2, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxDiameter, 3, 0);
            this.tableLayoutPanelMassencodes.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
            this.tableLayoutPanelMassencodes.AutoSize = true;
            this.tableLayoutPanelMassencodes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMassencodes.RowCount = 2;
            this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelMassencodes.Dock = System.Windows.Forms.DockStyle.Top;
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
            this.labelHeight.TabIndex = 5;
            this.labelHeight.Text = "Höhe [H]";
            this.labelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxHeight.DecimalDigits = 3;
            this.textBoxHeight.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxHeight.Location = new System.Drawing.Point(103, 84);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.TabIndex = 6;
            // 
            // labelLength
            // 
            this.labelLength.AutoSize = true;
            this.labelLength.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLength.Location = new System.Drawing.Point(3, 54);
            this.labelLength.Name = "labelLength";
            this.labelLength.Size = new System.Drawing.Size(94, 27);
            this.labelLength.TabIndex = 0;
            this.labelLength.Text = "Länge [L]";
            this.labelLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLength
            // 
            this.textBoxLength.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxLength.DecimalDigits = 3;
            this.textBoxLength.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxLength.Location = new System.Drawing.Point(103, 57);
            this.textBoxLength.Name = "textBoxLength";
            this.textBoxLength.TabIndex = 1;
            // 
            // labelDiameter
            // 
            this.labelDiameter.AutoSize = true;
            this.labelDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDiameter.Location = new System.Drawing.Point(203, 54);
            this.labelDiameter.Name = "labelDiameter";
            this.labelDiameter.Size = new System.Drawing.Size(94, 27);
            this.labelDiameter.TabIndex = 2;
            this.labelDiameter.Text = "Durchmesser [DM] (Handlauf)";
            this.labelDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDiameter
            // 
            this.textBoxDiameter.DecimalDigits = 3;
            this.textBoxDiameter.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxDiameter.Location = new System.Drawing.Point(303, 57);
            this.textBoxDiameter.Name = "textBoxDiameter";
            this.textBoxDiameter.Size = new System.Drawing.Size(94, 24);
            this.textBoxDiameter.TabIndex = 3;
            // 
            // tabPageDetails
            // 
            this.tabPageDetails.AutoScroll = true;
            this.tabPageDetails.Controls.Add(this.tableLayoutPanelDetails1);
            this.tabPageDetails.Location = new System.Drawing.Point(4, 22);
            this.tabPageDetails.Name = "tabPageDetails";
            this.tabPageDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDetails.Size = new System.Drawing.Size(440, 191);
            this.tabPageDetails.TabIndex = 1;
            this.tabPageDetails.Text = "Details";
            this.tabPageDetails.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelDetails1
            // 
            this.tableLayoutPanelDetails1.ColumnCount = 3;
            this.tableLayoutPanelDetails1.Controls.Add(this.comboBoxIfcRailingType, 1, 0);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelType, 0, 0);
            this.tableLayoutPanelDetails1.Controls.Add(this.textBoxReference, 1, 1);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelReference, 0, 1);
            this.tableLayoutPanelDetails1.Controls.Add(this.comboBoxIfcElementStatus, 1, 2);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelStatus, 0, 2);
            this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxIsExternal, 2, 0);
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanelDetails1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelDetails1.Name = "tableLayoutPanelDetails1";
            this.tableLayoutPanelDetails1.AutoSize = true;
            this.tableLayoutPanelDetails1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDetails1.RowCount = 3;
            this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelDetails1.Dock = System.Windows.Forms.DockStyle.Top;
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
            this.comboBoxIfcElementStatus.Value = LanbeVio.DataTypes.Ifc.IfcElementStatus.None;
            // 
            // checkBoxIsExternal
            // 
            this.checkBoxIsExternal.AutoCheck = false;
            this.checkBoxIsExternal.AutoSize = true;
            this.checkBoxIsExternal.Checked = true;
            this.checkBoxIsExternal.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxIsExternal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxIsExternal.Location = new System.Drawing.Point(297, 55);
            this.checkBoxIsExternal.Name = "checkBoxIsExternal";
            this.checkBoxIsExternal.Size = new System.Drawing.Size(88, 17);
            this.checkBoxIsExternal.TabIndex = 2;
            this.checkBoxIsExternal.Text = "Außenbauteil";
            this.checkBoxIsExternal.ThreeState = true;
            this.checkBoxIsExternal.UseVisualStyleBackColor = true;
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
            // comboBoxIfcRailingType
            // 
            this.comboBoxIfcRailingType.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxIfcRailingType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxIfcRailingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxIfcRailingType.HideArrowOnReadonly = true;
            this.comboBoxIfcRailingType.Location = new System.Drawing.Point(133, 2);
            this.comboBoxIfcRailingType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxIfcRailingType.MaximumSize = new System.Drawing.Size(200, 0);
            this.comboBoxIfcRailingType.Name = "comboBoxIfcRailingType";
            this.comboBoxIfcRailingType.ReadOnly = true;
            this.comboBoxIfcRailingType.Size = new System.Drawing.Size(158, 22);
            this.comboBoxIfcRailingType.TabIndex = 1;
            this.comboBoxIfcRailingType.Value = LanbeVio.DataTypes.Ifc.Railing.IfcRailingType.None;
            // 
            // MassenRailing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "MassenRailing";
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

        #endregion Methods
    }
}
