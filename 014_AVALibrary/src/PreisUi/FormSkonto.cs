/*
 * Edits a skonto record in a dialog through a working copy. The constructor clones the passed
 * object, Load fills the controls from that copy, and every close writes the controls back into
 * it. The caller's original object is updated from the copy only when the dialog ends with OK,
 * either from the Okay button or from a Yes at the save prompt.
 */
#nullable enable

using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.UiControls;

namespace AVALibrary.PreisUi;

public partial class FormSkonto : AvaForm
{
    private readonly SkontoAbre _skontoWork;
    private readonly SkontoAbre _skontoOriginal;
    private readonly bool       _isSchlussrechnung;

    public FormSkonto(DataControl dc, SkontoAbre skonto, bool isSchlussrechnung) :
        base(dc, null, false) {
        _skontoOriginal    = skonto;
        // Edits go to this copy, so the caller's object stays unchanged unless the dialog ends
        // with OK.
        _skontoWork        = new SkontoAbre(skonto);
        _isSchlussrechnung = isSchlussrechnung;

        InitializeComponent();
    }

    //////////////////////////////////////////////////////////////////

    private void FormSkonto_Load(object sender, EventArgs e) {
        comboBoxSkontoReference.InitializeComboBox(_skontoWork.SkontoRef, false);
        // The reference can only be changed when isSchlussrechnung is true.
        comboBoxSkontoReference.ReadOnly = !_isSchlussrechnung;
        SetForm();
    }

    private void checkBoxCustomSkontoText_CheckedChanged(object sender, EventArgs e) {
        textBoxSkontoZahlungsziel.Enabled = checkBoxCustomSkontoText.Checked;
    }

    private void buttonOkay_Click(object sender, EventArgs e) {
        DialogResult = DialogResult.OK;
        Close();
    }

    //////////////////////////////////////////////////////////////////

    private void SetForm() {
        textBoxSkontoValue.DecimalValue    = _skontoWork.Value;
        // A null or empty text leaves the box unchecked, which also disables the text box through
        // the CheckedChanged handler.
        checkBoxCustomSkontoText.Checked   = !string.IsNullOrEmpty(_skontoWork.Text);
        textBoxSkontoZahlungsziel.Text     = _skontoWork.Text;
        textBoxZahlungsziel.DecimalValue   = _skontoWork.Zahlungsziel;
        comboBoxSkontoReference.Value = _skontoWork.SkontoRef;
    }

    private void SaveForm() {
        _skontoWork.Value       = textBoxSkontoValue.DecimalValue;
        _skontoWork.Text        =
            checkBoxCustomSkontoText.Checked ? textBoxSkontoZahlungsziel.Text : "";
        // The cast drops any fraction, and the designer sets zero decimal digits for this box.
        _skontoWork.Zahlungsziel = (int)textBoxZahlungsziel.DecimalValue;
        _skontoWork.SkontoRef    = comboBoxSkontoReference.Value;
    }


    private void FormSkonto_FormClosing(object sender, FormClosingEventArgs e) {
        // Runs on every close, because it only writes the working copy.
        SaveForm();

        // No closes and discards the changes, and Cancel keeps the form open.
        if (DialogResult != DialogResult.OK && !_skontoOriginal.IsEqual(_skontoWork)) {
            var result = AvaMessageBox.Show("Wollen Sie die Änderungen am Skonto speichern?",
                                            ProductConfig.Instance.ProgramName,
                                            MessageBoxButtons.YesNoCancel);

            switch (result) {
                case DialogResult.Yes:
                    DialogResult = DialogResult.OK;
                    break;
                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
            }
        }

        if (DialogResult == DialogResult.OK) {
            _skontoOriginal.Update(_skontoWork);
        }
    }
}
