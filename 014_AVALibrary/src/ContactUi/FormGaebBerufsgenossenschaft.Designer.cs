namespace AVALibrary.ContactUi
{
    partial class FormGaebBerufsgenossenschaft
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

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            label1 = new Label();
            label5 = new Label();
            dateTimePickerMitgliedSince = new DateTimePicker();
            checkBoxMitgliedSince = new CheckBox();
            textBoxGenossenschaftsname = new LanbeVio.UiControls.AbisTextBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            buttonOk = new LanbeVio.UiControls.AvaButton();
            buttonCancel = new LanbeVio.UiControls.AvaButton();
            textBoxMitgliedsnummer = new LanbeVio.UiControls.AbisTextBox();
            avaErrorProv = new LanbeVio.UiControls.AvaErrorProvider();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProv).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(label5, 0, 1);
            tableLayoutPanel1.Controls.Add(dateTimePickerMitgliedSince, 1, 2);
            tableLayoutPanel1.Controls.Add(checkBoxMitgliedSince, 0, 2);
            tableLayoutPanel1.Controls.Add(textBoxGenossenschaftsname, 1, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 4);
            tableLayoutPanel1.Controls.Add(textBoxMitgliedsnummer, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(597, 136);
            tableLayoutPanel1.TabIndex = 17;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(4, 0);
            label1.Margin = new Padding(3, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new Size(132, 30);
            label1.TabIndex = 57;
            label1.Text = "Berufsgenossenschaft";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = DockStyle.Fill;
            label5.Location = new Point(4, 30);
            label5.Margin = new Padding(3, 0, 3, 0);
            label5.Name = "label5";
            label5.Size = new Size(132, 30);
            label5.TabIndex = 56;
            label5.Text = "Mitgliedsnummer";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateTimePickerMitgliedSince
            // 
            dateTimePickerMitgliedSince.Dock = DockStyle.Fill;
            dateTimePickerMitgliedSince.Enabled = false;
            dateTimePickerMitgliedSince.Location = new Point(144, 63);
            dateTimePickerMitgliedSince.Margin = new Padding(4, 3, 23, 3);
            dateTimePickerMitgliedSince.Name = "dateTimePickerMitgliedSince";
            dateTimePickerMitgliedSince.Size = new Size(430, 23);
            dateTimePickerMitgliedSince.TabIndex = 56;
            // 
            // checkBoxMitgliedSince
            // 
            checkBoxMitgliedSince.AutoSize = true;
            checkBoxMitgliedSince.Anchor = AnchorStyles.Left;
            checkBoxMitgliedSince.Location = new Point(4, 63);
            checkBoxMitgliedSince.Margin = new Padding(3, 2, 3, 2);
            checkBoxMitgliedSince.Name = "checkBoxMitgliedSince";
            checkBoxMitgliedSince.Size = new Size(132, 24);
            checkBoxMitgliedSince.TabIndex = 57;
            checkBoxMitgliedSince.Text = "Mitglied seit";
            checkBoxMitgliedSince.UseVisualStyleBackColor = true;
            checkBoxMitgliedSince.CheckedChanged += checkBoxMitgliedSince_CheckedChanged;
            // 
            // textBoxGenossenschaftsname
            // 
            textBoxGenossenschaftsname.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxGenossenschaftsname.Location = new Point(144, 3);
            textBoxGenossenschaftsname.Margin = new Padding(4, 3, 23, 3);
            textBoxGenossenschaftsname.Name = "textBoxGenossenschaftsname";
            textBoxGenossenschaftsname.TabIndex = 5;
            textBoxGenossenschaftsname.UserInputChanged += textBoxGenossenschaftsname_UserInputChanged;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel1.SetColumnSpan(tableLayoutPanel2, 2);
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel2.Controls.Add(buttonOk, 1, 0);
            tableLayoutPanel2.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 106);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(597, 30);
            tableLayoutPanel2.TabIndex = 16;
            // 
            // buttonOk
            // 
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOk.Location = new Point(388, 3);
            buttonOk.Name = "buttonOk";
            buttonOk.TabIndex = 14;
            buttonOk.Text = "Okay";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += buttonOk_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(494, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 15;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // textBoxMitgliedsnummer
            // 
            textBoxMitgliedsnummer.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxMitgliedsnummer.Location = new Point(144, 33);
            textBoxMitgliedsnummer.Margin = new Padding(4, 3, 23, 3);
            textBoxMitgliedsnummer.Name = "textBoxMitgliedsnummer";
            textBoxMitgliedsnummer.TabIndex = 11;
            textBoxMitgliedsnummer.UserInputChanged += textBoxMitgliedsnummer_UserInputChanged;
            // 
            // avaErrorProv
            // 
            avaErrorProv.ContainerControl = this;
            // 
            // FormGaebBerufsgenossenschaft
            // 
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(597, 136);
            Controls.Add(tableLayoutPanel1);
            Margin = new Padding(3, 3, 3, 3);
            Name = "FormGaebBerufsgenossenschaft";
            Text = "Berufsgenossenschaft";
            FormClosing += FormGaebBerufsgenossenschaft_FormClosing;
            Load += FormGaebBerufsgenossenschaft_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)avaErrorProv).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private LanbeVio.UiControls.AbisTextBox textBoxGenossenschaftsname;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private LanbeVio.UiControls.AvaButton buttonOk;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private LanbeVio.UiControls.AbisTextBox textBoxMitgliedsnummer;
        private DateTimePicker dateTimePickerMitgliedSince;
        private CheckBox checkBoxMitgliedSince;
        private Label label1;
        private Label label5;
        private LanbeVio.UiControls.AvaErrorProvider avaErrorProv;
    }
}
