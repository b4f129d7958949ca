using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.External;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.ExchangeUi;
using AVALibrary.General;
using AVALibrary.Main;
using AVALibrary.Selectors;
using AVALibrary.TextBrowser;
using static AVALibrary.TextBrowser.FormPositionSelection;
using AVAUI.ImportExport;
using AVAUI.Mb;
using Baukoordination;
using Baukoordination.DataTypes;
using DevExpress.XtraRichEdit;
using DevXWords;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using AVAAbrechnung;
using AVAKostenKontrolle;

namespace AVAUI.General
{
  public partial class FormMain : AvaForm, IPosInsertCallback, ISearchControlPosition, ISearchControl
  {
    public DialogResult CallMengenberechnung(Position pos)
    {
      AvaError ae = new AvaError(AVAUI.Properties.Resources.FormMain_StartQuantityComputation);
      MbHandler.CallMengenberechnung(Dc, Dc.Project, ae);
      DialogResult result;
      if (pos != null)
      {
        result = new FormMbPos(Dc, pos, comboBoxVariante.Value).ShowDialog();
      }
      else
      {
        FormMbMain fm = new FormMbMain(Dc, comboBoxVariante.Value);
        fm.LeaveApplication += LeaveApplication;
        fm.SaveProjectAndCallOldMb += this.FmOnSaveProjectAndCallOldMb;
        result = fm.ShowDialog();
      }

      // The dialogs may have changed quantities, so the grid is refreshed while keeping the row
      // index, and an open position form is pointed at the current selection again.
      RefreshMainGrid(AvaDataGridViewMain.DataGridInsertMode.ProjectLoad, GridRefreshViewMode.PreserveIndex);
      if (_formPos != null && !_formPos.IsDisposed)
        _formPos.SetPosition(dataGridViewMain.SelectedRowsMulti);
      // The quantity data for the selected variant is stored under the variant number, or under
      // the empty key when no variant is selected.
      Dc.Project.MbCol[comboBoxVariante.Value != null ? comboBoxVariante.Value.Nummer : ""] = Dc.Project.GetMb(comboBoxVariante.Value);
      ae.ShowReportWhenError(Dc, AVAUI.Properties.Resources.FormMain_ErrorStartingQuantityComputation, true);

      return result;
    }

    private void FmOnSaveProjectAndCallOldMb(object sender, CancelEventArgs e)
    {
      AvaError ae = new AvaError(AVAUI.Properties.Resources.FormMain_CallMbOldTitle);
      // Cancel starts as true so that every early return, and any exception, leaves the caller's
      // request cancelled; it is only cleared when the old quantity computation reports success.
      e.Cancel = true;
      try
      {
        if (!MbHandler.CanCallOldMengenberechnung(Dc)) return;
        if (!SaveBeforeAvaAlt(ae)) return;
        LvProjectData lpd = new LvProjectData(Dc.Project, true);
        MbHandler.CallMengenberechnungOld(Dc, lpd, ae);
        e.Cancel = !ae.IsSuccessful();
        if (!e.Cancel)
        {
          Dc.Project.MbCol = lpd.MbCol;
          Dc.Project.AkzCol = lpd.AkzCol;
          Dc.Project.UpdateMb(null, ae);
        }
      }
      catch (Exception ex)
      {
        ae.OnError(ex, "");
      }
      finally
      {
        ae.ShowReportWhenError(Dc, AVAUI.Properties.Resources.FormMain_CallMbOldErrorInTransaction, true);
      }

      // Restarting the quantity computation via the timer lets this handler return first;
      // otherwise the call would stay blocked inside the external API call.
      if (e.Cancel == false) timerCallMb.Start(); // wird sonst innerhalb des API-Aufrufs stehen bleiben
    }

    private void AbreControlOnCallFormLangtext(object sender, EventArgsTyped<Position> e)
    {
      CallFormLangtext(false, e.Value, _abreControl);
    }

    private void AbreControlOnUpdateFormLangtext(object sender, EventArgsTyped<Position> e)
    {
      CallFormLangtext(true, e.Value, _abreControl);
    }

    private void AbreControlOnExpandTabControl(object sender, EventArgsTyped<bool> e)
    {
      SetTabExpand(e.Value);
    }

    private void CallKostenkontrolle()
    {
      SetCurrentModule(ProgramModule.Kostenkontrolle);
      // SetCurrentModule may refuse the switch, so the module is checked again before anything is
      // started.
      if (Dc.CurrentModule != ProgramModule.Kostenkontrolle) return;

      AvaError ae = new AvaError("Kostenkontrolle starten");
      KostenkontrolleHandler kh = new KostenkontrolleHandler(Dc, ae);

      if (SaveBeforeAvaAlt(ae))
      {

        kh.GoToKostenkontrolle();

      }

      ae.ShowReportWhenError(Dc, AVAUI.Properties.Resources.FormMain_ErrorStartingKostenkontrolle, true);


    }

    private void CallBaukoordination()
    {
      // The method only continues when this module is already current, then reserves a licence for
      // it; the previously active module is restored afterwards whether or not the reservation
      // succeeded.
      if (Dc.CurrentModule != ProgramModule.Baukoordination) return;

      SetCurrentModule(ProgramModule.Baukoordination);

      if (Dc.AccessControl.ReserveLicForModule(ProgramModule.Baukoordination))
      {
        Dc.CurrentModule = ProgramModule.Baukoordination;
        ((SiGeClass)Dc.SiGe).SetProjekt(Dc.Project);
        new FormSiGe(Dc).ShowDialog();

      }

      SetCurrentModule(_lastModule);
    }


    #region Event Handler




    private void PosAddControlOnLpPositionAdded(object sender, EventArgsTyped<PositionCollection> e)
    {
      RefreshDataGrid(sender, e, GridRefreshViewMode.RevealAffectedRows);
      UpdateFormPos();
    }

    private void FormPosSelectionOnFormMainUpdate(object sender, EventArgsTyped<PositionCollection> e)
    {
      RefreshDataGrid(sender, e, GridRefreshViewMode.RevealAffectedRows);
    }

    private void PosAddControlOnCallFormPosSelection(object sender, PositionstextAuswahlEventArgs e)
    {

      CallFormPosSelection(e, false);

    }

    private void GridViewDeleteKeyPressed(object sender, EventArgs e)
    {
      if (Dc.CurrentModule == ProgramModule.Angebot)
      {
        //darf der Focus auf buttonDeleteBieter gesetzt werden? -> Sonst überschreibt deren KeyMapping das Einfügen von Positionen.
        if (sender == dataGridViewSpiegel)
        {
          buttonDeleteBieter.Focus();
          buttonDeleteBieter.PerformClick();
        }
      }
      else
      {
        HandleKeyInputs(Keys.F3);
      }


    }

    #endregion

    #region Autosave

    /// <summary>Stops autosave and pauses the autosave timer.</summary>
    private void StopAutosave()
    {
      this.StopAutosave(this, EventArgs.Empty);
    }

    private void StopAutosave(object sender, EventArgs e)
    {
      _autosaveState.Suspend();
      timerAutosave.Stop();
    }

    private void ResumeAutosave()
    {
      this.ResumeAutosave(this, EventArgs.Empty);
    }

    private void ResumeAutosave(object sender, EventArgs e)
    {
      // The timer is only restarted when Resume reports that no suspension remains, so nested
      // Stop/Resume pairs keep autosave paused until the outermost Resume.
      if (_autosaveState.Resume())
        timerAutosave.Start();
    }

    /// <summary>Starts the autosave timer unless autosave is suspended.</summary>
    private void StartAutosave()
    {
      if (!_autosaveState.IsSuspended)
        timerAutosave.Start();
    }

    /// <summary>Re-establishes the autosave dirty baseline after a project load, save, or import.</summary>
    /// <param name="forceSave">When true, the next autosave is forced even if the tracked project is empty.</param>
    private void ResetAutosaveBaseline(bool forceSave)
    {
      if (forceSave)
      {
        _autosaveState.Reset();
        return;
      }

      AvaError ae = new AvaError(AVAUI.Properties.Resources.FormMain_SaveProject);
      // The fingerprint of the current project becomes the clean baseline; if it cannot be created
      // the baseline is null.
      _autosaveState.Reset(AutosaveFingerprint.TryCreate(Dc, ae, out string savedProject) ? savedProject : null);
    }
    #endregion

    #region Druck

    /// <summary>
    /// Liefert den Bieter für den Druck: im Angebotsmodul den ausgewählten bzw. ersten aktiven, nicht virtuellen Bieter
    /// des Preisspiegels, sonst den lokalen Bieter.
    /// </summary>
    private BieterClass GetBieterForPrint()
    {
      if (Dc.CurrentModule != ProgramModule.Angebot) return Dc.Project.LocalBieter;
      if (Dc.Project.Spiegel == null) return null;

      // The selected comparison row is used only when its index parses as a bidder number present
      // in the dictionary and that bidder is active and not virtual; otherwise the first such
      // bidder is used, or null if none exists.
      if (dataGridViewSpiegel.CurrentCell != null && dataGridViewSpiegel.CurrentCell.RowIndex != -1
          && int.TryParse(dataGridViewSpiegel.SelectedIndex, out int bieterNr)
          && Dc.Project.Spiegel.BieterDictionary.TryGetValue(bieterNr, out BieterSpiegel bieter)
          && bieter.IsActive && !bieter.IsVirtualBieter)
      {
        return bieter;
      }

      return Dc.Project.Spiegel.BieterDictionary.Values.FirstOrDefault(bs => bs.IsActive && !bs.IsVirtualBieter);
    }
    #endregion

    #region Dialog-Sichten Funkt
    public void RefreshDataGrid(object sender, EventArgs e)
    {
      RefreshDataGrid(sender, e, GridRefreshViewMode.PreserveIndex);
    }

    private void RefreshDataGrid(object sender, EventArgs e, GridRefreshViewMode viewMode)
    {
      PositionCollection affectedPositions = e is EventArgsTyped<PositionCollection> pe ? pe.Value : null;

      RefreshMainGrid(
        AvaDataGridViewMain.DataGridInsertMode.ProjectLoad,
        viewMode,
        affectedPositions,
        () =>
        {
          // Marks the offer calculation stale before the grid is refilled; it is recalculated at
          // once only when offer columns are visible or the calculation module is active,
          // otherwise it waits for the next UpdateCalculatedLv call.
          _calUpdatePending = true;
          if (dataGridViewMain.AreAnbotColumnsVisible() || Dc.CurrentModule == ProgramModule.Kalkulation)
          {
            UpdateCalculatedLv();
          }

          // Skipped when the refresh was triggered by the menu item itself.
          if (sender != menuEinstellungenVorbemerkungskennzeichen && menuEinstellungenVorbemerkungskennzeichen.Checked)
          {
            //Hinzufügung von Vorbemerkungspflichtigen Positionen prüfen, erneute Existenzprüfung der Vorbemerkungen
            dataGridViewMain.VorbemerkungenList = LogicItemLoad.GetA2063VorbemerkungskennzeichenIndexes(Dc.Project.Positions);
          }
        },
        RefreshControls);

      CallFormLangtext(true, null, dataGridViewMain);
    }

    /// <summary>
    /// Aktualisiert die Programmsicht. Je nach <see cref="GridRefreshViewMode"/> und <see cref="DataGridInsertMode"/>
    /// sind Verschiebungen des Selektionsfokus in der Haupttabelle die Folge.
    /// </summary>
    /// <param name="insertMode">Einfügemodus beim Eintragen der Daten</param>
    /// <param name="viewMode">Art wie die Sicht anzupassen ist</param>
    /// <param name="affectedPositions">optionale Liste betroffener Positionen für die Sicht der Positionen, wenn <paramref name="viewMode"/> auf <see cref="GridRefreshViewMode.RevealAffectedRows"/> gesetzt ist.</param>
    /// <param name="beforeFill">Optionale Aktion, die vor dem Eintrag der Datensätze in die DataSource ausgeführt wird.</param>
    /// <param name="afterFill">Optionale Aktion, die nach dem Eintrag der Datensätze in die DataSource ausgeführt wird.</param>
    private void RefreshMainGrid(AvaDataGridViewMain.DataGridInsertMode insertMode,
      GridRefreshViewMode viewMode, PositionCollection affectedPositions = null,
      Action beforeFill = null, Action afterFill = null)
    {
      ExecuteMainGridViewOperation(viewMode, affectedPositions, () =>
      {
        //Aktionen vor dem Datenrefresh (z.B. Ungültigmachung langfristLv)
        beforeFill?.Invoke();

        dataGridViewMain.FillDataGridCore(insertMode, Dc.Project);

        //Weitere Aktionen nach dem Datenrefresh (z.B. bessere Markierung wenn nach gesamter Mengenberechnung)
        afterFill?.Invoke();
      });

    }

    /// <summary>
    /// Führ eine Operation auf der View aus. Wird nach dem aufrufen der Operation ein Zurücksetzen der View (Rebound)
    /// vorgenommen wird das Zurücksetzen gemäß des dem <paramref name="viewMode"/> übergeben Wert ausgeführt.
    /// </summary>
    /// <param name="viewMode">Rebound-Art nach dem Aufruf der Operation</param>
    /// <param name="affectedPositions">Liste der durch die Operation betroffenen Positionen. Wird hinzugezogen wenn
    /// <paramref name="viewMode"/> auf <see cref="GridRefreshViewMode.RevealAffectedRows"/> gesetzt ist.</param>
    /// <param name="operation">Operation die auf der View ausgeführt wird.</param>
    private void ExecuteMainGridViewOperation(GridRefreshViewMode viewMode, PositionCollection affectedPositions,
      Action operation)
    {
      // User-State für Rebind-Aufruf bereit stellen
      AvaDataGridUserState oldUserstate;
      switch (viewMode)
      {
        case GridRefreshViewMode.PreserveCell:
          // PreserveCell restores by position identity, while PreserveIndex and RevealAffectedRows
          // restore by row index; Reset stores nothing.
          oldUserstate = dataGridViewMain.StoreUserState(AvaDataGridUserState.RMode.Position);
          break;
        case GridRefreshViewMode.PreserveIndex:
        case GridRefreshViewMode.RevealAffectedRows:
          oldUserstate = dataGridViewMain.StoreUserState(AvaDataGridUserState.RMode.Index);
          break;
        default:
          oldUserstate = null;
          break;
      }

      //Aktion vom Aufrufer ausführen
      if (viewMode == GridRefreshViewMode.PreserveIndex
          && Dc.CurrentModule == ProgramModule.Angebot
          && oldUserstate != null)
      {
        // In the offer module a preserved index would otherwise cause a wrong cell jump to the
        // stopped row after a jump made by the program.
        oldUserstate.CellJumpActive = false; // Wenn Sprung im Programm ausgeführt gibt es danach einen fehlerhaften Cell Jump auf die gestoppte Zeile -> Cell Jump UserState wird unterdrückt!
      }

      operation.Invoke();

      //View-Alterungsaktion nach dem Aufruf der Aktion (siehe Enum)
      switch (viewMode)
      {
        case GridRefreshViewMode.Reset:
          dataGridViewMain.CleanSelection();
          dataGridViewMain.SelectFirstRow();
          dataGridViewMain.Focus();
          break;
        case GridRefreshViewMode.RevealAffectedRows:
          // With no affected positions, RevealAffectedRows falls back to restoring the stored
          // index state.
          if (affectedPositions != null && affectedPositions.Count > 0)
          {
            dataGridViewMain.SelectIndexes(
              // bestimme eindeutige Indexe der betroffenen Positionen
              affectedPositions
                .Select(p => Dc.Project.GetUnitedOg(p.Hauptgruppe) ? p.UnitedPosIndex : p.PosIndex)
                .Distinct()
                .ToList());
          }
          else
          {
            dataGridViewMain.RestoreUserState(oldUserstate);
          }
          break;
        default:
          // Zurücksetzen auf den gespeicherten User-State
          dataGridViewMain.RestoreUserState(oldUserstate);
          break;
      }
    }

    public void UpdateDgvRow(object sender, EventArgsTyped<PositionCollection> e)
    {
      foreach (Position pos in e.Value)
      {
        dataGridViewMain.UpdateRowDataGrid(pos);
      }
    }

    public void UpdateAnbotlegung(object sender, EventArgs e)
    {
      _calUpdatePending = true;
      UpdateCalculatedLv();
    }

    /// <summary>
    /// Calculate the current project for the offer calculation.
    /// Warning! This will not update column visibility.
    /// </summary>
    private void UpdateCalculatedLv()
    {
      if (!_calUpdatePending) return;

      // The flag is cleared before calculating, so a request that arrives while the message loop
      // is pumped during the calculation triggers a new run on the next call instead of being
      // lost.
      _calUpdatePending = false;
      try
      {
        Task<CalculatedLeistungsverzeichnisProjekt> task = Task.Run(() =>
        {
          var clvLocal = LogicProject.CalculateAngebot(Dc.Project,
            Dc.Config,
            Dc.Project.LocalBieter,
            new SettingsCalculation(Dc.Config.Taxes, checkBoxRoundedValues.Checked ? Dc.Config.Mro : new SettingsMengenRounding(), Dc.Config.Currency)
            {
              OgUnited = Dc.Project.GetUnitedOg()
            },
            _aeCalculateCalc);
          // The result is published to the shared field from inside the worker task, so _clv
          // already holds the new calculation before the wait loop ends.
          _clv = clvLocal;
          return clvLocal;
        });

        // The calculation runs on a worker thread while this loop pumps the message queue, so the
        // window keeps painting until the task completes. Other UI events can be handled during
        // the wait, including ones that set _calUpdatePending again.
        while (!task.IsCompleted)
        {
          Application.DoEvents();
        }
      }
      catch (Exception ex)
      {
        _aeCalculateCalc.OnError(ex, "");
      }

      AvaError.ShowReportWhenError(Dc, AVAUI.Properties.Resources.FormMain_ErrorCalculationOffer, _aeCalculateCalc, true);

      UpdateAngebotsSum();
    }
    #endregion



    #region Project Funkt

    private async Task NewProjectAsync()
    {
      if (IsLoading || _fileOperationInProgress) return;
      if (!await CloseDirtyProjectAsync()) return;
      AvaError ae = new AvaError(AVAUI.Properties.Resources.FormMain_NewProject);
      await StartFileOperationAsync(FileOperation.NewProject, ae);
    }

    private async Task OpenProjectAsync(bool skipCloseDirty = false)
    {
      if (IsLoading || _fileOperationInProgress) return;
      // A null or empty project name means nothing was chosen to open, so the call ends without
      // closing the current project.
      if (_proMain?.IsEmpty() ?? true) return;
      if (!skipCloseDirty && !await CloseDirtyProjectAsync()) return;
      AvaError ae = new AvaError(AVAUI.Properties.Resources.FormMain_LoadProject);
      await StartFileOperationAsync(FileOperation.LoadProject, ae);
    }

    private async Task ImportProjectAsync()
    {
      if (IsLoading || _fileOperationInProgress) return;
      if (_proMerge.IsEmpty()) return;
      Dc.ProjectMerge = DataControl.InitializeProjectImport(_proMerge);
      AvaError ae = new AvaError(AVAUI.Properties.Resources.FormMain_ImportProject);
      await StartFileOperationAsync(FileOperation.ImportProject, ae);
    }

    /// <summary>
    /// Does a file operation when the program is called with a project path argument.
    /// </summary>
    /// <param name="ae">The <see cref="AvaError"/> to use for error reporting.</param>
    /// <returns>A task.</returns>
    private async Task ProcessFileFromExternalPathAsync(AvaError ae)
    {
      if (IsLoading || _fileOperationInProgress) return;
      // A start file below the configured projects path is opened as an internal project; any
      // other file is imported by extension, with .onlv as an Önorm exchange file.
      if (ConvertUtils.NormalizeFilepath(Dc.StartFile).Contains(ConvertUtils.NormalizeFilepath(Dc.ConfigSys.PathProjects)))
      {
        // Treat as internal project
        try
        {
          _proMain = new ProjectName
          {
            AvaProjectPath = Dc.ConfigSys.PathProjects,
            LeistungsverzeichnisName = Path.GetFileNameWithoutExtension(Dc.StartFile),
            Name = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(Dc.StartFile)))
          };
          if (!await CloseDirtyProjectAsync()) return;
          // if the parent of the project dir is not the default projects path it is a "new" project location
          if (!ConvertUtils.NormalizeFilepath(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(
                Dc.StartFile)))).Contains(ConvertUtils.NormalizeFilepath(Dc.ConfigSys.PathProjects)))
            _proMain.Name = ""; // Don't change the project path.
          await StartFileOperationAsync(FileOperation.LoadProject, ae);
        }
        catch (Exception e)
        {
          ae.OnErrorFile(Dc.StartFile, ErrorType.Error, e.Message);
        }
      }
      else
      {
        // Import file from external directory
        CallFormFileImport(
            string.Equals(Path.GetExtension(Dc.StartFile), ".onlv", StringComparison.CurrentCultureIgnoreCase)
                ? DataExchangeFileFormat.A2063
                : DataExchangeFileFormat.SydanixInternal, Dc.StartFile);
        ProjectLoaded(ProjectLoadMode.Dtr, ae);
      }

      // The start file is cleared so later calls do not process the same argument again.
      Dc.StartFile = "";
    }

    #endregion

    #region Save Funkt
    /// <summary>
    /// Speichermethode für die API Schnittstelle
    /// </summary>
    /// <param name="silent">Ausführung ohne Dialog Window</param>
    /// <param name="ae"><see cref="AvaError"/> container für den status</param>
    /// <returns><see cref="bool"/> - Gelingen der Ausführung</returns>
    private bool SaveProject(bool silent, AvaError ae)
    {
      // A pending number entry in the cost control view that fails to parse aborts the save, so
      // invalid input is never written.
      if (_kkControl != null && !_kkControl.CommitEdit()) // number parsing error
      {
        return false;
      }

      if (Dc.CurrentModule == ProgramModule.Angebot && Dc.Project.Spiegel != null)
      {
        UpdateBieterSelection();
      }

      // Brutto Config-Wert aktualisieren
      Dc.ConfigPrg.UseBruttoPreisKosten = checkBoxKostenBrutto.Checked;

      if (Dc.ReadOnlyMode)
      {
        FormUtils.ShowMessageBoxError(AVAUI.Properties.Resources.FormMain_SaveProjectError);
        return false;
      }

      ae.Clear();
      //Prüfung ob das aktuelle Projekt im Autosaveordner liegt, bzw. wie der Zustand von Projectname.ProjektDirectoryPath ist
      if (Globals.PathWork != Dc.Project.Id.AvaProjectPath
          && Dc.Project.Id.LeistungsverzeichnisName != VersionSpecific.DefaultLvName)
      {
        // The save waits at most SyncTimeOutMs; after a timeout ProjectSaved still runs, and
        // success depends only on what has been recorded in ae by then.
        Task.Run(() => FileHandler.SaveProject(Dc, Dc.Project, _abreControl, ae)).
          Wait(VersionSpecific.SyncTimeOutMs);
        ProjectSaved(silent, ae);

        return ae.IsSuccessful();
      }

      return SaveProjectAs(silent, ae);
    }

    /// <summary>
    /// Speichermethode für den Autosave
    /// </summary>
    /// <param name="ae"><see cref="AvaError"/> container für den status</param>
    /// <returns><see cref="bool"/> - Gelingen der Ausführung</returns>
    private async Task<bool> SaveAutosave(AvaError ae)
    {
      FileHandler.SaveXmlProject(Dc, new LvProjectData(Dc.Project, true), ae, false, _abreControl);

      // The backup is only made when the XML save reported nothing, and success requires ae to
      // stay empty, so warnings count as failure here.
      if (!ae.IsEmpty()) return false;
      BackupHandler bh = new BackupHandler(ae);
      bh.InitHandler();
      await bh.BackupAutosave(Globals.PathWork, null, Dc.Project.Id.ProjektFileName);
      return ae.IsEmpty();
    }



    /// <summary>
    /// Öffnet den Speicherdialog der alle eingestellten Dateiformate ausgibt
    /// </summary>
    /// <param name="silent">Überschreiben ohne Prompt</param>
    /// <param name="ae"><see cref="AvaError"/> container</param>
    /// <returns></returns>
    private bool SaveProjectAs(bool silent, AvaError ae)
    {
      if (_kkControl != null && !_kkControl.CommitEdit()) // number parsing error
      {
        return false;
      }


      if (Dc.ReadOnlyMode)
      {
        FormUtils.ShowMessageBoxError(AVAUI.Properties.Resources.FormMain_SaveProjectError);
        return false;
      }

      using (FormProjectSaveDialog sfd = new FormProjectSaveDialog(Dc, Dc.Project.Id, _abreControl,
               ProjectTreeBrowser.GetModeFromModule(Dc.CurrentModule)))
      {
        if (sfd.ShowDialog() == DialogResult.OK)
        {
          ProjectSaved(silent, ae);
          return true;
        }

        return false;
      }
    }

    private async Task<bool> CloseDirtyProjectAsync()
    {
      // Guards against re-entry while the close check awaits; a nested request is answered with
      // false (not closed).
      if (_checkingProjectClose) return false;
      _checkingProjectClose = true;
      // Autosave is paused for the whole check and resumed in finally, so it cannot save a
      // half-closed project.
      StopAutosave();
      try
      {
        if (_kkControl != null && !_kkControl.CommitEdit()) // number parsing error
          return false;

        // Pending grid edits are committed so their values are part of the dirty check.
        if (dataGridViewMain.CurrentCell != null && dataGridViewMain.IsCurrentCellInEditMode) //do not autocommit
          dataGridViewMain.EndEdit();

        if (_formLt != null && !_formLt.IsDisposed)
        {
          _formLt.Clear("");
        }

        bool result = FormProjectSaveDialog.HandleProjectClosing(Dc,
          ProjectTreeBrowser.GetModeFromModule(Dc.CurrentModule), _abreControl);
        if (!result) return false;
        return await CommitOrDiscardPendingLbTextsAsync();
      }
      finally
      {
        ResumeAutosave();
        _checkingProjectClose = false;
      }
    }

    private async Task<bool> CommitOrDiscardPendingLbTextsAsync()
    {
      if (!Dc.Ptm.SyncIsBusy && !Dc.Ptm.HasPendingChanges)
        return true;

      AvaError errors = new AvaError(LoadingText("PendingLbTextsCaption"));
      bool committed = false;
      bool wasEnabled = Enabled;
      // The window is disabled while the commit runs on a worker thread, so the user cannot change
      // texts that are being written.
      Enabled = false;
      try
      {
        PersistenceResult result = await Task.Run(() =>
          Dc.Ptm.CommitPositionstextChangesResult(errors));
        committed = result.Succeeded;
      }
      catch (Exception ex)
      {
        errors.OnError(ex, "");
      }
      finally
      {
        Enabled = wasEnabled;
      }

      if (committed)
        return true;

      // If the commit fails, the user may discard; the default button is No, so pressing Enter
      // keeps the project open.
      string message = LoadingText("PendingLbTextsDiscardQuestion") + Environment.NewLine + Environment.NewLine +
                       errors.PrintToString(false, false);
      DialogResult dr = AvaMessageBox.Show(this, message, ProductConfig.Instance.ProgramName,
        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
      if (dr != DialogResult.Yes)
        return false;

      // Discard pending texts and close
      Dc.Ptm = new PosTextManager(Dc);
      return true;
    }
    #endregion



    #region Abrechnung Funktionen

    private bool CallAbrechnung(bool forceNew)
    {
      AvaError ae = new AvaError(AVAUI.Properties.Resources.FormMain_StartAccounting);
      AbrechnungsHandler ah = new AbrechnungsHandler(Dc, ae);
      bool newAbre = false;

      // The flag is held true only while the old accounting program is being started after a
      // successful save.
      _callAbrechnung = false; // flag for not opening Abrechnung.exe without running this method
      bool abrechnungExisting = IsAbrechnungExisting(out _abrechnungOldProgram);

      // Replacing an existing accounting needs explicit confirmation; cancelling returns before
      // any data changes.
      if (abrechnungExisting && forceNew &&
          AvaMessageBox.Show(new ComponentResourceManager(typeof(FormMain)).GetString("ConfirmReplaceAccounting"), ProductConfig.Instance.ProgramName,
            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
      {
        return false; // Replace not confirmed
      }

      if (forceNew && !SelectBieter(false, true,
            Dc.CurrentModule == ProgramModule.Angebot)) // no bieter selected (only if offer module)
      {
        return false;
      }

      if (!abrechnungExisting || forceNew)
      {
        //Neu erstellen
        if (Dc.ConfigPrg.AlwaysUseOldAbre)
        {
          //um die alte AvaAbrechnung mit leeren Inhalten im ML zu belegen startet man die Autocreate-Funkt
          _abrechnungOldProgram = true;
          // With no positions the old accounting is still chosen, but no transfer dialog is shown.
          if (Dc.Project.Positions.Count > 0 && !CreateNewAbrechnungOld(ah, ae))
          {
            //Abrechnungseinrichtungsfenster konnte nicht geladen werden
            return false;
          }
        }
        else
        {
          _abrechnungOldProgram = false;
          if (!_abreControl.CreateNewAbrechnung(ae)) return false;
        }

        newAbre = true;
      }

      if (_abrechnungOldProgram)
      {
        // The old program runs outside this window, so the previous module is restored afterwards;
        // accounting itself is not a valid module to return to here.
        if (_lastModule == ProgramModule.Abrechnung) { _lastModule = ProgramModule.Ausschreibung; }

        if (SaveBeforeAvaAlt(ae))
        {
          _callAbrechnung = true;
        }

        _abreControl.ClearAbre(true); // Pointer auf andere Position verschieben
        ah.GoToAbrechnung(newAbre);

        _callAbrechnung = false;
        ae.ShowReportWhenError(Dc, AVAUI.Properties.Resources.FormMain_ErrorStartingAccounting, true);

        SetCurrentModule(_lastModule);
      }
      else // call internal Abrechnung
      {
        SetCurrentModule(ProgramModule.Abrechnung);
      }

      return true;
    }

    private bool IsAbrechnungExisting(out bool oldFormat)
    {
      oldFormat = false;

      if (!_abreControl.AbrechnungIsEmpty()) return true;

      //prüfen nach .abx
      if (!Directory.Exists(Dc.Project.ProjektDirectoryPath)) return false;

      string file = new DirectoryInfo(Dc.Project.ProjektDirectoryPath).GetFiles("*.abx").FirstOrDefault()?.FullName;

      // An .abx file counts only above file version 1; otherwise an .ab0 file marks an existing
      // accounting in the old format.
      bool exList = !string.IsNullOrEmpty(file) && XmlLoader.GetFileVersion(file) > 1;

      //prüfen nach .ab0
      if (!exList) exList = oldFormat = new DirectoryInfo(Dc.Project.ProjektDirectoryPath).GetFiles("*.ab0").Length > 0;

      return exList;
    }

    private bool CreateNewAbrechnungOld(AbrechnungsHandler ah, AvaError aeAbre)
    {
      DialogResult result;
      using (FormDatenuebergabeAbrechnungOld frm = new FormDatenuebergabeAbrechnungOld(Dc, ref ah, aeAbre,
               Dc.CurrentModule == ProgramModule.Angebot))
        result = frm.ShowDialog();

      aeAbre.ShowReportWhenError(Dc, AVAUI.Properties.Resources.FormMain_ErrorExportingToAccounting, true);

      return result == DialogResult.OK;
    }

    private bool SaveBeforeAvaAlt(AvaError ae)
    {
      // Only a dirty, non-empty project prompts; answering No cancels starting the older program,
      // and Yes saves with a dialog.
      if (Dc.Project.IsDirty && !Dc.Project.IsEmpty())
      {
        DialogResult result = AvaMessageBox.Show(Properties.Resources.FormMain_QSaveAndGoToAvaAlt,
          ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        if (result == DialogResult.No)
        {
          return false; //Funktion abgebrochen
        }

        return SaveProject(false, ae);
      }

      return true;
    }

    #endregion

    #region Richtext-Dokumente
    /// <summary>
    /// Startet den Richtext-Editor
    /// </summary>
    /// <param name="dt">Parameter zum Setzen des Dokumenttyps</param>
    /// <param name="target">Ziel des Dokuments</param>
    private void CallDevXWords(RichTextDocumentType dt, RichTextDocumentTarget target)
    {
      SetCalculatedVariables();

      using (RichEditMain man = new RichEditMain(Dc))
      {
        man.ShowDocument(dt, target);
        // A document saved in the editor marks the project dirty so the change is included in the
        // next save or close check.
        if (man.DocumentSaved) Dc.Project.IsDirty = true;
      }
    }
    #endregion
  }
}
