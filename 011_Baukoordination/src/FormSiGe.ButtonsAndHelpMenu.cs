/*
 * Handles the help and settings menus and the buttons and grid events that change the position
 * list of the current module: inserting template rows, deleting, editing, creating, copying or
 * moving, and editing construction times. The handlers share form state: `_data` holds the
 * project, `_recentSelectedIndexes` is filled by SelectCurrentIndexes before any delete, copy or
 * schedule edit, and `_formCopyMove` holds the copy/move dialog across a select mode. In that mode
 * a grid click picks the target, reopens the dialog and leads to DoMoveCopy. Backup and restore
 * run behind a guard flag with autosave paused, and pass two async callbacks that save the current
 * project and load the restored one.
 */
using BackupRestoreLogic = LanbeVio.FileOperations.Backup.BackupRestoreLogic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoUpdate;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.External;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Backup.BackupRestoreLogic;
using LanbeVio.FileOperations.Internal;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary;
using AVALibrary.Misc;
using AVALibrary.RichTextEdit;
using Baukoordination.DataTypes;
using Baukoordination.FileOperations;
using Baukoordination.Properties;
using Baukoordination.UiControls;

namespace Baukoordination;

public partial class FormSiGe : AvaForm
    {
        #region Init

        private void FormOptionsOnAutoSaveSpanChanged(object sender, EventArgs e)
        {
            // Converts the configured minutes to the timer's milliseconds, e.g. 5 minutes gives
            // 300000 ms; the cast to int is needed because Timer.Interval is an int.
            timerAutosave.Interval = (int)TimeSpan.FromMinutes(Dc.ConfigPrg.AutoSaveMin).TotalMilliseconds;
        }

        #endregion
        #region Menu

        private void menuHilfeInhalt_Click(object sender, EventArgs e)
        {
            // The help file name is fixed; only the folder depends on the local-help switch, and
            // the update dialog builds the same path the same way.
            string filename = Path.Combine(Dc.ConfigSys.UseLocalHelp ? Globals.PathHelpLocal : Globals.PathProgramAvaLink, "Baukoordination.chm");
            Help.ShowHelp(this, filename);
        }

        private void menuHilfeInfo_Click(object sender, EventArgs e)
        {
            using FormAbout formAbout = new(Dc, FormAbout.FormMode.Einzelprogramm);
            formAbout.ShowDialog();
        }

        private void menuHilfeFernwartungStarten_Click(object sender, EventArgs e)
        {
            SydanixSupportHandler osh = new();
            // The error collector is titled from the support handler, so a failed start is
            // reported under that title with the handler's own failure message.
            AvaError ae = new(osh.Title);
            SydanixSupportHandler.RunTeamViewer(ae);
            ae.ShowReportWhenError(Dc, osh.ErrorMsgFailedToStart);
        }

        private void menuHilfeNachUpdatesSuchen_Click(object sender, EventArgs e)
        {
            // Without an updater instance the dialog cannot be shown, so an error message is shown
            // instead and no event is hooked up.
            if (Dc.AutoUpdate == null)
            {
                FormUtils.ShowMessageBoxError(Resources.FormSiGe_AutoUpdateNotInitialised);
                return;
            }
            using FormSearchUpdate formSearchUpdate = new(Dc.AutoUpdate, Path.Combine(Dc.ConfigSys.UseLocalHelp ? Globals.PathHelpLocal : Globals.PathProgramAvaLink, "Baukoordination.chm"));
            // Hooked up before the dialog opens so the updater can close the program while the
            // dialog is open; AutoUpdateOnExitApp does this in Close mode.
            Dc.AutoUpdate.ExitApp += new EventHandler(AutoUpdateOnExitApp);
            DialogResult dlgResultSearch = formSearchUpdate.ShowDialog();
            // The beta option can be changed inside the dialog; only when it differs from the
            // program configuration is it copied back and the program configuration file written.
            if (Dc.AutoUpdate.AllowBetaVersions != Dc.ConfigPrg.EnableBetaUpdate)
            {
                Dc.ConfigPrg.EnableBetaUpdate = Dc.AutoUpdate.AllowBetaVersions;
                AvaError ae = new(ProductConfig.Instance.ProgramName);
                new FileSaver(Dc, ae).WritePrgConfig();
                ae.ShowReportWhenError(Dc, Resources.FormSiGe_SaveEnvironmentError);
            }
            // A restart needs both a Yes result from the update dialog and a second Yes from the
            // user; LeaveApplication is then called with the Restart mode.
            if (dlgResultSearch == DialogResult.Yes && AvaMessageBox.Show(Resources.FormSiGe_QRestartApplicaiton,
              ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                LeaveApplication(formSearchUpdate, new LeaveApplicationEventArgs(ProgramCloseMode.Restart, true));
            }
        }

        private void buttonInsert_Click(object sender, EventArgs e)
        {
            // Inserting is blocked while the components are united; InsertSelectedRows repeats
            // this check for its other caller, the double-click handler.
            if (_data.BauteileUnited)
            {
                return;
            }
            InsertSelectedRows(false);
        }

        private void dataGridViewSelection_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click inserts only the row under the primary selection, even when several
            // rows are selected.
            InsertSelectedRows(true);
        }

        /// <summary>
        /// Copies selected rows of the template grid into the position collection of the current
        /// module, for the component chosen in siGeBtSelector. The do-while body always runs at
        /// least once. It repeats, taking each component of `_data.Bauteile` in turn, only while
        /// BauteileUnited is true. After the loop the UI is rebuilt around the most recent
        /// insertion.
        /// </summary>
        private void InsertSelectedRows(bool onlyPrimaryRow)
        {
            if (_data.BauteileUnited)
            {
                return;
            }

            SiGeTemplate currentTemplate = GetCurrentTemplate();
            SiGeItemProjektCollection positions = GetCurrentPositionCol(Modul);
            if (positions == null)
            {
                return;
            }
            // Starts at -1 because the loop increments first, so the first pass uses component
            // index 0.
            int i = -1;
            SiGeBauteil bt = siGeBtSelector.Value;
            do
            {
                i++;
                if (_data.BauteileUnited)
                {
                    bt = _data.Bauteile[i];
                }
                // Single-row path: taken for a double-click or when exactly one row is selected; a
                // SelectedRowIndex of -1 means no row, and nothing is inserted.
                if (onlyPrimaryRow || dataGridViewSelection.SelectedRowsMulti.Count == 1)
                {
                    if (dataGridViewSelection.SelectedRowIndex != -1)
                    {
                        // BT einmal iterieren und Reihen einfügen, wenn BTs nicht united
                        _mostRecentInsertion = InsertRow(
                          currentTemplate,
                          dataGridViewSelection.Rows[dataGridViewSelection.SelectedRowIndex],
                          bt,
                          positions,
                          checkBoxFreeInsert.Checked);

                        statusLabel.Text = Resources.FormSiGe_LineInserted;
                    }
                }
                else
                {
                    // With free insert the selection is walked from last to first, while the
                    // branch below walks it from first to last; each InsertRow call reads its
                    // target from the current grid's selected index.
                    if (checkBoxFreeInsert.Checked)
                    {
                        for(int c = dataGridViewSelection.SelectedRowsMulti.Count - 1;c >= 0;c--)
                        {
                            DataGridViewRow row = dataGridViewSelection.SelectedRowsMulti[c];
                            // Rows with Index -1 are skipped, because InsertRow uses the index to
                            // pick the template item.
                            if (row.Index != -1)
                            {
                                // BT einmal iterieren und Reihen einfügen, wenn BTs nicht united
                                _mostRecentInsertion = InsertRow(
                                  currentTemplate,
                                  row,
                                  bt,
                                  positions,
                                  checkBoxFreeInsert.Checked) ?? _mostRecentInsertion;
                            }
                        }
                        
                    }
                    else
                    {
                        foreach (DataGridViewRow row in dataGridViewSelection.SelectedRowsMulti)
                        {
                            if (row.Index != -1)
                            {
                                // BT einmal iterieren und Reihen einfügen, wenn BTs nicht united
                                _mostRecentInsertion = InsertRow(
                                  currentTemplate,
                                  row,
                                  bt,
                                  positions,
                                  checkBoxFreeInsert.Checked) ?? _mostRecentInsertion;
                            }
                        }
                    }
                    
                    // The count shown is the number of selected rows, so it also counts rows
                    // skipped for an Index of -1.
                    statusLabel.Text = string.Format(Resources.FormSiGe_XLinesInserted, dataGridViewSelection.SelectedRowsMulti.Count);

                }

                // Numbering is recomputed after each pass, so a later pass sees consistent
                // numbers.
                positions.ReNumberList();

            } while (_data.BauteileUnited && i < _data.Bauteile.Count - 1);

            // `_mostRecentInsertion` is a field. In the multi-row branches the `??` keeps the
            // earlier value when every InsertRow returns null, so the refresh can then run for an
            // item from a previous insertion.
            if (_mostRecentInsertion != null)
            {
                SetCurrentUiSection(false);
                SetDataGridViewSelection(GetCurrentTemplate(), true);
                if (_mostRecentInsertion != null)
                {
                    AvaDataGridView currentGrid = GetCurrentDataGrid();
                    if (currentGrid != null)
                    {
                        // Moves the selection of the position grid to the inserted item; the
                        // template grid selection is then cleared so a further click starts fresh.
                        currentGrid.SelectedIndex = _mostRecentInsertion.Index;
                    }
                }
                dataGridViewSelection.ClearSelection();
            }
        }

        /// <summary>
        /// Maps the grid row to a template item through the sort-Id order, so the template grid
        /// must list its rows in that order. It returns null only when there is no template.
        /// </summary>
        private SiGeItemProjekt InsertRow(SiGeTemplate template, DataGridViewRow row, SiGeBauteil currentBt, SiGeItemProjektCollection projectItems, bool free)
        {
            if (template == null)
            {
                return null;
            }
            SiGeItem insert = template.Positions.GetListBySortId()[row.Index];
            // In the Gemeinsame module the template item is copied with Leistung set to
            // LeistungAlle, so the template's own item stays unchanged.
            if (Modul == Module.Gemeinsame)
            {
                insert = new SiGeItem(insert)
                {
                    Leistung = SiGeClass.LeistungAlle
                };
            }

            string currentIndex = GetCurrentDataGrid().SelectedIndex;
            // Takes the Id of the position selected in the current grid, or 0 when that index is
            // not in the collection.
            int currentId = projectItems.Contains(currentIndex) ? projectItems[currentIndex].Id : 0;
            // For example, with the selected position at Id 14, free insert passes 14 as the
            // insert position, while a normal insert passes -1.
            int insertPosId = free ? currentId : -1;

            return SiGePosInserter.InsertPositionFromTemplate(template, insert, projectItems, ModuleToDataType(Modul), currentBt, insertPosId);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (_data.BauteileUnited)
            {
                return;
            }
            // Nothing is deleted when the module has no position collection.
            SiGeItemProjektCollection positions = GetCurrentPositionCol(Modul);
            if (positions == null)
            {
                return;
            }

            // Fills `_recentSelectedIndexes` from the current grid; the list is cleared after
            // removal so a later action cannot reuse stale indexes.
            SelectCurrentIndexes();
            foreach (string index in _recentSelectedIndexes)
            {
                positions.Remove(index);
            }
            _recentSelectedIndexes.Clear();
            // Remaining positions are renumbered before the grid and template selection are
            // rebuilt.
            positions.ReNumberList();

            SetCurrentUiSection( true);
            SetDataGridViewSelection(GetCurrentTemplate(), true);
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (_data.BauteileUnited)
            {
                return;
            }
            SiGeItemProjekt pos = CurrentPosition;
            if (pos == null)
            {
                return; //onCellDblClick triggers even when cell is empty
            }
            // Opens the details form for the current position; the item source is Zukunft only in
            // the MassnahmenZukunft module and Sige in every other module.
            CallSiGeDetailsForm(
              pos.Index,
              Modul == Module.MassnahmenZukunft ? ItemSource.Zukunft : ItemSource.Sige,
              false,
              true);
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            if (_data.BauteileUnited)
            {
                return;
            }
            SelectCurrentIndexes();

            // The dialog is only shown when at least one index was collected.
            if (_recentSelectedIndexes.Count > 0)
            {
                // Kept in a field rather than a local, because in select mode the grid click
                // handlers take the target and reopen this same dialog.
                _formCopyMove = new FormSiGeVerschiebenKopieren(Dc, CurrentPosition, _recentSelectedIndexes.Count);
                _formCopyMove.SelectModeStart += FormCopyMoveOnSelectModeStart;
                _formCopyMove.StartPosition = FormStartPosition.CenterParent;
                DialogResult dlgRes = _formCopyMove.ShowDialog();
                if (dlgRes == DialogResult.OK)
                {
                    DoMoveCopy();
                }
                else if (dlgRes == DialogResult.Cancel)
                {
                    // Only Cancel drops the dialog. Any other result besides OK leaves it stored,
                    // which the click handlers rely on while `_selectMode` is on.
                    _formCopyMove = null;
                }
            }

        }

        private void SelectCurrentIndexes()
        {
            // Reads the "Index" cell of each selected row of the current grid.
            List<string> indexes = GetCurrentDataGrid().SelectedRowsMulti.Select(row => row.Cells["Index"].Value.ToString()).ToList();
            // With united components each selected index is mapped to the project index of every
            // component. Only indexes present in the collection are kept, ordered by component and
            // then by selection. Otherwise the grid indexes are used as they are.
            if (_data.BauteileUnited)
            {
                _recentSelectedIndexes = new List<string>();
                foreach (SiGeBauteil bt in _data.Bauteile)
                {
                    foreach (string index in indexes)
                    {
                        string recentVorhabenIndex = SiGeItemProjekt.GetIndexProject(index, bt);
                        if (GetCurrentPositionCol(Modul).Contains(recentVorhabenIndex))
                        {
                            _recentSelectedIndexes.Add(recentVorhabenIndex);
                        }
                    }
                }
            }
            else
            {
                _recentSelectedIndexes = indexes;
            }
        }

        private void DoMoveCopy()
        {
            // Without a clicked target nothing happens and the dialog stays stored; otherwise the
            // move or copy runs, the UI is refreshed only on success, and the dialog is released.
            if (_formCopyMove.ClickedItem != null)
            {
                if (ProcessMoveCopy(_formCopyMove.ClickedItem, _recentSelectedIndexes, _formCopyMove.Action))
                {
                    SetCurrentUiSection(true);
                }
                _formCopyMove = null;
            }
        }

        /// <summary>
        /// Returns true either when the move or copy was done or when the target or the index list
        /// is null. It returns false only when none of the indexes is found in the collection, and
        /// the caller then skips the refresh.
        /// </summary>
        private bool ProcessMoveCopy(SiGeItemProjekt targetPos, List<string> selectedStwIndexes, FormSiGeVerschiebenKopieren.Mode mode)
        {
            SiGeItemProjektCollection currentData = GetCurrentPositionCol(Modul);
            if (targetPos == null || selectedStwIndexes == null)
            {
                return true;
            }
            List<SiGeItemProjekt> toCopyMove = new();
            foreach (string index in selectedStwIndexes)
            {
                if (currentData.Contains(index))
                {
                    SiGeItemProjekt selMn = currentData[index];
                    // Copy mode adds fresh copies; Verschieben mode adds the original items, which
                    // MoveCopy then relocates.
                    if (mode == FormSiGeVerschiebenKopieren.Mode.Kopieren)
                    {
                        SiGeItemProjekt toCopy = SiGeItemProjekt.Copy(selMn);
                        // The copied schedule entries belong to the copy, as in CopyToNewBauteil;
                        // their keys follow its index once it is added.
                        if (toCopy is SiGeItemProjektMain copyMain) foreach (var bz in copyMain.Bauzeit) bz.Parent = copyMain;
                        toCopyMove.Add(toCopy);
                    }
                    else if (mode == FormSiGeVerschiebenKopieren.Mode.Verschieben)
                    {
                        toCopyMove.Add(selMn);
                    }
                }
            }

            if (toCopyMove.Count == 0)
            {
                return false;
            }

            // The offset is measured from the first selected item only. With a target Id of 12 and
            // a first item Id of 5, iDiff is 7. Items of a lower level than the target (a measure
            // onto a hazard) go under it, after the target, so they never lose their parent.
            int iDiff = toCopyMove.First().CTyp > targetPos.CTyp ? 1 : targetPos.Id - toCopyMove.First().Id;

            // Only the two measure modules store a result; in any other module the method still
            // returns true and changes nothing.
            if (Modul == Module.MassnahmenSiGe)
            {
                // MoveCopy returns a new collection that replaces the stored one, and UpdateIndex
                // then recomputes the index strings of every item.
                _data.ProjectItems = currentData.MoveCopy(toCopyMove, targetPos, iDiff);
                _data.ProjectItems.UpdateIndex();
            }
            else if (Modul == Module.MassnahmenZukunft)
            {
                _data.ProjectItemsFuture = currentData.MoveCopy(toCopyMove, targetPos, iDiff);
                _data.ProjectItemsFuture.UpdateIndex();
            }

            return true;
        }

        private void FormCopyMoveOnSelectModeStart(object sender, EventArgs e)
        {
            // Switches the form into select mode so the next click in a position grid picks the
            // target for the stored dialog.
            EnterMoveSelectMode(true);
        }

        private void buttonRemoveTemplate_Click(object sender, EventArgs e)
        {
            UnloadTemplate(true, GetCurrentTemplate());
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            if (_data.BauteileUnited)
            {
                return;
            }
            // The new position is filled in from the selected or last position before the details
            // form opens.
            SiGeItemProjekt newPosition = CreateNewSiGePos();
            DialogResult dlgRes;

            using (FormSiGeDetails formSiGeDetails = new(_data, this, newPosition, GetCurrentPositionCol(Modul), FormSiGeDetails.FormMode.New))
            {
                formSiGeDetails.NewPosition += FormNewOnNewPosition;
                formSiGeDetails.ChangeInTemplate += FormSiGeDetailsOnChangeInTemplate;
                // The details form may add the position to the collection through its NewPosition
                // event while it is open.
                dlgRes = formSiGeDetails.ShowDialog();
            }
            // in case form returns Cancel
            if (dlgRes == DialogResult.Cancel)
            {
                // On Cancel the new position is removed again, which undoes any addition made
                // while the dialog was open; the grid is then rebuilt.
                GetCurrentPositionCol(Modul).Remove(newPosition);
                SetCurrentUiSection(true);
            }
        }

        /// <summary>
        /// Bases the new position on the selected position when it exists in the collection, else
        /// on the last position, else on an empty item with a new group Id. InitConstructor
        /// converts the base to the module's data type, and ClearContent then empties its content.
        /// </summary>
        private SiGeItemProjekt CreateNewSiGePos()
        {
            SiGeItemProjekt result;
            SiGeItem.DataType type = ModuleToDataType(Modul);

            AvaDataGridView dgv = GetCurrentDataGrid();
            SiGeItemProjektCollection coll = GetCurrentPositionCol(Modul);
            if (dgv != null && !string.IsNullOrEmpty(dgv.SelectedIndex) && coll != null && coll.Contains(dgv.SelectedIndex))
            {
                result = SiGeItem.InitConstructor(coll[dgv.SelectedIndex], type);
            }
            else if (coll != null && coll.Count > 0)
            {
                result = SiGeItem.InitConstructor(coll.Last(), type);
            }
            else
            {
                result = SiGeItem.InitConstructor(new SiGeItem { Leistung = new SiGeGroupId() }, type);
            }
            result.ClearContent();
            return result;
        }

        private void checkBoxBauzeit_Click(object sender, EventArgs e)
        {
            // Remembers the state the user set by clicking, as opposed to changes made in code.
            _checkBoxBauzeitLastState = checkBoxBauzeit.Checked;
        }

        private void dataGridViewMassnahmenSiGe_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            FormSiGeDetails fSiGeDets = _formSiGeDetails;
            // Inline editing is cancelled while the details form is open, in edit mode and on its
            // schedule tab, so the grid and that tab do not edit the same position at once.
            if (fSiGeDets is { IsDisposed: false } && fSiGeDets.IsInEditMode && fSiGeDets.IsOnTabSchedule)
            {
                e.Cancel = true;
            }
        }

        private void dataGridViewMassnahmenSiGe_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on Start, Dauer or Ende of a measure opens the editor on its schedule
            // tab. A double-click on any other column except Aktiv opens the editor normally. A
            // double-click on Aktiv does nothing here.
            if (dataGridViewMassnahmenSiGe.IsColIndexOneOfColumns(e.ColumnIndex, "Start", "Dauer", "Ende"))
            {
                SiGeItemProjekt pos = CurrentPosition;
                if (pos != null && pos.CTyp == SiGeItem.ContentType.Massnahme)
                {
                    // PerformClick goes through buttonEdit_Click, so its united and empty-row
                    // checks apply here too.
                    buttonEdit.PerformClick();
                    FormSiGeDetails fSiGeDets = _formSiGeDetails;
                    if (fSiGeDets is { IsDisposed: false })
                    {
                        _formSiGeDetails.FocusZeitplanTab();
                    }
                }
            }
            else if (!dataGridViewMassnahmenSiGe.IsColIndexOneOfColumns(e.ColumnIndex, "Aktiv"))
            {
                buttonEdit.PerformClick();
            }
        }

        private void AutoUpdateOnExitApp(object sender, EventArgs e)
        {
            // Raised by the updater; closes the program in Close mode, with the updater as the
            // sender.
            LeaveApplication(sender, new LeaveApplicationEventArgs(ProgramCloseMode.Close));
        }

        private void menuHilfeBkAlt_Click(object sender, EventArgs e)
        {
            AvaError bkError = new(Resources.FormSiGe_KoordOldTitle);
            BaukoordinationHandler baukoHandler = new(Dc, bkError);
            baukoHandler.GoToBaukoordination();
            // The error report after the call uses a different message and passes false as the
            // last argument, unlike the other reports here.
            bkError.ShowReportWhenError(Dc, Resources.FormSiGe_KoordOldError, false);
        }

        private void menuHilfeVorlagenAktualisieren_Click(object sender, EventArgs e)
        {
            using FormExtrasInstall fei = new(Dc, FormExtrasInstall.FormMode.Einzelprogramm);
            fei.ShowDialog();
        }

        private void dataGridViewMassnahmenZukunft_DeleteKeyPressed(object sender, EventArgs e)
        {
            // The Delete key in the future grid goes through the button, so its checks and refresh
            // run too.
            buttonDeleteFuture.PerformClick();
        }

        private void dataGridViewMassnahmenSiGe_CellClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            // In select mode a click makes the current position the target, leaves select mode and
            // reopens the stored dialog; on OK the move or copy is done. Outside select mode the
            // click does nothing here.
            if (_selectMode)
            {
                _formCopyMove.ClickedItem = CurrentPosition;
                EnterMoveSelectMode(false);
                if (_formCopyMove.ShowDialog() == DialogResult.OK)
                {
                    DoMoveCopy();
                }
            }
        }

        private void menuEinstellungenBackupRestore_Click(object sender, EventArgs e)
        {
            // The flag blocks a second backup or restore while one runs. Autosave is paused for
            // the whole dialog and restarted in the finally, even if the dialog throws.
            if (_fileOperationInProgress)
            {
                return;
            }
            _fileOperationInProgress = true;
            timerAutosave.Stop();

            try
            {
                using FormBackupRestore formBackupRestore = new(Dc, GetBackupTypes());
                // The dialog calls back into the form to save the open project first and to load
                // the restored one afterwards.
                formBackupRestore.PrepareSiGeRestoreAsync = PrepareSiGeRestoreAsync;
                formBackupRestore.OpenRestoredSiGeProjectAsync = OpenRestoredSiGeProjectAsync;
                formBackupRestore.ShowDialog(this);
            }
            finally
            {
                _fileOperationInProgress = false;
                timerAutosave.Start();
            }
        }

        private static List<BackupRestoreLogic.BackupFile> GetBackupTypes()
        {
            // Offers two backup kinds, SiGe project files and the contact database, each built
            // with an empty project path, the current time and null.
            List<BackupRestoreLogic.BackupFile> result = new();
            string prjPath = "";
            DateTime updateDate = DateTime.Now;
            result.Add(new BackupFileSiGe(prjPath, updateDate, null));
            result.Add(new BackupRestoreLogic.BackupFileContactDb(prjPath, updateDate, null));

            return result;
        }

        private async Task<bool> PrepareSiGeRestoreAsync(AvaError ae)
        {
            // Ends grid editing first so pending cell values are part of the project. When
            // ConfirmProjectSave returns a value, that value decides the result; when it returns
            // null, the project is saved and the save result is returned.
            EndDgvEdit();
            return _fhSiGe.ConfirmProjectSave(ae) ?? await SaveProjectFile(ae, false);
        }

        private async Task OpenRestoredSiGeProjectAsync(ProjectName name, AvaError ae)
        {
            // Clear SiGePathWork restore files and load sige-file
            FileHandlerSiGe.ClearRestoreFiles(_data.GetProjectFilePath(true), ae);
            Dc.SiGeFileLock?.Close();
            Dc.SiGeFileLock = null;

            _data.ResetContent(ae);

            AvaError loadError = new(Resources.FormSiGe_ProjectOpenTitle);

            try
            {
                // The project file of the restored name with its extension replaced, e.g. X.abc
                // becomes X.sgx; a missing file raises FileNotFoundException, which the catch
                // records in loadError.
                string siGeFilePath = Path.ChangeExtension(name.ProjektFilePath, ".sgx");
                if (!File.Exists(siGeFilePath))
                {
                    throw new FileNotFoundException(null, siGeFilePath);
                }

                ILoadOperationSiGe loadOp = new LoadFilePathSiGe(Dc, Dc.Project, _data.SelectedLb, siGeFilePath, statusLabel, progressBar);
                await DoFileOperationCoreAsync(SiGeOperation.LoadProject, loadError, loadOp);
            }
            catch (Exception e)
            {
                loadError.OnError(e);
            }
            finally
            {
                // Autosave is stopped here; the backup menu handler starts it again after its
                // dialog closes.
                timerAutosave.Stop();
                progressBar.Visible = false;
                // When loading failed, the lock is released, the data is reset, the work folder is
                // emptied and ProjectLoaded is called, so the form shows an empty project instead
                // of a half-loaded one.
                if (!loadError.IsSuccessful())
                {
                    Dc.SiGeFileLock?.Close();
                    Dc.SiGeFileLock = null;
                    _data.ResetContent(loadError);
                    FileHandler.FullFolderDelete(SiGeClass.SiGePathWork, new[] { "*" }, new[] { "*" }, Array.Empty<string>(), loadError);
                    ProjectLoaded();
                }
                // Load errors are passed to the caller's error collector so the backup dialog can
                // report them.
                ae.InsertErrorsFromAe(loadError);
            }
        }

        private void dataGridViewMassnahmenZukunft_SelectionChanged(object sender, EventArgs e)
        {
            // Selection events during form loading are ignored, so the details form is not filled
            // while the grid is being built.
            if (_formIsLoading)
            {
                return;
            }
            // Updates the details form for the newly selected future position; the flags differ
            // from those used by the edit button.
            CallSiGeDetailsForm(dataGridViewMassnahmenZukunft.SelectedIndex, ItemSource.Zukunft, true, false);
        }

        private void buttonCopyFuture_Click(object sender, EventArgs e)
        {
            if (_data.BauteileUnited)
            {
                return;
            }

            // Same flow as buttonCopy_Click. SelectCurrentIndexes reads whichever grid is current,
            // so the future grid must be the current one here.
            SelectCurrentIndexes();

            if (_recentSelectedIndexes.Count > 0)
            {
                _formCopyMove = new FormSiGeVerschiebenKopieren(Dc, CurrentPosition, _recentSelectedIndexes.Count);
                _formCopyMove.SelectModeStart += FormCopyMoveOnSelectModeStart;
                _formCopyMove.StartPosition = FormStartPosition.CenterParent;
                DialogResult dlgRes = _formCopyMove.ShowDialog();
                if (dlgRes == DialogResult.OK)
                {
                    DoMoveCopy();
                }
                else if (dlgRes == DialogResult.Cancel)
                {
                    _formCopyMove = null;
                }
            }
        }

        private void dataGridViewMassnahmenZukunft_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Same target selection as the SiGe grid's click handler, for the future grid.
            if (_selectMode)
            {
                _formCopyMove.ClickedItem = CurrentPosition;
                EnterMoveSelectMode(false);
                if (_formCopyMove.ShowDialog() == DialogResult.OK)
                {
                    DoMoveCopy();
                }
            }
        }

        private void menuBearbeitenVariablen_Click(object sender, EventArgs e)
        {
            using FormVariables formVariables = new(Dc, false);
            formVariables.ShowDialog();
        }

		private void menuBearbeitenBauzeitBearbeiten_Click(object sender, EventArgs e)
        {
	        if (_data.BauteileUnited)
	        {
                return;
	        }

	        SelectCurrentIndexes();
	        // Only measures among the collected indexes are passed on; an empty result shows a
	        // warning and opens nothing.
	        SiGeItemProjektCollection projektItems = LogicSiGeItemProjekt.GetMassnahmenFromSelectedIndexes(_data, _recentSelectedIndexes);
	        if (projektItems.Count == 0)
	        {
                FormUtils.ShowMessageBoxWarning("Keine Zeilen gewählt");
                return;
            }
            FormSiGeBauzeitEdit fSigeBauzeitEdit = new(Dc, _data, projektItems);
	        // Lets the schedule dialog refresh the main grid while it is still open.
	        fSigeBauzeitEdit.MainGridUpdated += FormOnMainGridUpdated;
            fSigeBauzeitEdit.ShowDialog();
        }

        private void FormOnMainGridUpdated(object sender, EventArgs e)
        {
            // Rebuilds the measure plan grid after the schedule dialog changes construction times.
            SetDataGridMassnahmenplan();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The details form is held in a field, not in components, so it is disposed here
                // as well.
                _formSiGeDetails?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
