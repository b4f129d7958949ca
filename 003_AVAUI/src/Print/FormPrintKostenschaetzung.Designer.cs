namespace AVAUI.Print
{
    partial class FormPrintKostenschaetzung
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                _lengthyOp?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonPdf = new LanbeVio.UiControls.AvaButton();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.priceTableSelector = new AVALibrary.PreistabelleUi.PreistabelleSelector();
            this.preisIndexControl1 = new AVALibrary.PreistabelleUi.PreisIndexControl();
            this.radioButtonNachKg = new System.Windows.Forms.RadioButton();
            this.radioButtonAusdruckLV = new System.Windows.Forms.RadioButton();
            this.tabControlPrintOptions = new System.Windows.Forms.TabControl();
            this.tabPageEinstellungen = new System.Windows.Forms.TabPage();
            this.tabPageFormat = new System.Windows.Forms.TabPage();
            this.tabPageHeaderFooter = new System.Windows.Forms.TabPage();
            this.tabPageSeite = new System.Windows.Forms.TabPage();
            this.tabPageDrucktexte = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlPrintOptions.SuspendLayout();
            this.tabPageEinstellungen.SuspendLayout();
            this.tabPageFormat.SuspendLayout();
            this.tabPageHeaderFooter.SuspendLayout();
            this.tabPageSeite.SuspendLayout();
            this.tabPageDrucktexte.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPdf
            // 
            this.buttonPdf.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonPdf.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPdf.Location = new System.Drawing.Point(534, 617);
            this.buttonPdf.Name = "buttonPdf";
            this.buttonPdf.TabIndex = 6;
            this.buttonPdf.Text = "Seitenansicht";
            this.buttonPdf.UseVisualStyleBackColor = true;
            this.buttonPdf.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.Location = new System.Drawing.Point(640, 617);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // priceTableSelector
            // 
            this.priceTableSelector.AllowCreateNew = false;
            this.priceTableSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceTableSelector.Location = new System.Drawing.Point(178, 33);
            this.priceTableSelector.MinimumSize = new System.Drawing.Size(0, 0);
            this.priceTableSelector.Name = "priceTableSelector";
            this.priceTableSelector.Size = new System.Drawing.Size(278, 28);
            this.priceTableSelector.TabIndex = 3;
            this.priceTableSelector.Value = null;
            // 
            // preisIndexControl1
            // 
            this.preisIndexControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preisIndexControl1.Location = new System.Drawing.Point(464, 3);
            this.preisIndexControl1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.preisIndexControl1.Name = "preisIndexControl1";
            this.tableLayoutPanel2.SetRowSpan(this.preisIndexControl1, 2);
            this.preisIndexControl1.Size = new System.Drawing.Size(274, 54);
            this.preisIndexControl1.TabIndex = 4;
            this.preisIndexControl1.TextFieldEntered += new System.EventHandler(this.preisIndexControl1_TextFieldEntered);
            this.preisIndexControl1.TextFieldLeft += new System.EventHandler(this.preisIndexControl1_TextFieldLeft);
            // 
            // radioButtonNachKg
            // 
            this.radioButtonNachKg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonNachKg.AutoSize = true;
            this.radioButtonNachKg.Location = new System.Drawing.Point(3, 3);
            this.radioButtonNachKg.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonNachKg.Name = "radioButtonNachKg";
            this.radioButtonNachKg.Size = new System.Drawing.Size(137, 19);
            this.radioButtonNachKg.TabIndex = 1;
            this.radioButtonNachKg.Text = "Nach Kostengruppen";
            this.radioButtonNachKg.UseVisualStyleBackColor = true;
            // 
            // radioButtonAusdruckLV
            // 
            this.radioButtonAusdruckLV.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonAusdruckLV.AutoSize = true;
            this.radioButtonAusdruckLV.Checked = true;
            this.radioButtonAusdruckLV.Location = new System.Drawing.Point(3, 33);
            this.radioButtonAusdruckLV.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonAusdruckLV.Name = "radioButtonAusdruckLV";
            this.radioButtonAusdruckLV.Size = new System.Drawing.Size(92, 19);
            this.radioButtonAusdruckLV.TabIndex = 2;
            this.radioButtonAusdruckLV.TabStop = true;
            this.radioButtonAusdruckLV.Text = "LV-Ausdruck";
            this.radioButtonAusdruckLV.UseVisualStyleBackColor = true;
            this.radioButtonAusdruckLV.CheckedChanged += new System.EventHandler(this.radioButtonPrintType_CheckedChanged);
            // 
            // tabControlPrintOptions
            // 
            this.tabControlPrintOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.tabControlPrintOptions, 2);
            this.tabControlPrintOptions.Controls.Add(this.tabPageEinstellungen);
            this.tabControlPrintOptions.Controls.Add(this.tabPageFormat);
            this.tabControlPrintOptions.Controls.Add(this.tabPageHeaderFooter);
            this.tabControlPrintOptions.Controls.Add(this.tabPageSeite);
            this.tabControlPrintOptions.Controls.Add(this.tabPageDrucktexte);
            this.tabControlPrintOptions.Location = new System.Drawing.Point(3, 63);
            this.tabControlPrintOptions.Name = "tabControlPrintOptions";
            this.tabControlPrintOptions.SelectedIndex = 0;
            this.tabControlPrintOptions.Size = new System.Drawing.Size(737, 548);
            this.tabControlPrintOptions.TabIndex = 10;
            // 
            // tabPageEinstellungen
            // 
            this.tabPageEinstellungen.Location = new System.Drawing.Point(4, 24);
            this.tabPageEinstellungen.Name = "tabPageEinstellungen";
            this.tabPageEinstellungen.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageEinstellungen.Size = new System.Drawing.Size(729, 520);
            this.tabPageEinstellungen.TabIndex = 2;
            this.tabPageEinstellungen.Text = "Einstellungen";
            this.tabPageEinstellungen.UseVisualStyleBackColor = true;
            // 
            // tabPageFormat
            // 
            this.tabPageFormat.Location = new System.Drawing.Point(4, 24);
            this.tabPageFormat.Name = "tabPageFormat";
            this.tabPageFormat.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageFormat.Size = new System.Drawing.Size(192, 72);
            this.tabPageFormat.TabIndex = 0;
            this.tabPageFormat.Text = "Format";
            this.tabPageFormat.UseVisualStyleBackColor = true;
            // 
            // tabPageHeaderFooter
            // 
            this.tabPageHeaderFooter.Location = new System.Drawing.Point(4, 24);
            this.tabPageHeaderFooter.Name = "tabPageHeaderFooter";
            this.tabPageHeaderFooter.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageHeaderFooter.Size = new System.Drawing.Size(192, 72);
            this.tabPageHeaderFooter.TabIndex = 4;
            this.tabPageHeaderFooter.Text = "Kopf/Fußzeile";
            this.tabPageHeaderFooter.UseVisualStyleBackColor = true;
            // 
            // tabPageSeite
            // 
            this.tabPageSeite.Location = new System.Drawing.Point(4, 24);
            this.tabPageSeite.Name = "tabPageSeite";
            this.tabPageSeite.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageSeite.Size = new System.Drawing.Size(192, 72);
            this.tabPageSeite.TabIndex = 1;
            this.tabPageSeite.Text = "Seite";
            this.tabPageSeite.UseVisualStyleBackColor = true;
            // 
            // tabPageDrucktexte
            // 
            this.tabPageDrucktexte.Location = new System.Drawing.Point(4, 24);
            this.tabPageDrucktexte.Name = "tabPageDrucktexte";
            this.tabPageDrucktexte.Size = new System.Drawing.Size(192, 72);
            this.tabPageDrucktexte.TabIndex = 3;
            this.tabPageDrucktexte.Text = "Drucktexte";
            this.tabPageDrucktexte.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tabControlPrintOptions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonPdf, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(743, 644);
            this.tableLayoutPanel1.TabIndex = 31;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.radioButtonNachKg, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.preisIndexControl1, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.priceTableSelector, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.radioButtonAusdruckLV, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(743, 60);
            this.tableLayoutPanel2.TabIndex = 32;
            // 
            // FormPrintKostenschaetzung
            // 
            this.AcceptButton = this.buttonPdf;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(743, 644);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(773, 735);
            this.Name = "FormPrintKostenschaetzung";
            this.Text = "Kostenschätzung-Druckoptionen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrintKostenschaetzung_FormClosing);
            this.tabControlPrintOptions.ResumeLayout(false);
            this.tabPageEinstellungen.ResumeLayout(false);
            this.tabPageFormat.ResumeLayout(false);
            this.tabPageHeaderFooter.ResumeLayout(false);
            this.tabPageSeite.ResumeLayout(false);
            this.tabPageDrucktexte.ResumeLayout(false);
            this.tabPageDrucktexte.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private LanbeVio.UiControls.AvaButton buttonPdf;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private AVALibrary.PreistabelleUi.PreistabelleSelector priceTableSelector;
        private AVALibrary.PreistabelleUi.PreisIndexControl preisIndexControl1;
        private System.Windows.Forms.TabControl tabControlPrintOptions;
        private System.Windows.Forms.TabPage tabPageEinstellungen;
        private System.Windows.Forms.TabPage tabPageFormat;
        private System.Windows.Forms.TabPage tabPageSeite;
        private System.Windows.Forms.RadioButton radioButtonNachKg;
        private System.Windows.Forms.RadioButton radioButtonAusdruckLV;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TabPage tabPageDrucktexte;
        private System.Windows.Forms.TabPage tabPageHeaderFooter;
    }
}
