using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;

namespace AVALibrary.GroupUi
{
    partial class AkzSelector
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
            buttonAkz = new AvaButton();
            textBoxAkz = new AbisTextBox();
            tableLayoutPanel = new TableLayoutPanel();
            textBoxAkzBezeichnung = new AbisTextBox();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // buttonAkz
            // 
            buttonAkz.Location = new Point(0, 0);
            buttonAkz.Margin = new Padding(0);
            buttonAkz.Name = "buttonAkz";
            buttonAkz.Role = ButtonRole.NavigationSecondary;
            buttonAkz.Anchor = AnchorStyles.Left;
            buttonAkz.TabIndex = 2;
            buttonAkz.Text = "AKZ";
            buttonAkz.UseVisualStyleBackColor = true;
            buttonAkz.Click += buttonAkz_Click;
            // 
            // textBoxAkz
            // 
            textBoxAkz.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxAkz.Font = new Font("Segoe UI", 9.5F);
            textBoxAkz.Location = new Point(85, 0);
            textBoxAkz.Margin = new Padding(3, 0, 0, 0);
            textBoxAkz.MaxLength = 80;
            textBoxAkz.Name = "textBoxAkz";
            textBoxAkz.Size = new Size(119, 24);
            textBoxAkz.TabIndex = 1;
            textBoxAkz.TextChanged += textBoxAkz_TextChanged;
            textBoxAkz.Leave += textBoxPrt_Leave;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 122F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(buttonAkz, 0, 0);
            tableLayoutPanel.Controls.Add(textBoxAkz, 1, 0);
            tableLayoutPanel.Controls.Add(textBoxAkzBezeichnung, 2, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new Size(421, 24);
            tableLayoutPanel.TabIndex = 21;
            // 
            // textBoxAkzBezeichnung
            // 
            textBoxAkzBezeichnung.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxAkzBezeichnung.DelayedTextChangedTimeout = 3000;
            textBoxAkzBezeichnung.Font = new Font("Segoe UI", 9.5F);
            textBoxAkzBezeichnung.InputMask = TextBoxInputMask.AllCharacters;
            textBoxAkzBezeichnung.Location = new Point(207, 0);
            textBoxAkzBezeichnung.Margin = new Padding(3, 0, 0, 0);
            textBoxAkzBezeichnung.MinimumSize = new Size(0, 0);
            textBoxAkzBezeichnung.Name = "textBoxAkzBezeichnung";
            textBoxAkzBezeichnung.ReadOnly = true;
            textBoxAkzBezeichnung.Size = new Size(214, 24);
            textBoxAkzBezeichnung.TabIndex = 3;
            // 
            // AkzSelector
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "AkzSelector";
            Size = new Size(421, 24);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        private AvaButton buttonAkz;
        private AbisTextBox textBoxAkz;
        private TableLayoutPanel tableLayoutPanel;
        private AbisTextBox textBoxAkzBezeichnung;
    }
}
