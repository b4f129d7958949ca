namespace AVALibrary.PrintUi
{
    public partial class TabDrucktexte
    {
        #region Components

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioButtonBilingual;
        private System.Windows.Forms.RadioButton radioButtonMonolingual;
        private System.Windows.Forms.Label labelLanguage2;
        private System.Windows.Forms.Label labelLanguage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.GroupBox groupBoxLanguage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLanguage;
        private Localization.EditPrintTranslations _editPrintTranslations;
        private Localization.ResFileUi.ComboBoxResourceFile comboBoxResourceFileLang2;
        private Localization.ResFileUi.ComboBoxResourceFile comboBoxResourceFileLang1;
        private System.Windows.Forms.GroupBox groupBoxLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLayout;
        private System.Windows.Forms.RadioButton radioButtonVertical;
        private System.Windows.Forms.RadioButton radioButtonHorizontal;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.radioButtonBilingual = new System.Windows.Forms.RadioButton();
            this.radioButtonMonolingual = new System.Windows.Forms.RadioButton();
            this.labelLanguage2 = new System.Windows.Forms.Label();
            this.labelLanguage1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxLanguage = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelLanguage = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxResourceFileLang2 = new AVALibrary.Localization.ResFileUi.ComboBoxResourceFile();
            this.comboBoxResourceFileLang1 = new AVALibrary.Localization.ResFileUi.ComboBoxResourceFile();
            this._editPrintTranslations = new AVALibrary.Localization.EditPrintTranslations();
            this.groupBoxLayout = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonVertical = new System.Windows.Forms.RadioButton();
            this.radioButtonHorizontal = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxLanguage.SuspendLayout();
            this.tableLayoutPanelLanguage.SuspendLayout();
            this.groupBoxLayout.SuspendLayout();
            this.tableLayoutPanelLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonBilingual
            // 
            this.radioButtonBilingual.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonBilingual.AutoSize = true;
            this.radioButtonBilingual.Location = new System.Drawing.Point(3, 35);
            this.radioButtonBilingual.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonBilingual.Name = "radioButtonBilingual";
            this.radioButtonBilingual.Size = new System.Drawing.Size(95, 19);
            this.radioButtonBilingual.TabIndex = 0;
            this.radioButtonBilingual.Text = "Zweisprachig";
            this.radioButtonBilingual.UseVisualStyleBackColor = true;
            this.radioButtonBilingual.CheckedChanged += new System.EventHandler(this.radioButtonBilingual_CheckedChanged);
            // 
            // radioButtonMonolingual
            // 
            this.radioButtonMonolingual.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonMonolingual.AutoSize = true;
            this.radioButtonMonolingual.Checked = true;
            this.radioButtonMonolingual.Location = new System.Drawing.Point(3, 5);
            this.radioButtonMonolingual.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonMonolingual.Name = "radioButtonMonolingual";
            this.radioButtonMonolingual.Size = new System.Drawing.Size(86, 19);
            this.radioButtonMonolingual.TabIndex = 0;
            this.radioButtonMonolingual.TabStop = true;
            this.radioButtonMonolingual.Text = "Einsprachig";
            this.radioButtonMonolingual.UseVisualStyleBackColor = true;
            // 
            // labelLanguage2
            // 
            this.labelLanguage2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelLanguage2.AutoSize = true;
            this.labelLanguage2.Enabled = false;
            this.labelLanguage2.Location = new System.Drawing.Point(113, 36);
            this.labelLanguage2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelLanguage2.Name = "labelLanguage2";
            this.labelLanguage2.Size = new System.Drawing.Size(61, 15);
            this.labelLanguage2.TabIndex = 1;
            this.labelLanguage2.Text = "2. Sprache";
            // 
            // labelLanguage1
            // 
            this.labelLanguage1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelLanguage1.AutoSize = true;
            this.labelLanguage1.Location = new System.Drawing.Point(113, 6);
            this.labelLanguage1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelLanguage1.Name = "labelLanguage1";
            this.labelLanguage1.Size = new System.Drawing.Size(61, 15);
            this.labelLanguage1.TabIndex = 0;
            this.labelLanguage1.Text = "1. Sprache";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 467F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 233F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.groupBoxLanguage, 0, 0);
            this.tableLayoutPanel.Controls.Add(this._editPrintTranslations, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.groupBoxLayout, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(750, 578);
            this.tableLayoutPanel.TabIndex = 23;
            // 
            // groupBoxLanguage
            // 
            this.groupBoxLanguage.Controls.Add(this.tableLayoutPanelLanguage);
            this.groupBoxLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLanguage.Location = new System.Drawing.Point(3, 3);
            this.groupBoxLanguage.Margin = new System.Windows.Forms.Padding(3);
            this.groupBoxLanguage.Name = "groupBoxLanguage";
            this.groupBoxLanguage.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxLanguage.Size = new System.Drawing.Size(461, 100);
            this.groupBoxLanguage.TabIndex = 0;
            this.groupBoxLanguage.TabStop = false;
            this.groupBoxLanguage.Text = "Sprache";
            // 
            // tableLayoutPanelLanguage
            // 
            this.tableLayoutPanelLanguage.ColumnCount = 3;
            this.tableLayoutPanelLanguage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanelLanguage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanelLanguage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLanguage.Controls.Add(this.radioButtonMonolingual, 0, 0);
            this.tableLayoutPanelLanguage.Controls.Add(this.labelLanguage1, 1, 0);
            this.tableLayoutPanelLanguage.Controls.Add(this.comboBoxResourceFileLang1, 2, 0);
            this.tableLayoutPanelLanguage.Controls.Add(this.radioButtonBilingual, 0, 1);
            this.tableLayoutPanelLanguage.Controls.Add(this.labelLanguage2, 1, 1);
            this.tableLayoutPanelLanguage.Controls.Add(this.comboBoxResourceFileLang2, 2, 1);
            this.tableLayoutPanelLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLanguage.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanelLanguage.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLanguage.Name = "tableLayoutPanelLanguage";
            this.tableLayoutPanelLanguage.RowCount = 3;
            this.tableLayoutPanelLanguage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelLanguage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelLanguage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLanguage.Size = new System.Drawing.Size(455, 78);
            this.tableLayoutPanelLanguage.TabIndex = 0;
            // 
            // comboBoxResourceFileLang2
            // 
            this.comboBoxResourceFileLang2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxResourceFileLang2.Location = new System.Drawing.Point(193, 33);
            this.comboBoxResourceFileLang2.Margin = new System.Windows.Forms.Padding(3);
            this.comboBoxResourceFileLang2.Name = "comboBoxResourceFileLang2";
            this.comboBoxResourceFileLang2.Size = new System.Drawing.Size(259, 24);
            this.comboBoxResourceFileLang2.TabIndex = 3;
            this.comboBoxResourceFileLang2.Value = null;
            // 
            // comboBoxResourceFileLang1
            // 
            this.comboBoxResourceFileLang1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxResourceFileLang1.Location = new System.Drawing.Point(193, 3);
            this.comboBoxResourceFileLang1.Margin = new System.Windows.Forms.Padding(3);
            this.comboBoxResourceFileLang1.Name = "comboBoxResourceFileLang1";
            this.comboBoxResourceFileLang1.Size = new System.Drawing.Size(259, 24);
            this.comboBoxResourceFileLang1.TabIndex = 2;
            this.comboBoxResourceFileLang1.Value = null;
            // 
            // _editPrintTranslations
            // 
            this.tableLayoutPanel.SetColumnSpan(this._editPrintTranslations, 3);
            this._editPrintTranslations.Dock = System.Windows.Forms.DockStyle.Fill;
            this._editPrintTranslations.Location = new System.Drawing.Point(5, 109);
            this._editPrintTranslations.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this._editPrintTranslations.Name = "_editPrintTranslations";
            this._editPrintTranslations.Size = new System.Drawing.Size(740, 466);
            this._editPrintTranslations.TabIndex = 1;
            // 
            // groupBoxLayout
            // 
            this.groupBoxLayout.Controls.Add(this.tableLayoutPanelLayout);
            this.groupBoxLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLayout.Enabled = false;
            this.groupBoxLayout.Location = new System.Drawing.Point(470, 3);
            this.groupBoxLayout.Margin = new System.Windows.Forms.Padding(3);
            this.groupBoxLayout.Name = "groupBoxLayout";
            this.groupBoxLayout.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxLayout.Size = new System.Drawing.Size(227, 100);
            this.groupBoxLayout.TabIndex = 2;
            this.groupBoxLayout.TabStop = false;
            this.groupBoxLayout.Text = "Layout";
            // 
            // tableLayoutPanelLayout
            // 
            this.tableLayoutPanelLayout.ColumnCount = 1;
            this.tableLayoutPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLayout.Controls.Add(this.radioButtonHorizontal, 0, 0);
            this.tableLayoutPanelLayout.Controls.Add(this.radioButtonVertical, 0, 1);
            this.tableLayoutPanelLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLayout.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanelLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLayout.Name = "tableLayoutPanelLayout";
            this.tableLayoutPanelLayout.RowCount = 3;
            this.tableLayoutPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLayout.Size = new System.Drawing.Size(221, 78);
            this.tableLayoutPanelLayout.TabIndex = 0;
            // 
            // radioButtonVertical
            // 
            this.radioButtonVertical.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonVertical.AutoSize = true;
            this.radioButtonVertical.Checked = true;
            this.radioButtonVertical.Location = new System.Drawing.Point(3, 35);
            this.radioButtonVertical.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonVertical.Name = "radioButtonVertical";
            this.radioButtonVertical.Size = new System.Drawing.Size(63, 19);
            this.radioButtonVertical.TabIndex = 1;
            this.radioButtonVertical.TabStop = true;
            this.radioButtonVertical.Text = "vertikal";
            this.radioButtonVertical.UseVisualStyleBackColor = true;
            // 
            // radioButtonHorizontal
            // 
            this.radioButtonHorizontal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonHorizontal.AutoSize = true;
            this.radioButtonHorizontal.Location = new System.Drawing.Point(3, 5);
            this.radioButtonHorizontal.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonHorizontal.Name = "radioButtonHorizontal";
            this.radioButtonHorizontal.Size = new System.Drawing.Size(78, 19);
            this.radioButtonHorizontal.TabIndex = 0;
            this.radioButtonHorizontal.Text = "horizontal";
            this.radioButtonHorizontal.UseVisualStyleBackColor = true;
            // 
            // TabDrucktexte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "TabDrucktexte";
            this.Size = new System.Drawing.Size(750, 578);
            this.tableLayoutPanel.ResumeLayout(false);
            this.groupBoxLanguage.ResumeLayout(false);
            this.tableLayoutPanelLanguage.ResumeLayout(false);
            this.tableLayoutPanelLanguage.PerformLayout();
            this.groupBoxLayout.ResumeLayout(false);
            this.tableLayoutPanelLayout.ResumeLayout(false);
            this.tableLayoutPanelLayout.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
