/*
 * Edits the billing's project data in a dialog, working on a copy made in the constructor. AddText
 * and AddDate build the text boxes and date pickers from the copy. ButtonOkOnClick writes them
 * back into the copy and copies it into the billing's data only when something differs, marking
 * the billing dirty. UpdatePositions is raised after the form has closed, whether or not anything
 * changed.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.UiControls;

namespace AVAAbrechnung;

/// <summary>
/// Project data of a billing: the project, the LV and order codes, the LV title, the currency
/// and the price basis and offer dates. Edits go to a copy that replaces the billing's data on
/// OK; <see cref="UpdatePositions"/> then tells the billing tab to refresh.
/// </summary>
public class FormAbreKenndaten : AvaForm
{
    private readonly AbreProjectData _abreData;
    private readonly AbreKenndaten _work;
    private readonly TextBox _textBoxVorhaben;
    private readonly TextBox _textBoxLvCode;
    private readonly TextBox _textBoxAuftragCode;
    private readonly TextBox _textBoxLvBezeichnung;
    private readonly TextBox _textBoxCurrency;
    private readonly DateTimePicker _pickerPreisbasis;
    private readonly DateTimePicker _pickerAngebotsfrist;

    /// <summary>Raised after the project data were taken over.</summary>
    public event EventHandler UpdatePositions;

    public FormAbreKenndaten(DataControl dc, AbreProjectData abreData) : base(dc, null, false)
    {
        _abreData = abreData;
        // The copy is edited so that cancelling leaves the billing's data untouched.
        _work = new AbreKenndaten(abreData.Kenndaten);

        Text = "Projektdaten Abrechnung";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = MaximizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(460, 275);

        _textBoxVorhaben = AddText("Vorhaben", 12, _work.Vorhaben);
        _textBoxLvCode = AddText("LV-Code", 42, _work.LvCode);
        _textBoxAuftragCode = AddText("Auftragscode", 72, _work.AuftragCode);
        // Without AuftragsKenndaten the box shows empty, and its text is dropped on OK.
        _textBoxLvBezeichnung = AddText("LV-Bezeichnung", 102, _work.AuftragsKenndaten?.LvBezeichnung);
        _textBoxCurrency = AddText("Währung", 132, _work.Currency);
        _pickerPreisbasis = AddDate("Preisbasis", 162, _work.PreisbasisDate);
        _pickerAngebotsfrist = AddDate("Angebotsfrist", 192, _work.AngebotsfristDate);

        var buttonOk = new AvaButton { Text = "OK", Location = new Point(292, 238), Size = new Size(75, 25) };
        buttonOk.Click += ButtonOkOnClick;
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(373, 238), Size = new Size(75, 25) };
        Controls.AddRange([buttonOk, buttonCancel]);
        AcceptButton = buttonOk;
        CancelButton = buttonCancel;
    }

    /// <summary>
    /// Each caption sits 3 pixels lower than its input so both line up; the calls above place the
    /// rows 30 pixels apart.
    /// </summary>
    private TextBox AddText(string caption, int top, string value)
    {
        Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), Size = new Size(140, 20) });
        // A null value shows as an empty box, so OK stores an empty string in its place.
        var textBox = new TextBox { Text = value ?? "", Location = new Point(160, top), Size = new Size(288, 22) };
        Controls.Add(textBox);
        return textBox;
    }

    private DateTimePicker AddDate(string caption, int top, AvaDateTime value)
    {
        Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), Size = new Size(140, 20) });
        // An unset date shows unchecked and stays unset unless the user checks it.
        var picker = new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short, Location = new Point(160, top), Size = new Size(288, 22) };
        // An invalid date leaves the picker at its default value; only the check box marks the
        // date as unset.
        if (AvaDateTime.IsValid(value))
            picker.Value = value.ToDateTime();
        picker.Checked = AvaDateTime.IsValid(value);
        Controls.Add(picker);
        return picker;
    }

    /// <summary>
    /// An unchecked picker gives a default AvaDateTime, whatever date it shows.
    /// </summary>
    private static AvaDateTime GetDate(DateTimePicker picker) =>
        picker.Checked ? new AvaDateTime(picker.Value) : new AvaDateTime();

    private void ButtonOkOnClick(object sender, EventArgs e)
    {
        _work.Vorhaben = _textBoxVorhaben.Text;
        _work.LvCode = _textBoxLvCode.Text;
        _work.AuftragCode = _textBoxAuftragCode.Text;
        if (_work.AuftragsKenndaten != null)
            _work.AuftragsKenndaten.LvBezeichnung = _textBoxLvBezeichnung.Text;
        _work.Currency = _textBoxCurrency.Text;
        _work.PreisbasisDate = GetDate(_pickerPreisbasis);
        _work.AngebotsfristDate = GetDate(_pickerAngebotsfrist);

        // Unchanged data are not copied and do not mark the billing dirty.
        if (!_work.IsEqual(_abreData.Kenndaten))
        {
            _abreData.Kenndaten.Update(_work);
            _abreData.IsDirty = true;
        }
        DialogResult = DialogResult.OK;
        Close();
        // The event fires after Close, so its handlers run with the dialog already closed.
        UpdatePositions?.Invoke(this, EventArgs.Empty);
    }
}
