namespace AVALibrary.RichTextEdit.Luecken
{
	partial class AvaLueckenControl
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
            this.groupBoxSingle = new System.Windows.Forms.GroupBox();
            this.listBoxAuswahl = new System.Windows.Forms.ListBox();
            this.textBoxSingle = new LanbeVio.UiControls.AbisTextBox();
            this.groupBoxMulti = new System.Windows.Forms.GroupBox();
            this.avaTextControlMulti = new DevXEditor();
            this.groupBoxYesNo = new System.Windows.Forms.GroupBox();
            this.comboBoxYesno = new LanbeVio.UiControls.AvaComboBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxNumber = new System.Windows.Forms.GroupBox();
            this.listBoxAuswahlZahl = new System.Windows.Forms.ListBox();
            this.labelEinheit = new System.Windows.Forms.Label();
            this.checkBoxZahlSet = new System.Windows.Forms.CheckBox();
            this.labelDecimalPlaces = new System.Windows.Forms.Label();
            this.labelMin = new System.Windows.Forms.Label();
            this.labelMax = new System.Windows.Forms.Label();
            this.textBoxNumber = new LanbeVio.UiControls.AbisNumberTextBox();
            this.groupBoxDate = new System.Windows.Forms.GroupBox();
            this.checkBoxDateSet = new System.Windows.Forms.CheckBox();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
            this.groupBoxSingle.SuspendLayout();
            this.groupBoxMulti.SuspendLayout();
            this.groupBoxYesNo.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxNumber.SuspendLayout();
            this.groupBoxDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSingle
            // 
            this.groupBoxSingle.Controls.Add(this.listBoxAuswahl);
            this.groupBoxSingle.Controls.Add(this.textBoxSingle);
            this.groupBoxSingle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSingle.Location = new System.Drawing.Point(2, 307);
            this.groupBoxSingle.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxSingle.Name = "groupBoxSingle";
            this.groupBoxSingle.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxSingle.Size = new System.Drawing.Size(561, 174);
            this.groupBoxSingle.TabIndex = 0;
            this.groupBoxSingle.TabStop = false;
            this.groupBoxSingle.Text = "Einzeilig";
            // 
            // listBoxAuswahl
            // 
            this.listBoxAuswahl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.listBoxAuswahl.FormattingEnabled = true;
            this.listBoxAuswahl.ItemHeight = 15;
            this.listBoxAuswahl.Location = new System.Drawing.Point(6, 50);
            this.listBoxAuswahl.Margin = new System.Windows.Forms.Padding(2);
            this.listBoxAuswahl.Name = "listBoxAuswahl";
            this.listBoxAuswahl.Size = new System.Drawing.Size(550, 109);
            this.listBoxAuswahl.TabIndex = 1;
            // 
            // textBoxSingle
            // 
            this.textBoxSingle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSingle.DelayedTextChangedTimeout = 500;
            this.textBoxSingle.Location = new System.Drawing.Point(6, 21);
            this.textBoxSingle.Margin = new System.Windows.Forms.Padding(4, 3, 35, 3);
            this.textBoxSingle.MaxLength = 80;
            this.textBoxSingle.Name = "textBoxSingle";
            this.textBoxSingle.Size = new System.Drawing.Size(552, 24);
            this.textBoxSingle.TabIndex = 0;
            // 
            // groupBoxMulti
            // 
            this.groupBoxMulti.Controls.Add(this.avaTextControlMulti);
            this.groupBoxMulti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMulti.Location = new System.Drawing.Point(2, 2);
            this.groupBoxMulti.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxMulti.Name = "groupBoxMulti";
            this.groupBoxMulti.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxMulti.Size = new System.Drawing.Size(561, 301);
            this.groupBoxMulti.TabIndex = 1;
            this.groupBoxMulti.TabStop = false;
            this.groupBoxMulti.Text = "Mehrzeilig";
            // 
            // avaTextControlMulti
            // 
            this.avaTextControlMulti.AcceptsEscape = false;
            this.avaTextControlMulti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avaTextControlMulti.Location = new System.Drawing.Point(2, 18);
            this.avaTextControlMulti.Margin = new System.Windows.Forms.Padding(2);
            this.avaTextControlMulti.MinimumSize = new System.Drawing.Size(0, 0);
            this.avaTextControlMulti.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.Design;
            this.avaTextControlMulti.Name = "avaTextControlMulti";
            this.avaTextControlMulti.Padding = new System.Windows.Forms.Padding(2);
            this.avaTextControlMulti.Size = new System.Drawing.Size(557, 282);
            this.avaTextControlMulti.TabIndex = 0;
            // 
            // groupBoxYesNo
            // 
            this.groupBoxYesNo.Controls.Add(this.comboBoxYesno);
            this.groupBoxYesNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxYesNo.Location = new System.Drawing.Point(2, 524);
            this.groupBoxYesNo.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxYesNo.Name = "groupBoxYesNo";
            this.groupBoxYesNo.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxYesNo.Size = new System.Drawing.Size(561, 56);
            this.groupBoxYesNo.TabIndex = 2;
            this.groupBoxYesNo.TabStop = false;
            this.groupBoxYesNo.Text = "Ja / Nein";
            // 
            // comboBoxYesno
            // 
            this.comboBoxYesno.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxYesno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYesno.FormattingEnabled = true;
            this.comboBoxYesno.Location = new System.Drawing.Point(6, 20);
            this.comboBoxYesno.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxYesno.Name = "comboBoxYesno";
            this.comboBoxYesno.Size = new System.Drawing.Size(356, 24);
            this.comboBoxYesno.TabIndex = 0;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.groupBoxMulti, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxNumber, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.groupBoxYesNo, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.groupBoxSingle, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.groupBoxDate, 0, 5);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 305F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 178F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 178F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(565, 820);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // groupBoxNumber
            // 
            this.groupBoxNumber.Controls.Add(this.listBoxAuswahlZahl);
            this.groupBoxNumber.Controls.Add(this.labelEinheit);
            this.groupBoxNumber.Controls.Add(this.checkBoxZahlSet);
            this.groupBoxNumber.Controls.Add(this.labelDecimalPlaces);
            this.groupBoxNumber.Controls.Add(this.labelMin);
            this.groupBoxNumber.Controls.Add(this.labelMax);
            this.groupBoxNumber.Controls.Add(this.textBoxNumber);
            this.groupBoxNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxNumber.Location = new System.Drawing.Point(2, 584);
            this.groupBoxNumber.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxNumber.Name = "groupBoxNumber";
            this.groupBoxNumber.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxNumber.Size = new System.Drawing.Size(561, 174);
            this.groupBoxNumber.TabIndex = 4;
            this.groupBoxNumber.TabStop = false;
            this.groupBoxNumber.Text = "Nummer";
            // 
            // listBoxAuswahlZahl
            // 
            this.listBoxAuswahlZahl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.listBoxAuswahlZahl.FormattingEnabled = true;
            this.listBoxAuswahlZahl.ItemHeight = 15;
            this.listBoxAuswahlZahl.Location = new System.Drawing.Point(264, 20);
            this.listBoxAuswahlZahl.Margin = new System.Windows.Forms.Padding(2);
            this.listBoxAuswahlZahl.Name = "listBoxAuswahlZahl";
            this.listBoxAuswahlZahl.Size = new System.Drawing.Size(276, 139);
            this.listBoxAuswahlZahl.TabIndex = 9;
            // 
            // labelEinheit
            // 
            this.labelEinheit.AutoSize = true;
            this.labelEinheit.Location = new System.Drawing.Point(190, 33);
            this.labelEinheit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelEinheit.Name = "labelEinheit";
            this.labelEinheit.Size = new System.Drawing.Size(49, 15);
            this.labelEinheit.TabIndex = 8;
            this.labelEinheit.Text = "Einheit :";
            // 
            // checkBoxZahlSet
            // 
            this.checkBoxZahlSet.AutoSize = true;
            this.checkBoxZahlSet.Location = new System.Drawing.Point(6, 29);
            this.checkBoxZahlSet.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxZahlSet.Name = "checkBoxZahlSet";
            this.checkBoxZahlSet.Size = new System.Drawing.Size(63, 19);
            this.checkBoxZahlSet.TabIndex = 7;
            this.checkBoxZahlSet.Text = "gesetzt";
            this.checkBoxZahlSet.UseVisualStyleBackColor = true;
            this.checkBoxZahlSet.CheckedChanged += new System.EventHandler(this.checkBoxZahlSet_CheckedChanged);
            // 
            // labelDecimalPlaces
            // 
            this.labelDecimalPlaces.AutoSize = true;
            this.labelDecimalPlaces.Location = new System.Drawing.Point(30, 93);
            this.labelDecimalPlaces.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelDecimalPlaces.Name = "labelDecimalPlaces";
            this.labelDecimalPlaces.Size = new System.Drawing.Size(184, 15);
            this.labelDecimalPlaces.TabIndex = 3;
            this.labelDecimalPlaces.Text = "Zugelassene Nachkommastellen :";
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(30, 65);
            this.labelMin.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(66, 15);
            this.labelMin.TabIndex = 2;
            this.labelMin.Text = "Minimum :";
            // 
            // labelMax
            // 
            this.labelMax.AutoSize = true;
            this.labelMax.Location = new System.Drawing.Point(176, 65);
            this.labelMax.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(67, 15);
            this.labelMax.TabIndex = 1;
            this.labelMax.Text = "Maximum :";
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.DelayedTextChangedTimeout = 500;
            this.textBoxNumber.Enabled = false;
            this.textBoxNumber.Location = new System.Drawing.Point(96, 29);
            this.textBoxNumber.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.Size = new System.Drawing.Size(88, 24);
            this.textBoxNumber.TabIndex = 0;
            // 
            // groupBoxDate
            // 
            this.groupBoxDate.Controls.Add(this.checkBoxDateSet);
            this.groupBoxDate.Controls.Add(this.dateTimePicker);
            this.groupBoxDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDate.Location = new System.Drawing.Point(4, 763);
            this.groupBoxDate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.groupBoxDate.Name = "groupBoxDate";
            this.groupBoxDate.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxDate.Size = new System.Drawing.Size(557, 54);
            this.groupBoxDate.TabIndex = 5;
            this.groupBoxDate.TabStop = false;
            this.groupBoxDate.Text = "Datum";
            // 
            // checkBoxDateSet
            // 
            this.checkBoxDateSet.AutoSize = true;
            this.checkBoxDateSet.Location = new System.Drawing.Point(5, 21);
            this.checkBoxDateSet.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxDateSet.Name = "checkBoxDateSet";
            this.checkBoxDateSet.Size = new System.Drawing.Size(63, 19);
            this.checkBoxDateSet.TabIndex = 9;
            this.checkBoxDateSet.Text = "gesetzt";
            this.checkBoxDateSet.UseVisualStyleBackColor = true;
            this.checkBoxDateSet.CheckedChanged += new System.EventHandler(this.checkBoxDateSet_CheckedChanged);
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Enabled = false;
            this.dateTimePicker.Location = new System.Drawing.Point(94, 21);
            this.dateTimePicker.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(233, 23);
            this.dateTimePicker.TabIndex = 0;
            // 
            // avaErrorProvider
            // 
            this.avaErrorProvider.ContainerControl = this;
            // 
            // AvaLueckenControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(0, 0);
            this.Name = "AvaLueckenControl";
            this.Size = new System.Drawing.Size(565, 820);
            this.groupBoxSingle.ResumeLayout(false);
            this.groupBoxSingle.PerformLayout();
            this.groupBoxMulti.ResumeLayout(false);
            this.groupBoxYesNo.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.groupBoxNumber.ResumeLayout(false);
            this.groupBoxNumber.PerformLayout();
            this.groupBoxDate.ResumeLayout(false);
            this.groupBoxDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBoxSingle;
        private System.Windows.Forms.GroupBox groupBoxMulti;
		private System.Windows.Forms.GroupBox groupBoxYesNo;
        private LanbeVio.UiControls.AvaComboBox comboBoxYesno;
        private DevXEditor avaTextControlMulti;
        private LanbeVio.UiControls.AbisTextBox textBoxSingle;
        private System.Windows.Forms.GroupBox groupBoxNumber;
        private LanbeVio.UiControls.AbisNumberTextBox textBoxNumber;
        private System.Windows.Forms.Label labelDecimalPlaces;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.CheckBox checkBoxZahlSet;
        private System.Windows.Forms.Label labelEinheit;
        private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.GroupBox groupBoxDate;
        private System.Windows.Forms.CheckBox checkBoxDateSet;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.ListBox listBoxAuswahlZahl;
        private System.Windows.Forms.ListBox listBoxAuswahl;
	}
}
