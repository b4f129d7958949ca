namespace AVALibrary.RichTextEdit
{
    partial class FormLueckenErstellen
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nicht mehr verwendete Ressourcen bereinigen.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLueckenErstellen));
            this.groupBoxLtype = new System.Windows.Forms.GroupBox();
            this.radioButtonDelete = new System.Windows.Forms.RadioButton();
            this.radioButtonRw = new System.Windows.Forms.RadioButton();
            this.radioButtonBo = new System.Windows.Forms.RadioButton();
            this.radioButtonBl = new System.Windows.Forms.RadioButton();
            this.radioButtonAl = new System.Windows.Forms.RadioButton();
            this.checkBoxParameter = new LanbeVio.UiControls.AvaToggleButton();
            this.buttonOk = new LanbeVio.UiControls.AvaButton();
            this.buttonAbbrechen = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
            this.labelShortinfo = new System.Windows.Forms.Label();
            this.textBoxParameter = new LanbeVio.UiControls.SydanixTextBox();
            this.groupBoxLtype.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanelActionBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxLtype
            // 
            this.groupBoxLtype.Controls.Add(this.radioButtonDelete);
            this.groupBoxLtype.Controls.Add(this.radioButtonRw);
            this.groupBoxLtype.Controls.Add(this.radioButtonBo);
            this.groupBoxLtype.Controls.Add(this.radioButtonBl);
            this.groupBoxLtype.Controls.Add(this.radioButtonAl);
            this.groupBoxLtype.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLtype.Location = new System.Drawing.Point(3, 3);
            this.groupBoxLtype.Name = "groupBoxLtype";
            this.groupBoxLtype.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tableLayoutPanel.SetRowSpan(this.groupBoxLtype, 3);
            this.groupBoxLtype.Size = new System.Drawing.Size(157, 201);
            this.groupBoxLtype.TabIndex = 1;
            this.groupBoxLtype.TabStop = false;
            this.groupBoxLtype.Text = "Lückenart";
            // 
            // radioButtonDelete
            // 
            this.radioButtonDelete.AutoSize = true;
            this.radioButtonDelete.Location = new System.Drawing.Point(16, 132);
            this.radioButtonDelete.Name = "radioButtonDelete";
            this.radioButtonDelete.Size = new System.Drawing.Size(88, 19);
            this.radioButtonDelete.TabIndex = 6;
            this.radioButtonDelete.Text = "Keine Lücke";
            this.radioButtonDelete.UseVisualStyleBackColor = true;
            // 
            // radioButtonRw
            // 
            this.radioButtonRw.AutoSize = true;
            this.radioButtonRw.Location = new System.Drawing.Point(16, 106);
            this.radioButtonRw.Name = "radioButtonRw";
            this.radioButtonRw.Size = new System.Drawing.Size(87, 19);
            this.radioButtonRw.TabIndex = 5;
            this.radioButtonRw.Text = "Rechenwert";
            this.radioButtonRw.UseVisualStyleBackColor = true;
            // 
            // radioButtonBo
            // 
            this.radioButtonBo.AutoSize = true;
            this.radioButtonBo.Location = new System.Drawing.Point(16, 81);
            this.radioButtonBo.Name = "radioButtonBo";
            this.radioButtonBo.Size = new System.Drawing.Size(129, 19);
            this.radioButtonBo.TabIndex = 2;
            this.radioButtonBo.Text = resources.GetString("radioButtonBo.Text");
            this.radioButtonBo.UseVisualStyleBackColor = true;
            // 
            // radioButtonBl
            // 
            this.radioButtonBl.AutoSize = true;
            this.radioButtonBl.Checked = true;
            this.radioButtonBl.Location = new System.Drawing.Point(16, 55);
            this.radioButtonBl.Name = "radioButtonBl";
            this.radioButtonBl.Size = new System.Drawing.Size(83, 19);
            this.radioButtonBl.TabIndex = 1;
            this.radioButtonBl.TabStop = true;
            this.radioButtonBl.Text = resources.GetString("radioButtonBl.Text");
            this.radioButtonBl.UseVisualStyleBackColor = true;
            // 
            // radioButtonAl
            // 
            this.radioButtonAl.AutoSize = true;
            this.radioButtonAl.Location = new System.Drawing.Point(16, 30);
            this.radioButtonAl.Name = "radioButtonAl";
            this.radioButtonAl.Size = new System.Drawing.Size(121, 19);
            this.radioButtonAl.TabIndex = 0;
            this.radioButtonAl.Text = resources.GetString("radioButtonAl.Text");
            this.radioButtonAl.UseVisualStyleBackColor = true;
            // 
            // checkBoxParameter
            // 
            this.checkBoxParameter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxParameter.Location = new System.Drawing.Point(166, 2);
            this.checkBoxParameter.Margin = new System.Windows.Forms.Padding(3);
            this.checkBoxParameter.Name = "checkBoxParameter";
            this.checkBoxParameter.TabIndex = 2;
            this.checkBoxParameter.Text = "Parameter";
            this.checkBoxParameter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxParameter.UseVisualStyleBackColor = true;
            this.checkBoxParameter.CheckedChanged += new System.EventHandler(this.checkBoxParameter_CheckedChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(182, 3);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "Okay";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonAbbrechen
            // 
            this.buttonAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbrechen.Location = new System.Drawing.Point(288, 3);
            this.buttonAbbrechen.Name = "buttonAbbrechen";
            this.buttonAbbrechen.TabIndex = 6;
            this.buttonAbbrechen.Text = "Abbrechen";
            this.buttonAbbrechen.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 270F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelActionBar, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.groupBoxLtype, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.checkBoxParameter, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.labelShortinfo, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.textBoxParameter, 1, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(391, 237);
            this.tableLayoutPanel.TabIndex = 15;
            // 
            // tableLayoutPanelActionBar
            // 
            this.tableLayoutPanelActionBar.ColumnCount = 3;
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelActionBar, 2);
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonAbbrechen, 2, 0);
            this.tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 207);
            this.tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            this.tableLayoutPanelActionBar.RowCount = 1;
            this.tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelActionBar.Size = new System.Drawing.Size(391, 30);
            this.tableLayoutPanelActionBar.TabIndex = 16;
            // 
            // labelShortinfo
            // 
            this.labelShortinfo.AutoSize = true;
            this.labelShortinfo.Location = new System.Drawing.Point(166, 62);
            this.labelShortinfo.Name = "labelShortinfo";
            this.labelShortinfo.Size = new System.Drawing.Size(0, 15);
            this.labelShortinfo.TabIndex = 18;
            // 
            // textBoxParameter
            // 
            this.textBoxParameter.DelayedTextChangedTimeout = 3000;
            this.textBoxParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxParameter.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxParameter.Location = new System.Drawing.Point(166, 34);
            this.textBoxParameter.Name = "textBoxParameter";
            this.textBoxParameter.ReadOnly = true;
            this.textBoxParameter.TabIndex = 20;
            this.textBoxParameter.DoubleClick += new System.EventHandler(this.textBoxParameter_DoubleClick);

            // 
            // FormLueckenErstellen
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbrechen;
            this.ClientSize = new System.Drawing.Size(520, 237);
            this.MinimumSize = new System.Drawing.Size(536, 276);
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FormLueckenErstellen";
            this.ShowIcon = false;
            this.Text = "Lücke einfügen";
            this.Load += new System.EventHandler(this.FormLueckenErstellen_Load);
            this.groupBoxLtype.ResumeLayout(false);
            this.groupBoxLtype.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanelActionBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.GroupBox groupBoxLtype;
        private System.Windows.Forms.RadioButton radioButtonRw;
        private System.Windows.Forms.RadioButton radioButtonBo;
        private System.Windows.Forms.RadioButton radioButtonBl;
        private System.Windows.Forms.RadioButton radioButtonAl;
        private LanbeVio.UiControls.AvaToggleButton checkBoxParameter;
        private LanbeVio.UiControls.AvaButton buttonOk;
        private LanbeVio.UiControls.AvaButton buttonAbbrechen;
        private System.Windows.Forms.RadioButton radioButtonDelete;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActionBar;
        private System.Windows.Forms.Label labelShortinfo;
        private LanbeVio.UiControls.SydanixTextBox textBoxParameter;

        #endregion
    }
}
