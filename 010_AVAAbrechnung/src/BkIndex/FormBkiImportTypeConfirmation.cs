/*
 * Confirms the detected format of an index import file in a dialog and collects the month of the
 * values, the price basis year and the change-sheet flag. The constructor fills PreImportInfo and
 * SelectedFormat with the values passed in and sets the controls from them. Only ButtonOkOnClick
 * writes the chosen values back, so after a cancel the caller still sees the values it handed
 * over.
 */
using System.Data;
using LanbeVio;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.UiControls;

namespace AVAAbrechnung.BkIndex;

/// <summary>
/// Shows the format found for an index file and lets the user confirm or change it, together
/// with the month of the values, the price basis year and whether the file is a change sheet
/// (Wechselblatt). The answer goes into <see cref="PreImportInfo"/> and
/// <see cref="SelectedFormat"/>, which <see cref="BkIndexExcelImportControl"/> reads.
/// </summary>
public class FormBkiImportTypeConfirmation : AvaForm
{
    /// <summary>
    /// The array order is the order of the combo box items and the source of the selected index.
    /// </summary>
    private static readonly BkiImportFormat[] Formats =
        [BkiImportFormat.WmBkvHochbau, BkiImportFormat.WmBkvSonderbau, BkiImportFormat.GesamtCsv];

    private readonly ComboBox _comboBoxFormat;
    private readonly DateTimePicker _pickerMonth;
    private readonly NumericUpDown _numericPreisbasis;
    private readonly CheckBox _checkBoxWechselblatt;

    public BkIndexPreImportInfo PreImportInfo { get; }

    public BkiImportFormat? SelectedFormat { get; private set; }

    public FormBkiImportTypeConfirmation(DataControl dc, DataTable dt, string filePath, BkiImportFormat? format, DateTime? month, int preisbasis)
        : base(dc, null, false)
    {
        // PreImportInfo carries the path and the data table on to the import; IsWechselblatt is
        // not set here, only on OK.
        PreImportInfo = new BkIndexPreImportInfo { FilePath = filePath, Dt = dt, ImportMonth = month, PreisbasisYear = preisbasis };
        SelectedFormat = format;

        Text = "Importformat bestätigen";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = MaximizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(440, 190);

        Controls.Add(new Label { Text = Path.GetFileName(filePath), Location = new Point(12, 12), Size = new Size(416, 20) });
        Controls.Add(new Label { Text = "Format", Location = new Point(12, 45), Size = new Size(150, 20) });
        _comboBoxFormat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, 42), Size = new Size(228, 22) };
        foreach (var f in Formats)
            _comboBoxFormat.Items.Add(f);
        // A null format, or one not in Formats, selects the first entry; GesamtCsv, for example,
        // gives index 2.
        _comboBoxFormat.SelectedIndex = format is { } known && Array.IndexOf(Formats, known) >= 0 ? Array.IndexOf(Formats, known) : 0;
        Controls.Add(new Label { Text = "Monat der Indexwerte", Location = new Point(12, 75), Size = new Size(180, 20) });
        _pickerMonth = new DateTimePicker
        {
            Format = DateTimePickerFormat.Custom,
            CustomFormat = "MM.yyyy",
            ShowUpDown = true,
            Location = new Point(200, 72),
            Size = new Size(228, 22),
            Value = month ?? DateTime.Today
        };
        Controls.Add(new Label { Text = "Preisbasis (Jahr)", Location = new Point(12, 105), Size = new Size(180, 20) });
        _numericPreisbasis = new NumericUpDown { Minimum = 1900, Maximum = 2200, Location = new Point(200, 102), Size = new Size(228, 22) };
        // NumericUpDown rejects values outside its range, so the year is clamped first: 1850 shows
        // as 1900, and 2500 as 2200.
        _numericPreisbasis.Value = Math.Max(1900, Math.Min(2200, preisbasis));
        _checkBoxWechselblatt = new CheckBox { Text = "Wechselblatt", Location = new Point(12, 132), AutoSize = true };
        var buttonOk = new AvaButton { Text = "OK", Location = new Point(272, 157), Size = new Size(75, 25) };
        buttonOk.Click += ButtonOkOnClick;
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(353, 157), Size = new Size(75, 25) };
        Controls.AddRange([_comboBoxFormat, _pickerMonth, _numericPreisbasis, _checkBoxWechselblatt, buttonOk, buttonCancel]);
        AcceptButton = buttonOk;
        CancelButton = buttonCancel;
    }

    private void ButtonOkOnClick(object sender, EventArgs e)
    {
        // The cast meets no null: the list style allows no free text, and an index was set in the
        // constructor.
        SelectedFormat = (BkiImportFormat)_comboBoxFormat.SelectedItem;
        // The month is stored as its first day, so a picked day 17 becomes day 1 of the same month
        // and year.
        PreImportInfo.ImportMonth = new DateTime(_pickerMonth.Value.Year, _pickerMonth.Value.Month, 1);
        PreImportInfo.PreisbasisYear = (int)_numericPreisbasis.Value;
        PreImportInfo.IsWechselblatt = _checkBoxWechselblatt.Checked;
        // Setting DialogResult before Close lets ShowDialog return OK.
        DialogResult = DialogResult.OK;
        Close();
    }
}
