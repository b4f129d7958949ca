using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.PreisUi
{
    public partial class PreisDisplayUi
    {
        private System.ComponentModel.IContainer components;
        private TextBox textBox;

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
            textBox = new TextBox();
            SuspendLayout();

            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textBox.Location = new Point(3, 3);
            textBox.Multiline = true;
            textBox.Name = "textBox";
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.Size = new Size(226, 103);
            textBox.TabIndex = 0;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(textBox);
            Name = "PreisDisplayUi";
            Size = new Size(232, 109);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
