namespace AVAUI.Spiegel
{
	partial class FormSpiegelVarianteFilter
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

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			abcControl = new AVALibrary.PreisspiegelUi.AbcControl();
			checkBoxAbcFilterOnlyA = new System.Windows.Forms.CheckBox();
			tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
			buttonCancel = new LanbeVio.UiControls.AvaButton();
			checkBoxEinschraenken = new System.Windows.Forms.CheckBox();
			buttonOkay = new LanbeVio.UiControls.AvaButton();
			groupSelector = new AVALibrary.Selectors.GroupSelector();
			comboBoxSpiegelBieter = new AVALibrary.Selectors.ComboBoxSpiegelBieter();
			checkBoxRelDev = new System.Windows.Forms.CheckBox();
			checkBoxAbsDev = new System.Windows.Forms.CheckBox();
			textBoxRelDev = new LanbeVio.UiControls.SydanixMengenTextBox();
			textBoxAbsDev = new LanbeVio.UiControls.SydanixPriceTextBox();
			radioButtonAnd = new System.Windows.Forms.RadioButton();
			radioButtonOr = new System.Windows.Forms.RadioButton();
			label2 = new System.Windows.Forms.Label();
			comboBoxPercentReference = new AVALibrary.Selectors.ComboBoxPercentReference();
			comboBoxVariante = new AVALibrary.Selectors.ComboBoxVariante();
            label1 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            tableLayoutPanelContent.SuspendLayout();
			SuspendLayout();
			// 
			// abcControl
			// 
			tableLayoutPanelContent.SetColumnSpan(abcControl, 2);
			abcControl.Dock = System.Windows.Forms.DockStyle.Fill;
			abcControl.Enabled = false;
			abcControl.Location = new System.Drawing.Point(349, 199);
			abcControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			abcControl.Name = "abcControl";
			abcControl.Size = new System.Drawing.Size(202, 24);
			abcControl.TabIndex = 65;
			// 
			// checkBoxAbcFilterOnlyA
			// 
			checkBoxAbcFilterOnlyA.AutoSize = true;
			tableLayoutPanelContent.SetColumnSpan(checkBoxAbcFilterOnlyA, 2);
			checkBoxAbcFilterOnlyA.Anchor = System.Windows.Forms.AnchorStyles.Left;
			checkBoxAbcFilterOnlyA.Location = new System.Drawing.Point(3, 199);
			checkBoxAbcFilterOnlyA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			checkBoxAbcFilterOnlyA.Name = "checkBoxAbcFilterOnlyA";
			checkBoxAbcFilterOnlyA.Size = new System.Drawing.Size(338, 24);
			checkBoxAbcFilterOnlyA.TabIndex = 64;
			checkBoxAbcFilterOnlyA.Text = "nur A-Positionen (ABC-Analyse)";
			checkBoxAbcFilterOnlyA.UseVisualStyleBackColor = true;
			checkBoxAbcFilterOnlyA.CheckedChanged += checkBoxAbcFilterOnlyA_CheckedChanged;
			// 
			// tableLayoutPanelContent
			// 
			tableLayoutPanelContent.ColumnCount = 4;
			tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
			tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
			tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
			tableLayoutPanelContent.Controls.Add(buttonCancel, 3, 11);
			tableLayoutPanelContent.Controls.Add(checkBoxEinschraenken, 0, 8);
			tableLayoutPanelContent.Controls.Add(buttonOkay, 2, 11);
			tableLayoutPanelContent.Controls.Add(groupSelector, 0, 9);
			tableLayoutPanelContent.Controls.Add(comboBoxSpiegelBieter, 1, 0);
			tableLayoutPanelContent.Controls.Add(checkBoxRelDev, 0, 2);
			tableLayoutPanelContent.Controls.Add(checkBoxAbsDev, 0, 4);
			tableLayoutPanelContent.Controls.Add(textBoxRelDev, 2, 2);
			tableLayoutPanelContent.Controls.Add(textBoxAbsDev, 2, 4);
			tableLayoutPanelContent.Controls.Add(radioButtonAnd, 1, 3);
			tableLayoutPanelContent.Controls.Add(radioButtonOr, 2, 3);
			tableLayoutPanelContent.Controls.Add(label2, 0, 5);
			tableLayoutPanelContent.Controls.Add(comboBoxPercentReference, 1, 6);
			tableLayoutPanelContent.Controls.Add(abcControl, 2, 7);
			tableLayoutPanelContent.Controls.Add(checkBoxAbcFilterOnlyA, 0, 7);
			tableLayoutPanelContent.Controls.Add(comboBoxVariante, 1, 1);
            tableLayoutPanelContent.Controls.Add(label1, 0, 0);
            tableLayoutPanelContent.Controls.Add(label3, 0, 1);
            tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanelContent.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanelContent.Name = "tableLayoutPanelContent";
			tableLayoutPanelContent.RowCount = 12;
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanelContent.Size = new System.Drawing.Size(556, 336);
			tableLayoutPanelContent.TabIndex = 29;
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonCancel.Location = new System.Drawing.Point(453, 309);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			buttonCancel.TabIndex = 67;
			buttonCancel.Text = "Abbrechen";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// checkBoxEinschraenken
			// 
			checkBoxEinschraenken.AutoSize = true;
			checkBoxEinschraenken.Checked = true;
			checkBoxEinschraenken.CheckState = System.Windows.Forms.CheckState.Checked;
			tableLayoutPanelContent.SetColumnSpan(checkBoxEinschraenken, 2);
			checkBoxEinschraenken.Location = new System.Drawing.Point(4, 228);
			checkBoxEinschraenken.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
			checkBoxEinschraenken.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			checkBoxEinschraenken.Name = "checkBoxEinschraenken";
			checkBoxEinschraenken.Size = new System.Drawing.Size(129, 19);
			checkBoxEinschraenken.TabIndex = 27;
			checkBoxEinschraenken.Text = "Inhalt einschränken";
			checkBoxEinschraenken.UseVisualStyleBackColor = true;
			checkBoxEinschraenken.CheckedChanged += checkBoxEinschraenken_CheckedChanged;
			// 
			// buttonOkay
			// 
			buttonOkay.Location = new System.Drawing.Point(347, 309);
			buttonOkay.Name = "buttonOkay";
			buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Left;
			buttonOkay.TabIndex = 66;
			buttonOkay.Text = "Okay";
			buttonOkay.UseVisualStyleBackColor = true;
			buttonOkay.Click += buttonOkay_Click;
			// 
			// groupSelector
			// 
			tableLayoutPanelContent.SetColumnSpan(groupSelector, 4);
			groupSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			groupSelector.Enabled = false;
			groupSelector.EnableUlg = false;
			groupSelector.HideStichwort = false;
			groupSelector.Location = new System.Drawing.Point(2, 250);
			groupSelector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
			groupSelector.Name = "groupSelector";
			groupSelector.Size = new System.Drawing.Size(552, 46);
			groupSelector.TabIndex = 26;
			// 
			// comboBoxSpiegelBieter
			// 
			comboBoxSpiegelBieter.Dock = System.Windows.Forms.DockStyle.Fill;
			comboBoxSpiegelBieter.Location = new System.Drawing.Point(81, 3);
			comboBoxSpiegelBieter.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			comboBoxSpiegelBieter.MaximumSize = new System.Drawing.Size(0, 0);
			comboBoxSpiegelBieter.MinimumSize = new System.Drawing.Size(0, 0);
			comboBoxSpiegelBieter.Name = "comboBoxSpiegelBieter";
			comboBoxSpiegelBieter.ShowVirtualBieters = false;
			comboBoxSpiegelBieter.Size = new System.Drawing.Size(233, 24);
			comboBoxSpiegelBieter.TabIndex = 29;
			// 
			// checkBoxRelDev
			// 
			checkBoxRelDev.AutoSize = true;
			checkBoxRelDev.Checked = true;
			checkBoxRelDev.CheckState = System.Windows.Forms.CheckState.Checked;
			tableLayoutPanelContent.SetColumnSpan(checkBoxRelDev, 2);
			checkBoxRelDev.Location = new System.Drawing.Point(3, 64);
			checkBoxRelDev.Anchor = System.Windows.Forms.AnchorStyles.Left;
			checkBoxRelDev.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			checkBoxRelDev.Name = "checkBoxRelDev";
			checkBoxRelDev.Size = new System.Drawing.Size(136, 19);
			checkBoxRelDev.TabIndex = 31;
			checkBoxRelDev.Text = "Rel. Abweichung [%]";
			checkBoxRelDev.UseVisualStyleBackColor = true;
			checkBoxRelDev.CheckedChanged += checkBoxRelDev_CheckedChanged;
			// 
			// checkBoxAbsDev
			// 
			checkBoxAbsDev.AutoSize = true;
			tableLayoutPanelContent.SetColumnSpan(checkBoxAbsDev, 2);
			checkBoxAbsDev.Location = new System.Drawing.Point(3, 118);
			checkBoxAbsDev.Anchor = System.Windows.Forms.AnchorStyles.Left;
			checkBoxAbsDev.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			checkBoxAbsDev.Name = "checkBoxAbsDev";
			checkBoxAbsDev.Size = new System.Drawing.Size(138, 19);
			checkBoxAbsDev.TabIndex = 32;
			checkBoxAbsDev.Text = "Abs. Abweichung";
			checkBoxAbsDev.UseVisualStyleBackColor = true;
			checkBoxAbsDev.CheckedChanged += checkBoxAbsDev_CheckedChanged;
			// 
			// textBoxRelDev
			// 
			textBoxRelDev.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
			textBoxRelDev.DecimalDigits = 4;
			textBoxRelDev.DecimalValue = new decimal(new int[] { 200000, 0, 0, 262144 });
			textBoxRelDev.DelayedTextChangedTimeout = 3000;
			textBoxRelDev.InputMask = LanbeVio.UiControls.TextBoxInputMask.NonNegativeFloat;
			textBoxRelDev.Location = new System.Drawing.Point(347, 64);
			textBoxRelDev.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
			textBoxRelDev.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
			textBoxRelDev.Name = "textBoxRelDev";
			textBoxRelDev.Size = new System.Drawing.Size(62, 24);
			textBoxRelDev.TabIndex = 35;
			// 
			// textBoxAbsDev
			// 
			textBoxAbsDev.BackColor = System.Drawing.Color.FromArgb(255, 255, 230);
			textBoxAbsDev.DecimalDigits = 2;
			textBoxAbsDev.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
			textBoxAbsDev.DelayedTextChangedTimeout = 3000;
			textBoxAbsDev.Enabled = false;
			textBoxAbsDev.InputMask = LanbeVio.UiControls.TextBoxInputMask.NonNegativeFloat;
			textBoxAbsDev.Location = new System.Drawing.Point(347, 118);
			textBoxAbsDev.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
			textBoxAbsDev.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
			textBoxAbsDev.Name = "textBoxAbsDev";
			textBoxAbsDev.Size = new System.Drawing.Size(98, 24);
			textBoxAbsDev.TabIndex = 36;
			// 
			// radioButtonAnd
			// 
			radioButtonAnd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			radioButtonAnd.AutoSize = true;
			radioButtonAnd.Checked = true;
			radioButtonAnd.Enabled = false;
			radioButtonAnd.Location = new System.Drawing.Point(295, 94);
			radioButtonAnd.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			radioButtonAnd.Name = "radioButtonAnd";
			radioButtonAnd.Size = new System.Drawing.Size(46, 18);
			radioButtonAnd.TabIndex = 33;
			radioButtonAnd.TabStop = true;
			radioButtonAnd.Text = "und";
			radioButtonAnd.UseMnemonic = false;
			radioButtonAnd.UseVisualStyleBackColor = true;
			// 
			// radioButtonOr
			// 
			radioButtonOr.AutoSize = true;
			radioButtonOr.Enabled = false;
			radioButtonOr.Location = new System.Drawing.Point(347, 94);
			radioButtonOr.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			radioButtonOr.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			radioButtonOr.Name = "radioButtonOr";
			radioButtonOr.Size = new System.Drawing.Size(49, 18);
			radioButtonOr.TabIndex = 34;
			radioButtonOr.Text = "oder";
			radioButtonOr.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			label2.AutoSize = true;
			tableLayoutPanelContent.SetColumnSpan(label2, 2);
			label2.Dock = System.Windows.Forms.DockStyle.Fill;
			label2.Location = new System.Drawing.Point(3, 145);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(338, 21);
			label2.TabIndex = 39;
			label2.Text = "Abweichungsbezug";
			label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// comboBoxPercentReference
			// 
			tableLayoutPanelContent.SetColumnSpan(comboBoxPercentReference, 2);
			comboBoxPercentReference.Dock = System.Windows.Forms.DockStyle.Fill;
			comboBoxPercentReference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxPercentReference.FormattingEnabled = true;
			comboBoxPercentReference.Location = new System.Drawing.Point(79, 169);
			comboBoxPercentReference.Name = "comboBoxPercentReference";
			comboBoxPercentReference.Size = new System.Drawing.Size(368, 23);
			comboBoxPercentReference.TabIndex = 40;
			// 
			// comboBoxVariante
			// 
			comboBoxVariante.Dock = System.Windows.Forms.DockStyle.Fill;
			comboBoxVariante.Location = new System.Drawing.Point(81, 34);
			comboBoxVariante.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			comboBoxVariante.MaximumSize = new System.Drawing.Size(0, 0);
			comboBoxVariante.MinimumSize = new System.Drawing.Size(0, 0);
			comboBoxVariante.Name = "comboBoxVariante";
			comboBoxVariante.Size = new System.Drawing.Size(233, 24);
			comboBoxVariante.TabIndex = 28;
			comboBoxVariante.Value = null;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Dock = System.Windows.Forms.DockStyle.Fill;
			label1.Location = new System.Drawing.Point(3, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(70, 31);
			label1.TabIndex = 68;
			label1.Text = "Referenz";
			label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Dock = System.Windows.Forms.DockStyle.Fill;
			label3.Location = new System.Drawing.Point(3, 31);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(70, 30);
			label3.TabIndex = 69;
			label3.Text = "Variante";
			label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FormSpiegelVarianteFilter
			// 
			AcceptButton = buttonOkay;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(556, 336);
			Controls.Add(tableLayoutPanelContent);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormSpiegelVarianteFilter";
			Text = "Filter";
			Load += FormSpiegelVarianteFilter_Load;
			tableLayoutPanelContent.ResumeLayout(false);
			tableLayoutPanelContent.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
		private System.Windows.Forms.CheckBox checkBoxEinschraenken;
		private AVALibrary.Selectors.ComboBoxVariante comboBoxVariante;
		private AVALibrary.Selectors.GroupSelector groupSelector;
		private AVALibrary.Selectors.ComboBoxSpiegelBieter comboBoxSpiegelBieter;
		private System.Windows.Forms.CheckBox checkBoxRelDev;
		private System.Windows.Forms.CheckBox checkBoxAbsDev;
		private LanbeVio.UiControls.SydanixMengenTextBox textBoxRelDev;
		private LanbeVio.UiControls.SydanixPriceTextBox textBoxAbsDev;
		private System.Windows.Forms.RadioButton radioButtonAnd;
		private System.Windows.Forms.RadioButton radioButtonOr;
		private System.Windows.Forms.Label label2;
		private AVALibrary.Selectors.ComboBoxPercentReference comboBoxPercentReference;
		private AVALibrary.PreisspiegelUi.AbcControl abcControl;
		private System.Windows.Forms.CheckBox checkBoxAbcFilterOnlyA;
		private LanbeVio.UiControls.AvaButton buttonCancel;
		private LanbeVio.UiControls.AvaButton buttonOkay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
    }
}
