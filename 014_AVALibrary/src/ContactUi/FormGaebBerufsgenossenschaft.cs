/*
 * Shows and edits the Berufsgenossenschaft record of the given bidder: Load copies its name,
 * member number and optional since-date into the controls, and closing with OK writes them back
 * into the same bidder object. Each text box is checked against GaebValidator on user input, and
 * the results collect in the error provider that the OK button consults before closing. Nothing is
 * written to the bidder unless the dialog ends with DialogResult.OK, so Cancel or the close box
 * leave it untouched.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi
{
    public partial class FormGaebBerufsgenossenschaft : AvaForm
    {
        /// <summary>
        /// SaveForm writes straight into this object's Berufsgenossenschaft; the dialog returns no
        /// separate result object.
        /// </summary>
        private readonly BieterGaeb _bieter;
        public FormGaebBerufsgenossenschaft(DataControl dc, BieterGaeb bieter) : base(dc)
        {
            _bieter = bieter;
            InitializeComponent();
        }

        private void FormGaebBerufsgenossenschaft_Load(object sender, EventArgs e)
        {
            SetForm();
        }

        private void SetForm()
        {
            // With no record yet, the controls keep their designer defaults: empty text, box
            // unchecked, date picker disabled.
            if (_bieter.Berufsgenossenschaft is null)
                return;
            textBoxGenossenschaftsname.Text = _bieter.Berufsgenossenschaft.Bezeichnung;
            textBoxMitgliedsnummer.Text = _bieter.Berufsgenossenschaft.Mitgliedsnummer;
            // Checking the box raises CheckedChanged, which enables the picker; an invalid date
            // leaves it unchecked and the picker disabled.
            checkBoxMitgliedSince.Checked = _bieter.Berufsgenossenschaft.MitgliedSince.IsValid();
            if(checkBoxMitgliedSince.Checked)
                dateTimePickerMitgliedSince.Value = _bieter.Berufsgenossenschaft.MitgliedSince.ToDateTime();
        }

        private void SaveForm()
        {
            // Creates the record on the first save, so a bidder without one gains it even if every
            // field is left empty.
            _bieter.Berufsgenossenschaft ??= new();
            _bieter.Berufsgenossenschaft.Bezeichnung = textBoxGenossenschaftsname.Text;
            _bieter.Berufsgenossenschaft.Mitgliedsnummer = textBoxMitgliedsnummer.Text;
            // When unchecked, new AvaDateTime(false) is stored instead of the picker value, so a
            // date left in the disabled picker is discarded.
            _bieter.Berufsgenossenschaft.MitgliedSince = checkBoxMitgliedSince.Checked 
                ? new AvaDateTime(dateTimePickerMitgliedSince.Value) 
                : new AvaDateTime(false);
        }

        private void textBoxGenossenschaftsname_UserInputChanged(object sender, EventArgs e)
        {
            if (sender is not AbisTextBox tb)
                return;
            // The validator's message becomes this box's error text, which buttonOk_Click later
            // counts through avaErrorProv.Count.
            avaErrorProv.SetError(tb, GaebValidator.CheckBerufsgenossenschaftName(tb.Text, ""));
        }

        private void textBoxMitgliedsnummer_UserInputChanged(object sender, EventArgs e)
        {
            if (sender is not AbisTextBox tb)
                return;
            avaErrorProv.SetError(tb, GaebValidator.CheckBerufsgenossenschaftMitgliedsnummer(tb.Text, ""));
        }

        private void checkBoxMitgliedSince_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerMitgliedSince.Enabled = checkBoxMitgliedSince.Checked;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // While any error is set, the dialog stays open and DialogResult is not set to OK, so
            // FormClosing will not save.
            if (avaErrorProv.Count > 0)
            {
                FormUtils.ShowMessageBoxError("Fehler beheben um fortzufahren!");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FormGaebBerufsgenossenschaft_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing fires on every way of closing; only an OK result copies the controls
            // into the bidder.
            if (DialogResult == DialogResult.OK)
                SaveForm();
        }
    }
}
