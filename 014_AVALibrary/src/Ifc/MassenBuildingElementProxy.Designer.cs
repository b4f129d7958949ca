namespace AVALibrary.Ifc
{
    partial class MassenBuildingElementProxy
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.BindingSource bindingSource;
        private AVALibrary.Ifc.MassenReferenceControl massenReferenceControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageValues;
        private System.Windows.Forms.GroupBox groupBoxMassencode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMassencodes;
        private System.Windows.Forms.Label labelSurfaceArea;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxSurfaceArea;
        private System.Windows.Forms.Label labelVolume;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxVolume;
        private System.Windows.Forms.TabPage tabPageDetails;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetails1;
        private LanbeVio.UiControls.SydanixTextBox textBoxReference;
        private System.Windows.Forms.Label labelStatus;
        private Selectors.Ifc.ComboBoxIfcElementStatus comboBoxIfcElementStatus;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxIsExternal;
        private System.Windows.Forms.Label labelFireRating;
        private LanbeVio.UiControls.SydanixTextBox textBoxFireRating;
        private System.Windows.Forms.Label labelReference;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelThermalTransmittance;
        private LanbeVio.UiControls.SydanixTextBox textBoxThermalTransmittance;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxLoadBearing;
        private AVALibrary.Selectors.Ifc.ComboBoxIfcBuildingElementProxyType comboBoxIfcBuildingElementProxyType;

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
            this.components = new System.ComponentModel.Container();
            this.massenReferenceControl = new MassenReferenceControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageValues = new System.Windows.Forms.TabPage();
            this.groupBoxMassencode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelMassencodes = new System.Windows.Forms.TableLayoutPanel();
            this.labelSurfaceArea = new System.Windows.Forms.Label();
            this.textBoxSurfaceArea = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.labelVolume = new System.Windows.Forms.Label();
            this.textBoxVolume = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.tabPageDetails = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelDetails1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxReference = new LanbeVio.UiControls.SydanixTextBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.comboBoxIfcElementStatus = new Selectors.Ifc.ComboBoxIfcElementStatus();
            this.checkBoxIsExternal = new LanbeVio.UiControls.AvaTriStateCheckBox();
            this.labelFireRating = new System.Windows.Forms.Label();
            this.textBoxFireRating = new LanbeVio.UiControls.SydanixTextBox();
            this.labelReference = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxIfcBuildingElementProxyType = new AVALibrary.Selectors.Ifc.ComboBoxIfcBuildingElementProxyType();
            this.labelThermalTransmittance = new System.Windows.Forms.Label();
            this.textBoxThermalTransmittance = new LanbeVio.UiControls.SydanixTextBox();
            this.checkBoxLoadBearing = new LanbeVio.UiControls.AvaTriStateCheckBox();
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
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelSurfaceArea, 0, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxSurfaceArea, 1, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.labelVolume, 2, 0);
            this.tableLayoutPanelMassencodes.Controls.Add(this.textBoxVolume, 3, 0);
            this.tableLayoutPanelMassencodes.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
            this.tableLayoutPanelMassencodes.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelMassencodes.AutoSize = true;
            this.tableLayoutPanelMassencodes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMassencodes.RowCount = 1;
            this.tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelMassencodes.Size = new System.Drawing.Size(428, 166);
            this.tableLayoutPanelMassencodes.TabIndex = 10;
            // 
            // labelSurfaceArea
            // 
            this.labelSurfaceArea.AutoSize = true;
            this.labelSurfaceArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSurfaceArea.Location = new System.Drawing.Point(3, 54);
            this.labelSurfaceArea.Name = "labelSurfaceArea";
            this.labelSurfaceArea.Size = new System.Drawing.Size(94, 27);
            this.labelSurfaceArea.TabIndex = 0;
            this.labelSurfaceArea.Text = "Oberfläche [O]";
            this.labelSurfaceArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxSurfaceArea
            // 
            this.textBoxSurfaceArea.DecimalDigits = 3;
            this.textBoxSurfaceArea.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxSurfaceArea.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxSurfaceArea.Location = new System.Drawing.Point(103, 57);
            this.textBoxSurfaceArea.Name = "textBoxSurfaceArea";
            this.textBoxSurfaceArea.TabIndex = 1;
            // 
            // labelVolume
            // 
            this.labelVolume.AutoSize = true;
            this.labelVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVolume.Location = new System.Drawing.Point(203, 54);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(94, 27);
            this.labelVolume.TabIndex = 2;
            this.labelVolume.Text = "Volumen [V]";
            this.labelVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxVolume
            // 
            this.textBoxVolume.DecimalDigits = 3;
            this.textBoxVolume.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxVolume.Location = new System.Drawing.Point(303, 57);
            this.textBoxVolume.Name = "textBoxVolume";
            this.textBoxVolume.Size = new System.Drawing.Size(94, 24);
            this.textBoxVolume.TabIndex = 3;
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
            this.tableLayoutPanelDetails1.Controls.Add(this.comboBoxIfcBuildingElementProxyType, 1, 0);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelType, 0, 0);
            this.tableLayoutPanelDetails1.Controls.Add(this.textBoxReference, 1, 1);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelReference, 0, 1);
            this.tableLayoutPanelDetails1.Controls.Add(this.comboBoxIfcElementStatus, 1, 2);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelStatus, 0, 2);
            this.tableLayoutPanelDetails1.Controls.Add(this.textBoxFireRating, 1, 3);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelFireRating, 0, 3);
            this.tableLayoutPanelDetails1.Controls.Add(this.textBoxThermalTransmittance, 1, 4);
            this.tableLayoutPanelDetails1.Controls.Add(this.labelThermalTransmittance, 0, 4);
            this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxIsExternal, 2, 0);
            this.tableLayoutPanelDetails1.Controls.Add(this.checkBoxLoadBearing, 2, 1);
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanelDetails1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelDetails1.Name = "tableLayoutPanelDetails1";
            this.tableLayoutPanelDetails1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelDetails1.AutoSize = true;
            this.tableLayoutPanelDetails1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDetails1.RowCount = 5;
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
            this.comboBoxIfcElementStatus.Value = LanbeVio.DataTypes.Ifc.IfcElementStatus.None;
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
            this.textBoxFireRating.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxFireRating.Location = new System.Drawing.Point(133, 107);
            this.textBoxFireRating.Name = "textBoxFireRating";
            this.textBoxFireRating.ReadOnly = true;
            this.textBoxFireRating.TabIndex = 10;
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
            // comboBoxIfcBuildingElementProxyType
            // 
            this.comboBoxIfcBuildingElementProxyType.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxIfcBuildingElementProxyType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxIfcBuildingElementProxyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxIfcBuildingElementProxyType.HideArrowOnReadonly = true;
            this.comboBoxIfcBuildingElementProxyType.Location = new System.Drawing.Point(133, 2);
            this.comboBoxIfcBuildingElementProxyType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxIfcBuildingElementProxyType.MaximumSize = new System.Drawing.Size(200, 0);
            this.comboBoxIfcBuildingElementProxyType.Name = "comboBoxIfcBuildingElementProxyType";
            this.comboBoxIfcBuildingElementProxyType.ReadOnly = true;
            this.comboBoxIfcBuildingElementProxyType.Size = new System.Drawing.Size(158, 22);
            this.comboBoxIfcBuildingElementProxyType.TabIndex = 1;
            this.comboBoxIfcBuildingElementProxyType.Value = LanbeVio.DataTypes.Ifc.BuildingElementProxy.IfcBuildingElementProxyType.NOTDEFINED;
            // 
            // labelThermalTransmittance
            // 
            this.labelThermalTransmittance.AutoSize = true;
            this.labelThermalTransmittance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelThermalTransmittance.Location = new System.Drawing.Point(3, 135);
            this.labelThermalTransmittance.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.labelThermalTransmittance.Name = "labelThermalTransmittance";
            this.labelThermalTransmittance.Size = new System.Drawing.Size(124, 21);
            this.labelThermalTransmittance.TabIndex = 12;
            this.labelThermalTransmittance.Text = "U-Wert";
            this.labelThermalTransmittance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxThermalTransmittance
            // 
            this.textBoxThermalTransmittance.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxThermalTransmittance.Location = new System.Drawing.Point(133, 133);
            this.textBoxThermalTransmittance.Name = "textBoxThermalTransmittance";
            this.textBoxThermalTransmittance.ReadOnly = true;
            this.textBoxThermalTransmittance.TabIndex = 13;
            // 
            // checkBoxLoadBearing
            // 
            this.checkBoxLoadBearing.AutoCheck = false;
            this.checkBoxLoadBearing.AutoSize = true;
            this.checkBoxLoadBearing.Checked = true;
            this.checkBoxLoadBearing.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxLoadBearing.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxLoadBearing.Location = new System.Drawing.Point(297, 107);
            this.checkBoxLoadBearing.Name = "checkBoxLoadBearing";
            this.checkBoxLoadBearing.Size = new System.Drawing.Size(112, 17);
            this.checkBoxLoadBearing.TabIndex = 5;
            this.checkBoxLoadBearing.Text = "Tragendes Bauteil";
            this.checkBoxLoadBearing.ThreeState = true;
            this.checkBoxLoadBearing.UseVisualStyleBackColor = true;
            // 
            // MassenBuildingElementProxy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "MassenBuildingElementProxy";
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
    }
}
