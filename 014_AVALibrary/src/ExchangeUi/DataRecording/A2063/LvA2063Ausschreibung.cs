/*
 * Edits the tender data of an export: the shared general control with its bidder and order-code
 * lines hidden, plus a choice between price basis and offer deadline. SetForm reads from the
 * export's Kenndaten and keeps the object for SaveForm, which writes the controls back, so SetForm
 * must come first.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;

namespace AVALibrary.ExchangeUi.DataRecording.A2063 {
    public partial class LvA2063Ausschreibung : AvaExportDataRecordingControl {
        #region private fields
        LvKenndaten _lvKenndaten;
        #endregion

        public LvA2063Ausschreibung() {
            InitializeComponent();

            lvA2063Allgemein.SetBieterLine(false);
            lvA2063Allgemein.SetAuftragscodeLine(false);

            var visibleHeight = lvA2063Allgemein.GetVisibleLayoutHeight();
            // Grows or shrinks the control by the gap between the general control's visible height
            // and the 369-pixel first row; Height must change before the row, since this reads the
            // old row height.
            Height += visibleHeight - (int)tableLayoutPanel1.RowStyles[0].Height;
            tableLayoutPanel1.RowStyles[0].Height = visibleHeight;
        }

        #region Public Methods
        public override void SetForm(ExportSpecificUi eid) {
            _lvKenndaten = eid.ParamsLv.Kenndaten;

            lvA2063Allgemein.SetForm(eid);

            if (_lvKenndaten.Angebotsbezug == LvAngebotsbezug.Angebotsfrist) {
                radioButtonAngebotsfrist.Checked = true;
            } else {
                radioButtonPreisbasis.Checked = true;
            }

            if (_lvKenndaten.AngebotsfristDate.IsValid()) {
                dateTimePickerAngebotsfristDate.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
                dateTimePickerAngebotsfristTime.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
            }

            if (_lvKenndaten.PreisbasisDate.IsValid()) {
                dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
            }
        }

        public override void SaveForm() {
            lvA2063Allgemein.SaveForm();

            _lvKenndaten.PreisbasisDate = new AvaDateTime(dateTimePickerPreisbasis.Value, false);
            // Both dates are saved whichever option is selected; the deadline takes the date from
            // one picker and the time of day from the other.
            _lvKenndaten.AngebotsfristDate = new AvaDateTime(dateTimePickerAngebotsfristDate.Value.Date + dateTimePickerAngebotsfristTime.Value.TimeOfDay, true);
            if (radioButtonAngebotsfrist.Checked) {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Angebotsfrist;
            } else if (radioButtonPreisbasis.Checked) {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Preisbasis;
            }
        }

        public override bool HasError() {
            return false;
        }
        #endregion

        #region Control Event Handlers
        /// <summary>
        /// Shared by both buttons; a switch fires it twice, and each time the checked button
        /// decides which date picker is enabled.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, System.EventArgs e) {
            if (radioButtonPreisbasis.Checked) {
                dateTimePickerPreisbasis.Enabled = true;
                dateTimePickerAngebotsfristDate.Enabled = false;
            }

            if (radioButtonAngebotsfrist.Checked) {
                dateTimePickerPreisbasis.Enabled = false;
                dateTimePickerAngebotsfristDate.Enabled = true;
            }
        }
        #endregion
    }
}
