/*
 * A dialog for choosing the options of a quantity calculation protocol printout, which builds the
 * report on a background task and opens a preview. The form edits copies of the given print
 * parameters and of the project config. SetForm fills the controls at load, SaveForm reads them
 * back, and CommitChanges writes the copies into Dc.Config and makes them the new baseline. On
 * closing, IsDirty compares the copies with that baseline, so unsaved edits prompt a save
 * question.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVAUI.Properties;

namespace AVAUI.Mb
{
    public partial class FormPrintMbProtokoll : AvaForm
    {
        /// <summary>
        /// Baseline for IsDirty; CommitChanges replaces it with the object it stores in Dc.Config.
        /// </summary>
        private DruckParamsMbProtocol _dpOrg;
        private LanbeVio.Reporting.DataTypes.MblDataCollection _printData;
        /// <summary>
        /// Working copy that the controls and the embedded tabs read from and write to.
        /// </summary>
        private DruckParamsMbProtocol _dp;
        private readonly ProjectConfig _pcc;
        /// <summary>
        /// Non-null only while a preview is being generated; a second click is refused while it is
        /// set.
        /// </summary>
        private LengthyOperation _lengthyOp;
        private AvaReport _report;
        private readonly Mengenberechnung _mb;

        /// <summary>
        /// Only meaningful after SaveForm has pushed the control values into _dp and _pcc.
        /// </summary>
        private bool IsDirty => !_dpOrg.IsEqual(_dp) || !_pcc.HeaderFooter.IsEqual(Dc.Config.HeaderFooter);

        public FormPrintMbProtokoll(DataControl dc, Mengenberechnung mb, DruckParamsMbProtocol dp) : base(dc, null, false)
        {
            _dpOrg = dp;
            // Copies are taken so that closing without saving leaves the caller's parameters and
            // Dc.Config unchanged.
            _dp = new DruckParamsMbProtocol(dp);
            _pcc = new ProjectConfig(dc.Config);
            _mb = mb;
            InitializeComponent();
            // SetForm disables these checkboxes when the calculation has no matching formula
            // lines, and this tooltip still explains why on the disabled control.
            FormUtils.ShowTooltipOnDisabledControl(tabPageContentAva, checkBoxPrintElementFormulaComponents, toolTip1,
                "Keine Elementformelzeilen vorhanden!");
            FormUtils.ShowTooltipOnDisabledControl(tabPageContentAva, checkBoxPrintCatalogueFormulaComponents, toolTip1,
                "Keine Katalog-Formelzeilen vorhanden!");
        }

        private void SetForm(AvaError ae)
        {
            // If Mode matches neither value, no radio button is set here and the designer default
            // stays checked.
            if (_dp.Mode == PrintEnums.MbProtocolMode.PosNo)
            {
                radioButtonPrintByLineNumber.Checked = true;
            }
            else if (_dp.Mode == PrintEnums.MbProtocolMode.ExecPosNo)
            {
                radioButtonPrintByPosnumber.Checked = true;
            }
            checkBoxComment.Checked = _dp.PrintFormelKommentare;
            // Checked is still copied from _dp while disabled, so SaveForm writes the stored flag
            // back unchanged.
            checkBoxPrintElementFormulaComponents.Enabled = _mb.HasIfcElementFormel();
            checkBoxPrintElementFormulaComponents.Checked = _dp.PrintElementFormulaComponents;
            checkBoxPrintCatalogueFormulaComponents.Enabled = _mb.HasCatalogueFormel();
            checkBoxPrintCatalogueFormulaComponents.Checked = _dp.PrintCatalogueFormulaComponents;
            tabFormatMbProtokoll.SetForm(Dc, _dp, ae);
            tabKopfFusszeile.SetForm(Dc, _pcc.HeaderFooter, false, ae);
            tabSeitenformat.SetForm(Dc, _dp, ae);
            tabDrucktexte.SetForm(Dc, _dp, ae);
        }

        private void SaveForm(AvaError ae)
        {
            if (radioButtonPrintByLineNumber.Checked)
            {
                _dp.Mode = PrintEnums.MbProtocolMode.PosNo;
            }
            else if (radioButtonPrintByPosnumber.Checked)
            {
                _dp.Mode = PrintEnums.MbProtocolMode.ExecPosNo;
            }
            _dp.PrintFormelKommentare = checkBoxComment.Checked;
            _dp.PrintElementFormulaComponents = checkBoxPrintElementFormulaComponents.Checked;
            _dp.PrintCatalogueFormulaComponents = checkBoxPrintCatalogueFormulaComponents.Checked;
            // Start line and line step always come from the program config, not from any control.
            _dp.StartLine = Dc.ConfigPrg.MbLineStart;
            _dp.LineJump = Dc.ConfigPrg.MbLineJump;
            tabFormatMbProtokoll.SaveForm(_dp, ae);
            tabKopfFusszeile.SaveForm(_pcc.HeaderFooter);
            tabSeitenformat.SaveForm(_dp, ae);
            tabDrucktexte.SaveForm(_dp, ae);
        }

        private void CommitChanges(AvaError ae)
        {
            // After storing _dp in the config it becomes the baseline, and a fresh copy is made so
            // later edits don't change the stored object. The format tab is re-initialised with
            // that copy.
            TabDrucktexte.CommitData();
            Dc.Config.HeaderFooter = _pcc.HeaderFooter;
            Dc.Config.DpMbProtokoll = _dp;
            _dpOrg = _dp;
            _dp = new DruckParamsMbProtocol(_dp);
            tabFormatMbProtokoll.ReInit(_dp, ae);
        }

        private void FormPrintMbProtokoll_Load(object sender, EventArgs e)
        {
            AvaError ae = new AvaError(Resources.FormMbPrintProtokoll_PrintSettings);
            SetForm(ae);
            ae.ShowReportWhenError(Dc, Resources.FormMbPrintProtokoll_ErrorLoadingPrintSettings, true);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void buttonPdf_Click(object sender, EventArgs e)
        {
            try
            {
                AvaError ae = new AvaError(Resources.FormMbPrintProtokoll_ErrorPrintingQuantityCalculationLog);
                SaveForm(ae);
                // Runs after SaveForm because it checks the page format in _dp.
                if (!ValidateInput())
                {
                    return;
                }
                // Settings are committed before the in-progress check, so they are saved even when
                // the preview is refused.
                CommitChanges(ae);
                if (_lengthyOp != null)
                {
                    FormUtils.ShowMessageBoxError(Resources.FormMbPrintProtokoll_PrintViewAlreadyInProgress);
                    return;
                }
                try
                {
                    _lengthyOp = new LengthyOperation(Dc, ae, "");
                    _lengthyOp.Show();

                    // CreateReport runs on the thread pool and sets _printData and _report, which
                    // are read on the UI thread after the await.
                    await Task.Run(() => CreateReport(ae));
                    
                }
                catch (Exception exc)
                {
                    ae.OnError(exc, "", true);
                }
                finally
                {
                    // Cleared in finally so a failed generation doesn't block later clicks.
                    _lengthyOp?.Close();
                    _lengthyOp = null;
                }

                // The preview opens only when ShowReportWhenError returns true for the errors
                // collected in ae.
                if (ae.ShowReportWhenError(Dc, Resources.FormMbPrintProtokoll_ErrorPrintingQuantityCalculationLog, true))
                {
                    ReportHandler.LaunchReportPreview(Dc, _report, "MB");
                }
            }
            catch (Exception exc)
            {
                FormUtils.ShowMessageBoxError(exc.Message);
            }
        }

        private bool ValidateInput()
        {
            AvaError ae = new AvaError(Resources.FormMbPrintProtokoll_PrintSettings);
            if (!_dp.IsPageFormatValid())
            {
                // An invalid page format is recorded as a warning. Whether printing goes on
                // depends on what ShowReportWhenError returns.
                ae.OnError(Resources.FormMbPrintProtokoll_PrintQuantityCalculationLog, ErrorType.Warning, Resources.FormMbPrintProtokoll_InvalidPageFormat);
            }

            if (!AvaError.ShowReportWhenError(Dc, Resources.FormMbPrintProtokoll_ErrorInPrintSettings, ae, true))
            {
                return false;
            }

            return true;
        }

        private void CreateReport(AvaError ae)
        {
            _printData = ReportDataCreator.CreateMbProtokoll(_mb, _dp, ae, null, null);
            _report = ReportHandler.PrintMbProtocol(_printData, Dc, _dp, ae);
        }

        private void FormPrintMbProtokoll_FormClosing(object sender, FormClosingEventArgs e)
        {
            AvaError ae = new AvaError(Resources.FormMbPrintProtokoll_PrintSettings);
            // SaveForm runs first so IsDirty compares the current control values.
            SaveForm(ae);
            if (IsDirty)
            {
                DialogResult result = AvaMessageBox.Show(Resources.QSaveChangesPrintOptions,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    // Yes commits and closes, No closes and discards the copies, and Cancel keeps
                    // the form open.
                    CommitChanges(ae);
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            ae.ShowReportWhenError(Dc, Resources.FormMbPrintProtokoll_ErrorSavingPrintSettings, true);
            // Pending print-text changes are rolled back only when the form really closes.
            if (!e.Cancel)
                TabDrucktexte.CancelCommitData();
        }
    }
}
