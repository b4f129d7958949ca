namespace AVAKalkulation.K7 {
    partial class CalcLineControlVariable {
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
            textBoxVariable = new LanbeVio.UiControls.SydanixTextBox();
            label1 = new Label();
            labelValue = new Label();
            textBoxAnsatz = new LanbeVio.UiControls.SydanixTextBox();
            textBoxValue = new LanbeVio.UiControls.SydanixMengenTextBox();
            textBoxBezeichnung = new LanbeVio.UiControls.SydanixTextBox();
            label2 = new Label();
            label3 = new Label();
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
            tableLayoutPanel1.Controls.Add(textBoxVariable, 1, 0);
            tableLayoutPanel1.Controls.Add(label1, 0, 1);
            tableLayoutPanel1.Controls.Add(labelValue, 0, 2);
            tableLayoutPanel1.Controls.Add(textBoxAnsatz, 1, 2);
            tableLayoutPanel1.Controls.Add(textBoxValue, 1, 3);
            tableLayoutPanel1.Controls.Add(textBoxBezeichnung, 1, 1);
            tableLayoutPanel1.Controls.Add(label2, 0, 3);
            tableLayoutPanel1.Controls.Add(label3, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 66F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.Size = new Size(527, 302);
            tableLayoutPanel1.TabIndex = 11;
            // 
            // textBoxVariable
            // 
            textBoxVariable.CharacterCasing = CharacterCasing.Upper;
            textBoxVariable.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxVariable.Location = new Point(94, 3);
            textBoxVariable.Margin = new Padding(3);
            textBoxVariable.Name = "textBoxVariable";
            textBoxVariable.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(4, 30);
            label1.Margin = new Padding(3, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new Size(82, 30);
            label1.TabIndex = 8;
            label1.Text = "Bezeichnung";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelValue
            // 
            labelValue.AutoSize = true;
            labelValue.Dock = DockStyle.Fill;
            labelValue.Location = new Point(4, 60);
            labelValue.Margin = new Padding(3, 0, 3, 0);
            labelValue.Name = "labelValue";
            labelValue.Size = new Size(82, 66);
            labelValue.TabIndex = 14;
            labelValue.Text = "Ansatz";
            labelValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxAnsatz
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxAnsatz, 3);
            textBoxAnsatz.Dock = DockStyle.Fill;
            textBoxAnsatz.Location = new Point(94, 63);
            textBoxAnsatz.Margin = new Padding(3);
            textBoxAnsatz.Multiline = true;
            textBoxAnsatz.Name = "textBoxAnsatz";
            textBoxAnsatz.TabIndex = 3;
            textBoxAnsatz.UserInputChanged += textBoxAnsatz_UserInputChanged;
            // 
            // textBoxValue
            // 
            textBoxValue.CharacterCasing = CharacterCasing.Upper;
            textBoxValue.DecimalDigits = 4;
            textBoxValue.DecimalValue = 0.0000M;
            textBoxValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxValue.Location = new Point(94, 129);
            textBoxValue.Margin = new Padding(3);
            textBoxValue.Name = "textBoxValue";
            textBoxValue.ReadOnly = true;
            textBoxValue.TabIndex = 17;
            textBoxValue.TabStop = false;
            textBoxValue.Text = "0.0000";
            // 
            // textBoxBezeichnung
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxBezeichnung, 3);
            textBoxBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxBezeichnung.Location = new Point(94, 33);
            textBoxBezeichnung.Margin = new Padding(3);
            textBoxBezeichnung.Name = "textBoxBezeichnung";
            textBoxBezeichnung.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(4, 126);
            label2.Margin = new Padding(3, 0, 3, 0);
            label2.Name = "label2";
            label2.Size = new Size(82, 30);
            label2.TabIndex = 19;
            label2.Text = "Wert";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Location = new Point(4, 0);
            label3.Margin = new Padding(3, 0, 3, 0);
            label3.Name = "label3";
            label3.Size = new Size(82, 30);
            label3.TabIndex = 20;
            label3.Text = "Variable";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CalcLineControlVariable
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Margin = new Padding(3);
            Name = "CalcLineControlVariable";
            Size = new Size(527, 302);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label labelValue;
        private LanbeVio.UiControls.SydanixTextBox textBoxAnsatz;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxValue;
        private LanbeVio.UiControls.SydanixTextBox textBoxBezeichnung;
        private Label label2;
        private LanbeVio.UiControls.SydanixTextBox textBoxVariable;
        private Label label3;
    }
}
