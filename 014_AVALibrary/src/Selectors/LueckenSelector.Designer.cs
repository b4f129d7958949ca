using LanbeVio.UiControls;

namespace AVALibrary.Selectors
{
    partial class LueckenSelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LueckenSelector));
            this.tableLayoutPanelLeftPanel = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxLueckentext = new AbisTextBox();
            this.buttonPrevLuecke = new AvaButton();
            this.buttonNextLuecke = new AvaButton();
            this.labelLuecke = new System.Windows.Forms.Label();
            this.buttonNextPos = new AvaButton();
            this.textBoxPosition = new AbisTextBox();
            this.labelLp = new System.Windows.Forms.Label();
            this.buttonPrevPos = new AvaButton();
            this.tableLayoutPanelLeftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelLeftPanel
            // 
            this.tableLayoutPanelLeftPanel.AutoSize = true;
            this.tableLayoutPanelLeftPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelLeftPanel.ColumnCount = 9;
            this.tableLayoutPanelLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanelLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanelLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanelLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanelLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelLeftPanel.Controls.Add(this.textBoxLueckentext, 6, 0);
            this.tableLayoutPanelLeftPanel.Controls.Add(this.buttonPrevLuecke, 5, 0);
            this.tableLayoutPanelLeftPanel.Controls.Add(this.buttonNextLuecke, 7, 0);
            this.tableLayoutPanelLeftPanel.Controls.Add(this.labelLuecke, 4, 0);
            this.tableLayoutPanelLeftPanel.Controls.Add(this.buttonNextPos, 3, 0);
            this.tableLayoutPanelLeftPanel.Controls.Add(this.textBoxPosition, 2, 0);
            this.tableLayoutPanelLeftPanel.Controls.Add(this.labelLp, 0, 0);
            this.tableLayoutPanelLeftPanel.Controls.Add(this.buttonPrevPos, 1, 0);
            this.tableLayoutPanelLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeftPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelLeftPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeftPanel.MaximumSize = new System.Drawing.Size(0, 0);
            this.tableLayoutPanelLeftPanel.Name = "tableLayoutPanelLeftPanel";
            this.tableLayoutPanelLeftPanel.RowCount = 1;
            this.tableLayoutPanelLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelLeftPanel.Size = new System.Drawing.Size(420, 30);
            this.tableLayoutPanelLeftPanel.TabIndex = 76;
            // 
            // textBoxLueckentext
            // 
            this.textBoxLueckentext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxLueckentext.Location = new System.Drawing.Point(302, 3);
            this.textBoxLueckentext.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxLueckentext.Name = "textBoxLueckentext";
            this.textBoxLueckentext.ReadOnly = true;
            this.textBoxLueckentext.TabIndex = 73;
            // 
            // buttonPrevLuecke
            // 
            this.buttonPrevLuecke.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrevLuecke.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrevLuecke.Image")));
            this.buttonPrevLuecke.Location = new System.Drawing.Point(267, 3);
            this.buttonPrevLuecke.Margin = new System.Windows.Forms.Padding(3);
            this.buttonPrevLuecke.Name = "buttonPrevLuecke";
            this.buttonPrevLuecke.Role = ButtonRole.Standard;
            this.buttonPrevLuecke.TabIndex = 74;
            this.buttonPrevLuecke.UseVisualStyleBackColor = true;
            this.buttonPrevLuecke.Click += new System.EventHandler(this.buttonPrevLuecke_Click);
            // 
            // buttonNextLuecke
            // 
            this.buttonNextLuecke.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNextLuecke.Image = ((System.Drawing.Image)(resources.GetObject("buttonNextLuecke.Image")));
            this.buttonNextLuecke.Location = new System.Drawing.Point(379, 3);
            this.buttonNextLuecke.Margin = new System.Windows.Forms.Padding(3);
            this.buttonNextLuecke.Name = "buttonNextLuecke";
            this.buttonNextLuecke.Role = ButtonRole.Standard;
            this.buttonNextLuecke.TabIndex = 74;
            this.buttonNextLuecke.UseVisualStyleBackColor = true;
            this.buttonNextLuecke.Click += new System.EventHandler(this.buttonNextLuecke_Click);
            // 
            // labelLuecke
            // 
            this.labelLuecke.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelLuecke.AutoSize = true;
            this.labelLuecke.Location = new System.Drawing.Point(221, 8);
            this.labelLuecke.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelLuecke.Name = "labelLuecke";
            this.labelLuecke.Size = new System.Drawing.Size(38, 15);
            this.labelLuecke.TabIndex = 75;
            this.labelLuecke.Text = "Lücke";
            // 
            // buttonNextPos
            // 
            this.buttonNextPos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNextPos.Image = ((System.Drawing.Image)(resources.GetObject("buttonNextPos.Image")));
            this.buttonNextPos.Location = new System.Drawing.Point(174, 3);
            this.buttonNextPos.Margin = new System.Windows.Forms.Padding(3);
            this.buttonNextPos.Name = "buttonNextPos";
            this.buttonNextPos.Role = ButtonRole.Standard;
            this.buttonNextPos.TabIndex = 78;
            this.buttonNextPos.UseVisualStyleBackColor = true;
            this.buttonNextPos.Click += new System.EventHandler(this.buttonNextPos_Click);
            // 
            // textBoxPosition
            // 
            this.textBoxPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxPosition.Location = new System.Drawing.Point(97, 3);
            this.textBoxPosition.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxPosition.Name = "textBoxPosition";
            this.textBoxPosition.ReadOnly = true;
            this.textBoxPosition.TabIndex = 79;
            // 
            // labelLp
            // 
            this.labelLp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelLp.AutoSize = true;
            this.labelLp.Location = new System.Drawing.Point(4, 8);
            this.labelLp.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelLp.Name = "labelLp";
            this.labelLp.Size = new System.Drawing.Size(50, 15);
            this.labelLp.TabIndex = 76;
            this.labelLp.Text = "Position";
            // 
            // buttonPrevPos
            // 
            this.buttonPrevPos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrevPos.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrevPos.Image")));
            this.buttonPrevPos.Location = new System.Drawing.Point(62, 3);
            this.buttonPrevPos.Margin = new System.Windows.Forms.Padding(3);
            this.buttonPrevPos.Name = "buttonPrevPos";
            this.buttonPrevPos.Role = ButtonRole.Standard;
            this.buttonPrevPos.TabIndex = 77;
            this.buttonPrevPos.UseVisualStyleBackColor = true;
            this.buttonPrevPos.Click += new System.EventHandler(this.buttonPrevPos_Click);
            // 
            // LueckenSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanelLeftPanel);
            this.MinimumSize = new System.Drawing.Size(0, 0);
            this.Name = "LueckenSelector";
            this.Size = new System.Drawing.Size(420, 30);
            this.tableLayoutPanelLeftPanel.ResumeLayout(false);
            this.tableLayoutPanelLeftPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftPanel;
        private AbisTextBox textBoxLueckentext;
        private AvaButton buttonPrevLuecke;
        private AvaButton buttonNextLuecke;
        private System.Windows.Forms.Label labelLuecke;
        private AvaButton buttonNextPos;
        private AbisTextBox textBoxPosition;
        private System.Windows.Forms.Label labelLp;
        private AvaButton buttonPrevPos;
    }
}
