namespace AVALibrary.Ifc.Ids
{
    partial class IdsValueControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonRestrictionNumeric = new System.Windows.Forms.RadioButton();
            this.textBoxSimple = new LanbeVio.UiControls.SydanixTextBox();
            this.radioButtonSimple = new System.Windows.Forms.RadioButton();
            this.radioButtonRestrictionVerbal = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanelRestrictionVerbal = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonPatternVerbal = new System.Windows.Forms.RadioButton();
            this.listBoxAllowedValuesVerbal = new System.Windows.Forms.ListBox();
            this.textBoxValueVerbal = new LanbeVio.UiControls.SydanixTextBox();
            this.buttonAddValueVerbal = new LanbeVio.UiControls.AvaButton();
            this.buttonRemoveValueVerbal = new LanbeVio.UiControls.AvaButton();
            this.radioButtonValueVerbal = new System.Windows.Forms.RadioButton();
            this.checkBoxRestrictionVerbalMinLength = new System.Windows.Forms.CheckBox();
            this.textBoxRestrictionVerbalMinLength = new LanbeVio.UiControls.SydanixTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxRestrictionVerbalMaxLength = new System.Windows.Forms.CheckBox();
            this.textBoxRestrictionVerbalMaxLength = new LanbeVio.UiControls.SydanixTextBox();
            this.tableLayoutPanelRestrictionNumeric = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelRestrictionNumericMax = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButtonRestrictionNumericMaxInkl = new System.Windows.Forms.RadioButton();
            this.radioButtonRestrictionNumericMaxExkl = new System.Windows.Forms.RadioButton();
            this.textBoxRestrictionNumericMax = new LanbeVio.UiControls.SydanixTextBox();
            this.checkBoxRestrictionNumericMax = new System.Windows.Forms.CheckBox();
            this.checkBoxRestrictionNumericDecimal = new System.Windows.Forms.CheckBox();
            this.checkBoxRestrictionNumericMin = new System.Windows.Forms.CheckBox();
            this.textBoxRestrictionNumericMin = new LanbeVio.UiControls.SydanixTextBox();
            this.flowLayoutPanelRestrictionNumericMin = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButtonRestrictionNumericMinInkl = new System.Windows.Forms.RadioButton();
            this.radioButtonRestrictionNumericMinExkl = new System.Windows.Forms.RadioButton();
            this.checkBoxAnnotation = new System.Windows.Forms.CheckBox();
            this.textBoxAnnotation = new LanbeVio.UiControls.SydanixTextBox();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanelRestrictionVerbal.SuspendLayout();
            this.tableLayoutPanelRestrictionNumeric.SuspendLayout();
            this.flowLayoutPanelRestrictionNumericMax.SuspendLayout();
            this.flowLayoutPanelRestrictionNumericMin.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.radioButtonRestrictionNumeric, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.textBoxSimple, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.radioButtonSimple, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.radioButtonRestrictionVerbal, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelRestrictionVerbal, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelRestrictionNumeric, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.checkBoxAnnotation, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.textBoxAnnotation, 1, 3);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(647, 402);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // radioButtonRestrictionNumeric
            // 
            this.radioButtonRestrictionNumeric.AutoSize = true;
            this.radioButtonRestrictionNumeric.Location = new System.Drawing.Point(3, 235);
            this.radioButtonRestrictionNumeric.Name = "radioButtonRestrictionNumeric";
            this.radioButtonRestrictionNumeric.Size = new System.Drawing.Size(100, 34);
            this.radioButtonRestrictionNumeric.TabIndex = 2;
            this.radioButtonRestrictionNumeric.Text = "Numerische\r\nBeschränkung\r\n";
            this.radioButtonRestrictionNumeric.UseVisualStyleBackColor = true;
            this.radioButtonRestrictionNumeric.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // textBoxSimple
            // 
            this.textBoxSimple.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSimple.Location = new System.Drawing.Point(109, 3);
            this.textBoxSimple.Name = "textBoxSimple";
            this.textBoxSimple.TabIndex = 0;
            // 
            // radioButtonSimple
            // 
            this.radioButtonSimple.AutoSize = true;
            this.radioButtonSimple.Checked = true;
            this.radioButtonSimple.Location = new System.Drawing.Point(3, 3);
            this.radioButtonSimple.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonSimple.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonSimple.Name = "radioButtonSimple";
            this.radioButtonSimple.Size = new System.Drawing.Size(64, 19);
            this.radioButtonSimple.TabIndex = 0;
            this.radioButtonSimple.TabStop = true;
            this.radioButtonSimple.Text = "Einfach";
            this.radioButtonSimple.UseVisualStyleBackColor = true;
            this.radioButtonSimple.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonRestrictionVerbal
            // 
            this.radioButtonRestrictionVerbal.AutoSize = true;
            this.radioButtonRestrictionVerbal.Location = new System.Drawing.Point(3, 33);
            this.radioButtonRestrictionVerbal.Name = "radioButtonRestrictionVerbal";
            this.radioButtonRestrictionVerbal.Size = new System.Drawing.Size(100, 34);
            this.radioButtonRestrictionVerbal.TabIndex = 1;
            this.radioButtonRestrictionVerbal.Text = "Verbale\r\nBeschränkung\r\n";
            this.radioButtonRestrictionVerbal.UseVisualStyleBackColor = true;
            this.radioButtonRestrictionVerbal.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // tableLayoutPanelRestrictionVerbal
            // 
            this.tableLayoutPanelRestrictionVerbal.ColumnCount = 5;
            this.tableLayoutPanelRestrictionVerbal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanelRestrictionVerbal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanelRestrictionVerbal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanelRestrictionVerbal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRestrictionVerbal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelRestrictionVerbal.Controls.Add(this.radioButtonPatternVerbal, 2, 0);
            this.tableLayoutPanelRestrictionVerbal.Controls.Add(this.listBoxAllowedValuesVerbal, 1, 1);
            this.tableLayoutPanelRestrictionVerbal.Controls.Add(this.textBoxValueVerbal, 3, 0);
            this.tableLayoutPanelRestrictionVerbal.Controls.Add(this.buttonAddValueVerbal, 4, 0);
            this.tableLayoutPanelRestrictionVerbal.Controls.Add(this.buttonRemoveValueVerbal, 4, 1);
            this.tableLayoutPanelRestrictionVerbal.Controls.Add(this.radioButtonValueVerbal, 1, 0);
            this.tableLayoutPanelRestrictionVerbal.Controls.Add(this.checkBoxRestrictionVerbalMinLength, 0, 2);
            this.tableLayoutPanelRestrictionVerbal.Controls.Add(this.textBoxRestrictionVerbalMinLength, 1, 2);
            this.tableLayoutPanelRestrictionVerbal.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanelRestrictionVerbal.Controls.Add(this.checkBoxRestrictionVerbalMaxLength, 2, 2);
            this.tableLayoutPanelRestrictionVerbal.Controls.Add(this.textBoxRestrictionVerbalMaxLength, 3, 2);
            this.tableLayoutPanelRestrictionVerbal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRestrictionVerbal.Enabled = false;
            this.tableLayoutPanelRestrictionVerbal.Location = new System.Drawing.Point(109, 33);
            this.tableLayoutPanelRestrictionVerbal.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRestrictionVerbal.Name = "tableLayoutPanelRestrictionVerbal";
            this.tableLayoutPanelRestrictionVerbal.RowCount = 3;
            this.tableLayoutPanelRestrictionVerbal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRestrictionVerbal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRestrictionVerbal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRestrictionVerbal.Size = new System.Drawing.Size(535, 196);
            this.tableLayoutPanelRestrictionVerbal.TabIndex = 1;
            // 
            // radioButtonPatternVerbal
            // 
            this.radioButtonPatternVerbal.AutoSize = true;
            this.radioButtonPatternVerbal.Location = new System.Drawing.Point(183, 3);
            this.radioButtonPatternVerbal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonPatternVerbal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonPatternVerbal.Name = "radioButtonPatternVerbal";
            this.radioButtonPatternVerbal.Size = new System.Drawing.Size(63, 19);
            this.radioButtonPatternVerbal.TabIndex = 10;
            this.radioButtonPatternVerbal.Text = "Pattern";
            this.radioButtonPatternVerbal.UseVisualStyleBackColor = true;
            // 
            // listBoxAllowedValuesVerbal
            // 
            this.tableLayoutPanelRestrictionVerbal.SetColumnSpan(this.listBoxAllowedValuesVerbal, 3);
            this.listBoxAllowedValuesVerbal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxAllowedValuesVerbal.FormattingEnabled = true;
            this.listBoxAllowedValuesVerbal.ItemHeight = 15;
            this.listBoxAllowedValuesVerbal.Location = new System.Drawing.Point(93, 33);
            this.listBoxAllowedValuesVerbal.Name = "listBoxAllowedValuesVerbal";
            this.listBoxAllowedValuesVerbal.Size = new System.Drawing.Size(333, 130);
            this.listBoxAllowedValuesVerbal.TabIndex = 2;
            this.listBoxAllowedValuesVerbal.DoubleClick += new System.EventHandler(this.listBoxAllowedValuesVerbal_DoubleClick);
            // 
            // textBoxValueVerbal
            // 
            this.textBoxValueVerbal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxValueVerbal.Location = new System.Drawing.Point(273, 3);
            this.textBoxValueVerbal.Name = "textBoxValueVerbal";
            this.textBoxValueVerbal.TabIndex = 6;
            this.textBoxValueVerbal.DoubleClick += new System.EventHandler(this.textBoxValueVerbal_DoubleClick);
            // 
            // buttonAddValueVerbal
            // 
            this.buttonAddValueVerbal.Location = new System.Drawing.Point(432, 3);
            this.buttonAddValueVerbal.Name = "buttonAddValueVerbal";
            this.buttonAddValueVerbal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonAddValueVerbal.TabIndex = 7;
            this.buttonAddValueVerbal.Text = "Hinzufügen";
            this.buttonAddValueVerbal.UseVisualStyleBackColor = true;
            this.buttonAddValueVerbal.Click += new System.EventHandler(this.buttonAddValueVerbal_Click);
            // 
            // buttonRemoveValueVerbal
            // 
            this.buttonRemoveValueVerbal.Location = new System.Drawing.Point(432, 33);
            this.buttonRemoveValueVerbal.Name = "buttonRemoveValueVerbal";
            this.buttonRemoveValueVerbal.TabIndex = 8;
            this.buttonRemoveValueVerbal.Text = "Entfernen";
            this.buttonRemoveValueVerbal.UseVisualStyleBackColor = true;
            this.buttonRemoveValueVerbal.Click += new System.EventHandler(this.buttonRemoveValueVerbal_Click);
            // 
            // radioButtonValueVerbal
            // 
            this.radioButtonValueVerbal.AutoSize = true;
            this.radioButtonValueVerbal.Checked = true;
            this.radioButtonValueVerbal.Location = new System.Drawing.Point(93, 3);
            this.radioButtonValueVerbal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonValueVerbal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonValueVerbal.Name = "radioButtonValueVerbal";
            this.radioButtonValueVerbal.Size = new System.Drawing.Size(50, 19);
            this.radioButtonValueVerbal.TabIndex = 9;
            this.radioButtonValueVerbal.TabStop = true;
            this.radioButtonValueVerbal.Text = "Wert";
            this.radioButtonValueVerbal.UseVisualStyleBackColor = true;
            // 
            // checkBoxRestrictionVerbalMinLength
            // 
            this.checkBoxRestrictionVerbalMinLength.AutoSize = true;
            this.checkBoxRestrictionVerbalMinLength.Location = new System.Drawing.Point(3, 169);
            this.checkBoxRestrictionVerbalMinLength.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxRestrictionVerbalMinLength.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxRestrictionVerbalMinLength.Name = "checkBoxRestrictionVerbalMinLength";
            this.checkBoxRestrictionVerbalMinLength.Size = new System.Drawing.Size(82, 19);
            this.checkBoxRestrictionVerbalMinLength.TabIndex = 11;
            this.checkBoxRestrictionVerbalMinLength.Text = "Min.Länge";
            this.checkBoxRestrictionVerbalMinLength.UseVisualStyleBackColor = true;
            this.checkBoxRestrictionVerbalMinLength.CheckedChanged += new System.EventHandler(this.checkBoxRestrictionVerbalMinLength_CheckedChanged);
            // 
            // textBoxRestrictionVerbalMinLength
            // 
            this.textBoxRestrictionVerbalMinLength.Enabled = false;
            this.textBoxRestrictionVerbalMinLength.Location = new System.Drawing.Point(93, 169);
            this.textBoxRestrictionVerbalMinLength.Name = "textBoxRestrictionVerbalMinLength";
            this.textBoxRestrictionVerbalMinLength.Size = new System.Drawing.Size(84, 24);
            this.textBoxRestrictionVerbalMinLength.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "Erlaubte Werte";
            // 
            // checkBoxRestrictionVerbalMaxLength
            // 
            this.checkBoxRestrictionVerbalMaxLength.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxRestrictionVerbalMaxLength.AutoSize = true;
            this.checkBoxRestrictionVerbalMaxLength.Location = new System.Drawing.Point(184, 169);
            this.checkBoxRestrictionVerbalMaxLength.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxRestrictionVerbalMaxLength.Name = "checkBoxRestrictionVerbalMaxLength";
            this.checkBoxRestrictionVerbalMaxLength.Size = new System.Drawing.Size(83, 19);
            this.checkBoxRestrictionVerbalMaxLength.TabIndex = 13;
            this.checkBoxRestrictionVerbalMaxLength.Text = "Max.Länge";
            this.checkBoxRestrictionVerbalMaxLength.UseVisualStyleBackColor = true;
            this.checkBoxRestrictionVerbalMaxLength.CheckedChanged += new System.EventHandler(this.checkBoxRestrictionVerbalMaxLength_CheckedChanged);
            // 
            // textBoxRestrictionVerbalMaxLength
            // 
            this.textBoxRestrictionVerbalMaxLength.Enabled = false;
            this.textBoxRestrictionVerbalMaxLength.Location = new System.Drawing.Point(273, 169);
            this.textBoxRestrictionVerbalMaxLength.Name = "textBoxRestrictionVerbalMaxLength";
            this.textBoxRestrictionVerbalMaxLength.Size = new System.Drawing.Size(84, 24);
            this.textBoxRestrictionVerbalMaxLength.TabIndex = 14;
            // 
            // tableLayoutPanelRestrictionNumeric
            // 
            this.tableLayoutPanelRestrictionNumeric.ColumnCount = 5;
            this.tableLayoutPanelRestrictionNumeric.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanelRestrictionNumeric.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelRestrictionNumeric.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelRestrictionNumeric.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelRestrictionNumeric.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRestrictionNumeric.Controls.Add(this.flowLayoutPanelRestrictionNumericMax, 2, 2);
            this.tableLayoutPanelRestrictionNumeric.Controls.Add(this.textBoxRestrictionNumericMax, 1, 2);
            this.tableLayoutPanelRestrictionNumeric.Controls.Add(this.checkBoxRestrictionNumericMax, 0, 2);
            this.tableLayoutPanelRestrictionNumeric.Controls.Add(this.checkBoxRestrictionNumericDecimal, 0, 0);
            this.tableLayoutPanelRestrictionNumeric.Controls.Add(this.checkBoxRestrictionNumericMin, 0, 1);
            this.tableLayoutPanelRestrictionNumeric.Controls.Add(this.textBoxRestrictionNumericMin, 1, 1);
            this.tableLayoutPanelRestrictionNumeric.Controls.Add(this.flowLayoutPanelRestrictionNumericMin, 2, 1);
            this.tableLayoutPanelRestrictionNumeric.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRestrictionNumeric.Enabled = false;
            this.tableLayoutPanelRestrictionNumeric.Location = new System.Drawing.Point(109, 235);
            this.tableLayoutPanelRestrictionNumeric.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRestrictionNumeric.Name = "tableLayoutPanelRestrictionNumeric";
            this.tableLayoutPanelRestrictionNumeric.RowCount = 4;
            this.tableLayoutPanelRestrictionNumeric.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelRestrictionNumeric.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRestrictionNumeric.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRestrictionNumeric.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRestrictionNumeric.Size = new System.Drawing.Size(535, 84);
            this.tableLayoutPanelRestrictionNumeric.TabIndex = 10;
            // 
            // flowLayoutPanelRestrictionNumericMax
            // 
            this.tableLayoutPanelRestrictionNumeric.SetColumnSpan(this.flowLayoutPanelRestrictionNumericMax, 2);
            this.flowLayoutPanelRestrictionNumericMax.Controls.Add(this.radioButtonRestrictionNumericMaxInkl);
            this.flowLayoutPanelRestrictionNumericMax.Controls.Add(this.radioButtonRestrictionNumericMaxExkl);
            this.flowLayoutPanelRestrictionNumericMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelRestrictionNumericMax.Location = new System.Drawing.Point(210, 54);
            this.flowLayoutPanelRestrictionNumericMax.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelRestrictionNumericMax.Name = "flowLayoutPanelRestrictionNumericMax";
            this.flowLayoutPanelRestrictionNumericMax.Size = new System.Drawing.Size(140, 30);
            this.flowLayoutPanelRestrictionNumericMax.TabIndex = 19;
            // 
            // radioButtonRestrictionNumericMaxInkl
            // 
            this.radioButtonRestrictionNumericMaxInkl.AutoSize = true;
            this.radioButtonRestrictionNumericMaxInkl.Checked = true;
            this.radioButtonRestrictionNumericMaxInkl.Enabled = false;
            this.radioButtonRestrictionNumericMaxInkl.Location = new System.Drawing.Point(3, 3);
            this.radioButtonRestrictionNumericMaxInkl.Name = "radioButtonRestrictionNumericMaxInkl";
            this.radioButtonRestrictionNumericMaxInkl.Size = new System.Drawing.Size(44, 19);
            this.radioButtonRestrictionNumericMaxInkl.TabIndex = 16;
            this.radioButtonRestrictionNumericMaxInkl.TabStop = true;
            this.radioButtonRestrictionNumericMaxInkl.Text = "inkl";
            this.radioButtonRestrictionNumericMaxInkl.UseVisualStyleBackColor = true;
            // 
            // radioButtonRestrictionNumericMaxExkl
            // 
            this.radioButtonRestrictionNumericMaxExkl.AutoSize = true;
            this.radioButtonRestrictionNumericMaxExkl.Enabled = false;
            this.radioButtonRestrictionNumericMaxExkl.Location = new System.Drawing.Point(53, 3);
            this.radioButtonRestrictionNumericMaxExkl.Name = "radioButtonRestrictionNumericMaxExkl";
            this.radioButtonRestrictionNumericMaxExkl.Size = new System.Drawing.Size(45, 19);
            this.radioButtonRestrictionNumericMaxExkl.TabIndex = 17;
            this.radioButtonRestrictionNumericMaxExkl.Text = "exkl";
            this.radioButtonRestrictionNumericMaxExkl.UseVisualStyleBackColor = true;
            // 
            // textBoxRestrictionNumericMax
            // 
            this.textBoxRestrictionNumericMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRestrictionNumericMax.Enabled = false;
            this.textBoxRestrictionNumericMax.Location = new System.Drawing.Point(93, 57);
            this.textBoxRestrictionNumericMax.Name = "textBoxRestrictionNumericMax";
            this.textBoxRestrictionNumericMax.TabIndex = 13;
            // 
            // checkBoxRestrictionNumericMax
            // 
            this.checkBoxRestrictionNumericMax.AutoSize = true;
            this.checkBoxRestrictionNumericMax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxRestrictionNumericMax.Location = new System.Drawing.Point(3, 57);
            this.checkBoxRestrictionNumericMax.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxRestrictionNumericMax.Name = "checkBoxRestrictionNumericMax";
            this.checkBoxRestrictionNumericMax.Size = new System.Drawing.Size(84, 24);
            this.checkBoxRestrictionNumericMax.TabIndex = 12;
            this.checkBoxRestrictionNumericMax.Text = "Maximum";
            this.checkBoxRestrictionNumericMax.UseVisualStyleBackColor = true;
            this.checkBoxRestrictionNumericMax.CheckedChanged += new System.EventHandler(this.checkBoxRestrictionNumericMax_CheckedChanged);
            // 
            // checkBoxRestrictionNumericDecimal
            // 
            this.checkBoxRestrictionNumericDecimal.AutoSize = true;
            this.tableLayoutPanelRestrictionNumeric.SetColumnSpan(this.checkBoxRestrictionNumericDecimal, 2);
            this.checkBoxRestrictionNumericDecimal.Location = new System.Drawing.Point(3, 3);
            this.checkBoxRestrictionNumericDecimal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxRestrictionNumericDecimal.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxRestrictionNumericDecimal.Name = "checkBoxRestrictionNumericDecimal";
            this.checkBoxRestrictionNumericDecimal.Size = new System.Drawing.Size(89, 18);
            this.checkBoxRestrictionNumericDecimal.TabIndex = 9;
            this.checkBoxRestrictionNumericDecimal.Text = "Dezimalzahl";
            this.checkBoxRestrictionNumericDecimal.UseVisualStyleBackColor = true;
            // 
            // checkBoxRestrictionNumericMin
            // 
            this.checkBoxRestrictionNumericMin.AutoSize = true;
            this.checkBoxRestrictionNumericMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxRestrictionNumericMin.Location = new System.Drawing.Point(3, 27);
            this.checkBoxRestrictionNumericMin.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxRestrictionNumericMin.Name = "checkBoxRestrictionNumericMin";
            this.checkBoxRestrictionNumericMin.Size = new System.Drawing.Size(84, 24);
            this.checkBoxRestrictionNumericMin.TabIndex = 10;
            this.checkBoxRestrictionNumericMin.Text = "Minimum";
            this.checkBoxRestrictionNumericMin.UseVisualStyleBackColor = true;
            this.checkBoxRestrictionNumericMin.CheckedChanged += new System.EventHandler(this.checkBoxRestrictionNumericMin_CheckedChanged);
            // 
            // textBoxRestrictionNumericMin
            // 
            this.textBoxRestrictionNumericMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRestrictionNumericMin.Enabled = false;
            this.textBoxRestrictionNumericMin.Location = new System.Drawing.Point(93, 27);
            this.textBoxRestrictionNumericMin.Name = "textBoxRestrictionNumericMin";
            this.textBoxRestrictionNumericMin.TabIndex = 11;
            // 
            // flowLayoutPanelRestrictionNumericMin
            // 
            this.tableLayoutPanelRestrictionNumeric.SetColumnSpan(this.flowLayoutPanelRestrictionNumericMin, 2);
            this.flowLayoutPanelRestrictionNumericMin.Controls.Add(this.radioButtonRestrictionNumericMinInkl);
            this.flowLayoutPanelRestrictionNumericMin.Controls.Add(this.radioButtonRestrictionNumericMinExkl);
            this.flowLayoutPanelRestrictionNumericMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelRestrictionNumericMin.Location = new System.Drawing.Point(210, 24);
            this.flowLayoutPanelRestrictionNumericMin.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelRestrictionNumericMin.Name = "flowLayoutPanelRestrictionNumericMin";
            this.flowLayoutPanelRestrictionNumericMin.Size = new System.Drawing.Size(140, 30);
            this.flowLayoutPanelRestrictionNumericMin.TabIndex = 18;
            // 
            // radioButtonRestrictionNumericMinInkl
            // 
            this.radioButtonRestrictionNumericMinInkl.AutoSize = true;
            this.radioButtonRestrictionNumericMinInkl.Checked = true;
            this.radioButtonRestrictionNumericMinInkl.Enabled = false;
            this.radioButtonRestrictionNumericMinInkl.Location = new System.Drawing.Point(3, 3);
            this.radioButtonRestrictionNumericMinInkl.Name = "radioButtonRestrictionNumericMinInkl";
            this.radioButtonRestrictionNumericMinInkl.Size = new System.Drawing.Size(44, 19);
            this.radioButtonRestrictionNumericMinInkl.TabIndex = 14;
            this.radioButtonRestrictionNumericMinInkl.TabStop = true;
            this.radioButtonRestrictionNumericMinInkl.Text = "inkl";
            this.radioButtonRestrictionNumericMinInkl.UseVisualStyleBackColor = true;
            // 
            // radioButtonRestrictionNumericMinExkl
            // 
            this.radioButtonRestrictionNumericMinExkl.AutoSize = true;
            this.radioButtonRestrictionNumericMinExkl.Enabled = false;
            this.radioButtonRestrictionNumericMinExkl.Location = new System.Drawing.Point(53, 3);
            this.radioButtonRestrictionNumericMinExkl.Name = "radioButtonRestrictionNumericMinExkl";
            this.radioButtonRestrictionNumericMinExkl.Size = new System.Drawing.Size(45, 19);
            this.radioButtonRestrictionNumericMinExkl.TabIndex = 15;
            this.radioButtonRestrictionNumericMinExkl.Text = "exkl";
            this.radioButtonRestrictionNumericMinExkl.UseVisualStyleBackColor = true;
            // 
            // checkBoxAnnotation
            // 
            this.checkBoxAnnotation.AutoSize = true;
            this.checkBoxAnnotation.Enabled = false;
            this.checkBoxAnnotation.Location = new System.Drawing.Point(3, 325);
            this.checkBoxAnnotation.Name = "checkBoxAnnotation";
            this.checkBoxAnnotation.Size = new System.Drawing.Size(89, 19);
            this.checkBoxAnnotation.TabIndex = 11;
            this.checkBoxAnnotation.Text = "Anmerkung";
            this.checkBoxAnnotation.UseVisualStyleBackColor = true;
            this.checkBoxAnnotation.CheckedChanged += new System.EventHandler(this.checkBoxAnnotation_CheckedChanged);
            this.checkBoxAnnotation.EnabledChanged += new System.EventHandler(this.checkBoxAnnotation_CheckedChanged);
            // 
            // textBoxAnnotation
            // 
            this.textBoxAnnotation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAnnotation.Enabled = false;
            this.textBoxAnnotation.Location = new System.Drawing.Point(109, 325);
            this.textBoxAnnotation.Multiline = true;
            this.textBoxAnnotation.Name = "textBoxAnnotation";
            this.textBoxAnnotation.TabIndex = 12;
            // 
            // IdsValueControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "IdsValueControl";
            this.Size = new System.Drawing.Size(647, 402);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanelRestrictionVerbal.ResumeLayout(false);
            this.tableLayoutPanelRestrictionVerbal.PerformLayout();
            this.tableLayoutPanelRestrictionNumeric.ResumeLayout(false);
            this.tableLayoutPanelRestrictionNumeric.PerformLayout();
            this.flowLayoutPanelRestrictionNumericMax.ResumeLayout(false);
            this.flowLayoutPanelRestrictionNumericMax.PerformLayout();
            this.flowLayoutPanelRestrictionNumericMin.ResumeLayout(false);
            this.flowLayoutPanelRestrictionNumericMin.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRestrictionNumeric;
        private System.Windows.Forms.RadioButton radioButtonSimple;
        private System.Windows.Forms.RadioButton radioButtonRestrictionVerbal;
        private System.Windows.Forms.ListBox listBoxAllowedValuesVerbal;
        private LanbeVio.UiControls.SydanixTextBox textBoxSimple;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRestrictionVerbal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private LanbeVio.UiControls.SydanixTextBox textBoxValueVerbal;
        private LanbeVio.UiControls.AvaButton buttonAddValueVerbal;
        private LanbeVio.UiControls.AvaButton buttonRemoveValueVerbal;
        private System.Windows.Forms.RadioButton radioButtonRestrictionNumeric;
        private System.Windows.Forms.CheckBox checkBoxRestrictionNumericDecimal;
        private System.Windows.Forms.RadioButton radioButtonPatternVerbal;
        private System.Windows.Forms.RadioButton radioButtonValueVerbal;
        private System.Windows.Forms.CheckBox checkBoxRestrictionVerbalMinLength;
        private LanbeVio.UiControls.SydanixTextBox textBoxRestrictionVerbalMinLength;
        private System.Windows.Forms.CheckBox checkBoxRestrictionVerbalMaxLength;
        private LanbeVio.UiControls.SydanixTextBox textBoxRestrictionVerbalMaxLength;
        private LanbeVio.UiControls.SydanixTextBox textBoxRestrictionNumericMax;
        private System.Windows.Forms.CheckBox checkBoxRestrictionNumericMax;
        private System.Windows.Forms.CheckBox checkBoxRestrictionNumericMin;
        private LanbeVio.UiControls.SydanixTextBox textBoxRestrictionNumericMin;
        private System.Windows.Forms.RadioButton radioButtonRestrictionNumericMinInkl;
        private System.Windows.Forms.RadioButton radioButtonRestrictionNumericMinExkl;
        private System.Windows.Forms.RadioButton radioButtonRestrictionNumericMaxInkl;
        private System.Windows.Forms.RadioButton radioButtonRestrictionNumericMaxExkl;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRestrictionNumericMax;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRestrictionNumericMin;
        private System.Windows.Forms.CheckBox checkBoxAnnotation;
        private LanbeVio.UiControls.SydanixTextBox textBoxAnnotation;
    }
}
