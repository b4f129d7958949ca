/*
 * Base window for the application's forms. It adds per-monitor DPI layout, an optional deferred
 * content load, saved window placement and context help on top of Form. The constructors create a
 * DpiScaleLayoutHandler and a DeferredTabDpiLayout. OnLoad captures the design geometry as a
 * baseline, restores the saved placement and applies the scaled layout, and each DPI change
 * re-applies it, with a timer settling it against the window's real DPI. After EnableLoading, a
 * covering panel disables the real controls until LoadContentAsync, the DPI layout and pending tab
 * layouts finish. Shared flags stop layout passes and minimum-size captures from re-entering.
 */
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace LanbeVio.UiControls;

public class AvaForm : Form
{
	/// <summary>
	/// Shared data context. It stays null when the form is built with initializeDataControl false,
	/// and OnLoad and CreateParams check for that.
	/// </summary>
	public DataControl Dc;
	private readonly DpiScaleLayoutHandler _dsl;
	private readonly DeferredTabDpiLayout _deferredTabDpiLayout;
	/// <summary>
	/// Read once per process, trimmed and lower-cased. A missing variable matches none of the
	/// experiment names, so compositing and the opacity fade both stay on.
	/// </summary>
	private static readonly string DpiExperiment = Environment
		.GetEnvironmentVariable("ABISAVA_DPI_EXPERIMENT")?.Trim().ToLowerInvariant() ?? "";
	[DllImport("user32.dll")]
	private static extern uint GetDpiForWindow(nint hwnd);

	/// <summary>The window's DPI, or 0 where user32 lacks GetDpiForWindow (older Windows, Mono).</summary>
	private uint ReadDpiForWindow()
	{
		// A missing library or entry point shows up only when the import is first called, and is
		// turned into 0 here. Callers treat 0 as an unknown DPI.
		try
		{
			return GetDpiForWindow(Handle);
		}
		catch (Exception exception) when (exception is DllNotFoundException or EntryPointNotFoundException)
		{
			return 0;
		}
	}

	/// <summary>
	/// Lets subclasses scale their own sizes; the loading surface uses it for its progress bar
	/// height.
	/// </summary>
	protected DpiScaleLayoutHandler DpiLayout => _dsl;

	private void CaptureMinimumSizeBaseline()
	{
		// Stores the current MinimumSize as the baseline that GetScaledMinimumSize later scales.
		// The flag tells OnMinimumSizeChanged and CaptureDpiLayoutBaseline that a baseline exists.
		_dsl.CaptureMinimumSize(MinimumSize);
		_minimumSizeBaselineCaptured = true;
	}
	private HelpEngine _helpEngine;
	/// <summary>
	/// Passed to Dc.GetCurrentIcon to choose the window icon.
	/// </summary>
	public readonly bool MainForm;
	/// <summary>
	/// Set on mouse enter over buttons, user controls and menu items. Only leaving a control clears
	/// it, so the last hovered menu item stays current.
	/// </summary>
	public Component CurrentHelpComponent;
	/// <summary>
	/// Set in OnFormClosed and reset in OnShown, so a form shown again reads as open.
	/// </summary>
	public bool FormIsClosed;
	/// <summary>
	/// Created on the first DPI change, restarted on each later one, and disposed when the form
	/// closes.
	/// </summary>
	private Timer _dpiSettleTimer;
	/// <summary>
	/// True while DPI code sets MinimumSize itself, so OnMinimumSizeChanged does not take that
	/// scaled value as a new baseline.
	/// </summary>
	private bool _suppressMinimumSizeCapture;
	private bool _minimumSizeBaselineCaptured;
	/// <summary>
	/// Set just before base.OnLoad. From then on every MinimumSize change recaptures the baseline.
	/// </summary>
	private bool _formLoaded;
	/// <summary>
	/// Re-entrancy guard for ApplyDynamicLayout.
	/// </summary>
	private bool _dpiScalingInProgress;
	/// <summary>
	/// Scale relative to 96 DPI, so 144 DPI gives 1.5. The layout handler reads it through the
	/// callback passed in the constructor.
	/// </summary>
	internal SizeF CurrentScaleFactor { get; private set; } = new(1f, 1f);
	/// <summary>
	/// Logical client size taken on the first test scaling, so later test scalings start from it
	/// instead of from already rounded sizes.
	/// </summary>
	private Size? _testingLogicalClientSize;
	/// <summary>
	/// Drops WS_EX_COMPOSITED from CreateParams when the environment variable asks for it.
	/// </summary>
	private static bool SuppressComposited
	{
		get
		{
			var experiment = DpiExperiment;
			return experiment == "nocomposited" || experiment == "both";
		}
	}

	/// <summary>
	/// When set, the constructor does not hide the form with Opacity 0, and OnLoad does not raise
	/// the opacity again.
	/// </summary>
	private static bool SuppressLayered
	{
		get
		{
			var experiment = DpiExperiment;
			return experiment == "nolayered" || experiment == "both";
		}
	}

	protected override void WndProc(ref Message m)
	{
		// For this one window message, the form focuses itself if it can take focus and does not
		// yet have it, before default handling runs.
		if (m.Msg == 0x0021 && CanFocus && !Focused)
			Focus();

		base.WndProc(ref m);
	}
	public HelpContext HelpContext;
	private readonly PropertyInfo _wsParamInfo;// Info about property in MachineConfig
	/// <summary>
	/// Passed to SetHelpIndex in OnLoad.
	/// </summary>
	private readonly string _helpIndex;
	/// <summary>
	/// Serialized placement string, read from the named MachineConfig property and written back to
	/// it on close.
	/// </summary>
	private string _wsParamValue;
	/// <summary>
	/// Prevents nested covers in RunCoveredLayoutUpdateAsync and stops the tab deselect handler
	/// from stacking covers.
	/// </summary>
	private bool _coveredLayoutUpdateInProgress;

	/// <summary>
	/// Non-null once EnableLoading has run, and together with _loadingComplete it defines
	/// IsLoading. Closing and disposal cancel it.
	/// </summary>
	private CancellationTokenSource _loadingCancellation;
	private Panel _loadingSurface;
	private Label _loadingLabel;
	private string _loadingMessage;
	/// <summary>
	/// Each direct child with its Enabled state from before the loading surface disabled it. These
	/// states are restored after a successful load.
	/// </summary>
	private readonly List<(Control Control, bool Enabled)> _loadingControls = [];
	/// <summary>
	/// _loadingStarted is set when StartLoadingContent begins. _loadingComplete is set once the
	/// cover is removed. _loadingFinished is set in its finally block whatever the outcome.
	/// _loadingLayoutReady lets deferred tab layouts run while the cover is still up.
	/// </summary>
	private bool _loadingStarted;
	private bool _loadingComplete;
	private bool _loadingFinished;
	private bool _loadingLayoutReady;

	protected override void OnFormClosing(FormClosingEventArgs e)
	{
		// While loading, a close cancels the load. The close is refused if the load has started
		// and not yet reached its finally block, which then closes the form itself. If the load
		// never started, the close goes through. Either way, placement is not saved and the base
		// handlers are skipped.
		if (IsLoading)
		{
			_loadingCancellation.Cancel();
			e.Cancel = _loadingStarted && !_loadingFinished;
			return;
		}

		if (_wsParamInfo != null)
		{
			// Writes the current location and size into the configured MachineConfig property
			// through reflection.
			MachineConfig.SaveFormLocationAndSize(this, out _wsParamValue);
			_wsParamInfo.SetValue(Dc.ConfigMch, _wsParamValue);
		}
		// A modal form closed by Close() or its close box reads Cancel while it closes, as on
		// Windows; Mono leaves None there, which the closing handlers take for another result.
		if (Modal && DialogResult == DialogResult.None)
			DialogResult = DialogResult.Cancel;
		base.OnFormClosing(e);
		// If a handler cancelled the close, the Cancel result forced above is reset to None, so
		// the dialog does not report Cancel while it stays open.
		if (e.Cancel && Modal && DialogResult == DialogResult.Cancel)
			DialogResult = DialogResult.None;
	}

	protected override void OnFormClosed(FormClosedEventArgs e)
	{
		FormIsClosed = true;
		// Stops and releases the settle timer so that a pending tick cannot reach the closed form.
		_dpiSettleTimer?.Stop();
		_dpiSettleTimer?.Dispose();
		_dpiSettleTimer = null;
		base.OnFormClosed(e);
	}

	/// <summary>
	/// Hides Control.BringToFront: it restores a minimized window and focuses it, without calling
	/// the base method.
	/// </summary>
	public new void BringToFront()
	{
		if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
		Focus();
	}

	protected AvaForm() : this(true)
	{
	}

	protected AvaForm(bool initializeDataControl)
	{
		if (initializeDataControl)
			Dc = new DataControl();
		// The handler reads the scale through a callback, so later CurrentScaleFactor updates
		// reach it without rebuilding it. The DpiChanged handler is attached by method name
		// through DpiCompat.
		_dsl = new DpiScaleLayoutHandler(() => CurrentScaleFactor);
		_deferredTabDpiLayout = new DeferredTabDpiLayout(this, RefreshDeferredTabDpiLayout);
		DpiCompat.AddFormDpiChanged(this, nameof(OnFormDpiChanged));
	}

	protected AvaForm(DataControl dc, string helpIndex = null, bool mainForm = false) : this()
	{
		if (DesignMode) return;
		Dc = dc;
		MainForm = mainForm;
		AutoScaleMode = AutoScaleMode.Font;
		HelpContext = HelpContext.Main;
		_helpIndex = helpIndex;
		SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		// Starts fully transparent so the first layout passes stay hidden; OnLoad raises Opacity
		// at its end.
		if (!SuppressLayered)
			Opacity = 0;
	}

	protected AvaForm(DataControl dc, string wsParamName, string helpIndex, bool mainForm = false)
		: this(dc, helpIndex, mainForm)
	{
		if (DesignMode) return;
		// If no MachineConfig property has the given name, placement is neither saved nor loaded,
		// and OnLoad centers the form instead.
		_wsParamInfo = typeof(MachineConfig).GetProperties().FirstOrDefault(n => n.Name == wsParamName);
		if (_wsParamInfo != null)
			_wsParamValue = _wsParamInfo.GetValue(dc.ConfigMch, null) as string;
		if (DesignMode) return;
		SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		UpdateStyles();
	}

	/// <summary>
	/// Gets the current Monitor-effective DPI for this window.
	/// </summary>
	public int GetCurrentDpi()
	{
		// Prefers the window's own DPI once a handle exists. Without a handle, or when that DPI
		// reads 0, it falls back to the device DPI, and to 96 if that is not positive.
		if (IsHandleCreated)
		{
			var dpi = ReadDpiForWindow();
			if (dpi > 0)
				return (int)dpi;
		}

		return this.GetDeviceDpi() > 0 ? this.GetDeviceDpi() : 96;
	}

	protected override void OnCreateControl()
	{
		if (!DesignMode)
		{
			// Fonts and DPI ownership are set before base creation runs; OnLoad repeats both.
			AvaLayout.ApplyStandardTextFonts(this);
			_dsl.AdoptFormDpiOwnership(this);
		}

		base.OnCreateControl();
	}

	protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
	{
		// Records each scale factor the framework applies before the base method applies it.
		_dsl?.TrackAppliedLayoutScale(factor);
		base.ScaleControl(factor, specified);
	}

	private void CaptureDpiLayoutBaseline()
	{
		// Pixel baselines are captured inside the handler's baseline capture. The minimum size is
		// captured only if OnMinimumSizeChanged has not already done so.
		_dsl.CaptureLayoutBaseline(() =>
		{
			_dsl.CapturePixelBaselines(this);
		});
		if (!_minimumSizeBaselineCaptured)
			CaptureMinimumSizeBaseline();
	}


	/// <summary>
	/// Form.DpiChanged, hooked in the constructor through <see cref="DpiCompat"/>: Mono's Windows
	/// Forms has no DpiChangedEventArgs, and a form type that overrides OnDpiChanged does not load
	/// there. The event comes before the base scaling, so the layout is applied once that has run.
	/// </summary>
	private void OnFormDpiChanged(object sender, DpiChangedEventArgs e)
	{
		// For example, moving to a 144 DPI monitor gives 1.5 on both axes.
		CurrentScaleFactor = new SizeF(e.DeviceDpiNew / 96f, e.DeviceDpiNew / 96f);
		// Setting MinimumSize while the DPI changes triggers OnMinimumSizeChanged, which would
		// redundantly re-capture the baseline. The handler stays suppressed until the scaling is done.
		_suppressMinimumSizeCapture = true;
		MinimumSize = Size.Empty;
		// Deferred with BeginInvoke. AfterDpiScaling then lifts the suppression and ApplyDpiLayout
		// restores the scaled minimum size.
		BeginInvoke((MethodInvoker)AfterDpiScaling);
	}

	private void AfterDpiScaling()
	{
		_suppressMinimumSizeCapture = false;
		ApplyDpiLayout();

		// The event-time DPI may be stale during cross-monitor moves.
		// Settle shortly afterwards against the window's actual DPI.
		if (_dpiSettleTimer == null)
		{
			_dpiSettleTimer = new Timer { Interval = 100 };
			_dpiSettleTimer.Tick += OnDpiSettleTimerTick;
		}
		// Stopping before starting restarts the interval, so several quick DPI changes lead to one
		// settle tick 100 ms after the last.
		_dpiSettleTimer.Stop();
		_dpiSettleTimer.Start();
	}

	private void OnDpiSettleTimerTick(object sender, EventArgs e)
	{
		// Runs once: the timer is stopped first, so it fires again only after another DPI change.
		_dpiSettleTimer.Stop();
		if (!IsHandleCreated || IsDisposed)
			return;

		var actualDpi = ReadDpiForWindow();
		// A DPI of 0 means the API is unavailable, so the event-time scale is kept.
		if (actualDpi == 0)
			return;

		CurrentScaleFactor = new SizeF(actualDpi / 96f, actualDpi / 96f);
		ApplyDpiLayout();
	}

	/// <summary>
	/// Applies DPI scaling to this form and then queues the dynamic layout for the selected tabs.
	/// </summary>
	private void ApplyDpiLayout()
	{
		// ApplyScaledMinimumSize runs as the callback after the tables are restored, and the
		// subclass's custom layout is included.
		ApplyDynamicLayout(this, ApplyScaledMinimumSize, applyCustomLayout: true);
		_deferredTabDpiLayout.QueueSelectedTabs();
		AvaDpiDiagnostics.Log("ApplyDpiLayout", this);
	}

	/// <summary>
	/// Re-applies captured DPI state to controls created or selected after the last DPI
	/// transaction.
	/// </summary>
	protected void RefreshDynamicLayout(Control root, Action restoreDynamicState = null)
	{
		// Unlike ApplyDpiLayout, this skips ApplyCustomDpiLayout and does not queue the selected
		// tabs.
		ApplyDynamicLayout(root, restoreDynamicState, applyCustomLayout: false);
	}

	// Compatibility wrapper for notes before adoption of RefreshDynamicLayout.
	protected void ApplyCapturedDpiLayoutToSubtree(Control root) => RefreshDynamicLayout(root);

	protected void ApplySelectedTabDpiLayout(TabControl tabControl)
	{
		if (tabControl?.SelectedTab != null)
			RefreshDynamicLayout(tabControl.SelectedTab);
	}

	private void RefreshDeferredTabDpiLayout(TabControl tabControl)
	{
		// Skipped while the loading cover is up and the load has not reached its layout phase.
		// ApplyDpiLayout in StartLoadingContent queues the selected tabs again later.
		if (DesignMode || (IsLoading && !_loadingLayoutReady))
			return;

		// The nearest AvaUserControl between the tab control and this form lays the tab out
		// itself. Only tabs with no such control above them are laid out here.
		for (var parent = tabControl.Parent; parent != null && parent != this; parent = parent.Parent)
		{
			if (parent is AvaUserControl note)
			{
				note.RefreshDeferredTabDpiLayout(tabControl);
				return;
			}
		}

		ApplyDynamicLayout(tabControl.SelectedTab, null, applyCustomLayout: true);
	}

	private void ApplyDynamicLayout(Control root, Action afterTableRestore, bool applyCustomLayout)
	{
		// A layout requested while one is already running is dropped, not nested.
		if (root == null || root.IsDisposed || _dpiScalingInProgress)
			return;
		// Order: fonts first, then image registration, then the captured geometry, then images
		// rescaled for the current DPI. The guard is cleared in finally even if a step throws.
		try
		{
			_dpiScalingInProgress = true;
			AvaLayout.ApplyStandardTextFonts(root);
			_dsl.RegisterUntrackedButtonImages(root);
			_dsl.ApplyCapturedDpiLayout(root, afterTableRestore);
			_dsl.ApplyDpiAwareButtonImages();
			if (applyCustomLayout)
				ApplyCustomDpiLayout();
		}
		finally
		{
			_dpiScalingInProgress = false;
		}
	}

	/// <summary>Called after the shared WinForms and table layout update completes.</summary>
	protected virtual void ApplyCustomDpiLayout()
	{
	}

	/// <summary>Test-only realistic DPI change: WinForms scales first, then layout reconciles unloaded widgets.</summary>
	internal void ApplyDpiScaleForTesting(SizeF targetScale)
	{
		// Non-positive scales fall back to 1 for X and to the X value for Y. Example: going from
		// 1.0 to 1.5 gives a factor of 1.5, and a 600x400 client becomes (int)(600*1.5+.5)=900 by
		// (int)(400*1.5+.5)=600.
		var oldScaleX = CurrentScaleFactor.Width > 0 ? CurrentScaleFactor.Width : 1f;
		var oldScaleY = CurrentScaleFactor.Height > 0 ? CurrentScaleFactor.Height : oldScaleX;
		var targetScaleX = targetScale.Width > 0 ? targetScale.Width : 1f;
		var targetScaleY = targetScale.Height > 0 ? targetScale.Height : targetScaleX;
		var factor = new SizeF(targetScaleX / oldScaleX, targetScaleY / oldScaleY);
		_testingLogicalClientSize ??= new Size((int)(ClientSize.Width / oldScaleX + .5f), (int)(ClientSize.Height / oldScaleY + .5f));
		CurrentScaleFactor = new SizeF(targetScaleX, targetScaleY);
		Scale(factor);
		ClientSize = new Size((int)(_testingLogicalClientSize.Value.Width * targetScaleX + .5f),
		                      (int)(_testingLogicalClientSize.Value.Height * targetScaleY + .5f));
		ApplyDpiLayout();
		// Test hooks for user controls that have not loaded yet, then a layout pass over the whole
		// tree.
		ApplyDpiScalingToUnloadedControlsForTesting(this);
		PerformLayoutRecursivelyForTesting(this);
	}

	internal void SetInitialDpiScaleForTesting(SizeF targetScale)
	{
		var targetScaleX = targetScale.Width > 0 ? targetScale.Width : 1f;
		var targetScaleY = targetScale.Height > 0 ? targetScale.Height : targetScaleX;
		CurrentScaleFactor = new SizeF(targetScaleX, targetScaleY);
	}

	private static void ApplyDpiScalingToUnloadedControlsForTesting(Control parent)
	{
		// Walks the whole tree and calls the test hook on every AvaUserControl, nested ones
		// included.
		foreach (Control child in parent.Controls)
		{
			if (child is AvaUserControl avaUserControl)
				avaUserControl.InvokeApplyDpiScalingForTesting();

			ApplyDpiScalingToUnloadedControlsForTesting(child);
		}
	}

	private static void PerformLayoutRecursivelyForTesting(Control parent)
	{
		parent.PerformLayout();
		foreach (Control child in parent.Controls)
		{
			PerformLayoutRecursivelyForTesting(child);
		}
	}

	protected override void OnMinimumSizeChanged(EventArgs e)
	{
		base.OnMinimumSizeChanged(e);
		// Skipped while DPI code sets MinimumSize itself. Before load, only the first change
		// captures the baseline. After load, every change does, so a minimum set at runtime
		// becomes the new baseline.
		if (_suppressMinimumSizeCapture || _dsl == null)
			return;

		if (!_minimumSizeBaselineCaptured || _formLoaded)
			CaptureMinimumSizeBaseline();
	}

	/// <summary>Applies the scaled minimum size without recapturing the baseline.</summary>
	private void ApplyScaledMinimumSize()
	{
		_suppressMinimumSizeCapture = true;
		try
		{
			// The suppression flag is reset in finally, even if the setter throws.
			MinimumSize = _dsl.GetScaledMinimumSize();
		}
		finally
		{
			_suppressMinimumSizeCapture = false;
		}
	}

	protected override void OnLoad(EventArgs e)
	{
		if (DesignMode) return;

		AvaLayout.ApplyStandardTextFonts(this);
		SetHelpIndex(_helpIndex);
		// First scale comes from the window's DPI, before the baseline is captured against it.
		var dpi = GetCurrentDpi();
		CurrentScaleFactor = new SizeF(dpi / 96f, dpi / 96f);
		_dsl.ActivateTargetScale();
		_dsl.RegisterUntrackedButtonImages(this);
		ApplyStandardGroupBoxLayouts(this);

		CaptureDpiLayoutBaseline();

		// Form size is loaded right after the captured design geometry.
		var wsAdjustSize = Size;
		if (_wsParamInfo != null)
		{
			// The saved value is loaded along with the current Size.
			MachineConfig.LoadFormLocationAndSize(this, ref _wsParamValue, false, wsAdjustSize);
		}
		else
		{
			StartPosition = FormStartPosition.CenterScreen;
		}

		// DPI is read again because the restored location can place the window on a monitor with a
		// different DPI.
		dpi = GetCurrentDpi();
		CurrentScaleFactor = new SizeF(dpi / 96f, dpi / 96f);
		ApplyScaledMinimumSize();
		_dsl.AdoptFormDpiOwnership(this);

		// Um das Weird-Verhalten beim VisibleChanged zu verhindern muss helplabel angelegt werden bevor show aufgerufen wird daher habe ich
		// das in die Onload verschoben.
		if (Dc != null)
		{
			// _formLoaded is set before base.OnLoad, so MinimumSize changes made by Load handlers
			// recapture the baseline.
			UpdateFormIcon();
			AddHelp();
			_formLoaded = true;
			base.OnLoad(e);
		}
		else
		{
			_formLoaded = true;
			base.OnLoad(e);
		}

		// While a load is pending, the full layout waits for StartLoadingContent.
		// PrepareLoadingSurface then covers the client area.
		if (!IsLoading)
			ApplyDpiLayout();
		PrepareLoadingSurface();
		AvaDpiDiagnostics.Log("Loaded", this);
		if (!SuppressLayered)
			Opacity = 100;
	}

	private static void ApplyStandardGroupBoxLayouts(Control parent)
	{
		// Recursive, so group boxes inside other containers also get the standard layout.
		foreach (Control control in parent.Controls)
		{
			if (control is GroupBox groupBox)
				AvaLayout.ApplyStandardGroupBoxLayout(groupBox);
			ApplyStandardGroupBoxLayouts(control);
		}
	}

	protected override void OnShown(EventArgs e)
	{
		FormIsClosed = false;
		// Prüfen ob das Fenster sichtbar ist
		if (!MachineConfig.IsOnScreen(this))
		{
			Location = new Point(0, 0);
		}

		base.OnShown(e);
		// The load starts only after the Shown event has been raised.
		StartLoadingContent();
	}

	protected override CreateParams CreateParams
	{
		get
		{
			// WS_EX_COMPOSITED is added only for runtime forms with a program config, and only
			// when the variable does not turn it off.
			if (DesignMode || Dc == null || Dc.ConfigPrg == null || SuppressComposited)
				return base.CreateParams;

			var cp = base.CreateParams;
			cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
			return cp;
		}
	}

	/// <summary>
	/// Fügt dem Titel je nach ProgramMode Bezeichnungen hinzu
	/// </summary>
	protected void AddTitleSuffix()
	{
		if (DesignMode) return;
		// Appends a suffix for each licence mode; an unlisted mode throws.
		switch (Dc.AccessControl.ProgramMode)
		{
			case AccessControlClass.LizenzMode.Student:
				Text += Properties.Resources.AvaForm_StudentVersion;
				break;
			case AccessControlClass.LizenzMode.Schule:
				Text += Properties.Resources.AvaForm_Schulversion;
				break;
			case AccessControlClass.LizenzMode.Demo:
				Text += Properties.Resources.AvaForm_Demoversion;
				break;
			case AccessControlClass.LizenzMode.Vollversion:
				break;
			default:
				throw new ArgumentOutOfRangeException();
		}

		// Read-only and beta suffixes are added after the licence suffix.
		if (Dc.ReadOnlyMode)
			Text += Properties.Resources.AvaForm_ReadOnly;

		if (Dc.IsBeta) Text += Properties.Resources.AvaForm_Beta;
	}

	protected void UpdateFormIcon()
	{
		if (!DesignMode)
			Icon = Dc.GetCurrentIcon(MainForm);
	}

	/// <summary>
	/// Measures a dialog's current per-monitor DPI layout and enlarges the form only as far as
	/// its work area permits.
	/// </summary>
	protected void EnsureControlContentFits(Control container, bool fitWidth = true, bool fitHeight = true)
	{
		if (container == null || container.IsDisposed)
			return;
		// A dimension that is turned off counts as 0 missing, so only the other one can grow.
		var missingWidth = fitWidth ? GetMissingHorizontalSpace(container) : 0;
		var missingHeight = fitHeight ? GetMissingVerticalSpace(container) : 0;
		GrowFormWithinWorkingArea(missingWidth, missingHeight);
	}

	protected void GrowFormWithinWorkingArea(int missingWidth, int missingHeight)
	{
		if ((missingWidth <= 0 && missingHeight <= 0) || IsDisposed)
			return;

		var workingArea = Screen.FromControl(this).WorkingArea;
		// Growth is limited to the room left to the work area's right and bottom edges. For
		// example, 120 px missing with 50 px left widens the form by 50.
		var widthIncrease = Math.Min(Math.Max(0, missingWidth), Math.Max(0, workingArea.Right - Right));
		var heightIncrease = Math.Min(Math.Max(0, missingHeight), Math.Max(0, workingArea.Bottom - Bottom));
		if (widthIncrease <= 0 && heightIncrease <= 0)
			return;

		if (widthIncrease > 0)
			Width += widthIncrease;
		if (heightIncrease > 0)
			Height += heightIncrease;

		// A form that already reached past the work area is shifted back, but never past its left
		// or top edge.
		if (Right > workingArea.Right)
			Left = Math.Max(workingArea.Left, workingArea.Right - Width);
		if (Bottom > workingArea.Bottom)
			Top = Math.Max(workingArea.Top, workingArea.Bottom - Height);
	}

	protected static int GetMissingHorizontalSpace(Control container)
	{
		// Lays out first so child bounds are current. The required width is the furthest visible
		// child's right edge plus its right margin plus the container's right padding. For
		// example, right edge 380, margin 3, padding 5 and client width 370 give 18.
		container.PerformLayout();
		var requiredRight = 0;
		foreach (Control child in container.Controls)
		{
			if (child.Visible)
				requiredRight = Math.Max(requiredRight, child.Right + child.Margin.Right);
		}

		requiredRight += container.Padding.Right;
		return Math.Max(0, requiredRight - container.ClientSize.Width);
	}

	protected static int GetMissingVerticalSpace(Control container)
	{
		// Same calculation as GetMissingHorizontalSpace, using bottom edges, bottom margins and
		// bottom padding.
		container.PerformLayout();
		var requiredBottom = 0;
		foreach (Control child in container.Controls)
		{
			if (child.Visible)
				requiredBottom = Math.Max(requiredBottom, child.Bottom + child.Margin.Bottom);
		}

		requiredBottom += container.Padding.Bottom;
		return Math.Max(0, requiredBottom - container.ClientSize.Height);
	}

	protected static void SetControls(List<Control> controls, Control.ControlCollection place, bool set)
	{
		// Adds every control in the list to the collection, or removes them when set is false.
		if (set)
			foreach (var control in controls)
				place.Add(control);
		else
		{
			foreach (var control in controls)
				place.Remove(control);
		}
	}


	/// <summary>
	/// Fügt die HelpRequested an alle Controls if vorhnden
	/// </summary>
	private void AddHelp()
	{
		// Only when SetHelpIndex created an engine; without a help path the form gets no help
		// button and no handlers.
		if (_helpEngine != null)
		{
			HelpButton = true;
			SetupHelpAllControls(this);
			HelpButtonClicked += OnHelpButtonClicked;
			HelpRequested += OnHelpRequested;
		}
	}

	private void SetupHelpAllControls(Control parent)
	{
		foreach (Control control in parent.Controls)
		{
			// Buttons and AvaUserControls anywhere in the tree get F1 and hover tracking. In menu
			// strips, only AvaToolStripMenuItems are tracked, through all drop-down levels.
			if (control is MenuStrip strip)
				SetupHelpOnMenu(strip.Items);
			if (control is Button or AvaUserControl)
			{
				control.HelpRequested += OnHelpRequested;
				control.MouseEnter += OnMouseEnterControl;
				control.MouseLeave += OnMouseLeaveControl;
			}

			SetupHelpAllControls(control);
		}
	}

	private void SetupHelpOnMenu(ToolStripItemCollection items)
	{
		foreach (var item in items)
		{
			if (item is not AvaToolStripMenuItem ava) continue;
			ava.MouseEnter += OnMouseEnterMenu;
			ava.MouseLeave += OnMouseLeaveMenu;
			SetupHelpOnMenu(ava.DropDownItems);
		}
	}

	private void OnMouseEnterControl(object sender, EventArgs e)
	{
		CurrentHelpComponent = (Component)sender;
	}

	private void OnMouseLeaveControl(object sender, EventArgs e)
	{
		CurrentHelpComponent = null;
	}

	private void OnMouseEnterMenu(object sender, EventArgs e)
	{
		CurrentHelpComponent = (Component)sender;
	}

	private void OnMouseLeaveMenu(object sender, EventArgs e)
	{
	}


	/// <summary>
	/// Falls die HelpContextMenüs angehängt wurden kann hier geprüft warden ob es sie gibt
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="hlpEventArgs"></param>
	private void OnHelpRequested(object sender, HelpEventArgs hlpEventArgs)
	{
		// The form and the tracked controls all share this handler.
		_helpEngine.RequestHelp();
	}

	/// <summary>
	/// Wird aufgerufen wenn der Fragezeichen Knopf im Fenster gedrückt wird um Hilfe anzuzeigen
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="cancelEventArgs"></param>
	private void OnHelpButtonClicked(object sender, CancelEventArgs cancelEventArgs)
	{
		_helpEngine.CallHelpEngine(Dc, this);
	}


	/// <summary>
	/// Suche nach den Indizes der HelpÜberschrift und im Controlname nach 
	/// </summary>
	/// <returns></returns>
	public virtual string GetHelpIndexFromControl()
	{
		return "";
	}

	protected void SetHelpIndex(string helpIndex)
	{
		// No help path is configured, so there is no engine and AddHelp does nothing.
		if (string.IsNullOrWhiteSpace(Globals.PathProgramAvaLink))
		{
			_helpEngine = null;
			return;
		}
		// Each HelpContext chooses its own help file under that path; an unlisted context throws.
		_helpEngine = HelpContext switch
		{
			HelpContext.Main => new HelpEngine(Path.Combine(Globals.PathProgramAvaLink, "SydanixAVA.chm"), this, helpIndex),
			HelpContext.Baukoordination => new HelpEngine(Path.Combine(Globals.PathProgramAvaLink, "Baukoordination.chm"), this, helpIndex),
			HelpContext.Formel => new HelpEngine(Path.Combine(Globals.PathProgramAvaLink, "formel.chm"), this, helpIndex),
			_ => throw new ArgumentOutOfRangeException(helpIndex)
		};
	}

	/// <summary>
	/// Covers the tab content with a snapshot while a tab is being deselected, so that the
	/// layout update beneath it is not visible.
	/// </summary>
	protected void EnableCoveredTabTransitions(TabControl tabs, Control content)
	{
		// Async lambda: Deselecting does not wait for it, so the deselection goes on under the
		// snapshot. Errors are reported here because nothing else would see them.
		tabs.Deselecting += async (_, e) =>
		{
			if (IsLoading || _coveredLayoutUpdateInProgress || e.Cancel)
				return;
			try
			{
				await RunCoveredLayoutUpdateAsync(content, () => { });
			}
			catch (Exception exception)
			{
				if (IsDisposed)
					return;
				var error = new AvaError(Text);
				error.OnError(exception, "", true);
				error.ShowReportWhenError(Dc, Text, true);
			}
		};
	}

	/// <summary>
	/// Runs a layout mutation under a content-sized snapshot. Drawing outside this content remains live.
	/// If building the cover fails, the content is re-enabled and the exception propagates to the caller.
	/// </summary>
	protected Task RunCoveredLayoutUpdateAsync(Control content, Action update)
	{
		// A nested call just runs its update under the outer cover.
		if (_coveredLayoutUpdateInProgress)
		{
			update();
			return Task.CompletedTask;
		}

		_coveredLayoutUpdateInProgress = true;
		Bitmap snapshot = null;
		PictureBox cover = null;
		var wasEnabled = content.Enabled;
		var completion = new TaskCompletionSource();
		var finished = false;
		// Teardown that can run only once. It is reached from the drain callback, from form
		// disposal, or from a failed cover setup. It restores Enabled, removes and disposes the
		// cover and snapshot, and completes the task.
		void Finish()
		{
			if (finished)
				return;
			finished = true;
			Disposed -= OnDisposed;
			try
			{
				if (!content.IsDisposed)
					content.Enabled = wasEnabled;
				if (!IsDisposed && cover != null)
					Controls.Remove(cover);
				cover?.Dispose();
				snapshot?.Dispose();
			}
			finally
			{
				_coveredLayoutUpdateInProgress = false;
				completion.TrySetResult();
			}
		}
		void OnDisposed(object sender, EventArgs e) => Finish();

		try
		{
			// The snapshot uses the content's current size; a zero-size content makes the Bitmap
			// constructor throw, which leads to the catch.
			snapshot = new Bitmap(content.Width, content.Height);
			content.DrawToBitmap(snapshot, new Rectangle(Point.Empty, content.Size));
			cover = new PictureBox
			{
				Name = "avaLayoutUpdateSurface",
				Bounds = new Rectangle(PointToClient(content.PointToScreen(Point.Empty)), content.Size),
				Anchor = content.Anchor,
				Image = snapshot,
				SizeMode = PictureBoxSizeMode.StretchImage,
				TabStop = false
			};
			Controls.Add(cover);
			cover.BringToFront();
			cover.Update(); // Include the overlay in the DrawToBitmap snapshot taken by nested owners.
			// Subscribing means that disposing the form during the update still completes the
			// task.
			Disposed += OnDisposed;
			content.Enabled = false;

			update();
			content.Enabled = wasEnabled;
			// Enabled is restored before the layout pass so the content lays out in its normal
			// state under the cover.
			PerformLayout();

			// Posts itself again while deferred tab layouts are pending, so the cover stays until
			// they have run.
			void TryFinishAfterUiPumpDrain()
			{
				if (finished)
					return;
				if (_deferredTabDpiLayout.HasPending)
				{
					BeginInvoke(TryFinishAfterUiPumpDrain);
					return;
				}
				Finish();
			}

			// Finish once the message queue has drained and no deferred tab layout is pending.
			BeginInvoke((System.Windows.Forms.MethodInvoker)TryFinishAfterUiPumpDrain);
			return completion.Task;
		}
		catch
		{
			// If building the cover failed, the teardown runs and the exception goes to the
			// caller.
			Finish();
			throw;
		}
	}

	[Browsable(false)]
	public bool IsLoading => _loadingCancellation != null && !_loadingComplete;

	/// <summary>Call during form construction before shown to defer first display until LoadContentAsync completes.</summary>
	protected void EnableLoading(string message)
	{
		// Throws if called twice or after OnLoad. Disposal cleanup is registered here.
		if (_formLoaded || _loadingCancellation != null)
			throw new InvalidOperationException("EnableLoading must be called once, before the form loads.");
		_loadingMessage = message;
		_loadingCancellation = new CancellationTokenSource();
		Disposed += OnLoadingDisposed;
	}

	private void OnLoadingDisposed(object sender, EventArgs e)
	{
		// The field is cleared before cancelling, so IsLoading reads false from then on.
		var loadingCancellation = _loadingCancellation;
		_loadingCancellation = null;
		loadingCancellation?.Cancel();
		loadingCancellation?.Dispose();
	}

	/// <summary>
	/// Override to load the content. The context updates the loading text and carries the
	/// cancellation token.
	/// </summary>
	protected virtual Task LoadContentAsync(AvaLoadingContext loading) => Task.CompletedTask;

	protected virtual void OnLoadingFailed(Exception error)
	{
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(AvaForm));
		AvaMessageBox.Show(this, resources.GetString("LoadingFailed") + Environment.NewLine + error.Message, Text,
			MessageBoxButtons.OK, MessageBoxIcon.Error);
	}

	protected override void SetVisibleCore(bool value)
	{
		// The cover is created before the form first becomes visible.
		if (value && IsLoading)
			PrepareLoadingSurface();
		base.SetVisibleCore(value);
	}

	private void PrepareLoadingSurface()
	{
		if (!IsLoading)
			return;
		// A later call only fits the existing surface to the client area and brings it to the
		// front.
		if (_loadingSurface != null)
		{
			_loadingSurface.Bounds = ClientRectangle;
			_loadingSurface.BringToFront();
			return;
		}
		// Only direct children are disabled; their descendants follow the parent's Enabled state.
		foreach (Control control in Controls)
		{
			_loadingControls.Add((control, control.Enabled));
			control.Enabled = false;
		}
		_loadingSurface = new Panel
		{
			Name = "avaLoadingSurface",
			Bounds = ClientRectangle,
			Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
			BackColor = SystemColors.Control,
			TabStop = true
		};
		_loadingLabel = new Label
		{
			Dock = DockStyle.Fill,
			TextAlign = ContentAlignment.MiddleCenter,
			Text = _loadingMessage
		};
		var progressBar = new ProgressBar
		{
			Dock = DockStyle.Bottom,
			Height = DpiLayout.ScaleHeight(6),
			Style = ProgressBarStyle.Marquee
		};
		_loadingSurface.Controls.Add(_loadingLabel);
		_loadingSurface.Controls.Add(progressBar);
		Controls.Add(_loadingSurface);
		_loadingSurface.BringToFront();
		// The surface takes focus so keystrokes do not reach the disabled controls.
		ActiveControl = _loadingSurface;
	}

	protected override bool ProcessDialogKey(Keys keyData)
	{
		// While loading, every dialog key is swallowed. Escape closes the form, which cancels the
		// load through OnFormClosing.
		if (!IsLoading)
			return base.ProcessDialogKey(keyData);
		if (keyData == Keys.Escape)
			Close();
		return true;
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		if (!IsLoading)
			return base.ProcessCmdKey(ref msg, keyData);
		// Alt+F4 is also turned into a close that cancels the load; all other command keys are
		// swallowed.
		if (keyData == Keys.Escape || keyData == (Keys.Alt | Keys.F4))
			Close();
		return true;
	}

	private async void StartLoadingContent()
	{
		if (!IsLoading || _loadingStarted)
			return;
		_loadingStarted = true;
		var token = _loadingCancellation.Token;
		// A non-modal form disables an enabled owner itself for the load; ShowDialog already
		// blocks the owner of a modal form.
		var loadingOwner = Modal || Owner is not { Enabled: true } ? null : Owner;
		if (loadingOwner != null)
			loadingOwner.Enabled = false;
		// An exception from a window message's handler is kept and fails the load.
		var messageErrors = new MessageErrorCapture();
		try
		{
			_loadingSurface.Update();
			// Paints the cover and yields briefly so it shows before the load begins. Cancellation
			// here ends in the OperationCanceledException catch.
			await Task.Delay(15, token);
			var loading = new AvaLoadingContext(message =>
			{
				_loadingLabel.Text = message;
				_loadingSurface.Update();
			}, token);
			await LoadContentAsync(loading);
			// Rethrows the first exception a message handler raised during the load, failing it.
			messageErrors.ThrowIfCaught();
			if (token.IsCancellationRequested)
				return;
			// Enable controls before the cover, within the same completed-load transaction.
			foreach (var state in _loadingControls)
			{
				var control = state.Control;
				var wasEnabled = state.Enabled;
				if (!control.IsDisposed)
					control.Enabled = wasEnabled;
			}
			// From here on, deferred tab layouts may run while the cover still hides them.
			_loadingLayoutReady = true;
			// The cover is not ready until its DPI transaction has completed.
			ApplyDpiLayout();
			_loadingSurface.BringToFront();
			PerformLayout();
			// Waits for the tab layouts queued by ApplyDpiLayout before the cover is removed.
			await _deferredTabDpiLayout.WaitForPendingAsync(token);
			if (token.IsCancellationRequested)
				return;
			_loadingComplete = true;
			// IsLoading turns false before the surface goes, so OnFormClosing and the key handlers
			// behave normally again.
			Controls.Remove(_loadingSurface);
			_loadingSurface.Dispose();
			_loadingControls.Clear();
			// The surface owned focus while loading; return focus to the first tab stop.
			SelectNextControl(null, true, true, true, false);
		}
		catch (OperationCanceledException) when (token.IsCancellationRequested)
		{
		}
		catch (Exception exception)
		{
			if (!IsDisposed)
				OnLoadingFailed(exception);
		}
		finally
		{
			messageErrors.Dispose();
			if (loadingOwner is { IsDisposed: false })
				loadingOwner.Enabled = true;
			// Set before the close below, so OnFormClosing lets that close through. Any load that
			// did not complete, whether cancelled or failed, ends with the form closing.
			_loadingFinished = true;
			if (!_loadingComplete && !IsDisposed)
				Close();
		}
	}
}
