/*
 * Shows and edits the LvKenndaten data of an export on a single "Allgemein" tab. SetForm takes the
 * LvKenndaten object and data control from the ExportSpecificUi, fills the controls, and validates
 * the code and description right away. SaveForm writes the control values back into that same
 * object. SetForm must therefore run before SaveForm or any handler, because it sets both fields
 * they use. The two contact edit buttons open dialogs that change GaebData, after which the
 * matching contact box is refreshed. HasError returns false in every case.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.Logics.Validator;
using AVALibrary.ExchangeUi.SubForms;
using System;
using System.Windows.Forms;

namespace AVALibrary.ExchangeUi.DataRecording.Gaeb
{
    public partial class X86GaebXml32 : AvaExportDataRecordingControl
    {
        private LvKenndaten _lvKenndaten;
        private LanbeVio.DataControl _dc;

        public X86GaebXml32()
        {
            InitializeComponent();
            // Keeps only the first designer page and removes the others, so they are never shown.
            // The page is read before Clear because afterwards the collection no longer holds it.
            TabPage tabpage = tabControl.TabPages[0];
            tabControl.TabPages.Clear();
            tabControl.TabPages.Add(tabpage);
        }

        public override void SetForm(ExportSpecificUi eid)
        {
            // Both fields keep references to the caller's objects, so edits made here and in the
            // dialogs change the export's data directly.
            _lvKenndaten = eid.ParamsLv.Kenndaten;
            _dc = eid.ParentForm.Dc;
            SetFormAllgemein();
        }

        public override void SaveForm()
        {
            SaveFormAllgemein();
        }

        public override bool HasError()
        {
            return false;
        }

        private void SetFormAllgemein()
        {
            this.textBoxLvCode.Text = _lvKenndaten.GaebData.LvName;
            this.textBoxLvBezeichnung.Text = _lvKenndaten.GaebData.LvBezeichnung;
            this.dateTimePickerLvDate.Value = _lvKenndaten.BearbeitungsstandDate.ToDateTime();
            this.contactTextBoxAuftraggeber.InitControl(_lvKenndaten.GaebData.Auftraggeber, GaebValidator.CheckKontaktName, avaErrorProvider, true);
            this.contactTextBoxBieter.InitControl(_lvKenndaten.GaebData.Bieter, GaebValidator.CheckKontaktName, avaErrorProvider, true);
            this.textBoxLvZusatzinfo.Text = (string)_lvKenndaten.GaebData.ZusatzText;

            // Runs both validators once on the loaded values, so an empty or invalid code or
            // description is flagged before the user types anything.
            textBoxLvBezeichnung_UserInputChanged(this.textBoxLvBezeichnung, EventArgs.Empty);
            textBoxLvCode_UserInputChanged(this.textBoxLvCode, EventArgs.Empty);
        }

        private void SaveFormAllgemein()
        {
            _lvKenndaten.GaebData.LvName = this.textBoxLvCode.Text;
            _lvKenndaten.GaebData.LvBezeichnung = this.textBoxLvBezeichnung.Text;
            _lvKenndaten.BearbeitungsstandDate = new LanbeVio.DataTypes.AvaDateTime(this.dateTimePickerLvDate.Value, false);
            this.contactTextBoxAuftraggeber.Save();
            this.contactTextBoxBieter.Save();
            _lvKenndaten.GaebData.ZusatzText = (LargeString)textBoxLvZusatzinfo.Text;

        }

        private void buttonProjectData_Click(object sender, EventArgs e)
        {
            // With no subscriber, the null-conditional call makes the click do nothing.
            this.CallGaebProjektdaten?.Invoke(this, new EventArgsTyped<LvKenndaten>(_lvKenndaten));
        }        

        private void textBoxLvBezeichnung_UserInputChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // The validator's result becomes the error-provider text for this box. The designer
            // wires this handler to UserInputChanged, and SetFormAllgemein also calls it directly.
            avaErrorProvider.SetError(textBox, GaebValidator.CheckLvBezeichnung(textBox.Text, false, ""));
            return;
        }

        private void textBoxLvCode_UserInputChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            avaErrorProvider.SetError(textBox, GaebValidator.CheckLvName(textBox.Text, false, ""));
            return;
        }

        private void contactTextBoxAuftraggeber_EditButtonPressed(object sender, EventArgs e)
        {
            using (FormGaebAuftraggeber formGaebAddressAuftraggeber = new FormGaebAuftraggeber(_dc, _lvKenndaten.GaebData))
            {
                formGaebAddressAuftraggeber.ShowDialog();
                // The dialog edits GaebData itself, so the box is reset from GaebData after it
                // closes, whatever the dialog result was.
                this.contactTextBoxAuftraggeber.ResetContact(_lvKenndaten.GaebData.Auftraggeber);
            }
        }

        private void contactTextBoxBieter_EditButtonPressed(object sender, EventArgs e)
        {

            using (FormGaebBieter formGaebBieter = new FormGaebBieter(_dc, _lvKenndaten.GaebData))
            {
                formGaebBieter.ShowDialog();
                this.contactTextBoxBieter.ResetContact(_lvKenndaten.GaebData.Bieter);
            }
        }
    }
}
