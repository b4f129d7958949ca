/*
 * Runs a dialog that imports a bill of quantities (LV), tenderer price data, or both from a
 * data-exchange file into the current project. The constructor prepares ImportParams.
 * LoadContentAsync lays out the options and calls OpenFile, which either previews a GAEB XML file
 * through AnalyseGaebFile or builds an LvImporter and runs its pre-import on a worker thread.
 * Pressing OK copies the controls into ImportParams via SaveForm, re-creates the importer, runs it
 * in the background and passes the result to ImportDone. ImportDone's TryCommitImport applies the
 * result to Dc and restores project, config, price tables and selected tenderer if the commit does
 * not complete. One AvaError collects errors and progress for the whole dialog, while
 * _previewBusy, _importTask and _closeAfterPreview stop the buttons and closing from overlapping a
 * running preview or import.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.External;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.FileOperations.Dtr.Internal;
using LanbeVio.FileOperations.Dtr.Gaeb;
using LanbeVio.FileOperations.Dtr.Gaeb.Xml;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary;
using AVALibrary.General;
using AVALibrary.ExchangeUi;
using AVAUI.Properties;

namespace AVAUI.ImportExport
{
    /// <summary>
    /// Modal import dialog built on AvaForm; it keeps the chosen options in _importParams and
    /// reports results in textBoxErrorProtocol and the status strip.
    /// </summary>
    public class FormLvImport : AvaForm
    {
        #region Init and Event Handling

        /// <summary>
        /// Passed by ref to FormLvImportUnknownOrigin, so any instance that dialog assigns is
        /// written back into this field and is visible to whoever reads it afterwards.
        /// </summary>
        public FormLangtextView FormLangtext;
        /// <summary>
        /// Created by InitImporter, which first calls Done on any previous instance; it is null
        /// when initialisation fails or the Excel mapping dialog is cancelled.
        /// </summary>
        private LvImporter _lvImporter;
        /// <summary>
        /// Optional; it is only forwarded to FormProjectSaveDialog.HandleProjectClosing when an LV
        /// import is about to replace the current project.
        /// </summary>
        private readonly IAbrechnungCommands _abrechnung;
        /// <summary>
        /// Shared option set: filled in the constructor, overwritten from the controls by SaveForm,
        /// and read by the importer, CommitImportData and TryCommitImport.
        /// </summary>
        private readonly ImportParams _importParams;
        /// <summary>
        /// Holds the running InitImporterAsync or RunImportAsync task. While it is not completed,
        /// OK and file selection are ignored, and a close request becomes a cancellation request
        /// instead.
        /// </summary>
        private Task _importTask;
        /// <summary>
        /// Single error collector and progress source for the dialog; it is cleared before each
        /// file analysis and each OK, and its progress reports reach ProgressChanged.
        /// </summary>
        private readonly AvaError _ae;

        /// <summary>
        /// All three update events are raised only at the end of a successful ImportDone, after the
        /// project has been marked dirty.
        /// </summary>
        public event EventHandler PreisanteileChanged;
        /// <summary>
        /// Raised after a successful commit, only when the importer is an InternalLvImporter that
        /// reports an available Abrechnung.
        /// </summary>
        public event EventHandler LoadAbre;
        public event EventHandler UpdateFormMain, UpdateFormMainSpiegel;

        /// <summary>
        /// Reads a localized string from this form's resources; a new ComponentResourceManager is
        /// built on every call.
        /// </summary>
        private static string FormText(string key) =>
            new System.ComponentModel.ComponentResourceManager(typeof(FormLvImport)).GetString(key);

        /// <summary>
        /// Sets up the import options and the target tenderer; the file itself is analysed later,
        /// in LoadContentAsync.
        /// </summary>
        public FormLvImport(DataControl dc, ref FormLangtextView formLangtext, DataExchangeFileFormat norm, string file, IAbrechnungCommands abrechnung = null) : base(dc)
        {
            InitializeComponent();
            _abrechnung = abrechnung;
            EnableLoading(FormText("LoadingTitle"));
            _importTask = null;
            FormLangtext = formLangtext;
            // Options are derived from the current project's positions and the chosen exchange
            // format.
            _importParams  = ImportParams.InitImportParams(dc, dc.Project.Positions, norm);
            // For every format except GAEB XML, a price mirror is created up front when tenderers
            // go into it, so CurrentBieter can be read next. For GAEB XML the Spiegel may stay
            // null, and SelectedBieter then becomes null through the null-conditional.
            if(norm != DataExchangeFileFormat.GaebXml && _importParams.InsertBieterToSpiegel && Dc.Project.Spiegel == null)
                dc.Project.Spiegel = new PreisSpiegel(dc.Project);
            // Target tenderer: the mirror's current tenderer in mirror mode, otherwise the
            // project's local tenderer.
            _importParams.SelectedBieter = _importParams.InsertBieterToSpiegel ? dc.Project.Spiegel?.CurrentBieter : dc.Project.LocalBieter;
            // May be null or empty; OpenFile then asks the user for a file.
            _importParams.FilePath = file;

            // When set, _cancelClose vetoes exactly one close in FormLvImport_FormClosing and then
            // resets itself.
            _cancelClose   = false;
            _ae            = new AvaError(@"LV-Import");
            // Progress reports from _ae, including those raised by worker threads, are routed to
            // ProgressChanged.
            _ae.InitProgressReport(ProgressChanged);
            _ae.InitExternalHandlingForm(new AeFormCallback(Dc, buttonCancel, buttonErrorReport));

            // The Bieter is only kept, if the Bieter has Preise or importParams sets InsertBieterToSpiegel!
            if(!_importParams.InsertBieterToSpiegel && _importParams.SelectedBieter.ProjectPreise.Count == 0)
                _importParams.SelectedBieter = null;
        }

        /// <summary>
        /// Runs three loading steps: lay out the options, analyse the file, and fill the preview.
        /// If OpenFile returns false, for example because the file dialog was cancelled or the
        /// importer failed to initialise, the form closes before any options are shown.
        /// </summary>
        protected override async Task LoadContentAsync(AvaLoadingContext loading)
        {
            await loading.RunUiStepAsync(FormText("LoadingOptions"), () =>
            {
                _ae.Clear();
                // Only the AbisInternal format uses the row of extra file pickers; for other
                // formats row 1 is collapsed to height 0 and its group box is removed.
                if(_importParams.FileFormat != DataExchangeFileFormat.AbisInternal)
                {
                    tableLayoutPanel.RowStyles[1].Height = 0;
                    tableLayoutPanel.Controls.Remove(groupBoxAvaInternalImport);
                }
                else
                {
                    SetLayoutInternalImport();
                }

                // The preview starts without an imported project and is initialised again once the
                // importer has one.
                shortInfoDisplay.InitControl(Dc, null, ShortInfoDtr.Mode.Lv);
            });

            // This empty UI step only shows the analysis caption; the analysis itself runs in
            // OpenFile with the loading token, so cancelling the loading also cancels the
            // analysis.
            await loading.RunUiStepAsync(FormText("LoadingAnalysis"), () => { });
            if(!await OpenFile(_ae, loading.CancellationToken))
            {
                Close();
                return;
            }

            await loading.RunUiStepAsync(FormText("LoadingPreview"), () =>
            {
                // _lvImporter is still null for GAEB XML, where AnalyseGaebFile has already filled
                // the preview from its own reader.
                shortInfoDisplay.InitControl(Dc, _lvImporter?.Project, ShortInfoDtr.Mode.Lv);
                // LV import stays available unless the configuration locks it in the Preisspiegel
                // module while the project already has positions.
                checkBoxImportProject.Enabled = !Dc.ConfigPrg.LockPreisspiegelLvDatenImport || Dc.Project.Positions.Count == 0 || 
                                          Dc.CurrentModule != ProgramModule.Preisspiegel;
                SetForm();
            });
        }

        /// <summary>
        /// Set by buttonCancel_Click while an import runs and consumed by FormLvImport_FormClosing.
        /// </summary>
        private bool _cancelClose;

        #endregion

        #region Methods

        /// <summary>
        /// Makes sure a file path exists, then analyses the file, and returns whether the dialog
        /// should stay usable. It returns false when the file dialog is cancelled, when importer
        /// initialisation reports errors, or when a GAEB preview is cancelled or a close is
        /// pending. It returns true even when the analysis found errors; those only disable OK
        /// through NoImportPossible.
        /// </summary>
        private async Task<bool> OpenFile(AvaError ae, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // With no preset path, or with a path cleared after a tenderer import, the user must
            // choose a file first.
            if(string.IsNullOrEmpty(_importParams.FilePath))
            {
                FormUtils.SetFileDialogLvToNorm(openFileDialog, @Resources.FormLvImport_openFileDialogTitle, _importParams);
                if(openFileDialog.ShowDialog(this) != DialogResult.OK)
                    return false;
                _importParams.FilePath = openFileDialog.FileName;
            }

            cancellationToken.ThrowIfCancellationRequested();
            ae.Title = @"LV-Import " + _importParams.FilePath;
            // GAEB XML has its own preview path and creates no importer here; the importer is
            // built only when OK is pressed.
            if (_importParams.FileFormat == DataExchangeFileFormat.GaebXml)
                return await AnalyseGaebFile(cancellationToken);

            InitImporter(ae);
            // Excel returns before the error check and the pre-import; its column mapping happens
            // in FormLvExcelImport after OK.
            if(_lvImporter is LvExcelImport)
                // Excel has a special dialog
                return true;

            // Either a reported initialisation error or a null importer ends the analysis with
            // false.
            if(!ae.ShowReportWhenError(Dc, @"Fehler bei der Initialisierung des Importers") || _lvImporter == null)
                return false;

            // The collector's source and token are swapped for a linked source for the length of
            // the pre-import and restored in the inner finally. A cancelled loading token
            // therefore reaches RunPreImport, and later work continues with the earlier token.
            using var cancellation       = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            var       previousCancellation = ae.Cts;
            var previousToken = ae.Ct;
            ae.InitCancelPossibility(cancellation);
            // While the loading overlay is active it already shows progress, so a separate
            // LengthyOperation window is created only when IsLoading is false, as for calls from
            // the file button or OK.
            LengthyOperation lengthyOp = IsLoading ? null : new LengthyOperation(Dc, ae);
            try
            {
                lengthyOp?.Show();
                ae.Report(0, @"Analysiere Datei...");
                try
                {
                    // RunPreImport runs on the thread pool; the token passed to Task.Run only
                    // keeps the delegate from starting if it is already cancelled.
                    await Task.Run(() => _lvImporter.RunPreImport(), cancellation.Token);
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch(OperationCanceledException) when(cancellationToken.IsCancellationRequested)
                {
                    // Cancellation of the caller's token propagates to LoadContentAsync. Any other
                    // exception, including a cancellation that comes only from the linked source,
                    // is recorded as an error, and the analysis summary is still shown.
                    throw;
                }
                catch(Exception ex)
                {
                    ae.OnError(_importParams.FilePath, ErrorType.Error, ex.Message);
                }
                finally
                {
                    lengthyOp?.Close();
                    ae.Cts = previousCancellation;
                    ae.Ct = previousToken;
                }

                ae.Report(0, @"Analyse abgeschlossen!");
                // IsSuccessful(true) decides whether OK may start an import; pre-import errors
                // disable OK but keep the form open with the protocol visible.
                _importParams.NoImportPossible = !ae.IsSuccessful(true);
                buttonOK.Enabled = !_importParams.NoImportPossible;
                ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
                shortInfoDisplay.ShowShortInfo(_importParams);
                return true;
            }
            finally
            {
                lengthyOp?.Dispose();
            }
        }

        /// <summary>
        /// True while a GAEB XML analysis or verification runs; it blocks OK and file selection and
        /// turns a close into a cancellation of the preview.
        /// </summary>
        private bool _previewBusy;

        /// <summary>
        /// Locks the options and OK while a preview task runs and shows a marquee bar. Leaving the
        /// busy state re-enables OK only if the last analysis allowed an import.
        /// </summary>
        private void SetPreviewBusy(bool busy)
        {
            _previewBusy = busy;
            shortInfoDisplay.Enabled = tableLayoutPanelOptions.Enabled = !busy;
            buttonOK.Enabled = !busy && !_importParams.NoImportPossible;
            if(busy && toolStripProgressBar.Style != ProgressBarStyle.Marquee)
                toolStripProgressBar.Style = ProgressBarStyle.Marquee;
            toolStripProgressBar.Visible = busy;
            // Leaving the busy state does not touch the status text, so a result message written
            // before the caller's finally block is kept.
            if(busy)
                toolStripStatusLabel.Text = FormText("GaebAnalysing");
        }

        /// <summary>
        /// Set when the user tries to close during a preview; the preview then drops its result and
        /// closes the form from its finally block.
        /// </summary>
        private bool _closeAfterPreview;
        /// <summary>
        /// Source of the running preview, kept so that FormClosing can cancel it; it is null when
        /// no preview runs.
        /// </summary>
        private CancellationTokenSource _previewCancellation;

        /// <summary>
        /// Reads GAEB XML pre-import information on a worker thread and applies it to ImportParams.
        /// State is reset first with NoImportPossible set to true, so a failed or cancelled read
        /// leaves import impossible. It returns false on cancellation or a pending close. Otherwise
        /// it returns true, including after a read exception, whose message is then written to the
        /// protocol.
        /// </summary>
        private async Task<bool> AnalyseGaebFile(CancellationToken cancellationToken = default)
        {
            _importParams.GaebPreImportInfo = null;
            _importParams.ShortInfo = new ImportShortInfo();
            _importParams.NoImportPossible = true;
            shortInfoDisplay.Clear();
            textBoxErrorProtocol.Clear();
            SetShortInfoDisplay(true);
            SetPreviewBusy(true);
            // Linked to the caller's token and published in _previewCancellation, so both the
            // loading overlay and a close request can stop the read.
            using var cancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            _previewCancellation = cancellation;
            // Uses its own collector instead of _ae, so preview messages are kept apart from
            // import errors.
            var errors = new AvaError(@"GAEB XML");
            errors.InitCancelPossibility(cancellation);
            try
            {
                // The path is copied into a local before the lambda runs on another thread.
                var path = _importParams.FilePath;
                var info = await Task.Run(() => GaebPreImportReader.Read(path, errors), cancellation.Token);
                cancellation.Token.ThrowIfCancellationRequested();
                // A close requested during the read takes priority, and the result is dropped
                // without being applied.
                if(_closeAfterPreview)
                    return false;
                info.ApplyTo(_importParams);
                shortInfoDisplay.ShowShortInfo(_importParams);
                errors.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
                // IsComplete also controls buttonOK_Click, which does not start a GAEB import
                // unless it is true.
                toolStripStatusLabel.Text = FormText(info.IsComplete ? "GaebAnalysisComplete" : "GaebAnalysisFailed");
                return true;
            }
            catch(OperationCanceledException)
            {
                return false;
            }
            catch(Exception exception)
            {
                errors.OnError(_importParams.FilePath, ErrorType.Error, exception.Message);
                errors.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
                return true;
            }
            finally
            {
                // The reference is cleared before the using statement disposes the source. Close
                // is posted with BeginInvoke so that it runs after SetPreviewBusy(false), when
                // FormClosing no longer vetoes it.
                _previewCancellation = null;
                SetPreviewBusy(false);
                if(_closeAfterPreview)
                    BeginInvoke(new Action(Close));
            }
        }
        
        /// <summary>
        /// Opens the analysed GAEB file through the pre-import info's OpenVerified on a worker
        /// thread and returns the stream. It returns null on cancellation, on an IO or access
        /// error, or when a close was requested; in that last case the opened stream is disposed.
        /// buttonOK_Click keeps the stream open for the whole import and reacts to null by
        /// analysing the file again.
        /// </summary>
        private async Task<FileStream> VerifyGaebFile()
        {
            SetPreviewBusy(true);
            // This source is not linked to any other token; only a close request, through
            // _previewCancellation, cancels it.
            using var cancellation = new CancellationTokenSource();
            _previewCancellation = cancellation;
            try
            {
                var stream = await Task.Run(() => _importParams.GaebPreImportInfo.OpenVerified(cancellation.Token), cancellation.Token);
                if(!_closeAfterPreview)
                    return stream;
                stream?.Dispose();
                return null;
            }
            catch(OperationCanceledException)
            {
                return null;
            }
            catch(Exception exception) when(exception is IOException || exception is UnauthorizedAccessException)
            {
                // IO and access errors replace the protocol text; other exceptions propagate to
                // buttonOK_Click.
                textBoxErrorProtocol.Text = exception.Message;
                return null;
            }
            finally
            {
                _previewCancellation = null;
                SetPreviewBusy(false);
                if(_closeAfterPreview)
                    BeginInvoke(new Action(Close));
            }
        }

        /// <summary>
        /// Brings the visibility, captions and checked states of the option controls in line with
        /// ImportParams; it runs after the preview and again after every import.
        /// </summary>
        private void SetForm()
        {
            Text = Resources.FormLvImportExport_FormTitleImport;
            Text += @" " + _importParams.FilePath;
            SetShortInfoDisplay(_importParams.SetShortInfo);

            // Internal imports with a known path prefill the companion file pickers from sibling
            // files.
            if(_importParams.FileFormat == DataExchangeFileFormat.AbisInternal && !string.IsNullOrEmpty(_importParams.FilePath))
            {
                // Vollständigerer Import
                HandleInternalFileNames();
            }

            // Option groups appear only for what the format can import; if neither the LV nor the
            // tenderer option applies, the whole options row collapses.
            groupBoxProject.Visible = groupBoxMenge.Visible = checkBoxImportProject.Visible = _importParams.ImportProjectAvailable;
            groupBoxBieterdaten.Visible = checkBoxImportBieter.Visible = _importParams.ImportBieterAvailable;

            bool anyVisible = _importParams.ImportProjectAvailable || _importParams.ImportBieterAvailable;
            tableLayoutPanelOptions.Visible = anyVisible;
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, 2, anyVisible);

            checkBoxCompatibilityMode.Visible = _importParams.CompatibilityModeAvailable;

            // In Kostenschaetzung the tenderer options are relabelled as price-data options.
            if(Dc.CurrentModule == ProgramModule.Kostenschaetzung)
            {
                checkBoxImportBieter.Text      = Resources.FormLvImport_KsLabelImportPricedata;
                radioButtonNewBieter.Text      = Resources.FormLvImport_KsLabelAllPrices;
                radioButtonInsertInBieter.Text = Resources.FormLvImport_KsLabelComplementPrices;
            }
            checkBoxPrevenUnitedOgImport.Visible = _importParams.PreventUnitedOgImportAvailable;

            // Properties des Forms mit _importParams-Properties synchronisieren
            checkBoxImportProject.Checked = Dc.Project.Positions.Count == 0;
            // The LV checkbox above defaults to checked only when the project has no positions;
            // the insert mode comes from ImportParams.
            radioButtonInsertInExistingProject.Checked = _importParams.InsertInProject;
            groupBoxMenge.Visible = radioButtonInsertInExistingProject.Checked;
            // Updating quantities is the default; adding them is selected only when it is both
            // requested and available.
            radioButtonUpdateMenge.Checked = true;
            radioButtonAddMenge.Enabled = radioButtonInsertInExistingProject.Checked && radioButtonInsertInExistingProject.Enabled && _importParams.AddMengenAvailable;
            radioButtonAddMenge.Checked = _importParams.AddMengen && _importParams.AddMengenAvailable;
            checkBoxImportBieter.Checked = _importParams.ImportBieter;
            radioButtonNewBieter.Checked = true;
            // Complementing an existing tenderer is allowed when tenderer import is on and either
            // no LV is imported or the LV is inserted into the existing project. The same
            // expression is repeated in the three CheckedChanged handlers below.
            radioButtonInsertInBieter.Enabled = checkBoxImportBieter.Checked && (!checkBoxImportProject.Checked || !checkBoxImportProject.Visible || radioButtonInsertInExistingProject.Checked && radioButtonInsertInExistingProject.Enabled);
            radioButtonInsertInBieter.Checked = _importParams.InsertInBieter && _importParams.InsertInBieterAvailable;
        }

        /// <summary>
        /// Shows or hides the preview in row 0. GAEB XML uses a fixed 260 logical pixels scaled by
        /// DpiLayout.ScaleFactor.Height, for example 390 at a factor of 1.5; other formats use the
        /// control's baseline height. Hiding sets the height to 0 and removes the control.
        /// </summary>
        private void SetShortInfoDisplay(bool set)
        {
            tableLayoutPanel.RowStyles[0].Height = set ? (_importParams.FileFormat == DataExchangeFileFormat.GaebXml ? 260f * DpiLayout.ScaleFactor.Height : DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, shortInfoDisplay)) : 0;

            // Adding and removing are both guarded by Contains, so repeated calls never add the
            // control twice.
            if(!set && tableLayoutPanel.Controls.Contains(shortInfoDisplay))
            {
                tableLayoutPanel.Controls.Remove(shortInfoDisplay);
                return;
            }

            if(set && !tableLayoutPanel.Controls.Contains(shortInfoDisplay))
                tableLayoutPanel.Controls.Add(shortInfoDisplay);
        }

        /// <summary>
        /// The GAEB XML row height depends on the scale factor, so it is recomputed whenever the
        /// DPI layout is applied again; the null-conditional covers calls made before _importParams
        /// is assigned.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();
            if(_importParams?.FileFormat == DataExchangeFileFormat.GaebXml)
                SetShortInfoDisplay(true);
        }

        /// <summary>
        /// Copies the control states into ImportParams. Each option counts only if its control is
        /// also visible, and radio buttons must also be enabled, so hidden options are saved as
        /// off. AbisInternal always imports the LV.
        /// </summary>
        private void SaveForm()
        {
            _importParams.ImportLv = checkBoxImportProject.Checked && checkBoxImportProject.Visible || _importParams.FileFormat == DataExchangeFileFormat.AbisInternal;
            _importParams.InsertInProject = radioButtonInsertInExistingProject.Checked && groupBoxProject.Visible && groupBoxProject.Enabled;
            _importParams.AddMengen = radioButtonAddMenge.Checked && radioButtonAddMenge.Enabled && groupBoxMenge.Visible && groupBoxMenge.Enabled;
            _importParams.ImportBieter = checkBoxImportBieter.Checked && checkBoxImportBieter.Visible;
            _importParams.InsertInBieter = radioButtonInsertInBieter.Checked && radioButtonInsertInBieter.Enabled && _importParams.ImportBieter;
            _importParams.PreventUnitedImport = checkBoxPrevenUnitedOgImport.Checked && checkBoxPrevenUnitedOgImport.Visible;
            _importParams.CompatibilityMode = checkBoxCompatibilityMode.Checked && checkBoxCompatibilityMode.Visible;

            // Internal imports also take their file paths from the picker rows.
            if(_importParams is ImportParamsInternal ipi)
                SaveFormInternalImport(ipi);
        }

        /// <summary>
        /// Runs the full import. For GAEB XML it first verifies the analysed file again and keeps
        /// the returned stream open until the end. It then saves the options, opens a file if
        /// needed, confirms closing the current project, initialises and runs the importer in the
        /// background, and commits through ImportDone.
        /// </summary>
        private async void buttonOK_Click(object sender, EventArgs e)
        {
            // Re-entry guard: the click is ignored during loading, during a preview, and while an
            // import task is running.
            if(IsLoading || _previewBusy || (_importTask != null && !_importTask.IsCompleted))
                return;
            // GAEB XML needs a complete analysis before it can be imported.
            if(_importParams.FileFormat == DataExchangeFileFormat.GaebXml && _importParams.GaebPreImportInfo is not { IsComplete: true })
                return;
            // sourceLease stays open until the finally block at the end of this method, on every
            // return path.
            var sourceLease = _importParams.FileFormat == DataExchangeFileFormat.GaebXml ? await VerifyGaebFile() : null;
            try
            {
                if(_closeAfterPreview)
                    return;
                // A null lease means verification failed or was cancelled; the file is analysed
                // again and the user has to press OK once more.
                if(_importParams.FileFormat == DataExchangeFileFormat.GaebXml && sourceLease == null)
                {
                    await AnalyseGaebFile();
                    if(!_closeAfterPreview)
                        toolStripStatusLabel.Text = FormText("GaebFileChanged");
                    return;
                }
                // Errors from earlier runs are cleared before the options are saved, so the later
                // success check only sees this run.
                _ae.Clear();
                SaveForm();
            // If internal import has also no Abrechnung, OpenFile was not executed yet.
            if(string.IsNullOrEmpty(_importParams.FilePath) && InternalLvImportHasAlsoNoAbrechnung())
                if(!await OpenFile(_ae))
                    return;

            // With both options off or hidden there is nothing to import.
            if(!_importParams.ImportLv && !_importParams.ImportBieter)
            {
                FormUtils.ShowMessageBoxWarning(@"Keine Aktion ausgewählt!");
                return;
            }

            // Parameter passten, Datei wurde einmal geöffnet!
            // LV-Daten in GALBERIX-Projekt öffnen:
            // Wenn "Neues Projekt eröffnen" ausgewählt ist und ein GALBERIX Projekt noch unverändert ist,
            // wird direkt geöffnet, ansonsten wird eine Sicherheitsabfrage angezeigt
            if(_importParams.ImportLv && !_importParams.InsertInProject && !FormProjectSaveDialog.HandleProjectClosing(Dc, ProjectTreeBrowser.GetModeFromModule(Dc.CurrentModule), _abrechnung))
                return;

            // Locks the options, hides the report button and clears the protocol before any work
            // starts.
            SetFormImportStart();
            _ae.Report(2, string.Format(Resources.FormLvImport_ProgressInitializingImportFileX, _importParams.FilePath));

            // A marquee runs while the importer initialises, since that phase reports no
            // percentage; it is switched back to Continuous before the import.
            toolStripProgressBar.Style = ProgressBarStyle.Marquee;

            Exception importError = null;
            try
            {
                // Stored in _importTask so that OK, file selection and closing can see that
                // initialisation is running.
                _importTask = InitImporterAsync(_ae);
                await _importTask;

                // Excel needs its mapping dialog; cancelling it discards the importer, and the run
                // ends as failed.
                if(_lvImporter is LvExcelImport lvExcelImport)
                    using(var formLvExcelImport = new FormLvExcelImport(Dc, _importParams.FilePath, lvExcelImport, _ae))
                        if(formLvExcelImport.ShowDialog() != DialogResult.OK)
                            _lvImporter = null;
                if(_lvImporter == null)
                {
                    SetFormImportDone(false);
                    return;
                }
            }
            catch(Exception exception)
            {
                // The exception is recorded and then reported by ShowReportWhenError below.
                _ae.OnError(@"Initialisierung Importer", ErrorType.Error, exception.Message);
            }

            toolStripProgressBar.Style = ProgressBarStyle.Continuous;

            // Stops here if initialisation produced errors.
            if(!AvaError.ShowReportWhenError(Dc, @"Fehler bei der Initialisierung des Importers", _ae))
            {
                SetFormImportDone(false);
                return;
            }

            _ae.Report(10, string.Format(Resources.FormLvImport_ProgressStartingImportOfFileX, _importParams.FilePath));

            try
            {
                // An exception is kept and passed to ImportDone, which includes its message in the
                // failure box.
                _importTask = RunImportAsync(_ae);
                await _importTask;
            }
            catch(Exception exception)
            {
                importError = exception;
            }

            var success = ImportDone(_ae, importError);
            SetFormImportDone(success);
            }
            finally
            {
                // Releases the verified GAEB stream only after the import and commit have
                // finished.
                sourceLease?.Dispose();
            }
        }

        /// <summary>
        /// True for non-internal imports, and for internal imports without an Abrechnung path. In
        /// those cases buttonOK_Click calls OpenFile when the main path is empty, for example after
        /// a tenderer import has cleared it.
        /// </summary>
        private bool InternalLvImportHasAlsoNoAbrechnung()
        {
            return _importParams is not ImportParamsInternal ipi || string.IsNullOrEmpty(ipi.AbrePath);
        }

        /// <summary>
        /// During a preview the form is closed, and FormClosing turns that into a cancellation.
        /// During an import the next close is marked to be vetoed. Otherwise the form simply
        /// closes.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if(_previewBusy)
            {
                Close();
                return;
            }
            if(_importTask != null && !_importTask.IsCompleted)
                _cancelClose = true;
            else
                Close();
        }

        /// <summary>
        /// Prepares the UI for a run: options locked, report button hidden, protocol cleared and OK
        /// disabled.
        /// </summary>
        private void SetFormImportStart()
        {
            shortInfoDisplay.Enabled           = false;
            tableLayoutPanelOptions.Enabled    = false;
            buttonErrorReport.Visible          = false;               // ErrorReport off
            toolStripProgressBar.Visible       = true;                // Progress Bar on
            buttonCancel.Text                  = Resources.DefaultCancelButton;
            textBoxErrorProtocol.Clear();
            buttonOK.Enabled                   = false;               // deactivate Button buttonOK

            toolStripStatusLabel.Text          = "";
            toolStripProgressBar.MarqueeAnimationSpeed = 40;
            // buttonOK_Click switches the bar to Marquee right after this method returns.
            toolStripProgressBar.Style = ProgressBarStyle.Continuous;
        }

        /// <summary>
        /// After the collector's cancellation has been reset, builds the importer on a worker
        /// thread. A cancellation that stops the task from starting is recorded as an error instead
        /// of being thrown; other exceptions reach buttonOK_Click.
        /// </summary>
        private async Task InitImporterAsync(AvaError ae)
        {
            // CancellationToken ueberschreiben, wenn geoeffnet wurde und in Import mit Button OK aufgerufen wird.
            ae.InitCancelPossibility();
            ae.Title = @"LV-Import " + _importParams.FilePath;

            var   importInitTask = Task.Run(() => InitImporter(ae), ae.Ct);

            try
            {
                await importInitTask;
            }
            catch(OperationCanceledException oce)
            {
                ae.OnError(@"LV-Import", ErrorType.Error, oce.Message);
            }
        }

        /// <summary>
        /// Releases any previous importer through Done before replacing it. It is called both by
        /// OpenFile for the analysis and by InitImporterAsync on OK, so every OK starts from a new
        /// importer.
        /// </summary>
        private void InitImporter(AvaError ae)
        {
            _lvImporter?.Done();
            _lvImporter = LvImporter.InitialiseLvImporter(Dc, _importParams, ae);
        }

        /// <summary>
        /// Same pattern as InitImporterAsync: a cancellation before the task starts becomes an
        /// error entry, and other exceptions propagate.
        /// </summary>
        private async Task RunImportAsync(AvaError ae)
        {
            var runImportTask = Task.Run(() => RunImport(ae), ae.Ct);

            try
            {
                await runImportTask;
            }
            catch(OperationCanceledException oce)
            {
                ae.OnError(@"LV-Import", ErrorType.Error, oce.Message);
            }
        }

        private void RunImport(AvaError ae)
        {
            _lvImporter.Run();
        }

        /// <summary>
        /// Moves the imported data into Dc.Project, which TryCommitImport has already set to the
        /// working project. LV data is merged through LogicLvmMerge or replaces the project, after
        /// which taxes and Preisanteil names are compared. Tenderer data goes into a new or an
        /// existing tenderer, and the imported project is finalised at the end on every path.
        /// </summary>
        private void CommitImportData(AvaError ae)
        {
            // United-import settings are derived from both projects before anything is merged.
            _importParams.SetUnitedImport(Dc.Project, _lvImporter.Project);
            if(_importParams.ImportLv)
            {
                if(_importParams.InsertInProject)
                {
                    ae.Report(95, "Projekt wird eingefügt ...");
                    MergeParams             mergeParams = new(_importParams);
                    LogicLvmMerge           lvmadCalc = new(ae, Dc.Project, _lvImporter.Project);
                    // Merging happens only when CheckProjectMergePossibility accepts both
                    // projects; otherwise nothing is merged.
                    if(LogicLvmMerge.CheckProjectMergePossibility(Dc.Project, _lvImporter.Project, ae))
                    {
                        lvmadCalc.MergeProjects(mergeParams, LogicLvmMerge.Mode.Merge);
                        if(ae.IsSuccessful())
                            lvmadCalc.MergeProjects(mergeParams, LogicLvmMerge.Mode.Merge);
                    }
                }
                else
                    Dc.Project = _lvImporter.Project;
                // These comparisons run after both merge and replace.
                Dc.Config.Taxes.CompareCompliment(_lvImporter.PrjConfig.Taxes, ae);
                Dc.Config.PreisanteilNames.CompareCompliment(_lvImporter.PrjConfig.PreisanteilNames, ae);
            }

            if(_importParams.ImportBieter)
            {
                // Applies when a new tenderer is added outside the mirror, outside
                // Kostenschaetzung, and the working project is not the imported one. The
                // tenderer-specific gaps are stripped from every Leistungsposition first.
                if(!_importParams.InsertInBieter && !_importParams.InsertBieterToSpiegel
                   && Dc.CurrentModule != ProgramModule.Kostenschaetzung && Dc.Project != _lvImporter.Project)
                {
                    // Projekt wird gerade überschrieben ohne Bieter LNK-Lücken ins Projekt zu übernehmen
                    foreach(Position pos in Dc.Project.Positions)
                    {
                        if(pos is LeistungsPosition lPos)
                            lPos.Positionsluecken = LogicProject.RemoveBieterLuecken(lPos.Positionsluecken);
                    }
                }

                // Mirror mode needs a Spiegel on the working project, which may be a copy or the
                // imported project.
                if(_importParams.InsertBieterToSpiegel && Dc.Project.Spiegel == null)
                    Dc.Project.Spiegel = new PreisSpiegel(Dc.Project);
                // Target tenderer: the selected mirror tenderer or the local tenderer when
                // complementing, and null when a new tenderer is created.
                BieterClass bieterClass = LogicProject.InsertBieterInProjectFromNewProject(Dc,
                                                                                           Dc.Project,
                                                                                           _lvImporter.Project,
                                                                                           ae,
                                                                                           _importParams.InsertInBieter ? _importParams.InsertBieterToSpiegel ? _importParams.SelectedBieter : Dc.Project.LocalBieter : null,
                                                                                           _importParams,
                                                                                           -1);
                // The returned tenderer becomes the selection; ImportDone uses it for its messages
                // and treats null as a cancelled tenderer import.
                _importParams.SelectedBieter = bieterClass;
                // In Kostenschaetzung, each imported price whose position exists becomes a project
                // estimate. When complementing, an existing non-empty estimate is kept.
                if(Dc.CurrentModule == ProgramModule.Kostenschaetzung && _importParams.SelectedBieter != null)
                {
                    foreach(PositionPreis pp in _importParams.SelectedBieter.ProjectPreise)
                    {
                        if(Dc.Project.Positions.Contains(pp.Index))
                        {
                            var         pos     = Dc.Project.Positions[pp.Index];
                            SchaetzDatenPreisProjekt sdpJemals = new(pos);
                            sdpJemals.SetPreis(pp, Dc.Config.PreisIndexes);
                            if(!_importParams.InsertInBieter || Dc.Prt.GetSchaetzDatenPreis(Dc.Project, pos, Dc.Ptm.GetPositionstextStamm(pos, _ae) != null).IsEmpty()
)
                                Dc.Project.ProjektSchaetzpreise[pp.Index] = sdpJemals;
                        }
                    }
                }

            }
            else
            {
                // An LV-only import from a non-internal importer receives an empty local tenderer
                // in the configured currency.
                if(_importParams.ImportLv && _lvImporter is not InternalLvImporter)
                {
                    // No Bieter exists, so no taxes can be assigned to the project (important for Xml and Exlc import)
                    _lvImporter.Project.LocalBieter = new BieterClass {Currency = Dc.Config.Currency };
                }
            }

            LvImporter.FinalizeImportedProject(_lvImporter.Project, ae);
        }

        /// <summary>
        /// Handles progress reports from any thread by marshalling them with Invoke, which blocks
        /// the reporting thread until the UI has handled the report. Reports are ignored once the
        /// form is disposing or has no handle.
        /// </summary>
        private void ProgressChanged(object sender, EventArgs e)
        {
            if(IsDisposed || Disposing || !IsHandleCreated)
                return;

            if(sender is not AvaError.Progress<AeProgress> progress)
                return;
            Invoke(new Action(() =>
            {
                // A report at 100 percent is framed by separator lines in the protocol; fatal,
                // error and warning messages are appended as lines. Other messages, except debug
                // warnings, update the status label and the bar; a percentage of -1 leaves the bar
                // unchanged.
                if(progress.Value.Percentage == 100)
                {
                    textBoxErrorProtocol.AppendText(@"------------------------------------------------" + Environment.NewLine
                                                    + progress.Value.DisplayMessage + Environment.NewLine
                                                    + @"------------------------------------------------" + Environment.NewLine);
                    textBoxErrorProtocol.Update();
                }
                else if(progress.Value.Id is MsgTypeId.Fatal or MsgTypeId.Error or MsgTypeId.Warning)
                {
                    textBoxErrorProtocol.AppendText(progress.Value.DisplayMessage + Environment.NewLine);
                    textBoxErrorProtocol.Update();
                }
                else if(progress.Value.Id != MsgTypeId.DebugWarning)
                {
                    if(progress.Value.Percentage > -1)
                        toolStripProgressBar.Value = progress.Value.Percentage;
                    toolStripStatusLabel.Text = progress.Value.DisplayMessage;
                    statusStripLvImport.Update();
                }
            }));
        }

        /// <summary>
        /// Logs the cancelled conversion as information, echoes it to the protocol, and returns
        /// false so callers can return its result directly.
        /// </summary>
        private bool ReportConversionCancelled(AvaError ae)
        {
            var componentResourceManager = new ComponentResourceManager(typeof(FormLvImport));
            var lvImportedCancelled = componentResourceManager.GetString("ConversionCancelled");
            ae.OnError(@"LV-Import", ErrorType.Information, lvImportedCancelled);
            textBoxErrorProtocol.AppendText(lvImportedCancelled + Environment.NewLine);
            return false;
        }

        /// <summary>
        /// Applies the import to a working state and restores the snapshot unless committed ends up
        /// true. For a new-project import the working project is the imported one with its config;
        /// otherwise it is a new LvProjectData built from the current project, with a copy of the
        /// current config. The Preisanteil dialogs can cancel the commit, and errors, cancellation
        /// and exceptions all lead to the rollback in the finally block.
        /// </summary>
        private bool TryCommitImport(AvaError ae)
        {
            var originalProject = Dc.Project;
            var originalConfig = Dc.Config;
            var originalCalculation = Dc.Prt.SelectedPreistabelleCalc;
            var originalEstimation = Dc.Prt.SelectedPreistabelleEst;
            var originalBieter = _importParams.SelectedBieter;
            // True when the LV is imported as a new project, meaning the imported project replaces
            // the current one.
            var insertImportIntoCurrentProject = _importParams.ImportLv && !_importParams.InsertInProject;
            var committed = false;
            try
            {
                ae.Ct.ThrowIfCancellationRequested();
                Dc.Project = insertImportIntoCurrentProject ? _lvImporter.Project : new LvProjectData(originalProject, true);
                Dc.Project.Varianten = (VariantengruppeCollection)Dc.Project.Varianten.ItemCopy();
                Dc.Config = new ProjectConfig(insertImportIntoCurrentProject ? _lvImporter.PrjConfig : originalConfig);

                if(_importParams.InsertBieterToSpiegel)
                    if(Dc.Project.Spiegel == null)
                        Dc.Project.Spiegel = new PreisSpiegel(Dc.Project);
                // The selected tenderer still belongs to the original project, so it is looked up
                // again by BieterNumber in the working project's mirror, or replaced by the
                // working project's local tenderer.
                if(_importParams.InsertInBieter)
                    _importParams.SelectedBieter = _importParams.SelectedBieter is BieterSpiegel spiegelBieter ? Dc.Project.Spiegel.BieterDictionary[spiegelBieter.BieterNumber] : Dc.Project.LocalBieter;

                // When inserting into an existing project the user may restrict Preisanteile;
                // declining ends the commit with false.
                if(_importParams.ImportLv && _importParams.InsertInProject && !ExternalFormCalls.PerformPreisanteilRestriction(Dc, ref Dc.Config.Preisanteile, null))
                    return ReportConversionCancelled(ae);

                // Imported prices and discounts are converted to the project's Preisanteile;
                // declining ends the commit with false.
                if(_importParams.ImportBieter && !ExternalFormCalls.DoPriceConversion(Dc, ref _lvImporter.PrjConfig.Preisanteile, Dc.Config.Preisanteile, null, _lvImporter.Project.LocalBieter.ProjectPreise, _lvImporter.Project.LocalBieter.Discounts, null))
                    return ReportConversionCancelled(ae);

                CommitImportData(ae);
                // Cancellation during CommitImportData throws into the catch and triggers the
                // rollback.
                ae.Ct.ThrowIfCancellationRequested();
                if(!ae.IsSuccessful())
                    return false;

                // For a new project, configuration and document tracking are initialised and the
                // change is completed. committed is set only inside the callback passed to
                // CompleteImportedProjectChange, so if that callback does not run, the finally
                // block restores the snapshot. An internal importer also publishes its working
                // files relative to the original project.
                if(insertImportIntoCurrentProject)
                {
                    FileHandler.InitializeProjectConfiguration(Dc, _lvImporter is not InternalLvImporter);
                    Dc.Project.DocumentTrack.Init(Globals.PathWorkDocuments, ae);
                    LogicProject.CompleteImportedProjectChange(Dc, Dc.Project, ae, _lvImporter is InternalLvImporter nativeImport ? () => nativeImport.PublishWorkingFiles(originalProject) : null, () =>
                    {
                        committed = true;
                        Dc.AbreData = new AbreProjectData();
                    });
                }
                else
                {
                    committed = true;
                }
                return true;
            }
            catch(Exception exception)
            {
                ae.OnError(exception, "", true);
                return false;
            }
            finally
            {
                // Restores all five snapshot values whenever nothing was committed, whether after
                // an exception, a cancellation or a false return.
                if(!committed)
                {
                    Dc.Project = originalProject;
                    Dc.Config = originalConfig;
                    Dc.Prt.SelectedPreistabelleCalc = originalCalculation;
                    Dc.Prt.SelectedPreistabelleEst = originalEstimation;
                    _importParams.SelectedBieter = originalBieter;
                }
            }
        }

        /// <summary>
        /// Evaluates a finished run: it prints errors, shows the failure box, lets the GAEB dialog
        /// confirm, commits, then writes success messages and raises the update events. It returns
        /// false on any failure, cancellation or declined dialog.
        /// </summary>
        private bool ImportDone(AvaError ae, Exception ex)
        {
            if(_lvImporter == null)
                return false;
            // Internal importers stay open until CompleteImport after the commit; all others are
            // released now.
            if(_lvImporter is not InternalLvImporter)
                _lvImporter.Done();

            if(!ae.IsEmpty())
            {
                ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
                buttonErrorReport.Visible = true;
            }
            // A failure shows the exception text if there is one; OK stays enabled so the user can
            // try again.
            if(ex != null || ae.Ct.IsCancellationRequested || !ae.IsSuccessful())
            {
                FormUtils.ShowMessageBoxError(Resources.FormLvImport_ImportFailed + "\r\n" + ex?.Message);
                toolStripStatusLabel.Text = Resources.FormLvImport_ImportFailed;
                buttonOK.Enabled = true;
                return false;
            }

            // For GAEB XML LV imports the user confirms in FormGaebImport; cancelling ends the run
            // before anything is committed.
            if(_lvImporter is LvGaebXmlImport xxmlImport &&  _importParams.ImportLv) 
                using(var formGaebImport = new FormGaebImport(Dc, _lvImporter.Project, xxmlImport.Gaeb, _importParams.ImportBieter))
                    if(formGaebImport.ShowDialog(this) != DialogResult.OK)
                        return false;

            // Je nach Konstellation wird die Konvertierung nicht übernommen (leeres Projekt, nur Preise werden übernommen, etc.)
            if(!TryCommitImport(ae))
                return false;

            if(_lvImporter is InternalLvImporter native)
                native.CompleteImport();
            if((_lvImporter as InternalLvImporter)?.AbrechnungAvailable == true)
                LoadAbre?.Invoke(this, EventArgs.Empty);
            // The list of insertable positions is built from the imported project and later
            // decides whether the unknown-origin dialog is offered.
            var  filteredPositionsList = LogicPos.CreateListOfInsertAblePositions(Dc, _lvImporter.Project, ae);
            if(ae.IsSuccessful(true))
                toolStripStatusLabel.Text = Resources.FormLvImportExport_MsgImportSuccess;

            if(_importParams.ImportLv)
                textBoxErrorProtocol.AppendText(_importParams.InsertInProject ? @"Der Datenträger wurde erfolgreich eingefügt!" + Environment.NewLine : @"Der Datenträger wurde erfolgreich eingelesen!" + Environment.NewLine);
            // Null when the selected tenderer is not a mirror tenderer; the messages then omit the
            // number or show a placeholder.
            var bieterSpiegel = _importParams.SelectedBieter as BieterSpiegel;
            if(_importParams.ImportBieter)
            {
                if(_importParams.SelectedBieter != null)
                {
                    if(_importParams.InsertInBieter)
                        textBoxErrorProtocol.AppendText(string.Format(Resources.FormLvImport_TendererXWasUpdatedByMedium,
                                                                       bieterSpiegel != null ? @" " + bieterSpiegel.BieterNumber : ""));
                    else
                        if(bieterSpiegel != null)
                    {
                        textBoxErrorProtocol.AppendText(string.Format(Resources.FormLvImport_TendererWasAddedUnderNumberX, 
                                                                       bieterSpiegel.BieterNumber));
                        // After a mirror tenderer has been added, OK is relabelled so the user can
                        // import further tenderers.
                        buttonOK.Text = Resources.FormLvImport_AdditionalBieters;
                    }

                    // Clearing the path makes the next OK open the file dialog through OpenFile,
                    // so another tenderer file can be chosen.
                    _importParams.FilePath = "";                                        // Imported && different Bieter
                }
                else
                    textBoxErrorProtocol.AppendText(string.Format(Resources.FormLvImport_ImportingOfTendererXWasCanceled,
                                                                   bieterSpiegel != null ? bieterSpiegel.BieterNumber.ToString() : @"(Anbotslegung)"));
            }

            // Positions from non-local Leistungsbücher are offered for handling only when the
            // texts folder is writable.
            if(_importParams.ImportLv && filteredPositionsList.Any(pos => pos.Leistungsbuch != null && !pos.Leistungsbuch.IsLocalLb())
                                      && FileHandler.TestFolderWriteAccess(Dc.ConfigSys.PathTexts))
            {
                using var formLvImportUnknownOrigin = new FormLvImportUnknownOrigin(Dc, Dc.Project, filteredPositionsList, ref FormLangtext);
                formLvImportUnknownOrigin.ShowDialog();
            }

            Dc.Project.IsDirty = true;                                    // set dirty-flag after check for local texts!!!
            PreisanteileChanged?.Invoke(this, EventArgs.Empty);
            UpdateFormMain?.Invoke(this, EventArgs.Empty);
            UpdateFormMainSpiegel?.Invoke(this, EventArgs.Empty);

            return true;
        }

        // Set all Forms to initial state
        private void SetFormImportDone(bool success)
        {
            shortInfoDisplay.Enabled           = true;                     // enable boxfileoptions
            tableLayoutPanelOptions.Enabled    = true;                     // Import Options
            //buttonErrorReport so visible as error occurs!

            buttonCancel.Text                  = Resources.DefaultCloseButton;                 // close-Button
            // OK is enabled again whatever the outcome, and SetForm then restores the option
            // states from ImportParams.
            buttonOK.Enabled                   = true;                     // activate Button buttonOK

            toolStripProgressBar.Style         = ProgressBarStyle.Continuous;       // prepare progressBar for internal use
            toolStripProgressBar.Visible       = false;

            toolStripStatusLabel.Text          = success? Resources.FormLvImportExport_MsgImportSuccess : Resources.FormLvImport_ImportFailed;

            SetForm();
            FormUtils.HighlightTextbox(textBoxErrorProtocol, success, false);
        }
        #endregion


        #region Event Handling

        /// <summary>
        /// Lets the user choose another file while the dialog is open. The current options are
        /// saved first so SetForm can restore them, and then the new file is analysed. The click is
        /// ignored while loading, previewing or importing.
        /// </summary>
        private async void shortInfoDisplay_ButtonFileClick(object sender, EventArgs e)
        {
            if(IsLoading || _previewBusy || (_importTask != null && !_importTask.IsCompleted))
                return;
            FormUtils.SetFileDialogLvToNorm(openFileDialog, @Resources.FormLvImport_openFileDialogTitle, _importParams);
            if(openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;

            _ae.Clear();
            SaveForm();
            _importParams.FilePath = openFileDialog.FileName;

            if(!await OpenFile(_ae))
                return;

            SetForm();
        }

        /// <summary>
        /// Compatibility mode is offered only for GAEB XML tenderer imports that include no LV
        /// import.
        /// </summary>
        private void checkBoxImportBieter_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxCompatibilityMode.Visible = checkBoxImportBieter.Checked && (!checkBoxImportProject.Checked|| !checkBoxImportProject.Visible) && _importParams.FileFormat is DataExchangeFileFormat.GaebXml or DataExchangeFileFormat.GaebXml or DataExchangeFileFormat.GaebXml;

            radioButtonNewBieter.Enabled = ((CheckBox)sender).Checked;
            radioButtonInsertInBieter.Enabled = checkBoxImportBieter.Checked && (!checkBoxImportProject.Checked || !checkBoxImportProject.Visible || radioButtonInsertInExistingProject.Checked && radioButtonInsertInExistingProject.Enabled);
        }

        /// <summary>
        /// Toggling LV import enables the project options, and it enables the united-OG option only
        /// when no LV is imported. The options are saved so that CompatibilityModeAvailable and the
        /// preview reflect the new choice.
        /// </summary>
        private void checkBoxImportProject_CheckedChanged(object sender, EventArgs e)
        {
            radioButtonNewProject.Enabled = radioButtonInsertInExistingProject.Enabled = checkBoxImportProject.Checked;
            radioButtonInsertInBieter.Enabled = checkBoxImportBieter.Checked && (!checkBoxImportProject.Checked || !checkBoxImportProject.Visible || radioButtonInsertInExistingProject.Checked && radioButtonInsertInExistingProject.Enabled);
            checkBoxPrevenUnitedOgImport.Enabled = !checkBoxImportProject.Checked;
            SaveForm();
            checkBoxCompatibilityMode.Visible = _importParams.CompatibilityModeAvailable;

            shortInfoDisplay.ShowShortInfo(_importParams);
        }

        /// <summary>
        /// Quantity options apply only when inserting into an existing project, and adding
        /// quantities also needs AddMengenAvailable. This handler is wired to both CheckedChanged
        /// and EnabledChanged of the insert button.
        /// </summary>
        private void radioButtonProjectInsert_Changed(object sender, EventArgs e)
        {
            groupBoxMenge.Visible = radioButtonUpdateMenge.Enabled = radioButtonInsertInExistingProject.Checked && radioButtonInsertInExistingProject.Enabled;
            radioButtonAddMenge.Enabled = radioButtonInsertInExistingProject.Checked && radioButtonInsertInExistingProject.Enabled && _importParams.AddMengenAvailable;
            radioButtonInsertInBieter.Enabled = checkBoxImportBieter.Checked && (!checkBoxImportProject.Checked || !checkBoxImportProject.Visible || radioButtonInsertInExistingProject.Checked && radioButtonInsertInExistingProject.Enabled);
        }

        /// <summary>
        /// Closing is vetoed while work runs. During a preview the preview is cancelled and the
        /// form closes itself afterwards; during an import the collector's source is cancelled and
        /// the form stays open. The importer is released only when the close goes ahead.
        /// </summary>
        private void FormLvImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(_previewBusy)
            {
                e.Cancel = true;
                _closeAfterPreview = true;
                _previewCancellation?.Cancel();
                return;
            }
            if(_importTask != null && !_importTask.IsCompleted)
            {
                _ae.Cts?.Cancel();
                e.Cancel = true;

                return;
            }
            // A pending _cancelClose swallows this close request once and resets.
            if(_cancelClose)
            {
                e.Cancel = true;
                _cancelClose = false;
            }

            if(!e.Cancel)
                _lvImporter?.Done();
        }

        /// <summary>
        /// File rows are enabled only for modules that are owned. In the Abrechnung module the
        /// Abrechnung row moves to the top and the project-file row moves to row 4, so the two swap
        /// places.
        /// </summary>
        private void SetLayoutInternalImport()
        {
            checkBoxMengenberechnung.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Analysenrechnung);
            checkBoxSpiegelFiles.Enabled     = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Preisspiegel);
            checkBoxAbrechnung.Enabled       = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Abrechnung);
            if(Dc.CurrentModule == ProgramModule.Abrechnung)
            {
                // Importieren von Abre-Dateien --> erste Zeile anordnen!
                tableLayoutPanelInternalImport.SetCellPosition(checkBoxAbrechnung, new TableLayoutPanelCellPosition(0, 0));
                tableLayoutPanelInternalImport.SetCellPosition(textBoxFileAbrechnung, new TableLayoutPanelCellPosition(1, 0));
                tableLayoutPanelInternalImport.SetCellPosition(buttonFileAbrechnung, new TableLayoutPanelCellPosition(2, 0));
                tableLayoutPanelInternalImport.SetCellPosition(checkBoxProjectFile, new TableLayoutPanelCellPosition(0, 4));
                tableLayoutPanelInternalImport.SetCellPosition(textBoxFileProjectFile, new TableLayoutPanelCellPosition(1, 4));
                tableLayoutPanelInternalImport.SetCellPosition(buttonFileProjectFile, new TableLayoutPanelCellPosition(2, 4));
            }
        }

        /// <summary>
        /// Preselects companion files with the same base name next to the chosen file; for a file
        /// Bau.xyz it checks Bau.ATX, Bau.cpt, Bau.cfg, Bau.MBX and Bau.ABX, plus a Spiegel folder
        /// in the same directory. The .cfg check runs after the .cpt check, so when both exist the
        /// .cfg path is the one shown.
        /// </summary>
        private void HandleInternalFileNames()
        {
            // Zur Datei werden aktuell vorhandene Dateien zugeordnet
            string atxFileName = Path.ChangeExtension(_importParams.FilePath, @".ATX");
            if (File.Exists(atxFileName))
            {
                checkBoxProjectFile.Checked = true;
                textBoxFileProjectFile.Text = atxFileName;
            }

            string cfgFilename = Path.ChangeExtension(_importParams.FilePath, @".cpt");
            if(File.Exists(cfgFilename))
            {
                checkBoxProjectConfig.Checked = true;
                textBoxFileProjectConfig.Text = cfgFilename;
            }
            string oldCfgFilename = Path.ChangeExtension(_importParams.FilePath, @".cfg");
            if(File.Exists(oldCfgFilename))
            {
                checkBoxProjectConfig.Checked = true;
                textBoxFileProjectConfig.Text = oldCfgFilename;
            }

            string mbxFilename = Path.ChangeExtension(_importParams.FilePath, @".MBX");
            if(File.Exists(mbxFilename))
            {
                checkBoxMengenberechnung.Checked = true;
                textBoxFileMengenberechnung.Text = mbxFilename;
            }

            // GetDirectoryName can return null for a root path, and the empty fallback then looks
            // for a relative Spiegel folder.
            string spiegelFolder = Path.Combine(Path.GetDirectoryName(_importParams.FilePath) ?? string.Empty, @"Spiegel");
            if(Directory.Exists(spiegelFolder))
            {
                checkBoxSpiegelFiles.Checked = true;
                textBoxDirectorySpiegel.Text = spiegelFolder;
            }
            string abxFilename = Path.ChangeExtension(_importParams.FilePath, @".ABX");
            if(File.Exists(abxFilename))
            {
                checkBoxAbrechnung.Checked = true;
                textBoxFileAbrechnung.Text = abxFilename;
            }
        }

        /// <summary>
        /// Unchecked rows are saved as empty strings. The main FilePath is replaced by the
        /// project-file path, so an unchecked project file leaves FilePath empty.
        /// </summary>
        private void SaveFormInternalImport(ImportParamsInternal ipi)
        {
            ipi.FilePath = checkBoxProjectFile.Checked ? textBoxFileProjectFile.Text : "";
            ipi.ConfigPath = checkBoxProjectConfig.Checked ? textBoxFileProjectConfig.Text : "";
            ipi.MbPath = checkBoxMengenberechnung.Checked ? textBoxFileMengenberechnung.Text : "";
            ipi.SpiegelPath = checkBoxSpiegelFiles.Checked ? textBoxDirectorySpiegel.Text : "";
            ipi.AbrePath = checkBoxAbrechnung.Checked ? textBoxFileAbrechnung.Text : "";
        }

        /// <summary>
        /// All picker handlers share openFileDialog and overwrite its Filter; the chosen file must
        /// exist before it is accepted.
        /// </summary>
        private void ButtonFileProject_Click(object sender, EventArgs e)
        {
            // Open ATX-File (only complete project)
            openFileDialog.Filter = $"{Resources.AbisInternal_ATX}(*.atx)| *.atx; *.ATX";
            openFileDialog.FileName = textBoxFileProjectFile.Text;
            if(openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filename = openFileDialog.FileName;
                if(!File.Exists(filename))
                {
                    FormUtils.ShowMessageBoxError(FormText("MissingProjectFile"));
                    return;
                }
                textBoxFileProjectFile.Text = filename;
            }
        }

        private void ButtonFileCfg_Click(object sender, EventArgs e)
        {
            // select a configuration file (*.cfg or *.cpt)
            openFileDialog.Filter = $"{Resources.AbisInternal_Cfg}(*.cpt)| *.cpt; *.CPT|{Resources.AbisInternal_CfgOld}(*.cfg)| *.cfg; *.CFG";
            openFileDialog.FileName = textBoxFileProjectConfig.Text;
            if(openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filename = openFileDialog.FileName;
                if(!File.Exists(filename))
                {
                    FormUtils.ShowMessageBoxError(FormText("MissingConfigFile"));
                    return;
                }
                textBoxFileProjectConfig.Text = filename;
            }
        }

        private void buttonFileMengenberechnung_Click(object sender, EventArgs e)
        {
            // Open MBX-File
            openFileDialog.Filter = $"{Resources.AbisInternal_Mbx}(*.mbx)| *.mbx; *.MBX";
            openFileDialog.FileName = textBoxFileMengenberechnung.Text;
            if(openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filename = openFileDialog.FileName;
                if(!File.Exists(filename))
                {
                    FormUtils.ShowMessageBoxError(FormText("MissingMbFile"));
                    return;
                }
                textBoxFileMengenberechnung.Text = filename;
            }
        }

        private void ButtonDirectorySpiegel_Click(object sender, EventArgs e)
        {
            // Select Spiegel-Folder
            folderBrowserDialog.SelectedPath = textBoxDirectorySpiegel.Text;
            // A folder is accepted only if it directly contains at least one *.bieter file; errors
            // while reading it are shown as a message.
            if(folderBrowserDialog.ShowDialog() == DialogResult.OK)
                try
                {
                    if(Directory.GetFiles(folderBrowserDialog.SelectedPath, @"*.bieter").Length > 0)
                        textBoxDirectorySpiegel.Text = folderBrowserDialog.SelectedPath;
                    else
                        FormUtils.ShowMessageBoxError(@"Gewählter Ordner enthält keine Preisspiegel-Dateien");
                }
                catch(Exception ex)
                {
                    FormUtils.ShowMessageBoxError(ex.Message);
                }
        }

        private void buttonFileAbrechnung_Click(object sender, EventArgs e)
        {
            // Open ABX-File
            openFileDialog.Filter = $"{Resources.AbisInternal_ABX}(*.abx)| *.abx; *.ABX";
            openFileDialog.FileName = textBoxFileAbrechnung.Text;
            if(openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filename = openFileDialog.FileName;
                if(!File.Exists(filename))
                {
                    FormUtils.ShowMessageBoxError(FormText("MissingAbreFile"));
                    return;
                }
                textBoxFileAbrechnung.Text = filename;
            }
        }

        private void CheckBoxProjectFile_CheckedChanged(object sender, EventArgs e)
        {
            // Datenfiles an- oder Ausschalten
            textBoxFileProjectFile.Enabled = buttonFileProjectFile.Enabled = checkBoxProjectFile.Checked;
        }

        private void CheckBoxProjectCfg_CheckedChanged(object sender, EventArgs e)
        {
            // Datenfiles an- oder Ausschalten
            textBoxFileProjectConfig.Enabled = buttonFileProjectConfig.Enabled = checkBoxProjectConfig.Checked;
        }

        /// <summary>
        /// Enabled only when the row is checked and the module is owned, matching
        /// SetLayoutInternalImport.
        /// </summary>
        private void checkBoxMengenberechnung_CheckedChanged(object sender, EventArgs e)
        {
            textBoxFileMengenberechnung.Enabled = buttonFileMengenberechnung.Enabled = checkBoxMengenberechnung.Checked && Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Analysenrechnung);
        }

        private void CheckBoxSpiegelFiles_CheckedChanged(object sender, EventArgs e)
        {
            textBoxDirectorySpiegel.Enabled = buttonDirectorySpiegel.Enabled = checkBoxSpiegelFiles.Checked && Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Preisspiegel);
        }

        private void checkBoxAbrechnung_CheckedChanged(object sender, EventArgs e)
        {
            textBoxFileAbrechnung.Enabled = buttonFileAbrechnung.Enabled = checkBoxAbrechnung.Checked && Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Abrechnung);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Container of designer components, disposed in Dispose.
        /// </summary>
        private IContainer components;
        private AvaButton buttonErrorReport;
        /// <summary>
        /// Shared protocol for analysis errors, progress messages and result lines.
        /// </summary>
        private SydanixTextBox textBoxErrorProtocol;
        private StatusStrip statusStripLvImport;
        private ToolStripProgressBar toolStripProgressBar;
        private ToolStripStatusLabel toolStripStatusLabel;
        private GroupBox groupBoxProject;
        private RadioButton radioButtonInsertInExistingProject;
        private RadioButton radioButtonNewProject;
        private AvaButton buttonOK;
        private AvaButton buttonCancel;
        private GroupBox groupBoxMenge;
        private RadioButton radioButtonUpdateMenge;
        private RadioButton radioButtonAddMenge;
        private OpenFileDialog openFileDialog;
        private ShortInfoDtr shortInfoDisplay;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tableLayoutPanelaActionBar;
        private TableLayoutPanel tableLayoutPanelOptions;
        private GroupBox groupBoxBieterdaten;
        private RadioButton radioButtonInsertInBieter;
        private RadioButton radioButtonNewBieter;
        private CheckBox checkBoxImportProject;
        private CheckBox checkBoxImportBieter;
        private GroupBox groupBoxAvaInternalImport;
        private SydanixTextBox textBoxFileProjectConfig;
        private AvaButton buttonFileProjectConfig;
        private CheckBox checkBoxProjectConfig;
        private CheckBox checkBoxSpiegelFiles;
        private SydanixTextBox textBoxDirectorySpiegel;
        private AvaButton buttonDirectorySpiegel;
        private FolderBrowserDialog folderBrowserDialog;
        private CheckBox checkBoxMengenberechnung;
        private SydanixTextBox textBoxFileMengenberechnung;
        private AvaButton buttonFileMengenberechnung;
        private CheckBox checkBoxAbrechnung;
        private SydanixTextBox textBoxFileAbrechnung;
        private AvaButton buttonFileAbrechnung;
        private TableLayoutPanel tableLayoutPanelInternalImport;
        private AvaButton buttonFileProjectFile;
        private SydanixTextBox textBoxFileProjectFile;
        private CheckBox checkBoxProjectFile;
        private CheckBox checkBoxPrevenUnitedOgImport;
        private CheckBox checkBoxCompatibilityMode;

        /// <summary>
        /// Disposes only the designer components; the importer is released in
        /// FormLvImport_FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The main table's rows are 0 preview, 1 internal-import files, 2
        /// options, 3 protocol and 4 buttons, and code elsewhere addresses rows 0, 1 and 2 by
        /// index.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLvImport));
            openFileDialog = new OpenFileDialog();
            buttonOK = new AvaButton();
            buttonCancel = new AvaButton();
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanelaActionBar = new TableLayoutPanel();
            buttonErrorReport = new AvaButton();
            checkBoxCompatibilityMode = new CheckBox();
            shortInfoDisplay = new ShortInfoDtr();
            tableLayoutPanelOptions = new TableLayoutPanel();
            checkBoxImportBieter = new CheckBox();
            checkBoxImportProject = new CheckBox();
            groupBoxProject = new GroupBox();
            radioButtonInsertInExistingProject = new RadioButton();
            radioButtonNewProject = new RadioButton();
            groupBoxBieterdaten = new GroupBox();
            checkBoxPrevenUnitedOgImport = new CheckBox();
            radioButtonInsertInBieter = new RadioButton();
            radioButtonNewBieter = new RadioButton();
            groupBoxMenge = new GroupBox();
            radioButtonUpdateMenge = new RadioButton();
            radioButtonAddMenge = new RadioButton();
            textBoxErrorProtocol = new SydanixTextBox();
            groupBoxAvaInternalImport = new GroupBox();
            tableLayoutPanelInternalImport = new TableLayoutPanel();
            buttonFileProjectFile = new AvaButton();
            textBoxFileProjectFile = new SydanixTextBox();
            checkBoxProjectFile = new CheckBox();
            checkBoxProjectConfig = new CheckBox();
            buttonFileAbrechnung = new AvaButton();
            textBoxFileAbrechnung = new SydanixTextBox();
            buttonDirectorySpiegel = new AvaButton();
            buttonFileMengenberechnung = new AvaButton();
            textBoxFileMengenberechnung = new SydanixTextBox();
            checkBoxAbrechnung = new CheckBox();
            buttonFileProjectConfig = new AvaButton();
            textBoxFileProjectConfig = new SydanixTextBox();
            checkBoxMengenberechnung = new CheckBox();
            textBoxDirectorySpiegel = new SydanixTextBox();
            checkBoxSpiegelFiles = new CheckBox();
            statusStripLvImport = new StatusStrip();
            toolStripProgressBar = new ToolStripProgressBar();
            toolStripStatusLabel = new ToolStripStatusLabel();
            folderBrowserDialog = new FolderBrowserDialog();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelaActionBar.SuspendLayout();
            tableLayoutPanelOptions.SuspendLayout();
            groupBoxProject.SuspendLayout();
            groupBoxBieterdaten.SuspendLayout();
            groupBoxMenge.SuspendLayout();
            groupBoxAvaInternalImport.SuspendLayout();
            tableLayoutPanelInternalImport.SuspendLayout();
            statusStripLvImport.SuspendLayout();
            SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Location = new Point(377, 3);
            buttonOK.Name = "buttonOK";
            buttonOK.Role = ButtonRole.Primary;
            buttonOK.TabIndex = 1;
            buttonOK.Text = "Starte Einlesen";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(483, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 36;
            buttonCancel.Text = "Schließen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(tableLayoutPanelaActionBar, 0, 4);
            tableLayoutPanel.Controls.Add(shortInfoDisplay, 0, 0);
            tableLayoutPanel.Controls.Add(tableLayoutPanelOptions, 0, 2);
            tableLayoutPanel.Controls.Add(textBoxErrorProtocol, 0, 3);
            tableLayoutPanel.Controls.Add(groupBoxAvaInternalImport, 0, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 125F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 187F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 115F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(586, 482);
            tableLayoutPanel.TabIndex = 45;
            // 
            // tableLayoutPanelaActionBar
            // 
            tableLayoutPanelaActionBar.ColumnCount = 4;
            tableLayoutPanelaActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanelaActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelaActionBar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelaActionBar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelaActionBar.Controls.Add(buttonErrorReport, 0, 0);
            tableLayoutPanelaActionBar.Controls.Add(buttonOK, 2, 0);
            tableLayoutPanelaActionBar.Controls.Add(buttonCancel, 3, 0);
            tableLayoutPanelaActionBar.Controls.Add(checkBoxCompatibilityMode, 1, 0);
            tableLayoutPanelaActionBar.Dock = DockStyle.Fill;
            tableLayoutPanelaActionBar.Location = new Point(0, 452);
            tableLayoutPanelaActionBar.Margin = new Padding(0);
            tableLayoutPanelaActionBar.Name = "tableLayoutPanelaActionBar";
            tableLayoutPanelaActionBar.RowCount = 1;
            tableLayoutPanelaActionBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelaActionBar.Size = new Size(586, 30);
            tableLayoutPanelaActionBar.TabIndex = 1;
            // 
            // buttonErrorReport
            // 
            buttonErrorReport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonErrorReport.Location = new Point(3, 3);
            buttonErrorReport.Name = "buttonErrorReport";
            buttonErrorReport.TabIndex = 40;
            buttonErrorReport.Text = "Protokoll ...";
            buttonErrorReport.UseVisualStyleBackColor = true;
            buttonErrorReport.Visible = false;
            // 
            // checkBoxCompatibilityMode
            // 
            checkBoxCompatibilityMode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            checkBoxCompatibilityMode.AutoSize = true;
            checkBoxCompatibilityMode.Location = new Point(225, 3);
            checkBoxCompatibilityMode.Name = "checkBoxCompatibilityMode";
            checkBoxCompatibilityMode.Size = new Size(146, 19);
            checkBoxCompatibilityMode.TabIndex = 41;
            checkBoxCompatibilityMode.Text = "Kompatibilitätsmodus ";
            checkBoxCompatibilityMode.UseVisualStyleBackColor = true;
            // 
            // shortInfoDisplay
            // 
            shortInfoDisplay.Dock = DockStyle.Fill;
            shortInfoDisplay.Location = new Point(0, 0);
            shortInfoDisplay.Margin = new Padding(0);
            shortInfoDisplay.MinimumSize = new Size(0, 0);
            shortInfoDisplay.Name = "shortInfoDisplay";
            shortInfoDisplay.Size = new Size(586, 125);
            shortInfoDisplay.TabIndex = 44;
            shortInfoDisplay.ButtonFileClick += shortInfoDisplay_ButtonFileClick;
            // 
            // tableLayoutPanelOptions
            // 
            tableLayoutPanelOptions.ColumnCount = 3;
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanelOptions.Controls.Add(checkBoxImportBieter, 2, 0);
            tableLayoutPanelOptions.Controls.Add(checkBoxImportProject, 0, 0);
            tableLayoutPanelOptions.Controls.Add(groupBoxProject, 0, 1);
            tableLayoutPanelOptions.Controls.Add(groupBoxBieterdaten, 2, 1);
            tableLayoutPanelOptions.Controls.Add(groupBoxMenge, 1, 1);
            tableLayoutPanelOptions.Dock = DockStyle.Fill;
            tableLayoutPanelOptions.Location = new Point(0, 312);
            tableLayoutPanelOptions.Margin = new Padding(0);
            tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
            tableLayoutPanelOptions.RowCount = 2;
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelOptions.Size = new Size(586, 115);
            tableLayoutPanelOptions.TabIndex = 0;
            // 
            // checkBoxImportBieter
            // 
            checkBoxImportBieter.AutoSize = true;
            checkBoxImportBieter.Checked = true;
            checkBoxImportBieter.CheckState = CheckState.Checked;
            checkBoxImportBieter.Location = new Point(393, 2);
            checkBoxImportBieter.Margin = new Padding(3, 0, 3, 0);
            checkBoxImportBieter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxImportBieter.Name = "checkBoxImportBieter";
            checkBoxImportBieter.Size = new Size(132, 19);
            checkBoxImportBieter.TabIndex = 3;
            checkBoxImportBieter.Text = "Bieterdaten einlesen";
            checkBoxImportBieter.UseVisualStyleBackColor = true;
            checkBoxImportBieter.CheckedChanged += checkBoxImportBieter_CheckedChanged;
            // 
            // checkBoxImportProject
            // 
            checkBoxImportProject.AutoSize = true;
            checkBoxImportProject.Checked = true;
            checkBoxImportProject.CheckState = CheckState.Checked;
            checkBoxImportProject.Location = new Point(3, 2);
            checkBoxImportProject.Margin = new Padding(3, 0, 3, 0);
            checkBoxImportProject.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxImportProject.Name = "checkBoxImportProject";
            checkBoxImportProject.Size = new Size(120, 19);
            checkBoxImportProject.TabIndex = 4;
            checkBoxImportProject.Text = "LV-Daten einlesen";
            checkBoxImportProject.UseVisualStyleBackColor = true;
            checkBoxImportProject.CheckedChanged += checkBoxImportProject_CheckedChanged;
            // 
            // groupBoxProject
            // 
            groupBoxProject.Controls.Add(radioButtonInsertInExistingProject);
            groupBoxProject.Controls.Add(radioButtonNewProject);
            groupBoxProject.Dock = DockStyle.Fill;
            groupBoxProject.Location = new Point(2, 26);
            groupBoxProject.Margin = new Padding(2);
            groupBoxProject.Name = "groupBoxProject";
            groupBoxProject.Padding = new Padding(2);
            groupBoxProject.Size = new Size(191, 87);
            groupBoxProject.TabIndex = 42;
            groupBoxProject.TabStop = false;
            // 
            // radioButtonInsertInExistingProject
            // 
            radioButtonInsertInExistingProject.AutoSize = true;
            radioButtonInsertInExistingProject.Location = new Point(19, 44);
            radioButtonInsertInExistingProject.Margin = new Padding(2);
            radioButtonInsertInExistingProject.Name = "radioButtonInsertInExistingProject";
            radioButtonInsertInExistingProject.Size = new Size(125, 19);
            radioButtonInsertInExistingProject.TabIndex = 1;
            radioButtonInsertInExistingProject.TabStop = true;
            radioButtonInsertInExistingProject.Text = "in Projekt einfügen";
            radioButtonInsertInExistingProject.UseVisualStyleBackColor = true;
            radioButtonInsertInExistingProject.CheckedChanged += radioButtonProjectInsert_Changed;
            radioButtonInsertInExistingProject.EnabledChanged += radioButtonProjectInsert_Changed;
            // 
            // radioButtonNewProject
            // 
            radioButtonNewProject.AutoSize = true;
            radioButtonNewProject.Checked = true;
            radioButtonNewProject.Location = new Point(20, 20);
            radioButtonNewProject.Margin = new Padding(2);
            radioButtonNewProject.Name = "radioButtonNewProject";
            radioButtonNewProject.Size = new Size(98, 19);
            radioButtonNewProject.TabIndex = 0;
            radioButtonNewProject.TabStop = true;
            radioButtonNewProject.Text = "Neues Projekt";
            radioButtonNewProject.UseVisualStyleBackColor = true;
            // 
            // groupBoxBieterdaten
            // 
            groupBoxBieterdaten.Controls.Add(checkBoxPrevenUnitedOgImport);
            groupBoxBieterdaten.Controls.Add(radioButtonInsertInBieter);
            groupBoxBieterdaten.Controls.Add(radioButtonNewBieter);
            groupBoxBieterdaten.Dock = DockStyle.Fill;
            groupBoxBieterdaten.Location = new Point(392, 26);
            groupBoxBieterdaten.Margin = new Padding(2);
            groupBoxBieterdaten.Name = "groupBoxBieterdaten";
            groupBoxBieterdaten.Padding = new Padding(2);
            groupBoxBieterdaten.Size = new Size(192, 87);
            groupBoxBieterdaten.TabIndex = 44;
            groupBoxBieterdaten.TabStop = false;
            // 
            // checkBoxPrevenUnitedOgImport
            // 
            checkBoxPrevenUnitedOgImport.AutoSize = true;
            checkBoxPrevenUnitedOgImport.Location = new Point(28, 66);
            checkBoxPrevenUnitedOgImport.Name = "checkBoxPrevenUnitedOgImport";
            checkBoxPrevenUnitedOgImport.Size = new Size(145, 19);
            checkBoxPrevenUnitedOgImport.TabIndex = 3;
            checkBoxPrevenUnitedOgImport.Text = "nur exakte Positionsnr.";
            checkBoxPrevenUnitedOgImport.UseVisualStyleBackColor = true;
            // 
            // radioButtonInsertInBieter
            // 
            radioButtonInsertInBieter.AutoSize = true;
            radioButtonInsertInBieter.Enabled = false;
            radioButtonInsertInBieter.Location = new Point(5, 44);
            radioButtonInsertInBieter.Margin = new Padding(2);
            radioButtonInsertInBieter.Name = "radioButtonInsertInBieter";
            radioButtonInsertInBieter.Size = new Size(106, 19);
            radioButtonInsertInBieter.TabIndex = 2;
            radioButtonInsertInBieter.TabStop = true;
            radioButtonInsertInBieter.Text = "Bieter ergänzen";
            radioButtonInsertInBieter.UseVisualStyleBackColor = true;
            // 
            // radioButtonNewBieter
            // 
            radioButtonNewBieter.AutoSize = true;
            radioButtonNewBieter.Checked = true;
            radioButtonNewBieter.Location = new Point(5, 20);
            radioButtonNewBieter.Margin = new Padding(2);
            radioButtonNewBieter.Name = "radioButtonNewBieter";
            radioButtonNewBieter.Size = new Size(90, 19);
            radioButtonNewBieter.TabIndex = 1;
            radioButtonNewBieter.TabStop = true;
            radioButtonNewBieter.Text = "Neuer Bieter";
            radioButtonNewBieter.UseVisualStyleBackColor = true;
            // 
            // groupBoxMenge
            // 
            groupBoxMenge.Controls.Add(radioButtonUpdateMenge);
            groupBoxMenge.Controls.Add(radioButtonAddMenge);
            groupBoxMenge.Dock = DockStyle.Fill;
            groupBoxMenge.Location = new Point(197, 26);
            groupBoxMenge.Margin = new Padding(2);
            groupBoxMenge.Name = "groupBoxMenge";
            groupBoxMenge.Padding = new Padding(2);
            groupBoxMenge.Size = new Size(191, 87);
            groupBoxMenge.TabIndex = 43;
            groupBoxMenge.TabStop = false;
            // 
            // radioButtonUpdateMenge
            // 
            radioButtonUpdateMenge.AutoSize = true;
            radioButtonUpdateMenge.Location = new Point(5, 20);
            radioButtonUpdateMenge.Margin = new Padding(2);
            radioButtonUpdateMenge.Name = "radioButtonUpdateMenge";
            radioButtonUpdateMenge.Size = new Size(138, 19);
            radioButtonUpdateMenge.TabIndex = 2;
            radioButtonUpdateMenge.Text = "Mengen aktualisieren";
            radioButtonUpdateMenge.UseVisualStyleBackColor = true;
            // 
            // radioButtonAddMenge
            // 
            radioButtonAddMenge.AutoSize = true;
            radioButtonAddMenge.Location = new Point(5, 44);
            radioButtonAddMenge.Margin = new Padding(2);
            radioButtonAddMenge.Name = "radioButtonAddMenge";
            radioButtonAddMenge.Size = new Size(118, 19);
            radioButtonAddMenge.TabIndex = 1;
            radioButtonAddMenge.Text = "Mengen addieren";
            radioButtonAddMenge.UseVisualStyleBackColor = true;
            // 
            // textBoxErrorProtocol
            // 
            textBoxErrorProtocol.Dock = DockStyle.Fill;
            textBoxErrorProtocol.Location = new Point(3, 430);
            textBoxErrorProtocol.Multiline = true;
            textBoxErrorProtocol.Name = "textBoxErrorProtocol";
            textBoxErrorProtocol.ReadOnly = true;
            textBoxErrorProtocol.TabIndex = 39;
            textBoxErrorProtocol.TabStop = false;
            // 
            // groupBoxAvaInternalImport
            // 
            groupBoxAvaInternalImport.Controls.Add(tableLayoutPanelInternalImport);
            groupBoxAvaInternalImport.Dock = DockStyle.Fill;
            groupBoxAvaInternalImport.Location = new Point(3, 128);
            groupBoxAvaInternalImport.Name = "groupBoxAvaInternalImport";
            groupBoxAvaInternalImport.Padding = new Padding(4, 3, 4, 3);
            groupBoxAvaInternalImport.Size = new Size(580, 181);
            groupBoxAvaInternalImport.TabIndex = 45;
            groupBoxAvaInternalImport.TabStop = false;
            // 
            // tableLayoutPanelInternalImport
            // 
            tableLayoutPanelInternalImport.ColumnCount = 3;
            tableLayoutPanelInternalImport.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
            tableLayoutPanelInternalImport.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelInternalImport.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 44F));
            tableLayoutPanelInternalImport.Controls.Add(buttonFileProjectFile, 2, 0);
            tableLayoutPanelInternalImport.Controls.Add(textBoxFileProjectFile, 1, 0);
            tableLayoutPanelInternalImport.Controls.Add(checkBoxProjectFile, 0, 0);
            tableLayoutPanelInternalImport.Controls.Add(checkBoxProjectConfig, 0, 1);
            tableLayoutPanelInternalImport.Controls.Add(buttonFileAbrechnung, 2, 4);
            tableLayoutPanelInternalImport.Controls.Add(textBoxFileAbrechnung, 1, 4);
            tableLayoutPanelInternalImport.Controls.Add(buttonDirectorySpiegel, 2, 3);
            tableLayoutPanelInternalImport.Controls.Add(buttonFileMengenberechnung, 2, 2);
            tableLayoutPanelInternalImport.Controls.Add(textBoxFileMengenberechnung, 1, 2);
            tableLayoutPanelInternalImport.Controls.Add(checkBoxAbrechnung, 0, 4);
            tableLayoutPanelInternalImport.Controls.Add(buttonFileProjectConfig, 2, 1);
            tableLayoutPanelInternalImport.Controls.Add(textBoxFileProjectConfig, 1, 1);
            tableLayoutPanelInternalImport.Controls.Add(checkBoxMengenberechnung, 0, 2);
            tableLayoutPanelInternalImport.Controls.Add(textBoxDirectorySpiegel, 1, 3);
            tableLayoutPanelInternalImport.Controls.Add(checkBoxSpiegelFiles, 0, 3);
            tableLayoutPanelInternalImport.Dock = DockStyle.Fill;
            tableLayoutPanelInternalImport.Location = new Point(4, 19);
            tableLayoutPanelInternalImport.Margin = new Padding(0);
            tableLayoutPanelInternalImport.Name = "tableLayoutPanelInternalImport";
            tableLayoutPanelInternalImport.RowCount = 6;
            tableLayoutPanelInternalImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelInternalImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelInternalImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelInternalImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelInternalImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelInternalImport.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelInternalImport.Size = new Size(572, 159);
            tableLayoutPanelInternalImport.TabIndex = 30;
            // 
            // buttonFileProjectFile
            // 
            buttonFileProjectFile.Enabled = false;
            buttonFileProjectFile.Image = Resources.OpenFile_16x16;
            buttonFileProjectFile.Location = new Point(531, 3);
            buttonFileProjectFile.Name = "buttonFileProjectFile";
            buttonFileProjectFile.Role = ButtonRole.IconOnly;
            buttonFileProjectFile.Anchor = AnchorStyles.Left;
            buttonFileProjectFile.TabIndex = 32;
            buttonFileProjectFile.UseVisualStyleBackColor = true;
            buttonFileProjectFile.Click += ButtonFileProject_Click;
            // 
            // textBoxFileProjectFile
            // 
            textBoxFileProjectFile.DelayedTextChangedTimeout = 3000;
            textBoxFileProjectFile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxFileProjectFile.Enabled = false;
            textBoxFileProjectFile.InputMask = TextBoxInputMask.None;
            textBoxFileProjectFile.Location = new Point(178, 3);
            textBoxFileProjectFile.Name = "textBoxFileProjectFile";
            textBoxFileProjectFile.TabIndex = 31;
            // 
            // checkBoxProjectFile
            // 
            checkBoxProjectFile.AutoSize = true;
            checkBoxProjectFile.Anchor = AnchorStyles.Left;
            checkBoxProjectFile.Location = new Point(3, 3);
            checkBoxProjectFile.Margin = new Padding(3, 2, 3, 2);
            checkBoxProjectFile.Name = "checkBoxProjectFile";
            checkBoxProjectFile.Size = new Size(169, 24);
            checkBoxProjectFile.TabIndex = 30;
            checkBoxProjectFile.Text = "Sydanix AVA Projekt";
            checkBoxProjectFile.UseVisualStyleBackColor = true;
            checkBoxProjectFile.CheckedChanged += CheckBoxProjectFile_CheckedChanged;
            // 
            // checkBoxProjectConfig
            // 
            checkBoxProjectConfig.AutoSize = true;
            checkBoxProjectConfig.Anchor = AnchorStyles.Left;
            checkBoxProjectConfig.Location = new Point(3, 33);
            checkBoxProjectConfig.Margin = new Padding(3, 2, 3, 2);
            checkBoxProjectConfig.Name = "checkBoxProjectConfig";
            checkBoxProjectConfig.Size = new Size(169, 24);
            checkBoxProjectConfig.TabIndex = 20;
            checkBoxProjectConfig.Text = "Projektkonfiguration";
            checkBoxProjectConfig.UseVisualStyleBackColor = true;
            checkBoxProjectConfig.CheckedChanged += CheckBoxProjectCfg_CheckedChanged;
            // 
            // buttonFileAbrechnung
            // 
            buttonFileAbrechnung.Enabled = false;
            buttonFileAbrechnung.Image = (Image)resources.GetObject("buttonFileAbrechnung.Image");
            buttonFileAbrechnung.Location = new Point(531, 123);
            buttonFileAbrechnung.Name = "buttonFileAbrechnung";
            buttonFileAbrechnung.Role = ButtonRole.IconOnly;
            buttonFileAbrechnung.TabIndex = 28;
            buttonFileAbrechnung.UseVisualStyleBackColor = true;
            buttonFileAbrechnung.Click += buttonFileAbrechnung_Click;
            // 
            // textBoxFileAbrechnung
            // 
            textBoxFileAbrechnung.DelayedTextChangedTimeout = 3000;
            textBoxFileAbrechnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxFileAbrechnung.Enabled = false;
            textBoxFileAbrechnung.InputMask = TextBoxInputMask.None;
            textBoxFileAbrechnung.Location = new Point(178, 123);
            textBoxFileAbrechnung.Name = "textBoxFileAbrechnung";
            textBoxFileAbrechnung.TabIndex = 27;
            // 
            // buttonDirectorySpiegel
            // 
            buttonDirectorySpiegel.Enabled = false;
            buttonDirectorySpiegel.Image = (Image)resources.GetObject("buttonDirectorySpiegel.Image");
            buttonDirectorySpiegel.Location = new Point(531, 93);
            buttonDirectorySpiegel.Name = "buttonDirectorySpiegel";
            buttonDirectorySpiegel.Role = ButtonRole.IconOnly;
            buttonDirectorySpiegel.Anchor = AnchorStyles.Left;
            buttonDirectorySpiegel.TabIndex = 22;
            buttonDirectorySpiegel.UseVisualStyleBackColor = true;
            buttonDirectorySpiegel.Click += ButtonDirectorySpiegel_Click;
            // 
            // buttonFileMengenberechnung
            // 
            buttonFileMengenberechnung.Enabled = false;
            buttonFileMengenberechnung.Image = (Image)resources.GetObject("buttonFileMengenberechnung.Image");
            buttonFileMengenberechnung.Location = new Point(531, 63);
            buttonFileMengenberechnung.Name = "buttonFileMengenberechnung";
            buttonFileMengenberechnung.Role = ButtonRole.IconOnly;
            buttonFileMengenberechnung.Anchor = AnchorStyles.Left;
            buttonFileMengenberechnung.TabIndex = 25;
            buttonFileMengenberechnung.UseVisualStyleBackColor = true;
            buttonFileMengenberechnung.Click += buttonFileMengenberechnung_Click;
            // 
            // textBoxFileMengenberechnung
            // 
            textBoxFileMengenberechnung.DelayedTextChangedTimeout = 3000;
            textBoxFileMengenberechnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxFileMengenberechnung.Enabled = false;
            textBoxFileMengenberechnung.InputMask = TextBoxInputMask.None;
            textBoxFileMengenberechnung.Location = new Point(178, 63);
            textBoxFileMengenberechnung.Name = "textBoxFileMengenberechnung";
            textBoxFileMengenberechnung.TabIndex = 24;
            // 
            // checkBoxAbrechnung
            // 
            checkBoxAbrechnung.AutoSize = true;
            checkBoxAbrechnung.Anchor = AnchorStyles.Left;
            checkBoxAbrechnung.Location = new Point(3, 123);
            checkBoxAbrechnung.Margin = new Padding(3, 2, 3, 2);
            checkBoxAbrechnung.Name = "checkBoxAbrechnung";
            checkBoxAbrechnung.Size = new Size(169, 24);
            checkBoxAbrechnung.TabIndex = 29;
            checkBoxAbrechnung.Text = "Abrechnung";
            checkBoxAbrechnung.UseVisualStyleBackColor = true;
            checkBoxAbrechnung.CheckedChanged += checkBoxAbrechnung_CheckedChanged;
            // 
            // buttonFileProjectConfig
            // 
            buttonFileProjectConfig.Enabled = false;
            buttonFileProjectConfig.Image = (Image)resources.GetObject("buttonFileProjectConfig.Image");
            buttonFileProjectConfig.Location = new Point(531, 33);
            buttonFileProjectConfig.Name = "buttonFileProjectConfig";
            buttonFileProjectConfig.Role = ButtonRole.IconOnly;
            buttonFileProjectConfig.Anchor = AnchorStyles.Left;
            buttonFileProjectConfig.TabIndex = 19;
            buttonFileProjectConfig.UseVisualStyleBackColor = true;
            buttonFileProjectConfig.Click += ButtonFileCfg_Click;
            // 
            // textBoxFileProjectConfig
            // 
            textBoxFileProjectConfig.DelayedTextChangedTimeout = 3000;
            textBoxFileProjectConfig.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxFileProjectConfig.Enabled = false;
            textBoxFileProjectConfig.InputMask = TextBoxInputMask.None;
            textBoxFileProjectConfig.Location = new Point(178, 33);
            textBoxFileProjectConfig.Name = "textBoxFileProjectConfig";
            textBoxFileProjectConfig.TabIndex = 18;
            // 
            // checkBoxMengenberechnung
            // 
            checkBoxMengenberechnung.AutoSize = true;
            checkBoxMengenberechnung.Anchor = AnchorStyles.Left;
            checkBoxMengenberechnung.Location = new Point(3, 63);
            checkBoxMengenberechnung.Margin = new Padding(3, 2, 3, 2);
            checkBoxMengenberechnung.Name = "checkBoxMengenberechnung";
            checkBoxMengenberechnung.Size = new Size(169, 24);
            checkBoxMengenberechnung.TabIndex = 26;
            checkBoxMengenberechnung.Text = "Mengenberechnung";
            checkBoxMengenberechnung.UseVisualStyleBackColor = true;
            checkBoxMengenberechnung.CheckedChanged += checkBoxMengenberechnung_CheckedChanged;
            // 
            // textBoxDirectorySpiegel
            // 
            textBoxDirectorySpiegel.DelayedTextChangedTimeout = 3000;
            textBoxDirectorySpiegel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxDirectorySpiegel.Enabled = false;
            textBoxDirectorySpiegel.InputMask = TextBoxInputMask.None;
            textBoxDirectorySpiegel.Location = new Point(178, 93);
            textBoxDirectorySpiegel.Name = "textBoxDirectorySpiegel";
            textBoxDirectorySpiegel.TabIndex = 21;
            // 
            // checkBoxSpiegelFiles
            // 
            checkBoxSpiegelFiles.AutoSize = true;
            checkBoxSpiegelFiles.Anchor = AnchorStyles.Left;
            checkBoxSpiegelFiles.Location = new Point(3, 93);
            checkBoxSpiegelFiles.Margin = new Padding(3, 2, 3, 2);
            checkBoxSpiegelFiles.Name = "checkBoxSpiegelFiles";
            checkBoxSpiegelFiles.Size = new Size(169, 24);
            checkBoxSpiegelFiles.TabIndex = 23;
            checkBoxSpiegelFiles.Text = "Spiegel Daten";
            checkBoxSpiegelFiles.UseVisualStyleBackColor = true;
            checkBoxSpiegelFiles.CheckedChanged += CheckBoxSpiegelFiles_CheckedChanged;
            // 
            // statusStripLvImport
            // 
            statusStripLvImport.Items.AddRange(new ToolStripItem[] { toolStripProgressBar, toolStripStatusLabel });
            statusStripLvImport.Location = new Point(0, 482);
            statusStripLvImport.Name = "statusStripLvImport";
            statusStripLvImport.Padding = new Padding(1, 0, 16, 0);
            statusStripLvImport.Size = new Size(586, 22);
            statusStripLvImport.TabIndex = 38;
            statusStripLvImport.Text = "statusStrip1";
            // 
            // toolStripProgressBar
            // 
            toolStripProgressBar.Alignment = ToolStripItemAlignment.Right;
            toolStripProgressBar.Name = "toolStripProgressBar";
            toolStripProgressBar.Size = new Size(117, 18);
            toolStripProgressBar.Style = ProgressBarStyle.Continuous;
            toolStripProgressBar.Visible = false;
            // 
            // toolStripStatusLabel
            // 
            toolStripStatusLabel.Name = "toolStripStatusLabel";
            toolStripStatusLabel.Size = new Size(63, 17);
            toolStripStatusLabel.Text = "SYDANIX - AVA";
            // 
            // folderBrowserDialog
            // 
            folderBrowserDialog.Description = "PreisSpiegel-Ordner wÜhlen...";
            folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // FormLvImport
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(586, 504);
            Controls.Add(tableLayoutPanel);
            Controls.Add(statusStripLvImport);
            HelpButton = true;
            Margin = new Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(584, 456);
            Name = "FormLvImport";
            FormClosing += FormLvImport_FormClosing;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tableLayoutPanelaActionBar.ResumeLayout(false);
            tableLayoutPanelaActionBar.PerformLayout();
            tableLayoutPanelOptions.ResumeLayout(false);
            tableLayoutPanelOptions.PerformLayout();
            groupBoxProject.ResumeLayout(false);
            groupBoxProject.PerformLayout();
            groupBoxBieterdaten.ResumeLayout(false);
            groupBoxBieterdaten.PerformLayout();
            groupBoxMenge.ResumeLayout(false);
            groupBoxMenge.PerformLayout();
            groupBoxAvaInternalImport.ResumeLayout(false);
            tableLayoutPanelInternalImport.ResumeLayout(false);
            tableLayoutPanelInternalImport.PerformLayout();
            statusStripLvImport.ResumeLayout(false);
            statusStripLvImport.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
