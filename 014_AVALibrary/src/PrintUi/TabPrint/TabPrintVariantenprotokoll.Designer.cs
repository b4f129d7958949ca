namespace AVALibrary.PrintUi.TabPrint
{
    partial class TabPrintVariantenprotokoll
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
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelData = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxMengeChanged = new System.Windows.Forms.CheckBox();
            this.checkBoxNew = new System.Windows.Forms.CheckBox();
            this.checkBoxRemoved = new System.Windows.Forms.CheckBox();
            this.printOptionOgZusammengefasst = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionOgZusammengefasst();
            this.groupBoxContent = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxEinschraenken = new System.Windows.Forms.CheckBox();
            this.groupSelector = new AVALibrary.Selectors.GroupSelector();
            this.comboBoxVarianteOrg = new AVALibrary.Selectors.ComboBoxVariante();
            this.comboBoxVarianteCurrent = new AVALibrary.Selectors.ComboBoxVariante();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxHeaderFooter = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelHeaderFooter = new System.Windows.Forms.TableLayoutPanel();
            this.printOptionDate = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDate();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxHeaderFooter.SuspendLayout();
            this.tableLayoutPanelHeaderFooter.SuspendLayout();
            this.groupBoxContent.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.tableLayoutPanelData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 246F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxData, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.printOptionOgZusammengefasst, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxContent, 1, 0);
            this.tableLayoutPanelMain.SetRowSpan(this.groupBoxContent, 2);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxHeaderFooter, 2, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(727, 568);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // groupBoxData
            // 
            this.groupBoxData.Controls.Add(this.tableLayoutPanelData);
            this.groupBoxData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxData.Location = new System.Drawing.Point(4, 3);
            this.groupBoxData.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxData.Size = new System.Drawing.Size(232, 166);
            this.groupBoxData.TabIndex = 23;
            this.groupBoxData.TabStop = false;
            this.groupBoxData.Text = "Daten";
            // 
            // tableLayoutPanelData
            // 
            this.tableLayoutPanelData.ColumnCount = 1;
            this.tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelData.Controls.Add(this.checkBoxMengeChanged, 0, 2);
            this.tableLayoutPanelData.Controls.Add(this.checkBoxNew, 0, 0);
            this.tableLayoutPanelData.Controls.Add(this.checkBoxRemoved, 0, 1);
            this.tableLayoutPanelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelData.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanelData.Name = "tableLayoutPanelData";
            this.tableLayoutPanelData.RowCount = 3;
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelData.Size = new System.Drawing.Size(232, 150);
            this.tableLayoutPanelData.TabIndex = 0;
            // 
            // checkBoxMengeChanged
            // 
            this.checkBoxMengeChanged.AutoSize = true;
            this.checkBoxMengeChanged.Location = new System.Drawing.Point(3, 51);
            this.checkBoxMengeChanged.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxMengeChanged.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxMengeChanged.Name = "checkBoxMengeChanged";
            this.checkBoxMengeChanged.Size = new System.Drawing.Size(166, 18);
            this.checkBoxMengeChanged.TabIndex = 2;
            this.checkBoxMengeChanged.Text = "Veränderungen in Mengen";
            this.checkBoxMengeChanged.UseVisualStyleBackColor = true;
            // 
            // checkBoxNew
            // 
            this.checkBoxNew.AutoSize = true;
            this.checkBoxNew.Location = new System.Drawing.Point(3, 3);
            this.checkBoxNew.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxNew.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxNew.Name = "checkBoxNew";
            this.checkBoxNew.Size = new System.Drawing.Size(126, 18);
            this.checkBoxNew.TabIndex = 0;
            this.checkBoxNew.Text = "Neu berücksichtigt";
            this.checkBoxNew.UseVisualStyleBackColor = true;
            // 
            // checkBoxRemoved
            // 
            this.checkBoxRemoved.AutoSize = true;
            this.checkBoxRemoved.Location = new System.Drawing.Point(3, 27);
            this.checkBoxRemoved.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxRemoved.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxRemoved.Name = "checkBoxRemoved";
            this.checkBoxRemoved.Size = new System.Drawing.Size(164, 18);
            this.checkBoxRemoved.TabIndex = 1;
            this.checkBoxRemoved.Text = "Nicht mehr berücksichtigt";
            this.checkBoxRemoved.UseVisualStyleBackColor = true;
            // 
            // printOptionOgZusammengefasst
            // 
            this.printOptionOgZusammengefasst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printOptionOgZusammengefasst.Location = new System.Drawing.Point(4, 173);
            this.printOptionOgZusammengefasst.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
            this.printOptionOgZusammengefasst.Size = new System.Drawing.Size(232, 111);
            this.printOptionOgZusammengefasst.TabIndex = 24;
            // 
            // groupBoxContent
            // 
            this.groupBoxContent.Controls.Add(this.tableLayoutPanelContent);
            this.groupBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxContent.Location = new System.Drawing.Point(243, 3);
            this.groupBoxContent.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxContent.Name = "groupBoxContent";
            this.groupBoxContent.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxContent.Size = new System.Drawing.Size(239, 200);
            this.groupBoxContent.TabIndex = 21;
            this.groupBoxContent.TabStop = false;
            this.groupBoxContent.Text = "Inhalt";
            // 
            // tableLayoutPanelContent
            // 
            this.tableLayoutPanelContent.ColumnCount = 1;
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContent.Controls.Add(this.checkBoxEinschraenken, 0, 4);
            this.tableLayoutPanelContent.Controls.Add(this.groupSelector, 0, 5);
            this.tableLayoutPanelContent.Controls.Add(this.comboBoxVarianteOrg, 0, 1);
            this.tableLayoutPanelContent.Controls.Add(this.comboBoxVarianteCurrent, 0, 3);
            this.tableLayoutPanelContent.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanelContent.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 7;
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContent.Size = new System.Drawing.Size(239, 184);
            this.tableLayoutPanelContent.TabIndex = 24;
            // 
            // checkBoxEinschraenken
            // 
            this.checkBoxEinschraenken.AutoSize = true;
            this.checkBoxEinschraenken.Checked = true;
            this.checkBoxEinschraenken.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEinschraenken.Location = new System.Drawing.Point(3, 105);
            this.checkBoxEinschraenken.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxEinschraenken.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxEinschraenken.Name = "checkBoxEinschraenken";
            this.checkBoxEinschraenken.Size = new System.Drawing.Size(129, 18);
            this.checkBoxEinschraenken.TabIndex = 29;
            this.checkBoxEinschraenken.Text = "Inhalt einschränken";
            this.checkBoxEinschraenken.UseVisualStyleBackColor = true;
            this.checkBoxEinschraenken.CheckedChanged += new System.EventHandler(this.checkBoxEinschraenken_CheckedChanged);
            // 
            // groupSelector
            // 
            this.groupSelector.EnableUlg = false;
            this.groupSelector.HideStichwort = false;
            this.groupSelector.Location = new System.Drawing.Point(2, 126);
            this.groupSelector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.groupSelector.Name = "groupSelector";
            this.groupSelector.Size = new System.Drawing.Size(227, 46);
            this.groupSelector.TabIndex = 28;
            // 
            // comboBoxVarianteOrg
            // 
            this.comboBoxVarianteOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxVarianteOrg.Location = new System.Drawing.Point(4, 23);
            this.comboBoxVarianteOrg.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.comboBoxVarianteOrg.MaximumSize = new System.Drawing.Size(0, 0);
            this.comboBoxVarianteOrg.MinimumSize = new System.Drawing.Size(0, 0);
            this.comboBoxVarianteOrg.Name = "comboBoxVarianteOrg";
            this.comboBoxVarianteOrg.Size = new System.Drawing.Size(231, 24);
            this.comboBoxVarianteOrg.TabIndex = 30;
            this.comboBoxVarianteOrg.Value = null;
            // 
            // comboBoxVarianteCurrent
            // 
            this.comboBoxVarianteCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxVarianteCurrent.Location = new System.Drawing.Point(4, 74);
            this.comboBoxVarianteCurrent.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.comboBoxVarianteCurrent.MaximumSize = new System.Drawing.Size(0, 0);
            this.comboBoxVarianteCurrent.MinimumSize = new System.Drawing.Size(0, 0);
            this.comboBoxVarianteCurrent.Name = "comboBoxVarianteCurrent";
            this.comboBoxVarianteCurrent.Size = new System.Drawing.Size(231, 24);
            this.comboBoxVarianteCurrent.TabIndex = 31;
            this.comboBoxVarianteCurrent.Value = null;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 14);
            this.label1.TabIndex = 32;
            this.label1.Text = "Ausgangsvariante";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 54);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 14);
            this.label2.TabIndex = 33;
            this.label2.Text = "Aktuelle Variante";
            // 
            // groupBoxHeaderFooter
            // 
            this.groupBoxHeaderFooter.Controls.Add(this.tableLayoutPanelHeaderFooter);
            this.groupBoxHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxHeaderFooter.Location = new System.Drawing.Point(489, 3);
            this.groupBoxHeaderFooter.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
            this.groupBoxHeaderFooter.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxHeaderFooter.Size = new System.Drawing.Size(227, 134);
            this.groupBoxHeaderFooter.TabIndex = 22;
            this.groupBoxHeaderFooter.TabStop = false;
            this.groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
            // 
            // tableLayoutPanelHeaderFooter
            // 
            this.tableLayoutPanelHeaderFooter.ColumnCount = 1;
            this.tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHeaderFooter.Controls.Add(this.printOptionDate, 0, 0);
            this.tableLayoutPanelHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelHeaderFooter.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanelHeaderFooter.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
            this.tableLayoutPanelHeaderFooter.RowCount = 1;
            this.tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 119F));
            this.tableLayoutPanelHeaderFooter.Size = new System.Drawing.Size(227, 118);
            this.tableLayoutPanelHeaderFooter.TabIndex = 5;
            // 
            // printOptionDate
            // 
            this.printOptionDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printOptionDate.Location = new System.Drawing.Point(0, 0);
            this.printOptionDate.Margin = new System.Windows.Forms.Padding(0);
            this.printOptionDate.Name = "printOptionDate";
            this.printOptionDate.Size = new System.Drawing.Size(227, 119);
            this.printOptionDate.TabIndex = 1;
            // 
            // TabPrintVariantenprotokoll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "TabPrintVariantenprotokoll";
            this.Size = new System.Drawing.Size(727, 568);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxHeaderFooter.ResumeLayout(false);
            this.tableLayoutPanelHeaderFooter.ResumeLayout(false);
            this.groupBoxContent.ResumeLayout(false);
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.groupBoxData.ResumeLayout(false);
            this.tableLayoutPanelData.ResumeLayout(false);
            this.tableLayoutPanelData.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxHeaderFooter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeaderFooter;
        private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDate printOptionDate;
        private System.Windows.Forms.GroupBox groupBoxContent;
        private System.Windows.Forms.GroupBox groupBoxData;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelData;
        private System.Windows.Forms.CheckBox checkBoxMengeChanged;
        private System.Windows.Forms.CheckBox checkBoxNew;
        private System.Windows.Forms.CheckBox checkBoxRemoved;
        private System.Windows.Forms.CheckBox checkBoxEinschraenken;
        private AVALibrary.Selectors.GroupSelector groupSelector;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
        private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionOgZusammengefasst printOptionOgZusammengefasst;
        private AVALibrary.Selectors.ComboBoxVariante comboBoxVarianteOrg;
        private AVALibrary.Selectors.ComboBoxVariante comboBoxVarianteCurrent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
