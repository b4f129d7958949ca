using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio.UiControls;
using AVALibrary.RichTextEdit;

namespace AVALibrary.MbUi
{
    partial class MblControlKommentar
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private RadioButton radioButtonBild;
        private GroupBox groupBoxKommentar;
        private AbisTextBox textBoxComment;
        private RadioButton radioButtonText;
        private GroupBox groupBoxImage;
        private ImageAttributeControl imageAttributeControl;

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
            this.tableLayoutPanel = new TableLayoutPanel();
            this.radioButtonBild = new RadioButton();
            this.groupBoxKommentar = new GroupBox();
            this.textBoxComment = new AbisTextBox();
            this.radioButtonText = new RadioButton();
            this.groupBoxImage = new GroupBox();
            this.imageAttributeControl = new ImageAttributeControl();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxKommentar.SuspendLayout();
            this.groupBoxImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.radioButtonBild, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxKommentar, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.radioButtonText, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxImage, 1, 1);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(452, 262);
            this.tableLayoutPanel.TabIndex = 12;
            // 
            // radioButtonBild
            // 
            this.radioButtonBild.AutoSize = true;
            this.radioButtonBild.Location = new System.Drawing.Point(63, 3);
            this.radioButtonBild.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonBild.Margin = new Padding(3, 0, 3, 0);
            this.radioButtonBild.Name = "radioButtonBild";
            this.radioButtonBild.Size = new System.Drawing.Size(42, 15);
            this.radioButtonBild.TabIndex = 10;
            this.radioButtonBild.Text = "Bild";
            this.radioButtonBild.UseVisualStyleBackColor = true;
            this.radioButtonBild.CheckedChanged += radioButton_CheckedChanged;
            // 
            // groupBoxKommentar
            // 
            this.groupBoxKommentar.Controls.Add(this.textBoxComment);
            this.groupBoxKommentar.Dock = DockStyle.Fill;
            this.groupBoxKommentar.Location = new System.Drawing.Point(3, 24);
            this.groupBoxKommentar.Name = "groupBoxKommentar";
            this.groupBoxKommentar.Size = new System.Drawing.Size(54, 235);
            this.groupBoxKommentar.TabIndex = 8;
            this.groupBoxKommentar.TabStop = false;
            this.groupBoxKommentar.Text = "Kommentar";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Dock = DockStyle.Fill;
            this.textBoxComment.Location = new System.Drawing.Point(3, 16);
            this.textBoxComment.Multiline = true;
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.TabIndex = 6;
            // 
            // radioButtonText
            // 
            this.radioButtonText.AutoSize = true;
            this.radioButtonText.Location = new System.Drawing.Point(3, 3);
            this.radioButtonText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonText.Margin = new Padding(3, 0, 3, 0);
            this.radioButtonText.Name = "radioButtonText";
            this.radioButtonText.Size = new System.Drawing.Size(46, 15);
            this.radioButtonText.TabIndex = 9;
            this.radioButtonText.Text = "Text";
            this.radioButtonText.UseVisualStyleBackColor = true;
            this.radioButtonText.CheckedChanged += radioButton_CheckedChanged;
            // 
            // groupBoxImage
            // 
            this.groupBoxImage.Controls.Add(this.imageAttributeControl);
            this.groupBoxImage.Dock = DockStyle.Fill;
            this.groupBoxImage.Location = new System.Drawing.Point(63, 24);
            this.groupBoxImage.Name = "groupBoxImage";
            this.groupBoxImage.Size = new System.Drawing.Size(326, 232);
            this.groupBoxImage.TabIndex = 11;
            this.groupBoxImage.TabStop = false;
            this.groupBoxImage.Text = "Bild";
            // 
            // imageAttributeControl
            // 
            this.imageAttributeControl.Dock = DockStyle.Fill;
            this.imageAttributeControl.Location = new System.Drawing.Point(3, 16);
            this.imageAttributeControl.Name = "imageAttributeControl";
            this.imageAttributeControl.Size = new System.Drawing.Size(320, 213);
            this.imageAttributeControl.TabIndex = 0;
            // 
            // MblControlKommentar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "MblControlKommentar";
            this.Size = new System.Drawing.Size(452, 262);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.groupBoxKommentar.ResumeLayout(false);
            this.groupBoxKommentar.PerformLayout();
            this.groupBoxImage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
