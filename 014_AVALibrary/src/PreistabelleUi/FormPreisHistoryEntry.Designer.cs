using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio.UiControls;

namespace AVALibrary.PreistabelleUi
{
	partial class FormPreisHistoryEntry
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private IContainer components = null;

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
            textBoxPa1 = new AbisPriceTextBox();
            textBoxPa2 = new AbisPriceTextBox();
            textBoxPa3 = new AbisPriceTextBox();
            textBoxEhPreis = new AbisPriceTextBox();
            textBoxPi1 = new AbisMengenTextBox();
            textBoxPi2 = new AbisMengenTextBox();
            textBoxPi3 = new AbisMengenTextBox();
            buttonOkay = new AvaButton();
            buttonCancel = new AvaButton();
            labelPa1 = new Label();
            labelEhPreis = new Label();
            labelPi1 = new Label();
            labelPi2 = new Label();
            labelPi3 = new Label();
            labelProject = new Label();
            labelLeistungsverzeichnis = new Label();
            labelBieterFirma = new Label();
            textBoxProject = new AbisTextBox();
            textBoxLv = new AbisTextBox();
            textBoxBieter = new AbisTextBox();
            textBoxMinPreisFaktor = new AbisMengenTextBox();
            label1MinFaktor = new Label();
            labelPa2 = new Label();
            labelPa3 = new Label();
            dateTimePickerPreisDate = new DateTimePicker();
            label1PreisDate = new Label();
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // textBoxPa1
            // 
            textBoxPa1.DecimalDigits = 2;
            textBoxPa1.DecimalValue = 0M;
            textBoxPa1.DelayedTextChangedTimeout = 3000;
            textBoxPa1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxPa1.InputMask = TextBoxInputMask.None;
            textBoxPa1.Location = new System.Drawing.Point(129, 83);
            textBoxPa1.Margin = new Padding(3);
            textBoxPa1.MaxValue = 0M;
            textBoxPa1.MinValue = 0M;
            textBoxPa1.Name = "textBoxPa1";
            textBoxPa1.TabIndex = 5;
            // 
            // textBoxPa2
            // 
            textBoxPa2.DecimalDigits = 2;
            textBoxPa2.DecimalValue = 0M;
            textBoxPa2.DelayedTextChangedTimeout = 3000;
            textBoxPa2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxPa2.InputMask = TextBoxInputMask.None;
            textBoxPa2.Location = new System.Drawing.Point(129, 113);
            textBoxPa2.Margin = new Padding(3);
            textBoxPa2.MaxValue = 0M;
            textBoxPa2.MinValue = 0M;
            textBoxPa2.Name = "textBoxPa2";
            textBoxPa2.TabIndex = 6;
            // 
            // textBoxPa3
            // 
            textBoxPa3.DecimalDigits = 2;
            textBoxPa3.DecimalValue = 0M;
            textBoxPa3.DelayedTextChangedTimeout = 3000;
            textBoxPa3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxPa3.InputMask = TextBoxInputMask.None;
            textBoxPa3.Location = new System.Drawing.Point(129, 143);
            textBoxPa3.Margin = new Padding(3);
            textBoxPa3.MaxValue = 0M;
            textBoxPa3.MinValue = 0M;
            textBoxPa3.Name = "textBoxPa3";
            textBoxPa3.TabIndex = 7;
            // 
            // textBoxEhPreis
            // 
            textBoxEhPreis.DelayedTextChangedTimeout = 3000;
            textBoxEhPreis.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxEhPreis.InputMask = TextBoxInputMask.None;
            textBoxEhPreis.Location = new System.Drawing.Point(129, 183);
            textBoxEhPreis.Margin = new Padding(3);
            textBoxEhPreis.Name = "textBoxEhPreis";
            textBoxEhPreis.ReadOnly = true;
            textBoxEhPreis.TabIndex = 8;
            // 
            // textBoxPi1
            // 
            textBoxPi1.DecimalDigits = 2;
            textBoxPi1.DecimalValue = 0.00M;
            textBoxPi1.DelayedTextChangedTimeout = 3000;
            textBoxPi1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxPi1.InputMask = TextBoxInputMask.None;
            textBoxPi1.Location = new System.Drawing.Point(423, 83);
            textBoxPi1.Margin = new Padding(3);
            textBoxPi1.MaxValue = 0M;
            textBoxPi1.MinValue = 0M;
            textBoxPi1.Name = "textBoxPi1";
            textBoxPi1.TabIndex = 9;
            // 
            // textBoxPi2
            // 
            textBoxPi2.DecimalDigits = 2;
            textBoxPi2.DecimalValue = 0.00M;
            textBoxPi2.DelayedTextChangedTimeout = 3000;
            textBoxPi2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxPi2.InputMask = TextBoxInputMask.None;
            textBoxPi2.Location = new System.Drawing.Point(423, 113);
            textBoxPi2.Margin = new Padding(3);
            textBoxPi2.MaxValue = 0M;
            textBoxPi2.MinValue = 0M;
            textBoxPi2.Name = "textBoxPi2";
            textBoxPi2.TabIndex = 10;
            // 
            // textBoxPi3
            // 
            textBoxPi3.DecimalDigits = 2;
            textBoxPi3.DecimalValue = 0.00M;
            textBoxPi3.DelayedTextChangedTimeout = 3000;
            textBoxPi3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxPi3.InputMask = TextBoxInputMask.None;
            textBoxPi3.Location = new System.Drawing.Point(423, 143);
            textBoxPi3.Margin = new Padding(3);
            textBoxPi3.MaxValue = 0M;
            textBoxPi3.MinValue = 0M;
            textBoxPi3.Name = "textBoxPi3";
            textBoxPi3.TabIndex = 11;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(485, 246);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 13;
            buttonOkay.Text = @"Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
          
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(591, 246);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 14;
            buttonCancel.Text = @"Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
          
            // 
            // labelPa1
            // 
            labelPa1.Dock = DockStyle.Fill;
            labelPa1.AutoSize = true;
            labelPa1.Location = new System.Drawing.Point(4, 80);
            labelPa1.Margin = new Padding(3, 0, 3, 0);
            labelPa1.Name = "labelPa1";
            labelPa1.Size = new System.Drawing.Size(117, 30);
            labelPa1.TabIndex = 9;
            labelPa1.Text = @"Preisanteil 1";
            labelPa1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelEhPreis
            // 
            labelEhPreis.Dock = DockStyle.Fill;
            labelEhPreis.AutoSize = true;
            labelEhPreis.Location = new System.Drawing.Point(4, 180);
            labelEhPreis.Margin = new Padding(3, 0, 3, 0);
            labelEhPreis.Name = "labelEhPreis";
            labelEhPreis.Size = new System.Drawing.Size(117, 30);
            labelEhPreis.TabIndex = 12;
            labelEhPreis.Text = @"Einheitspreis";
            labelEhPreis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPi1
            // 
            labelPi1.Dock = DockStyle.Fill;
            labelPi1.AutoSize = true;
            labelPi1.Location = new System.Drawing.Point(298, 80);
            labelPi1.Margin = new Padding(3, 0, 3, 0);
            labelPi1.Name = "labelPi1";
            labelPi1.Size = new System.Drawing.Size(117, 30);
            labelPi1.TabIndex = 13;
            labelPi1.Text = @"Preisindex 1";
            labelPi1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPi2
            // 
            labelPi2.Dock = DockStyle.Fill;
            labelPi2.AutoSize = true;
            labelPi2.Location = new System.Drawing.Point(298, 110);
            labelPi2.Margin = new Padding(3, 0, 3, 0);
            labelPi2.Name = "labelPi2";
            labelPi2.Size = new System.Drawing.Size(117, 30);
            labelPi2.TabIndex = 14;
            labelPi2.Text = @"Preisindex 2";
            labelPi2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPi3
            // 
            labelPi3.Dock = DockStyle.Fill;
            labelPi3.AutoSize = true;
            labelPi3.Location = new System.Drawing.Point(298, 140);
            labelPi3.Margin = new Padding(3, 0, 3, 0);
            labelPi3.Name = "labelPi3";
            labelPi3.Size = new System.Drawing.Size(117, 30);
            labelPi3.TabIndex = 15;
            labelPi3.Text = @"Preisindex 3";
            labelPi3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelProject
            // 
            labelProject.Dock = DockStyle.Fill;
            labelProject.AutoSize = true;
            labelProject.Location = new System.Drawing.Point(4, 0);
            labelProject.Margin = new Padding(3, 0, 3, 0);
            labelProject.Name = "labelProject";
            labelProject.Size = new System.Drawing.Size(117, 30);
            labelProject.TabIndex = 16;
            labelProject.Text = @"Projekt";
            labelProject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelLeistungsverzeichnis
            // 
            labelLeistungsverzeichnis.Dock = DockStyle.Fill;
            labelLeistungsverzeichnis.AutoSize = true;
            labelLeistungsverzeichnis.Location = new System.Drawing.Point(298, 0);
            labelLeistungsverzeichnis.Margin = new Padding(3, 0, 3, 0);
            labelLeistungsverzeichnis.Name = "labelLeistungsverzeichnis";
            labelLeistungsverzeichnis.Size = new System.Drawing.Size(117, 30);
            labelLeistungsverzeichnis.TabIndex = 17;
            labelLeistungsverzeichnis.Text = @"LV";
            labelLeistungsverzeichnis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBieterFirma
            // 
            labelBieterFirma.Dock = DockStyle.Fill;
            labelBieterFirma.AutoSize = true;
            labelBieterFirma.Location = new System.Drawing.Point(4, 30);
            labelBieterFirma.Margin = new Padding(3, 0, 3, 0);
            labelBieterFirma.Name = "labelBieterFirma";
            labelBieterFirma.Size = new System.Drawing.Size(117, 30);
            labelBieterFirma.TabIndex = 18;
            labelBieterFirma.Text = @"Bieter / Firma";
            labelBieterFirma.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxProject
            // 
            textBoxProject.DelayedTextChangedTimeout = 3000;
            textBoxProject.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxProject.InputMask = TextBoxInputMask.None;
            textBoxProject.Location = new System.Drawing.Point(129, 3);
            textBoxProject.Margin = new Padding(3);
            textBoxProject.Name = "textBoxProject";
            textBoxProject.TabIndex = 1;
            // 
            // textBoxLv
            // 
            textBoxLv.DelayedTextChangedTimeout = 3000;
            textBoxLv.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLv.InputMask = TextBoxInputMask.None;
            textBoxLv.Location = new System.Drawing.Point(423, 3);
            textBoxLv.Margin = new Padding(3);
            textBoxLv.Name = "textBoxLv";
            textBoxLv.TabIndex = 2;
            // 
            // textBoxBieter
            // 
            textBoxBieter.DelayedTextChangedTimeout = 3000;
            textBoxBieter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxBieter.InputMask = TextBoxInputMask.None;
            textBoxBieter.Location = new System.Drawing.Point(129, 33);
            textBoxBieter.Margin = new Padding(3);
            textBoxBieter.Name = "textBoxBieter";
            textBoxBieter.TabIndex = 3;
            // 
            // textBoxMinPreisFaktor
            // 
            textBoxMinPreisFaktor.DecimalDigits = 4;
            textBoxMinPreisFaktor.DecimalValue = 0.0000M;
            textBoxMinPreisFaktor.DelayedTextChangedTimeout = 3000;
            textBoxMinPreisFaktor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxMinPreisFaktor.InputMask = TextBoxInputMask.None;
            textBoxMinPreisFaktor.Location = new System.Drawing.Point(423, 183);
            textBoxMinPreisFaktor.Margin = new Padding(3);
            textBoxMinPreisFaktor.MaxValue = 0M;
            textBoxMinPreisFaktor.MinValue = 0M;
            textBoxMinPreisFaktor.Name = "textBoxMinPreisFaktor";
            textBoxMinPreisFaktor.TabIndex = 12;
            textBoxMinPreisFaktor.Text = @"0.0000";
            // 
            // label1MinFaktor
            // 
            label1MinFaktor.Dock = DockStyle.Fill;
            label1MinFaktor.AutoSize = true;
            label1MinFaktor.Location = new System.Drawing.Point(298, 180);
            label1MinFaktor.Margin = new Padding(3, 0, 3, 0);
            label1MinFaktor.Name = "label1MinFaktor";
            label1MinFaktor.Size = new System.Drawing.Size(117, 30);
            label1MinFaktor.TabIndex = 23;
            label1MinFaktor.Text = @"Minpreis-Faktor";
            label1MinFaktor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPa2
            // 
            labelPa2.Dock = DockStyle.Fill;
            labelPa2.AutoSize = true;
            labelPa2.Location = new System.Drawing.Point(4, 110);
            labelPa2.Margin = new Padding(3, 0, 3, 0);
            labelPa2.Name = "labelPa2";
            labelPa2.Size = new System.Drawing.Size(117, 30);
            labelPa2.TabIndex = 24;
            labelPa2.Text = @"Preisanteil 2";
            labelPa2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPa3
            // 
            labelPa3.Dock = DockStyle.Fill;
            labelPa3.AutoSize = true;
            labelPa3.Location = new System.Drawing.Point(4, 140);
            labelPa3.Margin = new Padding(3, 0, 3, 0);
            labelPa3.Name = "labelPa3";
            labelPa3.Size = new System.Drawing.Size(117, 30);
            labelPa3.TabIndex = 25;
            labelPa3.Text = @"Preisanteil 3";
            labelPa3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePickerPreisDate
            // 
            dateTimePickerPreisDate.Dock = DockStyle.Fill;
            dateTimePickerPreisDate.Location = new System.Drawing.Point(423, 33);
            dateTimePickerPreisDate.Margin = new Padding(3);
            dateTimePickerPreisDate.Name = "dateTimePickerPreisDate";
            dateTimePickerPreisDate.Size = new System.Drawing.Size(161, 23);
            dateTimePickerPreisDate.TabIndex = 4;
            // 
            // label1PreisDate
            // 
            label1PreisDate.Dock = DockStyle.Fill;
            label1PreisDate.AutoSize = true;
            label1PreisDate.Location = new System.Drawing.Point(298, 30);
            label1PreisDate.Margin = new Padding(3, 0, 3, 0);
            label1PreisDate.Name = "label1PreisDate";
            label1PreisDate.Size = new System.Drawing.Size(117, 30);
            label1PreisDate.TabIndex = 27;
            label1PreisDate.Text = @"Preisdatum";
            label1PreisDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 5;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 125F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 125F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.Controls.Add(labelProject, 0, 0);
            tableLayoutPanel.Controls.Add(buttonCancel, 4, 9);
            tableLayoutPanel.Controls.Add(textBoxMinPreisFaktor, 3, 7);
            tableLayoutPanel.Controls.Add(buttonOkay, 3, 9);
            tableLayoutPanel.Controls.Add(label1MinFaktor, 2, 7);
            tableLayoutPanel.Controls.Add(textBoxProject, 1, 0);
            tableLayoutPanel.Controls.Add(labelLeistungsverzeichnis, 2, 0);
            tableLayoutPanel.Controls.Add(labelEhPreis, 0, 7);
            tableLayoutPanel.Controls.Add(labelPi3, 2, 5);
            tableLayoutPanel.Controls.Add(textBoxEhPreis, 1, 7);
            tableLayoutPanel.Controls.Add(textBoxLv, 3, 0);
            tableLayoutPanel.Controls.Add(labelBieterFirma, 0, 1);
            tableLayoutPanel.Controls.Add(textBoxBieter, 1, 1);
            tableLayoutPanel.Controls.Add(label1PreisDate, 2, 1);
            tableLayoutPanel.Controls.Add(dateTimePickerPreisDate, 3, 1);
            tableLayoutPanel.Controls.Add(labelPa1, 0, 3);
            tableLayoutPanel.Controls.Add(labelPa2, 0, 4);
            tableLayoutPanel.Controls.Add(labelPa3, 0, 5);
            tableLayoutPanel.Controls.Add(textBoxPa1, 1, 3);
            tableLayoutPanel.Controls.Add(textBoxPa2, 1, 4);
            tableLayoutPanel.Controls.Add(textBoxPa3, 1, 5);
            tableLayoutPanel.Controls.Add(labelPi1, 2, 3);
            tableLayoutPanel.Controls.Add(labelPi2, 2, 4);
            tableLayoutPanel.Controls.Add(textBoxPi1, 3, 3);
            tableLayoutPanel.Controls.Add(textBoxPi2, 3, 4);
            tableLayoutPanel.Controls.Add(textBoxPi3, 3, 5);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new Padding(3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 10;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(694, 273);
            tableLayoutPanel.TabIndex = 28;
            // 
            // FormPreisHistoryEntry
            // 
            AcceptButton = buttonOkay;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(694, 273);
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(3);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(710, 312);
            Name = "FormPreisHistoryEntry";
            Text = @"Preishistorie - Eintrag";
            FormClosing += FormPreisHistoryEntry_FormClosing;
            Load += FormPreisHistoryEntry_Load;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);

		}
        #endregion

        private AbisPriceTextBox textBoxPa1;
        private AbisPriceTextBox textBoxPa2;
        private AbisPriceTextBox textBoxPa3;
        private AbisPriceTextBox textBoxEhPreis;
        private AbisMengenTextBox textBoxPi1;
	    private AbisMengenTextBox textBoxPi2;
        private AbisMengenTextBox textBoxPi3;
		private AvaButton buttonOkay;
		private AvaButton buttonCancel;
		private Label labelPa1;
		private Label labelEhPreis;
		private Label labelPi1;
        private Label labelPi2;
        private Label labelPi3;
        private Label labelProject;
        private Label labelLeistungsverzeichnis;
        private Label labelBieterFirma;
        private AbisTextBox textBoxProject;
        private AbisTextBox textBoxLv;
        private AbisTextBox textBoxBieter;
        private AbisMengenTextBox textBoxMinPreisFaktor;
        private Label label1MinFaktor;
        private Label labelPa2;
        private Label labelPa3;
        private DateTimePicker dateTimePickerPreisDate;
	    private Label label1PreisDate;
		private TableLayoutPanel tableLayoutPanel;
	}
}
