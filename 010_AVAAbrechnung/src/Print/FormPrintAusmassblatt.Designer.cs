using System.Windows.Forms;
using AVALibrary.PrintUi;

namespace AVAAbrechnung.Print
{
    partial class FormPrintAusmassblatt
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
            buttonCancel = new System.Windows.Forms.Button
            {
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left,
                DialogResult = DialogResult.Cancel,
                ForeColor = System.Drawing.SystemColors.ControlText,
                Location = new System.Drawing.Point(599, 520),
                Name = "buttonCancel",
                Size = new System.Drawing.Size(100, 24),
                TabIndex = 32,
                Text = "Abbrechen",
                UseVisualStyleBackColor = true
            };
            buttonCancel.Click += buttonCancel_Click;

            buttonPdf = new System.Windows.Forms.Button
            {
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                ForeColor = System.Drawing.SystemColors.ControlText,
                Location = new System.Drawing.Point(493, 520),
                Name = "buttonPdf",
                Size = new System.Drawing.Size(100, 24),
                TabIndex = 31,
                Text = "Seitenansicht",
                UseVisualStyleBackColor = true
            };
            buttonPdf.Click += buttonPdf_Click;

            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tabControlPrintOptions = new System.Windows.Forms.TabControl();
            tabPageContentAva = new System.Windows.Forms.TabPage();
            groupBoxPrintPreise = new System.Windows.Forms.GroupBox();
            checkBoxConsiderNachlassAufschlag = new System.Windows.Forms.CheckBox();
            checkBoxConsiderPreisumrechnung = new System.Windows.Forms.CheckBox();
            checkBoxPrintPreise = new System.Windows.Forms.CheckBox();
            buttonRechnungRestrictions = new System.Windows.Forms.Button();
            checkBoxRestriction = new System.Windows.Forms.CheckBox();
            checkBoxPrintSignatureLine = new System.Windows.Forms.CheckBox();
            _amBlSelectionGridControl = new AmBl.AmBlSelectionGridControl();
            groupBox1 = new System.Windows.Forms.GroupBox();
            radioButtonMengenOriginal = new System.Windows.Forms.RadioButton();
            checkBoxPrintOnlyCorrectedPositions = new System.Windows.Forms.CheckBox();
            radioButtonMengenAll = new System.Windows.Forms.RadioButton();
            radioButtonMengenCorrection = new System.Windows.Forms.RadioButton();
            checkBoxComment = new System.Windows.Forms.CheckBox();
            groupBoxPrintMode = new System.Windows.Forms.GroupBox();
            radioButtonPrintSummen = new System.Windows.Forms.RadioButton();
            radioButtonPrintByLineNumber = new System.Windows.Forms.RadioButton();
            radioButtonPrintByPosnumber = new System.Windows.Forms.RadioButton();
            tabPageFormat = new System.Windows.Forms.TabPage();
            tabFormatAusmassblatt = new Components.TabFormatAmBl();
            tabPageHeaderFooter = new System.Windows.Forms.TabPage();
            tabKopfFusszeile = new TabKopfFusszeile();
            tabPageSeite = new System.Windows.Forms.TabPage();
            tabSeitenformat = new TabSeitenformat();
            tabPageDrucktexte = new System.Windows.Forms.TabPage();
            tabDrucktexte = new TabDrucktexte();
            labelDisplayableBieterCols = new System.Windows.Forms.Label();
            tableLayoutPanel1.SuspendLayout();
            tabControlPrintOptions.SuspendLayout();
            tabPageContentAva.SuspendLayout();
            groupBoxPrintPreise.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBoxPrintMode.SuspendLayout();
            tabPageFormat.SuspendLayout();
            tabPageHeaderFooter.SuspendLayout();
            tabPageSeite.SuspendLayout();
            tabPageDrucktexte.SuspendLayout();
            SuspendLayout();

            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(this.buttonPdf, 1, 1);
            tableLayoutPanel1.Controls.Add(this.buttonCancel, 2, 1);
            tableLayoutPanel1.Controls.Add(this.tabControlPrintOptions, 0, 0);
            tableLayoutPanel1.Controls.Add(this.labelDisplayableBieterCols, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(702, 547);
            tableLayoutPanel1.TabIndex = 33;

            tableLayoutPanel1.SetColumnSpan(tabControlPrintOptions, 3);

            tabControlPrintOptions.Controls.Add(this.tabPageContentAva);
            tabControlPrintOptions.Controls.Add(this.tabPageFormat);
            tabControlPrintOptions.Controls.Add(this.tabPageHeaderFooter);
            tabControlPrintOptions.Controls.Add(this.tabPageSeite);
            tabControlPrintOptions.Controls.Add(this.tabPageDrucktexte);
            tabControlPrintOptions.Dock = DockStyle.Fill;
            tabControlPrintOptions.Location = new System.Drawing.Point(4, 3);
            tabControlPrintOptions.Margin = new Padding(4, 3, 4, 3);
            tabControlPrintOptions.Name = "tabControlPrintOptions";
            tabControlPrintOptions.SelectedIndex = 0;
            tabControlPrintOptions.Size = new System.Drawing.Size(694, 511);
            tabControlPrintOptions.TabIndex = 1;


            // 
            // tabPageContentAva
            // 
            tabPageContentAva.Controls.Add(this.groupBoxPrintPreise);
            tabPageContentAva.Controls.Add(this.checkBoxPrintPreise);
            tabPageContentAva.Controls.Add(this.buttonRechnungRestrictions);
            tabPageContentAva.Controls.Add(this.checkBoxRestriction);
            tabPageContentAva.Controls.Add(this.checkBoxPrintSignatureLine);
            tabPageContentAva.Controls.Add(this._amBlSelectionGridControl);
            tabPageContentAva.Controls.Add(this.groupBox1);
            tabPageContentAva.Controls.Add(this.checkBoxComment);
            tabPageContentAva.Controls.Add(this.groupBoxPrintMode);
            tabPageContentAva.Location = new System.Drawing.Point(4, 24);
            tabPageContentAva.Margin = new Padding(4, 3, 4, 3);
            tabPageContentAva.Name = "tabPageContentAva";
            tabPageContentAva.Padding = new Padding(4, 3, 4, 3);
            tabPageContentAva.Size = new System.Drawing.Size(686, 483);
            tabPageContentAva.TabIndex = 2;
            tabPageContentAva.Text = "Inhalt";
            tabPageContentAva.UseVisualStyleBackColor = true;

            // 
            // groupBoxPrintPreise
            // 
            groupBoxPrintPreise.Controls.Add(this.checkBoxConsiderNachlassAufschlag);
            groupBoxPrintPreise.Controls.Add(this.checkBoxConsiderPreisumrechnung);
            groupBoxPrintPreise.Enabled = false;
            groupBoxPrintPreise.Location = new System.Drawing.Point(133, 398);
            groupBoxPrintPreise.Margin = new Padding(4, 3, 4, 3);
            groupBoxPrintPreise.Name = "groupBoxPrintPreise";
            groupBoxPrintPreise.Padding = new Padding(4, 3, 4, 3);
            groupBoxPrintPreise.Size = new System.Drawing.Size(325, 46);
            groupBoxPrintPreise.TabIndex = 64;
            groupBoxPrintPreise.TabStop = false;

            // 
            // checkBoxConsiderNachlassAufschlag
            // 
            checkBoxConsiderNachlassAufschlag.Checked = true;
            checkBoxConsiderNachlassAufschlag.CheckState = CheckState.Checked;
            checkBoxConsiderNachlassAufschlag.AutoSize = true;
            checkBoxConsiderNachlassAufschlag.Location = new System.Drawing.Point(8, 9);
            checkBoxConsiderNachlassAufschlag.Margin = new Padding(4, 2, 4, 2);
            checkBoxConsiderNachlassAufschlag.Name = "checkBoxConsiderNachlassAufschlag";
            checkBoxConsiderNachlassAufschlag.Size = new System.Drawing.Size(146, 34);
            checkBoxConsiderNachlassAufschlag.TabIndex = 62;
            checkBoxConsiderNachlassAufschlag.Text = "Nachlässe/Aufschläge \r\nberücksichtigen";
            checkBoxConsiderNachlassAufschlag.UseVisualStyleBackColor = true;

            // 
            // checkBoxConsiderPreisumrechnung
            // 
            checkBoxConsiderPreisumrechnung.Checked = true;
            checkBoxConsiderPreisumrechnung.CheckState = CheckState.Checked;
            checkBoxConsiderPreisumrechnung.AutoSize = true;
            checkBoxConsiderPreisumrechnung.Location = new System.Drawing.Point(177, 9);
            checkBoxConsiderPreisumrechnung.Margin = new Padding(4, 3, 4, 3);
            checkBoxConsiderPreisumrechnung.Name = "checkBoxConsiderPreisumrechnung";
            checkBoxConsiderPreisumrechnung.Size = new System.Drawing.Size(123, 34);
            checkBoxConsiderPreisumrechnung.TabIndex = 63;
            checkBoxConsiderPreisumrechnung.Text = "Preisumrechnung \r\nberücksichtigen";
            checkBoxConsiderPreisumrechnung.UseVisualStyleBackColor = true;

            // 
            // checkBoxPrintPreise
            // 
            checkBoxPrintPreise.AutoSize = true;
            checkBoxPrintPreise.Location = new System.Drawing.Point(13, 413);
            checkBoxPrintPreise.Margin = new Padding(4, 3, 4, 3);
            checkBoxPrintPreise.Name = "checkBoxPrintPreise";
            checkBoxPrintPreise.Size = new System.Drawing.Size(103, 19);
            checkBoxPrintPreise.TabIndex = 53;
            checkBoxPrintPreise.Text = "Preise drucken";
            checkBoxPrintPreise.UseVisualStyleBackColor = true;
            checkBoxPrintPreise.CheckedChanged += checkBoxIncludePrices_CheckedChanged;
            checkBoxPrintPreise.EnabledChanged += checkBoxIncludePrices_CheckedChanged;

            // 
            // buttonRechnungRestrictions
            // 
            buttonRechnungRestrictions.Enabled = false;
            buttonRechnungRestrictions.Location = new System.Drawing.Point(33, 61);
            buttonRechnungRestrictions.Margin = new Padding(4, 3, 4, 3);
            buttonRechnungRestrictions.Name = "buttonRechnungRestrictions";
            buttonRechnungRestrictions.Size = new System.Drawing.Size(162, 24);
            buttonRechnungRestrictions.TabIndex = 51;
            buttonRechnungRestrictions.Text = "Einschränken ...";
            buttonRechnungRestrictions.UseVisualStyleBackColor = true;
            buttonRechnungRestrictions.Click += buttonRechnungRestrictions_Click;

            // 
            // checkBoxRestriction
            // 
            checkBoxRestriction.AutoSize = true;
            checkBoxRestriction.Location = new System.Drawing.Point(13, 67);
            checkBoxRestriction.Margin = new Padding(4, 7, 4, 3);
            checkBoxRestriction.Name = "checkBoxRestriction";
            checkBoxRestriction.Size = new System.Drawing.Size(15, 14);
            checkBoxRestriction.TabIndex = 52;
            checkBoxRestriction.UseVisualStyleBackColor = true;
            checkBoxRestriction.CheckedChanged += checkBoxRestriction_CheckedChanged;

            // 
            // checkBoxPrintSignatureLine
            // 
            checkBoxPrintSignatureLine.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPrintSignatureLine.AutoSize = true;
            checkBoxPrintSignatureLine.Location = new System.Drawing.Point(13, 452);
            checkBoxPrintSignatureLine.Margin = new Padding(4, 3, 4, 3);
            checkBoxPrintSignatureLine.Name = "checkBoxPrintSignatureLine";
            checkBoxPrintSignatureLine.Size = new System.Drawing.Size(116, 19);
            checkBoxPrintSignatureLine.TabIndex = 5;
            checkBoxPrintSignatureLine.Text = "Unterschriftszeile";
            checkBoxPrintSignatureLine.UseVisualStyleBackColor = true;

            // 
            // _amBlSelectionGridControl
            // 
            _amBlSelectionGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            _amBlSelectionGridControl.ControlIsLoading = false;
            _amBlSelectionGridControl.Location = new System.Drawing.Point(7, 99);
            _amBlSelectionGridControl.Margin = new Padding(5, 3, 5, 3);
            _amBlSelectionGridControl.Name = "_amBlSelectionGridControl";
            _amBlSelectionGridControl.ShowAllAmBl = false;
            _amBlSelectionGridControl.ShowColEditMode = false;
            _amBlSelectionGridControl.Size = new System.Drawing.Size(664, 231);
            _amBlSelectionGridControl.TabIndex = 3;

            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            groupBox1.Controls.Add(this.radioButtonMengenOriginal);
            groupBox1.Controls.Add(this.checkBoxPrintOnlyCorrectedPositions);
            groupBox1.Controls.Add(this.radioButtonMengenAll);
            groupBox1.Controls.Add(this.radioButtonMengenCorrection);
            groupBox1.Location = new System.Drawing.Point(7, 337);
            groupBox1.Margin = new Padding(4, 3, 4, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(4, 3, 4, 3);
            groupBox1.Size = new System.Drawing.Size(660, 54);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Mengen";

            // 
            // radioButtonMengenOriginal
            // 
            radioButtonMengenOriginal.AutoSize = true;
            radioButtonMengenOriginal.Location = new System.Drawing.Point(184, 22);
            radioButtonMengenOriginal.Margin = new Padding(4, 3, 4, 3);
            radioButtonMengenOriginal.Name = "radioButtonMengenOriginal";
            radioButtonMengenOriginal.Size = new System.Drawing.Size(108, 19);
            radioButtonMengenOriginal.TabIndex = 2;
            radioButtonMengenOriginal.Text = "Orginalmengen";
            radioButtonMengenOriginal.UseVisualStyleBackColor = true;
            radioButtonMengenOriginal.CheckedChanged += radioButtonMengenOriginal_CheckedChanged;

            // 
            // checkBoxPrintOnlyCorrectedPositions
            // 
            checkBoxPrintOnlyCorrectedPositions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPrintOnlyCorrectedPositions.AutoSize = true;
            checkBoxPrintOnlyCorrectedPositions.Location = new System.Drawing.Point(441, 24);
            checkBoxPrintOnlyCorrectedPositions.Margin = new Padding(4, 3, 4, 3);
            checkBoxPrintOnlyCorrectedPositions.Name = "checkBoxPrintOnlyCorrectedPositions";
            checkBoxPrintOnlyCorrectedPositions.Size = new System.Drawing.Size(191, 19);
            checkBoxPrintOnlyCorrectedPositions.TabIndex = 4;
            checkBoxPrintOnlyCorrectedPositions.Text = "Nur Positionen mit Korrekturen";
            checkBoxPrintOnlyCorrectedPositions.UseVisualStyleBackColor = true;

            // 
            // radioButtonMengenAll
            // 
            radioButtonMengenAll.AutoSize = true;
            radioButtonMengenAll.Checked = true;
            radioButtonMengenAll.Location = new System.Drawing.Point(29, 22);
            radioButtonMengenAll.Margin = new Padding(4, 3, 4, 3);
            radioButtonMengenAll.Name = "radioButtonMengenAll";
            radioButtonMengenAll.Size = new System.Drawing.Size(143, 19);
            radioButtonMengenAll.TabIndex = 1;
            radioButtonMengenAll.TabStop = true;
            radioButtonMengenAll.Text = "Original + Korrekturen";
            radioButtonMengenAll.UseVisualStyleBackColor = true;

            // 
            // radioButtonMengenCorrection
            // 
            radioButtonMengenCorrection.AutoSize = true;
            radioButtonMengenCorrection.Location = new System.Drawing.Point(303, 22);
            radioButtonMengenCorrection.Margin = new Padding(4, 3, 4, 3);
            radioButtonMengenCorrection.Name = "radioButtonMengenCorrection";
            radioButtonMengenCorrection.Size = new System.Drawing.Size(118, 19);
            radioButtonMengenCorrection.TabIndex = 0;
            radioButtonMengenCorrection.Text = "Korrekturmengen";
            radioButtonMengenCorrection.UseVisualStyleBackColor = true;

            // 
            // checkBoxComment
            // 
            checkBoxComment.AutoSize = true;
            checkBoxComment.Location = new System.Drawing.Point(141, 452);
            checkBoxComment.Margin = new Padding(4, 3, 4, 3);
            checkBoxComment.Name = "checkBoxComment";
            checkBoxComment.Size = new System.Drawing.Size(166, 19);
            checkBoxComment.TabIndex = 1;
            checkBoxComment.Text = "Kommentarspalte drucken";
            checkBoxComment.UseVisualStyleBackColor = true;

            // 
            // groupBoxPrintMode
            // 
            groupBoxPrintMode.Controls.Add(this.radioButtonPrintSummen);
            groupBoxPrintMode.Controls.Add(this.radioButtonPrintByLineNumber);
            groupBoxPrintMode.Controls.Add(this.radioButtonPrintByPosnumber);
            groupBoxPrintMode.Location = new System.Drawing.Point(7, 7);
            groupBoxPrintMode.Margin = new Padding(4, 3, 4, 3);
            groupBoxPrintMode.Name = "groupBoxPrintMode";
            groupBoxPrintMode.Padding = new Padding(4, 3, 4, 3);
            groupBoxPrintMode.Size = new System.Drawing.Size(664, 45);
            groupBoxPrintMode.TabIndex = 0;
            groupBoxPrintMode.TabStop = false;
            groupBoxPrintMode.Text = "Druck-Modus";

            // 
            // radioButtonPrintSummen
            // 
            radioButtonPrintSummen.AutoSize = true;
            radioButtonPrintSummen.Location = new System.Drawing.Point(498, 17);
            radioButtonPrintSummen.Margin = new Padding(4, 3, 4, 3);
            radioButtonPrintSummen.Name = "radioButtonPrintSummen";
            radioButtonPrintSummen.Size = new System.Drawing.Size(97, 19);
            radioButtonPrintSummen.TabIndex = 2;
            radioButtonPrintSummen.Text = "Summenblatt";
            radioButtonPrintSummen.UseVisualStyleBackColor = true;
            radioButtonPrintSummen.CheckedChanged += radioButtonPrintMode_CheckedChanged;

            // 
            // radioButtonPrintByLineNumber
            // 
            radioButtonPrintByLineNumber.AutoSize = true;
            radioButtonPrintByLineNumber.Checked = true;
            radioButtonPrintByLineNumber.Location = new System.Drawing.Point(29, 17);
            radioButtonPrintByLineNumber.Margin = new Padding(4, 3, 4, 3);
            radioButtonPrintByLineNumber.Name = "radioButtonPrintByLineNumber";
            radioButtonPrintByLineNumber.Size = new System.Drawing.Size(178, 19);
            radioButtonPrintByLineNumber.TabIndex = 1;
            radioButtonPrintByLineNumber.TabStop = true;
            radioButtonPrintByLineNumber.Text = "Aufmaß nach Zeilennummer";
            radioButtonPrintByLineNumber.UseVisualStyleBackColor = true;
            radioButtonPrintByLineNumber.CheckedChanged += radioButtonPrintMode_CheckedChanged;

            // 
            // radioButtonPrintByPosnumber
            // 
            radioButtonPrintByPosnumber.AutoSize = true;
            radioButtonPrintByPosnumber.Location = new System.Drawing.Point(257, 17);
            radioButtonPrintByPosnumber.Margin = new Padding(4, 3, 4, 3);
            radioButtonPrintByPosnumber.Name = "radioButtonPrintByPosnumber";
            radioButtonPrintByPosnumber.Size = new System.Drawing.Size(194, 19);
            radioButtonPrintByPosnumber.TabIndex = 0;
            radioButtonPrintByPosnumber.Text = "Aufmaß nach Positionsnummer";
            radioButtonPrintByPosnumber.UseVisualStyleBackColor = true;
            radioButtonPrintByPosnumber.CheckedChanged += radioButtonPrintMode_CheckedChanged;

            // 
            // tabPageFormat
            // 
            tabPageFormat.Controls.Add(this.tabFormatAusmassblatt);
            tabPageFormat.Location = new System.Drawing.Point(4, 24);
            tabPageFormat.Margin = new Padding(4, 3, 4, 3);
            tabPageFormat.Name = "tabPageFormat";
            tabPageFormat.Padding = new Padding(4, 3, 4, 3);
            tabPageFormat.Size = new System.Drawing.Size(687, 479);
            tabPageFormat.TabIndex = 0;
            tabPageFormat.Text = "Format";
            tabPageFormat.UseVisualStyleBackColor = true;

            // 
            // tabFormatAusmassblatt
            // 
            tabFormatAusmassblatt.Dock = DockStyle.Fill;
            tabFormatAusmassblatt.FormIsLoading = false;
            tabFormatAusmassblatt.Location = new System.Drawing.Point(4, 3);
            tabFormatAusmassblatt.Margin = new Padding(5, 3, 5, 3);
            tabFormatAusmassblatt.Name = "tabFormatAusmassblatt";
            tabFormatAusmassblatt.Size = new System.Drawing.Size(679, 473);
            tabFormatAusmassblatt.TabIndex = 0;

            // 
            // tabPageHeaderFooter
            // 
            tabPageHeaderFooter.Controls.Add(this.tabKopfFusszeile);
            tabPageHeaderFooter.Location = new System.Drawing.Point(4, 24);
            tabPageHeaderFooter.Margin = new Padding(4, 3, 4, 3);
            tabPageHeaderFooter.Name = "tabPageHeaderFooter";
            tabPageHeaderFooter.Size = new System.Drawing.Size(687, 479);
            tabPageHeaderFooter.TabIndex = 4;
            tabPageHeaderFooter.Text = "Kopf/Fusszeile";
            tabPageHeaderFooter.UseVisualStyleBackColor = true;

            // 
            // tabKopfFusszeile
            // 
            tabKopfFusszeile.Dock = DockStyle.Fill;
            tabKopfFusszeile.Location = new System.Drawing.Point(0, 0);
            tabKopfFusszeile.Margin = new Padding(5, 3, 5, 3);
            tabKopfFusszeile.Name = "tabKopfFusszeile";
            tabKopfFusszeile.Size = new System.Drawing.Size(687, 479);
            tabKopfFusszeile.TabIndex = 0;

            // 
            // tabPageSeite
            // 
            tabPageSeite.Controls.Add(this.tabSeitenformat);
            tabPageSeite.Location = new System.Drawing.Point(4, 24);
            tabPageSeite.Margin = new Padding(4, 3, 4, 3);
            tabPageSeite.Name = "tabPageSeite";
            tabPageSeite.Padding = new Padding(4, 3, 4, 3);
            tabPageSeite.Size = new System.Drawing.Size(687, 479);
            tabPageSeite.TabIndex = 1;
            tabPageSeite.Text = "Seite";
            tabPageSeite.UseVisualStyleBackColor = true;

            // 
            // tabSeitenformat
            // 
            tabSeitenformat.AllowMarginMirror = true;
            tabSeitenformat.Dock = DockStyle.Fill;
            tabSeitenformat.FormIsLoading = false;
            tabSeitenformat.Location = new System.Drawing.Point(4, 3);
            tabSeitenformat.Margin = new Padding(5, 3, 5, 3);
            tabSeitenformat.Name = "tabSeitenformat";
            tabSeitenformat.Size = new System.Drawing.Size(679, 473);
            tabSeitenformat.TabIndex = 0;

            // 
            // tabPageDrucktexte
            // 
            tabPageDrucktexte.Controls.Add(this.tabDrucktexte);
            tabPageDrucktexte.Location = new System.Drawing.Point(4, 24);
            tabPageDrucktexte.Margin = new Padding(4, 3, 4, 3);
            tabPageDrucktexte.Name = "tabPageDrucktexte";
            tabPageDrucktexte.Size = new System.Drawing.Size(687, 479);
            tabPageDrucktexte.TabIndex = 3;
            tabPageDrucktexte.Text = "Drucktexte";
            tabPageDrucktexte.UseVisualStyleBackColor = true;

            // 
            // tabDrucktexte
            // 
            tabDrucktexte.AutoSize = true;
            tabDrucktexte.Dock = DockStyle.Fill;
            tabDrucktexte.FormIsLoading = false;
            tabDrucktexte.Location = new System.Drawing.Point(0, 0);
            tabDrucktexte.Margin = new Padding(5, 3, 5, 3);
            tabDrucktexte.Name = "tabDrucktexte";
            tabDrucktexte.Size = new System.Drawing.Size(687, 479);
            tabDrucktexte.TabIndex = 0;

            // 
            // labelDisplayableBieterCols
            // 
            labelDisplayableBieterCols.AutoSize = true;
            labelDisplayableBieterCols.Location = new System.Drawing.Point(10, 523);
            labelDisplayableBieterCols.Margin = new Padding(10, 6, 4, 0);
            labelDisplayableBieterCols.Name = "labelDisplayableBieterCols";
            labelDisplayableBieterCols.Size = new System.Drawing.Size(0, 15);
            labelDisplayableBieterCols.TabIndex = 33;

            // 
            // FormPrintAusmassblatt
            // 
            AcceptButton = buttonPdf;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(702, 547);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4, 3, 4, 3);
            Name = "FormPrintAusmassblatt";
            Text = "Aufmaßblätter drucken";
            FormClosing += FormPrintBauzeitplan_FormClosing;
            Load += FormAmBlPrintProtocol_Load;

            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();

            tabControlPrintOptions.ResumeLayout(false);

            tabPageContentAva.ResumeLayout(false);
            tabPageContentAva.PerformLayout();
            groupBoxPrintPreise.ResumeLayout(false);
            groupBoxPrintPreise.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBoxPrintMode.ResumeLayout(false);
            groupBoxPrintMode.PerformLayout();
            tabPageFormat.ResumeLayout(false);
            tabPageHeaderFooter.ResumeLayout(false);
            tabPageSeite.ResumeLayout(false);
            tabPageDrucktexte.ResumeLayout(false);
            tabPageDrucktexte.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private Button buttonCancel;
        private Button buttonPdf;
        private Label labelDisplayableBieterCols;
        private TabControl tabControlPrintOptions;
        private TabPage tabPageContentAva;
        private TabPage tabPageFormat;
        private TabPage tabPageSeite;
        private TabSeitenformat tabSeitenformat;
        private TabPage tabPageDrucktexte;
        private TabDrucktexte tabDrucktexte;
        private GroupBox groupBoxPrintMode;
        private RadioButton radioButtonPrintByLineNumber;
        private RadioButton radioButtonPrintByPosnumber;
        private CheckBox checkBoxComment;
        private TabPage tabPageHeaderFooter;
        private TabKopfFusszeile tabKopfFusszeile;
        private GroupBox groupBox1;
        private RadioButton radioButtonMengenOriginal;
        private RadioButton radioButtonMengenAll;
        private RadioButton radioButtonMengenCorrection;
        private AmBl.AmBlSelectionGridControl _amBlSelectionGridControl;
        private Components.TabFormatAmBl tabFormatAusmassblatt;
        private RadioButton radioButtonPrintSummen;
        private CheckBox checkBoxPrintOnlyCorrectedPositions;
        private CheckBox checkBoxPrintSignatureLine;
        private Button buttonRechnungRestrictions;
        private CheckBox checkBoxRestriction;
        private CheckBox checkBoxPrintPreise;
        private CheckBox checkBoxConsiderNachlassAufschlag;
        private CheckBox checkBoxConsiderPreisumrechnung;
        private GroupBox groupBoxPrintPreise;
    }
}
