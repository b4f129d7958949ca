/*
 * Edits an Info instance in place: the constructor stores it, Load copies its fields into the
 * controls, and Okay writes them back before closing with OK. Cancel never calls SaveForm, so
 * nothing is written.
 */
using LanbeVio.DataTypes.Ifc.Ids;

namespace AVALibrary.Ifc.Ids;

public partial class FormIdsKenndaten : Form
{
    private readonly Info _data;

    public FormIdsKenndaten(Info data)
    {
        _data = data;
        InitializeComponent();
    }

    private void FormIdsKenndaten_Load(object sender, EventArgs e)
    {
        SetForm();
    }

    private void checkBoxDate_CheckedChanged(object sender, EventArgs e)
    {
        dateTimePickerDate.Enabled = checkBoxDate.Checked;
    }

    private void SetForm()
    {
        // With no Info the designer defaults stay, so the date box starts checked and the picker
        // enabled.
        if (_data == null)
        {
            return;
        }

        // Null properties are shown as empty text.
        textBoxTitle.Text = _data.Title ?? string.Empty;
        textBoxCopyright.Text = _data.Copyright ?? string.Empty;
        textBoxVersion.Text = _data.Version ?? string.Empty;
        textBoxDescription.Text = _data.Description ?? string.Empty;
        textBoxAuthor.Text = _data.Author ?? string.Empty;
        textBoxPurpose.Text = _data.Purpose ?? string.Empty;
        textBoxMilestone.Text = _data.Milestone ?? string.Empty;

        // The checkbox marks whether a date exists, and the picker is only editable while it is
        // checked.
        if (_data.Date.HasValue)
        {
            checkBoxDate.Checked = true;
            dateTimePickerDate.Value = _data.Date.Value;
            dateTimePickerDate.Enabled = true;
        }
        else
        {
            checkBoxDate.Checked = false;
            dateTimePickerDate.Enabled = false;
        }
    }

    private void SaveForm()
    {
        if (_data == null)
        {
            return;
        }

        // Blank boxes are saved as empty strings, not null, so a property that was null comes back
        // as "" after Okay.
        _data.Title = textBoxTitle.Text;
        _data.Copyright = textBoxCopyright.Text;
        _data.Version = textBoxVersion.Text;
        _data.Description = textBoxDescription.Text;
        _data.Author = textBoxAuthor.Text;
        _data.Purpose = textBoxPurpose.Text;
        _data.Milestone = textBoxMilestone.Text;

        if (checkBoxDate.Checked)
        {
            // .Date drops the time of day, so 14:30 on a day is stored as 00:00 that day.
            _data.Date = dateTimePickerDate.Value.Date;
        }
        else
        {
            _data.Date = null;
        }
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        SaveForm();
        DialogResult = DialogResult.OK;
        Close();
    }
}
