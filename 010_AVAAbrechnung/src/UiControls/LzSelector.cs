/*
 * Lets the user pick a month and year, with an optional button that opens an edit dialog. Value
 * matches the picker's year and month against the collection given to InitControl and falls back
 * to a new, unlisted period. SetLz changes the picker with ValueChanged suppressed, so the event
 * fires only for user edits in the picker. Layout keeps the inner panel vertically centred at a
 * DPI-scaled height, and the control's height is never set below the picker's height. InitControl
 * must run before the button is used because the dialog receives _dc and _lzCol.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.UiControls;

namespace AVAAbrechnung.UiControls
{
    public class LzSelector : AvaUserControl
    {
        private IContainer components;
        private AbisYearMonthPicker dateTimePickerLz;
        private AvaButton buttonEdit;
        private TableLayoutPanel tableLayoutPanel1;
        private DataControl _dc;
        private LeistungsZeitraumCollection _lzCol;

        /// <summary>
        /// True only while SetLz writes the picker, so ValueChanged stays silent for programmatic
        /// changes.
        /// </summary>
        private bool _suspendValueChanged;

        public LzSelector()
        {
            InitializeComponent();
        }

        public bool HideButton { get; set; }

        public LeistungsZeitraum Value
        {
            get
            {
                var dt = dateTimePickerLz.Value;
                // The day is ignored; with no collection or no match, the result is a new object
                // that is not in _lzCol.
                return _lzCol?.FirstOrDefault(l => l.Year == dt.Year && l.Month == dt.Month) ??
                       new LeistungsZeitraum(dt.Year, dt.Month);
            }
        }

        public event EventHandler? ValueChanged;

        public void SetLz(LeistungsZeitraum? lz)
        {
            _suspendValueChanged = true;
            // Null uses the current date and time; otherwise the day is always set to 1.
            dateTimePickerLz.Value = lz == null ? DateTime.Now : new DateTime(lz.Year, lz.Month, 1);
            _suspendValueChanged = false;
        }

        public void InitControl(DataControl dc, LeistungsZeitraumCollection lzCol)
        {
            _dc = dc;
            _lzCol = lzCol;
        }

        public void SetControl(LeistungsZeitraum? selectedLz)
        {
            // Unlike SetLz(null), this sets the first day of the current month rather than the
            // current time.
            SetLz(selectedLz ?? new LeistungsZeitraum(DateTime.Now.Year, DateTime.Now.Month));
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // For example, a requested height of 20 with a 24-pixel picker becomes 24.
            if (dateTimePickerLz != null && dateTimePickerLz.Height > height)
                height = dateTimePickerLz.Height;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutInnerControls();
        }

        private void LayoutInnerControls()
        {
            // Returns while the panel does not exist yet or the control has no visible area.
            if (tableLayoutPanel1 == null)
                return;

            if (ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return;

            int cellHeight = DpiLayout.ScaleHeight(24);
            // Client height 30 with cell height 24 gives top 3; a client shorter than the cell
            // gives top 0.
            int top = Math.Max(0, (ClientSize.Height - cellHeight) / 2);

            buttonEdit.Margin = Padding.Empty;
            // Only Y and Height are specified, so the zero X and width arguments are ignored.
            tableLayoutPanel1.SetBounds(0, top, 0, cellHeight, BoundsSpecified.Y | BoundsSpecified.Height);
        }

        protected override void ApplyCustomDpiLayout()
        {
            LayoutInnerControls();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // A value chosen in the dialog reaches the picker through SetLz, so it does not raise
            // this control's ValueChanged.
            var dlg = new FormLeistungsZeitraumEdit(_dc, _lzCol, Value);
            dlg.ValueChanged += FormLzOnValueChanged;
            dlg.ShowDialog();
        }

        private void FormLzOnValueChanged(object? sender, EventArgsTyped<LeistungsZeitraum> e) => SetLz(e.Value);

        private void dateTimePickerLz_ValueChanged(object sender, EventArgs e)
        {
            if (_suspendValueChanged)
                return;

            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void LzSelector_Load(object sender, EventArgs e)
        {
            // Removes the button, collapses its column to zero and shrinks the control by the
            // button's width.
            if (HideButton)
            {
                tableLayoutPanel1.Controls.Remove(buttonEdit);
                tableLayoutPanel1.ColumnStyles[0].Width = 0;
                Width -= buttonEdit.Width;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dateTimePickerLz = new AbisYearMonthPicker();
            buttonEdit = new AvaButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // dateTimePickerLz
            // 
            dateTimePickerLz.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dateTimePickerLz.CustomFormat = "MM/yyyy";
            dateTimePickerLz.Font = new Font("Segoe UI", 9.5f);
            dateTimePickerLz.Format = DateTimePickerFormat.Custom;
            dateTimePickerLz.Location = new Point(85, 0);
            dateTimePickerLz.Margin = new Padding(3, 0, 0, 0);
            dateTimePickerLz.Name = "dateTimePickerLz";
            dateTimePickerLz.ShowUpDown = true;
            dateTimePickerLz.Size = new Size(87, 24);
            dateTimePickerLz.TabIndex = 60;
            dateTimePickerLz.Value = new DateTime(2025, 3, 1, 0, 0, 0, 0);
            dateTimePickerLz.ValueChanged += dateTimePickerLz_ValueChanged;
            // 
            // buttonEdit
            // 
            buttonEdit.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            buttonEdit.Location = new Point(0, 0);
            buttonEdit.Margin = new Padding(0);
            buttonEdit.Name = "buttonEdit";
            buttonEdit.Anchor = AnchorStyles.Left;
            buttonEdit.TabIndex = 62;
            buttonEdit.Text = "LZ";
            buttonEdit.UseVisualStyleBackColor = true;
            buttonEdit.Click += buttonEdit_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.Controls.Add(buttonEdit, 0, 0);
            tableLayoutPanel1.Controls.Add(dateTimePickerLz, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.Size = new Size(172, 24);
            tableLayoutPanel1.TabIndex = 63;
            // 
            // LzSelector
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "LzSelector";
            Size = new Size(172, 24);
            Load += LzSelector_Load;
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
