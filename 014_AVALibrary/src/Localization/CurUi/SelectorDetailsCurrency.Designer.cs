namespace AVALibrary.Localization.CurUi
{
    partial class SelectorDetailsCurrency
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectorDetailsCurrency));
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            textBoxPrintAppearance = new LanbeVio.UiControls.SydanixTextBox();
            labelPritnAppearance = new System.Windows.Forms.Label();
            checkBoxFixedConvertionRatio = new System.Windows.Forms.CheckBox();
            label1 = new System.Windows.Forms.Label();
            textBoxConvertionRatio = new LanbeVio.UiControls.SydanixMengenTextBox();
            buttonFromInternet = new LanbeVio.UiControls.AvaButton();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel.Controls.Add(textBoxPrintAppearance, 0, 1);
            tableLayoutPanel.Controls.Add(labelPritnAppearance, 0, 0);
            tableLayoutPanel.Controls.Add(checkBoxFixedConvertionRatio, 0, 3);
            tableLayoutPanel.Controls.Add(label1, 0, 2);
            tableLayoutPanel.Controls.Add(textBoxConvertionRatio, 0, 4);
            tableLayoutPanel.Controls.Add(buttonFromInternet, 0, 5);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 6;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Size = new System.Drawing.Size(146, 237);
            tableLayoutPanel.TabIndex = 22;
            // 
            // textBoxPrintAppearance
            // 
            textBoxPrintAppearance.Location = new System.Drawing.Point(3, 22);
            textBoxPrintAppearance.MaxLength = 20;
            textBoxPrintAppearance.Name = "textBoxPrintAppearance";
            textBoxPrintAppearance.Size = new System.Drawing.Size(100, 24);
            textBoxPrintAppearance.TabIndex = 0;
            // 
            // labelPritnAppearance
            // 
            labelPritnAppearance.AutoSize = true;
            labelPritnAppearance.Location = new System.Drawing.Point(3, 0);
            labelPritnAppearance.Name = "labelPritnAppearance";
            labelPritnAppearance.Size = new System.Drawing.Size(70, 13);
            labelPritnAppearance.TabIndex = 1;
            labelPritnAppearance.Text = "Druckansicht";
            // 
            // checkBoxFixedConvertionRatio
            // 
            checkBoxFixedConvertionRatio.AutoSize = true;
            checkBoxFixedConvertionRatio.Checked = true;
            checkBoxFixedConvertionRatio.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxFixedConvertionRatio.Location = new System.Drawing.Point(3, 69);
            checkBoxFixedConvertionRatio.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxFixedConvertionRatio.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxFixedConvertionRatio.Name = "checkBoxFixedConvertionRatio";
            checkBoxFixedConvertionRatio.Size = new System.Drawing.Size(69, 15);
            checkBoxFixedConvertionRatio.TabIndex = 2;
            checkBoxFixedConvertionRatio.Text = "fixer Kurs";
            checkBoxFixedConvertionRatio.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 46);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(100, 20);
            label1.TabIndex = 3;
            label1.Text = "Wechselkurs";
            label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBoxConvertionRatio
            // 
            textBoxConvertionRatio.DecimalDigits = 8;
            textBoxConvertionRatio.DecimalValue = new decimal(new int[] { 1, 0, 0, 0 });
            textBoxConvertionRatio.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxConvertionRatio.Location = new System.Drawing.Point(3, 90);
            textBoxConvertionRatio.MaxLength = 25;
            textBoxConvertionRatio.Name = "textBoxConvertionRatio";
            textBoxConvertionRatio.TabIndex = 4;
            textBoxConvertionRatio.Text = "1";
            // 
            // buttonFromInternet
            // 
            buttonFromInternet.Location = new System.Drawing.Point(3, 117);
            buttonFromInternet.Name = "buttonFromInternet";
            buttonFromInternet.TabIndex = 5;
            buttonFromInternet.Role = LanbeVio.UiControls.ButtonRole.Positive;
            buttonFromInternet.Text = resources.GetString("buttonFromInternet.Text");
            buttonFromInternet.UseVisualStyleBackColor = true;
            buttonFromInternet.Click += ButtonFromInternet_Click;
            // 
            // SelectorDetailsCurrency
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "CurrencyDetails";
            Size = new System.Drawing.Size(146, 237);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private LanbeVio.UiControls.SydanixTextBox textBoxPrintAppearance;
        private System.Windows.Forms.Label labelPritnAppearance;
        private System.Windows.Forms.CheckBox checkBoxFixedConvertionRatio;
        private System.Windows.Forms.Label label1;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxConvertionRatio;
        private LanbeVio.UiControls.AvaButton buttonFromInternet;
    }
}
