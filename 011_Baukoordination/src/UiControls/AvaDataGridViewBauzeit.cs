/*
 * Presents construction periods (Bauzeiten) in a grid and keeps them in step with a DevExpress
 * scheduler, where each section of a period is an all-day appointment. Row data is cached in
 * _rowData. An edit first copies a row into _currentData through SetCurrentDataItem. SetOperation
 * turns the typed text into an operation, PerformOperation applies it to the copy, and
 * UpdateCurrentRow writes it back through SetRow, which replaces the cache entry and rewrites the
 * appointments. Bars moved or deleted in the scheduler come back through its events and run the
 * same PerformOperation path, while two flags stop grid and scheduler from echoing each other's
 * writes. InitializeControl must run before rows are set, and InitializeScheduler before any
 * appointment can be written.
 */
namespace Baukoordination.UiControls
{
    using LanbeVio;
    using LanbeVio.DataTypes;
    using LanbeVio.DataTypes.Error;
    using DataTypes;
    using DevExpress.Utils;
    using DevExpress.XtraScheduler;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class AvaDataGridViewBauzeit : LanbeVio.UiControls.DataGrid.AvaDataGridView
    {
        // ================================================================================================================

        public event EventHandler<BauzeitOperationEventsArgs>? OperationPerformed;
        /// <summary>
        /// Raised by PerformOperation with the edited copy of the row, once one of the four
        /// operations was applied and written back.
        /// </summary>
        public event EventHandler<BauzeitDataChangedEventArgs>? DataChanged;
        /// <summary>
        /// Raised by SetAppointment for every appointment it created or updated, with the row id
        /// and the section id.
        /// </summary>
        public event EventHandler<AppointmentChangedEventArgs>? AppointmentSet;
        /// <summary>
        /// Raised instead of starting a cell edit when the row holds several sections or a single
        /// sum section, because those cells are not edited in place.
        /// </summary>
        public event EventHandler<BauzeitDataChangedEventArgs>? MultiBauzeitOperation;
        /// <summary>
        /// Carries the AvaError that collected warnings during one cell edit or one batch of bar
        /// changes or deletions; it is raised even when nothing was reported.
        /// </summary>
        public event EventHandler<EventArgsTyped<AvaError>>? ErrorMessageThrown;

        /// <summary>
        /// Describes one edit: the row id, the section id, the kind of operation, and either a date
        /// or a signed span.
        /// </summary>
        public class BauzeitOperationEventsArgs : EventArgs
        {
            public string Id;
            public string BauzeitId;
            /// <summary>
            /// Invalid means the text could not be read as an operation; OnCellEndEdit then
            /// restores the previous cell text.
            /// </summary>
            public OperationTyp OpTyp;
            /// <summary>
            /// "+" or "-" for relative input, empty for an absolute date or length.
            /// </summary>
            public string Operator;
            /// <summary>
            /// Filled only for absolute dates; relative input leaves the default value here.
            /// </summary>
            public DateTime OpDate;
            /// <summary>
            /// Signed shift or new length; zero when an absolute date was typed.
            /// </summary>
            public TimeSpan OpSpan;

            public BauzeitOperationEventsArgs()
            {
                this.Id = "";
                this.BauzeitId = "";
                this.OpTyp = OperationTyp.Invalid;
                this.Operator = "";
                this.OpDate = new DateTime();
                this.OpSpan = new TimeSpan();
            }

            /// <summary>
            /// Compares every field, so two events for the same edit with the same values count as
            /// equal.
            /// </summary>
            public bool IsEqual(BauzeitOperationEventsArgs e)
            {
                return this.Id == e.Id &&
                       this.BauzeitId == e.BauzeitId &&
                       this.OpTyp == e.OpTyp &&
                       this.Operator == e.Operator &&
                       this.OpDate == e.OpDate &&
                       this.OpSpan == e.OpSpan;
            }
        }

        /// <summary>
        /// Cached state of one grid row: its id, its sections keyed by section id, and the
        /// visibility passed to SetRowActive.
        /// </summary>
        public class BauzeitDataChangedEventArgs : EventArgs
        {
            public string Id;
            public Dictionary<string, BauzeitDataAppointment> BauzeitData;
            /// <summary>
            /// UpdateCurrentRow fills this from ActiveMap, using true when there is no map.
            /// </summary>
            public bool? Visible;

            /// <summary>
            /// Earliest valid start among all sections; sections without a valid start are skipped,
            /// and with none the result is the empty, invalid value.
            /// </summary>
            public AvaDateTimeDateView StartDate
            {
                get
                {
                    AvaDateTimeDateView ret = new(); // rule: null or invalid (by MinValue) <=> empty
                    foreach (BauzeitDataAppointment item in this.BauzeitData.Values)
                    {
                        if (item.StartDate is not null && item.StartDate.IsValid())
                        {
                            // Because of >=, a later section with the same start replaces the
                            // earlier one, which yields the same date either way.
                            if (!ret.IsValid() || (ret.ToDateTime() >= item.StartDate.ToDateTime()))
                            {
                                ret = item.StartDate;
                            }
                        }
                    }
                    return ret;
                }
            }
            /// <summary>
            /// Latest valid end among all sections, the mirror of StartDate.
            /// </summary>
            public AvaDateTimeDateView EndDate
            {
                get
                {
                    AvaDateTimeDateView ret = new(); // rule: null or invalid (by MinValue) <=> empty
                    foreach (BauzeitDataAppointment item in this.BauzeitData.Values)
                    {
                        if (item.EndDate is not null && item.EndDate.IsValid())
                        {
                            if (!ret.IsValid() || (ret.ToDateTime() <= item.EndDate.ToDateTime()))
                            {
                                ret = item.EndDate;
                            }
                        }
                    }
                    return ret;
                }
            }

            /// <summary>
            /// Day count from the earliest start to the latest end, both days included, so a row
            /// from the 3rd to the 5th shows "3". With two or more sections the number of sections
            /// follows, e.g. "10 (2 Abs.)". With no sections the text is empty, and with either end
            /// missing only the section note remains.
            /// </summary>
            public string Duration
            {
                get
                {
                    if (this.BauzeitData.Count == 0) return "";

                    // AddDays(1) makes the end day count, because EndDate holds the last day and
                    // not the day after it.
                    string ret = this.StartDate.IsValid() && this.EndDate.IsValid()
                        ? (this.EndDate.ToDateTime().AddDays(1) - this.StartDate.ToDateTime()).Days.ToString()
                        : "";
                    if (this.BauzeitData.Count > 1)
                    {
                        ret += $" ({this.BauzeitData.Count} Abs.)";
                    }
                    return ret;
                }
            }

            /// <summary>
            /// Compares only the id and the overall start and end; single sections, texts and
            /// visibility are not looked at.
            /// </summary>
            public bool IsEqual(BauzeitDataChangedEventArgs e)
            {
                return (this.Id == e.Id) &&
                       this.StartDate.IsEqual(e.StartDate) &&
                       this.EndDate.IsEqual(e.EndDate);
            }
        }

        /// <summary>
        /// One section of a row, shown as one appointment whose id is BauzeitId.
        /// </summary>
        public class BauzeitDataAppointment
        {
            public string Id;
            public string BauzeitId;
            public AvaDateTimeDateView StartDate;
            public AvaDateTimeDateView EndDate;
            public string Text;
            /// <summary>
            /// Marks a section that sums others; OnCellBeginEdit refuses in-place edits for a row
            /// whose only section is such a sum.
            /// </summary>
            public bool IsASum;

            public BauzeitDataAppointment()
            {
                this.StartDate = new AvaDateTimeDateView();
                this.EndDate = new AvaDateTimeDateView();
            }

            public bool IsEqual(BauzeitDataAppointment e)
            {
                return this.Id == e.Id &&
                       this.BauzeitId == e.BauzeitId &&
                       this.StartDate.IsEqual(e.StartDate) &&
                       this.EndDate.IsEqual(e.EndDate) &&
                       this.Text == e.Text &&
                       this.IsASum == e.IsASum;
            }

            /// <summary>
            /// True only when both dates are present and valid; the change methods shift the
            /// partner date only in that case.
            /// </summary>
            public bool HasStartAndEndDate()
            {
                return this.StartDate is not null && this.StartDate.IsValid() &&
                       this.EndDate is not null && this.EndDate.IsValid();
            }

            /// <summary>
            /// Builds one section per item, all tied to the row id given; an item whose index
            /// already appeared is dropped, so the first one wins.
            /// </summary>
            public static Dictionary<string, BauzeitDataAppointment> InitCollection(
                SiGeBauzeitItemCollection sigeBauzeit, string id)
            {
                Dictionary<string, BauzeitDataAppointment> ret = [];
                foreach (SiGeBauzeitItem item in sigeBauzeit)
                {
                    BauzeitDataAppointment ap = new()
                    {
                        Id = id,
                        BauzeitId = item.Index,
                        StartDate = new AvaDateTimeDateView(item.StartDate),
                        EndDate = new AvaDateTimeDateView(item.EndDate),
                        Text = item.Text,
                    };
                    ret.TryAdd(ap.BauzeitId, ap);
                }
                return ret;
            }
        }

        /// <summary>
        /// Payload of AppointmentSet: the appointment just written and the row and section it
        /// belongs to.
        /// </summary>
        public class AppointmentChangedEventArgs : EventArgs
        {
            public string Id;
            public string BauzeitId;
            public Appointment Ap;
            public AppointmentChangedEventArgs() { }
        }

        /// <summary>
        /// The operations PerformOperation knows; Invalid makes it return without writing anything.
        /// </summary>
        public enum OperationTyp
        {
            Invalid,
            ChangeStartDate,
            ChangeEndDate,
            ChangeDuration,
            Delete           // nur für Bauzeiten, nicht für TerminGruppen möglich
        }
        // ================================================================================================================

        private SchedulerControl? _schedulerControl;
        /// <summary>
        /// Appointment source; null until InitializeScheduler runs, and SetAppointment writes
        /// nothing while it is null.
        /// </summary>
        private SchedulerDataStorage? _schedulerData;
        /// <summary>
        /// Cell text from the moment editing began; OnCellEndEdit compares against it and restores
        /// it when the new text is not understood.
        /// </summary>
        private string _previousCellText;

        // ================================================================================================================

        private string _colStartDate;
        private string _colEndDate;
        private string _colDuration;
        /// <summary>
        /// When set, SetRow copies this column's text into the subject of each appointment.
        /// </summary>
        private string? _colStichwort;
        /// <summary>
        /// When set, OnCellEndEdit reads the row's content type from it and empties the date cells
        /// of rows that are not Massnahme.
        /// </summary>
        private string? _colContentType;

        /// <summary>
        /// The operation of the edit in progress, rebuilt for each cell edit and each scheduler
        /// change before it goes out through OperationPerformed.
        /// </summary>
        private BauzeitOperationEventsArgs _currentOperation;
        /// <summary>
        /// Working copy of one row made by SetCurrentDataItem; the change methods edit it and
        /// UpdateCurrentRow stores it back.
        /// </summary>
        private BauzeitDataChangedEventArgs? _currentData;

        /// <summary>
        /// All rows by id; SetRow replaces entries and SetCurrentDataItem copies them out.
        /// </summary>
        private readonly Dictionary<string, BauzeitDataChangedEventArgs> _rowData = [];

        /// <summary>
        /// True while SetAppointment writes to the storage, so OnAppointmentsChanged ignores the
        /// changes it caused itself.
        /// </summary>
        private bool _suspendAppointmentChanged;
        /// <summary>
        /// True while OnAppointmentsChanged applies bar changes, so SetRow does not write the same
        /// values back into the appointments.
        /// </summary>
        private bool _suspendSetAppointment;

        #region ################ Initialization ###################################################################################

        /// <summary>
        /// Binds the column names, makes the index column single-select and clears cached rows and
        /// working state. The two optional columns switch on subject copying and the clearing of
        /// non-Massnahme rows.
        /// </summary>
        public void InitializeControl(string colIndex, string colStartDate, string colEndDate, string colDuration, string colStichwort = null, string colContentType = null)
        {
            base.SetSingleSelect(colIndex, true);

            this._colStartDate = colStartDate;
            this._colEndDate = colEndDate;
            this._colDuration = colDuration;
            this._colStichwort = colStichwort;
            this._colContentType = colContentType;

            this._currentData = null;

            this._currentOperation = new BauzeitOperationEventsArgs();

            this._suspendAppointmentChanged = false;
            this._suspendSetAppointment = false;

            this._rowData.Clear();

            this.SuspendCellValidation = true;
        }

        /// <summary>
        /// Connects storage and control: appointments are filtered by the active flag of column
        /// colAptVisible over up to maxLevels levels, and the change, delete, draw and click
        /// handlers are attached. The active map starts empty.
        /// </summary>
        public void InitializeScheduler(SchedulerDataStorage schedulerData, SchedulerControl schedulerControl, string colAptVisible, int maxLevels)
        {
            this.ColActive = colAptVisible;
            this.MaxActiveLevel = maxLevels;
            this.ActiveMap = new SortedDictionary<string, ActiveRow>();

            this._schedulerData = schedulerData;
            this._schedulerData.AppointmentsChanged += this.OnAppointmentsChanged;
            this._schedulerData.AppointmentsDeleted += this.OnAppointmentsDeleted;
            this._schedulerData.FilterAppointment += this.OnFilterAppointment;

            this._schedulerControl = schedulerControl;
            this._schedulerControl.CustomDrawAppointment += this.OnCustomDrawAppointment;
            this._schedulerControl.Click += OnSchedulerClick;
        }   

        /// <summary>
        /// While a united map is set, cell editing is cancelled and neither grid edits nor
        /// scheduler changes or deletions alter the data.
        /// </summary>
        public void SetUnited(Dictionary<string, string> unitedMap)
        {
            base.UnitedMap = unitedMap;
        }

        /// <summary>
        /// Hides an appointment whose row is inactive in ActiveMap; without an active column, or
        /// for a row missing from the map, the appointment stays visible.
        /// </summary>
        private void OnFilterAppointment(object? sender, PersistentObjectCancelEventArgs e)
        {
            if (string.IsNullOrEmpty(base.ColActive)) return;

            if (e.Object is not Appointment ap) return;

            // The row key is the appointment id without its last three characters.
            string rowId = GetRowKeyFromAppointmentId((string)ap.Id);
            if (base.ActiveMap.TryGetValue(rowId, out ActiveRow? row))
            {
                e.Cancel = row.Active == false;
            }
        }

        /// <summary>
        /// A click over the appointment area selects the grid row of the first selected
        /// appointment; clicks elsewhere in the scheduler change nothing.
        /// </summary>
        private void OnSchedulerClick(object? sender, EventArgs e)
        {
            if (this._schedulerControl!.ActiveView.ViewInfo.CalcHitInfo(
                this._schedulerControl.PointToClient(Control.MousePosition), false).HitTest ==
                  DevExpress.XtraScheduler.Drawing.SchedulerHitTest.AppointmentArea
    )
            {
                if (this._schedulerControl.SelectedAppointments.FirstOrDefault() is Appointment ap)
                {
                    base.SelectedIndex = GetRowKeyFromAppointmentId((string)ap.Id);
                }
            }
        }
        #endregion ############ Initialization ###################################################################################

        #region ################ Data Handling ####################################################################################

        /// <summary>
        /// Stores data as the row's cached state, writes start, end and duration into the row,
        /// updates its active state and then writes each section as an appointment. Invalid dates
        /// show as empty cells.
        /// </summary>
        public void SetRow(DataRow dr, BauzeitDataChangedEventArgs data, int level = 0)
        {
            this._rowData[data.Id] = data;

            dr[this._colStartDate] = !data.StartDate.IsValid() ? "" : data.StartDate;
            dr[this._colEndDate] = !data.EndDate.IsValid() ? "" : data.EndDate;
            dr[this._colDuration] = data.Duration;

            base.SetRowActive(dr, data.Id, level, data.Visible);

            foreach (BauzeitDataAppointment item in data.BauzeitData.Values)
            {
                // The row's keyword text becomes the appointment subject, replacing whatever Text
                // the section held.
                if (this._colStichwort is not null) 
                {
                    item.Text = dr[this._colStichwort].ToString()!;
                }
                SetAppointment(item);
            }
        }

        /// <summary>
        /// Creates or updates the all-day appointment of one section. Nothing is written while bar
        /// changes are applied, before the scheduler is connected, when the section has no id or
        /// when both its dates are missing; with only one valid date the appointment's other date
        /// is left untouched.
        /// </summary>
        public void SetAppointment(BauzeitDataAppointment data)
        {
            if (this._suspendSetAppointment || this._schedulerData is null ||
                (!data.StartDate.IsValid() && !data.EndDate.IsValid()) ||
                string.IsNullOrEmpty(data.BauzeitId)) return;
            try
            {
                this._suspendAppointmentChanged = true;

                // An existing appointment with the section's id is reused; otherwise a new normal
                // appointment is created.
                Appointment ap = this._schedulerData.Appointments.Items.ToArray()
                    .FirstOrDefault(a => (string)a.Id == data.BauzeitId) ??
                        this._schedulerData.CreateAppointment(AppointmentType.Normal);
                this._schedulerData.SetAppointmentId(ap, data.BauzeitId);
                ap.BeginUpdate();
                if (data.StartDate is not null && data.StartDate.IsValid())
                {
                    ap.Start = data.StartDate.ToDateTime();
                }
                if (data.EndDate is not null && data.EndDate.IsValid())
                {
                    // The appointment ends at the start of the day after the stored last day;
                    // Duration and OnAppointmentsChanged use the same plus one.
                    ap.End = data.EndDate.ToDateTime().AddDays(1);
                }
                ap.AllDay = true;
                ap.Subject = data.Text;
                ap.EndUpdate();

                this._schedulerData.Appointments.Add(ap);
                this.AppointmentSet?.Invoke(this, new AppointmentChangedEventArgs()
                {
                    Ap = ap,
                    Id = data.Id,
                    BauzeitId = data.BauzeitId,
                });

                this._suspendAppointmentChanged = false;
            }
            catch { }
        }

        /// <summary>
        /// Loads the row into _currentData as a fresh copy with new dictionaries and new date
        /// objects, so edits do not touch the cached row until SetRow stores them. The id is first
        /// mapped through KeyToUnitedKey. An unknown row returns false and leaves _currentData as
        /// it was.
        /// </summary>
        protected override bool SetCurrentDataItem(string id)
        {
            id = base.KeyToUnitedKey(id);

            if (!this._rowData.TryGetValue(id, out BauzeitDataChangedEventArgs? data))
            {
                return false;
            }
            this._currentData = new()
            {
                Id = id,
                Visible = data.Visible,
                BauzeitData = data.BauzeitData.ToDictionary(pair => pair.Key, pair =>
                    new BauzeitDataAppointment()
                    {
                        Id = pair.Value.Id,
                        BauzeitId = pair.Value.BauzeitId,
                        StartDate = new AvaDateTimeDateView(pair.Value.StartDate),
                        EndDate = new AvaDateTimeDateView(pair.Value.EndDate),
                        Text = pair.Value.Text,
                        IsASum = pair.Value.IsASum,
                    })
            };
            return true;
        }

        /// <summary>
        /// In united mode no cell may be edited. For start, end and duration cells holding a value,
        /// the text is remembered and the row loaded; an unknown row cancels the edit, and a row
        /// with several sections or a single sum section raises MultiBauzeitOperation instead.
        /// Cells of other columns do not reach the base handler.
        /// </summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            if (base.UnitedMap is not null)
            {
                e.Cancel = true;
                return;
            }

            if (base.CurrentCell != null &&
                (base.IsColIndexOneOfColumns(e.ColumnIndex, this._colStartDate, this._colDuration, this._colEndDate)) &&
                base[e.ColumnIndex, e.RowIndex].Value is not null)
            {
                this._previousCellText = base[e.ColumnIndex, e.RowIndex].Value.ToString()!;

                if (!SetCurrentDataItem(base.GetIndex(e.RowIndex)))
                {
                    e.Cancel = true;
                    return;
                }
                if (this._currentData.BauzeitData.Count > 1 || (this._currentData.BauzeitData.Count == 1 && this._currentData.BauzeitData.First().Value.IsASum))
                {
                    this.MultiBauzeitOperation?.Invoke(this, this._currentData);
                    e.Cancel = true;
                }
                base.OnCellBeginEdit(e);
            }
        }

        /// <summary>
        /// Turns the finished edit of a date or duration cell into an operation and applies it.
        /// Read-only, empty, unchanged and other cells are ignored, as are rows with more than one
        /// section.
        /// </summary>
        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            string index = base.GetIndex(e.RowIndex);

            base.OnCellEndEdit(e);

            DataGridViewCell cell = base[e.ColumnIndex, e.RowIndex];
            if (base.UnitedMap is not null || cell.ReadOnly || cell.Value is null || !base.IsColIndexOneOfColumns(e.ColumnIndex, this._colStartDate, this._colDuration, this._colEndDate))
            {
                return;
            }
            string cellText = cell.Value.ToString()!;
            if (string.Equals(cellText, this._previousCellText, StringComparison.Ordinal))
            {
                return;
            }
            // Rows with several sections were already turned away in OnCellBeginEdit; this repeats
            // the check at the end of the edit.
            if (!SetCurrentDataItem(index) || this._currentData.BauzeitData.Count > 1)
            {
                return;
            }
            // When the row has no section yet, the id of its first section comes from
            // SiGeBauzeitItem.GetIndex with index 0, and ChangeStartDate or ChangeEndDate then
            // creates that section.
            string? bauzeitId = this._currentData?.BauzeitData.Values.SingleOrDefault()?.BauzeitId ??
                    Baukoordination.DataTypes.SiGeBauzeitItem.GetIndex(index, 0);
            this._currentOperation = new BauzeitOperationEventsArgs()
            {
                Id = index,
                BauzeitId = bauzeitId,
            };
            SetOperation(e, cellText);

            if (this._currentOperation.OpTyp == OperationTyp.Invalid)
            {
                if (!string.IsNullOrEmpty(this._previousCellText))
                {
                    // restore previous value
                    base[e.ColumnIndex, e.RowIndex].Value = this._previousCellText;
                }
                return;
            }

            if (this._currentData is not null)
            {
                AvaError ae = new("Zelle bearbeiten");
                PerformOperation(index, bauzeitId, this._currentOperation.OpDate, this._currentOperation.OpSpan, this._currentOperation.OpTyp, this._currentOperation.Operator, ae);
                // For rows whose content type parses and is not Massnahme, the three date cells
                // are emptied again after the operation has been applied and stored.
                if (this._colContentType is not null &&
                    Enum.TryParse(base[this._colContentType, e.RowIndex].Value.ToString(), out SiGeItem.ContentType ct) &&
                    ct != SiGeItem.ContentType.Massnahme)
                {
                    base[this._colStartDate, e.RowIndex].Value = "";
                    base[this._colDuration, e.RowIndex].Value = "";
                    base[this._colEndDate, e.RowIndex].Value = "";
                }
                // Raised after every applied edit, carrying any warning PerformOperation added.
                this.ErrorMessageThrown?.Invoke(this, new EventArgsTyped<AvaError>(ae));
            }
            else
            {
                ResetRow(base.SelectedIndex);
            }

            // Raised for every edit that parsed to an operation, even when PerformOperation
            // returned without changes.
            this.OperationPerformed?.Invoke(this, this._currentOperation);
        }

        /// <summary>
        /// Fills _currentOperation from the column and the text. "+3" in the start column shifts
        /// the section by three days, a date or calendar week in the end column sets the end, and
        /// "12" in the duration column sets the length to twelve days. Text matching none of the
        /// rules leaves the type Invalid.
        /// </summary>
        private void SetOperation(DataGridViewCellEventArgs e, string cellText)
        {
            bool solved = SolveArithmeticalOperation(cellText, out this._currentOperation.OpSpan, out this._currentOperation.Operator, false);

            // Clearing the start cell deletes the section only while
            // RecentUserState.CellJumpActive is set; otherwise empty text stays Invalid.
            if (!solved && string.IsNullOrEmpty(cellText) && RecentUserState.CellJumpActive
                && base.Columns[e.ColumnIndex].Name == this._colStartDate)
            {
                // Start datum löschen
                this._currentOperation.OpTyp = OperationTyp.Delete;
            }
            else if (solved)
            {
                if (base.Columns[e.ColumnIndex].Name == this._colStartDate)
                {
                    this._currentOperation.OpTyp = OperationTyp.ChangeStartDate; // Anfangsdatum ändern
                }
                else if (base.Columns[e.ColumnIndex].Name == this._colEndDate)
                {
                    this._currentOperation.OpTyp = OperationTyp.ChangeEndDate; // Endedatum ändern
                }
                else if (base.Columns[e.ColumnIndex].Name == this._colDuration)
                {
                    this._currentOperation.OpTyp = OperationTyp.ChangeDuration; // Dauer ändern
                }
            }
            else if (base.IsColIndexOneOfColumns(e.ColumnIndex, this._colStartDate, this._colEndDate))
            {
                // Without a sign the text is read as a date or calendar week; OpSpan stays zero,
                // which makes ChangeStartDate and ChangeEndDate set the date instead of shifting
                // it.
                if (InterpretInputDate(cellText, out this._currentOperation.OpDate))
                {
                    this._currentOperation.OpTyp = base.IsColIndexOneOfColumns(e.ColumnIndex, this._colStartDate) 
                            ? OperationTyp.ChangeStartDate
                            : OperationTyp.ChangeEndDate;
                }
            }
            else if (base.IsColIndexOneOfColumns(e.ColumnIndex, this._colDuration) && 
                    SolveArithmeticalOperation("+" + cellText, out this._currentOperation.OpSpan, out this._currentOperation.Operator, false))
            {
                // A bare number is parsed with a "+" prefix only to reuse the parser; clearing the
                // operator makes ChangeDuration take it as the new length rather than an addition.
                this._currentOperation.Operator = "";
                this._currentOperation.OpTyp = OperationTyp.ChangeDuration; // Dauer ändern
            }
        }

        /// <summary>
        /// Applies one operation to the section bauzeitId of row id, writes the row back and raises
        /// DataChanged. Nothing happens in united mode, for an unknown row or for Invalid; a
        /// deletion also removes the section's appointment.
        /// </summary>
        public void PerformOperation(string id, string bauzeitId, DateTime date, TimeSpan ts, OperationTyp op, string ops, AvaError ae)
        {
            if (base.UnitedMap is not null || !SetCurrentDataItem(id))
            {
                return;
            }
            // On level 3, a row with several sections whose first is a sum is refused with a
            // warning in ae; all other rows go on.
            if (this.ActiveMap is not null && base.ActiveMap[id].Level == 3 && this._currentData.BauzeitData.Count > 1) // max level
            {
                if (this._currentData.BauzeitData.First().Value?.IsASum ?? false)
                {
                    ae.OnError(this._currentData.Id, ErrorType.Warning,
                        "Diese Operation bei mehreren Zeitabschnitten nicht unterstützt. Sie müssen die Bauzeiten im Eigenschaftsfenster manuell bearbeiten");
                    return;
                }
            }
            switch (op)
            {
                case OperationTyp.ChangeStartDate:
                    ChangeStartDate(date, ts, bauzeitId);
                    break;
                case OperationTyp.ChangeEndDate:
                    ChangeEndDate(date, ts, bauzeitId);
                    break;
                case OperationTyp.ChangeDuration:
                    ChangeDuration(ts, bauzeitId, ops);
                    break;
                case OperationTyp.Delete:
                    this._currentData.BauzeitData.Remove(bauzeitId);

                    // Appointment löschen
                    Appointment? ap = this._schedulerData?.Appointments.Items.Find(apt => (string)apt.Id == bauzeitId);
                    if (ap is not null)
                    {
                        this._schedulerData!.Appointments.Remove(ap);
                    }
                    break;
                default:
                    return;
            }

            // SetRow, reached through here, replaces the cached row and rewrites the appointments
            // unless bar changes are being applied.
            UpdateCurrentRow(id);

            this.DataChanged?.Invoke(this, this._currentData);
        }

        /// <summary>
        /// Writes _currentData back into the DataRow of id within one BeginEdit/EndEdit bracket,
        /// with the level from ActiveMap or 0. When the row is not found, the copy is not stored in
        /// the cache either.
        /// </summary>
        protected override void UpdateCurrentRow(string id)
        {
            this._currentData.Visible = base.ActiveMap is null ? true : base.ActiveMap[id].Active;

            DataRow? dr = base.Find(id);
            if (dr is null) return;

            dr.BeginEdit();
            int level = base.ActiveMap is not null && base.ActiveMap.ContainsKey(id) ? base.ActiveMap[id].Level : 0;
            SetRow(dr, this._currentData, level);
            dr.EndEdit();
        }

        /// <summary>
        /// Refreshes the scheduler after a row's active state changed, since OnFilterAppointment
        /// decides visibility from ActiveMap.
        /// </summary>
        protected override void OnAfterActiveChanged()
        {
            this._schedulerControl!.Refresh();
        }

        /// <summary>
        /// Empties only the three date cells of the row; the cached data and appointments stay as
        /// they are.
        /// </summary>
        private void ResetRow(string id)
        {
            DataRow? dr = base.Find(id);
            if (dr is null)
            {
                return;
            }
            dr[this._colDuration] = "";
            dr[this._colEndDate] = "";
            dr[this._colStartDate] = "";
        }

        /// <summary>
        /// Double-clicking a row with sections scrolls the scheduler to the start of its first
        /// section's appointment and focuses it; rows without dates or without a matching
        /// appointment do nothing. Ignored during cell editing, on the header row and before any
        /// row was loaded; unknown rows and rows without sections go to the base handler.
        /// </summary>
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            if (this._schedulerData is null || base.CurrentCell is not null && base.IsCurrentCellInEditMode ||
                e.RowIndex == -1 || this._currentData is null)
            {
                return;
            }
            if (SetCurrentDataItem(base.UnitedKeyToKey(base.SelectedIndex)) &&
                this._currentData.BauzeitData.Count > 0)
            {
                string id = this._currentData.BauzeitData.First().Value.BauzeitId;
                if (!this._currentData.StartDate.IsValid() && !this._currentData.EndDate.IsValid())
                {
                    return;
                }
                Appointment? ap = this._schedulerData.Appointments.Items.Find(
                    apt => (string)apt.Id == id);
                if (ap is null)
                {
                    return;
                }
                this._schedulerControl!.SelectedAppointments.Clear();
                this._schedulerControl.GoToDate(ap.Start);
                this._schedulerControl.Select();
            }
            else
            {
                base.OnCellDoubleClick(e);
            }
        }

        /// <summary>
        /// Sets or shifts a section's start. A non-zero ts moves start and end together, so the 3rd
        /// to 5th with "+2" becomes the 5th to 7th. Otherwise dt becomes the start and the end
        /// moves by the same amount: the 3rd to 5th with a new start on the 10th becomes the 10th
        /// to 12th. A missing section is created holding only the start.
        /// </summary>
        private void ChangeStartDate(DateTime dt, TimeSpan ts, string bauzeitId)
        {
            try
            {
                if (ts != TimeSpan.Zero && this._currentData.BauzeitData.TryGetValue(bauzeitId, out BauzeitDataAppointment? oldAp))
                {
                    if (oldAp.StartDate.IsValid())
                    {
                        oldAp.StartDate = new AvaDateTimeDateView(oldAp.StartDate.ToDateTime().Add(ts));
                        if (oldAp.EndDate.IsValid())
                        {
                            oldAp.EndDate = new AvaDateTimeDateView(
                                oldAp.EndDate.ToDateTime().Add(ts));
                        }
                    }
                    return;
                }
                // DateTime.MinValue counts as no date; the section's current start is then used,
                // which leaves the section where it is.
                AvaDateTimeDateView newDate = dt > DateTime.MinValue ? new AvaDateTimeDateView(dt) : new AvaDateTimeDateView();
                if (!newDate.IsValid() && this._currentData.BauzeitData.TryGetValue(bauzeitId, out BauzeitDataAppointment? ap))
                {
                    newDate = ap.StartDate;
                }
                if (newDate.IsValid())
                {
                    if (!this._currentData.BauzeitData.ContainsKey(bauzeitId))
                    {
                        this._currentData.BauzeitData.Add(bauzeitId, new BauzeitDataAppointment()
                        {
                            Id = this._currentData.Id,
                            BauzeitId = bauzeitId,
                        });
                    }
                    BauzeitDataAppointment currAp = this._currentData.BauzeitData[bauzeitId];
                    // The end is adjusted only when both dates exist; if the stored start already
                    // lies after the end, the end is set to the old start instead of being
                    // shifted.
                    if (currAp.HasStartAndEndDate())
                    {
                        if (currAp.StartDate.ToDateTime() > currAp.EndDate.ToDateTime())
                        {
                            currAp.EndDate = new AvaDateTimeDateView(currAp.StartDate.ToDateTime());
                        }
                        else
                        {
                            TimeSpan diff = newDate.ToDateTime() - currAp.StartDate.ToDateTime();
                            currAp.EndDate = new AvaDateTimeDateView(currAp.EndDate.ToDateTime().Add(diff));
                        }
                    }
                    currAp.StartDate = newDate;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Mirror of ChangeStartDate for the end: a non-zero ts moves both dates, otherwise the
        /// start moves with the new end so the length stays, e.g. the 3rd to 5th with a new end on
        /// the 8th becomes the 6th to 8th.
        /// </summary>
        private void ChangeEndDate(DateTime dt, TimeSpan ts, string bauzeitId)
        {
            try
            {
                if (ts != TimeSpan.Zero && this._currentData.BauzeitData.TryGetValue(bauzeitId, out BauzeitDataAppointment? oldAp))
                {
                    if (oldAp.EndDate.IsValid())
                    {
                        oldAp.EndDate = new AvaDateTimeDateView(oldAp.EndDate.ToDateTime().Add(ts));
                    }
                    if (oldAp.StartDate.IsValid())
                    {
                        oldAp.StartDate = new AvaDateTimeDateView(oldAp.StartDate.ToDateTime().Add(ts));
                    }
                    return;
                }
                AvaDateTimeDateView newDate = dt > DateTime.MinValue ? new AvaDateTimeDateView(dt) : new AvaDateTimeDateView();
                if (!newDate.IsValid() && this._currentData.BauzeitData.TryGetValue(bauzeitId, out BauzeitDataAppointment? ap))
                {
                    newDate = ap.EndDate;
                }
                if (newDate.IsValid())
                {
                    if (!this._currentData.BauzeitData.ContainsKey(bauzeitId))
                    {
                        this._currentData.BauzeitData.Add(bauzeitId, new BauzeitDataAppointment()
                        {
                            Id = this._currentData.Id,
                            BauzeitId = bauzeitId,
                        });
                    }
                    BauzeitDataAppointment currAp = this._currentData.BauzeitData[bauzeitId];
                    if (currAp.HasStartAndEndDate())
                    {
                        // As in ChangeStartDate, a start after the end is settled by setting the
                        // end to the start before the new end is written.
                        if (currAp.StartDate.ToDateTime() > currAp.EndDate.ToDateTime())
                        {
                            currAp.EndDate = new AvaDateTimeDateView(currAp.StartDate.ToDateTime());
                        }
                        else
                        {
                            TimeSpan diff = newDate.ToDateTime() - currAp.EndDate.ToDateTime();
                            currAp.StartDate = new AvaDateTimeDateView(currAp.StartDate.ToDateTime().Add(diff));
                        }
                    }
                    currAp.EndDate = newDate;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sets a section's length in days, both ends included. With "+" or "-" ts is added to the
        /// current length, so three days with "-1" become two; otherwise ts is the new length. The
        /// end is recomputed from the start, so a start on the 3rd with five days ends on the 7th;
        /// only a section without a start has its start computed back from the end.
        /// </summary>
        private void ChangeDuration(TimeSpan ts, string bauzeitId, string ops)
        {
            try
            {
                if (!this._currentData.BauzeitData.TryGetValue(bauzeitId, out BauzeitDataAppointment? ap))
                {
                    return;
                }
                bool rel = ops is "+" or "-" ? true : false;
                if (rel)
                {
                    ts = (ap.EndDate is not null && ap.StartDate is not null ?
                        ap.EndDate.ToDateTime().AddDays(1) - ap.StartDate.ToDateTime() :
                        TimeSpan.Zero)
                        + ts;
                }
                if (ap.HasStartAndEndDate())
                {
                    // Clearing the end makes the next branch keep the start and compute a new end.
                    ap.EndDate = new AvaDateTimeDateView();
                }
                if (ap.EndDate is not null && (ap.StartDate is null || !ap.StartDate.IsValid()))
                {
                    ap.StartDate = new AvaDateTimeDateView(ap.EndDate.ToDateTime().AddDays(1) - ts);
                }
                else if (ap.StartDate is not null)
                {
                    ap.EndDate = new AvaDateTimeDateView(ap.StartDate.ToDateTime().AddDays(-1) + ts);
                    // A length of zero or less would put the end before the start; the section
                    // then lasts one day.
                    if (ap.EndDate.ToDateTime() < ap.StartDate.ToDateTime())
                    {
                        ap.EndDate = ap.StartDate;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Applies bar changes made in the scheduler. Each appointment of a known row is compared
        /// with its section: a moved start becomes ChangeStartDate, which keeps the length, and a
        /// changed span becomes ChangeDuration with the bar's span. A bar moved as a whole
        /// therefore yields only a start change.
        /// </summary>
        private void OnAppointmentsChanged(object? sender, PersistentObjectsEventArgs e)
        {
            if (this._suspendAppointmentChanged || base.UnitedMap is not null) return;
            
            // Keeps SetRow from writing the values just taken from the bar back into the
            // scheduler.
            this._suspendSetAppointment = true;

            foreach (object? item in e.Objects)
            {
                if (item is Appointment ap && this.SetCurrentDataItem(GetRowKeyFromAppointmentId((string)ap.Id)))
                {
                    // For an all-day bar this span already counts the last day, e.g. three days
                    // for a bar covering the 3rd to the 5th, matching the stored end plus one.
                    TimeSpan diffDate = (ap.End - ap.Start);
                    BauzeitDataAppointment? data = GetBzFromAp(ap);
                    if (data is not null)
                    {
                        bool changedStart = data is null || data.StartDate.ToDateTime() != ap.Start;
                        bool changedDuration = data is null || ((data.EndDate.ToDateTime().AddDays(1) - data.StartDate.ToDateTime()) != diffDate);

                        AvaError ae = new("Balken bearbeiten");
                        if (changedStart)
                        {
                            this._currentOperation = new BauzeitOperationEventsArgs()
                            {
                                Id = this._currentData!.Id,
                                BauzeitId = (string)ap.Id,
                                OpDate = ap.Start,
                                OpTyp = OperationTyp.ChangeStartDate,
                            };
                            // PerformOperation reloads the row from the cache, so the following
                            // length change works on data that already has the new start.
                            PerformOperation(this._currentData!.Id,
                                (string)ap.Id, ap.Start, new TimeSpan(0), OperationTyp.ChangeStartDate, "", ae);
                            this.OperationPerformed?.Invoke(sender, this._currentOperation);
                        }
                        if (changedDuration)
                        {
                            this._currentOperation = new BauzeitOperationEventsArgs()
                            {
                                Id = this._currentData!.Id,
                                BauzeitId = (string)ap.Id,
                                OpSpan = diffDate,
                                OpTyp = OperationTyp.ChangeDuration,
                            };
                            // Passed without an operator, so the bar's span becomes the new
                            // length.
                            PerformOperation(this._currentData!.Id,
                                (string)ap.Id, DateTime.Now, diffDate, OperationTyp.ChangeDuration, "", ae);
                            this.OperationPerformed?.Invoke(sender, this._currentOperation);
                        }
                        this.ErrorMessageThrown?.Invoke(this, new EventArgsTyped<AvaError>(ae));
                    }
                }
            }
            this._suspendSetAppointment = false;
        }

        /// <summary>
        /// The section of _currentData whose id equals the appointment id, or null.
        /// </summary>
        private BauzeitDataAppointment? GetBzFromAp(Appointment ap)
        {
            if (this._currentData is null) return null;

            BauzeitDataAppointment? data = null;
            if (this._currentData.BauzeitData.ContainsKey((string)ap.Id))
                data = this._currentData.BauzeitData[(string)ap.Id];
            return data;
        }

        /// <summary>
        /// Turns each deleted appointment of a known row into a Delete operation, which drops the
        /// section and rewrites the row; one AvaError is raised for the whole batch.
        /// </summary>
        private void OnAppointmentsDeleted(object? sender, PersistentObjectsEventArgs e)
        {
            if (base.UnitedMap is not null) return;

            AvaError ae = new("Balken löschen");
            foreach (object? item in e.Objects)
            {
                // An appointment of an unknown row is skipped, as in the change handler.
                if (item is Appointment ap && this.SetCurrentDataItem(GetRowKeyFromAppointmentId((string)ap.Id)))
                {
                    this._currentOperation = new BauzeitOperationEventsArgs()
                    {
                        Id = this._currentData!.Id,
                        BauzeitId = (string)ap.Id,
                        OpTyp = OperationTyp.Delete,
                    };
                    PerformOperation(this._currentData!.Id, 
                        (string)ap.Id, DateTime.Now, new TimeSpan(0), OperationTyp.Delete, "", ae);
                    this.OperationPerformed?.Invoke(sender, this._currentOperation);
                }
            }
            this.ErrorMessageThrown?.Invoke(this, new EventArgsTyped<AvaError>(ae));
        }

        /// <summary>
        /// Draws selected bars itself: a highlight fill with the subject in highlight text, centred
        /// when the inner area is wider than the text; a 200-pixel bar with 80-pixel text moves it
        /// 60 pixels right. Other bars are drawn the default way, and in both cases Handled is set.
        /// </summary>
        private void OnCustomDrawAppointment(object? sender, CustomDrawObjectEventArgs e)
        {
            if (e.ObjectInfo is DevExpress.XtraScheduler.Drawing.AppointmentViewInfo vi && vi.Selected)
            {
                Rectangle bounds = e.Bounds;
                e.Cache.FillRectangle(new SolidBrush(SystemColors.Highlight), bounds);

                Size textSize = TextRenderer.MeasureText(vi.Appointment.Subject != null ? vi.Appointment.Subject.Trim() : "", vi.Appearance.Font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                Rectangle newInnerBounds = vi.InnerBounds;

                if (newInnerBounds.Width > textSize.Width)
                {
                    newInnerBounds.X += (bounds.Width - textSize.Width) / 2;
                }
                TextRenderer.DrawText(e.Cache.Graphics, vi.Appointment.Subject!, vi.Appearance.Font, newInnerBounds, SystemColors.HighlightText, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
            }
            else
            {
                e.DrawDefault();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Appointment ids must be a row key followed by three characters; an id shorter than three
        /// characters throws.
        /// </summary>
        private static string GetRowKeyFromAppointmentId(string bauzeitId)
        {
            return bauzeitId[..^3];
        }

        #endregion ########## Data Handling ###################################################################################

        #region ################ Simple Arithmethical Syntax ######################################################################

        /// <summary>
        /// Captures sign, amount and an optional unit letter; d/t mean days, w weeks, m months, y/j
        /// years. The sign must start the text (after blanks), so a date such as "2026-03-15" is no
        /// match; any text after the match is ignored.
        /// </summary>
        // net48 has no regex source generator, so the pattern is compiled once at first use.
        private static readonly Regex SiGeArithmeticalSyntaxRegex = new("^\\s*([+-])\\s*(\\d+)\\s*([dwtmyj]?)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private static Regex SiGeArithmeticalSyntax() => SiGeArithmeticalSyntaxRegex;

        /// <summary>
        /// Reads relative input such as "+3", "-2w" or "+1m" into a signed TimeSpan and its sign.
        /// Months and years are counted from a fixed reference date, so "+1m" always gives 31 days,
        /// "-1m" minus 31 and "+1y" 366, whatever dates are being edited. Returns false for blank
        /// text, text without a leading sign or an amount too large for int.
        /// </summary>
        private static bool SolveArithmeticalOperation(string tm, out TimeSpan ts, out string ops, bool increaseDaysByOne)
        {
            int days = 0;
            int months = 0;
            int years = 0;

            ops = "";
            ts = TimeSpan.Zero;

            if (string.IsNullOrWhiteSpace(tm)) return false;

            Match matc = SiGeArithmeticalSyntax().Match(tm);
            if (!matc.Success) return false;

            ops = matc.Groups[1].Value;
            string amS = matc.Groups[2].Value;
            string exS = matc.Groups[3].Value.ToLower();

            if (!int.TryParse(amS, out int am))
            {
                return false;
            }

            switch (exS)
            {
                // An empty unit means days.
                case "":
                    days = am;
                    break;
                case "d":
                    days = am;
                    break;
                case "t":
                    days = am;
                break;
                case "w":
                    days = am * 7;
            break;
                case "m":
                    months = am;
    break;
                case "y":
                    years = am;
break;
                case "j":
                    years = am;
break;
                default:
                    days = am;
    break;
            }
            // Both calls in this class pass false, so the amount is used as typed.
            if (increaseDaysByOne)
            {
                days += 1;
            }

            DateTime baseDate = new(2000, 1, 1);
            DateTime shiftedDate = ops == "-" ? baseDate.AddYears(-years).AddMonths(-months).AddDays(-days) :
                                        baseDate.AddYears(years).AddMonths(months).AddDays(days);
            ts = shiftedDate - baseDate;

            return true;
        }

        // net48 has no ISOWeek: 28 December always lies in the last ISO week of its year, and for
        // that day the calendar's first-four-day week with Monday gives the ISO number.
        private static int IsoWeeksInYear(int year) =>
            System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(new DateTime(year, 12, 28),
                System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

        /// <summary>
        /// Reads a cell text as a calendar week or a date. A "w" starts collecting week digits and
        /// "j" or "y" year digits, so "kw12" means week 12 of the current year and the result is
        /// that week's Monday. Without week digits the text is parsed as a date in the current
        /// culture. Unreadable numbers and weeks beyond IsoWeeksInYear return false.
        /// </summary>
        public static bool InterpretInputDate(string cellText, out DateTime opDate)
        {
            // datum oder KW
            // 1) Suche nach Syntax kw......y.... - alternativ kw......j....

            opDate = new();
            if (string.IsNullOrWhiteSpace(cellText)) return false;

            string halbtext = cellText.ToLower();
            string numWeek = "";
            string numYear = "";
            bool isInWeek = false;
            bool isInYear = false;
            // Characters before the first marker are dropped, but any other character after a
            // marker is collected, so stray letters make that number unreadable.
            foreach (var item in halbtext)
            {
                if (item == 'w')
                {
                    isInWeek = true;
                    isInYear = false;
                }
                else if (item == 'j' || item == 'y')
                {
                    isInYear = true;
                    isInWeek = false;
                }
                else if (isInYear)
                {
                    numYear += item;
                }
                else if (isInWeek)
                {
                    numWeek += item;
                }
            }
            if (!string.IsNullOrEmpty(numWeek)) 
            {
                // Without a year marker the current year is used.
                int year = DateTime.Now.Year;
                if (!int.TryParse(numWeek, out int wk))
                {
                    return false;
                }
                // A "j" or "y" without digits after it leaves numYear empty, and the parse then
                // fails.
                if (isInYear || !string.IsNullOrEmpty(numYear))
                {
                    if (numYear.Length == 2)
                    {
                        // A two-digit year is put in the 2000s by prefixing "20".
                        numYear = "20" + numYear;
                    }
                    if (!int.TryParse(numYear, out year))
                    {
                        return false;
                    }
                }
                // Week 53 is accepted only for years that have 53 ISO weeks.
                if (year < 1 || year > 9999 || wk < 1 || wk > IsoWeeksInYear(year)) 
                {
                    return false;
                }
                else 
                { 
                    opDate = FirstDateOfWeekIso8601(year, wk);
                    return true;
                }
            }
            // kein KW
            // 2) string parsen
            return DateTime.TryParse(cellText, out opDate);
        }

        /// <summary>
        /// Returns the Monday of ISO week weekOfYear. daysOffset moves January 1 to the Thursday of
        /// its Monday-based week, or to the next Thursday when it is a Sunday, since DayOfWeek
        /// counts Sunday as 0. If that Thursday lies in week 1 the count starts there, otherwise it
        /// lies in late December and week 1 is the week after.
        /// </summary>
        public static DateTime FirstDateOfWeekIso8601(int year, int weekOfYear)
        {
            DateTime jan1 = new(year, 1, 1);
            int daysOffset = 4 - (int)jan1.DayOfWeek;
            DateTime firstMonday = jan1.AddDays(daysOffset);
            int firstWeek = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(firstMonday, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            if (firstWeek == 1)
            {
                weekOfYear -= 1;
            }
            // AddDays(-3) steps from Thursday back to Monday: when January 1 is a Thursday, week 1
            // gives the Monday three days before it.
            return firstMonday.AddDays(weekOfYear * 7).AddDays(-3);
        }

        #endregion ########## Simple Arithmethical Syntax ######################################################################

        /// <summary>
        /// Clears cached rows and working state; column names, scheduler handlers and existing
        /// appointments stay.
        /// </summary>
        public void Reset()
        {
            this._currentData = null;
            this._currentOperation = new BauzeitOperationEventsArgs();
            this._suspendAppointmentChanged = false;
            this._suspendSetAppointment = false;
            this._rowData.Clear();
        }
    }
}
