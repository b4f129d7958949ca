/*
 * Edits the sum sheet's three reference lines on copies of their formats, one table row per line.
 * Only buttonOk_Click reads the controls back into those copies and assigns them to the print
 * parameters. Closing the dialog any other way therefore leaves the parameters unchanged.
 */
using DevExpress.XtraCharts;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;

namespace AVALibrary.PrintUi
{
    /// <summary>
    /// The reference lines of the price comparison's sum sheet (minimum, mean, maximum): shown or
    /// not, line style, thickness, colour and label. OK takes the changes over into the print
    /// parameters.
    /// </summary>
    public class FormSpiegelSummenblattReferenzlinien : AvaForm
    {
        private readonly DruckParamsPositionSpiegel _dp;
        /// <summary>
        /// Index 0 is the minimum, 1 the mean and 2 the maximum; the row labels and the assignments
        /// in buttonOk_Click rely on this order.
        /// </summary>
        private readonly LineRow[] _rows;

        private sealed class LineRow
        {
            public StatLineFormat Format;
            public CheckBox Show;
            public ComboBox Style;
            public NumericUpDown Thickness;
            public TextBox Text;
            public CheckBox ShowText;
            public Button Color;
        }

        public FormSpiegelSummenblattReferenzlinien(DataControl dc, DruckParamsPositionSpiegel dp) : base(dc, null, false)
        {
            _dp = dp;
            _rows = new[]
            {
                new LineRow { Format = new StatLineFormat(dp.StatLineSummenblattMinimum ?? new StatLineFormat()) },
                new LineRow { Format = new StatLineFormat(dp.StatLineSummenblattMittelwert ?? new StatLineFormat()) },
                new LineRow { Format = new StatLineFormat(dp.StatLineSummenblattMaximum ?? new StatLineFormat()) }
            };
            InitializeComponent();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            foreach (var row in _rows)
            {
                row.Format.Show = row.Show.Checked;
                // Falls back to a solid line when no style is selected.
                row.Format.DashStyle = row.Style.SelectedItem is DashStyle style ? style : DashStyle.Solid;
                row.Format.Thickness = (int)row.Thickness.Value;
                row.Format.Text = row.Text.Text;
                row.Format.ShowText = row.ShowText.Checked;
                row.Format.HtmlColor = ColorTranslator.ToHtml(row.Color.BackColor);
            }

            _dp.StatLineSummenblattMinimum = _rows[0].Format;
            _dp.StatLineSummenblattMittelwert = _rows[1].Format;
            _dp.StatLineSummenblattMaximum = _rows[2].Format;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Thickness is clamped to 1 to 10 before it becomes the NumericUpDown value, which rejects
        /// values outside that range; for example, 0 shows as 1 and 15 as 10. An empty colour is
        /// shown as black.
        /// </summary>
        private void InitializeComponent()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 7, RowCount = 4, AutoSize = true };
            foreach (var header in new[] { "", "Anzeigen", "Linie", "Stärke", "Beschriftung", "Text anzeigen", "Farbe" })
                table.Controls.Add(new Label { Text = header, AutoSize = true });
            var names = new[] { "Minimum", "Mittelwert", "Maximum" };
            for (var i = 0; i < _rows.Length; i++)
            {
                var row = _rows[i];
                row.Show = new CheckBox { Checked = row.Format.Show, AutoSize = true };
                row.Style = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
                foreach (DashStyle style in Enum.GetValues(typeof(DashStyle)))
                    row.Style.Items.Add(style);
                row.Style.SelectedItem = row.Format.DashStyle;
                row.Thickness = new NumericUpDown { Minimum = 1, Maximum = 10, Value = Math.Max(1, Math.Min(10, row.Format.Thickness)), Width = 50 };
                row.Text = new TextBox { Text = row.Format.Text ?? "", Width = 120 };
                row.ShowText = new CheckBox { Checked = row.Format.ShowText, AutoSize = true };
                row.Color = new Button { Width = 40, BackColor = string.IsNullOrEmpty(row.Format.HtmlColor) ? Color.Black : row.Format.LineColor };
                var button = row.Color;
                button.Click += (_, _) =>
                {
                    using var dialog = new ColorDialog { Color = button.BackColor };
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        button.BackColor = dialog.Color;
                };
                table.Controls.Add(new Label { Text = names[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i + 1);
                table.Controls.Add(row.Show, 1, i + 1);
                table.Controls.Add(row.Style, 2, i + 1);
                table.Controls.Add(row.Thickness, 3, i + 1);
                table.Controls.Add(row.Text, 4, i + 1);
                table.Controls.Add(row.ShowText, 5, i + 1);
                table.Controls.Add(row.Color, 6, i + 1);
            }

            var buttons = DialogButtonBar.Create(this, "OK", buttonOk_Click);
            SuspendLayout();
            ClientSize = new Size(620, 170);
            Controls.Add(table);
            Controls.Add(buttons);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Referenzlinien des Summenblatts";
            ResumeLayout(false);
        }
    }
}
