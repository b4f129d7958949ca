using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;

namespace AVALibrary.LbUi
{
    partial class FormLbSelector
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbSelector = new LbSelector();
            this.label1 = new Label();
            this.buttonOkay = new AvaButton();
            this.buttonCancel = new AvaButton();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbSelector
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lbSelector, 3);
            this.lbSelector.Dock = DockStyle.Fill;
            this.lbSelector.Font = new Font("Segoe UI", 8.25F);
            this.lbSelector.Location = new Point(4, 23);
            this.lbSelector.Margin = new Padding(3);
            this.lbSelector.Name = "lbSelector";
            this.lbSelector.SelectorMode = LbSelector.LbSelectorMode.Full;
            this.lbSelector.Size = new Size(450, 24);
            this.lbSelector.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Segoe UI", 9.5F);
            this.label1.Location = new Point(4, 0);
            this.label1.Margin = new Padding(3, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(238, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Leistungsbuch auswählen:";
            this.label1.TextAlign = ContentAlignment.BottomLeft;
            // 
            // buttonOkay
            // 
            this.buttonOkay.Location = new Point(249, 81);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.Anchor = AnchorStyles.Left;
            this.buttonOkay.TabIndex = 2;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += this.buttonOkay_Click;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(355, 81);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Anchor = AnchorStyles.Left;
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.buttonOkay, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbSelector, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new Size(458, 108);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // FormLbSelector
            // 
            this.AcceptButton = this.buttonOkay;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(458, 108);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLbSelector";
            this.Text = "Leistungsbuch wählen";
            this.FormClosing += this.FormLbSelector_FormClosing;
            this.Load += this.FormLbSelector_Load;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private LbSelector lbSelector;
        private Label label1;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
