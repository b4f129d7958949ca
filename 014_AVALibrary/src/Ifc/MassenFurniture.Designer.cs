using LanbeVio.UiControls;

namespace AVALibrary.Ifc
{
    partial class MassenFurniture
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bindingSource;
        private MassenReferenceControl massenReferenceControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageValues;
        private System.Windows.Forms.GroupBox groupBoxMassencode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMassencodes;
        private System.Windows.Forms.Label labelHeight;
        private AbisMengenTextBox textBoxHeight;
        private System.Windows.Forms.Label labelLength;
        private AbisMengenTextBox textBoxLength;
        private System.Windows.Forms.Label labelDepth;
        private AbisMengenTextBox textBoxDepth;
        private System.Windows.Forms.TabPage tabPageDetails;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetails1;
        private AbisTextBox textBoxReference;
        private System.Windows.Forms.Label labelStatus;
        private Selectors.Ifc.ComboBoxIfcStatusType comboBoxIfcElementStatus;
        private System.Windows.Forms.Label labelReference;
        private System.Windows.Forms.Label labelType;
        private Selectors.Ifc.ComboBoxIfcFurnitureType comboBoxIfcFurnitureType;
        private LanbeVio.UiControls.AbisNumberTextBox textBoxCount;
        private System.Windows.Forms.Label labelCount;
        private LanbeVio.UiControls.AbisTextBox textBoxMainColor;
        private System.Windows.Forms.Label labelMainColor;
        private AbisTextBox textBoxStyle;
        private System.Windows.Forms.Label labelStyle;
        private LanbeVio.UiControls.AvaTriStateCheckBox checkBoxIsBuiltIn;
        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            massenReferenceControl = new MassenReferenceControl();
            bindingSource = new System.Windows.Forms.BindingSource(components);
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            tabControl = new System.Windows.Forms.TabControl();
            tabPageValues = new System.Windows.Forms.TabPage();
            groupBoxMassencode = new System.Windows.Forms.GroupBox();
            tableLayoutPanelMassencodes = new System.Windows.Forms.TableLayoutPanel();
            labelHeight = new System.Windows.Forms.Label();
            textBoxHeight = new AbisMengenTextBox();
            labelLength = new System.Windows.Forms.Label();
            textBoxLength = new AbisMengenTextBox();
            labelDepth = new System.Windows.Forms.Label();
            textBoxDepth = new AbisMengenTextBox();
            textBoxCount = new LanbeVio.UiControls.AbisNumberTextBox();
            labelCount = new System.Windows.Forms.Label();
            tabPageDetails = new System.Windows.Forms.TabPage();
            tableLayoutPanelDetails1 = new System.Windows.Forms.TableLayoutPanel();
            textBoxMainColor = new AbisTextBox();
            labelMainColor = new System.Windows.Forms.Label();
            textBoxStyle = new AbisTextBox();
            textBoxReference = new AbisTextBox();
            labelStatus = new System.Windows.Forms.Label();
            comboBoxIfcElementStatus = new Selectors.Ifc.ComboBoxIfcStatusType();
            checkBoxIsBuiltIn = new AvaTriStateCheckBox();
            labelReference = new System.Windows.Forms.Label();
            labelType = new System.Windows.Forms.Label();
            comboBoxIfcFurnitureType = new Selectors.Ifc.ComboBoxIfcFurnitureType();
            labelStyle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
            tableLayoutPanelMain.SuspendLayout();
            tabControl.SuspendLayout();
            tabPageValues.SuspendLayout();
            groupBoxMassencode.SuspendLayout();
            tableLayoutPanelMassencodes.SuspendLayout();
            tabPageDetails.SuspendLayout();
            tableLayoutPanelDetails1.SuspendLayout();
            this.SuspendLayout();
            // 
            // massenReferenceControl
            // 
            massenReferenceControl.Location = new System.Drawing.Point(0, 0);
            massenReferenceControl.Margin = new System.Windows.Forms.Padding(0);
            massenReferenceControl.Name = "massenReferenceControl";
            massenReferenceControl.ShowRefreshIfc = true;
            massenReferenceControl.Size = new System.Drawing.Size(448, 27);
            massenReferenceControl.TabIndex = 38;
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 1;
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Controls.Add(massenReferenceControl, 0, 0);
            tableLayoutPanelMain.Controls.Add(tabControl, 0, 1);
            tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 2;
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new System.Drawing.Size(454, 250);
            tableLayoutPanelMain.TabIndex = 39;
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tabPageValues);
            tabControl.Controls.Add(tabPageDetails);
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(3, 30);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(448, 217);
            tabControl.TabIndex = 39;
            // 
            // tabPageValues
            // 
            tabPageValues.AutoScroll = true;
            tabPageValues.Controls.Add(groupBoxMassencode);
            tabPageValues.Location = new System.Drawing.Point(4, 22);
            tabPageValues.Name = "tabPageValues";
            tabPageValues.Padding = new System.Windows.Forms.Padding(3);
            tabPageValues.Size = new System.Drawing.Size(440, 191);
            tabPageValues.TabIndex = 0;
            tabPageValues.Text = "Werte";
            tabPageValues.UseVisualStyleBackColor = true;
            // 
            // groupBoxMassencode
            // 
            groupBoxMassencode.Controls.Add(tableLayoutPanelMassencodes);
            groupBoxMassencode.Location = new System.Drawing.Point(3, 3);
            groupBoxMassencode.Name = "groupBoxMassencode";
            groupBoxMassencode.Padding = new System.Windows.Forms.Padding(3);
            groupBoxMassencode.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxMassencode.AutoSize = true;
            groupBoxMassencode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxMassencode.Size = new System.Drawing.Size(434, 185);
            groupBoxMassencode.TabIndex = 13;
            groupBoxMassencode.TabStop = false;
            groupBoxMassencode.Text = "Massencode";
            // 
            // tableLayoutPanelMassencodes
            // 
            tableLayoutPanelMassencodes.ColumnCount = 5;
            tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanelMassencodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMassencodes.Controls.Add(labelHeight, 0, 2);
            tableLayoutPanelMassencodes.Controls.Add(textBoxHeight, 1, 2);
            tableLayoutPanelMassencodes.Controls.Add(labelLength, 0, 1);
            tableLayoutPanelMassencodes.Controls.Add(textBoxLength, 1, 1);
            tableLayoutPanelMassencodes.Controls.Add(labelDepth, 2, 1);
            tableLayoutPanelMassencodes.Controls.Add(textBoxDepth, 3, 1);
            tableLayoutPanelMassencodes.Controls.Add(textBoxCount, 1, 0);
            tableLayoutPanelMassencodes.Controls.Add(labelCount, 0, 0);
            tableLayoutPanelMassencodes.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanelMassencodes.Name = "tableLayoutPanelMassencodes";
            tableLayoutPanelMassencodes.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanelMassencodes.AutoSize = true;
            tableLayoutPanelMassencodes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelMassencodes.RowCount = 3;
            tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelMassencodes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelMassencodes.Size = new System.Drawing.Size(428, 166);
            tableLayoutPanelMassencodes.TabIndex = 10;
            // 
            // labelHeight
            // 
            labelHeight.AutoSize = true;
            labelHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            labelHeight.Location = new System.Drawing.Point(3, 81);
            labelHeight.Name = "labelHeight";
            labelHeight.Size = new System.Drawing.Size(94, 27);
            labelHeight.TabIndex = 10;
            labelHeight.Text = "Höhe [H]";
            labelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxHeight
            // 
            textBoxHeight.DecimalDigits = 3;
            textBoxHeight.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            textBoxHeight.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxHeight.Location = new System.Drawing.Point(103, 84);
            textBoxHeight.Name = "textBoxHeight";
            textBoxHeight.TabIndex = 11;
            // 
            // labelLength
            // 
            labelLength.AutoSize = true;
            labelLength.Dock = System.Windows.Forms.DockStyle.Fill;
            labelLength.Location = new System.Drawing.Point(3, 54);
            labelLength.Name = "labelLength";
            labelLength.Size = new System.Drawing.Size(94, 27);
            labelLength.TabIndex = 5;
            labelLength.Text = "Länge [B]";
            labelLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLength
            // 
            textBoxLength.DecimalDigits = 3;
            textBoxLength.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            textBoxLength.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxLength.Location = new System.Drawing.Point(103, 57);
            textBoxLength.Name = "textBoxLength";
            textBoxLength.TabIndex = 6;
            // 
            // labelDepth
            // 
            labelDepth.AutoSize = true;
            labelDepth.Dock = System.Windows.Forms.DockStyle.Fill;
            labelDepth.Location = new System.Drawing.Point(203, 54);
            labelDepth.Name = "labelDepth";
            labelDepth.Size = new System.Drawing.Size(94, 27);
            labelDepth.TabIndex = 7;
            labelDepth.Text = "Tiefe [T]";
            labelDepth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDepth
            // 
            textBoxDepth.DecimalDigits = 3;
            textBoxDepth.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            textBoxDepth.Location = new System.Drawing.Point(303, 57);
            textBoxDepth.Name = "textBoxDepth";
            textBoxDepth.Size = new System.Drawing.Size(94, 24);
            textBoxDepth.TabIndex = 8;
            // 
            // textBoxCount
            // 
            textBoxCount.DecimalDigits = 3;
            textBoxCount.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            textBoxCount.Location = new System.Drawing.Point(103, 3);
            textBoxCount.Name = "textBoxCount";
            textBoxCount.Size = new System.Drawing.Size(94, 24);
            textBoxCount.TabIndex = 1;
            // 
            // labelCount
            // 
            labelCount.AutoSize = true;
            labelCount.Dock = System.Windows.Forms.DockStyle.Fill;
            labelCount.Location = new System.Drawing.Point(3, 0);
            labelCount.Name = "labelCount";
            labelCount.Size = new System.Drawing.Size(94, 27);
            labelCount.TabIndex = 0;
            labelCount.Text = "Anzahl [N]";
            labelCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageDetails
            // 
            tabPageDetails.AutoScroll = true;
            tabPageDetails.Controls.Add(tableLayoutPanelDetails1);
            tabPageDetails.Location = new System.Drawing.Point(4, 22);
            tabPageDetails.Name = "tabPageDetails";
            tabPageDetails.Padding = new System.Windows.Forms.Padding(3);
            tabPageDetails.Size = new System.Drawing.Size(440, 191);
            tabPageDetails.TabIndex = 1;
            tabPageDetails.Text = "Details";
            tabPageDetails.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelDetails1
            // 
            tableLayoutPanelDetails1.ColumnCount = 3;
            tableLayoutPanelDetails1.Controls.Add(comboBoxIfcFurnitureType, 1, 0);
            tableLayoutPanelDetails1.Controls.Add(labelType, 0, 0);
            tableLayoutPanelDetails1.Controls.Add(textBoxReference, 1, 1);
            tableLayoutPanelDetails1.Controls.Add(labelReference, 0, 1);
            tableLayoutPanelDetails1.Controls.Add(comboBoxIfcElementStatus, 1, 2);
            tableLayoutPanelDetails1.Controls.Add(labelStatus, 0, 2);
            tableLayoutPanelDetails1.Controls.Add(textBoxStyle, 1, 3);
            tableLayoutPanelDetails1.Controls.Add(labelStyle, 0, 3);
            tableLayoutPanelDetails1.Controls.Add(textBoxMainColor, 1, 4);
            tableLayoutPanelDetails1.Controls.Add(labelMainColor, 0, 4);
            tableLayoutPanelDetails1.Controls.Add(checkBoxIsBuiltIn, 2, 0);
            tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelDetails1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            tableLayoutPanelDetails1.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanelDetails1.Name = "tableLayoutPanelDetails1";
            tableLayoutPanelDetails1.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanelDetails1.AutoSize = true;
            tableLayoutPanelDetails1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDetails1.RowCount = 5;
            tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDetails1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDetails1.Size = new System.Drawing.Size(434, 185);
            tableLayoutPanelDetails1.TabIndex = 18;
            // 
            // textBoxMainColor
            // 
            textBoxMainColor.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxMainColor.Location = new System.Drawing.Point(133, 107);
            textBoxMainColor.Name = "textBoxMainColor";
            textBoxMainColor.ReadOnly = true;
            textBoxMainColor.TabIndex = 13;
            // 
            // labelMainColor
            // 
            labelMainColor.AutoSize = true;
            labelMainColor.Dock = System.Windows.Forms.DockStyle.Fill;
            labelMainColor.Location = new System.Drawing.Point(3, 104);
            labelMainColor.Name = "labelMainColor";
            labelMainColor.Size = new System.Drawing.Size(124, 26);
            labelMainColor.TabIndex = 12;
            labelMainColor.Text = "Farbe";
            labelMainColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxStyle
            // 
            textBoxStyle.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxStyle.Location = new System.Drawing.Point(133, 81);
            textBoxStyle.Name = "textBoxStyle";
            textBoxStyle.ReadOnly = true;
            textBoxStyle.TabIndex = 10;
            // 
            // textBoxReference
            // 
            textBoxReference.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxReference.Location = new System.Drawing.Point(133, 29);
            textBoxReference.Name = "textBoxReference";
            textBoxReference.ReadOnly = true;
            textBoxReference.TabIndex = 4;
            // 
            // labelStatus
            // 
            labelStatus.AutoSize = true;
            labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            labelStatus.Location = new System.Drawing.Point(3, 52);
            labelStatus.Name = "labelStatus";
            labelStatus.Size = new System.Drawing.Size(124, 26);
            labelStatus.TabIndex = 6;
            labelStatus.Text = "Status";
            labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxIfcElementStatus
            // 
            comboBoxIfcElementStatus.BackColor = System.Drawing.SystemColors.Control;
            comboBoxIfcElementStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBoxIfcElementStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            comboBoxIfcElementStatus.HideArrowOnReadonly = true;
            comboBoxIfcElementStatus.Location = new System.Drawing.Point(133, 54);
            comboBoxIfcElementStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            comboBoxIfcElementStatus.MaximumSize = new System.Drawing.Size(200, 0);
            comboBoxIfcElementStatus.Name = "comboBoxIfcElementStatus";
            comboBoxIfcElementStatus.ReadOnly = true;
            comboBoxIfcElementStatus.Size = new System.Drawing.Size(158, 22);
            comboBoxIfcElementStatus.TabIndex = 7;
            comboBoxIfcElementStatus.Value = LanbeVio.DataTypes.Ifc.IfcStatusType.None;
            // 
            // checkBoxIsBuiltIn
            // 
            checkBoxIsBuiltIn.AutoCheck = false;
            checkBoxIsBuiltIn.AutoSize = true;
            checkBoxIsBuiltIn.Checked = true;
            checkBoxIsBuiltIn.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            checkBoxIsBuiltIn.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxIsBuiltIn.Location = new System.Drawing.Point(297, 55);
            checkBoxIsBuiltIn.Name = "checkBoxIsBuiltIn";
            checkBoxIsBuiltIn.Size = new System.Drawing.Size(74, 17);
            checkBoxIsBuiltIn.TabIndex = 2;
            checkBoxIsBuiltIn.Text = "Eingebaut";
            checkBoxIsBuiltIn.ThreeState = true;
            checkBoxIsBuiltIn.UseVisualStyleBackColor = true;
            // 
            // labelReference
            // 
            labelReference.AutoSize = true;
            labelReference.Dock = System.Windows.Forms.DockStyle.Fill;
            labelReference.Location = new System.Drawing.Point(3, 26);
            labelReference.Name = "labelReference";
            labelReference.Size = new System.Drawing.Size(124, 26);
            labelReference.TabIndex = 3;
            labelReference.Text = "Bauteilbezeichnung";
            labelReference.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelType
            // 
            labelType.AutoSize = true;
            labelType.Dock = System.Windows.Forms.DockStyle.Fill;
            labelType.Location = new System.Drawing.Point(3, 0);
            labelType.Name = "labelType";
            labelType.Size = new System.Drawing.Size(124, 26);
            labelType.TabIndex = 0;
            labelType.Text = "Typ";
            labelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxIfcFurnitureType
            // 
            comboBoxIfcFurnitureType.BackColor = System.Drawing.SystemColors.Control;
            comboBoxIfcFurnitureType.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBoxIfcFurnitureType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            comboBoxIfcFurnitureType.HideArrowOnReadonly = true;
            comboBoxIfcFurnitureType.Location = new System.Drawing.Point(133, 2);
            comboBoxIfcFurnitureType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            comboBoxIfcFurnitureType.MaximumSize = new System.Drawing.Size(200, 0);
            comboBoxIfcFurnitureType.Name = "comboBoxIfcFurnitureType";
            comboBoxIfcFurnitureType.ReadOnly = true;
            comboBoxIfcFurnitureType.Size = new System.Drawing.Size(158, 22);
            comboBoxIfcFurnitureType.TabIndex = 1;
            comboBoxIfcFurnitureType.Value = LanbeVio.DataTypes.Ifc.Furniture.IfcFurnitureType.None;
            // 
            // labelStyle
            // 
            labelStyle.AutoSize = true;
            labelStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            labelStyle.Location = new System.Drawing.Point(3, 78);
            labelStyle.Name = "labelStyle";
            labelStyle.Size = new System.Drawing.Size(124, 26);
            labelStyle.TabIndex = 9;
            labelStyle.Text = "Stil";
            labelStyle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MassenFurniture
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Name = "MassenFurniture";
            Size = new System.Drawing.Size(454, 250);
            ((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
            tableLayoutPanelMain.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            tabPageValues.ResumeLayout(false);
            groupBoxMassencode.ResumeLayout(false);
            tableLayoutPanelMassencodes.ResumeLayout(false);
            tableLayoutPanelMassencodes.PerformLayout();
            tabPageDetails.ResumeLayout(false);
            tableLayoutPanelDetails1.ResumeLayout(false);
            tableLayoutPanelDetails1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
