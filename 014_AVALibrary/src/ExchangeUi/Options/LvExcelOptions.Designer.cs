using System.Windows.Forms;

namespace AVALibrary.ExchangeUi.Options
{
    partial class LvExcelOptions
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkBoxUlgSums = new System.Windows.Forms.CheckBox();
            this.checkBoxExportLangtext = new System.Windows.Forms.CheckBox();
            this.checkBoxLgSums = new System.Windows.Forms.CheckBox();
            this.checkBoxValidateA2063 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxOgsUnited = new System.Windows.Forms.CheckBox();
            this.checkBoxDeckblatt = new System.Windows.Forms.CheckBox();
            this.checkBoxRoundProducts2Digits = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxUlgSums
            // 
            this.checkBoxUlgSums.AutoSize = true;
            this.checkBoxUlgSums.Location = new System.Drawing.Point(4, 129);
            this.checkBoxUlgSums.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkBoxUlgSums.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxUlgSums.Name = "checkBoxUlgSums";
            this.checkBoxUlgSums.Size = new System.Drawing.Size(107, 19);
            this.checkBoxUlgSums.TabIndex = 106;
            this.checkBoxUlgSums.Text = "ULG - Summen";
            this.checkBoxUlgSums.UseVisualStyleBackColor = true;
            // 
            // checkBoxExportLangtext
            // 
            this.checkBoxExportLangtext.AutoSize = true;
            this.checkBoxExportLangtext.Location = new System.Drawing.Point(4, 57);
            this.checkBoxExportLangtext.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkBoxExportLangtext.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxExportLangtext.Name = "checkBoxExportLangtext";
            this.checkBoxExportLangtext.Size = new System.Drawing.Size(125, 19);
            this.checkBoxExportLangtext.TabIndex = 104;
            this.checkBoxExportLangtext.Text = "Langtext ausgeben";
            this.checkBoxExportLangtext.UseVisualStyleBackColor = true;
            // 
            // checkBoxLgSums
            // 
            this.checkBoxLgSums.AutoSize = true;
            this.checkBoxLgSums.Location = new System.Drawing.Point(4, 105);
            this.checkBoxLgSums.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkBoxLgSums.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxLgSums.Name = "checkBoxLgSums";
            this.checkBoxLgSums.Size = new System.Drawing.Size(99, 19);
            this.checkBoxLgSums.TabIndex = 107;
            this.checkBoxLgSums.Text = "LG - Summen";
            this.checkBoxLgSums.UseVisualStyleBackColor = true;
            // 
            // checkBoxValidateA2063
            // 
            this.checkBoxValidateA2063.AutoSize = true;
            this.checkBoxValidateA2063.Location = new System.Drawing.Point(4, 81);
            this.checkBoxValidateA2063.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkBoxValidateA2063.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxValidateA2063.Name = "checkBoxValidateA2063";
            this.checkBoxValidateA2063.Size = new System.Drawing.Size(149, 19);
            this.checkBoxValidateA2063.TabIndex = 105;
            this.checkBoxValidateA2063.Text = "Validierung nach A2063";
            this.checkBoxValidateA2063.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.checkBoxExportLangtext, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.checkBoxUlgSums, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.checkBoxValidateA2063, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.checkBoxLgSums, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.checkBoxOgsUnited, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.checkBoxDeckblatt, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.checkBoxRoundProducts2Digits, 0, 7);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 9;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(266, 209);
            this.tableLayoutPanel.TabIndex = 108;
            // 
            // checkBoxOgsUnited
            // 
            this.checkBoxOgsUnited.AutoSize = true;
            this.checkBoxOgsUnited.Location = new System.Drawing.Point(4, 9);
            this.checkBoxOgsUnited.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkBoxOgsUnited.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxOgsUnited.Name = "checkBoxOgsUnited";
            this.checkBoxOgsUnited.Size = new System.Drawing.Size(195, 19);
            this.checkBoxOgsUnited.TabIndex = 108;
            this.checkBoxOgsUnited.Text = "Obergruppen zusammengefasst";
            this.checkBoxOgsUnited.UseVisualStyleBackColor = true;
            // 
            // checkBoxDeckblatt
            // 
            this.checkBoxDeckblatt.AutoSize = true;
            this.checkBoxDeckblatt.Location = new System.Drawing.Point(4, 33);
            this.checkBoxDeckblatt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkBoxDeckblatt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxDeckblatt.Name = "checkBoxDeckblatt";
            this.checkBoxDeckblatt.Size = new System.Drawing.Size(130, 19);
            this.checkBoxDeckblatt.TabIndex = 109;
            this.checkBoxDeckblatt.Text = "Deckblatt ausgeben";
            this.checkBoxDeckblatt.UseVisualStyleBackColor = true;
            // 
            // checkBoxRoundProducts2Digits
            // 
            this.checkBoxRoundProducts2Digits.AutoSize = true;
            this.checkBoxRoundProducts2Digits.Location = new System.Drawing.Point(4, 154);
            this.checkBoxRoundProducts2Digits.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxRoundProducts2Digits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxRoundProducts2Digits.Name = "checkBoxRoundProducts2Digits";
            this.checkBoxRoundProducts2Digits.Size = new System.Drawing.Size(225, 18);
            this.checkBoxRoundProducts2Digits.TabIndex = 110;
            this.checkBoxRoundProducts2Digits.Text = "Produkte auf 2 Kommastellen (A2063)";
            this.checkBoxRoundProducts2Digits.UseVisualStyleBackColor = true;
            // 
            // LvExcelOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "LvExcelOptions";
            this.Size = new System.Drawing.Size(266, 209);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.CheckBox checkBoxUlgSums;
        private System.Windows.Forms.CheckBox checkBoxExportLangtext;
        private System.Windows.Forms.CheckBox checkBoxLgSums;
        private System.Windows.Forms.CheckBox checkBoxValidateA2063;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.CheckBox checkBoxOgsUnited;
        private CheckBox checkBoxDeckblatt;
        private ToolTip toolTip1;
        private CheckBox checkBoxRoundProducts2Digits;
    }
}
