/*
 * Shows the quantity and detail values of an opening element in a WinForms user control. The
 * constructor builds the layout, sets the element category and pairs each opening-element property
 * with its label and input control in UiInfoCollection. InitControl fills the type and status
 * combo boxes, optionally with German translations, then passes the data control, the element and
 * the reference control to the base overload. One tab holds width, height, depth, area and volume;
 * a second holds type, reference, status, purpose and two yes/no flags.
 */
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.OpeningElement;
using AVALibrary.Selectors.Ifc;

namespace AVALibrary.Ifc;

public class MassenOpeningElement : MassenControl
{
    /// <summary>
    /// Container that owns the binding source; Dispose releases it together with the control.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private GroupBox groupBoxMassencode;
    private TableLayoutPanel tableLayoutPanelMassencodes;
    private BindingSource bindingSource;
    private Label labelWidth;
    private Label labelHeight;
    private LanbeVio.UiControls.AbisMengenTextBox textBoxBreite;
    private LanbeVio.UiControls.AbisMengenTextBox textBoxHoehe;
    private Label labelDepth;
    private LanbeVio.UiControls.AbisMengenTextBox textBoxTiefe;
    private MassenReferenceControl massenReferenceControl;
    private TableLayoutPanel tableLayoutPanelMain;
    private TabControl tabControl1;
    private TabPage tabPageValues;
    private Label labelArea;
    private Label labelVolume;
    private LanbeVio.UiControls.AbisMengenTextBox textBoxFlaeche;
    private LanbeVio.UiControls.AbisMengenTextBox textBoxVolumen;
    private Label labelType;
    private TabPage tabPageDetails;
    private TableLayoutPanel tableLayoutPanel1;
    private LanbeVio.UiControls.AbisTextBox textBoxReference;
    private Label labelStatus;
    private ComboBoxIfcElementStatus comboBoxIfcElementStatus;
    private Label labelPurpose;
    /// <summary>
    /// Both flag check boxes are three-state with AutoCheck off, so clicks do not change them; they
    /// start indeterminate until code sets them.
    /// </summary>
    private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxProtectedOpening;
    private LanbeVio.UiControls.AbisTextBox textBoxPurpose;
    private Label labelReference;
    private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxFireExit;
    private ComboBoxIfcOpeningElementType comboBoxIfcOpeningElementType;

    public MassenOpeningElement()
    {
        // Must run first: the collection below captures the control fields, which are still null
        // until InitializeComponent assigns them.
        InitializeComponent();

        Category = LanbeVio.DataTypes.Elements.ElementCategory.OpeningElement;

        UnitedIfcContent unitedIfcContent = new OpeningElementUnitedIfcContent();

        // Each entry ties one property definition, looked up by its name, to the label and editor
        // that display it.
        UiInfoCollection = new MassenControlUiInfoCollection()
        {
            // Square:
            new MassenControlUiInfo(unitedIfcContent.Properties[AvaElementPropertyOpeningElementConst.Width.Name], labelWidth, textBoxBreite),
            new MassenControlUiInfo(unitedIfcContent.Properties[AvaElementPropertyOpeningElementConst.Height.Name], labelHeight, textBoxHoehe),
            new MassenControlUiInfo(unitedIfcContent.Properties[AvaElementPropertyOpeningElementConst.Depth.Name], labelDepth, textBoxTiefe),
            new MassenControlUiInfo(unitedIfcContent.Properties[AvaElementPropertyOpeningElementConst.Area.Name], labelArea, textBoxFlaeche),
            new MassenControlUiInfo(unitedIfcContent.Properties[AvaElementPropertyOpeningElementConst.Volume.Name], labelVolume, textBoxVolumen),

            //Element:
            new MassenControlUiInfo(unitedIfcContent.Properties[AvaElementPropertyOpeningElementConst.Reference.Name], labelReference, textBoxReference),
            new MassenControlUiInfo(unitedIfcContent.Properties[AvaElementPropertyOpeningElementConst.PredefinedType.Name], labelType, comboBoxIfcOpeningElementType),
            new MassenControlUiInfo(unitedIfcContent.Properties[AvaElementPropertyOpeningElementConst.Status.Name], labelStatus, comboBoxIfcElementStatus),
            new MassenControlUiInfo(unitedIfcContent.Properties[AvaElementPropertyOpeningElementConst.Purpose.Name], labelPurpose, textBoxPurpose),
            new MassenControlUiInfo(unitedIfcContent.Properties[AvaElementPropertyOpeningElementConst.FireExit.Name], null, checkBoxFireExit),
            new MassenControlUiInfo(unitedIfcContent.Properties[AvaElementPropertyOpeningElementConst.ProtectedOpening.Name], null, checkBoxProtectedOpening),
        };
    }

    /// <summary>
    /// Both combo boxes are filled here, before the base InitControl receives the reference
    /// control.
    /// </summary>
    public override void InitControl(LanbeVio.DataControl dc, LanbeVio.DataTypes.Elements.Element? currentElement, AvaError ae)
    {
        // The translation is applied only when the program configuration asks for German IFC
        // names, and always before the items are initialised.
        if (dc.ConfigPrg.ShowGermanIfcTranslations) comboBoxIfcOpeningElementType.InitTranslation();
        comboBoxIfcOpeningElementType.InitializeComboBox(IfcOpeningElementType.OPENING, true);

        if (dc.ConfigPrg.ShowGermanIfcTranslations) comboBoxIfcElementStatus.InitTranslation();
        comboBoxIfcElementStatus.InitializeComboBox(IfcElementStatus.None, true);

        InitControl(dc, currentElement, massenReferenceControl, ae);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // Managed components are released only on an explicit Dispose; on the finalizer path
        // disposing is false and they are left alone.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended on every container before the properties are set and resumed at the end,
    /// so layout runs once instead of after every change. The main table gives the reference
    /// control a fixed 30-pixel row and lets the tab control fill the rest.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MassenOpeningElement));
        labelType = new Label();
        components = new System.ComponentModel.Container();
        bindingSource = new BindingSource(components);
        groupBoxMassencode = new GroupBox();
        tableLayoutPanelMain = new TableLayoutPanel();
        massenReferenceControl = new MassenReferenceControl();
        tabControl1 = new TabControl();
        tabPageValues = new TabPage();
        tableLayoutPanelMassencodes = new TableLayoutPanel();
        labelDepth = new Label();
        textBoxTiefe = new LanbeVio.UiControls.AbisMengenTextBox();
        labelHeight = new Label();
        textBoxHoehe = new LanbeVio.UiControls.AbisMengenTextBox();
        labelWidth = new Label();
        textBoxBreite = new LanbeVio.UiControls.AbisMengenTextBox();
        labelArea = new Label();
        labelVolume = new Label();
        textBoxFlaeche = new LanbeVio.UiControls.AbisMengenTextBox();
        textBoxVolumen = new LanbeVio.UiControls.AbisMengenTextBox();
        tabPageDetails = new TabPage();
        tableLayoutPanel1 = new TableLayoutPanel();
        textBoxReference = new LanbeVio.UiControls.AbisTextBox();
        labelStatus = new Label();
        comboBoxIfcElementStatus = new ComboBoxIfcElementStatus();
        labelPurpose = new Label();
        checkBoxProtectedOpening = new LanbeVio.UiControls.AvaTriStateCheckBox();
        textBoxPurpose = new LanbeVio.UiControls.AbisTextBox();
        labelReference = new Label();
        checkBoxFireExit = new LanbeVio.UiControls.AvaTriStateCheckBox();
        comboBoxIfcOpeningElementType = new ComboBoxIfcOpeningElementType();
        ((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
        groupBoxMassencode.SuspendLayout();
        tableLayoutPanelMain.SuspendLayout();
        tabControl1.SuspendLayout();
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
        groupBoxMassencode.AutoSizeMode = AutoSizeMode.GrowAndShrink;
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
        tableLayoutPanelMain.Controls.Add(tabControl1, 0, 1);
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Location = new Point(3, 16);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 2;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.Size = new Size(448, 231);
        tableLayoutPanelMain.TabIndex = 11;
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
        // tabControl1
        // 
        tabControl1.Controls.Add(tabPageValues);
        tabControl1.Controls.Add(tabPageDetails);
        tabControl1.Dock = DockStyle.Fill;
        tabControl1.Location = new Point(3, 30);
        tabControl1.Name = "tabControl1";
        tabControl1.SelectedIndex = 0;
        tabControl1.Size = new Size(442, 198);
        tabControl1.TabIndex = 41;
        // 
        // tabPageValues
        // 
        tabPageValues.Controls.Add(groupBoxMassencode);
        tabPageValues.Location = new Point(4, 22);
        tabPageValues.Name = "tabPageValues";
        tabPageValues.Padding = new Padding(3);
        tabPageValues.Size = new Size(434, 172);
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
        tableLayoutPanelMassencodes.Controls.Add(labelDepth, 0, 2);
        tableLayoutPanelMassencodes.Controls.Add(textBoxTiefe, 1, 2);
        tableLayoutPanelMassencodes.Controls.Add(labelHeight, 0, 1);
        tableLayoutPanelMassencodes.Controls.Add(textBoxHoehe, 1, 1);
        tableLayoutPanelMassencodes.Controls.Add(labelWidth, 0, 0);
        tableLayoutPanelMassencodes.Controls.Add(textBoxBreite, 1, 0);
        tableLayoutPanelMassencodes.Controls.Add(labelArea, 2, 0);
        tableLayoutPanelMassencodes.Controls.Add(labelVolume, 2, 1);
        tableLayoutPanelMassencodes.Controls.Add(textBoxFlaeche, 3, 0);
        tableLayoutPanelMassencodes.Controls.Add(textBoxVolumen, 3, 1);
        tableLayoutPanelMassencodes.Location = new Point(3, 3);
        tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
        tableLayoutPanelMassencodes.Dock = DockStyle.Top;
        tableLayoutPanelMassencodes.AutoSize = true;
        tableLayoutPanelMassencodes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tableLayoutPanelMassencodes.RowCount = 3;
        tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle());
        tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle());
        tableLayoutPanelMassencodes.RowStyles.Add(new RowStyle());
        tableLayoutPanelMassencodes.Size = new Size(428, 166);
        tableLayoutPanelMassencodes.TabIndex = 10;
        // 
        // labelDepth
        // 
        labelDepth.AutoSize = true;
        labelDepth.Dock = DockStyle.Fill;
        labelDepth.Location = new Point(3, 78);
        labelDepth.Name = "labelDepth";
        labelDepth.Size = new Size(94, 26);
        labelDepth.TabIndex = 10;
        labelDepth.Text = "Tiefe [T]";
        labelDepth.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxTiefe
        // 
        textBoxTiefe.DecimalDigits = 3;
        textBoxTiefe.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxTiefe.Location = new Point(103, 81);
        textBoxTiefe.Name = "textBoxTiefe";
        textBoxTiefe.Size = new Size(94, 24);
        textBoxTiefe.TabIndex = 11;
        // 
        // labelHeight
        // 
        labelHeight.AutoSize = true;
        labelHeight.Dock = DockStyle.Fill;
        labelHeight.Location = new Point(3, 52);
        labelHeight.Name = "labelHeight";
        labelHeight.Size = new Size(94, 26);
        labelHeight.TabIndex = 5;
        labelHeight.Text = "Höhe [H]";
        labelHeight.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxHoehe
        // 
        textBoxHoehe.DecimalDigits = 3;
        textBoxHoehe.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxHoehe.Location = new Point(103, 55);
        textBoxHoehe.Name = "textBoxHoehe";
        textBoxHoehe.Size = new Size(94, 24);
        textBoxHoehe.TabIndex = 6;
        // 
        // labelWidth
        // 
        labelWidth.AutoSize = true;
        labelWidth.Dock = DockStyle.Fill;
        labelWidth.Location = new Point(3, 26);
        labelWidth.Name = "labelWidth";
        labelWidth.Size = new Size(94, 26);
        labelWidth.TabIndex = 0;
        labelWidth.Text = "Breite [B]";
        labelWidth.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxBreite
        // 
        textBoxBreite.DecimalDigits = 3;
        textBoxBreite.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxBreite.Location = new Point(103, 29);
        textBoxBreite.Name = "textBoxBreite";
        textBoxBreite.Size = new Size(94, 24);
        textBoxBreite.TabIndex = 1;
        // 
        // labelArea
        // 
        labelArea.AutoSize = true;
        labelArea.Dock = DockStyle.Fill;
        labelArea.Location = new Point(203, 26);
        labelArea.Name = "labelArea";
        labelArea.Size = new Size(94, 26);
        labelArea.TabIndex = 2;
        labelArea.Text = "Fläche [F]";
        labelArea.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelVolume
        // 
        labelVolume.AutoSize = true;
        labelVolume.Dock = DockStyle.Fill;
        labelVolume.Location = new Point(203, 52);
        labelVolume.Name = "labelVolume";
        labelVolume.Size = new Size(94, 26);
        labelVolume.TabIndex = 7;
        labelVolume.Text = "Volumen [V]";
        labelVolume.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxFlaeche
        // 
        textBoxFlaeche.DecimalDigits = 3;
        textBoxFlaeche.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxFlaeche.Location = new Point(303, 29);
        textBoxFlaeche.Name = "textBoxFlaeche";
        textBoxFlaeche.Size = new Size(94, 24);
        textBoxFlaeche.TabIndex = 3;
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
        // labelType
        // 
        labelType.AutoSize = true;
        labelType.Dock = DockStyle.Fill;
        labelType.Name = "labelType";
        labelType.TabIndex = 0;
        resources.ApplyResources(labelType, "labelType");
        labelType.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // tabPageDetails
        // 
        tabPageDetails.Controls.Add(tableLayoutPanel1);
        tabPageDetails.Location = new Point(4, 22);
        tabPageDetails.Name = "tabPageDetails";
        tabPageDetails.Padding = new Padding(3);
        tabPageDetails.Size = new Size(434, 172);
        tabPageDetails.TabIndex = 1;
        tabPageDetails.Text = "Details";
        tabPageDetails.UseVisualStyleBackColor = true;
        tabPageDetails.AutoScroll = true;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 3;
        tableLayoutPanel1.Controls.Add(comboBoxIfcOpeningElementType, 1, 0);
        tableLayoutPanel1.Controls.Add(labelType, 0, 0);
        tableLayoutPanel1.Controls.Add(textBoxReference, 1, 1);
        tableLayoutPanel1.Controls.Add(labelReference, 0, 1);
        tableLayoutPanel1.Controls.Add(comboBoxIfcElementStatus, 1, 2);
        tableLayoutPanel1.Controls.Add(labelStatus, 0, 2);
        tableLayoutPanel1.Controls.Add(textBoxPurpose, 1, 3);
        tableLayoutPanel1.Controls.Add(labelPurpose, 0, 3);
        tableLayoutPanel1.Controls.Add(checkBoxFireExit, 2, 0);
        tableLayoutPanel1.Controls.Add(checkBoxProtectedOpening, 2, 1);
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
        tableLayoutPanel1.Location = new Point(6, 6);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.Dock = DockStyle.Top;
        tableLayoutPanel1.AutoSize = true;
        tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tableLayoutPanel1.RowCount = 4;
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.Size = new Size(428, 166);
        tableLayoutPanel1.TabIndex = 18;
        // 
        // textBoxReference
        // 
        textBoxReference.Anchor = AnchorStyles.Right | AnchorStyles.Left;
        textBoxReference.Location = new Point(133, 3);
        textBoxReference.Name = "textBoxReference";
        textBoxReference.ReadOnly = true;
        textBoxReference.TabIndex = 4;
        // 
        // labelStatus
        // 
        labelStatus.AutoSize = true;
        labelStatus.Dock = DockStyle.Fill;
        labelStatus.Location = new Point(3, 26);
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
        comboBoxIfcElementStatus.Location = new Point(133, 28);
        comboBoxIfcElementStatus.Margin = new Padding(3, 2, 3, 2);
        comboBoxIfcElementStatus.MaximumSize = new Size(200, 0);
        comboBoxIfcElementStatus.Name = "comboBoxIfcElementStatus";
        comboBoxIfcElementStatus.ReadOnly = true;
        comboBoxIfcElementStatus.Size = new Size(152, 22);
        comboBoxIfcElementStatus.TabIndex = 7;
        comboBoxIfcElementStatus.Value = IfcElementStatus.None;
        // 
        // labelPurpose
        // 
        labelPurpose.AutoSize = true;
        labelPurpose.Dock = DockStyle.Fill;
        labelPurpose.Location = new Point(3, 52);
        labelPurpose.Name = "labelPurpose";
        labelPurpose.Size = new Size(124, 26);
        labelPurpose.TabIndex = 9;
        labelPurpose.Text = "Verwendung";
        labelPurpose.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // checkBoxProtectedOpening
        // 
        checkBoxProtectedOpening.AutoCheck = false;
        checkBoxProtectedOpening.AutoSize = true;
        checkBoxProtectedOpening.Checked = true;
        checkBoxProtectedOpening.CheckState = CheckState.Indeterminate;
        checkBoxProtectedOpening.Dock = DockStyle.Fill;
        checkBoxProtectedOpening.ForeColor = SystemColors.ControlText;
        checkBoxProtectedOpening.Location = new Point(291, 55);
        checkBoxProtectedOpening.Name = "checkBoxProtectedOpening";
        checkBoxProtectedOpening.Size = new Size(134, 20);
        checkBoxProtectedOpening.TabIndex = 5;
        checkBoxProtectedOpening.Text = "Geschützte Öffnung";
        checkBoxProtectedOpening.ThreeState = true;
        checkBoxProtectedOpening.UseVisualStyleBackColor = true;
        // 
        // textBoxPurpose
        // 
        textBoxPurpose.Anchor = AnchorStyles.Right | AnchorStyles.Left;
        textBoxPurpose.Location = new Point(133, 55);
        textBoxPurpose.Name = "textBoxPurpose";
        textBoxPurpose.ReadOnly = true;
        textBoxPurpose.TabIndex = 10;
        // 
        // labelReference
        // 
        labelReference.AutoSize = true;
        labelReference.Dock = DockStyle.Fill;
        labelReference.Location = new Point(3, 0);
        labelReference.Name = "labelReference";
        labelReference.Size = new Size(124, 26);
        labelReference.TabIndex = 3;
        labelReference.Text = "Bauteilbezeichnung";
        labelReference.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // checkBoxFireExit
        // 
        checkBoxFireExit.AutoCheck = false;
        checkBoxFireExit.AutoSize = true;
        checkBoxFireExit.Checked = true;
        checkBoxFireExit.CheckState = CheckState.Indeterminate;
        checkBoxFireExit.Dock = DockStyle.Fill;
        checkBoxFireExit.ForeColor = SystemColors.ControlText;
        checkBoxFireExit.Location = new Point(291, 29);
        checkBoxFireExit.Name = "checkBoxFireExit";
        checkBoxFireExit.Size = new Size(134, 20);
        checkBoxFireExit.TabIndex = 2;
        checkBoxFireExit.Text = "Fluchtweg";
        checkBoxFireExit.ThreeState = true;
        checkBoxFireExit.UseVisualStyleBackColor = true;
        // 
        // comboBoxIfcOpeningElementType
        // 
        comboBoxIfcOpeningElementType.BackColor = SystemColors.Control;
        comboBoxIfcOpeningElementType.Dock = DockStyle.Fill;
        comboBoxIfcOpeningElementType.DropDownStyle = ComboBoxStyle.Simple;
        comboBoxIfcOpeningElementType.HideArrowOnReadonly = true;
        comboBoxIfcOpeningElementType.Location = new Point(291, 2);
        comboBoxIfcOpeningElementType.Margin = new Padding(3, 2, 3, 2);
        comboBoxIfcOpeningElementType.MaximumSize = new Size(200, 0);
        comboBoxIfcOpeningElementType.Name = "comboBoxIfcOpeningElementType";
        comboBoxIfcOpeningElementType.ReadOnly = true;
        comboBoxIfcOpeningElementType.Size = new Size(134, 22);
        comboBoxIfcOpeningElementType.TabIndex = 1;
        comboBoxIfcOpeningElementType.Value = IfcOpeningElementType.OPENING;
        // 
        // MassenOpeningElement
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanelMain);
        Name = "MassenOpeningElement";
        Size = new Size(454, 250);
        ((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
        groupBoxMassencode.ResumeLayout(false);
        tableLayoutPanelMain.ResumeLayout(false);
        tabControl1.ResumeLayout(false);
        tabPageValues.ResumeLayout(false);
        tableLayoutPanelMassencodes.ResumeLayout(false);
        tableLayoutPanelMassencodes.PerformLayout();
        tabPageDetails.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ResumeLayout(false);

    }
}
