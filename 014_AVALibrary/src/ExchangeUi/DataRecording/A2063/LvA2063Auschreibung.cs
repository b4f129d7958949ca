/*
 * Edits the tender settings of a project's key data: an embedded LvA2063Allgemein control shows
 * the general fields with its bidder and order-code lines hidden, and below it the user picks
 * either a price-basis date or a bid deadline date and time. SetForm loads the key-data object
 * from the export UI and keeps a reference to it, and SaveForm writes the general fields, both
 * dates and the chosen mode back into that same object. The radio-button handler enables only the
 * date picker of the selected mode.
 */
using System;
using System.Windows.Forms;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Kenndaten;

namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    public partial class LvA2063Auschreibung : AvaExportDataRecordingControl
    {
        private LvKenndaten _lvKenndaten;

        public LvA2063Auschreibung()
        {
            InitializeComponent();

            lvA2063Allgemein.SetBieterLine(false);
            lvA2063Allgemein.SetAuftragscodeLine(false);

            // The embedded control's OriginalHeight minus its current Height is taken off,
            // DPI-scaled, both the first table row and this control, so the layout follows the
            // embedded control's height after the two lines are hidden.
            var heightDiff = lvA2063Allgemein.OriginalHeight - lvA2063Allgemein.Height;
            tableLayoutPanel1.RowStyles[0].Height -= DpiLayout.ScaleHeight(heightDiff);
            Height -= DpiLayout.ScaleHeight(heightDiff);
        }

        public override void SetForm(ExportSpecificUi eid)
        {
            // SaveForm writes into this same object, so SetForm has to run first; otherwise
            // _lvKenndaten is still null when SaveForm uses it.
            _lvKenndaten = eid.ParamsLv.Kenndaten;
            lvA2063Allgemein.SetForm(eid);

            // Any Angebotsbezug other than Angebotsfrist selects Preisbasis. Setting Checked
            // raises radioButton_CheckedChanged, which enables the matching picker.
            if (_lvKenndaten.Angebotsbezug == LanbeVio.DataTypes.Project.Enums.LvAngebotsbezug.Angebotsfrist)
            {
                radioButtonAngebotsfrist.Checked = true;
            }
            else
            {
                radioButtonPreisbasis.Checked = true;
            }

            // An invalid date leaves the picker at its designer value. Both pickers get the same
            // DateTime, and the time picker shows only its time of day.
            if (_lvKenndaten.AngebotsfristDate.IsValid())
            {
                dateTimePickerAngebotsfristDate.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
                dateTimePickerAngebotsfristTime.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
            }

            if (_lvKenndaten.PreisbasisDate.IsValid())
            {
                dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
            }
        }

        public override void SaveForm()
        {
            lvA2063Allgemein.SaveForm();

            _lvKenndaten.PreisbasisDate = new AvaDateTime(dateTimePickerPreisbasis.Value, false);
            // The date picker's date plus the time picker's time of day gives one value, e.g.
            // 2017-03-01 and 14:30 become 2017-03-01 14:30. Both dates are saved whichever mode is
            // selected.
            _lvKenndaten.AngebotsfristDate = new AvaDateTime(dateTimePickerAngebotsfristDate.Value.Date + dateTimePickerAngebotsfristTime.Value.TimeOfDay, true);

            // If neither button is checked, Angebotsbezug keeps its loaded value.
            if (radioButtonAngebotsfrist.Checked)
            {
                _lvKenndaten.Angebotsbezug = LanbeVio.DataTypes.Project.Enums.LvAngebotsbezug.Angebotsfrist;
            }
            else if (radioButtonPreisbasis.Checked)
            {
                _lvKenndaten.Angebotsbezug = LanbeVio.DataTypes.Project.Enums.LvAngebotsbezug.Preisbasis;
            }
        }

        public override bool HasError()
        {
            return false;
        }

        /// <summary>
        /// Both radio buttons share this handler. Only the two date pickers are switched; the time
        /// picker's Enabled state is not changed here.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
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
    }
}
