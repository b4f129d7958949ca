using System.Drawing;
using System.Windows.Forms;
using AVALibrary.Selectors.Ifc;

namespace AVALibrary.Ifc
{
    partial class MassenWall
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Bereinigt alle verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new(typeof(MassenWall));
            this.labelType = new System.Windows.Forms.Label();
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBoxMassencode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.massenReferenceControl = new MassenReferenceControl();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageValues = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelMassencodes = new System.Windows.Forms.TableLayoutPanel();
            this.labelLength = new System.Windows.Forms.Label();
            this.textBoxLaenge = new LanbeVio.UiControls.AbisMengenTextBox();
            this.labelWidth = new System.Windows.Forms.Label();
            this.textBoxMauerstaerke = new LanbeVio.UiControls.AbisMengenTextBox();
            this.labelHeight = new System.Windows.Forms.Label();
            this.textBoxHoehe = new LanbeVio.UiControls.AbisMengenTextBox();
            this.textBoxGrundflaeche = new LanbeVio.UiControls.AbisMengenTextBox();
            this.labelNetSideArea = new System.Windows.Forms.Label();
            this.textBoxMauerflaeche = new LanbeVio.UiControls.AbisMengenTextBox();
            this.labelGrossSideArea = new System.Windows.Forms.Label();
            this.textBoxBruttoMauerflaeche = new LanbeVio.UiControls.AbisMengenTextBox();
            this.labelNetVolume = new System.Windows.Forms.Label();
            this.textBoxVolumen = new LanbeVio.UiControls.AbisMengenTextBox();
            this.labelGrossVolume = new System.Windows.Forms.Label();
            this.textBoxBruttoVolumen = new LanbeVio.UiControls.AbisMengenTextBox();
            this.textBoxBruttoGrundflaeche = new LanbeVio.UiControls.AbisMengenTextBox();
            this.labelGrossFootPrintArea = new System.Windows.Forms.Label();
            this.labelNetFootprintArea = new System.Windows.Forms.Label();

            this.labelNetWeight = new System.Windows.Forms.Label();
            this.labelGrossWeight = new System.Windows.Forms.Label();
            this.textBoxGewicht = new LanbeVio.UiControls.AbisMengenTextBox();
            this.textBoxBruttoGewicht = new LanbeVio.UiControls.AbisMengenTextBox();
            this.tabPageDetails = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxReference = new LanbeVio.UiControls.AbisTextBox();
            this.checkBoxCompartmention = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.checkBoxExtendToStructure = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.comboBoxIfcElementStatus = new ComboBoxIfcElementStatus();
            this.checkBoxLoadBearing = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.labelAcousticRating = new System.Windows.Forms.Label();
            this.checkBoxIsExternal = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.labelThermalTransmittance = new System.Windows.Forms.Label();
            this.textBoxThermalTransmittance = new LanbeVio.UiControls.AbisTextBox();
            this.textBoxAcousticRating = new LanbeVio.UiControls.AbisTextBox();
            this.labelFireRating = new System.Windows.Forms.Label();
            this.textBoxSurfaceSpreadOfFlame = new LanbeVio.UiControls.AbisTextBox();
            this.labelSurfaceSpreadOfFlame = new System.Windows.Forms.Label();
            this.textBoxFireRating = new LanbeVio.UiControls.AbisTextBox();
            this.labelReference = new System.Windows.Forms.Label();
            this.checkBoxCombustible = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.comboBoxIfcWallType = new ComboBoxIfcWallType();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource).BeginInit();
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
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelLength, 0, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxLaenge, 1, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelWidth, 0, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxMauerstaerke, 1, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelHeight, 0, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxHoehe, 1, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxGrundflaeche, 1, 4);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelNetSideArea, 2, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxMauerflaeche, 3, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelGrossSideArea, 2, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxBruttoMauerflaeche, 3, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelNetVolume, 2, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxVolumen, 3, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelGrossVolume, 2, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxBruttoVolumen, 3, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxBruttoGrundflaeche, 1, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelGrossFootPrintArea, 0, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelNetFootprintArea, 0, 4);
            
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelNetWeight, 2, 5);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelGrossWeight, 2, 4);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxGewicht, 3, 5);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxBruttoGewicht, 3, 4);
            this.tableLayoutPanelMassencodes.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
            this.tableLayoutPanelMassencodes.Dock = DockStyle.Top;
            this.tableLayoutPanelMassencodes.AutoSize = true;
            this.tableLayoutPanelMassencodes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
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
            // textBoxLaenge
            // 
            this.textBoxLaenge.DecimalDigits = 6;
            this.textBoxLaenge.DecimalValue = new decimal(
                new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxLaenge.Location = new System.Drawing.Point(103, 3);
            this.textBoxLaenge.Name = "textBoxLaenge";
            this.textBoxLaenge.Size = new System.Drawing.Size(94, 24);
            this.textBoxLaenge.TabIndex = 1;
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWidth.Location = new System.Drawing.Point(3, 26);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(94, 26);
            this.labelWidth.TabIndex = 5;
            this.labelWidth.Text = "Mauerstärke [S]";
            this.labelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxMauerstaerke
            // 
            this.textBoxMauerstaerke.DecimalDigits = 6;
            this.textBoxMauerstaerke.DecimalValue = new decimal(
                new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxMauerstaerke.Location = new System.Drawing.Point(103, 29);
            this.textBoxMauerstaerke.Name = "textBoxMauerstaerke";
            this.textBoxMauerstaerke.Size = new System.Drawing.Size(94, 24);
            this.textBoxMauerstaerke.TabIndex = 6;
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHeight.Location = new System.Drawing.Point(3, 52);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(94, 26);
            this.labelHeight.TabIndex = 10;
            this.labelHeight.Text = "Höhe [H]";
            this.labelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxHoehe
            // 
            this.textBoxHoehe.DecimalDigits = 6;
            this.textBoxHoehe.DecimalValue = new decimal(
                new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxHoehe.Location = new System.Drawing.Point(103, 55);
            this.textBoxHoehe.Name = "textBoxHoehe";
            this.textBoxHoehe.Size = new System.Drawing.Size(94, 24);
            this.textBoxHoehe.TabIndex = 11;
            // 
            // textBoxGrundflaeche
            // 
            this.textBoxGrundflaeche.DecimalDigits = 6;
            this.textBoxGrundflaeche.DecimalValue = new decimal(
                new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxGrundflaeche.Location = new System.Drawing.Point(103, 81);
            this.textBoxGrundflaeche.Name = "textBoxGrundflaeche";
            this.textBoxGrundflaeche.Size = new System.Drawing.Size(94, 24);
            this.textBoxGrundflaeche.TabIndex = 21;
            // 
            // labelNetSideArea
            // 
            this.labelNetSideArea.AutoSize = true;
            this.labelNetSideArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNetSideArea.Location = new System.Drawing.Point(203, 0);
            this.labelNetSideArea.Name = "labelNetSideArea";
            this.labelNetSideArea.Size = new System.Drawing.Size(94, 26);
            this.labelNetSideArea.TabIndex = 7;
            this.labelNetSideArea.Text = "Mauerfläche [F]";
            this.labelNetSideArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxMauerflaeche
            // 
            this.textBoxMauerflaeche.DecimalDigits = 6;
            this.textBoxMauerflaeche.DecimalValue = new decimal(
                new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxMauerflaeche.Location = new System.Drawing.Point(303, 3);
            this.textBoxMauerflaeche.Name = "textBoxMauerflaeche";
            this.textBoxMauerflaeche.Size = new System.Drawing.Size(94, 24);
            this.textBoxMauerflaeche.TabIndex = 8;
            // 
            // labelGrossSideArea
            // 
            this.labelGrossSideArea.AutoSize = true;
            this.labelGrossSideArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGrossSideArea.Location = new System.Drawing.Point(203, 26);
            this.labelGrossSideArea.Name = "labelGrossSideArea";
            this.labelGrossSideArea.Size = new System.Drawing.Size(94, 26);
            this.labelGrossSideArea.TabIndex = 2;
            this.labelGrossSideArea.Text = "Brutto - Mauerfläche [FB]";
            this.labelGrossSideArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxBruttoMauerflaeche
            // 
            this.textBoxBruttoMauerflaeche.DecimalDigits = 6;
            this.textBoxBruttoMauerflaeche.DecimalValue = new decimal(
                new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxBruttoMauerflaeche.Location = new System.Drawing.Point(303, 29);
            this.textBoxBruttoMauerflaeche.Name = "textBoxBruttoMauerflaeche";
            this.textBoxBruttoMauerflaeche.Size = new System.Drawing.Size(94, 24);
            this.textBoxBruttoMauerflaeche.TabIndex = 3;
            // 
            // labelNetVolume
            // 
            this.labelNetVolume.AutoSize = true;
            this.labelNetVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNetVolume.Location = new System.Drawing.Point(203, 52);
            this.labelNetVolume.Name = "labelNetVolume";
            this.labelNetVolume.Size = new System.Drawing.Size(94, 26);
            this.labelNetVolume.TabIndex = 17;
            this.labelNetVolume.Text = "Volumen [V]";
            this.labelNetVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxVolumen
            // 
            this.textBoxVolumen.DecimalDigits = 6;
            this.textBoxVolumen.DecimalValue = new decimal(
                new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxVolumen.Location = new System.Drawing.Point(303, 55);
            this.textBoxVolumen.Name = "textBoxVolumen";
            this.textBoxVolumen.Size = new System.Drawing.Size(94, 24);
            this.textBoxVolumen.TabIndex = 18;
            // 
            // labelGrossVolume
            // 
            this.labelGrossVolume.AutoSize = true;
            this.labelGrossVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGrossVolume.Location = new System.Drawing.Point(203, 78);
            this.labelGrossVolume.Name = "labelGrossVolume";
            this.labelGrossVolume.Size = new System.Drawing.Size(94, 26);
            this.labelGrossVolume.TabIndex = 12;
            this.labelGrossVolume.Text = "Brutto - Volumen [VB]";
            this.labelGrossVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxBruttoVolumen
            // 
            this.textBoxBruttoVolumen.DecimalDigits = 6;
            this.textBoxBruttoVolumen.DecimalValue = new decimal(
                new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxBruttoVolumen.Location = new System.Drawing.Point(303, 81);
            this.textBoxBruttoVolumen.Name = "textBoxBruttoVolumen";
            this.textBoxBruttoVolumen.Size = new System.Drawing.Size(94, 24);
            this.textBoxBruttoVolumen.TabIndex = 13;
            // 
            // textBoxBruttoGrundflaeche
            // 
            this.textBoxBruttoGrundflaeche.DecimalDigits = 6;
            this.textBoxBruttoGrundflaeche.DecimalValue = new decimal(
                new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxBruttoGrundflaeche.Location = new System.Drawing.Point(103, 107);
            this.textBoxBruttoGrundflaeche.Name = "textBoxBruttoGrundflaeche";
            this.textBoxBruttoGrundflaeche.Size = new System.Drawing.Size(94, 24);
            this.textBoxBruttoGrundflaeche.TabIndex = 16;
            // 
            // labelGrossFootPrintArea
            // 
            this.labelGrossFootPrintArea.AutoSize = true;
            this.labelGrossFootPrintArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGrossFootPrintArea.Location = new System.Drawing.Point(3, 104);
            this.labelGrossFootPrintArea.Name = "labelGrossFootPrintArea";
            this.labelGrossFootPrintArea.Size = new System.Drawing.Size(94, 26);
            this.labelGrossFootPrintArea.TabIndex = 15;
            this.labelGrossFootPrintArea.Text = "Brutto - Grundfläche [GB]";
            this.labelGrossFootPrintArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNetFootprintArea
            // 
            this.labelNetFootprintArea.AutoSize = true;
            this.labelNetFootprintArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNetFootprintArea.Location = new System.Drawing.Point(3, 78);
            this.labelNetFootprintArea.Name = "labelNetFootprintArea";
            this.labelNetFootprintArea.Size = new System.Drawing.Size(94, 26);
            this.labelNetFootprintArea.TabIndex = 20;
            this.labelNetFootprintArea.Text = "Grundfläche [G]";
            this.labelNetFootprintArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNetWeight
            // 
            this.labelNetWeight.AutoSize = true;
            this.labelNetWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNetWeight.Location = new System.Drawing.Point(203, 104);
            this.labelNetWeight.Name = "labelNetWeight";
            this.labelNetWeight.Size = new System.Drawing.Size(94, 26);
            this.labelNetWeight.TabIndex = 27;
            this.labelNetWeight.Text = "Gewicht [GW]";
            this.labelNetWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGrossWeight
            // 
            this.labelGrossWeight.AutoSize = true;
            this.labelGrossWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGrossWeight.Location = new System.Drawing.Point(203, 130);
            this.labelGrossWeight.Name = "labelGrossWeight";
            this.labelGrossWeight.Size = new System.Drawing.Size(94, 26);
            this.labelGrossWeight.TabIndex = 22;
            this.labelGrossWeight.Text = "Brutto - Gewicht [GWB]";
            this.labelGrossWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGewicht
            // 
            this.textBoxGewicht.DecimalDigits = 6;
            this.textBoxGewicht.DecimalValue = new decimal(
                new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxGewicht.Location = new System.Drawing.Point(303, 107);
            this.textBoxGewicht.Name = "textBoxGewicht";
            this.textBoxGewicht.Size = new System.Drawing.Size(94, 24);
            this.textBoxGewicht.TabIndex = 28;
            // 
            // textBoxBruttoGewicht
            // 
            this.textBoxBruttoGewicht.DecimalDigits = 6;
            this.textBoxBruttoGewicht.DecimalValue = new decimal(
                new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxBruttoGewicht.Location = new System.Drawing.Point(303, 133);
            this.textBoxBruttoGewicht.Name = "textBoxBruttoGewicht";
            this.textBoxBruttoGewicht.Size = new System.Drawing.Size(94, 24);
            this.textBoxBruttoGewicht.TabIndex = 23;
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelType.Name = "labelType";
            this.labelType.TabIndex = 0;
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.TextAlign = ContentAlignment.MiddleLeft;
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
            this.tableLayoutPanel1.Controls.Add(this.comboBoxIfcWallType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxReference, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelReference, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxIfcElementStatus, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxAcousticRating, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelAcousticRating, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxFireRating, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelFireRating, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxSurfaceSpreadOfFlame, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelSurfaceSpreadOfFlame, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.textBoxThermalTransmittance, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelThermalTransmittance, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxIsExternal, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxLoadBearing, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxCombustible, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxCompartmention, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxExtendToStructure, 2, 4);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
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
            this.textBoxReference.Anchor = ((AnchorStyles)((AnchorStyles.Right | AnchorStyles.Left)));
            this.textBoxReference.Location = new System.Drawing.Point(133, 3);
            this.textBoxReference.Name = "textBoxReference";
            this.textBoxReference.TabIndex = 4;
            // 
            // checkBoxCompartmention
            // 
            this.checkBoxCompartmention.AutoCheck = false;
            this.checkBoxCompartmention.AutoSize = true;
            this.checkBoxCompartmention.Checked = true;
            this.checkBoxCompartmention.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxCompartmention.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxCompartmention.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxCompartmention.Location = new System.Drawing.Point(291, 133);
            this.checkBoxCompartmention.Name = "checkBoxCompartmention";
            this.checkBoxCompartmention.Size = new System.Drawing.Size(134, 30);
            this.checkBoxCompartmention.TabIndex = 11;
            this.checkBoxCompartmention.Text = "Brandabschnitt-\r\nBegrenzungsbauteil";
            this.checkBoxCompartmention.ThreeState = true;
            this.checkBoxCompartmention.UseVisualStyleBackColor = true;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatus.Location = new System.Drawing.Point(3, 26);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(124, 26);
            this.labelStatus.TabIndex = 6;
            this.labelStatus.Text = "Status";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxExtendToStructure
            // 
            this.checkBoxExtendToStructure.AutoCheck = false;
            this.checkBoxExtendToStructure.AutoSize = true;
            this.checkBoxExtendToStructure.Checked = true;
            this.checkBoxExtendToStructure.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxExtendToStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxExtendToStructure.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxExtendToStructure.Location = new System.Drawing.Point(291, 107);
            this.checkBoxExtendToStructure.Name = "checkBoxExtendToStructure";
            this.checkBoxExtendToStructure.Size = new System.Drawing.Size(134, 20);
            this.checkBoxExtendToStructure.TabIndex = 14;
            this.checkBoxExtendToStructure.Text = "Raumhohe Wand";
            this.checkBoxExtendToStructure.ThreeState = true;
            this.checkBoxExtendToStructure.UseVisualStyleBackColor = true;
            // 
            // comboBoxIfcElementStatus
            // 
            this.comboBoxIfcElementStatus.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxIfcElementStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxIfcElementStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxIfcElementStatus.HideArrowOnReadonly = true;
            this.comboBoxIfcElementStatus.Location = new System.Drawing.Point(133, 28);
            this.comboBoxIfcElementStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxIfcElementStatus.MaximumSize = new System.Drawing.Size(200, 0);
            this.comboBoxIfcElementStatus.Name = "comboBoxIfcElementStatus";
            this.comboBoxIfcElementStatus.ReadOnly = true;
            this.comboBoxIfcElementStatus.Size = new System.Drawing.Size(152, 22);
            this.comboBoxIfcElementStatus.TabIndex = 7;
            this.comboBoxIfcElementStatus.Value = LanbeVio.DataTypes.Ifc.IfcElementStatus.None;
            // 
            // checkBoxLoadBearing
            // 
            this.checkBoxLoadBearing.AutoCheck = false;
            this.checkBoxLoadBearing.AutoSize = true;
            this.checkBoxLoadBearing.Checked = true;
            this.checkBoxLoadBearing.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxLoadBearing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxLoadBearing.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxLoadBearing.Location = new System.Drawing.Point(291, 81);
            this.checkBoxLoadBearing.Name = "checkBoxLoadBearing";
            this.checkBoxLoadBearing.Size = new System.Drawing.Size(134, 20);
            this.checkBoxLoadBearing.TabIndex = 5;
            this.checkBoxLoadBearing.Text = "Tragendes Bauteil";
            this.checkBoxLoadBearing.ThreeState = true;
            this.checkBoxLoadBearing.UseVisualStyleBackColor = true;
            // 
            // labelAcousticRating
            // 
            this.labelAcousticRating.AutoSize = true;
            this.labelAcousticRating.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAcousticRating.Location = new System.Drawing.Point(3, 52);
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
            this.checkBoxIsExternal.Location = new System.Drawing.Point(291, 55);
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
            this.labelThermalTransmittance.Location = new System.Drawing.Point(3, 135);
            this.labelThermalTransmittance.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.labelThermalTransmittance.Name = "labelThermalTransmittance";
            this.labelThermalTransmittance.Size = new System.Drawing.Size(124, 31);
            this.labelThermalTransmittance.TabIndex = 18;
            this.labelThermalTransmittance.Text = "U-Wert";
            // 
            // textBoxThermalTransmittance
            // 
            this.textBoxThermalTransmittance.Anchor = ((AnchorStyles)((AnchorStyles.Right | AnchorStyles.Left)));
            this.textBoxThermalTransmittance.Location = new System.Drawing.Point(133, 133);
            this.textBoxThermalTransmittance.Name = "textBoxThermalTransmittance";
            this.textBoxThermalTransmittance.TabIndex = 19;
            // 
            // textBoxAcousticRating
            // 
            this.textBoxAcousticRating.Anchor = ((AnchorStyles)((AnchorStyles.Right | AnchorStyles.Left)));
            this.textBoxAcousticRating.Location = new System.Drawing.Point(133, 55);
            this.textBoxAcousticRating.Name = "textBoxAcousticRating";
            this.textBoxAcousticRating.TabIndex = 10;
            // 
            // labelFireRating
            // 
            this.labelFireRating.AutoSize = true;
            this.labelFireRating.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFireRating.Location = new System.Drawing.Point(3, 78);
            this.labelFireRating.Name = "labelFireRating";
            this.labelFireRating.Size = new System.Drawing.Size(124, 26);
            this.labelFireRating.TabIndex = 12;
            this.labelFireRating.Text = "Feuerwiderstandsklasse";
            this.labelFireRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxSurfaceSpreadOfFlame
            // 
            this.textBoxSurfaceSpreadOfFlame.Anchor = ((AnchorStyles)((AnchorStyles.Right | AnchorStyles.Left)));
            this.textBoxSurfaceSpreadOfFlame.Location = new System.Drawing.Point(133, 107);
            this.textBoxSurfaceSpreadOfFlame.Name = "textBoxSurfaceSpreadOfFlame";
            this.textBoxSurfaceSpreadOfFlame.TabIndex = 16;
            // 
            // labelSurfaceSpreadOfFlame
            // 
            this.labelSurfaceSpreadOfFlame.AutoSize = true;
            this.labelSurfaceSpreadOfFlame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSurfaceSpreadOfFlame.Location = new System.Drawing.Point(3, 104);
            this.labelSurfaceSpreadOfFlame.Name = "labelSurfaceSpreadOfFlame";
            this.labelSurfaceSpreadOfFlame.Size = new System.Drawing.Size(124, 26);
            this.labelSurfaceSpreadOfFlame.TabIndex = 15;
            this.labelSurfaceSpreadOfFlame.Text = "Brandverhalten";
            this.labelSurfaceSpreadOfFlame.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxFireRating
            // 
            this.textBoxFireRating.Anchor = ((AnchorStyles)((AnchorStyles.Right | AnchorStyles.Left)));
            this.textBoxFireRating.Location = new System.Drawing.Point(133, 81);
            this.textBoxFireRating.Name = "textBoxFireRating";
            this.textBoxFireRating.TabIndex = 13;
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
            // checkBoxCombustible
            // 
            this.checkBoxCombustible.AutoCheck = false;
            this.checkBoxCombustible.AutoSize = true;
            this.checkBoxCombustible.Checked = true;
            this.checkBoxCombustible.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxCombustible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxCombustible.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxCombustible.Location = new System.Drawing.Point(291, 29);
            this.checkBoxCombustible.Name = "checkBoxCombustible";
            this.checkBoxCombustible.Size = new System.Drawing.Size(134, 20);
            this.checkBoxCombustible.TabIndex = 8;
            this.checkBoxCombustible.Text = "Brennbares Material";
            this.checkBoxCombustible.ThreeState = true;
            this.checkBoxCombustible.UseVisualStyleBackColor = true;
            // 
            // comboBoxIfcWallType
            // 
            this.comboBoxIfcWallType.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxIfcWallType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxIfcWallType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxIfcWallType.HideArrowOnReadonly = true;
            this.comboBoxIfcWallType.Location = new System.Drawing.Point(291, 2);
            this.comboBoxIfcWallType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxIfcWallType.MaximumSize = new System.Drawing.Size(200, 0);
            this.comboBoxIfcWallType.Name = "comboBoxIfcWallType";
            this.comboBoxIfcWallType.ReadOnly = true;
            this.comboBoxIfcWallType.Size = new System.Drawing.Size(134, 22);
            this.comboBoxIfcWallType.TabIndex = 1;
            this.comboBoxIfcWallType.Value = LanbeVio.DataTypes.Ifc.Wall.IfcWallType.None;
            // 
            // MassenWall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "MassenWall";
            this.Size = new System.Drawing.Size(454, 250);
            ((System.ComponentModel.ISupportInitialize)this.bindingSource).EndInit();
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

        #endregion

        private System.Windows.Forms.GroupBox groupBoxMassencode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMassencodes;
        private System.Windows.Forms.BindingSource bindingSource;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxMauerflaeche;
        private System.Windows.Forms.Label labelLength;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.Label labelNetFootprintArea;
        private System.Windows.Forms.Label labelNetSideArea;
        private System.Windows.Forms.Label labelGrossSideArea;
        private System.Windows.Forms.Label labelNetVolume;
        private System.Windows.Forms.Label labelGrossVolume;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxLaenge;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxHoehe;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxBruttoMauerflaeche;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxVolumen;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxBruttoVolumen;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxMauerstaerke;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxGrundflaeche;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxBruttoGrundflaeche;
        private MassenReferenceControl massenReferenceControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageValues;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.TabPage tabPageDetails;
        private System.Windows.Forms.Label labelGrossFootPrintArea;
        private System.Windows.Forms.Label labelNetWeight;
        private System.Windows.Forms.Label labelGrossWeight;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxGewicht;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxBruttoGewicht;
        private ComboBoxIfcElementStatus comboBoxIfcElementStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LanbeVio.UiControls.AbisTextBox textBoxReference;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxCompartmention;
        private System.Windows.Forms.Label labelStatus;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxExtendToStructure;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxLoadBearing;
        private System.Windows.Forms.Label labelAcousticRating;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxIsExternal;
        private System.Windows.Forms.Label labelThermalTransmittance;
        private LanbeVio.UiControls.AbisTextBox textBoxThermalTransmittance;
        private LanbeVio.UiControls.AbisTextBox textBoxAcousticRating;
        private System.Windows.Forms.Label labelFireRating;
        private LanbeVio.UiControls.AbisTextBox textBoxSurfaceSpreadOfFlame;
        private System.Windows.Forms.Label labelSurfaceSpreadOfFlame;
        private LanbeVio.UiControls.AbisTextBox textBoxFireRating;
        private System.Windows.Forms.Label labelReference;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxCombustible;
        private ComboBoxIfcWallType comboBoxIfcWallType;
    }
}
