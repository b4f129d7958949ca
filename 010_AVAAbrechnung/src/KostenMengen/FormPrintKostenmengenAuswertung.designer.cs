using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;

namespace AVAAbrechnung.KostenMengen
{
    public partial class FormPrintKostenmengenAuswertung
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Bereinigung aller verwendeten Ressourcen.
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
			this.tabControlPrintOptions = new System.Windows.Forms.TabControl();
			this.tabPageContent = new System.Windows.Forms.TabPage();
			this.groupBoxPositionsdaten = new System.Windows.Forms.GroupBox();
			this.checkBoxSumme = new System.Windows.Forms.CheckBox();
			this.groupBoxAzLzAkz = new System.Windows.Forms.GroupBox();
			this.checkBoxMenge = new System.Windows.Forms.CheckBox();
			this.checkBoxAZ = new System.Windows.Forms.CheckBox();
			this.checkBoxLZ = new System.Windows.Forms.CheckBox();
			this.checkBoxAKZ = new System.Windows.Forms.CheckBox();
			this.checkBoxPositionen = new System.Windows.Forms.CheckBox();
			this.tabPageFormat = new System.Windows.Forms.TabPage();
			this.tabFormatKmA = new AVAAbrechnung.Print.Components.TabFormatKmA();
			this.tabPageHeaderFooter = new System.Windows.Forms.TabPage();
			this.tabKopfFusszeile = new AVALibrary.PrintUi.TabKopfFusszeile();
			this.tabPageSeite = new System.Windows.Forms.TabPage();
			this.tabSeitenformat = new AVALibrary.PrintUi.TabSeitenformat();
			this.tabPageDrucktexte = new System.Windows.Forms.TabPage();
			this.tabDrucktexte = new AVALibrary.PrintUi.TabDrucktexte();
			this.checkBoxMengeEinheit = new System.Windows.Forms.CheckBox();
			this.buttonCancel = new LanbeVio.UiControls.AvaButton();
			this.buttonOK = new LanbeVio.UiControls.AvaButton();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.tabControlPrintOptions.SuspendLayout();
			this.tabPageContent.SuspendLayout();
			this.groupBoxPositionsdaten.SuspendLayout();
			this.groupBoxAzLzAkz.SuspendLayout();
			this.tabPageFormat.SuspendLayout();
			this.tabPageHeaderFooter.SuspendLayout();
			this.tabPageSeite.SuspendLayout();
			this.tabPageDrucktexte.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.SuspendLayout();

			// 
			// tabControlPrintOptions
			// 
			this.tableLayoutPanel5.SetColumnSpan(this.tabControlPrintOptions, 3);
			this.tabControlPrintOptions.Controls.Add(this.tabPageContent);
			this.tabControlPrintOptions.Controls.Add(this.tabPageFormat);
			this.tabControlPrintOptions.Controls.Add(this.tabPageHeaderFooter);
			this.tabControlPrintOptions.Controls.Add(this.tabPageSeite);
			this.tabControlPrintOptions.Controls.Add(this.tabPageDrucktexte);
			this.tabControlPrintOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPrintOptions.Location = new System.Drawing.Point(4, 3);
			this.tabControlPrintOptions.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.tabControlPrintOptions.Name = "tabControlPrintOptions";
			this.tabControlPrintOptions.SelectedIndex = 0;
			this.tabControlPrintOptions.Size = new System.Drawing.Size(733, 541);
			this.tabControlPrintOptions.TabIndex = 2;
			// 
			// tabPageContent
			// 
			this.tabPageContent.Controls.Add(this.groupBoxPositionsdaten);
			this.tabPageContent.Location = new System.Drawing.Point(4, 24);
			this.tabPageContent.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.tabPageContent.Name = "tabPageContent";
			this.tabPageContent.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.tabPageContent.Size = new System.Drawing.Size(725, 513);
			this.tabPageContent.TabIndex = 2;
			this.tabPageContent.Text = "Inhalt";
			this.tabPageContent.UseVisualStyleBackColor = true;
			// 
			// groupBoxPositionsdaten
			// 
			this.groupBoxPositionsdaten.Controls.Add(this.checkBoxSumme);
			this.groupBoxPositionsdaten.Controls.Add(this.groupBoxAzLzAkz);
			this.groupBoxPositionsdaten.Controls.Add(this.checkBoxPositionen);
			this.groupBoxPositionsdaten.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxPositionsdaten.Location = new System.Drawing.Point(4, 3);
			this.groupBoxPositionsdaten.Margin = new System.Windows.Forms.Padding(0);
			this.groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
			this.groupBoxPositionsdaten.Padding = new System.Windows.Forms.Padding(0);
			this.groupBoxPositionsdaten.Size = new System.Drawing.Size(289, 218);
			this.groupBoxPositionsdaten.TabIndex = 35;
			this.groupBoxPositionsdaten.TabStop = false;
			this.groupBoxPositionsdaten.Text = "Positionsdaten";
			// 
			// checkBoxSumme
			// 
			this.checkBoxSumme.AutoSize = true;
			this.checkBoxSumme.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxSumme.Location = new System.Drawing.Point(4, 165);
			this.checkBoxSumme.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
			this.checkBoxSumme.Name = "checkBoxSumme";
			this.checkBoxSumme.Size = new System.Drawing.Size(67, 19);
			this.checkBoxSumme.TabIndex = 8;
			this.checkBoxSumme.Text = "Summe";
			this.checkBoxSumme.UseVisualStyleBackColor = true;
			// 
			// groupBoxAzLzAkz
			// 
			this.groupBoxAzLzAkz.Controls.Add(this.checkBoxMenge);
			this.groupBoxAzLzAkz.Controls.Add(this.checkBoxAZ);
			this.groupBoxAzLzAkz.Controls.Add(this.checkBoxLZ);
			this.groupBoxAzLzAkz.Controls.Add(this.checkBoxAKZ);
			this.groupBoxAzLzAkz.Enabled = false;
			this.groupBoxAzLzAkz.Location = new System.Drawing.Point(47, 53);
			this.groupBoxAzLzAkz.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.groupBoxAzLzAkz.Name = "groupBoxAzLzAkz";
			this.groupBoxAzLzAkz.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.groupBoxAzLzAkz.Size = new System.Drawing.Size(233, 88);
			this.groupBoxAzLzAkz.TabIndex = 1;
			this.groupBoxAzLzAkz.TabStop = false;
			// 
			// checkBoxMenge
			// 
			this.checkBoxMenge.AutoSize = true;
			this.checkBoxMenge.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxMenge.Location = new System.Drawing.Point(7, 48);
			this.checkBoxMenge.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
			this.checkBoxMenge.Name = "checkBoxMenge";
			this.checkBoxMenge.Size = new System.Drawing.Size(104, 19);
			this.checkBoxMenge.TabIndex = 6;
			this.checkBoxMenge.Text = "Menge/Einheit";
			this.checkBoxMenge.UseVisualStyleBackColor = true;
			// 
			// checkBoxAZ
			// 
			this.checkBoxAZ.AutoSize = true;
			this.checkBoxAZ.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxAZ.Location = new System.Drawing.Point(7, 13);
			this.checkBoxAZ.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
			this.checkBoxAZ.Name = "checkBoxAZ";
			this.checkBoxAZ.Size = new System.Drawing.Size(41, 19);
			this.checkBoxAZ.TabIndex = 2;
			this.checkBoxAZ.Text = global::AVAAbrechnung.Properties.Resources.FormKostenmengenAuswertung_ColAz;
			this.checkBoxAZ.UseVisualStyleBackColor = true;
			// 
			// checkBoxLZ
			// 
			this.checkBoxLZ.AutoSize = true;
			this.checkBoxLZ.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxLZ.Location = new System.Drawing.Point(74, 13);
			this.checkBoxLZ.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
			this.checkBoxLZ.Name = "checkBoxLZ";
			this.checkBoxLZ.Size = new System.Drawing.Size(39, 19);
			this.checkBoxLZ.TabIndex = 3;
			this.checkBoxLZ.Text = "LZ";
			this.checkBoxLZ.UseVisualStyleBackColor = true;
			// 
			// checkBoxAKZ
			// 
			this.checkBoxAKZ.AutoSize = true;
			this.checkBoxAKZ.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxAKZ.Location = new System.Drawing.Point(144, 13);
			this.checkBoxAKZ.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
			this.checkBoxAKZ.Name = "checkBoxAKZ";
			this.checkBoxAKZ.Size = new System.Drawing.Size(48, 19);
			this.checkBoxAKZ.TabIndex = 4;
			this.checkBoxAKZ.Text = "AKZ";
			this.checkBoxAKZ.UseVisualStyleBackColor = true;
			// 
			// checkBoxPositionen
			// 
			this.checkBoxPositionen.AutoSize = true;
			this.checkBoxPositionen.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxPositionen.Location = new System.Drawing.Point(4, 28);
			this.checkBoxPositionen.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
			this.checkBoxPositionen.Name = "checkBoxPositionen";
			this.checkBoxPositionen.Size = new System.Drawing.Size(82, 19);
			this.checkBoxPositionen.TabIndex = 0;
			this.checkBoxPositionen.Text = "Positionen";
			this.checkBoxPositionen.UseVisualStyleBackColor = true;
			this.checkBoxPositionen.CheckedChanged += new System.EventHandler(this.checkBoxPosition_CheckedChanged);
			// 
			// tabPageFormat
			// 
			this.tabPageFormat.Controls.Add(this.tabFormatKmA);
			this.tabPageFormat.Location = new System.Drawing.Point(4, 24);
			this.tabPageFormat.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.tabPageFormat.Name = "tabPageFormat";
			this.tabPageFormat.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.tabPageFormat.Size = new System.Drawing.Size(192, 72);
			this.tabPageFormat.TabIndex = 0;
			this.tabPageFormat.Text = "Format";
			this.tabPageFormat.UseVisualStyleBackColor = true;
			// 
			// tabFormatKmA
			// 
			this.tabFormatKmA.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabFormatKmA.FormIsLoading = false;
			this.tabFormatKmA.Location = new System.Drawing.Point(4, 3);
			this.tabFormatKmA.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.tabFormatKmA.Name = "tabFormatKmA";
			this.tabFormatKmA.Size = new System.Drawing.Size(184, 66);
			this.tabFormatKmA.TabIndex = 0;
			// 
			// tabPageHeaderFooter
			// 
			this.tabPageHeaderFooter.Controls.Add(this.tabKopfFusszeile);
			this.tabPageHeaderFooter.Location = new System.Drawing.Point(4, 24);
			this.tabPageHeaderFooter.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.tabPageHeaderFooter.Name = "tabPageHeaderFooter";
			this.tabPageHeaderFooter.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.tabPageHeaderFooter.Size = new System.Drawing.Size(192, 72);
			this.tabPageHeaderFooter.TabIndex = 4;
			this.tabPageHeaderFooter.Text = "Kopf/Fußzeile";
			this.tabPageHeaderFooter.UseVisualStyleBackColor = true;
			// 
			// tabKopfFusszeile
			// 
			this.tabKopfFusszeile.Location = new System.Drawing.Point(4, 0);
			this.tabKopfFusszeile.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.tabKopfFusszeile.Name = "tabKopfFusszeile";
			this.tabKopfFusszeile.Size = new System.Drawing.Size(728, 392);
			this.tabKopfFusszeile.TabIndex = 0;
			// 
			// tabPageSeite
			// 
			this.tabPageSeite.Controls.Add(this.tabSeitenformat);
			this.tabPageSeite.Location = new System.Drawing.Point(4, 24);
			this.tabPageSeite.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.tabPageSeite.Name = "tabPageSeite";
			this.tabPageSeite.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.tabPageSeite.Size = new System.Drawing.Size(192, 72);
			this.tabPageSeite.TabIndex = 1;
			this.tabPageSeite.Text = "Seite";
			this.tabPageSeite.UseVisualStyleBackColor = true;
			// 
			// tabSeitenformat
			// 
			this.tabSeitenformat.AllowMarginMirror = false;
			this.tabSeitenformat.FormIsLoading = false;
			this.tabSeitenformat.Location = new System.Drawing.Point(-5, 0);
			this.tabSeitenformat.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.tabSeitenformat.Name = "tabSeitenformat";
			this.tabSeitenformat.Size = new System.Drawing.Size(523, 462);
			this.tabSeitenformat.TabIndex = 0;
			// 
			// tabPageDrucktexte
			// 
			this.tabPageDrucktexte.Controls.Add(this.tabDrucktexte);
			this.tabPageDrucktexte.Location = new System.Drawing.Point(4, 24);
			this.tabPageDrucktexte.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.tabPageDrucktexte.Name = "tabPageDrucktexte";
			this.tabPageDrucktexte.Size = new System.Drawing.Size(192, 72);
			this.tabPageDrucktexte.TabIndex = 3;
			this.tabPageDrucktexte.Text = "Drucktexte";
			this.tabPageDrucktexte.UseVisualStyleBackColor = true;
			// 
			// tabDrucktexte
			// 
			this.tabDrucktexte.AutoSize = true;
			this.tabDrucktexte.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabDrucktexte.FormIsLoading = false;
			this.tabDrucktexte.Location = new System.Drawing.Point(0, 0);
			this.tabDrucktexte.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.tabDrucktexte.Name = "tabDrucktexte";
			this.tabDrucktexte.Size = new System.Drawing.Size(192, 72);
			this.tabDrucktexte.TabIndex = 0;
			// 
			// checkBoxMengeEinheit
			// 
			this.checkBoxMengeEinheit.AutoSize = true;
			this.checkBoxMengeEinheit.Checked = true;
			this.checkBoxMengeEinheit.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMengeEinheit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxMengeEinheit.Location = new System.Drawing.Point(3, 51);
			this.checkBoxMengeEinheit.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
			this.checkBoxMengeEinheit.Name = "checkBoxMengeEinheit";
			this.checkBoxMengeEinheit.Size = new System.Drawing.Size(59, 17);
			this.checkBoxMengeEinheit.TabIndex = 4;
			this.checkBoxMengeEinheit.Text = "Menge";
			this.checkBoxMengeEinheit.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonCancel.Location = new System.Drawing.Point(638, 550);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 15;
			this.buttonCancel.Text = "Abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.buttonOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonOK.Location = new System.Drawing.Point(532, 550);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 14;
			this.buttonOK.Text = "Seitenansicht";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// tableLayoutPanel5
			//
			this.tableLayoutPanel5.ColumnCount = 3;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
			this.tableLayoutPanel5.Controls.Add(this.buttonOK, 1, 1);
			this.tableLayoutPanel5.Controls.Add(this.buttonCancel, 2, 1);
			this.tableLayoutPanel5.Controls.Add(this.tabControlPrintOptions, 0, 0);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 2;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(741, 577);
			this.tableLayoutPanel5.TabIndex = 35;
			// 
			// FormPrintKostenmengenAuswertung
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(741, 577);
			this.Controls.Add(this.tableLayoutPanel5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPrintKostenmengenAuswertung";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = UiText("K09DesignerText1");
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrintKostenmengenAuswertung_FormClosing);
			this.Load += new System.EventHandler(this.FormPrintKostenmengenAuswertung_Load);
			this.tabControlPrintOptions.ResumeLayout(false);
			this.tabPageContent.ResumeLayout(false);
			this.groupBoxPositionsdaten.ResumeLayout(false);
			this.groupBoxPositionsdaten.PerformLayout();
			this.groupBoxAzLzAkz.ResumeLayout(false);
			this.groupBoxAzLzAkz.PerformLayout();
			this.tabPageFormat.ResumeLayout(false);
			this.tabPageHeaderFooter.ResumeLayout(false);
			this.tabPageSeite.ResumeLayout(false);
			this.tabPageDrucktexte.ResumeLayout(false);
			this.tabPageDrucktexte.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

		private TabControl tabControlPrintOptions;
		private TabPage tabPageHeaderFooter;
		private TabKopfFusszeile tabKopfFusszeile;
		private TabPage tabPageSeite;
		private TabSeitenformat tabSeitenformat;
		private TabPage tabPageDrucktexte;
		private TabDrucktexte tabDrucktexte;
		private CheckBox checkBoxMengeEinheit;
		private TabPage tabPageContent;
		private TabPage tabPageFormat;
		private GroupBox groupBoxPositionsdaten;
		private CheckBox checkBoxPositionen;
		private CheckBox checkBoxAKZ;
		private CheckBox checkBoxLZ;
		private CheckBox checkBoxAZ;
		private CheckBox checkBoxMenge;
		private CheckBox checkBoxSumme;
		private AvaButton buttonCancel;
		private AvaButton buttonOK;
		private TableLayoutPanel tableLayoutPanel5;
		private GroupBox groupBoxAzLzAkz;
		private Print.Components.TabFormatKmA tabFormatKmA;

    }
}
