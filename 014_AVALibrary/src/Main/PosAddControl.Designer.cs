namespace AVALibrary.Main
{
    partial class PosAddControl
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
            this.buttonAddPosition = new LanbeVio.UiControls.AvaButton();
            this.textBoxLg = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxPos = new LanbeVio.UiControls.SydanixTextBox();
            this.buttonPos = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAddPosition
            // 
            this.buttonAddPosition.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAddPosition.Location = new System.Drawing.Point(196, 0);
            this.buttonAddPosition.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAddPosition.Name = "buttonAddPosition";
            this.buttonAddPosition.Role = LanbeVio.UiControls.ButtonRole.Primary;
            this.buttonAddPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonAddPosition.TabIndex = 18;
            this.buttonAddPosition.Text = " +";
            this.buttonAddPosition.UseVisualStyleBackColor = true;
            this.buttonAddPosition.Click += new System.EventHandler(this.buttonAddPosition_Click);
            // 
            // textBoxLg
            // 
            this.textBoxLg.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxLg.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxLg.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.textBoxLg.Location = new System.Drawing.Point(83, 0);
            this.textBoxLg.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.textBoxLg.Name = "textBoxLg";
            this.textBoxLg.Size = new System.Drawing.Size(37, 24);
            this.textBoxLg.TabIndex = 16;
            // 
            // textBoxPos
            // 
            this.textBoxPos.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxPos.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.textBoxPos.Location = new System.Drawing.Point(123, 0);
            this.textBoxPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.textBoxPos.Name = "textBoxPos";
            this.textBoxPos.Size = new System.Drawing.Size(70, 24);
            this.textBoxPos.TabIndex = 17;
            this.textBoxPos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPos_KeyDown);
            // 
            // buttonPos
            // 
            this.buttonPos.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonPos.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPos.Location = new System.Drawing.Point(0, 0);
            this.buttonPos.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPos.Name = "buttonPos";
            this.buttonPos.Role = LanbeVio.UiControls.ButtonRole.Recognizer;
            this.buttonPos.TabIndex = 15;
            this.buttonPos.Text = "Pos";
            this.buttonPos.UseVisualStyleBackColor = true;
            this.buttonPos.Click += new System.EventHandler(this.buttonPos_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel.Controls.Add(this.textBoxPos, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonAddPosition, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxLg, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonPos, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(236, 24);
            this.tableLayoutPanel.TabIndex = 19;
            // 
            // PosAddControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "PosAddControl";
            this.Size = new System.Drawing.Size(236, 24);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private LanbeVio.UiControls.AvaButton buttonAddPosition;
        private LanbeVio.UiControls.SydanixTextBox textBoxLg;
        private LanbeVio.UiControls.SydanixTextBox textBoxPos;
        private LanbeVio.UiControls.AvaButton buttonPos;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    }
}
