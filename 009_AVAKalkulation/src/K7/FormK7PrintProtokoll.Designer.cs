#nullable enable
using LanbeVio.UiControls;

namespace AVAKalkulation.K7
{
    partial class FormK7PrintProtokoll
    {
        private System.ComponentModel.IContainer? components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            buttonCancel = new AvaButton();
            buttonPdf = new AvaButton();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tabControlPrintOptions = new System.Windows.Forms.TabControl();
            tabPageContentAva = new System.Windows.Forms.TabPage();
            groupBox2 = new System.Windows.Forms.GroupBox();
            checkBoxPrintColPreisanteile = new System.Windows.Forms.CheckBox();
            checkBoxPrintColPreis = new System.Windows.Forms.CheckBox();
            checkBoxPrintColAnsatz = new System.Windows.Forms.CheckBox();
            checkBoxPrintColPreisEh = new System.Windows.Forms.CheckBox();
            checkBoxPrintColZuschlag = new System.Windows.Forms.CheckBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            checkBoxPrintAsEinheitsmengenAusdruck = new System.Windows.Forms.CheckBox();
            checkBoxPrintPosnumberInTitle = new System.Windows.Forms.CheckBox();
            checkBoxPrintPosnumberInSumLine = new System.Windows.Forms.CheckBox();
            radioButtonKostenkalkulation = new System.Windows.Forms.RadioButton();
            radioButtonPreiscalculation = new System.Windows.Forms.RadioButton();
            checkBoxPrintSumZuschlag = new System.Windows.Forms.CheckBox();
            _headerControl = new Misc.CalcPrintHeaderControl();
            tabPageFormat = new System.Windows.Forms.TabPage();
            _tabFormatCalcK7 = new TabFormatCalcK7();
            tabPageSeite = new System.Windows.Forms.TabPage();
            tabSeitenformat = new AVALibrary.PrintUi.TabSeitenformat();
            labelDisplayableBieterCols = new System.Windows.Forms.Label();
            tableLayoutPanel1.SuspendLayout();
            tabControlPrintOptions.SuspendLayout();
            tabPageContentAva.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            tabPageFormat.SuspendLayout();
            tabPageSeite.SuspendLayout();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            buttonCancel.Location = new System.Drawing.Point(591, 480);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 32;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // buttonPdf
            // 
            buttonPdf.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonPdf.ForeColor = System.Drawing.SystemColors.ControlText;
            buttonPdf.Location = new System.Drawing.Point(486, 480);
            buttonPdf.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            buttonPdf.Name = "buttonPdf";
            buttonPdf.TabIndex = 31;
            buttonPdf.Text = "Seitenansicht";
            buttonPdf.UseVisualStyleBackColor = true;
            buttonPdf.Click += buttonPdf_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.Controls.Add(buttonPdf, 1, 1);
            tableLayoutPanel1.Controls.Add(buttonCancel, 2, 1);
            tableLayoutPanel1.Controls.Add(tabControlPrintOptions, 0, 0);
            tableLayoutPanel1.Controls.Add(labelDisplayableBieterCols, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(694, 507);
            tableLayoutPanel1.TabIndex = 33;
            // 
            // tabControlPrintOptions
            // 
            tableLayoutPanel1.SetColumnSpan(tabControlPrintOptions, 3);
            tabControlPrintOptions.Controls.Add(tabPageContentAva);
            tabControlPrintOptions.Controls.Add(tabPageFormat);
            tabControlPrintOptions.Controls.Add(tabPageSeite);
            tabControlPrintOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlPrintOptions.Location = new System.Drawing.Point(4, 3);
            tabControlPrintOptions.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tabControlPrintOptions.Name = "tabControlPrintOptions";
            tabControlPrintOptions.SelectedIndex = 0;
            tabControlPrintOptions.Size = new System.Drawing.Size(686, 471);
            tabControlPrintOptions.TabIndex = 1;
            // 
            // tabPageContentAva
            // 
            tabPageContentAva.Controls.Add(groupBox2);
            tabPageContentAva.Controls.Add(groupBox1);
            tabPageContentAva.Controls.Add(radioButtonKostenkalkulation);
            tabPageContentAva.Controls.Add(radioButtonPreiscalculation);
            tabPageContentAva.Controls.Add(checkBoxPrintSumZuschlag);
            tabPageContentAva.Controls.Add(_headerControl);
            tabPageContentAva.Location = new System.Drawing.Point(4, 24);
            tabPageContentAva.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tabPageContentAva.Name = "tabPageContentAva";
            tabPageContentAva.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPageContentAva.Size = new System.Drawing.Size(678, 443);
            tabPageContentAva.TabIndex = 2;
            tabPageContentAva.Text = "Inhalt";
            tabPageContentAva.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(checkBoxPrintColPreisanteile);
            groupBox2.Controls.Add(checkBoxPrintColPreis);
            groupBox2.Controls.Add(checkBoxPrintColAnsatz);
            groupBox2.Controls.Add(checkBoxPrintColPreisEh);
            groupBox2.Controls.Add(checkBoxPrintColZuschlag);
            groupBox2.Location = new System.Drawing.Point(12, 196);
            groupBox2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBox2.Size = new System.Drawing.Size(195, 174);
            groupBox2.TabIndex = 14;
            groupBox2.TabStop = false;
            groupBox2.Text = "Optionale Spalten";
            // 
            // checkBoxPrintColPreisanteile
            // 
            checkBoxPrintColPreisanteile.AutoSize = true;
            checkBoxPrintColPreisanteile.Location = new System.Drawing.Point(7, 83);
            checkBoxPrintColPreisanteile.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxPrintColPreisanteile.Name = "checkBoxPrintColPreisanteile";
            checkBoxPrintColPreisanteile.Size = new System.Drawing.Size(86, 19);
            checkBoxPrintColPreisanteile.TabIndex = 2;
            checkBoxPrintColPreisanteile.Text = "Preisanteile";
            checkBoxPrintColPreisanteile.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintColPreis
            // 
            checkBoxPrintColPreis.AutoSize = true;
            checkBoxPrintColPreis.Location = new System.Drawing.Point(7, 57);
            checkBoxPrintColPreis.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxPrintColPreis.Name = "checkBoxPrintColPreis";
            checkBoxPrintColPreis.Size = new System.Drawing.Size(92, 19);
            checkBoxPrintColPreis.TabIndex = 3;
            checkBoxPrintColPreis.Text = "Einheitspreis";
            checkBoxPrintColPreis.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintColAnsatz
            // 
            checkBoxPrintColAnsatz.AutoSize = true;
            checkBoxPrintColAnsatz.Location = new System.Drawing.Point(8, 30);
            checkBoxPrintColAnsatz.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxPrintColAnsatz.Name = "checkBoxPrintColAnsatz";
            checkBoxPrintColAnsatz.Size = new System.Drawing.Size(61, 19);
            checkBoxPrintColAnsatz.TabIndex = 5;
            checkBoxPrintColAnsatz.Text = "Ansatz";
            checkBoxPrintColAnsatz.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintColPreisEh
            // 
            checkBoxPrintColPreisEh.AutoSize = true;
            checkBoxPrintColPreisEh.Location = new System.Drawing.Point(7, 111);
            checkBoxPrintColPreisEh.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxPrintColPreisEh.Name = "checkBoxPrintColPreisEh";
            checkBoxPrintColPreisEh.Size = new System.Drawing.Size(71, 19);
            checkBoxPrintColPreisEh.TabIndex = 6;
            checkBoxPrintColPreisEh.Text = "Preis/EH";
            checkBoxPrintColPreisEh.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintColZuschlag
            // 
            checkBoxPrintColZuschlag.AutoSize = true;
            checkBoxPrintColZuschlag.Location = new System.Drawing.Point(7, 137);
            checkBoxPrintColZuschlag.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxPrintColZuschlag.Name = "checkBoxPrintColZuschlag";
            checkBoxPrintColZuschlag.Size = new System.Drawing.Size(74, 19);
            checkBoxPrintColZuschlag.TabIndex = 7;
            checkBoxPrintColZuschlag.Text = "Zuschlag";
            checkBoxPrintColZuschlag.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(checkBoxPrintAsEinheitsmengenAusdruck);
            groupBox1.Controls.Add(checkBoxPrintPosnumberInTitle);
            groupBox1.Controls.Add(checkBoxPrintPosnumberInSumLine);
            groupBox1.Location = new System.Drawing.Point(12, 76);
            groupBox1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBox1.Size = new System.Drawing.Size(195, 102);
            groupBox1.TabIndex = 13;
            groupBox1.TabStop = false;
            groupBox1.Text = "Position / Stichwort";
            // 
            // checkBoxPrintAsEinheitsmengenAusdruck
            // 
            checkBoxPrintAsEinheitsmengenAusdruck.AutoSize = true;
            checkBoxPrintAsEinheitsmengenAusdruck.Location = new System.Drawing.Point(10, 70);
            checkBoxPrintAsEinheitsmengenAusdruck.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxPrintAsEinheitsmengenAusdruck.Name = "checkBoxPrintAsEinheitsmengenAusdruck";
            checkBoxPrintAsEinheitsmengenAusdruck.Size = new System.Drawing.Size(111, 19);
            checkBoxPrintAsEinheitsmengenAusdruck.TabIndex = 2;
            checkBoxPrintAsEinheitsmengenAusdruck.Text = "Einheitsmengen";
            checkBoxPrintAsEinheitsmengenAusdruck.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintPosnumberInTitle
            // 
            checkBoxPrintPosnumberInTitle.AutoSize = true;
            checkBoxPrintPosnumberInTitle.Location = new System.Drawing.Point(10, 17);
            checkBoxPrintPosnumberInTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxPrintPosnumberInTitle.Name = "checkBoxPrintPosnumberInTitle";
            checkBoxPrintPosnumberInTitle.Size = new System.Drawing.Size(72, 19);
            checkBoxPrintPosnumberInTitle.TabIndex = 1;
            checkBoxPrintPosnumberInTitle.Text = "Titelzeile";
            checkBoxPrintPosnumberInTitle.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintPosnumberInSumLine
            // 
            checkBoxPrintPosnumberInSumLine.AutoSize = true;
            checkBoxPrintPosnumberInSumLine.Location = new System.Drawing.Point(10, 44);
            checkBoxPrintPosnumberInSumLine.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxPrintPosnumberInSumLine.Name = "checkBoxPrintPosnumberInSumLine";
            checkBoxPrintPosnumberInSumLine.Size = new System.Drawing.Size(110, 19);
            checkBoxPrintPosnumberInSumLine.TabIndex = 0;
            checkBoxPrintPosnumberInSumLine.Text = "In Summenzeile";
            checkBoxPrintPosnumberInSumLine.UseVisualStyleBackColor = true;
            // 
            // radioButtonKostenkalkulation
            // 
            radioButtonKostenkalkulation.AutoSize = true;
            radioButtonKostenkalkulation.Location = new System.Drawing.Point(12, 50);
            radioButtonKostenkalkulation.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            radioButtonKostenkalkulation.Name = "radioButtonKostenkalkulation";
            radioButtonKostenkalkulation.Size = new System.Drawing.Size(119, 19);
            radioButtonKostenkalkulation.TabIndex = 10;
            radioButtonKostenkalkulation.Text = "Kostenkalkulation";
            radioButtonKostenkalkulation.UseVisualStyleBackColor = true;
            radioButtonKostenkalkulation.CheckedChanged += radioButtonMode_CheckedChanged;
            // 
            // radioButtonPreiscalculation
            // 
            radioButtonPreiscalculation.AutoSize = true;
            radioButtonPreiscalculation.Checked = true;
            radioButtonPreiscalculation.Location = new System.Drawing.Point(12, 23);
            radioButtonPreiscalculation.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            radioButtonPreiscalculation.Name = "radioButtonPreiscalculation";
            radioButtonPreiscalculation.Size = new System.Drawing.Size(108, 19);
            radioButtonPreiscalculation.TabIndex = 9;
            radioButtonPreiscalculation.TabStop = true;
            radioButtonPreiscalculation.Text = "Preiskalkulation";
            radioButtonPreiscalculation.UseVisualStyleBackColor = true;
            radioButtonPreiscalculation.CheckedChanged += radioButtonMode_CheckedChanged;
            // 
            // checkBoxPrintSumZuschlag
            // 
            checkBoxPrintSumZuschlag.AutoSize = true;
            checkBoxPrintSumZuschlag.Location = new System.Drawing.Point(19, 395);
            checkBoxPrintSumZuschlag.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxPrintSumZuschlag.Name = "checkBoxPrintSumZuschlag";
            checkBoxPrintSumZuschlag.Size = new System.Drawing.Size(118, 19);
            checkBoxPrintSumZuschlag.TabIndex = 8;
            checkBoxPrintSumZuschlag.Text = "Summe Zuschlag";
            checkBoxPrintSumZuschlag.UseVisualStyleBackColor = true;
            // 
            // _headerControl
            // 
            _headerControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _headerControl.Location = new System.Drawing.Point(214, 3);
            _headerControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            _headerControl.Name = "_headerControl";
            _headerControl.Size = new System.Drawing.Size(457, 413);
            _headerControl.TabIndex = 4;
            // 
            // tabPageFormat
            // 
            tabPageFormat.Controls.Add(_tabFormatCalcK7);
            tabPageFormat.Location = new System.Drawing.Point(4, 24);
            tabPageFormat.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tabPageFormat.Name = "tabPageFormat";
            tabPageFormat.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPageFormat.Size = new System.Drawing.Size(192, 72);
            tabPageFormat.TabIndex = 0;
            tabPageFormat.Text = "Format";
            tabPageFormat.UseVisualStyleBackColor = true;
            // 
            // _tabFormatCalcK7
            // 
            _tabFormatCalcK7.Dock = System.Windows.Forms.DockStyle.Fill;
            _tabFormatCalcK7.FormIsLoading = false;
            _tabFormatCalcK7.Location = new System.Drawing.Point(4, 3);
            _tabFormatCalcK7.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            _tabFormatCalcK7.Name = "_tabFormatCalcK7";
            _tabFormatCalcK7.Size = new System.Drawing.Size(184, 66);
            _tabFormatCalcK7.TabIndex = 0;
            // 
            // tabPageSeite
            // 
            tabPageSeite.Controls.Add(tabSeitenformat);
            tabPageSeite.Location = new System.Drawing.Point(4, 24);
            tabPageSeite.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tabPageSeite.Name = "tabPageSeite";
            tabPageSeite.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPageSeite.Size = new System.Drawing.Size(192, 72);
            tabPageSeite.TabIndex = 1;
            tabPageSeite.Text = "Seite";
            tabPageSeite.UseVisualStyleBackColor = true;
            // 
            // tabSeitenformat
            // 
            tabSeitenformat.AllowMarginMirror = false;
            tabSeitenformat.FormIsLoading = false;
            tabSeitenformat.Location = new System.Drawing.Point(-5, 0);
            tabSeitenformat.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            tabSeitenformat.Name = "tabSeitenformat";
            tabSeitenformat.Size = new System.Drawing.Size(523, 333);
            tabSeitenformat.TabIndex = 0;
            // 
            // labelDisplayableBieterCols
            // 
            labelDisplayableBieterCols.AutoSize = true;
            labelDisplayableBieterCols.Location = new System.Drawing.Point(10, 483);
            labelDisplayableBieterCols.Margin = new System.Windows.Forms.Padding(10, 6, 4, 0);
            labelDisplayableBieterCols.Name = "labelDisplayableBieterCols";
            labelDisplayableBieterCols.Size = new System.Drawing.Size(0, 15);
            labelDisplayableBieterCols.TabIndex = 33;
            // 
            // FormK7PrintProtokoll
            // 
            AcceptButton = buttonPdf;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(694, 507);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            Name = "FormK7PrintProtokoll";
            FormClosing += FormK7PrintProtokoll_FormClosing;
            Load += FormK7PrintProtokoll_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tabControlPrintOptions.ResumeLayout(false);
            tabPageContentAva.ResumeLayout(false);
            tabPageContentAva.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tabPageFormat.ResumeLayout(false);
            tabPageSeite.ResumeLayout(false);
            ResumeLayout(false);
        }

        private AvaButton buttonCancel;
        private AvaButton buttonPdf;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelDisplayableBieterCols;
        private System.Windows.Forms.TabControl tabControlPrintOptions;
        private System.Windows.Forms.TabPage tabPageContentAva;
        private Misc.CalcPrintHeaderControl _headerControl;
        private System.Windows.Forms.CheckBox checkBoxPrintColPreis;
        private System.Windows.Forms.CheckBox checkBoxPrintColPreisanteile;
        private System.Windows.Forms.TabPage tabPageFormat;
        private TabFormatCalcK7 _tabFormatCalcK7;
        private System.Windows.Forms.TabPage tabPageSeite;
        private AVALibrary.PrintUi.TabSeitenformat tabSeitenformat;
        private System.Windows.Forms.CheckBox checkBoxPrintColAnsatz;
        private System.Windows.Forms.CheckBox checkBoxPrintSumZuschlag;
        private System.Windows.Forms.CheckBox checkBoxPrintColZuschlag;
        private System.Windows.Forms.CheckBox checkBoxPrintColPreisEh;
        private System.Windows.Forms.RadioButton radioButtonKostenkalkulation;
        private System.Windows.Forms.RadioButton radioButtonPreiscalculation;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxPrintPosnumberInTitle;
        private System.Windows.Forms.CheckBox checkBoxPrintPosnumberInSumLine;
        private System.Windows.Forms.CheckBox checkBoxPrintAsEinheitsmengenAusdruck;
    }
}
