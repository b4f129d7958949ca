/*
 * Offers a checkbox that turns discount (Skonto) printing on, plus Brutto and Netto radio buttons
 * that are usable only while the checkbox is both checked and enabled. SetForm records in
 * _controlEnabled whether a discount exists, and the EnableBrutto setter restores the checkbox
 * from that record.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents
{
    public class PrintOptionSkonto : LanbeVio.UiControls.AvaUserControl
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private CheckBox checkBoxSkonto;
        private RadioButton radioButtonBrutto;
        private RadioButton radioButtonNetto;

        /// <summary>
        /// Set only by SetForm; EnableControl does not update it, so the next EnableBrutto set
        /// restores SetForm's value.
        /// </summary>
        private bool _controlEnabled = true;

        public PrintOptionSkonto()
        {
            InitializeComponent();
        }

        public bool EnableControl
        {
            get => this.checkBoxSkonto.Enabled;
            set => this.checkBoxSkonto.Enabled = value;
        }

        public bool EnableBrutto
        {
            get => this.radioButtonBrutto.Enabled;
            // Setting checkBoxSkonto.Enabled raises EnabledChanged when the value changes, which
            // reruns checkBoxSkonto_CheckedChanged and recomputes both radio buttons.
            set
            {
                this.radioButtonBrutto.Enabled = value && this.checkBoxSkonto.Checked && this.checkBoxSkonto.Enabled;
                this.checkBoxSkonto.Enabled = this._controlEnabled;
                if (this.radioButtonBrutto.Enabled == false && this.radioButtonBrutto.Checked)
                {
                    this.radioButtonNetto.Checked = true;
                    this.checkBoxSkonto.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shared by CheckedChanged and EnabledChanged, so the radio buttons follow both states.
        /// </summary>
        private void checkBoxSkonto_CheckedChanged(object sender, EventArgs e)
        {
            this.radioButtonBrutto.Enabled = this.radioButtonNetto.Enabled
                = (this.checkBoxSkonto.Checked && this.checkBoxSkonto.Enabled);
        }

        /// <summary>
        /// The checkbox is enabled first and then disabled only when no discount exists. Checking
        /// Netto unchecks Brutto through their shared parent.
        /// </summary>
        public void SetForm(bool skontoExisting, bool printSkontoVonNetto, bool skontoSelected)
        {
            this._controlEnabled = this.checkBoxSkonto.Enabled = true;
            if (skontoExisting == false)
                this._controlEnabled = this.checkBoxSkonto.Enabled = false;
            this.checkBoxSkonto.Checked = skontoSelected;
            this.radioButtonNetto.Checked = printSkontoVonNetto;
        }

        /// <summary>
        /// The output follows the controls' checked states whether or not they are enabled.
        /// </summary>
        public void SaveForm(out bool printSkonto, out bool printSkontoVonNetto)
        {
            printSkonto = this.checkBoxSkonto.Checked;
            printSkontoVonNetto = this.radioButtonNetto.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.checkBoxSkonto = new CheckBox();
            this.radioButtonBrutto = new RadioButton();
            this.radioButtonNetto = new RadioButton();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel.Controls.Add(this.checkBoxSkonto, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.radioButtonBrutto, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.radioButtonNetto, 2, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            this.tableLayoutPanel.Size = new Size(212, 24);
            this.tableLayoutPanel.TabIndex = 3;
            // 
            // checkBoxSkonto
            // 
            this.checkBoxSkonto.AutoSize = true;
            this.checkBoxSkonto.Checked = true;
            this.checkBoxSkonto.CheckState = CheckState.Checked;
            this.checkBoxSkonto.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxSkonto.Location = new Point(3, 2);
            this.checkBoxSkonto.Margin = new Padding(3, 0, 6, 0);
            this.checkBoxSkonto.Name = "checkBoxSkonto";
            this.checkBoxSkonto.Size = new Size(85, 19);
            this.checkBoxSkonto.TabIndex = 0;
            this.checkBoxSkonto.Text = "Skonto von";
            this.checkBoxSkonto.UseVisualStyleBackColor = true;
            this.checkBoxSkonto.CheckedChanged += this.checkBoxSkonto_CheckedChanged;
            this.checkBoxSkonto.EnabledChanged += this.checkBoxSkonto_CheckedChanged;
            // 
            // radioButtonBrutto
            // 
            this.radioButtonBrutto.AutoSize = true;
            this.radioButtonBrutto.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonBrutto.Checked = true;
            this.radioButtonBrutto.Location = new Point(97, 2);
            this.radioButtonBrutto.Margin = new Padding(3, 0, 6, 0);
            this.radioButtonBrutto.Name = "radioButtonBrutto";
            this.radioButtonBrutto.Size = new Size(58, 19);
            this.radioButtonBrutto.TabIndex = 1;
            this.radioButtonBrutto.TabStop = true;
            this.radioButtonBrutto.Text = "Brutto";
            this.radioButtonBrutto.UseVisualStyleBackColor = true;
            // 
            // radioButtonNetto
            // 
            this.radioButtonNetto.AutoSize = true;
            this.radioButtonNetto.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonNetto.Location = new Point(164, 2);
            this.radioButtonNetto.Margin = new Padding(3, 0, 2, 0);
            this.radioButtonNetto.Name = "radioButtonNetto";
            this.radioButtonNetto.Size = new Size(55, 19);
            this.radioButtonNetto.TabIndex = 2;
            this.radioButtonNetto.TabStop = true;
            this.radioButtonNetto.Text = "Netto";
            this.radioButtonNetto.UseVisualStyleBackColor = true;
            // 
            // PrintOptionSkonto
            // 
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new Padding(0);
            this.Name = "PrintOptionSkonto";
            this.Size = new Size(212, 24);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
