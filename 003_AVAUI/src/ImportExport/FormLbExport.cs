/*
 * Exports the Leistungsbuch picked in lbSelector to an A2063 file, using the same button for two
 * rounds. The first click runs ValidateLb on a worker task and, if the shared AvaError reports
 * success, turns _validating off. The next click asks for a target file, checks its name and runs
 * ExportLb. ExportLb reuses _lbTexte and _usesParameters filled by ValidateLb, so an export
 * depends on an earlier validation of the same selection. Changing the selection or the schema
 * sets _validating back to true. Progress and messages travel from _ae through ProgressChanged
 * into the protocol text box and the status strip.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.FileOperations.Dtr.A2063;
using static LanbeVio.FileOperations.Dtr.A2063.Def.Schema;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.ExchangeUi;
using AVALibrary.LbUi;
using AVAUI.Properties;
using System.IO;
using Version = LanbeVio.FileOperations.Dtr.A2063.Def.Schema.Version;

namespace AVAUI.ImportExport
{
    public partial class FormLbExport : AvaForm
    {
        /// <summary>
        /// True means the next OK click validates, false means it exports; it is cleared only after
        /// a successful validation.
        /// </summary>
        bool _validating;
        /// <summary>
        /// Schema versions offered in comboBoxSchema; the chosen one becomes
        /// ExportParamsLb.A2063Version.
        /// </summary>
        readonly List<AvaEnumType> _cbDataSource;
        bool _usesParameters = false; // required for correct behaviour on saving: write reference or not
        /// <summary>
        /// Filled by ValidateLb and read by ExportLb; null until the first validation has run.
        /// </summary>
        PositionstextCollection? _lbTexte;
        /// <summary>
        /// Shared collector for messages, progress and cancellation across both rounds;
        /// SetPreExportState clears it on every click.
        /// </summary>
        readonly AvaError _ae;
        /// <summary>
        /// Lets comboBoxSchema_SelectedValueChanged ignore the event raised while Load assigns the
        /// DataSource.
        /// </summary>
        bool _formIsLoading;
        /// <summary>
        /// Built anew before each export run, on the UI thread, so ExportLb reads a fixed snapshot
        /// of the options.
        /// </summary>
        ExportParamsLb _ep = null!;

        public FormLbExport(DataControl dc) : base(dc, "138")
        {
            InitializeComponent();
            _ae = new AvaError("LB Export A2063");
            _cbDataSource =
            [
                Version.E20090601, 
                Version.E20150715, 
                Version.E20210301
            ];
            _usesParameters = false;
        }


        // --------  Form   ----------  Form   ----------  Form   --------  Form   --------  Form   --------  Form  
        private void FormLbExport_Load(object? sender, EventArgs e)
        {
            _formIsLoading = true;
            lbSelector.InitializeLbSelector(Dc, Dc.Project, Dc.Project.SelectedLb);
            comboBoxSchema.DataSource = _cbDataSource;

            _validating = true;
            // Hands the cancel and report buttons to _ae and routes its progress reports to
            // ProgressChanged, so the worker tasks can report and be cancelled through _ae.
            _ae.InitExternalHandlingForm( new AeFormCallback(Dc, buttonCancel, buttonErrorReport));
            _ae.InitProgressReport(ProgressChanged);
            _ae.InitCancelPossibility();
            _formIsLoading = false;
        }


        private void SetSaveDialog()
        {
            saveFileDialog.Title = Resources.FormLvExport_SaveFileDialogTitle;
            // FilterIndex below is 1-based, so 2 selects the second description/pattern pair of
            // this filter string.
            saveFileDialog.Filter = String.Format(Resources.FormLbImportExport_FileFilter, "|*.*|", "|*.onlb;*.ONLB");
            saveFileDialog.InitialDirectory = ConfigLoadHandler.GetStandardDtrOutputPath(Dc.ConfigSys.PathTexts, Dc.ConfigPrg, Dc.Config);

            // Example: Nummer 12 with Bezeichnung "Hochbau" gives "LB12-Hochbau.onlb"; with no
            // selection the name stays empty.
            saveFileDialog.FileName = lbSelector.Value != null ? $"LB{lbSelector.Value.Nummer}-{lbSelector.Value.Kenndaten.Bezeichnung}.onlb": "";
            saveFileDialog.FilterIndex = 2;

        }

        /// <summary>
        /// async void handler: the outer catch shows any exception not handled by the inner ones.
        /// </summary>
        private async void buttonOK_Click(object? sender, EventArgs e)
        {
            try
            {
                if (lbSelector.Value == null || lbSelector.Value.IsNotExisting) 
                    return;

                SetPreExportState();

                if (_validating)
                {
                    this.SetStartExportFormState();

                    // The token passed to Task.Run only prevents the task from starting; a
                    // cancelled or faulted run ends in the catch below.
                    try { await Task.Run(ValidateLb, _ae.Ct); }
                    catch (Exception ex)
                    {
                        _ae.Report(100, Resources.FormLvImportExport_MsgValidationFail);
                        FormUtils.ShowMessageBoxWarning(Resources.FormLvImportExport_MsgValidationFail + "\r\n" + ex.Message);
                        SetFinishExportFormState(false);
                        return;
                    }

                    // On success, collected warnings are printed first; then _validating goes
                    // false so the next click exports, and the dialog's name and folder are
                    // refreshed.
                    if (_ae.IsSuccessful(false))
                    {
                        if (!_ae.IsEmpty())
                            Invoke((Action)(() => _ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol, false)));

                        textBoxErrorProtocol.AppendText(Resources.FormLvImportExport_MsgValidationSuccess + "\r\n");
                        _validating = false;
                        SetSaveDialog();
                    }
                    else
                    {
                        _ae.Report(100, Resources.FormLvImportExport_MsgValidationFail);
                        toolStripStatusLabel.Text = Resources.FormLvImportExport_MsgValidationFail;
                        Invoke((Action)(() => _ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol, false)));
                    }
                }
                else if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the file name part is checked, not the folder.
                    var valFile = new A2063Validator().CheckDtrName(Path.GetFileName(saveFileDialog.FileName), "Dateiname Export: ");
                    if(!valFile.IsEmpty())
                    {
                        FormUtils.ShowMessageBoxWarning(valFile.Message);
                        // _validating is still false here, so the re-entered handler opens the
                        // save dialog again for another name.
                        buttonOK.PerformClick();
                        return;
                    }

                    SetStartExportFormState();

                    Exception? currentEx = null;
                    // Sammeln der Einstellungen bezieht sich auf das Element DEXTR im Header.
                    // Um eine Datei als Entwurf zu kennzeichnen gibt es eigentlich ein eigenens Attribut auf DEXTR: dok_status="Entwurf" gegeben.
                    _ep = new ExportParamsLb(Dc.ConfigPrg, Dc.Config) { A2063Version = (Version)comboBoxSchema.SelectedItem, LbIsEntwurf = radioButtonEntwurf.Checked};   

                    try { await Task.Run(ExportLb, _ae.Ct); }
                    catch (Exception ex)
                    {
                        currentEx = ex;
                    }
                    // An exception skips SetDataDependentUi, leaving the button caption unchanged.
                    if (currentEx != null)
                    {
                        _ae.Report(100, Resources.FormLvExport_MsgExportFail);
                        FormUtils.ShowMessageBoxWarning(Resources.FormLvExport_MsgExportFail + "\r\n" + currentEx.Message);
                        SetFinishExportFormState(false);
                        return;
                    }
                    
                    
                    // report for different cases
                    if (!_ae.IsSuccessful(true))
                    { // only the servere errors become displayed in the statusbar
                        _ae.Report(100, Resources.FormLvExport_MsgExportFail);
                        toolStripStatusLabel.Text = Resources.FormLvExport_MsgExportFail;
                    }
                    else
                    { // Success
                        _ae.Report(100, Resources.FormLvExport_MsgExportSuccess);
                        toolStripStatusLabel.Text = String.Format(Resources.FormLbExport_FileSavedAsX, Path.GetFileName(saveFileDialog.FileName));
                    } 
                }

                // Sets the caption for the next round; SetFinishExportFormState then re-enables
                // the inputs and enables the report button when _ae holds messages.
                SetDataDependentUi();
                SetFinishExportFormState(_ae.IsSuccessful(false));
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        /// <summary>
        ///  set UI before starting export process
        /// </summary>
        private void SetPreExportState()
        {
            // Clearing here makes the success checks and the report button reflect only this
            // click.
            _ae.Clear();
            textBoxErrorProtocol.Clear();
            textBoxErrorProtocol.ScrollBars = ScrollBars.None;
            buttonErrorReport.Enabled = false;
            toolStripStatusLabel.Text = "";
        }

        private void SetStartExportFormState()
        {
            // set UI items while exporting data
            buttonOK.Enabled = false;
            comboBoxSchema.Enabled = false;
            lbSelector.Enabled = false;
            // The marquee runs while the worker task is busy; SetFinishExportFormState sets the
            // speed to 0 and hides it.
            toolStripProgressBar.MarqueeAnimationSpeed = 30;
            toolStripProgressBar.Visible = true;
        }
        private void SetFinishExportFormState(bool success)
        {
            buttonOK.Enabled = true;
            comboBoxSchema.Enabled = true;
            lbSelector.Enabled = true;
            toolStripProgressBar.MarqueeAnimationSpeed = 0;
            toolStripProgressBar.Visible = false;
            FormUtils.HighlightTextbox(textBoxErrorProtocol, success, false);
            // The report button stays available after a run whenever any message was collected,
            // even on success.
            buttonErrorReport.Enabled = !_ae.IsEmpty();
        }

        /// <summary>
        /// SetDataDataDependentUi, e.g.when LB is selected, set button text => exported or validated LB
        /// </summary>
        private void SetDataDependentUi()
        {
            // The captions match the designer's initial text for the validation round.
            buttonOK.Text = _validating ? "LB validieren" : "LB schreiben";
        }


        /// <summary>
        /// Runs on a worker thread via Task.Run and reads lbSelector.Value from there.
        /// </summary>
        private void ValidateLb()
        {
            var lb = lbSelector.Value;

            _ae.Report(100, string.Format(Resources.FormLbExport_LbXIsValidated, lb.Nummer));

            // get texts for positions
            var validator = new A2063Validator(Dc, _ae);
            // A local LB takes its texts from the project's Zusatzpositionen assigned to it; any
            // other LB is loaded in full through Dc.Ptm, which reports into _ae.
            _lbTexte = lb.IsLocalLb()
                ? new PositionstextCollection(Dc.Project.Zusatzpositionen.Where(pos => pos.Leistungsbuch == lb).ToList())
                : Dc.Ptm.LoadFullLeistungsbuch(lb, _ae);

            // Errors are added to _ae so the IsSuccessful check in buttonOK_Click counts them.
            foreach (var error in validator.CheckLeistungsbuch(lb, _lbTexte, ValidatorMode.Export))

                _ae.ErrorList.Add(error);

            // Stored for ExportLb, which converts the texts for the 2009 schema only when this is
            // true.
            _usesParameters = Leistungsbuch.UsesParameter(_lbTexte);
        }

        private void ExportLb()
        {
            var lb = lbSelector.Value;

            _ae.Report(100, String.Format(Resources.FormLbExport_StatusLbExporting, lb.Nummer));
            // A separate collector keeps export messages apart for printing, while sharing _ae.Cts
            // lets the same cancellation stop it.
            var aeExport = new AvaError("LB Export");
            aeExport.InitCancelPossibility(_ae.Cts);

            // Version 2009 verlangt, dass die Parameter als Vorgabe in den Langtext als Variablen im Text [PARAMx] herausgeschrieben werden
            PositionstextCollection? texteExport9 = _lbTexte;
            // For every other schema or without parameters, the validated texts are exported
            // unchanged.
            if (_usesParameters && _ep.A2063Version == Version.E20090601)
                texteExport9 = ConvertUtils.ConvertA2063LbContentInto2009Schema(_lbTexte!);

            OnLbExport.ExportLb(Dc, saveFileDialog.FileName, lb, texteExport9!, _ep!, aeExport);

            // display export warnings if any
            if (!aeExport.IsEmpty())
            {
                // display errors and warnings from export
                Invoke((Action)(() => aeExport.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol, true)));
                // Merged into _ae so the click handler's success check and the report button take
                // export messages into account.
                _ae.ErrorList.AddRange(aeExport.ErrorList);
            }
        }


        // --------  EVENT HANDLER   ----------  EVENT HANDLER   ----------  EVENT HANDLER   --------  EVENT HANDLER   --------  EVENT HANDLER  
        private void ProgressChanged(object? sender, EventArgs e)
        {
            // May be raised off the UI thread, so all control access is marshalled with Invoke.
            if (sender is AvaError.Progress<AeProgress> prog)
                Invoke((Action)(() =>
                {
                    // Messages at 100 percent are written into the protocol as a section framed by
                    // dash lines.
                    if (prog.Value.Percentage == 100)
                    {
                        textBoxErrorProtocol.AppendText("------------------------------------------------\r\n" + prog.Value.DisplayMessage + "\r\n------------------------------------------------\r\n");
                        textBoxErrorProtocol.Update();
                    }
                    else if (prog.Value.Id == MsgTypeId.Information
                          || prog.Value.Id == MsgTypeId.Warning
                          || prog.Value.Id == MsgTypeId.Error)
                    { // status or warnings or errors get printed => but not reported in extra dialog 
                        textBoxErrorProtocol.AppendText(prog.Value.DisplayMessage + "\r\n");
                        textBoxErrorProtocol.Update();
                    }
                    else if (prog.Value.Id != MsgTypeId.DebugWarning)
                    {
                        // A negative percentage leaves the progress bar as it is and only updates
                        // the status text.
                        if (prog.Value.Percentage > -1)
                            toolStripProgressBar.Value = prog.Value.Percentage;
                        toolStripStatusLabel.Text = prog.Value.DisplayMessage;
                        statusStripLbExport.Update();
                    }
                }));
        }

        /// <summary>
        /// trigged by LbSelectorValueChanged
        /// </summary>
        private void UpdateSelectedLb(object? sender, EventArgs e)
        {
            // An empty or non-existing selection is ignored, and the previous round state is kept.
            var lb = ((LbSelector)sender!).Value;
            if (lb == null || lb.IsNotExisting) return;

            // A new selection always restarts at validation and clears the old protocol.
            _validating = true;
            toolStripStatusLabel.Text = "";
            SetSaveDialog();
            textBoxErrorProtocol.Clear();
            SetDataDependentUi();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void comboBoxSchema_SelectedValueChanged(object sender, EventArgs e)
        {
            if(_formIsLoading) return;
            // A schema change returns to the validation round, so the next click validates before
            // anything is written.
            _validating = true;
            SetDataDependentUi();
        }
    }
}
