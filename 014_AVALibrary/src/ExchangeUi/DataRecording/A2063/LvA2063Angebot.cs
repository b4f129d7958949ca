/*
 * Edits the offer data of an export: the shared general control with its order-code line hidden, a
 * choice between price basis and offer deadline, and a bidder number. SetForm loads from the
 * export's Kenndaten and keeps that object, and SaveForm writes the controls back into it, so
 * SetForm must run first.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.UiControls;
using AVALibrary.Selectors;

namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    public partial class LvA2063Angebot : AvaExportDataRecordingControl
    {
        #region private fields
        private LvKenndaten _lvKenndaten;
        #endregion

        public LvA2063Angebot()
        {
            InitializeComponent();

            lvA2063Allgemein.SetAuftragscodeLine(false);
            int visibleHeight = lvA2063Allgemein.GetVisibleLayoutHeight();
            // Adds the gap between the general control's visible height and the 369-pixel first
            // row; a visible height of 300 takes Height from 459 to 390. It reads the old row
            // height, so it must come before the next line.
            Height += visibleHeight - (int)tableLayoutPanel.RowStyles[0].Height;
            tableLayoutPanel.RowStyles[0].Height = visibleHeight;
        }

        #region Public Methods
        public override void SetForm(ExportSpecificUi eid)
        {
            _lvKenndaten = eid.ParamsLv.Kenndaten;

            lvA2063Allgemein.SetForm(eid);

            if (_lvKenndaten.Angebotsbezug == LvAngebotsbezug.Angebotsfrist)
            {
                radioButtonAngebotsfrist.Checked = true;
            }
            else
            {
                // Any other Angebotsbezug selects price basis; setting Checked raises
                // radioButton_CheckedChanged, which enables the matching date picker.
                radioButtonPreisbasis.Checked = true;
            }

            // An invalid date leaves the picker values as they are; both deadline pickers get the
            // full value, one showing the date and one the time.
            if (_lvKenndaten.AngebotsfristDate.IsValid())
            {
                dateTimePickerAngebotsfristDate.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
                dateTimePickerAngebotsfristTime.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();

            }

            if (_lvKenndaten.PreisbasisDate.IsValid())
            {
                dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
            }


            textBoxBieterNumber.DecimalValue = _lvKenndaten.Bieternummer;
        }

        public override void SaveForm()
        {
            lvA2063Allgemein.SaveForm();

            _lvKenndaten.PreisbasisDate = new AvaDateTime(dateTimePickerPreisbasis.Value, false);
            // Takes the day from the date picker and the time of day from the time picker, so any
            // day at 08:00 plus 14:30 gives that day at 14:30.
            _lvKenndaten.AngebotsfristDate = new AvaDateTime(dateTimePickerAngebotsfristDate.Value.Date + dateTimePickerAngebotsfristTime.Value.TimeOfDay, true);

            if (radioButtonAngebotsfrist.Checked)
            {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Angebotsfrist;
            }
            else if (radioButtonPreisbasis.Checked)
            {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Preisbasis;
            }


            // The cast to int drops any fractional part.
            _lvKenndaten.Bieternummer = (int)textBoxBieterNumber.DecimalValue;
        }

        public override bool HasError()
        {
            return false;
        }

        public override void OnPreisSourceChanged(object sender, EventArgsTyped<PreisSelectorUi> e)
        {
            lvA2063Allgemein.SetBieter(e.Value.Value);
        }
        #endregion

        #region Control Event Handlers
        private void radioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonPreisbasis.Checked)
            {
                dateTimePickerPreisbasis.Enabled = true;
                dateTimePickerAngebotsfristDate.Enabled = false;
            }

            if (radioButtonAngebotsfrist.Checked)
            {
                dateTimePickerPreisbasis.Enabled = false;
                dateTimePickerAngebotsfristDate.Enabled = true;
            }

        }


        #endregion
    }
}
