/*
 * Collects three settings for a price conversion in a dialog and exposes them as properties that
 * read its controls after it closes. The first conversion month starts at the month passed in. Its
 * picker is enabled only while the all-months box is checked.
 */
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.UiControls;

namespace AVAAbrechnung.BkIndex;

/// <summary>
/// Settings of a price conversion by building-cost index: whether every month from the first
/// conversion month on is calculated, which month that is, and the threshold in percent below
/// which a change of the index leads to no conversion. Read by <see cref="BkIndexAssignControl"/>.
/// </summary>
public class FormBkiPreisumrechnungSettings : AvaForm
{
    private readonly CheckBox _checkBoxAllMonths;
    private readonly DateTimePicker _pickerFirstLz;
    private readonly NumericUpDown _numericSchwellwert;

    /// <summary>
    /// The properties read the controls live, so the caller must read them before the form is
    /// disposed; cancelling does not reset them.
    /// </summary>
    public bool CalcAllMonths => _checkBoxAllMonths.Checked;

    /// <summary>
    /// Only the year and month of the picker count; the day is dropped.
    /// </summary>
    public LeistungsZeitraum FirstUmrechnungLz => new(_pickerFirstLz.Value.Year, _pickerFirstLz.Value.Month);

    /// <summary>
    /// The range is 0 to 100 with two decimals, starting at 0.
    /// </summary>
    public decimal Schwellwert => _numericSchwellwert.Value;

    public FormBkiPreisumrechnungSettings(DataControl dc, LeistungsZeitraum firstLz) : base(dc, null, false)
    {
        Text = "Einstellungen Preisumrechnung";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = MaximizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(380, 150);

        _checkBoxAllMonths = new CheckBox { Text = "Alle Monate ab dem ersten Umrechnungsmonat berechnen", Checked = true, Location = new Point(12, 12), AutoSize = true };
        Controls.Add(new Label { Text = "Erster Umrechnungsmonat", Location = new Point(12, 45), Size = new Size(200, 20) });
        _pickerFirstLz = new DateTimePicker
        {
            Format = DateTimePickerFormat.Custom,
            CustomFormat = "MM.yyyy",
            ShowUpDown = true,
            Location = new Point(250, 42),
            Size = new Size(118, 22),
            Value = new DateTime(firstLz.Year, firstLz.Month, 1)
        };
        // The handler runs only on changes; the box starts checked and the picker starts enabled,
        // so both agree from the start.
        _checkBoxAllMonths.CheckedChanged += (_, _) => _pickerFirstLz.Enabled = _checkBoxAllMonths.Checked;
        Controls.Add(new Label { Text = "Schwellwert (%)", Location = new Point(12, 77), Size = new Size(200, 20) });
        _numericSchwellwert = new NumericUpDown { DecimalPlaces = 2, Minimum = 0, Maximum = 100, Location = new Point(250, 74), Size = new Size(118, 22) };
        // Both buttons close the dialog through DialogResult alone.
        var buttonOk = new AvaButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(212, 113), Size = new Size(75, 25) };
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(293, 113), Size = new Size(75, 25) };
        Controls.AddRange([_checkBoxAllMonths, _pickerFirstLz, _numericSchwellwert, buttonOk, buttonCancel]);
        AcceptButton = buttonOk;
        CancelButton = buttonCancel;
    }
}
