/*
 * Merges prices from a user-chosen source price table into a fixed target table of the same type,
 * either calculated or estimated prices. The load handler fills both selectors and locks the
 * target to the table passed to the constructor. The OK handler then rejects an identical source,
 * backs up the target file, runs the merge in the mode picked by the radio buttons and history
 * checkbox, and reports the outcome. Listeners of PreistabelleUpdated are notified only when at
 * least one price was merged.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.Logics;
using LanbeVio.FileOperations.Backup;
using LanbeVio.UiControls;
using AVALibrary.PreistabelleUi;
using PreistabellenEstMergeMode = LanbeVio.Logics.LogicMergePreistabelle.PreistabellenEstMergeMode;
using LanbeVio.DataTypes.Preis.Angebot;

namespace AVAUI.Preistabellen
{
    public partial class FormPreistabellenMerge : AvaForm
    {
        private readonly Preistabelle.Type _pType;
        private readonly Preistabelle _selectedPrt;
        private readonly KalkulierterPreisCollection _preisDictionaryCalc;
        private readonly SchaetzDatenPreisCollection _preisDictionaryEst;

        public event EventHandler? PreistabelleUpdated = null;

        public FormPreistabellenMerge(DataControl dc, Preistabelle.Type pType, Preistabelle selectedPrt, KalkulierterPreisCollection preisDictionaryCalc,
            SchaetzDatenPreisCollection preisDictionaryEst) :
            base(dc, pType == Preistabelle.Type.Schaetzpreise ? "130" :
            "115",
            false)
        {
            _pType = pType;
            _selectedPrt = selectedPrt;
            _preisDictionaryCalc = preisDictionaryCalc;
            _preisDictionaryEst = preisDictionaryEst;
            InitializeComponent();
        }

        private void FormPreistabellenImport_Load(object sender, EventArgs e)
        {
            priceTableSelectorSource.InitControl(Dc, _pType, null);
            priceTableSelectorTarget.InitControl(Dc, _pType, _selectedPrt);
            priceTableSelectorTarget.Enabled = false;
            // The designer hides the history checkbox, so it only appears for estimate tables; it
            // also stays disabled until the complement option is chosen.
            if (_pType == Preistabelle.Type.Schaetzpreise)
            {
                checkBoxComplementPreishistory.Visible = true;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            var count = 0;
            // This is an identity check against the constructor's table, which is always the
            // target because the target selector is disabled.
            if (ReferenceEquals(_selectedPrt, priceTableSelectorSource.Value))
            {
                FormUtils.ShowMessageBoxError("Es wurde zweimal die gleiche Preistabelle gewählt");
                return;
            }

            AvaError error = new AvaError("Preistabellen zusammenführen");
            BackupHandler bh = new BackupHandler(error);
            try
            {
                if (_pType == Preistabelle.Type.Schaetzpreise)
                {
                    bh.BackUpPreistabelleEst(_selectedPrt.FilePath);
                }
                else
                {
                    bh.BackUpPreistabelle(_selectedPrt.FilePath);
                }
            }
            catch (Exception ex)
            {
                error.OnError("Preistabelle sichern", ErrorType.Error, ex.Message);
            }

            LogicMergePreistabelle lm = new LogicMergePreistabelle(_selectedPrt, priceTableSelectorSource.Value, error);
            // Any table type other than these two leaves count at 0, which is reported as nothing
            // imported.
            if (_pType == Preistabelle.Type.KalkuliertePreise)
            {
                count = lm.MergePreistabelleKalk(_preisDictionaryCalc, radioButtonReplace.Checked);
            }
            else if (_pType == Preistabelle.Type.Schaetzpreise)
            {
                // Replace maps to Overwrite. Complement maps to SupplementHistory when the
                // checkbox is ticked and to KeepExisting otherwise; in replace mode the checkbox
                // value is ignored.
                var prstMergeMode = PreistabellenEstMergeMode.Overwrite;
                if (!radioButtonReplace.Checked)
                {
                    prstMergeMode = checkBoxComplementPreishistory.Checked ? PreistabellenEstMergeMode.SupplementHistory : PreistabellenEstMergeMode.KeepExisting;
                }
                count = lm.MergePreistabelleEst(_preisDictionaryEst, prstMergeMode);
            }

            if (count == 0)
            {
                error.OnError("Preistabellen zusammenführen",
                    ErrorType.Information, "Es wurden keine neuen Preise importiert!");
            }
            else
            {
                PreistabelleUpdated?.Invoke(this, EventArgs.Empty);
            }

            // The form stays open when this returns false.
            if (error.ShowReportConfirmationOrError(Dc, $"{count} Preise erfolgreich importiert!", "Preistabellen zusammenführen fehlgeschlagen"))
            {
                Close();
            }
        }

        private void radioButtonComplement_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the history option usable only while complement mode is selected.
            checkBoxComplementPreishistory.Enabled = radioButtonComplement.Checked;
        }
    }
}
