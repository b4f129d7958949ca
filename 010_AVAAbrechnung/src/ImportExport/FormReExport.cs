/*
 * Shows a dialog that exports the chosen Rechnung and its AmBl sheets to a file. Load fills the
 * grid, the Rechnung selector and the two option controls, all of which share the export
 * parameters in _ep. Clicking OK gathers the selection, asks for a file path and rebuilds the
 * export data. It then validates on a worker thread, optionally auto-corrects and validates again,
 * and writes the file on a worker thread. Findings collect in _ae, whose progress events are
 * marshalled back to the UI by ProgressChanged. SetRechnung must run before each validation,
 * because RunValidation reads only the export data it builds.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AVAAbrechnung.AmBl;
using AVAAbrechnung.FileOperations;
using AVAAbrechnung.Logics.Validation;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.Logics;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.UiControls;

namespace AVAAbrechnung.ImportExport
{
    /// <summary>
    /// Holds two error collectors: the first validation pass and the export write into _ae, and the
    /// auto-correction pass writes into _aeAutocorrect. Their contents are merged into _ae before
    /// the outcome is judged.
    /// </summary>
    public class FormReExport : AvaForm
    {
        /// <summary>
        /// Main collector; the constructor wires its progress events, its cancellation source and
        /// the cancel and report buttons, and FinalizeExport judges success from it.
        /// </summary>
        private readonly AvaError _ae;
        /// <summary>
        /// Receives findings only while _autoCorrect is true, that is, during the second validation
        /// pass.
        /// </summary>
        private readonly AvaError _aeAutocorrect;

        private Validator _validator;

        /// <summary>
        /// The full project taken from Dc; the export works on _exportData, a rearranged copy built
        /// from it by SetRechnung.
        /// </summary>
        private readonly AbreProjectData _data;
        private AbreProjectData _exportData;
        private Rechnung _rechnung;
        /// <summary>
        /// Shared with reGeneralOptions and avaExportOptions, which read it and write their choices
        /// back into it.
        /// </summary>
        private readonly ExportParamsAbrechnung _ep;
        /// <summary>
        /// Stays null until the first SaveForm, so the SetRechnung call made on load passes null.
        /// </summary>
        private AbreAmBlCollection _selectedAbreAmBl;

        /// <summary>
        /// Selects the collector that RunValidation writes to; set by HandleAutoCorrection and
        /// reset at the start of every OK click.
        /// </summary>
        private bool _autoCorrect;
        /// <summary>
        /// Makes the Cancel button cancel the running work instead of closing the form.
        /// </summary>
        private bool _exporting;
        /// <summary>
        /// True while SetForm pushes values into avaExportOptions, so schema-change events raised
        /// meanwhile are ignored.
        /// </summary>
        private bool _formIsLoading;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private AmBlSelectionGridControl amBlSelectionGridControl;
        private AvaButton buttonCancel;
        private AvaButton buttonOkay;
        private SydanixTextBox textBoxErrorProtocol;
        private AvaButton buttonErrorReport;
        private StatusStrip statusStrip;
        private ToolStripProgressBar toolStripProgressBar;
        private AvaStatusLabel toolStripStatusLabel;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private AvaExportOptionsAbre avaExportOptions;
        private ReGeneralOptions reGeneralOptions;
        private SaveFileDialog saveFileDialog;
        private RechnungControl rechnungControl;

        #region Init + Formmethods
        /// <summary>
        /// Progress from _ae is routed to ProgressChanged, which appends to the protocol or updates
        /// the status bar.
        /// </summary>
        public FormReExport(DataControl dc, Rechnung r) : base(dc, null, false)
        {
            InitializeComponent();

            _data = Dc.AbreData;
            _ep = new ExportParamsAbrechnung(_data, Dc.ConfigPrg, Dc.Config);
            _ae = new AvaError(Properties.Resources.FormReExport_OpRechnungsExport);
            _aeAutocorrect = new AvaError(Properties.Resources.FormReExport_OpRechnungsExport);
            _ae.InitProgressReport(ProgressChanged);
            _ae.InitCancelPossibility(null);
            _ae.InitExternalHandlingForm(new AeFormCallback(Dc, buttonCancel, buttonErrorReport));
            _rechnung = r;
        }

        /// <summary>
        /// Called on load with the grid's initial selection and again in SaveForm with the final
        /// one.
        /// </summary>
        private void UpdateExportParams(AbreAmBlCollection amBlCollection)
        {
            _ep.UsedVariables = amBlCollection.GetNamedVariables();
        }

        /// <summary>
        /// The Rechnung restriction is set on the grid before its selection is read. Handlers are
        /// subscribed only after each control's InitControl, so a change raised during
        /// initialisation reaches no handler.
        /// </summary>
        private void FormExportOnRe_Load(object sender, EventArgs e)
        {
            amBlSelectionGridControl.InitControl(Dc, AbreAmBl.Mode.View);
            amBlSelectionGridControl.SetRechnungRestriction(_data, _rechnung);
            UpdateExportParams(amBlSelectionGridControl.GetSelectedAmBls(false));

            reGeneralOptions.InitControl(_ep, _rechnung);
            reGeneralOptions.RechnungsTypChanged += ReGeneralOptionsOnRechnungsTypChanged;

            avaExportOptions.ReportAvaError += AvaExportOptionsOnReportAvaError;
            avaExportOptions.A2063SchemaChanged += AvaExportOptionsOnA2063SchemaChanged;

            amBlSelectionGridControl.AllowDataEditing = false;

            rechnungControl.InitControl(Dc);
            rechnungControl.InitViewMode();
            rechnungControl.InitData(_data);
            rechnungControl.SetControls();
            rechnungControl.SelectRechnung(_rechnung);
            rechnungControl.SelectedRechnungChanged += RechnungControlOnSelectedRechnungChanged;

            // Builds _exportData before SetForm(false) first binds avaExportOptions to _ep.
            SetRechnung();

            SetForm(false);
        }

        /// <summary>
        /// Updates only the type, the grid restriction and the general options; _exportData is
        /// rebuilt later by SetRechnung when OK is clicked.
        /// </summary>
        private void RechnungControlOnSelectedRechnungChanged(object sender, EventArgsTyped<Rechnung> e)
        {
            _rechnung = e.Value;
            // With no Rechnung selected, the type falls back to NurMengenermittlung.
            _ep.RechnungsTyp = _rechnung?.RechnungsTyp ?? ReType.NurMengenermittlung;
            amBlSelectionGridControl.SetRechnungRestriction(_data, _rechnung);
            reGeneralOptions.SetForm(_rechnung);
        }

        /// <summary>
        /// A type change rebuilds the export data and resets the export options instead of
        /// rebinding them.
        /// </summary>
        private void ReGeneralOptionsOnRechnungsTypChanged(object sender, EventArgs e)
        {
            SetRechnung();
            SetForm(true);
        }

        /// <summary>
        /// With update false, this is the first binding of avaExportOptions to Dc and _ep; with
        /// true, the control is only reset.
        /// </summary>
        private void SetForm(bool update)
        {
            _formIsLoading = true;

            if (update)
            {
                avaExportOptions.ResetForm();
            }
            else
            {
                avaExportOptions.SetForm(Dc, _ep);
                avaExportOptions.Dock = DockStyle.Fill;
            }

            _formIsLoading = false;
        }

        /// <summary>
        /// Copies the grid's final selection into a new collection and writes the option controls
        /// back into _ep. It returns false only when the user cancels the warning. For example,
        /// with any type other than NurMengenermittlung and an unselected sheet that is not empty,
        /// OK/Cancel is asked, and Cancel stops the export.
        /// </summary>
        private bool SaveForm()
        {
            _selectedAbreAmBl = new AbreAmBlCollection();
            foreach (var amBlCol in amBlSelectionGridControl.GetSelectedAmBls(true))
            {
                _selectedAbreAmBl.Add(amBlCol);
            }

            avaExportOptions.SaveForm();
            UpdateExportParams(_selectedAbreAmBl);

            // If "Mengenermittlung OHNE Kosten" export export always all sheets. They cant differ between Rechnungen
            if (_ep.RechnungsTyp != ReType.NurMengenermittlung && amBlSelectionGridControl.HasUnselectedNonEmptySheets())
            {
                var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReExport));
                var dialogResult = AvaMessageBox.Show(resources.GetString("PartialMeasurementWarning"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (dialogResult != DialogResult.OK)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The order of steps matters. The validator is created before ShowSaveDialog because that
        /// method checks the file name with it. SetRechnung runs after SaveForm so _exportData
        /// reflects the newly chosen sheets. Early returns before SetStartExportFormState leave the
        /// form idle and skip the last line, so the report button stays disabled. Being async void,
        /// this handler catches every exception itself.
        /// </summary>
        private async void buttonOkay_Click(object sender, EventArgs e)
        {
            try
            {
                SetPreExportFormState();

                if (!SaveForm())
                    return;

                SetSaveDialog();
                _validator = Validator.InitializeValidator(Dc, _ep.ValType, _ae);

                if (!ShowSaveDialog())
                    return;

                _ep.FilePath = saveFileDialog.FileName;

                SetStartExportFormState();

                SetRechnung();

                // A non-null aeEx means the validation task threw or was cancelled; its message is
                // shown alongside the cancel text.
                var (success, aeEx) = await ValidateForExportAsync();

                if (!success)
                {
                    if (aeEx != null)
                        FormUtils.ShowMessageBoxError(Properties.Resources.FormReExport_ExportCanceled + "\r\n" + aeEx.Message);
                    SetFinishExportFormState(false);
                    buttonErrorReport.Enabled = !_ae.IsEmpty();
                    return;
                }

                // Exceptions from the export come back as a value, so FinalizeExport handles
                // failures and successes along one path.
                var currentEx = await RunExportAsync();

                FinalizeExport(currentEx);
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
                SetFinishExportFormState(false);
            }

            buttonErrorReport.Enabled = !_ae.IsEmpty();
        }

        /// <summary>
        /// Returns (true, null) when the export may proceed, (false, exception) when a validation
        /// run threw, and (false, null) otherwise. The first pass writes to _ae. If it fails and
        /// the user accepts auto-correction, a second pass with _autoCorrect set writes to
        /// _aeAutocorrect. A failing second pass appends its errors to _ae and prints them. A clean
        /// second pass replaces the first pass's autocorrectable entries.
        /// </summary>
        private async Task<(bool success, Exception aeEx)> ValidateForExportAsync()
        {
            var aeEx = await RunValidationAsync();
            if (aeEx != null)
                return (false, aeEx);

            if (_ae.IsSuccessful(false))
            {
                PrintValidationResult(_ae);
                return (true, null);
            }

            if (!HandleAutoCorrection())
            {
                _ae.Report(100, Properties.Resources.FormReExport_ExportCanceled);
                return (false, null);
            }

            _aeAutocorrect.Clear();
            aeEx = await RunValidationAsync();
            if (aeEx != null)
                return (false, aeEx);

            if (!_aeAutocorrect.IsSuccessful(false))
            {
                _ae.ErrorList.AddRange(_aeAutocorrect.ErrorList);
                _ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
                return (false, null);
            }

            ReplaceAutoCorrectableValidationErrors();
            PrintValidationResult(_ae);
            return (true, null);
        }

        /// <summary>
        /// Any exception from RunValidation, or the cancellation raised when _ae.Ct is already
        /// cancelled before the task starts, is returned instead of thrown.
        /// </summary>
        private async Task<Exception> RunValidationAsync()
        {
            try
            {
                await Task.Run(() => RunValidation(), _ae.Ct);
                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        /// <summary>
        /// Same pattern as RunValidationAsync, running RunExport instead.
        /// </summary>
        private async Task<Exception> RunExportAsync()
        {
            try
            {
                await Task.Run(() => RunExport(), _ae.Ct);
                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        /// <summary>
        /// Only success paths call this, so the success line is always appended after any remaining
        /// warnings.
        /// </summary>
        private void PrintValidationResult(AvaError aeValidation)
        {
            if (!aeValidation.IsEmpty())
                aeValidation.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
            textBoxErrorProtocol.AppendText(Properties.Resources.FormReExport_SuccessRechnungValidation + "\r\n");
        }

        /// <summary>
        /// Removes the first pass's findings flagged as autocorrectable (errors the correction pass
        /// has mended, and warnings), then appends the second pass's findings, so corrected items
        /// are not listed twice and no longer fail the export. ToList takes a snapshot of the
        /// matches, because removing from the list while enumerating it would throw.
        /// </summary>
        private void ReplaceAutoCorrectableValidationErrors()
        {
            // Remove existing autocorrectable items and add autocorrected items
            foreach (var item in _ae.ErrorList.Where(x => x.IsAutoCorrectable).ToList())
            {
                _ae.ErrorList.Remove(item);
            }
            _ae.ErrorList.AddRange(_aeAutocorrect.ErrorList);
        }

        /// <summary>
        /// The label falls back to the Mengenermittlung text when no Rechnung is selected. The
        /// export counts as failed if _ae holds failing entries or the export threw. On success,
        /// the status text is set twice, and the saved-file name replaces the success message.
        /// </summary>
        private void FinalizeExport(Exception currentEx)
        {
            var projectLabel = _rechnung?.Title ?? Properties.Resources.FormReExport_Mengenermittlung;

            if (!_ae.IsSuccessful(false) || currentEx != null)
            {
                if (currentEx != null)
                    FormUtils.ShowMessageBoxError(Properties.Resources.FormReExport_ExportCanceled + "\r\n" + currentEx.Message);
                _ae.Report(100, string.Format(Properties.Resources.FormReExport_StatusErrorExportingX, projectLabel));
                toolStripStatusLabel.Text = string.Format(Properties.Resources.FormReExport_StatusErrorExportingX, projectLabel);
            }
            else
            {
                _ae.Report(100, string.Format(Properties.Resources.FormReExport_StatusSuccessExportingX, projectLabel));
                toolStripStatusLabel.Text = string.Format(Properties.Resources.FormReExport_StatusSuccessExportingX, projectLabel);
            }

            var saved = _ae.IsSuccessful(false) && currentEx == null;
            SetFinishExportFormState(saved);

            if (saved)
            {
                toolStripStatusLabel.Text = string.Format(Properties.Resources.FormReExport_FilepathXSaved, Path.GetFileName(_ep.FilePath));
            }
        }

        /// <summary>
        /// Warns, but does not stop, when the proposed folder lies under Globals.PathWork. If the
        /// name fails CheckDtrName, PerformClick restarts the whole OK handler (clearing the
        /// protocol and showing the dialog again) and this call returns false so the outer run
        /// stops.
        /// </summary>
        private bool ShowSaveDialog()
        {
            if (ConvertUtils.IsSubDir(Globals.PathWork, saveFileDialog.InitialDirectory))
                FormUtils.ShowMessageBoxWarning(Properties.Resources.FormReExport_ProjectHasntBeenSavedYetYouAreInATempDirectory);

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return false;

            var aeValidation = _validator.CheckDtrName(Path.GetFileName(saveFileDialog.FileName), "");
            if (!aeValidation.IsEmpty())
            {
                FormUtils.ShowMessageBoxWarning(aeValidation.Message);
                buttonOkay.PerformClick();
                return false;
            }

            FormUtils.TakeDtrPathAsStandard(Dc.Config, saveFileDialog);

            return true;
        }

        /// <summary>
        /// Returns true only when the error list is autocorrectable and the dialog ends with Yes.
        /// Cancel, any other result, or a list that cannot be corrected returns false, which the
        /// caller treats as a cancelled export.
        /// </summary>
        private bool HandleAutoCorrection()
        {
            if (_ae.ErrorList.IsAutoCorrectable)
            {
                using (FormExportAutoCorrection f = new FormExportAutoCorrection(Dc, _ae))
                {
                    f.StartPosition = FormStartPosition.CenterScreen;
                    if (DialogResult.Cancel == f.ShowDialog())
                        return false;
                    else if (f.DialogResult == DialogResult.Yes)
                    {
                        _autoCorrect = true;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Runs on a worker thread. Reporting with percentage 100 prints a section header through
        /// ProgressChanged. The NurMengenermittlung type combined with schema E20090601 is a hard
        /// error that skips all further checks. Images under that schema only add a warning.
        /// </summary>
        private void RunValidation()
        {
            var ae = _autoCorrect ? _aeAutocorrect : _ae;
            ae.Report(100, _autoCorrect ? Properties.Resources.FormReExport_StatusAutoCorrection : Properties.Resources.FormReExport_StatusRunValidation);

            if (_ep.RechnungsTyp == ReType.NurMengenermittlung && _ep.A2063Version == Schema.Version.E20090601)
            {
                ae.ReportAndLog(Properties.Resources.FormReExport_OpReExport, MsgTypeId.Error,
                    Properties.Resources.FormReExport_DtrTypeMbOnlyExistsFromSchema2015);
                return;
            }

            if (_exportData.AmBlCol.Any(a => a.ImageInAmBlExists()) &&
                _ep.A2063Version == Schema.Version.E20090601)
                ae.ReportAndLog(Properties.Resources.FormReExport_OpReExport, MsgTypeId.Warning,
                    Properties.Resources.FormReExport_ImagesInAmblAreOnlySupportedBySchema2015);

            FileHandlerOnRe.ValidateExportRechnung(new A2063ValidatorAbre(), _exportData, _ep, ae, _autoCorrect);
        }

        /// <summary>
        /// aeExport shares _ae's cancellation source, so the Cancel button also stops the write.
        /// The Hauptauftrag LV is calculated first only to set BruttoSummeHauptauftrag on
        /// calcSetting before the Rechnung is calculated. For NurMengenermittlung, a null Rechnung
        /// is calculated and exported. Export findings are printed through Invoke because this runs
        /// off the UI thread, then merged into _ae so FinalizeExport sees them.
        /// </summary>
        private void RunExport()
        {
            _ae.Report(100, "OnRe-Datei schreiben... ");

            var aeExport = new AvaError("OnRe - Datei schreiben");
            aeExport.InitCancelPossibility(_ae.Cts);

            // Fake Calculation object for Hauptauftrag for L&U. No Mwst shown from Input, but is considered in export and needs the according Brutto summe
            var calcSetting = new SettingsCalculationRechnung(Dc.Config.Taxes, Dc.Config.Currency);
            var calculatedLvHauptauftrag = LogicAbreProject.CalculatedAbreLv(_data, _data.Positions, _data.ZusatzauftragCol.GetActiveList(true), calcSetting, aeExport);
            calcSetting.BruttoSummeHauptauftrag = calculatedLvHauptauftrag.GetCalculatedZusammenstellung().AngebotspreisBrutto;

            // No calculated Rechnung for "Mengenermittlung OHNE Kosten"
            var rechnung = _ep.RechnungsTyp == ReType.NurMengenermittlung ? null : _rechnung;
            var calculatedRechnung = LogicAbreProject.CalculateAbreRechnung(_data, rechnung, calcSetting, aeExport, null);

            FileHandlerOnRe.ExportOnRe(Dc, _exportData, rechnung, calculatedRechnung, _ep, aeExport);
            if (!aeExport.IsEmpty())
            {
                Invoke(new Action(() => { aeExport.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol, true); }));
                _ae.ErrorList.AddRange(aeExport.ErrorList);
            }
        }

        /// <summary>
        /// The Az comes from the Rechnung's parent, or from the project's current Az when no
        /// Rechnung is selected.
        /// </summary>
        private void SetRechnung()
        {
            var currentAz = (_rechnung?.Parent ?? _data.CurrentAz);
            _exportData = LogicAbreProject.ArrangeProjectForExport(Dc.AccessControl.ProgramMode, _data, currentAz, _selectedAbreAmBl,
                Dc.Config, _ep, _ae);
        }

        /// <summary>
        /// While exporting, Cancel only signals the token, and the worker tasks observe it through
        /// _ae.Ct.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (_exporting)
            {
                _ae.Cts.Cancel();
                return;
            }
            Close();
        }

        /// <summary>
        /// Resets both collectors and the auto-correct flag so that a repeated OK click starts from
        /// scratch.
        /// </summary>
        private void SetPreExportFormState()
        {
            _autoCorrect = false;
            _ae.Clear();
            _aeAutocorrect.Clear();

            textBoxErrorProtocol.Clear();
            textBoxErrorProtocol.ScrollBars = ScrollBars.None;
            buttonErrorReport.Enabled = false;
        }

        /// <summary>
        /// Clearing DialogResult and the form's CancelButton means that neither a click nor Escape
        /// closes the form while work runs; a click cancels instead.
        /// </summary>
        private void SetStartExportFormState()
        {
            buttonOkay.Enabled = false;
            buttonCancel.Text = Properties.Resources.FormReExport_TextCancel;
            buttonCancel.DialogResult = DialogResult.None;
            toolStripProgressBar.MarqueeAnimationSpeed = 30;
            toolStripProgressBar.Visible = true;
            _exporting = true;
            CancelButton = null;
        }

        /// <summary>
        /// Restores the idle state that SetStartExportFormState changed, and highlights the
        /// protocol by outcome.
        /// </summary>
        private void SetFinishExportFormState(bool success)
        {
            buttonOkay.Enabled = true;
            buttonCancel.Text = Properties.Resources.FormReExport_TextClose;
            buttonCancel.DialogResult = DialogResult.Cancel;
            toolStripProgressBar.MarqueeAnimationSpeed = 0;
            toolStripProgressBar.Visible = false;
            _exporting = false;
            CancelButton = buttonCancel;
            FormUtils.HighlightTextbox(textBoxErrorProtocol, success, false);
        }

        /// <summary>
        /// The file name and folder are set after the reset, so they override whatever the reset
        /// left in the dialog.
        /// </summary>
        private void SetSaveDialog()
        {
            // Reset save dialog to the norm
            FormUtils.SetFileDialogReToNorm(saveFileDialog, Properties.Resources.FormReExport_TitleDtrExport, _ep);

            // Filename
            saveFileDialog.FileName = _data.Id.ExportFilename;
            // Initial dir
            saveFileDialog.InitialDirectory =
                ConfigLoadHandler.GetStandardDtrOutputPath(_data.ProjektDirectoryPath, Dc.ConfigPrg, Dc.Config);
        }

        /// <summary>
        /// Skipped while SetForm binds the options; otherwise the general options are rebuilt from
        /// the updated _ep.
        /// </summary>
        private void AvaExportOptionsOnA2063SchemaChanged(object sender, EventArgs e)
        {
            if (_formIsLoading)
                return;
            reGeneralOptions.InitControl(_ep, _rechnung);
        }

        /// <summary>
        /// Errors raised inside the options control are appended to the protocol.
        /// </summary>
        private void AvaExportOptionsOnReportAvaError(object sender, EventArgsTyped<AvaError> e)
        {
            e.Value.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol, true);
        }

        #endregion

        #region ProgressChanged

        /// <summary>
        /// Raised from the worker thread, hence Invoke. Percentage 100 marks a section header
        /// framed by dashes. Error, warning and information messages go to the protocol, and
        /// everything else updates the status bar.
        /// </summary>
        private void ProgressChanged(object sender, EventArgs e)
        {
            // Events from other senders are ignored.
            var progress = sender as AvaError.Progress<AeProgress>;
            if (progress != null)
            {
                Invoke(new Action(() =>
                {
                    if (progress.Value.Percentage == 100)
                    {
                        textBoxErrorProtocol.AppendText("------------------------------------------------\r\n" +
                                               progress.Value.Message + "\r\n" +
                                               "------------------------------------------------\r\n");
                        textBoxErrorProtocol.Update();
                    }
                    else if (progress.Value.Id == MsgTypeId.Error ||
                             progress.Value.Id == MsgTypeId.Warning ||
                             progress.Value.Id == MsgTypeId.Information)
                    {
                        textBoxErrorProtocol.AppendText(progress.Value.Message + "\r\n");
                        textBoxErrorProtocol.Update();
                    }
                    else
                    {
                        // A percentage of -1 leaves the progress bar unchanged and only updates
                        // the text.
                        if (progress.Value.Percentage > -1)
                            toolStripProgressBar.Value = progress.Value.Percentage;

                        toolStripStatusLabel.Text = progress.Value.Message;
                        statusStrip.Update();
                    }
                }));
            }
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 4-column, 5-row table. The AmBl grid spans rows 0 and 1 on the left, and the
        /// Rechnung selector, general options and export options are stacked on the right. The
        /// protocol fills the stretching row 2 on the left, the buttons sit in row 3, and the
        /// status strip spans all columns in row 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.textBoxErrorProtocol = new SydanixTextBox();
            this.amBlSelectionGridControl = new AmBlSelectionGridControl();
            this.buttonCancel = new AvaButton();
            this.buttonOkay = new AvaButton();
            this.buttonErrorReport = new AvaButton();
            this.statusStrip = new StatusStrip();
            this.toolStripProgressBar = new ToolStripProgressBar();
            this.toolStripStatusLabel = new AvaStatusLabel();
            this.groupBox1 = new GroupBox();
            this.reGeneralOptions = new ReGeneralOptions();
            this.groupBox2 = new GroupBox();
            this.avaExportOptions = new AvaExportOptionsAbre();
            this.rechnungControl = new RechnungControl();
            this.saveFileDialog = new SaveFileDialog();
            this.tableLayoutPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 284F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.Controls.Add(this.textBoxErrorProtocol, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.amBlSelectionGridControl, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.buttonOkay, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.buttonErrorReport, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.statusStrip, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.groupBox1, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.groupBox2, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.rechnungControl, 2, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
            this.tableLayoutPanel.MinimumSize = new System.Drawing.Size(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 208F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 69F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(846, 451);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // textBoxErrorProtocol
            // 
            this.textBoxErrorProtocol.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel.SetColumnSpan(this.textBoxErrorProtocol, 2);
            this.textBoxErrorProtocol.Dock = DockStyle.Fill;
            this.textBoxErrorProtocol.Location = new System.Drawing.Point(4, 280);
            this.textBoxErrorProtocol.Margin = new Padding(3, 3, 3, 3);
            this.textBoxErrorProtocol.Multiline = true;
            this.textBoxErrorProtocol.Name = "textBoxErrorProtocol";
            this.textBoxErrorProtocol.ReadOnly = true;
            this.textBoxErrorProtocol.TabIndex = 12;
            // 
            // amBlSelectionGridControl
            // 
            this.tableLayoutPanel.SetColumnSpan(this.amBlSelectionGridControl, 2);
            this.amBlSelectionGridControl.ControlIsLoading = false;
            this.amBlSelectionGridControl.Dock = DockStyle.Fill;
            this.amBlSelectionGridControl.Location = new System.Drawing.Point(5, 3);
            this.amBlSelectionGridControl.Margin = new Padding(5, 3, 5, 3);
            this.amBlSelectionGridControl.Name = "amBlSelectionGridControl";
            this.tableLayoutPanel.SetRowSpan(this.amBlSelectionGridControl, 2);
            this.amBlSelectionGridControl.ShowAllAmBl = false;
            this.amBlSelectionGridControl.ShowColEditMode = false;
            this.amBlSelectionGridControl.Size = new System.Drawing.Size(446, 271);
            this.amBlSelectionGridControl.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(629, 401);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Anchor = AnchorStyles.Left;
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Schließen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonOkay
            // 
            this.buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonOkay.Location = new System.Drawing.Point(523, 401);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.Role = ButtonRole.Primary;
            this.buttonOkay.TabIndex = 2;
            this.buttonOkay.Text = "Datei schreiben ...";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new EventHandler(this.buttonOkay_Click);
            // 
            // buttonErrorReport
            // 
            this.buttonErrorReport.Location = new System.Drawing.Point(3, 401);
            this.buttonErrorReport.Name = "buttonErrorReport";
            this.buttonErrorReport.Anchor = AnchorStyles.Left;
            this.buttonErrorReport.TabIndex = 13;
            this.buttonErrorReport.Text = "Protokoll ...";
            this.buttonErrorReport.UseVisualStyleBackColor = true;
            // 
            // statusStrip
            // 
            this.tableLayoutPanel.SetColumnSpan(this.statusStrip, 4);
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripProgressBar,
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 429);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new Padding(1, 0, 16, 0);
            this.statusStrip.Size = new System.Drawing.Size(732, 22);
            this.statusStrip.TabIndex = 14;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(117, 16);
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.ClearTimeMs = 3500;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // groupBox1
            // 
            this.tableLayoutPanel.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.reGeneralOptions);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(460, 211);
            this.groupBox1.Margin = new Padding(3, 3, 3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(4, 3, 4, 3);
            this.groupBox1.Size = new System.Drawing.Size(268, 63);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Exportgrundlagen";
            // 
            // reGeneralOptions
            // 
            this.reGeneralOptions.Dock = DockStyle.Fill;
            this.reGeneralOptions.Location = new System.Drawing.Point(4, 19);
            this.reGeneralOptions.Margin = new Padding(5, 3, 5, 3);
            this.reGeneralOptions.MaximumSize = new System.Drawing.Size(0, 0);
            this.reGeneralOptions.Name = "reGeneralOptions";
            this.reGeneralOptions.Size = new System.Drawing.Size(257, 41);
            this.reGeneralOptions.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.tableLayoutPanel.SetColumnSpan(this.groupBox2, 2);
            this.groupBox2.Controls.Add(this.avaExportOptions);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(460, 280);
            this.groupBox2.Margin = new Padding(3, 3, 3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(4, 3, 4, 3);
            this.groupBox2.Size = new System.Drawing.Size(268, 115);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Erweiterte Export-Optionen";
            // 
            // avaExportOptions
            // 
            this.avaExportOptions.Dock = DockStyle.Fill;
            this.avaExportOptions.Location = new System.Drawing.Point(4, 19);
            this.avaExportOptions.Margin = new Padding(3, 3, 3, 3);
            this.avaExportOptions.Name = "avaExportOptions";
            this.avaExportOptions.Size = new System.Drawing.Size(260, 93);
            this.avaExportOptions.TabIndex = 0;
            // 
            // rechnungControl
            // 
            this.rechnungControl.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.SetColumnSpan(this.rechnungControl, 2);
            this.rechnungControl.Dock = DockStyle.Fill;
            this.rechnungControl.Location = new System.Drawing.Point(461, 3);
            this.rechnungControl.Margin = new Padding(5, 3, 5, 3);
            this.rechnungControl.Name = "rechnungControl";
            this.rechnungControl.Size = new System.Drawing.Size(266, 202);
            this.rechnungControl.TabIndex = 17;
            // 
            // FormReExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 451);
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new Padding(4, 3, 4, 3);
            this.MinimumSize = new System.Drawing.Size(854, 490);
            this.Name = "FormReExport";
            this.Text = "Rechnungs-Datenträger exportieren";
            this.Load += new EventHandler(this.FormExportOnRe_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
