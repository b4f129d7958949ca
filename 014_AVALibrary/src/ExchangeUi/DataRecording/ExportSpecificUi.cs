using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using System.Windows.Forms;

namespace AVALibrary.ExchangeUi.DataRecording
{
    /// <summary>
    /// Datensatz mit Nutzer Interface (user interface eid) für Dateiexport
    /// </summary>
    public class ExportSpecificUi
    {
        /// <summary>
        /// Informationen für den Dateiexport per User Interface
        /// </summary>
        public ExportSpecificUi(AvaForm parent, ExportParamsLv exportParamsLv, AvaError ae)
        {
            // parent must not be null; its AcceptButton and Dc.Config.ContactDbFile are read once
            // here, so later changes on the parent are not seen.
            ParentForm = parent;
            Ae = ae;
            AcceptButton = parent.AcceptButton;
            ParamsLv = exportParamsLv;
            ContactDbFile = parent.Dc.Config.ContactDbFile;
        }

        public AvaForm ParentForm;
        public AvaError Ae;
        public IButtonControl AcceptButton;
        public ExportParamsLv ParamsLv;
        public string ContactDbFile;
        /// <summary>
        /// die zuletzt angezeigte B2063 - TabPane; startet immer mit 0 (Init)
        /// </summary>
        public int LastSelectedB2063Tab;
    }
}
