/*
 * Dialog that edits the rounding digits of the calculation sheets and the Eurobau login, both kept
 * in the program configuration. Each digit row goes into _digits with a getter and a setter, so
 * filling and saving walk one list. Values are written only when OK is clicked. SaveForm then
 * hands the new digits to KalkGlobals.InitDigits, so code reading them from there sees them, and
 * creates the login object if the configuration has none. Cancel leaves the configuration
 * untouched.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;

namespace AVAKalkulation.Misc
{
    /// <summary>
    /// Options of the calculation: the rounding digits of the sheets (program configuration,
    /// taken into KalkGlobals) and the login to the Eurobau online service.
    /// </summary>
    public class FormCalcOptions : AvaForm
    {
        private readonly KalkulationData _kalkData;
        /// <summary>
        /// One entry per digit row, in table order, pairing the box with the configuration property
        /// it edits.
        /// </summary>
        private readonly List<(NumericUpDown Box, Func<ProgramConfig, int> Get, Action<ProgramConfig, int> Set)> _digits = [];
        private readonly TextBox textBoxUser;
        private readonly TextBox textBoxPassword;

        public FormCalcOptions(DataControl dc, KalkulationData kalkData)
            : base(dc)
        {
            _kalkData = kalkData;
            Text = "Einstellungen Kalkulation";
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;

            // Two columns filled row by row: each label is followed by its control.
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            var prg = dc.ConfigPrg;
            AddDigits(table, "Nachkommastellen K2 Zuschlag", c => c.KalkDigitsK2Zuschlag, (c, v) => c.KalkDigitsK2Zuschlag = v);
            AddDigits(table, "Nachkommastellen K3 Preis", c => c.KalkDigitsK3Preis, (c, v) => c.KalkDigitsK3Preis = v);
            AddDigits(table, "Nachkommastellen K3 Zuschlag", c => c.KalkDigitsK3Zuschlag, (c, v) => c.KalkDigitsK3Zuschlag = v);
            AddDigits(table, "Nachkommastellen K4 Preis", c => c.KalkDigitsK4Preis, (c, v) => c.KalkDigitsK4Preis = v);
            AddDigits(table, "Nachkommastellen K4 Zuschlag", c => c.KalkDigitsK4Zuschlag, (c, v) => c.KalkDigitsK4Zuschlag = v);
            AddDigits(table, "Nachkommastellen K6 Preis", c => c.KalkDigitsK6Preis, (c, v) => c.KalkDigitsK6Preis = v);
            AddDigits(table, "Nachkommastellen K6 Zuschlag", c => c.KalkDigitsK6Zuschlag, (c, v) => c.KalkDigitsK6Zuschlag = v);
            AddDigits(table, "Nachkommastellen K7 Rechenzeile", c => c.KalkDigitsK7Rechenzeile, (c, v) => c.KalkDigitsK7Rechenzeile = v);
            AddDigits(table, "Nachkommastellen K7 Preis", c => c.KalkDigitsK7Preis, (c, v) => c.KalkDigitsK7Preis = v);
            // Clamps stored values to the box range 0 to 6, since NumericUpDown throws when Value
            // is set outside it; a stored 8 shows as 6 and is saved as 6 on OK.
            foreach (var d in _digits)
                d.Box.Value = Math.Max(d.Box.Minimum, Math.Min(d.Box.Maximum, d.Get(prg)));

            // Without a stored login both fields start empty.
            textBoxUser = new TextBox { Width = 200, Text = prg.EbwsLogin?.Username ?? "" };
            textBoxPassword = new TextBox { Width = 200, UseSystemPasswordChar = true, Text = prg.EbwsLogin?.Password ?? "" };
            table.Controls.Add(new Label { Text = "Eurobau Benutzer", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(textBoxUser);
            table.Controls.Add(new Label { Text = "Eurobau Passwort", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(textBoxPassword);

            var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var buttonCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            // SaveForm runs in the click handler, before the button's DialogResult closes the
            // dialog with OK.
            buttonOk.Click += (_, _) => SaveForm();
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOk);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.Add(table);
            Controls.Add(buttons);
        }

        private void AddDigits(TableLayoutPanel table, string text, Func<ProgramConfig, int> get, Action<ProgramConfig, int> set)
        {
            var box = new NumericUpDown { Minimum = 0, Maximum = 6, Width = 60 };
            table.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(box);
            _digits.Add((box, get, set));
        }

        private void SaveForm()
        {
            var prg = Dc.ConfigPrg;
            foreach (var d in _digits)
                d.Set(prg, (int)d.Box.Value);
            // Called after all digits are written, so KalkGlobals reads the complete new set.
            KalkGlobals.InitDigits(prg);

            // Created on first save if missing; empty fields are stored as empty strings.
            prg.EbwsLogin ??= new LanbeVio.External.Eurobau.EurobauLoginInfo();
            prg.EbwsLogin.Username = textBoxUser.Text;
            prg.EbwsLogin.Password = textBoxPassword.Text;
        }
    }
}
