namespace Baukoordination.UiControls
{
    partial class SiGeBtSelector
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
            textboxBtBezeichnung = new LanbeVio.UiControls.AbisTextBox();
            buttonBt = new LanbeVio.UiControls.AvaButton();
            textBoxBtNumber = new LanbeVio.UiControls.AbisTextBox();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            checkBoxAllBt = new System.Windows.Forms.CheckBox();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // textboxBtBezeichnung
            // 
            textboxBtBezeichnung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textboxBtBezeichnung.Location = new System.Drawing.Point(149, 3);
            textboxBtBezeichnung.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            textboxBtBezeichnung.Name = "textboxBtBezeichnung";
            textboxBtBezeichnung.ReadOnly = true;
            textboxBtBezeichnung.Size = new System.Drawing.Size(198, 24);
            textboxBtBezeichnung.TabIndex = 20;
            textboxBtBezeichnung.TabStop = false;
            // 
            // buttonBt
            // 
            buttonBt.Location = new System.Drawing.Point(3, 3);
            buttonBt.Margin = new System.Windows.Forms.Padding(3);
            buttonBt.MinimumSize = new System.Drawing.Size(0, 0);
            buttonBt.Name = "buttonBt";
            buttonBt.TabIndex = 2;
            buttonBt.Text = "BT";
            buttonBt.UseVisualStyleBackColor = true;
            buttonBt.Click += buttonBt_Click;
            // 
            // textBoxBtNumber
            // 
            textBoxBtNumber.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxBtNumber.Location = new System.Drawing.Point(109, 3);
            textBoxBtNumber.Margin = new System.Windows.Forms.Padding(3);
            textBoxBtNumber.MaxLength = 2;
            textBoxBtNumber.Name = "textBoxBtNumber";
            textBoxBtNumber.Size = new System.Drawing.Size(34, 24);
            textBoxBtNumber.TabIndex = 1;
            textBoxBtNumber.TextChanged += textBoxBtNumber_TextChanged;
            textBoxBtNumber.Leave += textBoxBtNumber_Leave;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            tableLayoutPanel.Controls.Add(buttonBt, 0, 0);
            tableLayoutPanel.Controls.Add(textboxBtBezeichnung, 2, 0);
            tableLayoutPanel.Controls.Add(checkBoxAllBt, 3, 0);
            tableLayoutPanel.Controls.Add(textBoxBtNumber, 1, 0);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Size = new System.Drawing.Size(421, 30);
            tableLayoutPanel.TabIndex = 21;
            // 
            // checkBoxAllBt
            // 
            checkBoxAllBt.Appearance = System.Windows.Forms.Appearance.Button;
            checkBoxAllBt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            checkBoxAllBt.Location = new System.Drawing.Point(278, 3);
            checkBoxAllBt.Name = "checkBoxAllBt";
            checkBoxAllBt.Size = new System.Drawing.Size(140, 24);
            checkBoxAllBt.TabIndex = 21;
            checkBoxAllBt.Text = "Zusammenfassen";
            checkBoxAllBt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBoxAllBt.UseVisualStyleBackColor = true;
            checkBoxAllBt.CheckedChanged += checkBoxAllBt_CheckedChanged;
            // 
            // SiGeBtSelector
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "SiGeBtSelector";
            Size = new System.Drawing.Size(421, 30);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private LanbeVio.UiControls.AbisTextBox textboxBtBezeichnung;
        private LanbeVio.UiControls.AvaButton buttonBt;
        private LanbeVio.UiControls.AbisTextBox textBoxBtNumber;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.CheckBox checkBoxAllBt;
    }
}
