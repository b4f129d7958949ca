using LanbeVio.UiControls;

namespace AVAAbrechnung.AmBl
{
    partial class MblControlAbreKommentar
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonBild = new System.Windows.Forms.RadioButton();
            this.groupBoxKommentar = new System.Windows.Forms.GroupBox();
            this.textBoxComment = new SydanixTextBox();
            this.radioButtonText = new System.Windows.Forms.RadioButton();
            this.groupBoxImage = new System.Windows.Forms.GroupBox();
            this.imageAttributeControl = new AVALibrary.RichTextEdit.ImageAttributeControl();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxKommentar.SuspendLayout();
            this.groupBoxImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.radioButtonBild, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxKommentar, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.radioButtonText, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxImage, 1, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(527, 302);
            this.tableLayoutPanel.TabIndex = 12;
            // 
            // radioButtonBild
            // 
            this.radioButtonBild.AutoSize = true;
            this.radioButtonBild.Location = new System.Drawing.Point(73, 0);
            this.radioButtonBild.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonBild.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonBild.Name = "radioButtonBild";
            this.radioButtonBild.Size = new System.Drawing.Size(45, 19);
            this.radioButtonBild.TabIndex = 10;
            this.radioButtonBild.Text = "Bild";
            this.radioButtonBild.UseVisualStyleBackColor = true;
            this.radioButtonBild.CheckedChanged += this.radioButton_CheckedChanged;
            // 
            // groupBoxKommentar
            // 
            this.groupBoxKommentar.Controls.Add(this.textBoxComment);
            this.groupBoxKommentar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxKommentar.Location = new System.Drawing.Point(0, 24);
            this.groupBoxKommentar.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxKommentar.Name = "groupBoxKommentar";
            this.groupBoxKommentar.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxKommentar.Size = new System.Drawing.Size(70, 278);
            this.groupBoxKommentar.TabIndex = 8;
            this.groupBoxKommentar.TabStop = false;
            this.groupBoxKommentar.Text = "Kommentar";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxComment.Location = new System.Drawing.Point(0, 16);
            this.textBoxComment.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxComment.Multiline = true;
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.TabIndex = 6;
            // 
            // radioButtonText
            // 
            this.radioButtonText.AutoSize = true;
            this.radioButtonText.Location = new System.Drawing.Point(3, 0);
            this.radioButtonText.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonText.Name = "radioButtonText";
            this.radioButtonText.Size = new System.Drawing.Size(46, 19);
            this.radioButtonText.TabIndex = 9;
            this.radioButtonText.Text = "Text";
            this.radioButtonText.UseVisualStyleBackColor = true;
            this.radioButtonText.CheckedChanged += this.radioButton_CheckedChanged;
            // 
            // groupBoxImage
            // 
            this.groupBoxImage.Controls.Add(this.imageAttributeControl);
            this.groupBoxImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxImage.Location = new System.Drawing.Point(70, 24);
            this.groupBoxImage.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxImage.Name = "groupBoxImage";
            this.groupBoxImage.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxImage.Size = new System.Drawing.Size(380, 266);
            this.groupBoxImage.TabIndex = 11;
            this.groupBoxImage.TabStop = false;
            this.groupBoxImage.Text = "Bild";
            // 
            // imageAttributeControl
            // 
            this.imageAttributeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageAttributeControl.Location = new System.Drawing.Point(0, 16);
            this.imageAttributeControl.Margin = new System.Windows.Forms.Padding(0);
            this.imageAttributeControl.Name = "imageAttributeControl";
            this.imageAttributeControl.Size = new System.Drawing.Size(380, 250);
            this.imageAttributeControl.TabIndex = 0;
            // 
            // MblControlAbreKommentar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Name = "MblControlAbreKommentar";
            this.Size = new System.Drawing.Size(527, 302);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.groupBoxKommentar.ResumeLayout(false);
            this.groupBoxKommentar.PerformLayout();
            this.groupBoxImage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.RadioButton radioButtonBild;
        private System.Windows.Forms.GroupBox groupBoxKommentar;
        private SydanixTextBox textBoxComment;
        private System.Windows.Forms.RadioButton radioButtonText;
        private System.Windows.Forms.GroupBox groupBoxImage;
        private AVALibrary.RichTextEdit.ImageAttributeControl imageAttributeControl;
    }
}
