using AVALibrary.PrintUi;
using AVALibrary.Selectors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVAKalkulation
{
    partial class FormCalcAuswertungPrint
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
            buttonCancel = new Button();
            buttonPdf = new Button();
            tableLayoutPanel1 = new TableLayoutPanel();
            tabControlPrintOptions = new TabControl();
            tabPageContentAva = new TabPage();
            checkBoxRestrictPos = new CheckBox();
            groupBoxPosRestriction = new GroupBox();
            groupSelectorResPos = new GroupSelector();
            checkBoxEventual = new CheckBox();
            checkBoxPrintTabStunden = new CheckBox();
            checkBoxPrintTabZuschlaege = new CheckBox();
            checkBoxPrintTabLeistungsgruppen = new CheckBox();
            headerControl = new AVAKalkulation.Misc.CalcPrintHeaderControl();
            tabPageSeite = new TabPage();
            tabSeitenformat = new AVALibrary.PrintUi.TabSeitenformat();
            labelDisplayableBieterCols = new Label();
            tableLayoutPanel1.SuspendLayout();
            tabControlPrintOptions.SuspendLayout();
            tabPageContentAva.SuspendLayout();
            groupBoxPosRestriction.SuspendLayout();
            tabPageSeite.SuspendLayout();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.ForeColor = SystemColors.ControlText;
            buttonCancel.Location = new System.Drawing.Point(597, 455);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(100, 24);
            buttonCancel.TabIndex = 32;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // buttonPdf
            // 
            buttonPdf.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonPdf.ForeColor = SystemColors.ControlText;
            buttonPdf.Location = new System.Drawing.Point(491, 455);
            buttonPdf.Name = "buttonPdf";
            buttonPdf.Size = new System.Drawing.Size(100, 24);
            buttonPdf.TabIndex = 31;
            buttonPdf.Text = "Seitenansicht";
            buttonPdf.UseVisualStyleBackColor = true;
            buttonPdf.Click += buttonPdf_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(buttonCancel, 2, 1);
            tableLayoutPanel1.Controls.Add(tabControlPrintOptions, 0, 0);
            tableLayoutPanel1.Controls.Add(labelDisplayableBieterCols, 0, 1);
            tableLayoutPanel1.Controls.Add(buttonPdf, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(700, 482);
            tableLayoutPanel1.TabIndex = 33;
            // 
            // tabControlPrintOptions
            // 
            tableLayoutPanel1.SetColumnSpan(tabControlPrintOptions, 3);
            tabControlPrintOptions.Controls.Add(tabPageContentAva);
            tabControlPrintOptions.Controls.Add(tabPageSeite);
            tabControlPrintOptions.Dock = DockStyle.Fill;
            tabControlPrintOptions.Location = new System.Drawing.Point(4, 3);
            tabControlPrintOptions.Margin = new Padding(4, 3, 4, 3);
            tabControlPrintOptions.Name = "tabControlPrintOptions";
            tabControlPrintOptions.SelectedIndex = 0;
            tabControlPrintOptions.Size = new System.Drawing.Size(692, 446);
            tabControlPrintOptions.TabIndex = 1;
            // 
            // tabPageContentAva
            // 
            tabPageContentAva.Controls.Add(checkBoxRestrictPos);
            tabPageContentAva.Controls.Add(groupBoxPosRestriction);
            tabPageContentAva.Controls.Add(checkBoxEventual);
            tabPageContentAva.Controls.Add(checkBoxPrintTabStunden);
            tabPageContentAva.Controls.Add(checkBoxPrintTabZuschlaege);
            tabPageContentAva.Controls.Add(checkBoxPrintTabLeistungsgruppen);
            tabPageContentAva.Controls.Add(headerControl);
            tabPageContentAva.Location = new System.Drawing.Point(4, 24);
            tabPageContentAva.Margin = new Padding(4, 3, 4, 3);
            tabPageContentAva.Name = "tabPageContentAva";
            tabPageContentAva.Padding = new Padding(4, 3, 4, 3);
            tabPageContentAva.Size = new System.Drawing.Size(684, 418);
            tabPageContentAva.TabIndex = 2;
            tabPageContentAva.Text = "Inhalt";
            tabPageContentAva.UseVisualStyleBackColor = true;
            // 
            // checkBoxRestrictPos
            // 
            checkBoxRestrictPos.AutoSize = true;
            checkBoxRestrictPos.Enabled = false;
            checkBoxRestrictPos.Location = new System.Drawing.Point(36, 147);
            checkBoxRestrictPos.Margin = new Padding(4, 3, 4, 3);
            checkBoxRestrictPos.Name = "checkBoxRestrictPos";
            checkBoxRestrictPos.Size = new System.Drawing.Size(155, 19);
            checkBoxRestrictPos.TabIndex = 20;
            checkBoxRestrictPos.Text = "Positionen einschränken";
            checkBoxRestrictPos.UseVisualStyleBackColor = true;
            checkBoxRestrictPos.CheckedChanged += checkBoxRestrictPos_CheckedEnabledChanged;
            checkBoxRestrictPos.EnabledChanged += checkBoxRestrictPos_CheckedEnabledChanged;
            // 
            // groupBoxPosRestriction
            // 
            groupBoxPosRestriction.Controls.Add(groupSelectorResPos);
            groupBoxPosRestriction.Enabled = false;
            groupBoxPosRestriction.Location = new System.Drawing.Point(12, 173);
            groupBoxPosRestriction.Margin = new Padding(4, 3, 4, 3);
            groupBoxPosRestriction.Name = "groupBoxPosRestriction";
            groupBoxPosRestriction.Padding = new Padding(4, 3, 4, 3);
            groupBoxPosRestriction.Size = new System.Drawing.Size(233, 77);
            groupBoxPosRestriction.TabIndex = 19;
            groupBoxPosRestriction.TabStop = false;
            // 
            // groupSelectorResPos
            // 
            groupSelectorResPos.EnableUlg = false;
            groupSelectorResPos.HideStichwort = false;
            groupSelectorResPos.Location = new System.Drawing.Point(-1, 21);
            groupSelectorResPos.Margin = new Padding(2);
            groupSelectorResPos.Name = "groupSelectorResPos";
            groupSelectorResPos.Size = new System.Drawing.Size(210, 50);
            groupSelectorResPos.TabIndex = 18;
            // 
            // checkBoxEventual
            // 
            checkBoxEventual.AutoSize = true;
            checkBoxEventual.Enabled = false;
            checkBoxEventual.Location = new System.Drawing.Point(36, 120);
            checkBoxEventual.Margin = new Padding(4, 3, 4, 3);
            checkBoxEventual.Name = "checkBoxEventual";
            checkBoxEventual.Size = new System.Drawing.Size(153, 19);
            checkBoxEventual.TabIndex = 17;
            checkBoxEventual.Text = "mit Eventual-Positionen";
            checkBoxEventual.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintTabStunden
            // 
            checkBoxPrintTabStunden.AutoSize = true;
            checkBoxPrintTabStunden.Location = new System.Drawing.Point(12, 67);
            checkBoxPrintTabStunden.Margin = new Padding(4, 3, 4, 3);
            checkBoxPrintTabStunden.Name = "checkBoxPrintTabStunden";
            checkBoxPrintTabStunden.Size = new System.Drawing.Size(70, 19);
            checkBoxPrintTabStunden.TabIndex = 16;
            checkBoxPrintTabStunden.Text = "Stunden";
            checkBoxPrintTabStunden.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintTabZuschlaege
            // 
            checkBoxPrintTabZuschlaege.AutoSize = true;
            checkBoxPrintTabZuschlaege.Location = new System.Drawing.Point(12, 40);
            checkBoxPrintTabZuschlaege.Margin = new Padding(4, 3, 4, 3);
            checkBoxPrintTabZuschlaege.Name = "checkBoxPrintTabZuschlaege";
            checkBoxPrintTabZuschlaege.Size = new System.Drawing.Size(80, 19);
            checkBoxPrintTabZuschlaege.TabIndex = 15;
            checkBoxPrintTabZuschlaege.Text = "Zuschläge";
            checkBoxPrintTabZuschlaege.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintTabLeistungsgruppen
            // 
            checkBoxPrintTabLeistungsgruppen.AutoSize = true;
            checkBoxPrintTabLeistungsgruppen.Location = new System.Drawing.Point(12, 93);
            checkBoxPrintTabLeistungsgruppen.Margin = new Padding(4, 3, 4, 3);
            checkBoxPrintTabLeistungsgruppen.Name = "checkBoxPrintTabLeistungsgruppen";
            checkBoxPrintTabLeistungsgruppen.Size = new System.Drawing.Size(121, 19);
            checkBoxPrintTabLeistungsgruppen.TabIndex = 8;
            checkBoxPrintTabLeistungsgruppen.Text = "Leistungsgruppen";
            checkBoxPrintTabLeistungsgruppen.UseVisualStyleBackColor = true;
            checkBoxPrintTabLeistungsgruppen.CheckedChanged += checkBoxPrintTabLeistungsgruppen_CheckedChanged;
            // 
            // headerControl
            // 
            headerControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            headerControl.Location = new System.Drawing.Point(246, 3);
            headerControl.Name = "headerControl";
            headerControl.Size = new System.Drawing.Size(425, 413);
            headerControl.TabIndex = 4;
            // 
            // tabPageSeite
            // 
            tabPageSeite.Controls.Add(tabSeitenformat);
            tabPageSeite.Location = new System.Drawing.Point(4, 24);
            tabPageSeite.Margin = new Padding(4, 3, 4, 3);
            tabPageSeite.Name = "tabPageSeite";
            tabPageSeite.Padding = new Padding(4, 3, 4, 3);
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
            tabSeitenformat.Margin = new Padding(5, 3, 5, 3);
            tabSeitenformat.Name = "tabSeitenformat";
            tabSeitenformat.Size = new System.Drawing.Size(523, 333);
            tabSeitenformat.TabIndex = 0;
            // 
            // labelDisplayableBieterCols
            // 
            labelDisplayableBieterCols.AutoSize = true;
            labelDisplayableBieterCols.Location = new System.Drawing.Point(10, 458);
            labelDisplayableBieterCols.Margin = new Padding(10, 6, 4, 0);
            labelDisplayableBieterCols.Name = "labelDisplayableBieterCols";
            labelDisplayableBieterCols.Size = new System.Drawing.Size(0, 15);
            labelDisplayableBieterCols.TabIndex = 33;
            // 
            // FormCalcAuswertungPrint
            // 
            AcceptButton = buttonPdf;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(700, 482);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormCalcAuswertungPrint";
            FormClosing += FormCalcAuswertungPrint_FormClosing;
            Load += FormCalcAuswertungPrint_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tabControlPrintOptions.ResumeLayout(false);
            tabPageContentAva.ResumeLayout(false);
            tabPageContentAva.PerformLayout();
            groupBoxPosRestriction.ResumeLayout(false);
            tabPageSeite.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private Button buttonCancel;
        private Button buttonPdf;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelDisplayableBieterCols;
        private TabControl tabControlPrintOptions;
        private TabPage tabPageContentAva;
        private CheckBox checkBoxPrintTabStunden;
        private CheckBox checkBoxPrintTabZuschlaege;
        private CheckBox checkBoxPrintTabLeistungsgruppen;
        private Misc.CalcPrintHeaderControl headerControl;
        private TabPage tabPageSeite;
        private TabSeitenformat tabSeitenformat;
        private CheckBox checkBoxRestrictPos;
        private GroupBox groupBoxPosRestriction;
        private AVALibrary.Selectors.GroupSelector groupSelectorResPos;
        private CheckBox checkBoxEventual;
    }
}
