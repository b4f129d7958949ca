/*
 * Shows and edits a SiGe measures plan in a window with tabs for the current, shared and future
 * measures, a selection grid for templates and a Gantt scheduler. The constructor takes the plan
 * from the DataControl, builds a file handler on that same object and defers the first display
 * through EnableLoading. LoadContentAsync then creates the scheduler, fills the grids and finishes
 * with ProjectLoaded. External .sgx paths arrive as WM_COPYDATA messages and are held in a queue
 * during that loading. Otherwise they pass through Dc.StartFile into DoFileOperationAsync, where
 * _fileOperationInProgress lets only one file operation run at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary;
using Baukoordination.DataTypes;
using Baukoordination.FileOperations;
using Baukoordination.Properties;
using Baukoordination.UiControls;
using DevExpress.XtraScheduler;
using Button = LanbeVio.UiControls.AvaButton;
using Path = System.IO.Path;

namespace Baukoordination
{
  public partial class FormSiGe : AvaForm
  {
    #region Constants

    private const int SchedulerDayScaleWidth = 40;

    #endregion

    #region Fields

    private readonly FileHandlerSiGe _fhSiGe;
    /// <summary>
    /// The plan object cast from dc.SiGe; _fhSiGe is built on this same instance, so file
    /// operations and the UI work on one shared object.
    /// </summary>
    private readonly SiGeClass _data;
    private readonly Form _formNews;
    private FormSiGeDetails _formSiGeDetails;
    private bool _formIsLoading;
    private bool _isInLeaveEvent;

    /// <summary>
    /// Seeded from checkBoxBauzeit in the constructor, so it starts out matching the checkbox.
    /// </summary>
    private bool _checkBoxBauzeitLastState;
    /// <summary>
    /// True only while TemplateLoaded sets checkButtonTemplate.Checked from code, which marks that
    /// change as not coming from the user.
    /// </summary>
    private bool _suspendTemplateCheckChanged;
    private bool _suspendRowChanged;

    /// <summary>
    /// Set by EnterMoveSelectMode; SetEditingAvailability reads it to switch editing off while a
    /// move target is being picked.
    /// </summary>
    private bool _selectMode;
    private int _prevSelectedRows;

    private Dictionary<string, string> _massnahmeUniteMap;

    private SiGeItemProjekt _mostRecentInsertion;

    private FormSiGeVerschiebenKopieren _formCopyMove;
    private FormSiGeVerschiebenKopieren.Mode _recentModeHotKey;
    private List<string> _recentSelectedIndexes;

    /// <summary>
    /// Created in CreateContentControlsAsync and stays null until that phase has run.
    /// </summary>
    private SchedulerDataStorage _dataStorage;

    // Verhindert parallele Datei-Operationen (z.B. Doppelklick auf .sgx während bereits eine Operation läuft)
    private bool _fileOperationInProgress;

    private bool _optionsOpening;

    // Designer



    private SchedulerControl schedulerControl;


    // *** START: Gemeinsame Massnahmen ***
    // *** END *** 

    #endregion

    #region Properties

    public bool TemplateActive
    {
      get
      {
        // A null template fails the property pattern, so the result is false without a null check.
        var template = GetCurrentTemplate();
        return template is { IsLoaded: true } && checkButtonTemplate.Checked;
      }
    }

    public Module Modul
    {
      get
      {
        // Maps the selected tab to a module; any tab other than the three named ones yields
        // Module.None.
        if (tabControl.SelectedTab == tabPageMain)
        {
          return Module.MassnahmenSiGe;
        }

        if (tabControl.SelectedTab == tabPageUnited)
        {
          return Module.Gemeinsame;
        }

        if (tabControl.SelectedTab == tabPageZukuenftige)
        {
          return Module.MassnahmenZukunft;
        }

        return Module.None;
      }
    }

    private SiGeItemProjekt CurrentPosition
    {
      get
      {
        // The index stays empty for the shared tab and for Module.None, so the property returns
        // null there.
        var sgIndex = string.Empty;
        var itemSource = ItemSource.Projekt;

        switch (Modul)
        {
          case Module.MassnahmenSiGe:
            sgIndex = dataGridViewMassnahmenSiGe.SelectedIndex;
            break;
          case Module.MassnahmenZukunft:
            sgIndex = dataGridViewMassnahmenZukunft.SelectedIndex;
            itemSource = ItemSource.Zukunft;
            break;
        }

        // With BauteileUnited set, the index is looked up in the united list built from the
        // collection, not in the collection of the selected Bauteil.
        var col = GetCurrentPositionCol(itemSource);
        var unitedCol = _data.BauteileUnited
            ? LogicSiGeItemProjekt.GetUnitedSiGeList(col)
            : col;

        // Returns null when nothing is selected or when the selected index is not in the list that
        // is in effect.
        if (!string.IsNullOrEmpty(sgIndex) && unitedCol.Contains(sgIndex))
        {
          return unitedCol[sgIndex];
        }

        return null;
      }
    }

    // Während des Erstladens eingehende Dateiübergaben, in FIFO-Reihenfolge
    private readonly Queue<string> _startupFileRequests = new();
    #endregion

    #region Constructor

    /// <summary>
    /// Form File SiGe
    /// </summary>
    public FormSiGe(DataControl dc, Form formNews = null, bool main = false)
        : base(dc, "WsFormSiGe", "156", main)
    {
      InitializeComponent();
      EnableLoading(LoadingText("LoadingTitle"));
      this.HelpContext = HelpContext.Sige;

      _formNews = formNews;
      _data = (SiGeClass)dc.SiGe;

      _fhSiGe = new FileHandlerSiGe(dc, _data);

      // Records the checkbox state as the starting value for later comparisons.
      _checkBoxBauzeitLastState = checkBoxBauzeit.Checked;
      siGeBtSelector.BtUpdated += siGeBtSelector_OnSelectedBtChanged;
      siGeBtSelector.BtUnitedChanged += SiGeBtSelectorOnBtUnitedChanged;
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Commits any cell still being edited in either measures grid, so typed values reach the data
    /// before a view change rebuilds the grids.
    /// </summary>
    public void EndDgvEdit()
    {
      if (dataGridViewMassnahmenSiGe.IsCurrentCellInEditMode)
      {
        dataGridViewMassnahmenSiGe.EndEdit();
      }

      if (dataGridViewMassnahmenZukunft.IsCurrentCellInEditMode)
      {
        dataGridViewMassnahmenZukunft.EndEdit();
      }
    }

    public void SendKeyToGrid(Keys eKeyCode)
    {
      GetCurrentDataGrid().SendKey(eKeyCode);
    }

    private void SiGeBtSelectorOnBtUnitedChanged(object sender, EventArgsTyped<bool> e)
    {
      // Edits are committed and the details window is closed before the flag changes, so neither
      // one keeps working on rows from the previous view.
      EndDgvEdit();

      if (_formSiGeDetails is {IsDisposed: false})
      {
        _formSiGeDetails.Close();
      }

      _data.BauteileUnited = e.Value;
      SetCurrentUiSection(false);
      // Passing true keeps the current selection in the template grid while it is rebuilt for the
      // new mode.
      SetDataGridViewSelection(GetCurrentTemplate(), true);

    }

    public void SetActiveRow(string currentSgIndex)
    {
      GetCurrentDataGrid().SelectedIndex = currentSgIndex;
    }

    #endregion

    #region LoadContentAsync

    /// <summary>
    /// Reads a localized string from the form's resources; the null-forgiving operator only
    /// silences the warning, so a missing key still gives null.
    /// </summary>
    private static string LoadingText(string key)
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSiGe));
      return resources.GetString(key)!;
    }

    /// <summary>
    /// Phase 1: Kontrolle erzeugen. Reine Konstruktion — keine DB, kein Dialog.
    /// </summary>
    protected async Task CreateContentControlsAsync(AvaLoadingContext loading)
    {
      // The scheduler is built in code here rather than in the designer part, and only its Gantt
      // view stays enabled.
      await loading.RunUiStepAsync(LoadingText("LoadingScheduler"), () =>
      {
        // schedulerControl
        this.schedulerControl = new DevExpress.XtraScheduler.SchedulerControl();
        this.splitContainerMainBauzeit.Panel2.Controls.Add(this.schedulerControl);

        this.schedulerControl.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Gantt;
        this.schedulerControl.AllowDrop = false;
        this.schedulerControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.schedulerControl.ForeColor = SystemColors.ControlText;
        this.schedulerControl.Location = new Point(0, 0);
        this.schedulerControl.Name = "schedulerControl";
        this.schedulerControl.OptionsBehavior.ShowRemindersForm = false;
        this.schedulerControl.OptionsCustomization.AllowAppointmentCopy = UsedAppointmentType.None;
        this.schedulerControl.OptionsCustomization.AllowAppointmentCreate = UsedAppointmentType.None;
        // Delete and edit start as All here; SetEditingAvailability later sets them again from the
        // current mode.
        this.schedulerControl.OptionsCustomization.AllowAppointmentDelete = DevExpress.XtraScheduler.UsedAppointmentType.All;
        this.schedulerControl.OptionsCustomization.AllowAppointmentDragBetweenResources = UsedAppointmentType.None;
        this.schedulerControl.OptionsCustomization.AllowAppointmentEdit = DevExpress.XtraScheduler.UsedAppointmentType.All;
        this.schedulerControl.OptionsCustomization.AllowDisplayAppointmentFlyout = false;
        this.schedulerControl.OptionsCustomization.AllowDisplayAppointmentForm = AllowDisplayAppointmentForm.Custom;
        this.schedulerControl.OptionsCustomization.AllowInplaceEditor = UsedAppointmentType.None;
        this.schedulerControl.OptionsView.ToolTipVisibility = DevExpress.XtraScheduler.ToolTipVisibility.Always;
        this.schedulerControl.Size = new Size(533, 531);
        this.schedulerControl.Start = new DateTime(2019, 12, 16, 0, 0, 0, 0);
        this.schedulerControl.TabIndex = 26;
        this.schedulerControl.Text = "schedulerControl";
        this.schedulerControl.ToolTipController = this.toolTipController;
        this.schedulerControl.Views.AgendaView.Enabled = false;
        this.schedulerControl.Views.DayView.Enabled = false;
        this.schedulerControl.Views.DayView.TimeRulers.Add(new DevExpress.XtraScheduler.TimeRuler());
        this.schedulerControl.Views.FullWeekView.TimeRulers.Add(new DevExpress.XtraScheduler.TimeRuler());
        this.schedulerControl.Views.GanttView.AppointmentDisplayOptions.PercentCompleteDisplayType = DevExpress.XtraScheduler.PercentCompleteDisplayType.Both;
        this.schedulerControl.Views.GanttView.AppointmentDisplayOptions.ShowReminder = false;
        this.schedulerControl.Views.MonthView.Enabled = false;
        this.schedulerControl.Views.TimelineView.Enabled = false;
        this.schedulerControl.Views.WeekView.Enabled = false;
        this.schedulerControl.Views.WorkWeekView.Enabled = false;
        this.schedulerControl.Views.WorkWeekView.TimeRulers.Add(new DevExpress.XtraScheduler.TimeRuler());
        this.schedulerControl.Views.YearView.UseOptimizedScrolling = false;

        // The storage is created with this.components as its container and is shared by the
        // scheduler and the measures grid.
        this._dataStorage = new DevExpress.XtraScheduler.SchedulerDataStorage(this.components);
        this.schedulerControl.DataStorage = _dataStorage;
      });
    }

    /// <summary>
    /// Phase 2: DataGridViews befüllen — reine DB-Arbeit, keine Dialoge.
    /// </summary>
    protected async Task InitializeContentControlsAsync(AvaLoadingContext loading)
    {
      await loading.RunUiStepAsync(LoadingText("LoadingPlan"), () =>
      {
        HandleRecentProjectsMenu();
        InitDataGridViewSelection();
        InitDataGridViewMassnahmenplan();
        // Needs _dataStorage and schedulerControl from phase 1, so this phase must run after
        // CreateContentControlsAsync.
        dataGridViewMassnahmenSiGe.InitializeScheduler(_dataStorage, schedulerControl, "Aktiv", 4);
        InitScheduler();
        SetBauzeitLayout(false);
      });

      await loading.RunUiStepAsync(LoadingText("LoadingTemplates"), () =>
      {
        InitDataGridViewMassnahmenGemeinsam();
        InitDataGridViewMassnahmenZukunft();
        menuHilfeNachUpdatesSuchen.Visible =
            LanbeVio.ProductConfig.Instance.Program == DataControl.ProgramCore.SydanixSiGe;

        // Moves through the shared and future tabs and ends on the main tab, so Modul reports
        // MassnahmenSiGe once loading is done.
        tabControl.SelectedTab = tabPageUnited;
        tabControl.SelectedTab = tabPageZukuenftige;
        tabControl.SelectedTab = tabPageMain;
        SetSiGeTemplate(GetCurrentTemplate(), false);

        // Converts the configured minutes to milliseconds, for example 5 minutes gives 300000.
        timerAutosave.Interval =
            (int)TimeSpan.FromMinutes(Dc.ConfigPrg.AutoSaveMin).TotalMilliseconds;
      });
    }

    /// <summary>The loading that EnableLoading defers the first display for: the controls are made, then filled.</summary>
    protected override async Task LoadContentAsync(AvaLoadingContext loading)
    {
      // The order matters: the scheduler must exist before the grids are tied to it, and
      // ProjectLoaded needs the filled grids.
      await CreateContentControlsAsync(loading);
      await InitializeContentControlsAsync(loading);
      // The plan the start made is taken up as a new or opened one: a new plan counts as changed
      // until then, so opening another one right after the start asked to save it.
      await loading.RunUiStepAsync(LoadingText("LoadingPlan"), ProjectLoaded);
    }

    private async Task ProcessFileFromExternalPathAsync(AvaError ae)
    {
      // Acts only on paths inside the projects folder. For a start file P\a\b\c\plan.sgx, three
      // GetDirectoryName calls give P\a, which still contains P, so the file opens. A file at
      // P\x\plan.sgx climbs to the parent of P and is skipped.
      if (ConvertUtils.NormalizeFilepath(Dc.StartFile)
          .Contains(ConvertUtils.NormalizeFilepath(Dc.ConfigSys.PathProjects)))
      {
        try
        {
          var tempPath = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(Dc.StartFile)));
          if (ConvertUtils.NormalizeFilepath(tempPath)
                  .Contains(ConvertUtils.NormalizeFilepath(Dc.ConfigSys.PathProjects)))
          {
            await DoFileOperationAsync(SiGeOperation.OpenExternal, ae, new LoadFilePathSiGe(Dc, Dc.Project, _data.SelectedLb, Dc.StartFile, statusLabel, progressBar));
          }
        }
        catch (Exception e)
        {
          // Failures while resolving the path are recorded against the start file instead of being
          // thrown.
          ae.OnErrorFile(Dc.StartFile, ErrorType.Error, e.Message);
        }
      }

      // Cleared on every path, whether the file opened, was skipped or failed, so a path is
      // handled only once.
      Dc.StartFile = "";
    }

    protected override void WndProc(ref Message m)
    {
      // Reacts only to WM_COPYDATA data whose extension is .sgx, compared without regard to case;
      // base.WndProc still runs for every message.
      if (m.Msg == MessageHelper.WM_COPYDATA)
      {
        var lParam = m.GetLParam(typeof(MessageHelper.COPYDATASTRUCT));
        if (lParam is MessageHelper.COPYDATASTRUCT myDataStruct
            && Path.GetExtension(myDataStruct.lpData).Equals(".sgx", StringComparison.InvariantCultureIgnoreCase))
        {
          BringToFront();
          // Nur anstoßen — die Lade-Operation läuft verzögert und asynchron.
          var path = myDataStruct.lpData;
          // BeginInvoke lets the message handler return at once, and the load runs later on the UI
          // thread.
          BeginInvoke(new System.Action(async () => await LoadExternalProjectAsync(path)));
        }
      }

      base.WndProc(ref m);
    }

    private async Task LoadExternalProjectAsync(string path)
    {
      // The load runs later than the message, so the window may already be closing by then.
      if (IsDisposed || Disposing)
      {
        return;
      }

      // Übergaben während des noch laufenden Erstladens warten in der FIFO-Queue
      if (IsLoading)
      {
        // Paths that arrive during the first load are stored in order and are not opened here.
        _startupFileRequests.Enqueue(path);
        return;
      }

      // A path that arrives while another file operation runs is dropped, not queued.
      if (_fileOperationInProgress)
      {
        return;
      }

      var ae = new AvaError(Resources.FormSiGe_ExternalFileLoadTitle);

      try
      {
        // Pfad über Dc.StartFile transportieren, damit ProcessFileFromExternalPathAsync
        // die bestehende Normalisierungs- und Validierungslogik nutzt
        Dc.StartFile = path;
        await ProcessFileFromExternalPathAsync(ae);
      }
      catch (Exception ex)
      {
        ae.OnError(ex, "", true);
      }

      // The outcome is reported in both cases, either as a status line or as a warning that names
      // the path.
      ae.ShowReportConfirmationInStatusOrWarning(
          Dc
          , statusLabel,
          string.Format(Resources.FormSiGe_ExternalFileLoadSuccess, path),
          string.Format(Resources.FormSiGe_ExternalFileLoadError, path));
    }

    /// <summary>
    /// Öffnet, speichert etc.
    /// </summary>
    private async Task DoFileOperationAsync(SiGeOperation sop, AvaError ae, ILoadOperationSiGe lop = null)
    {
      // Schutz gegen parallele Operationen (z.B. Doppelklick auf .sgx-Datei)
      if (_fileOperationInProgress)
      {
        return;
      }

      // The flag is set before the first await, so a second call arriving during the operation
      // returns at the guard above.
      _fileOperationInProgress = true;
      // The previous enabled state is kept so the finally block restores it, instead of forcing
      // the panel back on.
      bool contentEnabled = tableLayoutPanel.Enabled;
      tableLayoutPanel.Enabled = false;
      try
      {
        await DoFileOperationCoreAsync(sop, ae, lop, false);
      }
      catch (Exception e)
      {
        ae.OnError(e, "", true);
        ae.ShowReportWhenError(Dc, Resources.FormSiGe_DoFileOperation_OperationCancelled, true);
      }
      finally
      {
        // Resetting the flag in finally means a failed or cancelled operation does not block later
        // ones.
        _fileOperationInProgress = false;
        tableLayoutPanel.Enabled = contentEnabled;
        progressBar.Visible = false;
      }
    }
    #endregion

    #region Private methods

    #region Methods accessing the UI

    /// <summary>
    /// _selectMode must be set before SetEditingAvailability runs, because that method reads it. On
    /// leaving select mode, UpdateFormTitle replaces the prompt text that was put in the title.
    /// </summary>
    private void EnterMoveSelectMode(bool selectMode)
    {
      _selectMode = selectMode;
      siGeBtSelector.Enabled = !selectMode;
      menuStrip.Enabled = !selectMode;
      checkButtonTemplate.Enabled = textBoxTemplate.Enabled = checkBoxBauzeit.Enabled = buttonRemoveTemplate.Enabled = !selectMode;
      filterControlTemplate.Enabled = dataGridViewSelection.Enabled = buttonInsert.Enabled = !selectMode;
      SetEditingAvailability();

      if (selectMode)
      {
        Text = Resources.FormSiGe_EnterMoveSelectMode_SelectTarget;
      }
      else
      {
        UpdateFormTitle();
      }
    }

    private bool RestoreProject(AvaError ae)
    {
      return _fhSiGe.RestoreProject(ae);
    }

    /// <summary>
    /// Refreshes the title, Bauteil selector, template, UI section and recent-projects menu for the
    /// loaded plan. IsDirty is cleared last so the freshly loaded plan starts out as unchanged.
    /// </summary>
    private void ProjectLoaded()
    {
      UpdateFormTitle();

      siGeBtSelector.InitBtSelector(Dc, _data.SelectedBauteil, _data.BauteileUnited, false);
      SetSiGeTemplate(GetCurrentTemplate(), false);
      SetCurrentUiSection(false);

      TextVariablesSiGe.SetSiGe(Globals.Tv, _data);
      Dc.ConfigMch.AddOrUpdateRecentProject(_data.Id);
      HandleRecentProjectsMenu();
      _data.IsDirty = false;
    }

    /// <summary>
    /// The check button is set while _suspendTemplateCheckChanged is true, so the change is marked
    /// as coming from code. Then the template controls and the current section are refreshed.
    /// </summary>
    private void TemplateLoaded(SiGeTemplate template)
    {
      _suspendTemplateCheckChanged = true;
      checkButtonTemplate.Checked = template.IsLoaded;
      _suspendTemplateCheckChanged = false;

      SetSiGeTemplate(template, false);
      SetCurrentUiSection(true, null);
    }

    #endregion

    /// <summary>
    /// Stops the news window from staying above other windows once this one is shown.
    /// </summary>
    private void FormSiGe_Shown(object sender, EventArgs e)
    {
      if (_formNews != null)
      {
        _formNews.TopMost = false;
      }
    }

    /// <summary>
    /// Refreshes the current section first, then the template controls and the selection grid,
    /// which also resets the grid selection.
    /// </summary>
    public void SetForm()
    {
      SetCurrentUiSection(false);
      SetSiGeTemplate(GetCurrentTemplate(), false);
    }

    private void SetSiGeTemplate(SiGeTemplate template, bool keepSelection = true)
    {
      // Without a template the controls are left unchanged.
      if (template == null)
      {
        return;
      }

      SetTemplateControls(template);
      SetDataGridViewSelection(template, keepSelection);
    }

    private void SetTemplateControls(SiGeTemplate template)
    {
      textBoxTemplate.Text = (template.IsLoaded) ? template.FilePath : "";
      buttonRemoveTemplate.Visible = template.IsLoaded;
      // Uses the same rule as TemplateActive, a loaded template and a checked button, but for the
      // template passed in.
      SetTemplateLayout(template.IsLoaded && checkButtonTemplate.Checked);
    }

    private void SetEditingAvailability()
    {
      // Editing is possible only for a single Bauteil outside select mode, which rules it out for
      // the united view and while a move target is picked.
      var enableEdit =
        !_data.BauteileUnited && !_selectMode;

      buttonCopy.Enabled = buttonDelete.Enabled = buttonNew.Enabled = buttonEdit.Enabled = enableEdit;
      buttonCopyFuture.Enabled = buttonDeleteFuture.Enabled = buttonNewFuture.Enabled = buttonEditFuture.Enabled = enableEdit;

      // Inserting is blocked on the shared tab even when editing is otherwise allowed.
      buttonInsert.Enabled = enableEdit && tabControl.SelectedTab != tabPageUnited;

      menuBearbeitenMassnahmenBeauftragen.Enabled = menuBearbeitenBauzeitBearbeiten.Enabled =
      menuBearbeitenInsertPosition.Enabled = menuBearbeitenRemovePosition.Enabled = enableEdit;

      // The date columns become read-only together with the buttons, so start, duration and end
      // can't be typed in while editing is off.
      foreach (var column in new[] { "Start", "Dauer", "Ende" })
      {
        dataGridViewMassnahmenSiGe.SetColumnReadOnly(column, !enableEdit, true);
      }

      // schedulerControl is null until CreateContentControlsAsync has run, so the scheduler
      // options are skipped before then.
      if (schedulerControl != null)
      {
        DevExpress.XtraScheduler.UsedAppointmentType editType = enableEdit
            ? DevExpress.XtraScheduler.UsedAppointmentType.All
            : DevExpress.XtraScheduler.UsedAppointmentType.None;
        schedulerControl.OptionsCustomization.AllowAppointmentEdit = editType;
        schedulerControl.OptionsCustomization.AllowAppointmentDelete = editType;
        schedulerControl.OptionsCustomization.AllowAppointmentDrag = enableEdit
            ? DevExpress.XtraScheduler.UsedAppointmentType.ResourcesAndTime
            : DevExpress.XtraScheduler.UsedAppointmentType.None;
        schedulerControl.OptionsCustomization.AllowAppointmentResize = enableEdit
            ? DevExpress.XtraScheduler.UsedAppointmentType.ResourcesAndTime
            : DevExpress.XtraScheduler.UsedAppointmentType.None;
      }

    }
    #endregion
  }
}
