namespace AVALibrary.PreistabelleUi
{
    partial class PreistabelleSelector
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonPt = new LanbeVio.UiControls.AvaButton();
            this.textBoxPreistabelle = new LanbeVio.UiControls.SydanixTextBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPt
            // 
            this.buttonPt.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonPt.Location = new System.Drawing.Point(0, 0);
            this.buttonPt.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPt.Name = "buttonPt";
            this.buttonPt.Role = LanbeVio.UiControls.ButtonRole.Aqua;
            this.buttonPt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonPt.TabIndex = 2;
            this.buttonPt.Text = "PT";
            this.buttonPt.UseVisualStyleBackColor = true;
            this.buttonPt.Click += new System.EventHandler(this.buttonPrt_Click);
            // 
            // textBoxPreistabelle
            // 
            this.textBoxPreistabelle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPreistabelle.DelayedTextChangedTimeout = 3000;
            this.textBoxPreistabelle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.textBoxPreistabelle.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxPreistabelle.Location = new System.Drawing.Point(83, 0);
            this.textBoxPreistabelle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.textBoxPreistabelle.MaxLength = 80;
            this.textBoxPreistabelle.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxPreistabelle.Name = "textBoxPreistabelle";
            this.textBoxPreistabelle.Size = new System.Drawing.Size(338, 24);
            this.textBoxPreistabelle.TabIndex = 1;
            this.textBoxPreistabelle.TextChanged += new System.EventHandler(this.textBoxPrt_TextChanged);
            this.textBoxPreistabelle.Leave += new System.EventHandler(this.textBoxPrt_Leave);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.textBoxPreistabelle, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonPt, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(421, 24);
            this.tableLayoutPanel.TabIndex = 21;
            // 
            // PreistabelleSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "PreistabelleSelector";
            this.Size = new System.Drawing.Size(421, 24);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private LanbeVio.UiControls.AvaButton buttonPt;
        private LanbeVio.UiControls.SydanixTextBox textBoxPreistabelle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

    }
}
