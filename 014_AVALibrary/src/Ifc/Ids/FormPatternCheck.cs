/*
 * Checks typed values live against a fixed pattern and shows the result in green or red. An
 * invalid pattern leaves the regex unset, and its parse message is shown instead.
 */
using System.Text.RegularExpressions;

namespace AVALibrary.Ifc.Ids
{
    /// <summary>
    /// Tries an IDS value pattern (an XML Schema pattern, which always has to match the whole
    /// value) on values typed in.
    /// </summary>
    public class FormPatternCheck : Form
    {
        private readonly Regex _regex;
        private readonly string _error;
        private TextBox textBoxValue;
        private Label labelResult;

        public FormPatternCheck(string pattern)
        {
            try
            {
                // The group plus anchors make an alternation apply to the whole value: "a|b"
                // becomes ^(?:a|b)$, so "ab" fails, where ^a|b$ would match it.
                _regex = new Regex("^(?:" + pattern + ")$");
            }
            catch (ArgumentException ex)
            {
                _error = "Ungültiges Muster: " + ex.Message;
            }

            InitializeComponent(pattern);
            // Runs once with the empty value so the label is filled when the form opens; it must
            // come after InitializeComponent, which creates the label.
            Check();
        }

        /// <summary>Whether the value matches the pattern as a whole.</summary>
        public bool Matches(string value) => _regex != null && _regex.IsMatch(value ?? "");

        private void Check()
        {
            if (_error != null)
            {
                labelResult.Text = _error;
                labelResult.ForeColor = Color.DarkRed;
                return;
            }

            var matches = Matches(textBoxValue.Text);
            labelResult.Text = matches ? "Der Wert entspricht dem Muster." : "Der Wert entspricht dem Muster nicht.";
            labelResult.ForeColor = matches ? Color.DarkGreen : Color.DarkRed;
        }

        private void InitializeComponent(string pattern)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            var textBoxPattern = new TextBox { Dock = DockStyle.Fill, ReadOnly = true, Text = pattern };
            textBoxValue = new TextBox { Dock = DockStyle.Fill, Name = "textBoxValue" };
            textBoxValue.TextChanged += (_, _) => Check();
            labelResult = new Label { Dock = DockStyle.Fill, AutoSize = true, Name = "labelResult" };
            table.Controls.Add(new Label { Text = "Muster", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(textBoxPattern, 1, 0);
            table.Controls.Add(new Label { Text = "Wert", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(textBoxValue, 1, 1);
            table.Controls.Add(labelResult, 1, 2);
            var close = new Button { Text = "Schließen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            SuspendLayout();
            CancelButton = close;
            ClientSize = new Size(420, 130);
            Controls.Add(table);
            Controls.Add(close);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Muster prüfen";
            ResumeLayout(false);
        }
    }
}
