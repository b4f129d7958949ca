using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;

namespace AVAKalkulation.KControls
{
    partial class FormK3Load
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private AvaButton buttonCancel;
        private AvaButton buttonOkay;
        private GroupBox groupBoxNameK3;
        private AvaComboBox comboBoxK3Files;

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
            tableLayoutPanel = new TableLayoutPanel();
            buttonCancel = new AvaButton();
            buttonOkay = new AvaButton();
            groupBoxNameK3 = new GroupBox();
            comboBoxK3Files = new AvaComboBox();
            tableLayoutPanel.SuspendLayout();
            groupBoxNameK3.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(buttonCancel, 1, 1);
            tableLayoutPanel.Controls.Add(buttonOkay, 0, 1);
            tableLayoutPanel.Controls.Add(groupBoxNameK3, 0, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel.MinimumSize = new Size(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(421, 110);
            tableLayoutPanel.TabIndex = 0;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(318, 83);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new Point(212, 83);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 0;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += new System.EventHandler(buttonOkay_Click);
            // 
            // groupBoxNameK3
            // 
            groupBoxNameK3.Controls.Add(comboBoxK3Files);
            groupBoxNameK3.Location = new Point(4, 3);
            groupBoxNameK3.Margin = new Padding(3, 3, 3, 3);
            groupBoxNameK3.Name = "groupBoxNameK3";
            groupBoxNameK3.Padding = new Padding(4, 3, 4, 3);
            groupBoxNameK3.Size = new Size(290, 69);
            groupBoxNameK3.TabIndex = 2;
            groupBoxNameK3.TabStop = false;
            groupBoxNameK3.Text = "Name des K3-Blattes";
            // 
            // comboBoxK3Files
            // 
            comboBoxK3Files.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxK3Files.FormattingEnabled = true;
            comboBoxK3Files.Location = new Point(12, 32);
            comboBoxK3Files.Margin = new Padding(3, 3, 3, 3);
            comboBoxK3Files.DropDownStyle = ComboBoxStyle.DropDown;
            comboBoxK3Files.Name = "comboBoxK3Files";
            comboBoxK3Files.Size = new Size(271, 24);
            comboBoxK3Files.TabIndex = 0;
            // 
            // FormK3Load
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(421, 110);
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(3, 3, 3, 3);
            MaximizeBox = false;
            MaximumSize = new Size(658, 226);
            MinimizeBox = false;
            MinimumSize = new Size(437, 149);
            Name = "FormK3Load";
            Text = "K3 Blatt laden";
            FormClosing += new FormClosingEventHandler(FormK3Load_FormClosing);
            Load += new System.EventHandler(FormK3Load_Load);
            tableLayoutPanel.ResumeLayout(false);
            groupBoxNameK3.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
