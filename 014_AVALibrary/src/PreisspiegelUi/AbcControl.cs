/*
 * Keeps two editable percentages A and B and shows C as what is left of 100, clamped at zero.
 * SetControl loads A and B with change handling suppressed, while user edits in either box
 * recompute C and raise AbcUpdated. SaveControl reads A and B back out. GetCValue both computes C
 * and refreshes the error on box A, so it must run before the error count is checked.
 */
using System;
using System.Windows.Forms;
using LanbeVio.UiControls;

namespace AVALibrary.PreisspiegelUi
{
    /// <summary>
    /// ABC-Areas control: two percentage parts A and B and a derived part C (100 % - A - B).
    /// </summary>
    public class AbcControl : AvaUserControl
    {
        #region private
        /// <summary>
        /// While true, textBoxAbc_UserInputChanged returns at once, so values loaded by SetControl
        /// never raise AbcUpdated.
        /// </summary>
        private bool _suspendTextBoxChanged;
        #endregion

        #region public
        /// <summary>
        /// Raised after a user edit of A or B, only when the error provider's Count is zero.
        /// </summary>
        public event EventHandler AbcUpdated;

        public AbcControl()
        {
            InitializeComponent();

            textBoxAbcA.MaxValue = 100;
            textBoxAbcA.MinValue = 0;

            textBoxAbcB.MaxValue = 100;
            textBoxAbcB.MinValue = 0;
        }

        public void SetControl(decimal abcAValue, decimal abcBValue)
        {
            _suspendTextBoxChanged = true;

            textBoxAbcA.DecimalValue = abcAValue;
            textBoxAbcB.DecimalValue = abcBValue;
            // C is set last because GetCValue reads both A and B.
            textBoxAbcC.DecimalValue = GetCValue();

            _suspendTextBoxChanged = false;
        }
        #endregion

        #region private
        private void textBoxAbc_UserInputChanged(object sender, EventArgs e)
        {
            if (_suspendTextBoxChanged)
            {
                return;
            }

            // This must precede the Count check, since GetCValue clears the error and may set it
            // again.
            textBoxAbcC.DecimalValue = GetCValue();

            if (avaErrorProvider.Count > 0)
            {
                return;
            }

            AbcUpdated?.Invoke(this, EventArgs.Empty);
        }

        private decimal GetCValue()
        {
            // Example: A = 60 and B = 30 give C = 10. A = 70 and B = 50 give -20, which puts the
            // error on A and returns 0.
            decimal c = 100 - (textBoxAbcA.DecimalValue + textBoxAbcB.DecimalValue);

            // Removes an error left from an earlier sum over 100.
            avaErrorProvider.ClearError();

            if (c < 0)
            {
                avaErrorProvider.SetError(textBoxAbcA, "Teil A und B zusammen können nicht mehr als 100 ergeben");
                c = 0;
            }

            return c;
        }

        /// <summary>
        /// C is not returned, as it follows from A and B.
        /// </summary>
        public void SaveControl(out decimal abcAValue, out decimal abcBValue)
        {
            abcAValue = textBoxAbcA.DecimalValue;
            abcBValue = textBoxAbcB.DecimalValue;
        }
        #endregion

        #region private auto-generated code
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            textBoxAbcC = new AbisPercentTextBox();
            label6 = new Label();
            label7 = new Label();
            textBoxAbcB = new AbisPercentTextBox();
            textBoxAbcA = new AbisPercentTextBox();
            label8 = new Label();
            avaErrorProvider = new AvaErrorProvider();
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).BeginInit();
            SuspendLayout();
            //
            // textBoxAbcC
            //
            textBoxAbcC.BackColor = System.Drawing.SystemColors.Control;
            textBoxAbcC.DecimalDigits = 2;
            textBoxAbcC.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            textBoxAbcC.DelayedTextChangedTimeout = 3000;
            textBoxAbcC.InputMask = TextBoxInputMask.Default;
            textBoxAbcC.Location = new System.Drawing.Point(162, 3);
            textBoxAbcC.MaxLength = 6;
            textBoxAbcC.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            textBoxAbcC.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxAbcC.Name = "textBoxAbcC";
            textBoxAbcC.ReadOnly = true;
            textBoxAbcC.Size = new System.Drawing.Size(56, 24);
            textBoxAbcC.TabIndex = 12;
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(149, 7);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(15, 15);
            label6.TabIndex = 11;
            label6.Text = "C";
            //
            // label7
            //
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(79, 7);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(14, 15);
            label7.TabIndex = 10;
            label7.Text = "B";
            //
            // textBoxAbcB
            //
            textBoxAbcB.BackColor = System.Drawing.Color.FromArgb(255, 230, 240);
            textBoxAbcB.DecimalDigits = 2;
            textBoxAbcB.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            textBoxAbcB.DelayedTextChangedTimeout = 3000;
            textBoxAbcB.InputMask = TextBoxInputMask.Default;
            textBoxAbcB.Location = new System.Drawing.Point(94, 3);
            textBoxAbcB.MaxLength = 6;
            textBoxAbcB.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            textBoxAbcB.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxAbcB.Name = "textBoxAbcB";
            textBoxAbcB.Size = new System.Drawing.Size(56, 24);
            textBoxAbcB.TabIndex = 9;
            textBoxAbcB.UserInputChanged += textBoxAbc_UserInputChanged;
            //
            // textBoxAbcA
            //
            textBoxAbcA.BackColor = System.Drawing.Color.FromArgb(255, 230, 240);
            textBoxAbcA.DecimalDigits = 2;
            textBoxAbcA.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            textBoxAbcA.DelayedTextChangedTimeout = 3000;
            textBoxAbcA.InputMask = TextBoxInputMask.Default;
            textBoxAbcA.Location = new System.Drawing.Point(24, 3);
            textBoxAbcA.MaxLength = 6;
            textBoxAbcA.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            textBoxAbcA.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxAbcA.Name = "textBoxAbcA";
            textBoxAbcA.Size = new System.Drawing.Size(56, 24);
            textBoxAbcA.TabIndex = 8;
            textBoxAbcA.UserInputChanged += textBoxAbc_UserInputChanged;
            //
            // label8
            //
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(10, 7);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(15, 15);
            label8.TabIndex = 7;
            label8.Text = "A";
            //
            // AbcControl
            //
            avaErrorProvider.ContainerControl = this;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            var tableLayoutPanelAbc = new TableLayoutPanel
            {
                Name = "tableLayoutPanelAbc",
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                ColumnCount = 6,
                RowCount = 1
            };
            tableLayoutPanelAbc.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            Control[] abcControls = new Control[] { label8, textBoxAbcA, label7, textBoxAbcB, label6, textBoxAbcC };
            for (int i = 0; i < abcControls.Length; i++)
            {
                bool isLabel = i % 2 == 0;
                tableLayoutPanelAbc.ColumnStyles.Add(isLabel
                    ? new ColumnStyle(SizeType.AutoSize)
                    : new ColumnStyle(SizeType.Percent, 100F / 3));
                abcControls[i].Anchor = isLabel ? AnchorStyles.Left : AnchorStyles.Left | AnchorStyles.Right;
                abcControls[i].Margin = isLabel ? Padding.Empty : AvaLayout.StandardMargin;
                tableLayoutPanelAbc.Controls.Add(abcControls[i], i, 0);
            }

            Controls.Add(tableLayoutPanelAbc);
            Margin = new Padding(4, 3, 4, 3);
            Name = "AbcControl";
            Size = new System.Drawing.Size(218, 32);
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private AbisPercentTextBox textBoxAbcC;
        private Label label6;
        private Label label7;
        private AbisPercentTextBox textBoxAbcB;
        private AbisPercentTextBox textBoxAbcA;
        private Label label8;
        private AvaErrorProvider avaErrorProvider;
        #endregion
    }
}
