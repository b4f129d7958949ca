namespace AVALibrary.Ifc
{
    partial class MassenSlab
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MassenSlab));
            this.labelType = new System.Windows.Forms.Label();
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBoxMassencode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.massenReferenceControl = new MassenReferenceControl();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageValues = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelMassencodes = new System.Windows.Forms.TableLayoutPanel();
            this.labelStaerke = new System.Windows.Forms.Label();
            this.textBoxStaerke = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelLength = new System.Windows.Forms.Label();
            this.textBoxLaenge = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelBreite = new System.Windows.Forms.Label();
            this.textBoxBreite = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxUmfang = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxBruttoflaeche = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelGrossArea = new System.Windows.Forms.Label();
            this.labelPerimeter = new System.Windows.Forms.Label();
            this.labelNetArea = new System.Windows.Forms.Label();
            this.labelGrossVolume = new System.Windows.Forms.Label();
            this.textBoxBruttoVolumen = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelNetVolume = new System.Windows.Forms.Label();
            this.textBoxVolumen = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelGrossWeight = new System.Windows.Forms.Label();
            this.labelNetWeight = new System.Windows.Forms.Label();
            this.textBoxGewicht = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxBruttoGewicht = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxNettoflaeche = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelNeigungswinkel = new System.Windows.Forms.Label();
            this.textBoxNeigungswinkel = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.tabPageDetails = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxReference = new LanbeVio.UiControls.SydanixTextBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.comboBoxIfcElementStatus = new AVALibrary.Selectors.Ifc.ComboBoxIfcElementStatus();
            this.labelAcousticRating = new System.Windows.Forms.Label();
            this.labelThermalTransmittance = new System.Windows.Forms.Label();
            this.textBoxThermalTransmittance = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxAcousticRating = new LanbeVio.UiControls.SydanixTextBox();
            this.labelFireRating = new System.Windows.Forms.Label();
            this.textBoxFireRating = new LanbeVio.UiControls.SydanixTextBox();
            this.labelReference = new System.Windows.Forms.Label();
            this.comboBoxIfcSlabType = new AVALibrary.Selectors.Ifc.ComboBoxIfcSlabType();
            this.checkBoxCompartmention = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.checkBoxCombustible = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.checkBoxIsExternal = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.checkBoxLoadBearing = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.textBoxSurfaceSpreadOfFlame = new LanbeVio.UiControls.SydanixTextBox();
            this.labelSurfaceSpreadOfFlame = new System.Windows.Forms.Label();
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
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelStaerke, 0, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxStaerke, 1, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelLength, 0, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxLaenge, 1, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelBreite, 0, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxBreite, 1, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxUmfang, 1, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxBruttoflaeche, 1, 4);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelGrossArea, 0, 4);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelPerimeter, 0, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelNetArea, 0, 5);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelGrossVolume, 2, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxBruttoVolumen, 3, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelNetVolume, 2, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxVolumen, 3, 1);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelGrossWeight, 2, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelNetWeight, 2, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxGewicht, 3, 3);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxBruttoGewicht, 3, 2);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxNettoflaeche, 1, 5);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelNeigungswinkel, 2, 4);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxNeigungswinkel, 3, 4);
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
            // labelStaerke
            // 
            this.labelStaerke.AutoSize = true;
            this.labelStaerke.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStaerke.Location = new System.Drawing.Point(3, 0);
            this.labelStaerke.Name = "labelStaerke";
            this.labelStaerke.Size = new System.Drawing.Size(94, 26);
            this.labelStaerke.TabIndex = 0;
            this.labelStaerke.Text = "Deckenstärke [S]";
            this.labelStaerke.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxStaerke
            // 
            this.textBoxStaerke.DecimalDigits = 3;
            this.textBoxStaerke.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxStaerke.Location = new System.Drawing.Point(103, 3);
            this.textBoxStaerke.Name = "textBoxStaerke";
            this.textBoxStaerke.Size = new System.Drawing.Size(94, 24);
            this.textBoxStaerke.TabIndex = 1;
            // 
            // labelLength
            // 
            this.labelLength.AutoSize = true;
            this.labelLength.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLength.Location = new System.Drawing.Point(3, 26);
            this.labelLength.Name = "labelLength";
            this.labelLength.Size = new System.Drawing.Size(94, 26);
            this.labelLength.TabIndex = 5;
            this.labelLength.Text = "Länge [L]";
            this.labelLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLaenge
            // 
            this.textBoxLaenge.DecimalDigits = 3;
            this.textBoxLaenge.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxLaenge.Location = new System.Drawing.Point(103, 29);
            this.textBoxLaenge.Name = "textBoxLaenge";
            this.textBoxLaenge.Size = new System.Drawing.Size(94, 24);
            this.textBoxLaenge.TabIndex = 6;
            // 
            // labelBreite
            // 
            this.labelBreite.AutoSize = true;
            this.labelBreite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBreite.Location = new System.Drawing.Point(3, 52);
            this.labelBreite.Name = "labelBreite";
            this.labelBreite.Size = new System.Drawing.Size(94, 26);
            this.labelBreite.TabIndex = 10;
            this.labelBreite.Text = "Breite [B]";
            this.labelBreite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxBreite
            // 
            this.textBoxBreite.DecimalDigits = 3;
            this.textBoxBreite.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxBreite.Location = new System.Drawing.Point(103, 55);
            this.textBoxBreite.Name = "textBoxBreite";
            this.textBoxBreite.Size = new System.Drawing.Size(94, 24);
            this.textBoxBreite.TabIndex = 11;
            // 
            // textBoxUmfang
            // 
            this.textBoxUmfang.DecimalDigits = 3;
            this.textBoxUmfang.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxUmfang.Location = new System.Drawing.Point(103, 81);
            this.textBoxUmfang.Name = "textBoxUmfang";
            this.textBoxUmfang.Size = new System.Drawing.Size(94, 24);
            this.textBoxUmfang.TabIndex = 16;
            // 
            // textBoxBruttoflaeche
            // 
            this.textBoxBruttoflaeche.DecimalDigits = 3;
            this.textBoxBruttoflaeche.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxBruttoflaeche.Location = new System.Drawing.Point(103, 107);
            this.textBoxBruttoflaeche.Name = "textBoxBruttoflaeche";
            this.textBoxBruttoflaeche.Size = new System.Drawing.Size(94, 24);
            this.textBoxBruttoflaeche.TabIndex = 21;
            // 
            // labelGrossArea
            // 
            this.labelGrossArea.AutoSize = true;
            this.labelGrossArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGrossArea.Location = new System.Drawing.Point(3, 104);
            this.labelGrossArea.Name = "labelGrossArea";
            this.labelGrossArea.Size = new System.Drawing.Size(94, 26);
            this.labelGrossArea.TabIndex = 20;
            this.labelGrossArea.Text = "Bruttofläche [FB]";
            this.labelGrossArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPerimeter
            // 
            this.labelPerimeter.AutoSize = true;
            this.labelPerimeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPerimeter.Location = new System.Drawing.Point(3, 78);
            this.labelPerimeter.Name = "labelPerimeter";
            this.labelPerimeter.Size = new System.Drawing.Size(94, 26);
            this.labelPerimeter.TabIndex = 15;
            this.labelPerimeter.Text = "Umfang [U]";
            this.labelPerimeter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNetArea
            // 
            this.labelNetArea.AutoSize = true;
            this.labelNetArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNetArea.Location = new System.Drawing.Point(3, 130);
            this.labelNetArea.Name = "labelNetArea";
            this.labelNetArea.Size = new System.Drawing.Size(94, 26);
            this.labelNetArea.TabIndex = 25;
            this.labelNetArea.Text = "Nettofläche [F]";
            this.labelNetArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.textBoxBruttoVolumen.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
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
            this.textBoxVolumen.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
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
            this.labelNetWeight.Location = new System.Drawing.Point(203, 78);
            this.labelNetWeight.Name = "labelNetWeight";
            this.labelNetWeight.Size = new System.Drawing.Size(74, 13);
            this.labelNetWeight.TabIndex = 17;
            this.labelNetWeight.Text = "Gewicht [GW]";
            this.labelNetWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGewicht
            // 
            this.textBoxGewicht.DecimalDigits = 3;
            this.textBoxGewicht.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxGewicht.Location = new System.Drawing.Point(303, 81);
            this.textBoxGewicht.Name = "textBoxGewicht";
            this.textBoxGewicht.Size = new System.Drawing.Size(94, 24);
            this.textBoxGewicht.TabIndex = 18;
            // 
            // textBoxBruttoGewicht
            // 
            this.textBoxBruttoGewicht.DecimalDigits = 3;
            this.textBoxBruttoGewicht.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxBruttoGewicht.Location = new System.Drawing.Point(303, 55);
            this.textBoxBruttoGewicht.Name = "textBoxBruttoGewicht";
            this.textBoxBruttoGewicht.Size = new System.Drawing.Size(94, 24);
            this.textBoxBruttoGewicht.TabIndex = 13;
            // 
            // textBoxNettoflaeche
            // 
            this.textBoxNettoflaeche.DecimalDigits = 3;
            this.textBoxNettoflaeche.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxNettoflaeche.Location = new System.Drawing.Point(103, 133);
            this.textBoxNettoflaeche.Name = "textBoxNettoflaeche";
            this.textBoxNettoflaeche.Size = new System.Drawing.Size(94, 24);
            this.textBoxNettoflaeche.TabIndex = 26;
            // 
            // labelNeigungswinkel
            // 
            this.labelNeigungswinkel.AutoSize = true;
            this.labelNeigungswinkel.Location = new System.Drawing.Point(203, 104);
            this.labelNeigungswinkel.Name = "labelNeigungswinkel";
            this.labelNeigungswinkel.Size = new System.Drawing.Size(85, 26);
            this.labelNeigungswinkel.TabIndex = 22;
            this.labelNeigungswinkel.Text = "Neigungswinkel [NW]";
            this.labelNeigungswinkel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxNeigungswinkel
            // 
            this.textBoxNeigungswinkel.DecimalDigits = 3;
            this.textBoxNeigungswinkel.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxNeigungswinkel.Location = new System.Drawing.Point(303, 107);
            this.textBoxNeigungswinkel.Name = "textBoxNeigungswinkel";
            this.textBoxNeigungswinkel.Size = new System.Drawing.Size(94, 24);
            this.textBoxNeigungswinkel.TabIndex = 23;
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelType.Name = "labelType";
            this.labelType.TabIndex = 0;

            resources.ApplyResources(this.labelType, "labelType");

            this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.tableLayoutPanel1.Controls.Add(this.comboBoxIfcSlabType, 1, 0);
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
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.TabIndex = 17;
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(428, 166);
            // 
            // textBoxReference
            // 
            this.textBoxReference.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.textBoxReference.Location = new System.Drawing.Point(133, 3);
            this.textBoxReference.Name = "textBoxReference";
            this.textBoxReference.ReadOnly = true;
            this.textBoxReference.TabIndex = 4;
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
            this.textBoxThermalTransmittance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.textBoxThermalTransmittance.Location = new System.Drawing.Point(133, 133);
            this.textBoxThermalTransmittance.Name = "textBoxThermalTransmittance";
            this.textBoxThermalTransmittance.ReadOnly = true;
            this.textBoxThermalTransmittance.TabIndex = 19;
            // 
            // textBoxAcousticRating
            // 
            this.textBoxAcousticRating.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.textBoxAcousticRating.Location = new System.Drawing.Point(133, 55);
            this.textBoxAcousticRating.Name = "textBoxAcousticRating";
            this.textBoxAcousticRating.ReadOnly = true;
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
            // textBoxFireRating
            // 
            this.textBoxFireRating.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.textBoxFireRating.Location = new System.Drawing.Point(133, 81);
            this.textBoxFireRating.Name = "textBoxFireRating";
            this.textBoxFireRating.ReadOnly = true;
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
            // comboBoxIfcSlabType
            // 
            this.comboBoxIfcSlabType.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxIfcSlabType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxIfcSlabType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxIfcSlabType.HideArrowOnReadonly = true;
            this.comboBoxIfcSlabType.Location = new System.Drawing.Point(291, 2);
            this.comboBoxIfcSlabType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxIfcSlabType.MaximumSize = new System.Drawing.Size(200, 0);
            this.comboBoxIfcSlabType.Name = "comboBoxIfcSlabType";
            this.comboBoxIfcSlabType.ReadOnly = true;
            this.comboBoxIfcSlabType.Size = new System.Drawing.Size(134, 22);
            this.comboBoxIfcSlabType.TabIndex = 1;
            this.comboBoxIfcSlabType.Value = LanbeVio.DataTypes.Ifc.Slab.IfcSlabType.None;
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
            // checkBoxCombustible
            // 
            this.checkBoxCombustible.AutoCheck = false;
            this.checkBoxCombustible.AutoSize = true;
            this.checkBoxCombustible.Checked = true;
            this.checkBoxCombustible.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxCombustible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxCombustible.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxCombustible.Location = new System.Drawing.Point(291, 107);
            this.checkBoxCombustible.Name = "checkBoxCombustible";
            this.checkBoxCombustible.Size = new System.Drawing.Size(134, 20);
            this.checkBoxCombustible.TabIndex = 8;
            this.checkBoxCombustible.Text = "Brennbares Material";
            this.checkBoxCombustible.ThreeState = true;
            this.checkBoxCombustible.UseVisualStyleBackColor = true;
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
            // textBoxSurfaceSpreadOfFlame
            // 
            this.textBoxSurfaceSpreadOfFlame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.textBoxSurfaceSpreadOfFlame.Location = new System.Drawing.Point(133, 107);
            this.textBoxSurfaceSpreadOfFlame.Name = "textBoxSurfaceSpreadOfFlame";
            this.textBoxSurfaceSpreadOfFlame.ReadOnly = true;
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
            // MassenSlab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "MassenSlab";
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

        #endregion
        private System.Windows.Forms.GroupBox groupBoxMassencode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMassencodes;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.Label labelStaerke;
        private System.Windows.Forms.Label labelLength;
        private System.Windows.Forms.Label labelBreite;
        private System.Windows.Forms.Label labelPerimeter;
        private System.Windows.Forms.Label labelNetVolume;
        private System.Windows.Forms.Label labelGrossVolume;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxStaerke;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxBreite;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxVolumen;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxBruttoVolumen;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxLaenge;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxUmfang;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxBruttoflaeche;
        private MassenReferenceControl massenReferenceControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageValues;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.TabPage tabPageDetails;
        private System.Windows.Forms.Label labelGrossArea;
        private System.Windows.Forms.Label labelNetWeight;
        private System.Windows.Forms.Label labelGrossWeight;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxGewicht;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxBruttoGewicht;
        private Selectors.Ifc.ComboBoxIfcElementStatus comboBoxIfcElementStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LanbeVio.UiControls.SydanixTextBox textBoxReference;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxCompartmention;
        private System.Windows.Forms.Label labelStatus;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxLoadBearing;
        private System.Windows.Forms.Label labelAcousticRating;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxIsExternal;
        private System.Windows.Forms.Label labelThermalTransmittance;
        private LanbeVio.UiControls.SydanixTextBox textBoxThermalTransmittance;
        private LanbeVio.UiControls.SydanixTextBox textBoxAcousticRating;
        private System.Windows.Forms.Label labelFireRating;
        private LanbeVio.UiControls.SydanixTextBox textBoxSurfaceSpreadOfFlame;
        private LanbeVio.UiControls.SydanixTextBox textBoxFireRating;
        private System.Windows.Forms.Label labelReference;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxCombustible;
        private Selectors.Ifc.ComboBoxIfcSlabType comboBoxIfcSlabType;
        private System.Windows.Forms.Label labelNetArea;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxNettoflaeche;
        private System.Windows.Forms.Label labelNeigungswinkel;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxNeigungswinkel;
        private System.Windows.Forms.Label labelSurfaceSpreadOfFlame;
    }
}
