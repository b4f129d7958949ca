/*
 * Dialog for creating, editing or copying a SiGeBauteil, where the caller reads the result from
 * CurrentBt after the dialog returns OK. The constructor stores the passed item, builds CurrentBt
 * from it and sets up the validator. The load handler fills the title and fields according to the
 * mode. The component number is checked on every user input and again on OK. A failed OK sets
 * DialogResult.No, and the closing handler turns that into a cancelled close, so the dialog stays
 * open for correction.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using Baukoordination.DataTypes;
using Baukoordination.Properties;

namespace Baukoordination.UiControls
{
    public partial class FormSiGeBauteilItem : AvaForm
    {
        public readonly SiGeBauteil CurrentBt;
        private readonly SiGeBauteil _originalBt;
        private readonly Mode _mode;
        private readonly ValidatorSiGe _validator;

        public FormSiGeBauteilItem(LanbeVio.DataControl dc, SiGeClass sige, SiGeBauteil bt, Mode mode) : base(dc,
            FormModeToHelpIndex(mode), false)
        {
            InitializeComponent();

            _originalBt = bt;
            // A null bt yields a blank item; otherwise edits go into a new instance built from bt,
            // so CurrentBt is never null.
            CurrentBt = bt == null ? new SiGeBauteil() : new SiGeBauteil(bt);
            _mode = mode;

            AvaError error = new AvaError("Bauteil neu");
            _validator = new ValidatorSiGe(dc, sige, error);

            textBoxBT.UserInputChanged += TextBoxBtOnUserInputChanged;
        }

        private void TextBoxBtOnUserInputChanged(object sender, EventArgs e)
        {
            if (sender is not AbisTextBox abisTextBox)
            {
                return;
            }

            // Only Edit mode passes the original item to the check; New and Copy pass null. The
            // returned text becomes the error shown next to the box.
            avaErrorProvider.SetError(textBoxBT,
                _validator.CheckBauteilNumber(_mode == Mode.Edit ? _originalBt : null, abisTextBox.Text, ""));
        }

        #region Internal

        public enum Mode
        {
            New,
            Edit,
            Copy
        }

        #endregion

        private void FormNeuesBauteil_Load(object sender, EventArgs e)
        {
            switch (_mode)
            {
                case Mode.New:
                    Text = string.Format(Resources.FormSiGeBauteilItem_FormTitleNew, VersionSpecific.SiGeBauteil);
                    break;
                case Mode.Copy:
                // Copy and Edit both prefill the description, but only Edit also sets the number
                // and overrides the Copy title, so a copy starts with an empty number.
                case Mode.Edit:
                    Text = string.Format(Resources.FormSiGeBauteilItem_FormTitleCopy, VersionSpecific.SiGeBauteil,
                        CurrentBt.Nummer);
                    textBoxBezeichnung.Text = CurrentBt.Bezeichnung;
                    if (_mode == Mode.Edit)
                    {
                        Text = string.Format(Resources.FormSiGeBauteilItem_FormTitleEdit, VersionSpecific.SiGeBauteil,
                            CurrentBt.Nummer);
                        textBoxBT.Text = CurrentBt.Nummer;
                    }

                    break;
            }
        }

        private void FormBauteilNeu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting DialogResult on a modal form starts a close; No marks a rejected OK, so the
            // close is cancelled here.
            if (DialogResult == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Every mode, including unknown values, maps to help index "1".
        /// </summary>
        private static string FormModeToHelpIndex(Mode fm)
        {
            switch (fm)
            {
                case Mode.New:
                    return "1";
                case Mode.Edit:
                    return "1";
                case Mode.Copy:
                    return "1";
                default:
                    return "1";
            }
        }

        private void buttonOk2_Click(object sender, EventArgs e)
        {
            // The check is repeated because OK can be pressed without any input event having
            // fired, for example on a new item.
            avaErrorProvider.SetError(textBoxBT,
                _validator.CheckBauteilNumber(_mode == Mode.Edit ? _originalBt : null, textBoxBT.Text, ""));
            
            if (avaErrorProvider.Count > 0)
            {
                FormUtils.ShowMessageBoxError("Fehler beheben um Fortzufahren!");
                DialogResult = DialogResult.No;
                return;
            }

            // The item is updated only after validation succeeds.
            CurrentBt.Nummer = textBoxBT.Text;
            CurrentBt.Bezeichnung = textBoxBezeichnung.Text;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
