namespace AVALibrary.Main
{
    partial class PosSelectionControl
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
            this.buttonPos = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPosNum = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxLg = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxOg = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxHg = new LanbeVio.UiControls.SydanixTextBox();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPos
            // 
            this.buttonPos.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPos.Location = new System.Drawing.Point(0, 0);
            this.buttonPos.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPos.Name = "buttonPos";
            this.buttonPos.Role = LanbeVio.UiControls.ButtonRole.Recognizer;
            this.buttonPos.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonPos.TabIndex = 15;
            this.buttonPos.Text = "Pos";
            this.buttonPos.UseVisualStyleBackColor = true;
            this.buttonPos.Click += new System.EventHandler(this.buttonPos_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.textBoxPosNum, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxLg, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxOg, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonPos, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxHg, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(210, 24);
            this.tableLayoutPanel.TabIndex = 18;
            // 
            // textBoxPosNum
            // 
            this.textBoxPosNum.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxPosNum.Location = new System.Drawing.Point(158, 3);
            this.textBoxPosNum.Name = "textBoxPosNum";
            this.textBoxPosNum.TabIndex = 19;
            this.textBoxPosNum.UserInputChanged += new System.EventHandler(this.textBox_UserInputChanged);
            // 
            // textBoxLg
            // 
            this.textBoxLg.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxLg.Location = new System.Drawing.Point(118, 3);
            this.textBoxLg.Name = "textBoxLg";
            this.textBoxLg.TabIndex = 18;
            this.textBoxLg.UserInputChanged += new System.EventHandler(this.textBox_UserInputChanged);
            // 
            // textBoxOg
            // 
            this.textBoxOg.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxOg.Location = new System.Drawing.Point(83, 3);
            this.textBoxOg.MaxLength = 2;
            this.textBoxOg.Name = "textBoxOg";
            this.textBoxOg.TabIndex = 17;
            this.textBoxOg.UserInputChanged += new System.EventHandler(this.textBox_UserInputChanged);
            // 
            // textBoxHg
            // 
            this.textBoxHg.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxHg.Location = new System.Drawing.Point(48, 3);
            this.textBoxHg.MaxLength = 2;
            this.textBoxHg.Name = "textBoxHg";
            this.textBoxHg.TabIndex = 16;
            this.textBoxHg.UserInputChanged += new System.EventHandler(this.textBox_UserInputChanged);
            // 
            // PosSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.MinimumSize = new System.Drawing.Size(0, 0);
            this.Name = "PosSelectionControl";
            this.Size = new System.Drawing.Size(210, 24);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private LanbeVio.UiControls.AvaButton buttonPos;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private LanbeVio.UiControls.SydanixTextBox textBoxPosNum;
        private LanbeVio.UiControls.SydanixTextBox textBoxLg;
        private LanbeVio.UiControls.SydanixTextBox textBoxOg;
        private LanbeVio.UiControls.SydanixTextBox textBoxHg;
    }
}
