/*
 * Shows a filter text box with two optional icon buttons in a three-column TableLayoutPanel that
 * is vertically centred inside the control. The text box's user-input event raises
 * FilterTextChanged unless the next button is enabled, in which case ButtonNextPressed is the
 * signal. The clear button empties the box and raises FilterTextChanged with "". Every layout
 * pass, including one after a font change, rescales the row height and the button columns.
 * FilterFits lets callers test strings against the current text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanbeVio.UiControls
{
    public class FilterControl : AvaUserControl
    {
        private bool buttonNextEnabled; // [default = false];

        private IContainer? components;
        private TableLayoutPanel tableLayoutPanel = null!;
        private AvaButton buttonRemoveFilter = null!;
        private AbisTextBox textBoxFilter = null!;
        private AvaButton buttonNext = null!;

        public event EventHandler<EventArgsTyped<string>>? FilterTextChanged;
        public event EventHandler? ButtonNextPressed;

        public string Text { get => textBoxFilter.Text; set => textBoxFilter.Text = value; }

        public int Delay { get => textBoxFilter.DelayedTextChangedTimeout; set => textBoxFilter.DelayedTextChangedTimeout = value; }

        public bool ButtonNextEnabled
        {
            get => buttonNextEnabled;
            set
            {
                buttonNextEnabled = value;
                // Adding or removing the button keeps cell (1,0) in step with the flag, and
                // PerformLayout then sets column 1 to zero width when it is disabled.
                if (value && !tableLayoutPanel.Controls.Contains(buttonNext))
                {
                    tableLayoutPanel.Controls.Add(buttonNext, 1, 0);
                }
                else if (!value && tableLayoutPanel.Controls.Contains(buttonNext))
                {
                    tableLayoutPanel.Controls.Remove(buttonNext);
                }
                PerformLayout();
            }
        }

        public FilterControl()
        {
            InitializeComponent();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutInnerControls();
        }

        private void LayoutInnerControls()
        {
            // Layout can be requested before the children and column styles exist, so nothing
            // happens until all are present.
            if (tableLayoutPanel == null
                || buttonNext == null
                || buttonRemoveFilter == null
                || textBoxFilter == null)
            {
                return;
            }

            if (tableLayoutPanel.ColumnStyles.Count < 3)
            {
                return;
            }

            if (ClientSize.Width <= 0 || ClientSize.Height <= 0)
            {
                return;
            }

            int rowHeight = AvaLayout.Scale(24, this);
            int buttonWidth = AvaLayout.Scale(AvaLayout.GetButtonCellWidth(ButtonRole.Icon), this);
            // With a client height of 30 and a rowHeight of 24, top is 3. A client shorter than
            // the row clamps top to 0.
            int top = Math.Max(0, (ClientSize.Height - rowHeight) / 2);

            tableLayoutPanel.SuspendLayout();
            tableLayoutPanel.SetBounds(0, top, ClientSize.Width, rowHeight);
            // Column 0 is 100 percent, so it takes whatever width the button columns leave.
            tableLayoutPanel.ColumnStyles[1].Width = ButtonNextEnabled ? buttonWidth : 0;
            tableLayoutPanel.ColumnStyles[2].Width = buttonWidth;
            tableLayoutPanel.ResumeLayout();
        }

        public void Reset()
        {
            textBoxFilter.Text = "";
        }

        private void textBoxFilter_UserInputChanged(object sender, EventArgs e)
        {
            if (sender is not AbisTextBox textBox) return;

            // While the next button is enabled, typing raises nothing here, and callers wait for
            // ButtonNextPressed.
            if (!ButtonNextEnabled && FilterTextChanged != null)
            {
                FilterTextChanged(this, new EventArgsTyped<string>(textBox.Text));
            }

            // Both buttons are visible only while there is text.
            buttonRemoveFilter.Visible = !string.IsNullOrEmpty(textBoxFilter.Text);
            buttonNext.Visible = !string.IsNullOrEmpty(textBoxFilter.Text);
        }

        private void buttonRemoveFilter_Click(object sender, EventArgs e)
        {
            Reset();
            // This is raised even when ButtonNextEnabled is true, unlike the input path.
            FilterTextChanged?.Invoke(this, new(""));
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            ButtonNextPressed?.Invoke(this, EventArgs.Empty);
        }

        public bool FilterFits(params string[] items)
        {
            // Empty text matches anything. Otherwise each item is checked for a case-insensitive
            // substring under the current culture, so "ab" fits "xABy". With no items, a non-empty
            // filter returns false.
            if (string.IsNullOrEmpty(Text)) return true;

            foreach (var item in items)
            {
                if (System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(item, this.Text, System.Globalization.CompareOptions.IgnoreCase) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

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
            buttonNext = new AvaButton();
            buttonRemoveFilter = new AvaButton();
            textBoxFilter = new AbisTextBox();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            //
            // tableLayoutPanel
            //
            tableLayoutPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
            tableLayoutPanel.Controls.Add(buttonNext, 1, 0);
            tableLayoutPanel.Controls.Add(buttonRemoveFilter, 2, 0);
            tableLayoutPanel.Controls.Add(textBoxFilter, 0, 0);
            tableLayoutPanel.Location = new Point(0, 1);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new Size(163, 23);
            tableLayoutPanel.TabIndex = 0;
            //
            // buttonNext
            //
            buttonNext.Location = new Point(91, 0);
            buttonNext.Margin = new Padding(2, 0, 2, 0);
            buttonNext.Name = "buttonNext";
            buttonNext.Anchor = AnchorStyles.Left;
            buttonNext.Role = ButtonRole.Icon;
            buttonNext.TabIndex = 2;
            buttonNext.Text = "➔";
            buttonNext.UseVisualStyleBackColor = true;
            buttonNext.Visible = false;
            buttonNext.Click += buttonNext_Click;
            //
            // buttonRemoveFilter
            //
            buttonRemoveFilter.Location = new Point(129, 0);
            buttonRemoveFilter.Margin = new Padding(2, 0, 2, 0);
            buttonRemoveFilter.Name = "buttonRemoveFilter";
            buttonRemoveFilter.Anchor = AnchorStyles.Left;
            buttonRemoveFilter.Role = ButtonRole.Icon;
            buttonRemoveFilter.TabIndex = 3;
            buttonRemoveFilter.Text = "x";
            buttonRemoveFilter.UseVisualStyleBackColor = true;
            buttonRemoveFilter.Visible = false;
            buttonRemoveFilter.Click += buttonRemoveFilter_Click;
            //
            // textBoxFilter
            //
            textBoxFilter.DelayedTextChangedTimeout = 3000;
            textBoxFilter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxFilter.Font = new Font("Segoe UI", 9.5F);
            textBoxFilter.InputMask = TextBoxInputMask.None;
            textBoxFilter.Location = new Point(0, 0);
            textBoxFilter.Margin = new Padding(0);
            textBoxFilter.MinimumSize = new Size(0, 0);
            textBoxFilter.Name = "textBoxFilter";
            textBoxFilter.TabIndex = 1;
            textBoxFilter.UserInputChanged += textBoxFilter_UserInputChanged;
            //
            // FilterControl
            //
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "FilterControl";
            Size = new Size(163, 24);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
