/*
 * Leaves the application and loads, imports, restores or creates projects for the main window.
 * OnLeave refuses to run while a file operation, a close check or another leave is active. It then
 * closes subforms, may ask to save a dirty project, waits for a running sync, saves the runtime
 * environment and turns the close mode into a DialogResult. LoadProjectAsync checks format and
 * license first, runs the file operation on a worker thread, loads Abre for load and restore, and
 * hands a load mode to ProjectLoaded. Errors gather in the given AvaError and are reported at the
 * end, while _projectLoadFailed keeps the outcome.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;
using LanbeVio.UiControls;
using AVALibrary.TextBrowser;
using Res = AVAUI.Properties.Resources;

namespace AVAUI.General
{
    public partial class FormMain : AvaForm, FormPositionSelection.IPosInsertCallback, ISearchControlPosition
    {
        /// <summary>
        /// Passed to ProjectLoaded; this code uses only NewProject, Normal and StartupRestore.
        /// </summary>
        private enum ProjectLoadMode
        {
            Startup,
            StartupRestore,
            Normal,
            Dtr,
            NewProject
        }

        private enum GridRefreshViewMode
        {
            Reset,
            PreserveIndex,
            PreserveCell,
            RevealAffectedRows
        }

        #region Last selected Lb

        /// <summary>
        /// True when the book's Nummer equals the number stored as the project's last selected Lb.
        /// </summary>
        private bool IsLastSelectedLb(Leistungsbuch lb)
        {
            return lb.Nummer == Dc.Project.LastSelectedLb;
        }

        #endregion

        #region Load / Close

        /// <summary>
        /// Returns true only when leaving is approved. It returns false when a guard flag is set,
        /// when the user refuses to close a dirty project, or when an exception occurs.
        /// </summary>
        protected async Task<bool> OnLeave(LeaveApplicationEventArgs e)
        {
            if (_fileOperationInProgress || _checkingProjectClose || _isInLeaveEvent)
            {
                return false;
            }

            // Set before the first await, so a second leave request arriving during the awaits
            // returns false at once; the finally block clears it on every path.
            _isInLeaveEvent = true;

            try
            {
                if (Dc.CurrentModule == ProgramModule.Spiegel)
                {
                    // The Spiegel splitter position is stored only while that module is current.
                    MachineConfig.SaveSplitterLocation(splitContainerSpiegel, out Dc.ConfigMch.SlFormMainSpiegel);
                }

                // important to close all subforms, like onlineContent, PositionFrom etc.
                CloseAllOpenSubForms();

                if (e.AskSaveChanges)
                {
                    var close = await CloseDirtyProjectAsync();

                    // Declining here ends the leave before autosave stops, so nothing else has
                    // changed.
                    if (close == false)
                    {
                        return false;
                    }
                }

                // Autosave stops before the environment is saved; the catch block starts it again
                // if leaving fails.
                timerAutosave.Stop();
                Dc.ConfigMch.LastSelectedModul = GetLastSelectedModuleForSave();
                if (Dc.Ptm.SyncIsBusy)
                {
                    using var lengthyOperation = new LengthyOperation(Dc, _aePositionstextLoad, "");
                    lengthyOperation.Show(this);
                    // Polls every 50 ms behind a progress form; the await keeps the UI thread
                    // responsive until the sync finishes.
                    while (Dc.Ptm.SyncIsBusy)
                    {
                        await Task.Delay(50);
                    }

                    lengthyOperation.Close();
                }

                var ae = new AvaError(Res.FormMain_SaveEnvironmentVariables);

                // securitySave
                FileHandler.SaveRuntimeEnvironmentMain(Dc, ae);

                // Errors from saving the environment are shown but do not stop the leave.
                AvaError.ShowReportWhenError(Dc, Res.FormMain_ErrorSavingEnvironmentVariables, ae);

                // Setting DialogResult closes the form: Retry for Save, Abort for Discard. Any
                // other close mode leaves DialogResult unchanged.
                _leaveApproved = true;
                if (e.CloseMode == ProgramCloseMode.Save)
                {
                    DialogResult = DialogResult.Retry;
                }
                else if (e.CloseMode == ProgramCloseMode.Discard)
                {
                    DialogResult = DialogResult.Abort;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Approval is withdrawn and autosave restarts, so the application keeps running as
                // before.
                _leaveApproved = false;
                StartAutosave();
                FormUtils.ShowMessageBoxError(ex.Message);
                return false;
            }
            finally
            {
                _isInLeaveEvent = false;
            }
        }

        #endregion

        #region File Operations

        /// <summary>
        /// Runs one file operation and reports its result through ae. On success it calls
        /// ProjectLoaded.
        /// </summary>
        private async Task LoadProjectAsync(FileOperation lo, AvaError ae)
        {
            _fileOperationInProgress = true;
            _projectLoadFailed = false;
            toolStripProgressBar.MarqueeAnimationSpeed = 30;
            toolStripProgressBar.Visible = true;
            toolStripProgressBar.Style = ProgressBarStyle.Continuous;

            // Read-only mode is reset before every operation.
            Dc.ReadOnlyMode = false;

            var loadAborted = false;
            switch (lo)
            {
                case FileOperation.LoadProject:
                    // loadAborted is passed by ref. Because of short-circuiting, the license test
                    // runs only when the load was not aborted and ae is still free of errors.
                    _projectLoadNewFormat = FileLoader.ShouldLoadLvCurrentFormat(_proMain, ae, ref loadAborted);
                    _projectLoadFailed = loadAborted || !ae.IsSuccessful() ||
                                         !FileHandler.TestProjectLicense(Dc, _proMain, !_projectLoadNewFormat, ae);
                    statusLabelMain.Text = Res.FormMain_OperationLoadProjectStatusText;
                    break;
                case FileOperation.ImportProject:
                    _projectLoadNewFormat =
                        FileLoader.ShouldLoadLvCurrentFormat(Dc.ProjectMerge.Id, ae, ref loadAborted);
                    _projectLoadFailed = loadAborted || !ae.IsSuccessful() ||
                                         !FileHandler.TestProjectLicense(Dc, _proMerge, !_projectLoadNewFormat, ae);
                    statusLabelMain.Text = Res.FormMain_OperationLoadProjectStatusText;
                    break;
                case FileOperation.RestoreProject:
                    // Restore skips the format and license checks and treats the data as current
                    // format.
                    _projectLoadNewFormat = true;
                    statusLabelMain.Text = Res.FormMain_OperationRestoreProjectStatusText;
                    break;
                case FileOperation.NewProject:
                    toolStripProgressBar.Visible = false;
                    statusLabelMain.Text = Res.FormMain_OperationNewProjectStatusText;
                    break;
            }

            // An early failure reports and returns before the action bar controls are disabled.
            if (_projectLoadFailed)
            {
                ae.ShowReportWhenError(Dc, Res.FormMain_ErrorProjectLoaded);
                return;
            }

            SetActionBarControlsEnabled(false);

            try
            {
                // Import keeps existing subforms open; the other three operations replace the
                // project, so they close them.
                if (lo is FileOperation.LoadProject or FileOperation.NewProject or FileOperation.RestoreProject)
                    _abreControl?.CloseSubForms();

                bool result;
                using (var toolstripProgress = CreateStatusBarProgress(ae))
                {
                    // RunFileOperation runs on the thread pool and writes into the same ae.
                    result = await Task.Run<bool>(() => RunFileOperation(lo, ae));

                    if (result)
                    {
                        if (lo is FileOperation.LoadProject or FileOperation.RestoreProject)
                        {
                            await LoadAbreAsync(ae);
                        }
                    }

                    // Flushed before the progress object is disposed.
                    toolstripProgress.Flush();
                }

                if (!result)
                {
                    // A false result counts as a failure only when ae holds an error.
                    _projectLoadFailed = !ae.IsSuccessful();
                    ae.ShowReportWhenError(Dc, Res.FormMain_ErrorProjectLoaded);
                    return;
                }

                if (ae.IsSuccessful())
                {
                    // The load mode comes from the field _currentLoadOperation, not from lo.
                    switch (_currentLoadOperation)
                    {
                        case FileOperation.NewProject:
                            statusLabelMain.Text = Res.FormMain_Msg_NewProjectCreated;
                            ProjectLoaded(ProjectLoadMode.NewProject, ae);
                            break;
                        case FileOperation.LoadProject:
                            statusLabelMain.Text = Res.FormMain_Msg_ProjectLoaded;
                            ProjectLoaded(ProjectLoadMode.Normal, ae);
                            break;
                        case FileOperation.ImportProject:
                            statusLabelMain.Text = Res.FormMain_Msg_ProjectInserted;
                            ProjectLoaded(ProjectLoadMode.Normal, ae);
                            break;
                        case FileOperation.RestoreProject:
                            statusLabelMain.Text = Res.FormMain_Msg_ProjectRestored;
                            ProjectLoaded(ProjectLoadMode.StartupRestore, ae);
                            // A restored project is marked dirty so it counts as unsaved.
                            Dc.Project.IsDirty = true;
                            break;
                    }
                }
                else
                {
                    // A successful operation that still logged errors falls back to the
                    // new-project load mode.
                    ProjectLoaded(ProjectLoadMode.NewProject, ae);
                }
            }
            catch (Exception ex)
            {
                _projectLoadFailed = true;
                ae.OnError(ex, "");
            }

            // Errors added while ProjectLoaded ran, or caught above, also mark the load as failed.
            _projectLoadFailed = _projectLoadFailed | !ae.IsSuccessful();
            ae.ShowReportWhenError(Dc, Res.FormMain_ErrorProjectLoaded);
        }

        #endregion
    }
}
