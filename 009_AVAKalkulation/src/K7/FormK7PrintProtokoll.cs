/*
 * Lets the user set print options for one or more K7 calculation sheets, build the report on a
 * worker thread and open its preview. The controls edit working copies (_dp, _cp), while _dpOrg
 * and _headerOriginal hold the last committed state; IsDirty compares the two sets. Load switches
 * the labels to the print mode and then fills the controls; the preview button saves the controls
 * into _dp, validates, runs CreateReport in the background, then commits and previews. Closing
 * saves the controls again and asks whether to commit if anything differs. In cost mode the "Summe
 * Zuschlag" box is forced on, so the price-mode choice is kept separately in
 * _pricePrintSumZuschlag.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVAKalkulation.Misc;
using AVAKalkulation.Reporting;
using AVAKalkulation.Reporting.DataTypes;
using AVALibrary.PrintUi;

namespace AVAKalkulation.K7
{
    public partial class FormK7PrintProtokoll : AvaForm
    {
        #region private instance fields ************************************************************

        private readonly K7DataCol _k7Data;
        private AvaReport? _report;
        /// <summary>
        /// Working copy written by SaveForm and read by CreateReport; _dpOrg is the last committed
        /// copy and is only compared against, never edited by the controls.
        /// </summary>
        private DruckParamsKalkulationK7 _dp;
        private DruckParamsKalkulationK7 _dpOrg;
        /// <summary>
        /// Non-null only while a report is being built; a second click on the preview button is
        /// refused while it is set.
        /// </summary>
        private LengthyOperation? _lengthyOp;
        private List<K7ReportingData> _printData = null!;
        private readonly CalcPrintHeaderData _cp;             // header info of current file
        private readonly CalcPrintHeaderData _headerOriginal;
        /// <summary>
        /// The user's "Summe Zuschlag" choice for price mode, kept apart from the checkbox because
        /// cost mode forces that box checked and disabled.
        /// </summary>
        private bool _pricePrintSumZuschlag;
        private readonly string _titleSuffix;
        /// <summary>
        /// True only when every sheet has Menge exactly 1 (also true for an empty collection);
        /// otherwise the Einheitsmengen option is disabled and unchecked.
        /// </summary>
        private readonly bool _allowEinheitsmengenAusdruck;

        #endregion

        #region public instance methodes ***********************************************************

        public FormK7PrintProtokoll(
            DataControl dc, K7DataCol k7Data, DruckParamsKalkulationK7 dp, CalcPrintHeaderData cp)
            : base(dc, "WsFormCalculationPrintProtocol", "", false)
        {
            // The caller's own header object becomes the original, so CommitChanges writes
            // committed header values back into it; only the copy is bound to the header control.
            _headerOriginal = cp;
            _cp = new CalcPrintHeaderData(cp);
            _pricePrintSumZuschlag = dp.PrintSumZuschlag;
            _dpOrg = new DruckParamsKalkulationK7(dp);
            _dp = new DruckParamsKalkulationK7(dp);
            _k7Data = k7Data;
            // With 3 sheets the suffix reads " - 3 K7 - Blätter"; a single sheet instead shows its
            // position number and Stichwort.
            _titleSuffix = $" - {_k7Data.Count} K7 - Blätter";
            if (_k7Data.Count == 1)
            {
                _titleSuffix = " - K7 von " +
                    k7Data.First().PosNumber + ": " +
                    k7Data.First().Stichwort;
            }

            _allowEinheitsmengenAusdruck = k7Data.ToList().All(x => x.Menge == 1m);
            InitializeComponent();
        }

        #endregion

        #region private methodes ********************************************************************

        private bool IsDirty
        {
            get
            {
                // Replacing PrintSumZuschlag with the price-mode choice keeps the forced check in
                // cost mode from counting as a change.
                DruckParamsKalkulationK7 dpNew = new(_dp)
                {
                    PrintSumZuschlag = _pricePrintSumZuschlag
                };
                return !_dpOrg.IsEqual(dpNew) || !_headerOriginal.IsEqual(_cp);
            }
        }

        private void FormK7PrintProtokoll_Load(object sender, EventArgs e)
        {
            // Runs first while the designer default (price mode) is active; SetForm may then check
            // the cost radio, whose handler calls SetTextToPrintMode again.
            SetTextToPrintMode();
            SetForm();
        }

        private void SetForm()
        {
            AvaError ae = new(AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_SetFormTitle);

            _headerControl.SetControl(_cp);
            // Set before the mode radio so that, if cost mode is selected and its handler runs, it
            // stores this value as the price-mode choice.
            checkBoxPrintSumZuschlag.Checked = _pricePrintSumZuschlag;
            radioButtonKostenkalkulation.Checked = _dp.PrintAsKostenkalkulation;
            checkBoxPrintPosnumberInTitle.Checked = _dp.PrintPositionNumberTitleLine;
            checkBoxPrintPosnumberInSumLine.Checked = _dp.PrintPositionNumberInSumLine;

            checkBoxPrintAsEinheitsmengenAusdruck.Checked =
                _dp.PrintAsEinheitsmengenAusdruck && _allowEinheitsmengenAusdruck;
            checkBoxPrintAsEinheitsmengenAusdruck.Enabled = _allowEinheitsmengenAusdruck;

            // Overwrites the earlier setting: in cost mode the box shows checked regardless of the
            // stored price choice.
            checkBoxPrintSumZuschlag.Checked = _dp.PrintAsKostenkalkulation || _dp.PrintSumZuschlag;
            checkBoxPrintColAnsatz.Checked = _dp.PrintAnsatzCol;
            checkBoxPrintColPreis.Checked = _dp.PrintPreisCol;
            checkBoxPrintColPreisanteile.Checked = _dp.PrintPreisanteileCol;
            checkBoxPrintColPreisEh.Checked = _dp.PrintPreisEhCol;
            checkBoxPrintColZuschlag.Checked = _dp.PrintZuschlagCol;

            // Both tabs add problems to the same collector, which is reported once afterwards.
            _tabFormatCalcK7.SetForm(Dc, _dp, ae);
            tabSeitenformat.SetForm(Dc, _dp, ae);

            ae.ShowReportWhenError(Dc, AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_SetFormError, true);
        }

        private void SaveForm()
        {
            AvaError ae = new(AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_SaveFormTitle);

            _dp.PrintAsKostenkalkulation = radioButtonKostenkalkulation.Checked;
            _dp.PrintPositionNumberTitleLine = checkBoxPrintPosnumberInTitle.Checked;
            _dp.PrintPositionNumberInSumLine = checkBoxPrintPosnumberInSumLine.Checked;
            _dp.PrintAsEinheitsmengenAusdruck = checkBoxPrintAsEinheitsmengenAusdruck.Checked && checkBoxPrintAsEinheitsmengenAusdruck.Enabled;

            _dp.PrintAnsatzCol = checkBoxPrintColAnsatz.Checked;
            _dp.PrintPreisCol = checkBoxPrintColPreis.Checked;
            _dp.PrintPreisanteileCol = checkBoxPrintColPreisanteile.Checked;
            _dp.PrintPreisEhCol = checkBoxPrintColPreisEh.Checked;
            _dp.PrintZuschlagCol = checkBoxPrintColZuschlag.Checked;

            // The box is enabled only in price mode, so only then does its state represent the
            // user's price-mode choice.
            if (checkBoxPrintSumZuschlag.Enabled)
            {
                _pricePrintSumZuschlag = checkBoxPrintSumZuschlag.Checked;
            }

            // _dp gets the box as shown (always true in cost mode) for printing; the stored config
            // instead receives _pricePrintSumZuschlag in CommitChanges.
            _dp.PrintSumZuschlag = checkBoxPrintSumZuschlag.Checked;

            _headerControl.SaveControl();
            _tabFormatCalcK7.SaveForm(_dp, ae);
            tabSeitenformat.SaveForm(_dp, ae);

            ae.ShowReportWhenError(Dc, AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_SaveFormError, true);
        }

        private void CommitChanges(AvaError ae)
        {
            DruckParamsKalkulationK7 dpNew = new(_dp)
            {
                PrintSumZuschlag = _pricePrintSumZuschlag
            };

            // The committed parameters carry the price-mode Zuschlag choice, not the forced
            // cost-mode value.
            Dc.Config = new ProjectConfig(Dc.Config)
            {
                DpKalkulationKalkulationK7 = dpNew
            };

            // Field-by-field copy into the original header; after this IsDirty reports no header
            // change.
            _headerOriginal.Projekt = _cp.Projekt;
            _headerOriginal.Unternehmen = _cp.Unternehmen;
            _headerOriginal.GzUn = _cp.GzUn;
            _headerOriginal.GzAg = _cp.GzAg;
            _headerOriginal.Preisinformation = _cp.Preisinformation;
            _headerOriginal.Druckdatum = new AvaDateTime(_cp.Druckdatum);

            // Resetting the original to the committed values makes IsDirty false until the user
            // edits again; the format tab is re-initialised with the new working copy.
            _dpOrg = new DruckParamsKalkulationK7(dpNew);
            _dp = new DruckParamsKalkulationK7(_dp);
            _tabFormatCalcK7.ReInit(_dp, ae);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void buttonPdf_Click(object sender, EventArgs e)
        {
            AvaError ae = new(AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_PrintoperationTitle);
            try
            {
                SaveForm();
                if (!ValidateInput())
                {
                    return;
                }

                // Guards against starting a second build while one is still running.
                if (_lengthyOp != null)
                {
                    FormUtils.ShowMessageBoxError(AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_PrintOperationAlreadyInProgress);
                    return;
                }

                _lengthyOp = new LengthyOperation(Dc, ae, "");
                _lengthyOp.Show();
                // CreateReport runs on a thread pool thread so the form stays responsive; the code
                // after await runs back on the UI thread.
                await Task.Run(() => CreateReport(ae));
                _lengthyOp.Close();
                _lengthyOp = null;

                // Returns true only when no error was recorded, so changes are committed and the
                // preview opened only for a successful build.
                if (ae.ShowReportWhenError(Dc, AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_PrintoperationError, false))
                {
                    CommitChanges(ae);
                    ReportHandler.LaunchReportPreview(Dc, _report!, "K7");
                }
            }
            catch (Exception ex)
            {
                // Closes the progress window if the exception came before it was closed, and
                // clears the guard so printing can be retried.
                _lengthyOp?.Close();
                _lengthyOp = null;
                ae.OnError(ex, "", true);
            }

            // Shows errors recorded by the catch block.
            ae.ShowReportWhenError(Dc, AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_PrintoperationError, false);
        }

        private bool ValidateInput()
        {
            AvaError ae = new(AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_PrintOptionsTitle);

            if (!_dp.IsPageFormatValid())
            {
                ae.OnError(AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_K7PageFormat,
                    ErrorType.Error,
                    AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_InvalidPageFormat);
            }

            // A false result stops the print operation before any report is built.
            if (!ae.ShowReportWhenError(Dc, AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_PrintOptionsError, true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Concrete worker method for print operation
        /// </summary>
        private void CreateReport(AvaError ae)
        {
            _printData = [];
            foreach (K7Data k7 in _k7Data)
            {
                _printData.Add(new K7ReportingData(k7, _dp, Dc));
            }

            _report = ReportHandlerExtend.PrintK7(_printData, Dc, _dp, ae, _cp);
        }

        private void FormK7PrintProtokoll_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Controls must be copied into _dp first, or IsDirty would miss edits made since the
            // last print.
            SaveForm();

            if (IsDirty)
            {
                DialogResult dr = AvaMessageBox.Show(
                    AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_QSaveChanges,
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNoCancel);
                // Yes commits and closes, Cancel keeps the form open, No closes and discards the
                // edits.
                if (dr == DialogResult.Yes)
                {
                    AvaError ae = new(AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_CommitChangesTitle);
                    CommitChanges(ae);
                    ae.ShowReportWhenError(Dc, AVAKalkulation.Properties.Resources.FormK7PrintProtokoll_CommitChangesFailed, true);
                }
                else if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        private void radioButtonMode_CheckedChanged(object sender, EventArgs e)
        {
            // Switching mode raises CheckedChanged on both radios; only the newly checked one
            // acts, so the update runs once.
            if (sender is RadioButton rb && rb.Checked)
            {
                SetTextToPrintMode();
            }
        }

        private void SetTextToPrintMode()
        {
            // The enabled state of the Zuschlag box marks which mode was active before: disabled
            // means cost mode.
            if (radioButtonKostenkalkulation.Checked)
            {
                Text = "Kostenkalkulation drucken" + _titleSuffix;
                checkBoxPrintColPreis.Text = "Kosten";
                checkBoxPrintColPreisanteile.Text = "Kostenanteile";
                checkBoxPrintColPreisEh.Text = "Kosten / Einheit";
                // Store the price choice only when coming from price mode; otherwise the forced
                // checked state would overwrite it.
                if (checkBoxPrintSumZuschlag.Enabled)
                {
                    _pricePrintSumZuschlag = checkBoxPrintSumZuschlag.Checked;
                }

                checkBoxPrintSumZuschlag.Checked = true;
                checkBoxPrintSumZuschlag.Enabled = false;
            }
            else
            {
                Text = "Preiskalkulation drucken" + _titleSuffix;
                checkBoxPrintColPreis.Text = "Preis";
                checkBoxPrintColPreisanteile.Text = "Preisanteile";
                checkBoxPrintColPreisEh.Text = "Preis / Einheit";

                // Restore the price choice only when leaving cost mode, so a repeated call in
                // price mode keeps the user's current tick.
                if (!checkBoxPrintSumZuschlag.Enabled)
                {
                    checkBoxPrintSumZuschlag.Checked = _pricePrintSumZuschlag;
                }

                checkBoxPrintSumZuschlag.Enabled = true;
            }
        }

        #endregion
    }
}
