using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.RichTextEdit
{
    public partial class FormAvaTextControl
    {
        private System.ComponentModel.IContainer components;
        private Button buttonAbort;
        private Button buttonOK;
        private TableLayoutPanel tableLayoutPanel;
        private GroupBox groupBox;
        private DevXEditor devXEditor;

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
            buttonAbort = new Button();
            buttonOK = new Button();
            tableLayoutPanel = new TableLayoutPanel();
            groupBox = new GroupBox();
            devXEditor = new DevXEditor();
            tableLayoutPanel.SuspendLayout();
            groupBox.SuspendLayout();
            SuspendLayout();

            buttonAbort.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonAbort.DialogResult = DialogResult.Cancel;
            buttonAbort.Location = new Point(692, 516);
            buttonAbort.Name = "buttonAbort";
            buttonAbort.Size = new Size(100, 23);
            buttonAbort.TabIndex = 19;
            buttonAbort.Text = "Abbrechen";
            buttonAbort.UseVisualStyleBackColor = true;
            buttonAbort.Click += buttonAbort_Click;

            buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOK.Location = new Point(584, 1);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(100, 23);
            buttonOK.TabIndex = 18;
            buttonOK.Text = "Okay";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;

            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(buttonAbort, 1, 1);
            tableLayoutPanel.Controls.Add(groupBox, 0, 1);
            tableLayoutPanel.Controls.Add(devXEditor, 0, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(2);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.Size = new Size(795, 543);
            tableLayoutPanel.TabIndex = 21;

            groupBox.Controls.Add(buttonOK);
            groupBox.Dock = DockStyle.Fill;
            groupBox.Location = new Point(2, 515);
            groupBox.Margin = new Padding(2);
            groupBox.Name = "groupBox";
            groupBox.Padding = new Padding(2);
            groupBox.Size = new Size(685, 26);
            groupBox.TabIndex = 21;
            groupBox.TabStop = false;

            tableLayoutPanel.SetColumnSpan(devXEditor, 2);
            devXEditor.Dock = DockStyle.Fill;
            devXEditor.Location = new Point(3, 3);
            devXEditor.Name = "devXEditor";
            devXEditor.Size = new Size(789, 507);
            devXEditor.TabIndex = 22;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonAbort;
            ClientSize = new Size(795, 543);
            Controls.Add(tableLayoutPanel);
            Name = "FormAvaTextControl";
            Text = "FormTest";
            FormClosing += FormAvaTextControl_FormClosing;
            Load += FormAVATextControl_Load;
            tableLayoutPanel.ResumeLayout(false);
            groupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
