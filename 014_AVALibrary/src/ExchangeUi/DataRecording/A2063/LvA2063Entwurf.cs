/*
 * Shows only the shared general control, with its bidder and order-code lines hidden, and passes
 * loading and saving straight to it; it reports no errors.
 */
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;

namespace AVALibrary.ExchangeUi.DataRecording.A2063 {
    public partial class LvA2063Entwurf : AvaExportDataRecordingControl {
        public LvA2063Entwurf() {
            InitializeComponent();

            lvA2063Allgemein.SetBieterLine(false);
            lvA2063Allgemein.SetAuftragscodeLine(false);

            // The general control fills this control, so its visible height is the whole height.
            Height = lvA2063Allgemein.GetVisibleLayoutHeight();
        }

        #region Public Methods
        public override void SetForm(ExportSpecificUi eid) {
            lvA2063Allgemein.SetForm(eid);
        }

        public override void SaveForm() {
            lvA2063Allgemein.SaveForm();
        }

        public override bool HasError() {
            return false;
        }
        #endregion
    }
}
