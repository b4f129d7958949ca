/*
 * Loads the Kenndaten of an LV into these controls and writes them back. SetForm keeps a reference
 * to the Kenndaten and passes the export parameters to the embedded general-data control; SaveForm
 * writes into that same object, so SetForm must run first. The radio choice decides which date
 * picker is enabled.
 */
using System;
using System.Windows.Forms;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;
using AVALibrary.Selectors;

namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    public partial class LvA2063Zusatzangebot : AvaExportDataRecordingControl
    {
        #region Data Members
        
        /// <summary>
        /// Set by SetForm and written by SaveForm; null until SetForm has run.
        /// </summary>
        LvKenndaten _lvKenndaten;
        
        #endregion
        
        #region -- Constructors --------------------------
        
        public LvA2063Zusatzangebot()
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
            
            // An invalid date leaves the pickers unchanged, and SaveForm then saves whatever they
            // show.
            if (_lvKenndaten.AngebotsfristDate.IsValid())
            {
                dateTimePickerAngebotsfristDate.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
                dateTimePickerAngebotsfristTime.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
            }
            
            if (_lvKenndaten.PreisbasisDate.IsValid())
            {
                dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
            }
            
            // Loaded through Text, while SaveForm reads it back through DecimalValue.
            textBoxZusatzangebotsnummer.Text = _lvKenndaten.ZusatzangebotsNumber.ToString();
            
        }

        public override void SaveForm()
        {
            lvA2063Allgemein.SaveForm();

            _lvKenndaten.PreisbasisDate = new LanbeVio.DataTypes.AvaDateTime(dateTimePickerPreisbasis.Value, false);
            // Combines the picked day with the picked time of day, e.g. a day at 00:00 plus 09:15
            // gives that day at 09:15.
            _lvKenndaten.AngebotsfristDate = new LanbeVio.DataTypes.AvaDateTime(dateTimePickerAngebotsfristDate.Value.Date + dateTimePickerAngebotsfristTime.Value.TimeOfDay, true);
            
            // If neither button is checked, the stored Angebotsbezug stays as loaded.
            if (radioButtonAngebotsfrist.Checked)
            {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Angebotsfrist;
            }
            else if (radioButtonPreisbasis.Checked)
            {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Preisbasis;
            }
            
            // The cast to int drops any fraction.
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
        /// Wired to both buttons, so a single switch runs it twice with the same result. The time
        /// picker is never disabled.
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
