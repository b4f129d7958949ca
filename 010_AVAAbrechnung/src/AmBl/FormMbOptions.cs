using LanbeVio;
using LanbeVio.UiControls;

namespace AVAAbrechnung.AmBl;

/// <summary>
/// Options of the quantity calculation and of the measurement sheets: how lines are numbered
/// (first number and step), the smallest width of the text column, and whether deleting a
/// position line asks about its assigned lines. The values are program settings; the line
/// numbers are taken over into <see cref="Globals"/> at once.
/// </summary>
public class FormMbOptions : AvaForm
{
    private readonly bool _amBl;
    private readonly NumericUpDown _numericLineStart;
    private readonly NumericUpDown _numericLineJump;
    private readonly NumericUpDown _numericTextColWidth;
    private readonly CheckBox _checkBoxDeleteWarning;

    /// <summary>Raised when first line number or step changed.</summary>
    public event EventHandler UpdateZeilenNumbering;

    /// <summary>Raised when any option changed.</summary>
    public event EventHandler UpdateDataGridMain;

    /// <summary>Raised when the smallest text column width changed.</summary>
    public event EventHandler ChangeTextColumnMinWidth;

    /// <param name="amBl">True for the measurement sheets, false for the quantity calculation.</param>
    public FormMbOptions(DataControl dc, bool amBl = false) : base(dc, null, false)
    {
        _amBl = amBl;
        Text = amBl ? "Optionen Aufmaßblätter" : "Optionen Mengenberechnung";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = MaximizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(380, 190);

        var prg = dc.ConfigPrg;
        _numericLineStart = AddNumber("Erste Zeilennummer", 12, amBl ? prg.AmBlLineStart : prg.MbLineStart, 1, 100000);
        _numericLineJump = AddNumber("Schrittweite der Zeilennummern", 42, amBl ? prg.AmBlLineJump : prg.MbLineJump, 1, 1000);
        _numericTextColWidth = AddNumber("Mindestbreite der Textspalte", 72, prg.MinimumTextColWidth, 20, 2000);
        _checkBoxDeleteWarning = new CheckBox
        {
            Text = "Beim Löschen einer Position nach den zugeordneten Zeilen fragen",
            Checked = !(amBl ? prg.DisableAmBlPosDeleteWarning : prg.DisableMbPosDeleteWarning),
            Location = new Point(12, 104),
            AutoSize = true
        };
        var buttonOk = new AvaButton { Text = "OK", Location = new Point(212, 152), Size = new Size(75, 25) };
        buttonOk.Click += ButtonOkOnClick;
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(293, 152), Size = new Size(75, 25) };
        Controls.AddRange([_checkBoxDeleteWarning, buttonOk, buttonCancel]);
        AcceptButton = buttonOk;
        CancelButton = buttonCancel;
    }

    private NumericUpDown AddNumber(string caption, int top, int value, int min, int max)
    {
        Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), Size = new Size(250, 20) });
        var numeric = new NumericUpDown { Minimum = min, Maximum = max, Location = new Point(270, top), Size = new Size(98, 22) };
        numeric.Value = Math.Max(min, Math.Min(max, value));
        Controls.Add(numeric);
        return numeric;
    }

    private void ButtonOkOnClick(object sender, EventArgs e)
    {
        var prg = Dc.ConfigPrg;
        var lineStart = (int)_numericLineStart.Value;
        var lineJump = (int)_numericLineJump.Value;
        var numberingChanged = _amBl
            ? lineStart != prg.AmBlLineStart || lineJump != prg.AmBlLineJump
            : lineStart != prg.MbLineStart || lineJump != prg.MbLineJump;
        var widthChanged = (int)_numericTextColWidth.Value != prg.MinimumTextColWidth;
        var warningChanged = _checkBoxDeleteWarning.Checked == (_amBl ? prg.DisableAmBlPosDeleteWarning : prg.DisableMbPosDeleteWarning);

        if (_amBl)
        {
            prg.AmBlLineStart = lineStart;
            prg.AmBlLineJump = lineJump;
            prg.DisableAmBlPosDeleteWarning = !_checkBoxDeleteWarning.Checked;
        }
        else
        {
            prg.MbLineStart = lineStart;
            prg.MbLineJump = lineJump;
            prg.DisableMbPosDeleteWarning = !_checkBoxDeleteWarning.Checked;
        }
        prg.MinimumTextColWidth = (int)_numericTextColWidth.Value;
        Globals.InitVariables(prg);

        DialogResult = DialogResult.OK;
        Close();

        if (numberingChanged)
            UpdateZeilenNumbering?.Invoke(this, EventArgs.Empty);
        if (widthChanged)
            ChangeTextColumnMinWidth?.Invoke(this, EventArgs.Empty);
        if (numberingChanged || widthChanged || warningChanged)
            UpdateDataGridMain?.Invoke(this, EventArgs.Empty);
    }
}
