/*
 * Edits a price as two parts, Lohn and Sonstiges, in two price text boxes and shows their sum in a
 * third box. User input in either part box runs a handler that rewrites the total and then passes
 * the input event on as LohnUpdated or SonstigesUpdated. The mode methods switch between showing
 * both parts, one part, or a single editable total. While the total is editable, the Lohn and
 * Sonstiges getters both return the total and Price keeps only share 1. Values read back are
 * rounded to two places, while the boxes show DecimalDigits places.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using LanbeVio.DataTypes.Preis;
using LanbeVio.UiControls;

namespace AVALibrary.PreisUi
{
    [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "<Pending>")]
    public class PreisInputControl : AvaUserControl
    {

        /// <summary>
        /// Label text as InitializeComponent sets it, kept so that SetNormalMode can restore it.
        /// </summary>
        private readonly string _originalLabelSonstigeText;

        public PreisInputControl()
        {
            this.InitializeComponent();

            if (!DesignMode && this.labelSonstiges is not null)
            {
                _originalLabelSonstigeText = this.labelSonstiges.Text;
            }

        }

        public event EventHandler LohnUpdated;
        public event EventHandler SonstigesUpdated;

        public SydanixPriceTextBox GetTextBoxLohn() => this.textBoxLohn;
        public SydanixPriceTextBox GetTextBoxSonstiges() => this.textBoxSonstiges;

        /// <summary>
        /// Re-enables every control in the table, including any that a mode method disabled, and
        /// makes the total read-only again, so each mode method can start from this state.
        /// </summary>
        public void SetNormalMode()
        {
            foreach (var c in this.tableLayoutPanel.Controls)
            {
                ((Control)c).Enabled = true;
            }

            this.labelSonstiges.Text = _originalLabelSonstigeText;
            this.textBoxResult.ReadOnly = true;
        }

        /// <summary>
        /// Resets through SetNormalMode first, so a part disabled by an earlier mode does not stay
        /// disabled.
        /// </summary>
        public void SetLohnOnly()
        {
            this.SetNormalMode();
            this.labelSonstiges.Enabled = false;
            this.textBoxSonstiges.Enabled = false;
        }

        public void SetSonstigesOnly()
        {
            this.SetNormalMode();
            this.labelLohn.Enabled = false;
            this.textBoxLohn.Enabled = false;
        }

        /// <summary>
        /// The sum is taken from the current values of both boxes, e.g. Lohn 12.50 and Sonstiges
        /// 3.25 give 15.75. The event passes the part box on as the sender.
        /// </summary>
        public void textBoxLohn_UserInputChanged(object sender, System.EventArgs e)
        {
            this.textBoxResult.DecimalValue = this.textBoxLohn.DecimalValue + this.textBoxSonstiges.DecimalValue;
            this.LohnUpdated?.Invoke(sender, e);
        }

        public void textBoxSonstiges_UserInputChanged(object sender, System.EventArgs e)
        {
            this.textBoxResult.DecimalValue = this.textBoxLohn.DecimalValue + this.textBoxSonstiges.DecimalValue;
            this.SonstigesUpdated?.Invoke(sender, e);
        }

        private int _decimalDigits = 3;

        /// <summary>
        /// Stored even before the boxes exist, and pushed to each box that does exist. The default
        /// of 3 matches the digits set in InitializeComponent.
        /// </summary>
        public int DecimalDigits
        {
            get => _decimalDigits;
            set
            {
                _decimalDigits = value;
                if (this.textBoxLohn != null)
                {
                    this.textBoxLohn.DecimalDigits = value;
                }

                if (this.textBoxSonstiges != null)
                {
                    this.textBoxSonstiges.DecimalDigits = value;
                }

                if (this.textBoxResult != null)
                {
                    this.textBoxResult.DecimalDigits = value;
                }
            }
        }

        public decimal Lohn
        {
            get
            {
                if (this.textBoxResult is null || this.textBoxLohn is null)
                {
                    return 0M;
                }

                // An editable total means SetSinglePricePart is active, so the total stands for
                // the whole price. Math.Round to two places uses banker's rounding: 1.005 gives
                // 1.00 and 1.015 gives 1.02.
                if (!this.textBoxResult.ReadOnly)
                {
                    return Math.Round(this.textBoxResult.DecimalValue, 2);
                }
                return Math.Round(this.textBoxLohn.DecimalValue, 2);
            }
            set
            {
                if (this.textBoxLohn == null || this.textBoxResult == null || this.textBoxSonstiges == null)
                {
                    return;
                }

                // The setter raises no event itself. The total is rebuilt from the new value plus
                // the current Sonstiges, e.g. 10 + 2.5 gives 12.5. If any box is missing, nothing
                // changes.
                this.textBoxLohn.DecimalValue = value;
                this.textBoxResult.DecimalValue = value + this.textBoxSonstiges.DecimalValue;
            }
        }

        public decimal Sonstiges
        {
            get
            {
                if (this.textBoxResult is null || this.textBoxSonstiges is null)
                {
                    return 0M;
                }

                // Same rule as for Lohn: with an editable total, the getter returns the total and
                // not the Sonstiges box.
                if (!this.textBoxResult.ReadOnly)
                {
                    return Math.Round(this.textBoxResult.DecimalValue, 2);
                }
                return Math.Round(this.textBoxSonstiges.DecimalValue, 2);
            }
            set
            {
                if (this.textBoxSonstiges == null || this.textBoxResult == null || this.textBoxLohn == null)
                {
                    return;
                }

                this.textBoxSonstiges.DecimalValue = value;
                this.textBoxResult.DecimalValue = value + this.textBoxLohn.DecimalValue;
            }
        }


        /// <summary>
        /// Get eine Kopie des Einzelpreises
        /// </summary>
        public PreisClass Price
        {
            // Each read builds a new PreisClass, so changing the result never writes back to the
            // control. Share 1 takes Lohn and share 2 takes Sonstiges, or zero while the total is
            // editable, since Lohn then already holds the total.
            get
            {
                var price = new PreisClass();

                price.SetPreisanteil(1, this.Lohn);
                price.SetPreisanteil(2, this.textBoxResult is null || this.textBoxResult.ReadOnly ? this.Sonstiges : 0M);

                return price;
            }
        }


        public decimal Gesamt
        {
            get => this.textBoxResult is null ? 0 : Math.Round(this.textBoxResult.DecimalValue, 2);
            set
            {
                if (this.textBoxResult is null)
                {
                    return;
                }

                // Only the total changes and the part boxes keep their values, so the total can
                // differ from their sum until the next input in a part box rewrites it.
                this.textBoxResult.DecimalValue = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                // Read from the Lohn box only. The setter keeps both part boxes in step and leaves
                // the total box's ReadOnly to the mode methods.
                if (textBoxLohn is null)
                {
                    return false;
                }

                return this.textBoxLohn.ReadOnly;
            }
            set
            {
                if (this.textBoxSonstiges is not null && this.textBoxLohn is not null)
                {
                    this.textBoxSonstiges.ReadOnly =
                        this.textBoxLohn.ReadOnly =
                            value;
                }

            }
        }

        /// <summary>
        /// Unlike the other mode methods, this does not call SetNormalMode first. A later call to
        /// SetNormalMode makes the total read-only again.
        /// </summary>
        public void SetSinglePricePart()
        {
            this.labelLohn.Enabled = false;
            this.textBoxLohn.Enabled = false;
            this.labelSonstiges.Enabled = false;
            this.textBoxSonstiges.Enabled = false;

            this.textBoxResult.ReadOnly = false;

        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows from the top are Lohn, Sonstiges, an 8-pixel separator panel spanning the label and
        /// box columns, the total, and a filler row. Only the two part boxes get a UserInputChanged
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.textBoxResult = new SydanixPriceTextBox();
            this.labelResult = new Label();
            this.labelLohn = new Label();
            this.labelSonstiges = new Label();
            this.textBoxLohn = new SydanixPriceTextBox();
            this.textBoxSonstiges = new SydanixPriceTextBox();
            this.panel1 = new Panel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.textBoxResult, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.labelResult, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.labelLohn, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.labelSonstiges, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.textBoxLohn, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxSonstiges, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new Size(239, 106);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // textBoxResult
            // 
            this.textBoxResult.BackColor = SystemColors.Control;
            this.textBoxResult.DecimalDigits = 3;
            this.textBoxResult.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            this.textBoxResult.DelayedTextChangedTimeout = 3000;
            this.textBoxResult.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxResult.InputMask = TextBoxInputMask.None;
            this.textBoxResult.Location = new Point(103, 71);
            this.textBoxResult.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxResult.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxResult.Name = "textBoxResult";
            this.textBoxResult.ReadOnly = true;
            this.textBoxResult.TabIndex = 6;
            this.textBoxResult.TextAlign = HorizontalAlignment.Right;
            // 
            // labelResult
            // 
            this.labelResult.AutoSize = true;
            this.labelResult.Location = new Point(4, 74);
            this.labelResult.Margin = new Padding(4, 6, 4, 0);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new Size(47, 15);
            this.labelResult.TabIndex = 5;
            this.labelResult.Text = "Gesamt";
            // 
            // labelLohn
            // 
            this.labelLohn.AutoSize = true;
            this.labelLohn.Dock = DockStyle.Fill;
            this.labelLohn.Location = new Point(3, 3);
            this.labelLohn.Margin = new Padding(3);
            this.labelLohn.Name = "labelLohn";
            this.labelLohn.Size = new Size(94, 24);
            this.labelLohn.TabIndex = 0;
            this.labelLohn.Text = "Lohn";
            this.labelLohn.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelSonstiges
            // 
            this.labelSonstiges.AutoSize = true;
            this.labelSonstiges.Dock = DockStyle.Fill;
            this.labelSonstiges.Location = new Point(3, 30);
            this.labelSonstiges.Name = "labelSonstiges";
            this.labelSonstiges.Size = new Size(94, 30);
            this.labelSonstiges.TabIndex = 1;
            this.labelSonstiges.Text = "Sonstiges";
            this.labelSonstiges.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxLohn
            // 
            this.textBoxLohn.BackColor = Color.FromArgb(255, 255, 230);
            this.textBoxLohn.DecimalDigits = 3;
            this.textBoxLohn.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            this.textBoxLohn.DelayedTextChangedTimeout = 3000;
            this.textBoxLohn.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxLohn.InputMask = TextBoxInputMask.None;
            this.textBoxLohn.Location = new Point(103, 4);
            this.textBoxLohn.Margin = new Padding(3, 4, 3, 3);
            this.textBoxLohn.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxLohn.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxLohn.Name = "textBoxLohn";
            this.textBoxLohn.TabIndex = 2;
            this.textBoxLohn.TextAlign = HorizontalAlignment.Right;
            this.textBoxLohn.UserInputChanged += new EventHandler(this.textBoxLohn_UserInputChanged);
            // 
            // textBoxSonstiges
            // 
            this.textBoxSonstiges.BackColor = Color.FromArgb(255, 255, 230);
            this.textBoxSonstiges.DecimalDigits = 3;
            this.textBoxSonstiges.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            this.textBoxSonstiges.DelayedTextChangedTimeout = 3000;
            this.textBoxSonstiges.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxSonstiges.InputMask = TextBoxInputMask.None;
            this.textBoxSonstiges.Location = new Point(103, 34);
            this.textBoxSonstiges.Margin = new Padding(3, 4, 3, 3);
            this.textBoxSonstiges.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxSonstiges.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxSonstiges.Name = "textBoxSonstiges";
            this.textBoxSonstiges.TabIndex = 3;
            this.textBoxSonstiges.TextAlign = HorizontalAlignment.Right;
            this.textBoxSonstiges.UserInputChanged += new EventHandler(this.textBoxSonstiges_UserInputChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.tableLayoutPanel.SetColumnSpan(this.panel1, 2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(200, 2);
            this.panel1.TabIndex = 4;
            // 
            // PreisInputControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "PreisInputControl";
            this.Size = new Size(239, 106);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tableLayoutPanel;
        private SydanixPriceTextBox textBoxResult;
        private Label labelResult;
        private Label labelLohn;
        private Label labelSonstiges;
        private SydanixPriceTextBox textBoxLohn;
        private SydanixPriceTextBox textBoxSonstiges;
        private Panel panel1;
    }
}
