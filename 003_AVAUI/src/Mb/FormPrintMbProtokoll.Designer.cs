using System.Windows.Forms;
using LanbeVio.UiControls;

namespace AVAUI.Mb
{
    partial class FormPrintMbProtokoll
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            buttonCancel = new AvaButton();
            buttonPdf = new AvaButton();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tabControlPrintOptions = new System.Windows.Forms.TabControl();
            tabPageContentAva = new System.Windows.Forms.TabPage();
            checkBoxPrintCatalogueFormulaComponents = new System.Windows.Forms.CheckBox();
            checkBoxPrintElementFormulaComponents = new System.Windows.Forms.CheckBox();
            checkBoxComment = new System.Windows.Forms.CheckBox();
            groupBoxPrintMode = new System.Windows.Forms.GroupBox();
            radioButtonPrintByLineNumber = new System.Windows.Forms.RadioButton();
            radioButtonPrintByPosnumber = new System.Windows.Forms.RadioButton();
            tabPageFormat = new System.Windows.Forms.TabPage();
            tabFormatMbProtokoll = new AVALibrary.PrintUi.TabFormat.TabFormatMbProtokoll();
            tabPageHeaderFooter = new System.Windows.Forms.TabPage();
            tabKopfFusszeile = new AVALibrary.PrintUi.TabKopfFusszeile();
            tabPageSeite = new System.Windows.Forms.TabPage();
            tabSeitenformat = new AVALibrary.PrintUi.TabSeitenformat();
            tabPageDrucktexte = new System.Windows.Forms.TabPage();
            tabDrucktexte = new AVALibrary.PrintUi.TabDrucktexte();
            labelDisplayableBieterCols = new System.Windows.Forms.Label();
            toolTip1 = new ToolTip(components);
            tableLayoutPanel1.SuspendLayout();
            tabControlPrintOptions.SuspendLayout();
            tabPageContentAva.SuspendLayout();
            groupBoxPrintMode.SuspendLayout();
            tabPageFormat.SuspendLayout();
            tabPageHeaderFooter.SuspendLayout();
            tabPageSeite.SuspendLayout();
            tabPageDrucktexte.SuspendLayout();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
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
            buttonPdf.Anchor = System.Windows.Forms.AnchorStyles.Right;
            buttonPdf.ForeColor = System.Drawing.SystemColors.ControlText;
            buttonPdf.Location = new System.Drawing.Point(485, 480);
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
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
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
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel1.Size = new System.Drawing.Size(694, 507);
            tableLayoutPanel1.TabIndex = 33;
            // 
            // tabControlPrintOptions
            // 
            tableLayoutPanel1.SetColumnSpan(tabControlPrintOptions, 3);
            tabControlPrintOptions.Controls.Add(tabPageContentAva);
            tabControlPrintOptions.Controls.Add(tabPageFormat);
            tabControlPrintOptions.Controls.Add(tabPageHeaderFooter);
            tabControlPrintOptions.Controls.Add(tabPageSeite);
            tabControlPrintOptions.Controls.Add(tabPageDrucktexte);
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
            tabPageContentAva.Controls.Add(checkBoxPrintCatalogueFormulaComponents);
            tabPageContentAva.Controls.Add(checkBoxPrintElementFormulaComponents);
            tabPageContentAva.Controls.Add(checkBoxComment);
            tabPageContentAva.Controls.Add(groupBoxPrintMode);
            tabPageContentAva.Location = new System.Drawing.Point(4, 24);
            tabPageContentAva.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tabPageContentAva.Name = "tabPageContentAva";
            tabPageContentAva.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPageContentAva.Size = new System.Drawing.Size(678, 443);
            tabPageContentAva.TabIndex = 2;
            tabPageContentAva.Text = "Inhalt";
            tabPageContentAva.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintCatalogueFormulaComponents
            // 
            checkBoxPrintCatalogueFormulaComponents.AutoSize = true;
            checkBoxPrintCatalogueFormulaComponents.Location = new System.Drawing.Point(30, 155);
            checkBoxPrintCatalogueFormulaComponents.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxPrintCatalogueFormulaComponents.Name = "checkBoxPrintCatalogueFormulaComponents";
            checkBoxPrintCatalogueFormulaComponents.Size = new System.Drawing.Size(187, 19);
            checkBoxPrintCatalogueFormulaComponents.TabIndex = 3;
            checkBoxPrintCatalogueFormulaComponents.Text = "Katalog-Formel Komponenten";
            checkBoxPrintCatalogueFormulaComponents.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintElementFormulaComponents
            // 
            checkBoxPrintElementFormulaComponents.AutoSize = true;
            checkBoxPrintElementFormulaComponents.Location = new System.Drawing.Point(30, 130);
            checkBoxPrintElementFormulaComponents.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxPrintElementFormulaComponents.Name = "checkBoxPrintElementFormulaComponents";
            checkBoxPrintElementFormulaComponents.Size = new System.Drawing.Size(190, 19);
            checkBoxPrintElementFormulaComponents.TabIndex = 2;
            checkBoxPrintElementFormulaComponents.Text = "Element-Formel Komponenten";
            checkBoxPrintElementFormulaComponents.UseVisualStyleBackColor = true;
            // 
            // checkBoxComment
            // 
            checkBoxComment.AutoSize = true;
            checkBoxComment.Location = new System.Drawing.Point(30, 93);
            checkBoxComment.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxComment.Name = "checkBoxComment";
            checkBoxComment.Size = new System.Drawing.Size(120, 19);
            checkBoxComment.TabIndex = 1;
            checkBoxComment.Text = "Kommentarspalte";
            checkBoxComment.UseVisualStyleBackColor = true;
            // 
            // groupBoxPrintMode
            // 
            groupBoxPrintMode.Controls.Add(radioButtonPrintByLineNumber);
            groupBoxPrintMode.Controls.Add(radioButtonPrintByPosnumber);
            groupBoxPrintMode.Location = new System.Drawing.Point(7, 7);
            groupBoxPrintMode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            groupBoxPrintMode.Name = "groupBoxPrintMode";
            groupBoxPrintMode.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxPrintMode.Size = new System.Drawing.Size(664, 59);
            groupBoxPrintMode.TabIndex = 0;
            groupBoxPrintMode.TabStop = false;
            // 
            // radioButtonPrintByLineNumber
            // 
            radioButtonPrintByLineNumber.AutoSize = true;
            radioButtonPrintByLineNumber.Location = new System.Drawing.Point(287, 22);
            radioButtonPrintByLineNumber.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            radioButtonPrintByLineNumber.Name = "radioButtonPrintByLineNumber";
            radioButtonPrintByLineNumber.Size = new System.Drawing.Size(185, 19);
            radioButtonPrintByLineNumber.TabIndex = 1;
            radioButtonPrintByLineNumber.Text = "Ausdruck nach Zeilennummer";
            radioButtonPrintByLineNumber.UseVisualStyleBackColor = true;
            // 
            // radioButtonPrintByPosnumber
            // 
            radioButtonPrintByPosnumber.AutoSize = true;
            radioButtonPrintByPosnumber.Checked = true;
            radioButtonPrintByPosnumber.Location = new System.Drawing.Point(35, 22);
            radioButtonPrintByPosnumber.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            radioButtonPrintByPosnumber.Name = "radioButtonPrintByPosnumber";
            radioButtonPrintByPosnumber.Size = new System.Drawing.Size(201, 19);
            radioButtonPrintByPosnumber.TabIndex = 0;
            radioButtonPrintByPosnumber.TabStop = true;
            radioButtonPrintByPosnumber.Text = "Ausdruck nach Positionsnummer";
            radioButtonPrintByPosnumber.UseVisualStyleBackColor = true;
            // 
            // tabPageFormat
            // 
            tabPageFormat.Controls.Add(tabFormatMbProtokoll);
            tabPageFormat.Location = new System.Drawing.Point(4, 24);
            tabPageFormat.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tabPageFormat.Name = "tabPageFormat";
            tabPageFormat.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPageFormat.Size = new System.Drawing.Size(678, 443);
            tabPageFormat.TabIndex = 0;
            tabPageFormat.Text = "Format";
            tabPageFormat.UseVisualStyleBackColor = true;
            // 
            // tabFormatMbProtokoll
            // 
            tabFormatMbProtokoll.Dock = System.Windows.Forms.DockStyle.Fill;
            tabFormatMbProtokoll.FormIsLoading = false;
            tabFormatMbProtokoll.Location = new System.Drawing.Point(4, 3);
            tabFormatMbProtokoll.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            tabFormatMbProtokoll.Name = "tabFormatMbProtokoll";
            tabFormatMbProtokoll.Size = new System.Drawing.Size(670, 437);
            tabFormatMbProtokoll.TabIndex = 0;
            // 
            // tabPageHeaderFooter
            // 
            tabPageHeaderFooter.Controls.Add(tabKopfFusszeile);
            tabPageHeaderFooter.Location = new System.Drawing.Point(4, 24);
            tabPageHeaderFooter.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tabPageHeaderFooter.Name = "tabPageHeaderFooter";
            tabPageHeaderFooter.Size = new System.Drawing.Size(192, 72);
            tabPageHeaderFooter.TabIndex = 4;
            tabPageHeaderFooter.Text = "Kopf/Fußzeile";
            tabPageHeaderFooter.UseVisualStyleBackColor = true;
            // 
            // tabKopfFusszeile
            // 
            tabKopfFusszeile.Dock = System.Windows.Forms.DockStyle.Fill;
            tabKopfFusszeile.Location = new System.Drawing.Point(0, 0);
            tabKopfFusszeile.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            tabKopfFusszeile.Name = "tabKopfFusszeile";
            tabKopfFusszeile.Size = new System.Drawing.Size(192, 72);
            tabKopfFusszeile.TabIndex = 0;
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
            tabSeitenformat.Size = new System.Drawing.Size(523, 322);
            tabSeitenformat.TabIndex = 0;
            // 
            // tabPageDrucktexte
            // 
            tabPageDrucktexte.Controls.Add(tabDrucktexte);
            tabPageDrucktexte.Location = new System.Drawing.Point(4, 24);
            tabPageDrucktexte.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tabPageDrucktexte.Name = "tabPageDrucktexte";
            tabPageDrucktexte.Size = new System.Drawing.Size(192, 72);
            tabPageDrucktexte.TabIndex = 3;
            tabPageDrucktexte.Text = "Drucktexte";
            tabPageDrucktexte.UseVisualStyleBackColor = true;
            // 
            // tabDrucktexte
            // 
            tabDrucktexte.AutoSize = true;
            tabDrucktexte.Dock = System.Windows.Forms.DockStyle.Fill;
            tabDrucktexte.FormIsLoading = false;
            tabDrucktexte.Location = new System.Drawing.Point(0, 0);
            tabDrucktexte.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            tabDrucktexte.Name = "tabDrucktexte";
            tabDrucktexte.Size = new System.Drawing.Size(192, 72);
            tabDrucktexte.TabIndex = 0;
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
            // FormPrintMbProtokoll
            // 
            AcceptButton = buttonPdf;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(694, 507);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            Name = "FormPrintMbProtokoll";
            Text = "Mengenberechnung drucken";
            FormClosing += FormPrintMbProtokoll_FormClosing;
            Load += FormPrintMbProtokoll_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tabControlPrintOptions.ResumeLayout(false);
            tabPageContentAva.ResumeLayout(false);
            tabPageContentAva.PerformLayout();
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

        private AvaButton buttonCancel;
        private AvaButton buttonPdf;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelDisplayableBieterCols;
        private System.Windows.Forms.TabControl tabControlPrintOptions;
        private System.Windows.Forms.TabPage tabPageContentAva;
        private System.Windows.Forms.TabPage tabPageFormat;
        private System.Windows.Forms.TabPage tabPageSeite;
        private AVALibrary.PrintUi.TabSeitenformat tabSeitenformat;
        private System.Windows.Forms.TabPage tabPageDrucktexte;
        private AVALibrary.PrintUi.TabDrucktexte tabDrucktexte;
        private System.Windows.Forms.GroupBox groupBoxPrintMode;
        private System.Windows.Forms.RadioButton radioButtonPrintByLineNumber;
        private System.Windows.Forms.RadioButton radioButtonPrintByPosnumber;
        private AVALibrary.PrintUi.TabFormat.TabFormatMbProtokoll tabFormatMbProtokoll;
        private System.Windows.Forms.CheckBox checkBoxComment;
        private System.Windows.Forms.TabPage tabPageHeaderFooter;
        private AVALibrary.PrintUi.TabKopfFusszeile tabKopfFusszeile;
        private System.Windows.Forms.CheckBox checkBoxPrintElementFormulaComponents;
        private System.Windows.Forms.CheckBox checkBoxPrintCatalogueFormulaComponents;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
