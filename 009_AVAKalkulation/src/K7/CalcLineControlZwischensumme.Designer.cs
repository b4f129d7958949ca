namespace AVAKalkulation.K7
{
    partial class CalcLineControlZwischensumme
    {
        /// <summary> 
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        ///  Clean up any resources being used.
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

        #region Designer generated code

        /// <summary> 
        ///  Required method for Designer support - do not modify 
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            label1 = new Label();
            labelValue = new Label();
            textBoxFormulaResult = new LanbeVio.UiControls.SydanixMengenTextBox();
            textBoxVariable = new LanbeVio.UiControls.SydanixTextBox();
            textBoxName = new LanbeVio.UiControls.SydanixTextBox();
            label2 = new Label();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 90F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 140F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 124F));
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(labelValue, 0, 1);
            tableLayoutPanel1.Controls.Add(textBoxFormulaResult, 1, 1);
            tableLayoutPanel1.Controls.Add(textBoxVariable, 1, 2);
            tableLayoutPanel1.Controls.Add(textBoxName, 1, 0);
            tableLayoutPanel1.Controls.Add(label2, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.Size = new Size(527, 302);
            tableLayoutPanel1.TabIndex = 11;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(4, 0);
            label1.Margin = new Padding(3, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new Size(82, 30);
            label1.TabIndex = 8;
            label1.Text = "Name";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelValue
            // 
            labelValue.AutoSize = true;
            labelValue.Dock = DockStyle.Fill;
            labelValue.Location = new Point(4, 30);
            labelValue.Margin = new Padding(3, 0, 3, 0);
            labelValue.Name = "labelValue";
            labelValue.Size = new Size(82, 30);
            labelValue.TabIndex = 14;
            labelValue.Text = "Wert";
            labelValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxFormulaResult
            // 
            textBoxFormulaResult.DecimalDigits = 3;
            textBoxFormulaResult.DecimalValue = 0.000M;
            textBoxFormulaResult.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxFormulaResult.Location = new Point(94, 33);
            textBoxFormulaResult.Margin = new Padding(3);
            textBoxFormulaResult.Name = "textBoxFormulaResult";
            textBoxFormulaResult.TabIndex = 2;
            // 
            // textBoxVariable
            // 
            textBoxVariable.CharacterCasing = CharacterCasing.Upper;
            textBoxVariable.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxVariable.Location = new Point(94, 63);
            textBoxVariable.Margin = new Padding(3);
            textBoxVariable.Name = "textBoxVariable";
            textBoxVariable.TabIndex = 3;
            // 
            // textBoxName
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxName, 3);
            textBoxName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxName.Location = new Point(94, 3);
            textBoxName.Margin = new Padding(3);
            textBoxName.Name = "textBoxName";
            textBoxName.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(4, 60);
            label2.Margin = new Padding(3, 0, 3, 0);
            label2.Name = "label2";
            label2.Size = new Size(82, 30);
            label2.TabIndex = 19;
            label2.Text = "Variable";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CalcLineControlZwischensumme
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Margin = new Padding(3);
            Name = "CalcLineControlZwischensumme";
            Size = new Size(527, 302);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label labelValue;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxFormulaResult;
        private LanbeVio.UiControls.SydanixTextBox textBoxVariable;
        private LanbeVio.UiControls.SydanixTextBox textBoxName;
        private Label label2;
    }
}
