namespace AVALibrary.Ifc.Ids
{
	partial class FormIdsFileAddAppend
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
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			radioButtonAppend = new System.Windows.Forms.RadioButton();
			buttonOkay = new LanbeVio.UiControls.AvaButton();
			buttonCancel = new LanbeVio.UiControls.AvaButton();
			radioButtonReplace = new System.Windows.Forms.RadioButton();
			textBoxContent = new LanbeVio.UiControls.SydanixTextBox();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 2;
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
			tableLayoutPanel1.Controls.Add(radioButtonAppend, 1, 1);
			tableLayoutPanel1.Controls.Add(buttonOkay, 0, 2);
			tableLayoutPanel1.Controls.Add(buttonCancel, 1, 2);
			tableLayoutPanel1.Controls.Add(radioButtonReplace, 0, 1);
			tableLayoutPanel1.Controls.Add(textBoxContent, 0, 0);
			tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 3;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel1.Size = new System.Drawing.Size(637, 403);
			tableLayoutPanel1.TabIndex = 0;
			// 
			// radioButtonAppend
			// 
			radioButtonAppend.AutoSize = true;
			radioButtonAppend.Location = new System.Drawing.Point(534, 346);
			radioButtonAppend.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			radioButtonAppend.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			radioButtonAppend.Name = "radioButtonAppend";
			radioButtonAppend.Size = new System.Drawing.Size(87, 19);
			radioButtonAppend.TabIndex = 4;
			radioButtonAppend.Text = "Hinzufügen";
			radioButtonAppend.UseVisualStyleBackColor = true;
			// 
			// buttonOkay
			// 
			buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			buttonOkay.Location = new System.Drawing.Point(428, 376);
			buttonOkay.Name = "buttonOkay";
			buttonOkay.TabIndex = 0;
			buttonOkay.Text = "Okay";
			buttonOkay.UseVisualStyleBackColor = true;
			buttonOkay.Click += buttonOkay_Click;
			// 
			// buttonCancel
			// 
			buttonCancel.Location = new System.Drawing.Point(534, 376);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			buttonCancel.TabIndex = 1;
			buttonCancel.Text = "Abbrechen";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// radioButtonReplace
			// 
			radioButtonReplace.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			radioButtonReplace.AutoSize = true;
			radioButtonReplace.Checked = true;
			radioButtonReplace.Location = new System.Drawing.Point(460, 346);
			radioButtonReplace.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			radioButtonReplace.Name = "radioButtonReplace";
			radioButtonReplace.Size = new System.Drawing.Size(68, 19);
			radioButtonReplace.TabIndex = 2;
			radioButtonReplace.TabStop = true;
			radioButtonReplace.Text = "Ersetzen";
			radioButtonReplace.UseVisualStyleBackColor = true;
			// 
			// textBoxContent
			// 
			tableLayoutPanel1.SetColumnSpan(textBoxContent, 2);
			textBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
			textBoxContent.Location = new System.Drawing.Point(3, 3);
			textBoxContent.Multiline = true;
			textBoxContent.Name = "textBoxContent";
			textBoxContent.ReadOnly = true;
			textBoxContent.TabIndex = 3;
			// 
			// FormIdsFileAddAppend
			// 
			AcceptButton = buttonOkay;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(637, 403);
			Controls.Add(tableLayoutPanel1);
			MinimizeBox = false;
			Name = "FormIdsFileAddAppend";
			Load += FormIdsFileAddAppend_Load;
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.RadioButton radioButtonAppend;
		private LanbeVio.UiControls.AvaButton buttonOkay;
		private LanbeVio.UiControls.AvaButton buttonCancel;
		private System.Windows.Forms.RadioButton radioButtonReplace;
		private LanbeVio.UiControls.SydanixTextBox textBoxContent;
	}
}
