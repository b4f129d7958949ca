// Stands in for DevExpress (DevExpress.XtraScheduler and its sub-namespaces): a plain time line
// that keeps the appointments of its storage, raises the storage's events, draws each
// appointment as a bar across the days shown and gives the one under the mouse its hint.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraScheduler.Drawing;

namespace DevExpress.XtraScheduler
{
	public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }
	public enum UsedAppointmentType { None, Recurring, NonRecurring, All, Custom, ResourcesAndTime }
	public enum SchedulerViewType { Day, Week, Month, Timeline, WorkWeek, FullWeek, Gantt, Agenda, Year }
	public enum SchedulerGroupType { None, Date, Resource }
	public enum ToolTipVisibility { Standard, Always, Never }
	public enum PercentCompleteDisplayType { None, BarProgress, Number, Both }
	public enum NavigationButtonVisibility { Auto, Always, Never }
	public enum AppointmentFormType { Default, Custom }

	public class Appointment
	{
		int _update;
		public object Id { get; set; }
		public string Subject { get; set; } = "";
		public string Description { get; set; } = "";
		public DateTime Start { get; set; } = DateTime.Today;
		public DateTime End { get; set; } = DateTime.Today.AddDays(1);
		public TimeSpan Duration { get => End - Start; set => End = Start + value; }
		public bool AllDay { get; set; }
		public object ResourceId { get; set; }
		public object LabelKey { get; set; }
		public object StatusKey { get; set; }
		public AppointmentType Type { get; internal set; }
		public int PercentComplete { get; set; }
		public Dictionary<string, object> CustomFields { get; } = new Dictionary<string, object>();
		public void BeginUpdate() => _update++;
		/// <summary>
		/// The update counter only nests here and nothing is raised when it returns to zero, unlike
		/// DevExpress, where EndUpdate applies the batched changes and the storage reports them as
		/// changed.
		/// </summary>
		public void EndUpdate() { if (_update > 0) _update--; }
	}

	public class PersistentObjectsEventArgs : EventArgs { public PersistentObjectsEventArgs(IList<object> objects) { Objects = objects.ToList(); } public List<object> Objects { get; } }
	public class PersistentObjectCancelEventArgs : CancelEventArgs { public PersistentObjectCancelEventArgs(object obj) { Object = obj; } public object Object { get; } }
	public delegate void PersistentObjectsEventHandler(object sender, PersistentObjectsEventArgs e);
	public delegate void PersistentObjectCancelEventHandler(object sender, PersistentObjectCancelEventArgs e);

	public class AppointmentCollection : List<Appointment> { }

	public class AppointmentStorage
	{
		readonly SchedulerDataStorage _owner;
		internal AppointmentStorage(SchedulerDataStorage owner) { _owner = owner; }
		public AppointmentCollection Items { get; } = new AppointmentCollection();
		public int Count => Items.Count;
		public Appointment this[int index] => Items[index];
		public int Add(Appointment ap) { if (!Items.Contains(ap)) { Items.Add(ap); _owner.RaiseInserted(ap); } return Items.IndexOf(ap); }
		public void Remove(Appointment ap) { if (Items.Remove(ap)) _owner.RaiseDeleted(ap); }
		public void Clear() { var all = Items.Cast<object>().ToList(); Items.Clear(); if (all.Count > 0) _owner.RaiseDeleted(all); }
		public bool AutoReload { get; set; }
		public AppointmentMappingInfo Mappings { get; } = new AppointmentMappingInfo();
		/// <summary>
		/// DataSource and Mappings are only kept here and no appointments are ever loaded from
		/// them, unlike DevExpress, which fills the storage from the bound source through these
		/// mappings.
		/// </summary>
		public object DataSource { get; set; }
	}

	public class AppointmentMappingInfo { public string Start { get; set; } public string End { get; set; } public string Subject { get; set; } public string AppointmentId { get; set; } public string ResourceId { get; set; } }

	public class Resource { public object Id { get; set; } public string Caption { get; set; } }
	public class ResourceStorage { public List<Resource> Items { get; } = new List<Resource>(); public void Add(Resource r) => Items.Add(r); }

	/// <summary>Holds the appointments and tells about changes.</summary>
	public class SchedulerDataStorage : Component, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public SchedulerDataStorage() { Appointments = new AppointmentStorage(this); }
		public SchedulerDataStorage(IContainer container) : this() { container?.Add(this); }
		public AppointmentStorage Appointments { get; }
		public ResourceStorage Resources { get; } = new ResourceStorage();
		public event PersistentObjectsEventHandler AppointmentsChanged;
		public event PersistentObjectsEventHandler AppointmentsDeleted;
		public event PersistentObjectsEventHandler AppointmentsInserted;
		public event PersistentObjectCancelEventHandler FilterAppointment;
		public Appointment CreateAppointment(AppointmentType type) => new Appointment { Type = type };
		public void SetAppointmentId(Appointment ap, object id) => ap.Id = id;
		internal void RaiseInserted(Appointment ap) => AppointmentsInserted?.Invoke(this, new PersistentObjectsEventArgs(new object[] { ap }));
		internal void RaiseDeleted(Appointment ap) => RaiseDeleted(new List<object> { ap });
		internal void RaiseDeleted(IList<object> aps) => AppointmentsDeleted?.Invoke(this, new PersistentObjectsEventArgs(aps));
		/// <summary>Tells that appointments were changed by the user (moved or resized).</summary>
		public void RaiseChanged(IList<object> aps) => AppointmentsChanged?.Invoke(this, new PersistentObjectsEventArgs(aps));
		internal bool IsVisible(Appointment ap) { var e = new PersistentObjectCancelEventArgs(ap); FilterAppointment?.Invoke(this, e); return !e.Cancel; }
		/// <summary>
		/// Does nothing in this stub, unlike DevExpress, where it reloads appointments from the
		/// bound data source.
		/// </summary>
		public void RefreshData() { }
	}

	public class TimeRuler { public string Caption { get; set; } public bool Visible { get; set; } = true; public TimeZoneInfo TimeZone { get; set; } }
	public class TimeRulerCollection : List<TimeRuler> { }

	public class TimeScale { public bool Enabled { get; set; } = true; public int Width { get; set; } = 40; public bool Visible { get; set; } = true; }
	public class TimeScaleYear : TimeScale { }
	public class TimeScaleMonth : TimeScale { }
	public class TimeScaleWeek : TimeScale { }
	public class TimeScaleDay : TimeScale { }
	public class TimeScaleCollection : List<TimeScale> { public void AddRange(TimeScale[] scales) => base.AddRange(scales); }

	public class AppointmentDisplayOptions { public bool ShowReminder { get; set; } public PercentCompleteDisplayType PercentCompleteDisplayType { get; set; } }
	public class CellsAutoHeightOptions { public bool Enabled { get; set; } }

	public class SchedulerViewBase
	{
		internal SchedulerControl Control;
		public bool Enabled { get; set; } = true;
		public TimeRulerCollection TimeRulers { get; } = new TimeRulerCollection();
		public AppointmentDisplayOptions AppointmentDisplayOptions { get; } = new AppointmentDisplayOptions();
		public bool UseOptimizedScrolling { get; set; }
		public SchedulerViewInfo ViewInfo => new SchedulerViewInfo(Control);
	}

	public class GanttView : SchedulerViewBase
	{
		public bool ShowMoreButtons { get; set; }
		public bool ShowResourceHeaders { get; set; }
		public NavigationButtonVisibility NavigationButtonVisibility { get; set; }
		public CellsAutoHeightOptions CellsAutoHeightOptions { get; } = new CellsAutoHeightOptions();
		public TimeScaleCollection Scales { get; } = new TimeScaleCollection();
	}

	public class SchedulerViewRepository
	{
		internal SchedulerViewRepository(SchedulerControl c)
		{
			foreach (var v in new SchedulerViewBase[] { DayView, WorkWeekView, FullWeekView, WeekView, MonthView, TimelineView, GanttView, AgendaView, YearView }) v.Control = c;
		}
		public SchedulerViewBase DayView { get; } = new SchedulerViewBase();
		public SchedulerViewBase WorkWeekView { get; } = new SchedulerViewBase();
		public SchedulerViewBase FullWeekView { get; } = new SchedulerViewBase();
		public SchedulerViewBase WeekView { get; } = new SchedulerViewBase();
		public SchedulerViewBase MonthView { get; } = new SchedulerViewBase();
		public SchedulerViewBase TimelineView { get; } = new SchedulerViewBase();
		public GanttView GanttView { get; } = new GanttView();
		public SchedulerViewBase AgendaView { get; } = new SchedulerViewBase();
		public SchedulerViewBase YearView { get; } = new SchedulerViewBase();
	}

	public class SchedulerOptionsCustomization
	{
		public UsedAppointmentType AllowAppointmentEdit { get; set; } = UsedAppointmentType.All;
		public UsedAppointmentType AllowAppointmentDelete { get; set; } = UsedAppointmentType.All;
		public UsedAppointmentType AllowAppointmentCreate { get; set; } = UsedAppointmentType.All;
		public UsedAppointmentType AllowAppointmentCopy { get; set; } = UsedAppointmentType.All;
		public UsedAppointmentType AllowAppointmentDrag { get; set; } = UsedAppointmentType.All;
		public UsedAppointmentType AllowAppointmentDragBetweenResources { get; set; } = UsedAppointmentType.All;
		public UsedAppointmentType AllowAppointmentResize { get; set; } = UsedAppointmentType.All;
		public UsedAppointmentType AllowInplaceEditor { get; set; } = UsedAppointmentType.All;
		public AllowDisplayAppointmentForm AllowDisplayAppointmentForm { get; set; }
		public bool AllowDisplayAppointmentFlyout { get; set; }
	}

	public enum AllowDisplayAppointmentForm { Auto, Always, Never, Custom }
	public class SchedulerOptionsView { public ToolTipVisibility ToolTipVisibility { get; set; } }
	public class SchedulerOptionsBehavior { public bool ShowRemindersForm { get; set; } }

	public class SchedulerAppearance
	{
		public AppearanceObject HeaderCaption { get; } = new AppearanceObject();
		public AppearanceObject AdditionalHeaderCaption { get; } = new AppearanceObject();
		public AppearanceObject AlternateHeaderCaption { get; } = new AppearanceObject();
		public AppearanceObject ResourceHeaderCaption { get; } = new AppearanceObject();
		public AppearanceObject TabHeader { get; } = new AppearanceObject();
		public AppearanceObject Appointment { get; } = new AppearanceObject();
	}

	public class DateNavigationBar { public Panel Panel { get; } = new Panel(); }

	public class CustomDrawObjectEventArgs : EventArgs
	{
		internal CustomDrawObjectEventArgs(ObjectInfoArgs info, Rectangle bounds, GraphicsCache cache) { ObjectInfo = info; Bounds = bounds; Cache = cache; }
		public ObjectInfoArgs ObjectInfo { get; }
		public Rectangle Bounds { get; }
		public GraphicsCache Cache { get; }
		public Graphics Graphics => Cache.Graphics;
		public bool Handled { get; set; }
		internal bool DefaultDrawn;
		public void DrawDefault() => DefaultDrawn = true;
	}
	public delegate void CustomDrawObjectEventHandler(object sender, CustomDrawObjectEventArgs e);

	public class AppointmentBaseCollection : List<Appointment> { }

	/// <summary>Draws the visible appointments as bars, one row each, over the days from Start.</summary>
	public class SchedulerControl : Control, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		SchedulerDataStorage _storage;
		DateTime _start = DateTime.Today;

		public SchedulerControl()
		{
			DoubleBuffered = true;
			BackColor = Color.White;
			Views = new SchedulerViewRepository(this);
		}

		public SchedulerDataStorage DataStorage { get => _storage; set { _storage = value; Invalidate(); } }
		public DateTime Start { get => _start; set { _start = value.Date; Invalidate(); } }
		public SchedulerViewType ActiveViewType { get; set; }
		public SchedulerGroupType GroupType { get; set; }
		public SchedulerViewRepository Views { get; }
		public GanttView GanttView => Views.GanttView;
		/// <summary>
		/// Every view type other than Gantt gives DayView here, unlike DevExpress, which returns
		/// the view that matches ActiveViewType.
		/// </summary>
		public SchedulerViewBase ActiveView => ActiveViewType == SchedulerViewType.Gantt ? Views.GanttView : Views.DayView;
		public SchedulerOptionsCustomization OptionsCustomization { get; } = new SchedulerOptionsCustomization();
		public SchedulerOptionsView OptionsView { get; } = new SchedulerOptionsView();
		public SchedulerOptionsBehavior OptionsBehavior { get; } = new SchedulerOptionsBehavior();
		public SchedulerAppearance Appearance { get; } = new SchedulerAppearance();
		public DateNavigationBar DateNavigationBar { get; } = new DateNavigationBar();
		public ToolTipController ToolTipController { get; set; }
		public AppointmentBaseCollection SelectedAppointments { get; } = new AppointmentBaseCollection();
		public event CustomDrawObjectEventHandler CustomDrawAppointment;
		public event EventHandler SelectionChanged;

		public void GoToDate(DateTime date) => Start = date;
		public void GoToToday() => Start = DateTime.Today;
		public void RefreshData() => Invalidate();

		internal const int RowHeight = 22, HeaderHeight = 20;
		internal int DayWidth => Math.Max(4, Views.GanttView.Scales.OfType<TimeScaleDay>().FirstOrDefault()?.Width ?? 24);

		/// <summary>
		/// Lists the stored items as they are, so a Pattern appointment is never expanded into
		/// occurrences as DevExpress does for recurring appointments, and FilterAppointment is the
		/// only filter applied.
		/// </summary>
		internal List<Appointment> Visible() => _storage == null ? new List<Appointment>() : _storage.Appointments.Items.Where(_storage.IsVisible).ToList();

		internal Rectangle BoundsOf(Appointment ap, int row)
		{
			int x = (int)((ap.Start - _start).TotalDays * DayWidth), w = Math.Max(2, (int)((ap.End - ap.Start).TotalDays * DayWidth));
			return new Rectangle(x, HeaderHeight + row * RowHeight + 2, w, RowHeight - 4);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			var list = Visible();
			SelectedAppointments.Clear();
			for (int i = 0; i < list.Count; i++)
				if (BoundsOf(list[i], i).Contains(e.Location)) SelectedAppointments.Add(list[i]);
			SelectionChanged?.Invoke(this, EventArgs.Empty);
			Invalidate();
			base.OnMouseDown(e);
		}

		Appointment _hovered;

		/// <summary>The appointment under the mouse gets its hint through the tooltip controller: its subject and days.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			var list = Visible();
			int i = list.Count - 1;
			while (i >= 0 && !BoundsOf(list[i], i).Contains(e.Location)) i--;
			Appointment hit = i < 0 || OptionsView.ToolTipVisibility == ToolTipVisibility.Never ? null : list[i];
			if (hit == _hovered) return;
			_hovered = hit;
			var info = hit == null ? null : new AppointmentViewInfo(hit, SelectedAppointments.Contains(hit), Appearance.Appointment, BoundsOf(hit, i));
			(ToolTipController ?? ToolTipController.DefaultController).ShowHintFor(this, info,
				hit == null ? null : $"{hit.Subject}\n{hit.Start:d} - {(hit.AllDay ? hit.End.AddDays(-1) : hit.End):d}", e.Location);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (_hovered == null) return;
			_hovered = null;
			(ToolTipController ?? ToolTipController.DefaultController).ShowHintFor(this, null, null, Point.Empty);
		}

		/// <summary>
		/// Paints the same single time line with one row per appointment whatever ActiveViewType,
		/// GroupType and Resources hold, unlike DevExpress, which lays out each view and its
		/// grouping in its own way.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			for (int d = 0; d * DayWidth < Width; d++)
			{
				DateTime day = _start.AddDays(d);
				if (day.Day == 1 || d == 0) g.DrawString(day.ToString("MMM yyyy"), Font, Brushes.Black, d * DayWidth, 2);
				g.DrawLine(day.DayOfWeek == DayOfWeek.Monday ? Pens.Gray : Pens.Gainsboro, d * DayWidth, HeaderHeight, d * DayWidth, Height);
			}
			var list = Visible();
			using var cache = new GraphicsCache(g);
			for (int i = 0; i < list.Count; i++)
			{
				Rectangle r = BoundsOf(list[i], i);
				var info = new AppointmentViewInfo(list[i], SelectedAppointments.Contains(list[i]), Appearance.Appointment, r);
				var args = new CustomDrawObjectEventArgs(info, r, cache);
				CustomDrawAppointment?.Invoke(this, args);
				if (args.Handled && !args.DefaultDrawn) continue;
				g.FillRectangle(info.Selected ? SystemBrushes.Highlight : Brushes.LightSteelBlue, r);
				g.DrawRectangle(Pens.SteelBlue, r);
				g.DrawString(list[i].Subject ?? "", Font, info.Selected ? SystemBrushes.HighlightText : Brushes.Black, r);
			}
		}
	}
}

namespace DevExpress.XtraScheduler.Drawing
{
	public enum SchedulerHitTest { None, AppointmentArea, Cell, TimeRuler, ResourceHeader, DayHeader, Undefined }

	public class ObjectInfoArgs { }

	public class AppointmentViewInfo : ObjectInfoArgs
	{
		internal AppointmentViewInfo(Appointment ap, bool selected, AppearanceObject appearance, Rectangle bounds) { Appointment = ap; Selected = selected; Appearance = appearance; InnerBounds = Rectangle.Inflate(bounds, -2, -2); }
		public Rectangle InnerBounds { get; }
		public string Description => Appointment.Description;
		public Appointment Appointment { get; }
		public bool Selected { get; }
		public AppearanceObject Appearance { get; }
	}

	public class SchedulerHitInfo { public SchedulerHitTest HitTest { get; internal set; } }

	public class SchedulerViewInfo
	{
		readonly SchedulerControl _c;
		internal SchedulerViewInfo(SchedulerControl c) { _c = c; }
		public SchedulerHitInfo CalcHitInfo(Point pt, bool layoutOnly)
		{
			if (_c == null) return new SchedulerHitInfo();
			var list = _c.Visible();
			for (int i = 0; i < list.Count; i++)
				if (_c.BoundsOf(list[i], i).Contains(pt)) return new SchedulerHitInfo { HitTest = SchedulerHitTest.AppointmentArea };
			return new SchedulerHitInfo { HitTest = pt.Y < SchedulerControl.HeaderHeight ? SchedulerHitTest.DayHeader : SchedulerHitTest.Cell };
		}
	}

	public class GraphicsCache : IDisposable
	{
		public GraphicsCache(Graphics g) { Graphics = g; }
		public Graphics Graphics { get; }
		public void FillRectangle(Brush brush, Rectangle r) => Graphics.FillRectangle(brush, r);
		public void DrawRectangle(Pen pen, Rectangle r) => Graphics.DrawRectangle(pen, r);
		public void DrawString(string s, Font f, Brush b, Rectangle r) => Graphics.DrawString(s, f, b, r);
		/// <summary>
		/// Releases nothing in this stub, while the DevExpress GraphicsCache frees the drawing
		/// objects it has cached.
		/// </summary>
		public void Dispose() { }
	}
}
