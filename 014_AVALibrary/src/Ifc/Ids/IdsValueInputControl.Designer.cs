namespace AVALibrary.Ifc.Ids
{
    partial class IdsValueInputControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton radioButtonSimpleValue;
        private System.Windows.Forms.RadioButton radioButtonValueList;
        private System.Windows.Forms.RadioButton radioButtonNumericRestriction;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
        private System.Windows.Forms.DataGridView dataGridViewMultiValue;
        private LanbeVio.UiControls.SydanixTextBox textBoxSimple;
        private System.Windows.Forms.CheckBox checkBoxMinimum;
        private System.Windows.Forms.RadioButton radioButtonGreater;
        private System.Windows.Forms.RadioButton radioButtonGreaterEqual;
        private LanbeVio.UiControls.SydanixTextBox textBoxMinimum;
        private System.Windows.Forms.CheckBox checkBoxMaximum;
        private System.Windows.Forms.GroupBox groupBoxMinimum;
        private System.Windows.Forms.GroupBox groupBoxMaximum;
        private LanbeVio.UiControls.SydanixTextBox textBoxMaximum;
        private System.Windows.Forms.RadioButton radioButtonSmaller;
        private System.Windows.Forms.RadioButton radioButtonSmallerEqual;
        private System.Windows.Forms.Panel panelNumeric;
        private System.Windows.Forms.DataGridViewTextBoxColumn Wert;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnIsPattern;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.radioButtonSimpleValue = new System.Windows.Forms.RadioButton();
            this.radioButtonValueList = new System.Windows.Forms.RadioButton();
            this.radioButtonNumericRestriction = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            this.panelNumeric = new System.Windows.Forms.Panel();
            this.checkBoxMinimum = new System.Windows.Forms.CheckBox();
            this.groupBoxMaximum = new System.Windows.Forms.GroupBox();
            this.textBoxMaximum = new LanbeVio.UiControls.SydanixTextBox();
            this.radioButtonSmaller = new System.Windows.Forms.RadioButton();
            this.radioButtonSmallerEqual = new System.Windows.Forms.RadioButton();
            this.checkBoxMaximum = new System.Windows.Forms.CheckBox();
            this.groupBoxMinimum = new System.Windows.Forms.GroupBox();
            this.textBoxMinimum = new LanbeVio.UiControls.SydanixTextBox();
            this.radioButtonGreater = new System.Windows.Forms.RadioButton();
            this.radioButtonGreaterEqual = new System.Windows.Forms.RadioButton();
            this.dataGridViewMultiValue = new System.Windows.Forms.DataGridView();
            this.Wert = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnIsPattern = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnIsPattern.Name = "columnIsPattern";
            this.columnIsPattern.HeaderText = new System.ComponentModel.ComponentResourceManager(typeof(IdsValueInputControl)).GetString("PatternHeader");
            this.columnIsPattern.Width = 60;
            this.columnIsPattern.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.textBoxSimple = new LanbeVio.UiControls.SydanixTextBox();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelContent.SuspendLayout();
            this.panelNumeric.SuspendLayout();
            this.groupBoxMaximum.SuspendLayout();
            this.groupBoxMinimum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMultiValue)).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            //
            // radioButtonSimpleValue
            //
            this.radioButtonSimpleValue.AutoSize = true;
            this.radioButtonSimpleValue.Location = new System.Drawing.Point(3, 3);
            this.radioButtonSimpleValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonSimpleValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonSimpleValue.Name = "radioButtonSimpleValue";
            this.radioButtonSimpleValue.Size = new System.Drawing.Size(50, 19);
            this.radioButtonSimpleValue.TabIndex = 0;
            this.radioButtonSimpleValue.Text = "Wert";
            this.radioButtonSimpleValue.UseVisualStyleBackColor = true;
            this.radioButtonSimpleValue.CheckedChanged += new System.EventHandler(this.radioButtonSimpleValue_CheckedChanged);
            //
            // radioButtonValueList
            //
            this.radioButtonValueList.AutoSize = true;
            this.radioButtonValueList.Location = new System.Drawing.Point(3, 33);
            this.radioButtonValueList.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.radioButtonValueList.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonValueList.Name = "radioButtonValueList";
            this.radioButtonValueList.Size = new System.Drawing.Size(49, 19);
            this.radioButtonValueList.TabIndex = 1;
            this.radioButtonValueList.Text = "Liste";
            this.radioButtonValueList.UseVisualStyleBackColor = true;
            this.radioButtonValueList.CheckedChanged += new System.EventHandler(this.radioButtonValueList_CheckedChanged);
            //
            // radioButtonNumericRestriction
            //
            this.radioButtonNumericRestriction.AutoSize = true;
            this.radioButtonNumericRestriction.Location = new System.Drawing.Point(3, 63);
            this.radioButtonNumericRestriction.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonNumericRestriction.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonNumericRestriction.Name = "radioButtonNumericRestriction";
            this.radioButtonNumericRestriction.Size = new System.Drawing.Size(103, 34);
            this.radioButtonNumericRestriction.TabIndex = 2;
            this.radioButtonNumericRestriction.Text = "Numerische \r\nEinschränkung";
            this.radioButtonNumericRestriction.UseVisualStyleBackColor = true;
            this.radioButtonNumericRestriction.CheckedChanged += new System.EventHandler(this.radioButtonNumericRestriction_CheckedChanged);
            //
            // tableLayoutPanelContent
            //
            this.tableLayoutPanelContent.ColumnCount = 1;
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContent.Controls.Add(this.panelNumeric, 0, 2);
            this.tableLayoutPanelContent.Controls.Add(this.dataGridViewMultiValue, 0, 1);
            this.tableLayoutPanelContent.Controls.Add(this.textBoxSimple, 0, 0);
            this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new System.Drawing.Point(123, 3);
            this.tableLayoutPanelContent.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 3;
            this.tableLayoutPanelMain.SetRowSpan(this.tableLayoutPanelContent, 4);
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanelContent.Size = new System.Drawing.Size(317, 166);
            this.tableLayoutPanelContent.TabIndex = 3;
            //
            // panelNumeric
            //
            this.panelNumeric.Controls.Add(this.checkBoxMinimum);
            this.panelNumeric.Controls.Add(this.groupBoxMaximum);
            this.panelNumeric.Controls.Add(this.checkBoxMaximum);
            this.panelNumeric.Controls.Add(this.groupBoxMinimum);
            this.panelNumeric.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNumeric.Location = new System.Drawing.Point(0, -14);
            this.panelNumeric.Margin = new System.Windows.Forms.Padding(0);
            this.panelNumeric.MinimumSize = new System.Drawing.Size(0, 0);
            this.panelNumeric.Name = "panelNumeric";
            this.panelNumeric.Size = new System.Drawing.Size(317, 180);
            this.panelNumeric.TabIndex = 14;
            //
            // checkBoxMinimum
            //
            this.checkBoxMinimum.AutoSize = true;
            this.checkBoxMinimum.Location = new System.Drawing.Point(3, 40);
            this.checkBoxMinimum.Name = "checkBoxMinimum";
            this.checkBoxMinimum.Size = new System.Drawing.Size(79, 19);
            this.checkBoxMinimum.TabIndex = 4;
            this.checkBoxMinimum.Text = "Minimum";
            this.checkBoxMinimum.UseVisualStyleBackColor = true;
            this.checkBoxMinimum.CheckedChanged += new System.EventHandler(this.checkBoxMinimum_CheckedEnabledChanged);
            this.checkBoxMinimum.EnabledChanged += new System.EventHandler(this.checkBoxMinimum_CheckedEnabledChanged);
            //
            // groupBoxMaximum
            //
            this.groupBoxMaximum.Controls.Add(this.textBoxMaximum);
            this.groupBoxMaximum.Controls.Add(this.radioButtonSmaller);
            this.groupBoxMaximum.Controls.Add(this.radioButtonSmallerEqual);
            this.groupBoxMaximum.Enabled = false;
            this.groupBoxMaximum.Location = new System.Drawing.Point(89, 83);
            this.groupBoxMaximum.Name = "groupBoxMaximum";
            this.groupBoxMaximum.Size = new System.Drawing.Size(173, 74);
            this.groupBoxMaximum.TabIndex = 13;
            this.groupBoxMaximum.TabStop = false;
            //
            // textBoxMaximum
            //
            this.textBoxMaximum.Location = new System.Drawing.Point(66, 35);
            this.textBoxMaximum.Name = "textBoxMaximum";
            this.textBoxMaximum.Size = new System.Drawing.Size(100, 24);
            this.textBoxMaximum.TabIndex = 7;
            //
            // radioButtonSmaller
            //
            this.radioButtonSmaller.AutoSize = true;
            this.radioButtonSmaller.Location = new System.Drawing.Point(19, 49);
            this.radioButtonSmaller.Name = "radioButtonSmaller";
            this.radioButtonSmaller.Size = new System.Drawing.Size(33, 19);
            this.radioButtonSmaller.TabIndex = 5;
            this.radioButtonSmaller.Text = "<";
            this.radioButtonSmaller.UseVisualStyleBackColor = true;
            //
            // radioButtonSmallerEqual
            //
            this.radioButtonSmallerEqual.AutoSize = true;
            this.radioButtonSmallerEqual.Checked = true;
            this.radioButtonSmallerEqual.Location = new System.Drawing.Point(19, 24);
            this.radioButtonSmallerEqual.Name = "radioButtonSmallerEqual";
            this.radioButtonSmallerEqual.Size = new System.Drawing.Size(41, 19);
            this.radioButtonSmallerEqual.TabIndex = 6;
            this.radioButtonSmallerEqual.TabStop = true;
            this.radioButtonSmallerEqual.Text = "<=";
            this.radioButtonSmallerEqual.UseVisualStyleBackColor = true;
            //
            // checkBoxMaximum
            //
            this.checkBoxMaximum.AutoSize = true;
            this.checkBoxMaximum.Location = new System.Drawing.Point(2, 118);
            this.checkBoxMaximum.Name = "checkBoxMaximum";
            this.checkBoxMaximum.Size = new System.Drawing.Size(80, 19);
            this.checkBoxMaximum.TabIndex = 8;
            this.checkBoxMaximum.Text = "Maximum";
            this.checkBoxMaximum.UseVisualStyleBackColor = true;
            this.checkBoxMaximum.CheckedChanged += new System.EventHandler(this.checkBoxMaximum_CheckedEnabledChanged);
            this.checkBoxMaximum.EnabledChanged += new System.EventHandler(this.checkBoxMaximum_CheckedEnabledChanged);
            //
            // groupBoxMinimum
            //
            this.groupBoxMinimum.Controls.Add(this.textBoxMinimum);
            this.groupBoxMinimum.Controls.Add(this.radioButtonGreater);
            this.groupBoxMinimum.Controls.Add(this.radioButtonGreaterEqual);
            this.groupBoxMinimum.Enabled = false;
            this.groupBoxMinimum.Location = new System.Drawing.Point(89, 3);
            this.groupBoxMinimum.Name = "groupBoxMinimum";
            this.groupBoxMinimum.Size = new System.Drawing.Size(173, 74);
            this.groupBoxMinimum.TabIndex = 12;
            this.groupBoxMinimum.TabStop = false;
            //
            // textBoxMinimum
            //
            this.textBoxMinimum.Location = new System.Drawing.Point(66, 35);
            this.textBoxMinimum.Name = "textBoxMinimum";
            this.textBoxMinimum.Size = new System.Drawing.Size(100, 24);
            this.textBoxMinimum.TabIndex = 7;
            //
            // radioButtonGreater
            //
            this.radioButtonGreater.AutoSize = true;
            this.radioButtonGreater.Location = new System.Drawing.Point(19, 49);
            this.radioButtonGreater.Name = "radioButtonGreater";
            this.radioButtonGreater.Size = new System.Drawing.Size(33, 19);
            this.radioButtonGreater.TabIndex = 5;
            this.radioButtonGreater.Text = ">";
            this.radioButtonGreater.UseVisualStyleBackColor = true;
            //
            // radioButtonGreaterEqual
            //
            this.radioButtonGreaterEqual.AutoSize = true;
            this.radioButtonGreaterEqual.Checked = true;
            this.radioButtonGreaterEqual.Location = new System.Drawing.Point(18, 22);
            this.radioButtonGreaterEqual.Name = "radioButtonGreaterEqual";
            this.radioButtonGreaterEqual.Size = new System.Drawing.Size(41, 19);
            this.radioButtonGreaterEqual.TabIndex = 6;
            this.radioButtonGreaterEqual.TabStop = true;
            this.radioButtonGreaterEqual.Text = ">=";
            this.radioButtonGreaterEqual.UseVisualStyleBackColor = true;
            //
            // dataGridViewMultiValue
            //
            this.dataGridViewMultiValue.AllowUserToResizeColumns = false;
            this.dataGridViewMultiValue.AllowUserToResizeRows = false;
            this.dataGridViewMultiValue.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMultiValue.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewMultiValue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMultiValue.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Wert, this.columnIsPattern });
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMultiValue.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMultiValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMultiValue.Location = new System.Drawing.Point(3, 33);
            this.dataGridViewMultiValue.Name = "dataGridViewMultiValue";
            this.dataGridViewMultiValue.Size = new System.Drawing.Size(311, 1);
            this.dataGridViewMultiValue.TabIndex = 0;
            //
            // Wert
            //
            this.Wert.HeaderText = "Wert";
            this.Wert.Name = "Wert";
            //
            // textBoxSimple
            //
            this.textBoxSimple.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxSimple.Location = new System.Drawing.Point(3, 3);
            this.textBoxSimple.Name = "textBoxSimple";
            this.textBoxSimple.TabIndex = 1;
            //
            // tableLayoutPanelMain
            //
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.radioButtonSimpleValue, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelContent, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.radioButtonValueList, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.radioButtonNumericRestriction, 0, 2);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 4;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(443, 172);
            this.tableLayoutPanelMain.TabIndex = 4;
            //
            // IdsValueInputControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "IdsValueInputControl";
            this.Size = new System.Drawing.Size(443, 172);
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.panelNumeric.ResumeLayout(false);
            this.panelNumeric.PerformLayout();
            this.groupBoxMaximum.ResumeLayout(false);
            this.groupBoxMaximum.PerformLayout();
            this.groupBoxMinimum.ResumeLayout(false);
            this.groupBoxMinimum.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMultiValue)).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
