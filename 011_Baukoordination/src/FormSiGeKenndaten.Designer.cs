using LanbeVio.UiControls;
using AVALibrary.ContactUi;

namespace Baukoordination
{
	partial class FormSiGeKenndaten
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			labelAuftraggeber = new System.Windows.Forms.Label();
			textBoxAuftragsgeber = new LanbeVio.UiControls.SydanixTextBox();
            contactEditControlAuftraggeber = new AVALibrary.ContactUi.ContactEditControl();
            labelProjektleiter = new System.Windows.Forms.Label();
			textBoxProjektleiter = new LanbeVio.UiControls.SydanixTextBox();
            contactEditControlProjektleiter = new AVALibrary.ContactUi.ContactEditControl();
            labelPlanungskoordinator = new System.Windows.Forms.Label();
			textBoxPlanungskoordinator = new LanbeVio.UiControls.SydanixTextBox();
            contactEditControlPlanungskoordinator = new AVALibrary.ContactUi.ContactEditControl();
            labelBaustellenkoordinator = new System.Windows.Forms.Label();
			textBoxBaustellenkoordinator = new LanbeVio.UiControls.SydanixTextBox();
			contactEditControlBaustellenkoordinator = new AVALibrary.ContactUi.ContactEditControl();
            labelArbeitsinspektorat = new System.Windows.Forms.Label();
			textBoxArbeitsinspektorat = new LanbeVio.UiControls.SydanixTextBox();
			contactEditControlArbeitsinspektorat = new AVALibrary.ContactUi.ContactEditControl();
            labelBauvorhaben = new System.Windows.Forms.Label();
			textBoxBauvorhaben = new LanbeVio.UiControls.SydanixTextBox();
            checkBoxBaubeginn = new System.Windows.Forms.CheckBox();
			dateTimePickerBaubeginn = new System.Windows.Forms.DateTimePicker();
			checkboxFertigstellung = new System.Windows.Forms.CheckBox();
			dateTimePickerFertigstellung = new System.Windows.Forms.DateTimePicker();
			dateTimePickerBearbeitungsstand = new System.Windows.Forms.DateTimePicker();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			buttonCancel = new LanbeVio.UiControls.AvaButton();
			checkBoxBearbeitungsstand = new System.Windows.Forms.CheckBox();
			buttonOkay = new LanbeVio.UiControls.AvaButton();
			actionButtons = new System.Windows.Forms.FlowLayoutPanel();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// labelAuftraggeber
			// 
			labelAuftraggeber.AutoSize = true;
			labelAuftraggeber.Dock = System.Windows.Forms.DockStyle.Fill;
			labelAuftraggeber.Location = new System.Drawing.Point(3, 34);
			labelAuftraggeber.Margin = new System.Windows.Forms.Padding(3);
			labelAuftraggeber.Name = "labelAuftraggeber";
			labelAuftraggeber.Size = new System.Drawing.Size(134, 22);
			labelAuftraggeber.TabIndex = 84;
			labelAuftraggeber.Text = "Auftraggeber";
			labelAuftraggeber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxAuftragsgeber
			// 
			textBoxAuftragsgeber.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			textBoxAuftragsgeber.Location = new System.Drawing.Point(143, 34);
			textBoxAuftragsgeber.Margin = new System.Windows.Forms.Padding(3);
			textBoxAuftragsgeber.MaxLength = 255;
			textBoxAuftragsgeber.Name = "textBoxAuftragsgeber";
			textBoxAuftragsgeber.TabIndex = 82;
			// 
			// contactEditControlAuftraggeber
			// 
			contactEditControlAuftraggeber.AllowExport = true;
			contactEditControlAuftraggeber.AllowImport = true;
			contactEditControlAuftraggeber.Dock = System.Windows.Forms.DockStyle.Fill;
			contactEditControlAuftraggeber.Location = new System.Drawing.Point(630, 30);
			contactEditControlAuftraggeber.Margin = new System.Windows.Forms.Padding(0);
			contactEditControlAuftraggeber.Name = "contactEditControlAuftraggeber";
			contactEditControlAuftraggeber.ReadOnly = false;
			contactEditControlAuftraggeber.ShowContactEdit = true;
			contactEditControlAuftraggeber.Size = new System.Drawing.Size(106, 30);
			contactEditControlAuftraggeber.TabIndex = 83;
			// 
			// labelProjektleiter
			// 
			labelProjektleiter.AutoSize = true;
			labelProjektleiter.Dock = System.Windows.Forms.DockStyle.Fill;
			labelProjektleiter.Location = new System.Drawing.Point(3, 64);
			labelProjektleiter.Margin = new System.Windows.Forms.Padding(3);
			labelProjektleiter.Name = "labelProjektleiter";
			labelProjektleiter.Size = new System.Drawing.Size(134, 22);
			labelProjektleiter.TabIndex = 87;
			labelProjektleiter.Text = "Projektleiter";
			labelProjektleiter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxProjektleiter
			// 
			textBoxProjektleiter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			textBoxProjektleiter.Location = new System.Drawing.Point(143, 64);
			textBoxProjektleiter.Margin = new System.Windows.Forms.Padding(3);
			textBoxProjektleiter.MaxLength = 255;
			textBoxProjektleiter.Name = "textBoxProjektleiter";
			textBoxProjektleiter.TabIndex = 85;
			// 
			// contactEditControlProjektleiter
			// 
			contactEditControlProjektleiter.AllowExport = true;
			contactEditControlProjektleiter.AllowImport = true;
			contactEditControlProjektleiter.Dock = System.Windows.Forms.DockStyle.Fill;
			contactEditControlProjektleiter.Location = new System.Drawing.Point(630, 60);
			contactEditControlProjektleiter.Margin = new System.Windows.Forms.Padding(0);
			contactEditControlProjektleiter.Name = "contactEditControlProjektleiter";
			contactEditControlProjektleiter.ReadOnly = false;
			contactEditControlProjektleiter.ShowContactEdit = true;
			contactEditControlProjektleiter.Size = new System.Drawing.Size(106, 30);
			contactEditControlProjektleiter.TabIndex = 86;
			// 
			// labelPlanungskoordinator
			// 
			labelPlanungskoordinator.AutoSize = true;
			labelPlanungskoordinator.Dock = System.Windows.Forms.DockStyle.Fill;
			labelPlanungskoordinator.Location = new System.Drawing.Point(3, 94);
			labelPlanungskoordinator.Margin = new System.Windows.Forms.Padding(3);
			labelPlanungskoordinator.Name = "labelPlanungskoordinator";
			labelPlanungskoordinator.Size = new System.Drawing.Size(134, 22);
			labelPlanungskoordinator.TabIndex = 90;
			labelPlanungskoordinator.Text = "Planungskoordinator";
			labelPlanungskoordinator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPlanungskoordinator
			// 
			textBoxPlanungskoordinator.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			textBoxPlanungskoordinator.Location = new System.Drawing.Point(143, 94);
			textBoxPlanungskoordinator.Margin = new System.Windows.Forms.Padding(3);
			textBoxPlanungskoordinator.MaxLength = 255;
			textBoxPlanungskoordinator.Name = "textBoxPlanungskoordinator";
			textBoxPlanungskoordinator.TabIndex = 88;
			// 
			// contactEditControlPlanungskoordinator
			// 
			contactEditControlPlanungskoordinator.AllowExport = true;
			contactEditControlPlanungskoordinator.AllowImport = true;
			contactEditControlPlanungskoordinator.Dock = System.Windows.Forms.DockStyle.Fill;
			contactEditControlPlanungskoordinator.Location = new System.Drawing.Point(630, 90);
			contactEditControlPlanungskoordinator.Margin = new System.Windows.Forms.Padding(0);
			contactEditControlPlanungskoordinator.Name = "contactEditControlPlanungskoordinator";
			contactEditControlPlanungskoordinator.ReadOnly = false;
			contactEditControlPlanungskoordinator.ShowContactEdit = true;
			contactEditControlPlanungskoordinator.Size = new System.Drawing.Size(106, 30);
			contactEditControlPlanungskoordinator.TabIndex = 89;
			// 
			// labelBaustellenkoordinator
			// 
			labelBaustellenkoordinator.AutoSize = true;
			labelBaustellenkoordinator.Dock = System.Windows.Forms.DockStyle.Fill;
			labelBaustellenkoordinator.Location = new System.Drawing.Point(3, 124);
			labelBaustellenkoordinator.Margin = new System.Windows.Forms.Padding(3);
			labelBaustellenkoordinator.Name = "labelBaustellenkoordinator";
			labelBaustellenkoordinator.Size = new System.Drawing.Size(134, 22);
			labelBaustellenkoordinator.TabIndex = 93;
			labelBaustellenkoordinator.Text = "Baustellenkoordinator";
			labelBaustellenkoordinator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxBaustellenkoordinator
			// 
			textBoxBaustellenkoordinator.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			textBoxBaustellenkoordinator.Location = new System.Drawing.Point(143, 124);
			textBoxBaustellenkoordinator.Margin = new System.Windows.Forms.Padding(3);
			textBoxBaustellenkoordinator.MaxLength = 255;
			textBoxBaustellenkoordinator.Name = "textBoxBaustellenkoordinator";
			textBoxBaustellenkoordinator.TabIndex = 91;
			// 
			// contactEditControlBaustellenkoordinator
			// 
			contactEditControlBaustellenkoordinator.AllowExport = true;
			contactEditControlBaustellenkoordinator.AllowImport = true;
			contactEditControlBaustellenkoordinator.Dock = System.Windows.Forms.DockStyle.Fill;
			contactEditControlBaustellenkoordinator.Location = new System.Drawing.Point(630, 120);
			contactEditControlBaustellenkoordinator.Margin = new System.Windows.Forms.Padding(0);
			contactEditControlBaustellenkoordinator.Name = "contactEditControlBaustellenkoordinator";
			contactEditControlBaustellenkoordinator.ReadOnly = false;
			contactEditControlBaustellenkoordinator.ShowContactEdit = true;
			contactEditControlBaustellenkoordinator.Size = new System.Drawing.Size(106, 30);
			contactEditControlBaustellenkoordinator.TabIndex = 92;
			// 
			// labelArbeitsinspektorat
			// 
			labelArbeitsinspektorat.AutoSize = true;
			labelArbeitsinspektorat.Dock = System.Windows.Forms.DockStyle.Fill;
			labelArbeitsinspektorat.Location = new System.Drawing.Point(3, 154);
			labelArbeitsinspektorat.Margin = new System.Windows.Forms.Padding(3);
			labelArbeitsinspektorat.Name = "labelArbeitsinspektorat";
			labelArbeitsinspektorat.Size = new System.Drawing.Size(134, 22);
			labelArbeitsinspektorat.TabIndex = 94;
			labelArbeitsinspektorat.Text = "Arbeitsinspektorat";
			labelArbeitsinspektorat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxArbeitsinspektorat
			// 
			textBoxArbeitsinspektorat.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			textBoxArbeitsinspektorat.Location = new System.Drawing.Point(143, 154);
			textBoxArbeitsinspektorat.Margin = new System.Windows.Forms.Padding(3);
			textBoxArbeitsinspektorat.MaxLength = 255;
			textBoxArbeitsinspektorat.Name = "textBoxArbeitsinspektorat";
			textBoxArbeitsinspektorat.TabIndex = 95;
			// 
			// contactEditControlArbeitsinspektorat
			// 
			contactEditControlArbeitsinspektorat.AllowExport = true;
			contactEditControlArbeitsinspektorat.AllowImport = true;
			contactEditControlArbeitsinspektorat.Dock = System.Windows.Forms.DockStyle.Fill;
			contactEditControlArbeitsinspektorat.Location = new System.Drawing.Point(630, 150);
			contactEditControlArbeitsinspektorat.Margin = new System.Windows.Forms.Padding(0);
			contactEditControlArbeitsinspektorat.Name = "contactEditControlArbeitsinspektorat";
			contactEditControlArbeitsinspektorat.ReadOnly = false;
			contactEditControlArbeitsinspektorat.ShowContactEdit = true;
			contactEditControlArbeitsinspektorat.Size = new System.Drawing.Size(106, 30);
			contactEditControlArbeitsinspektorat.TabIndex = 96;
			// 
			// labelBauvorhaben
			// 
			labelBauvorhaben.AutoSize = true;
			labelBauvorhaben.Dock = System.Windows.Forms.DockStyle.Fill;
			labelBauvorhaben.Location = new System.Drawing.Point(3, 4);
			labelBauvorhaben.Margin = new System.Windows.Forms.Padding(3);
			labelBauvorhaben.Name = "labelBauvorhaben";
			labelBauvorhaben.Size = new System.Drawing.Size(134, 22);
			labelBauvorhaben.TabIndex = 98;
			labelBauvorhaben.Text = "Bauvorhaben";
			labelBauvorhaben.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxBauvorhaben
			// 
			textBoxBauvorhaben.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			textBoxBauvorhaben.Location = new System.Drawing.Point(143, 4);
			textBoxBauvorhaben.Margin = new System.Windows.Forms.Padding(3);
			textBoxBauvorhaben.MaxLength = 255;
			textBoxBauvorhaben.Name = "textBoxBauvorhaben";
			textBoxBauvorhaben.TabIndex = 97;
			// 
			// checkBoxBaubeginn
			// 
			checkBoxBaubeginn.AutoSize = true;
			checkBoxBaubeginn.Anchor = System.Windows.Forms.AnchorStyles.Left;
			checkBoxBaubeginn.Location = new System.Drawing.Point(3, 206);
			checkBoxBaubeginn.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
			checkBoxBaubeginn.Name = "checkBoxBaubeginn";
			checkBoxBaubeginn.Size = new System.Drawing.Size(137, 20);
			checkBoxBaubeginn.TabIndex = 99;
			checkBoxBaubeginn.Text = "Baubeginn";
			checkBoxBaubeginn.UseVisualStyleBackColor = true;
			checkBoxBaubeginn.CheckedChanged += checkBox_CheckedChanged;
			// 
			// dateTimePickerBaubeginn
			// 
			dateTimePickerBaubeginn.Enabled = false;
			dateTimePickerBaubeginn.Location = new System.Drawing.Point(143, 204);
			dateTimePickerBaubeginn.Margin = new System.Windows.Forms.Padding(3);
			dateTimePickerBaubeginn.Name = "dateTimePickerBaubeginn";
			dateTimePickerBaubeginn.Size = new System.Drawing.Size(340, 23);
			dateTimePickerBaubeginn.TabIndex = 100;
			// 
			// checkboxFertigstellung
			// 
			checkboxFertigstellung.AutoSize = true;
			checkboxFertigstellung.Anchor = System.Windows.Forms.AnchorStyles.Left;
			checkboxFertigstellung.Location = new System.Drawing.Point(3, 236);
			checkboxFertigstellung.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
			checkboxFertigstellung.Name = "checkboxFertigstellung";
			checkboxFertigstellung.Size = new System.Drawing.Size(137, 20);
			checkboxFertigstellung.TabIndex = 101;
			checkboxFertigstellung.Text = "Fertigstellung";
			checkboxFertigstellung.UseVisualStyleBackColor = true;
			checkboxFertigstellung.CheckedChanged += checkBox_CheckedChanged;
			// 
			// dateTimePickerFertigstellung
			// 
			dateTimePickerFertigstellung.Enabled = false;
			dateTimePickerFertigstellung.Location = new System.Drawing.Point(143, 234);
			dateTimePickerFertigstellung.Margin = new System.Windows.Forms.Padding(3);
			dateTimePickerFertigstellung.Name = "dateTimePickerFertigstellung";
			dateTimePickerFertigstellung.Size = new System.Drawing.Size(340, 23);
			dateTimePickerFertigstellung.TabIndex = 102;
			// 
			// dateTimePickerBearbeitungsstand
			// 
			dateTimePickerBearbeitungsstand.Enabled = false;
			dateTimePickerBearbeitungsstand.Location = new System.Drawing.Point(143, 264);
			dateTimePickerBearbeitungsstand.Margin = new System.Windows.Forms.Padding(3);
			dateTimePickerBearbeitungsstand.Name = "dateTimePickerBearbeitungsstand";
			dateTimePickerBearbeitungsstand.Size = new System.Drawing.Size(340, 23);
			dateTimePickerBearbeitungsstand.TabIndex = 104;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 3;
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
			tableLayoutPanel1.Controls.Add(actionButtons, 0, 11);
			tableLayoutPanel1.SetColumnSpan(actionButtons, 3);
			tableLayoutPanel1.Controls.Add(checkBoxBearbeitungsstand, 0, 9);
			tableLayoutPanel1.Controls.Add(labelBauvorhaben, 0, 0);
			tableLayoutPanel1.Controls.Add(dateTimePickerBearbeitungsstand, 1, 9);
			tableLayoutPanel1.Controls.Add(dateTimePickerFertigstellung, 1, 8);
			tableLayoutPanel1.Controls.Add(checkboxFertigstellung, 0, 8);
			tableLayoutPanel1.Controls.Add(dateTimePickerBaubeginn, 1, 7);
			tableLayoutPanel1.Controls.Add(checkBoxBaubeginn, 0, 7);
			tableLayoutPanel1.Controls.Add(textBoxBauvorhaben, 1, 0);
			tableLayoutPanel1.Controls.Add(labelAuftraggeber, 0, 1);
			tableLayoutPanel1.Controls.Add(textBoxAuftragsgeber, 1, 1);
			tableLayoutPanel1.Controls.Add(contactEditControlAuftraggeber, 2, 1);
			tableLayoutPanel1.Controls.Add(contactEditControlProjektleiter, 2, 2);
			tableLayoutPanel1.Controls.Add(contactEditControlPlanungskoordinator, 2, 3);
			tableLayoutPanel1.Controls.Add(labelArbeitsinspektorat, 0, 5);
			tableLayoutPanel1.Controls.Add(labelBaustellenkoordinator, 0, 4);
			tableLayoutPanel1.Controls.Add(contactEditControlArbeitsinspektorat, 2, 5);
			tableLayoutPanel1.Controls.Add(labelPlanungskoordinator, 0, 3);
			tableLayoutPanel1.Controls.Add(contactEditControlBaustellenkoordinator, 2, 4);
			tableLayoutPanel1.Controls.Add(labelProjektleiter, 0, 2);
			tableLayoutPanel1.Controls.Add(textBoxProjektleiter, 1, 2);
			tableLayoutPanel1.Controls.Add(textBoxBaustellenkoordinator, 1, 4);
			tableLayoutPanel1.Controls.Add(textBoxPlanungskoordinator, 1, 3);
			tableLayoutPanel1.Controls.Add(textBoxArbeitsinspektorat, 1, 5);
			tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 12;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			tableLayoutPanel1.Size = new System.Drawing.Size(736, 428);
			tableLayoutPanel1.TabIndex = 105;
			// 
			// actionButtons
			// 
			actionButtons.AutoSize = true;
			actionButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			actionButtons.Anchor = System.Windows.Forms.AnchorStyles.Right;
			actionButtons.Margin = new System.Windows.Forms.Padding(0);
			actionButtons.Name = "actionButtons";
			actionButtons.WrapContents = false;
			actionButtons.Controls.Add(buttonOkay);
			actionButtons.Controls.Add(buttonCancel);
			// 
			// buttonCancel
			// 
			buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonCancel.Location = new System.Drawing.Point(633, 401);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.TabIndex = 107;
			buttonCancel.Text = "Abbrechen";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// checkBoxBearbeitungsstand
			// 
			checkBoxBearbeitungsstand.AutoSize = true;
			checkBoxBearbeitungsstand.Anchor = System.Windows.Forms.AnchorStyles.Left;
			checkBoxBearbeitungsstand.Location = new System.Drawing.Point(3, 264);
			checkBoxBearbeitungsstand.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			checkBoxBearbeitungsstand.Name = "checkBoxBearbeitungsstand";
			checkBoxBearbeitungsstand.Size = new System.Drawing.Size(134, 22);
			checkBoxBearbeitungsstand.TabIndex = 108;
			checkBoxBearbeitungsstand.Text = "Bearbeitungsstand";
			checkBoxBearbeitungsstand.UseVisualStyleBackColor = true;
			checkBoxBearbeitungsstand.CheckedChanged += checkBox_CheckedChanged;
			// 
			// buttonOkay
			// 
			buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			buttonOkay.Location = new System.Drawing.Point(527, 401);
			buttonOkay.Name = "buttonOkay";
			buttonOkay.TabIndex = 106;
			buttonOkay.Text = "Okay";
			buttonOkay.UseVisualStyleBackColor = true;
			buttonOkay.Click += buttonOkay_Click;
			// 
			// FormSiGeKenndaten
			// 
			AcceptButton = buttonOkay;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(736, 428);
			MinimumSize = new System.Drawing.Size(765, 388);
			Controls.Add(tableLayoutPanel1);
			Margin = new System.Windows.Forms.Padding(3);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormSiGeKenndaten";
			Text = "Projekt - Kenndaten";
			FormClosing += FormSiGeKenndaten_FormClosing;
			Load += FormSiGeKenndaten_Load;
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
		private System.Windows.Forms.Label labelAuftraggeber;
		private SydanixTextBox textBoxAuftragsgeber;
		private ContactEditControl contactEditControlAuftraggeber;
		private System.Windows.Forms.Label labelProjektleiter;
		private SydanixTextBox textBoxProjektleiter;
		private ContactEditControl contactEditControlProjektleiter;
		private System.Windows.Forms.Label labelPlanungskoordinator;
		private SydanixTextBox textBoxPlanungskoordinator;
		private ContactEditControl contactEditControlPlanungskoordinator;
		private System.Windows.Forms.Label labelBaustellenkoordinator;
		private SydanixTextBox textBoxBaustellenkoordinator;
		private ContactEditControl contactEditControlBaustellenkoordinator;
		private System.Windows.Forms.Label labelArbeitsinspektorat;
		private SydanixTextBox textBoxArbeitsinspektorat;
		private ContactEditControl contactEditControlArbeitsinspektorat;
		private System.Windows.Forms.Label labelBauvorhaben;
		private SydanixTextBox textBoxBauvorhaben;
		private System.Windows.Forms.CheckBox checkBoxBaubeginn;
		private System.Windows.Forms.DateTimePicker dateTimePickerBaubeginn;
		private System.Windows.Forms.CheckBox checkboxFertigstellung;
		private System.Windows.Forms.DateTimePicker dateTimePickerFertigstellung;
		private System.Windows.Forms.DateTimePicker dateTimePickerBearbeitungsstand;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private AvaButton buttonCancel;
		private System.Windows.Forms.CheckBox checkBoxBearbeitungsstand;
		private AvaButton buttonOkay;
		private System.Windows.Forms.FlowLayoutPanel actionButtons;
	}
}
