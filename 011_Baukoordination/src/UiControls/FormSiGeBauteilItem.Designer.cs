using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;

namespace Baukoordination.UiControls
{
    partial class FormSiGeBauteilItem
    {
        private IContainer components;
        private AvaButton buttonAbbrechen;
        private AbisTextBox textBoxBT;
        private AbisTextBox textBoxBezeichnung;
        private Label labelBauteil;
        private AvaErrorProvider avaErrorProvider;
        private Label labelBezeichnung;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanelActionBar;
        private AvaButton buttonOk2;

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
            buttonAbbrechen = new AvaButton();
            textBoxBT = new AbisTextBox();
            textBoxBezeichnung = new AbisTextBox();
            labelBauteil = new Label();
            avaErrorProvider = new AvaErrorProvider();
            labelBezeichnung = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanelActionBar = new TableLayoutPanel();
            buttonOk2 = new AvaButton();
            ((ISupportInitialize)avaErrorProvider).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanelActionBar.SuspendLayout();
            SuspendLayout();
            // 
            // buttonAbbrechen
            // 
            buttonAbbrechen.DialogResult = DialogResult.Cancel;
            buttonAbbrechen.Location = new Point(336, 3);
            buttonAbbrechen.Name = "buttonAbbrechen";
            buttonAbbrechen.Anchor = AnchorStyles.Left;
            buttonAbbrechen.TabIndex = 20;
            buttonAbbrechen.Text = "Abbrechen";
            buttonAbbrechen.UseVisualStyleBackColor = true;
            // 
            // textBoxBT
            // 
            textBoxBT.CharacterCasing = CharacterCasing.Upper;
            textBoxBT.Location = new Point(121, 3);
            textBoxBT.Margin = new Padding(3, 3, 3, 3);
            textBoxBT.MaxLength = 2;
            textBoxBT.Name = "textBoxBT";
            textBoxBT.Size = new Size(35, 24);
            textBoxBT.TabIndex = 16;
            // 
            // textBoxBezeichnung
            // 
            textBoxBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxBezeichnung.Location = new Point(121, 33);
            textBoxBezeichnung.Margin = new Padding(3, 3, 3, 3);
            textBoxBezeichnung.MaxLength = 32777;
            textBoxBezeichnung.Name = "textBoxBezeichnung";
            textBoxBezeichnung.TabIndex = 17;
            // 
            // labelBauteil
            // 
            labelBauteil.AutoSize = true;
            labelBauteil.Dock = DockStyle.Fill;
            labelBauteil.Location = new Point(4, 3);
            labelBauteil.Margin = new Padding(3, 3, 3, 3);
            labelBauteil.Name = "labelBauteil";
            labelBauteil.Size = new Size(109, 24);
            labelBauteil.TabIndex = 21;
            labelBauteil.Text = "Bauteil:";
            labelBauteil.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // avaErrorProvider
            // 
            avaErrorProvider.ContainerControl = this;
            // 
            // labelBezeichnung
            // 
            labelBezeichnung.AutoSize = true;
            labelBezeichnung.Dock = DockStyle.Fill;
            labelBezeichnung.Location = new Point(4, 33);
            labelBezeichnung.Margin = new Padding(3, 3, 3, 3);
            labelBezeichnung.Name = "labelBezeichnung";
            labelBezeichnung.Size = new Size(109, 24);
            labelBezeichnung.TabIndex = 26;
            labelBezeichnung.Text = "Bezeichnung:";
            labelBezeichnung.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanelActionBar, 0, 3);
            tableLayoutPanel1.Controls.Add(labelBauteil, 0, 0);
            tableLayoutPanel1.Controls.Add(labelBezeichnung, 0, 1);
            tableLayoutPanel1.Controls.Add(textBoxBT, 1, 0);
            tableLayoutPanel1.Controls.Add(textBoxBezeichnung, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(439, 120);
            tableLayoutPanel1.TabIndex = 27;
            // 
            // tableLayoutPanelActionBar
            // 
            tableLayoutPanelActionBar.ColumnCount = 3;
            tableLayoutPanel1.SetColumnSpan(tableLayoutPanelActionBar, 2);
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanelActionBar.Controls.Add(buttonAbbrechen, 2, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonOk2, 1, 0);
            tableLayoutPanelActionBar.Dock = DockStyle.Fill;
            tableLayoutPanelActionBar.Location = new Point(0, 90);
            tableLayoutPanelActionBar.Margin = new Padding(0);
            tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            tableLayoutPanelActionBar.RowCount = 1;
            tableLayoutPanelActionBar.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelActionBar.Size = new Size(439, 30);
            tableLayoutPanelActionBar.TabIndex = 28;
            // 
            // buttonOk2
            // 
            buttonOk2.Location = new Point(230, 3);
            buttonOk2.Name = "buttonOk2";
            buttonOk2.Anchor = AnchorStyles.Left;
            buttonOk2.TabIndex = 21;
            buttonOk2.Text = "Okay";
            buttonOk2.UseVisualStyleBackColor = true;
            buttonOk2.Click += buttonOk2_Click;
            // 
            // FormSiGeBauteilItem
            // 
            AcceptButton = buttonOk2;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonAbbrechen;
            ClientSize = new Size(439, 120);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            HelpButton = true;
            Margin = new Padding(3, 3, 3, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSiGeBauteilItem";
            Text = "Neues Bauteil";
            FormClosing += FormBauteilNeu_FormClosing;
            Load += FormNeuesBauteil_Load;
            ((ISupportInitialize)avaErrorProvider).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanelActionBar.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
