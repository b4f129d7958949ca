/*
 * Loads the Kenndaten of an LV into these controls and writes them back. SetForm keeps a reference
 * to the Kenndaten and passes the export parameters to the embedded general-data control; SaveForm
 * writes into that same object, so SetForm must run first. The radio choice between Preisbasis and
 * Angebotsfrist decides which date picker is enabled.
 */
using System;
using System.Windows.Forms;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.UiControls;
using AVALibrary.Selectors;

namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    public partial class LvA2063Vertragsanpassung : AvaExportDataRecordingControl
    {
        #region Data Members
        
        /// <summary>
        /// Set by SetForm and written by SaveForm; null until SetForm has run.
        /// </summary>
        LvKenndaten _lvKenndaten;
        
        #endregion
        
        #region -- Constructors --------------------------
        
        public LvA2063Vertragsanpassung()
            : base()
        {
            InitializeComponent();
        }
        #endregion
        #region -- Window Methods ------------------------
        
        public override void SetForm(ExportSpecificUi eid)
        {
            _lvKenndaten = eid.ParamsLv.Kenndaten;
            
            lvA2063Allgemein.SetForm(eid);
            

            // Any Angebotsbezug other than Angebotsfrist selects Preisbasis.
            if (_lvKenndaten.Angebotsbezug == LvAngebotsbezug.Angebotsfrist)
            {
                radioButtonAngebotsfrist.Checked = true;
            }
            else
            {
                radioButtonPreisbasis.Checked = true;
            }
            
            // An invalid date leaves the pickers unchanged, and SaveForm later writes their
            // current values back.
            if (_lvKenndaten.AngebotsfristDate.IsValid())
            {
                dateTimePickerAngebotsfristDate.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
                dateTimePickerAngebotsfristTime.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
            }
            
            if (_lvKenndaten.PreisbasisDate.IsValid())
            {
                dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
            }
            
            textBoxZusatzangebotsnummer.DecimalValue = _lvKenndaten.ZusatzangebotsNumber;
        }

        public override void SaveForm()
        {
            lvA2063Allgemein.SaveForm();

            _lvKenndaten.PreisbasisDate = new LanbeVio.DataTypes.AvaDateTime(dateTimePickerPreisbasis.Value, false);
            // Joins the day from the date picker with the time of day from the time picker, e.g. a
            // day at 00:00 plus 14:30 gives that day at 14:30.
            _lvKenndaten.AngebotsfristDate = new LanbeVio.DataTypes.AvaDateTime(dateTimePickerAngebotsfristDate.Value.Date + dateTimePickerAngebotsfristTime.Value.TimeOfDay, true);
            
            // If neither button is checked, Angebotsbezug keeps its loaded value.
            if (radioButtonAngebotsfrist.Checked)
            {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Angebotsfrist;
            }
            else if (radioButtonPreisbasis.Checked)
            {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Preisbasis;
            }
            
            // The cast drops any fraction; the box takes at most three digits and no decimals.
            _lvKenndaten.ZusatzangebotsNumber = (int)textBoxZusatzangebotsnummer.DecimalValue;
        }
        
        /// <summary>
        /// Always reports no error for this control.
        /// </summary>
        public override bool HasError()
        {
            return false;
        }
       
        /// <summary>
        /// Forwards the chosen price source's value to the general-data control as the bidder.
        /// </summary>
        public override void OnPreisSourceChanged(object sender, LanbeVio.EventArgsTyped<PreisSelectorUi> e)
        {
            lvA2063Allgemein.SetBieter(e.Value.Value);
        }
        #endregion
        #region -- Control Events ------------------------
        
        /// <summary>
        /// Wired only to the Preisbasis button. Both buttons share one container, so checking
        /// either one toggles Preisbasis and runs this handler. The time picker is never disabled.
        /// </summary>
        void radioButton_CheckedChanged(object sender, EventArgs e)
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
