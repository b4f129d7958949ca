/*
 * Shows the lines of the AmBl sheets picked in the manager control in one data grid, and lets the
 * user insert, edit, delete, copy, move, collapse and expand them. InitControl must run first: it
 * wires the grid, the manager control in the split container's left panel and the optional host
 * menu items. InitData then supplies the sheet collection, recalculates it and builds the grid.
 * SetDataGrid rebuilds everything: it recalculates each selected sheet, turns its sections into
 * DataRows through SetRow and FillRow, and restores the user's selection. The Get* helpers map a
 * grid row back to its AZ, sheet, calculation list and line through the hidden AmBlIndex,
 * MblIndex, Type and Correction columns. The flags _dgvIsUpdating, _dataGridRefreshPending and
 * _suspendCheckValidation stop event handlers from re-entering a rebuild or writing state back
 * while one runs.
 */
namespace AVAAbrechnung.AmBl;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.General;
using AVALibrary.GroupUi;
using AVALibrary.MbUi;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Print;
using AVAAbrechnung.Properties;

public class AmBlControl : AvaUserControl
{
	/// <summary>
	/// Sheet collection set by InitData; every AmBlIndex read from a grid row is resolved against
	/// this collection.
	/// </summary>
	private AbreAmBlCollection _amBlWork;

	/// <summary>
	/// Line for which the long-text view was last refreshed; the selection handler compares against
	/// it so re-selecting the same line does not reload the view.
	/// </summary>
	private MbLine _recentActiveRow;

	/// <summary>
	/// Last title emitted while SetRow walks the lines of a rebuild; while it is collapsed, the
	/// non-title lines after it are skipped. SetDataGrid resets it to null at the start.
	/// </summary>
	private MblAbreTitel _currentTitle;

	/// <summary>
	/// Host-supplied menu items, progress bar, status label and long-text form; several members are
	/// null-checked before use because the host may omit them.
	/// </summary>
	private AmBlControlContainer _controls;

	/// <summary>
	/// Lines captured by the cut/copy keys and consumed by paste in StartCopyMove, together with
	/// _copyMoveMode.
	/// </summary>
	private List<MbLine> _selectedLinesForCopyMove;

	/// <summary>
	/// Non-title lines collected when a drag starts; they are the source list for the
	/// VerschiebenDrag mode of StartCopyMove.
	/// </summary>
	private List<MbLine> _selectedLinesForDrag;

	private DataControl _dc;

	/// <summary>
	/// Set from dc.AbreData in InitControl and replaced by the project passed to InitData.
	/// </summary>
	private AbreProjectData _abreData;

	/// <summary>
	/// Records named marks at rebuild and mode-change points; every call uses ?. so the control
	/// works without it.
	/// </summary>
	private readonly AmblRepaintTrace _repaintTrace;

	/// <summary>
	/// Font the cached strikeout font was derived from; the cache is rebuilt only when a cell's
	/// base font differs from this one.
	/// </summary>
	private Font? _strikeoutBaseFont;

	/// <summary>
	/// Cached struck-out font shared by all strikeout cells; it is disposed when it is replaced and
	/// when the control is disposed.
	/// </summary>
	private Font? _strikeoutFont;

	/// <summary>
	/// True for the whole of SetDataGrid, so selection handlers fired by clearing and refilling the
	/// table return early.
	/// </summary>
	private bool _dgvIsUpdating;

	/// <summary>
	/// True while a BeginInvoke rebuild is queued, so further requests merge into it. SetDataGrid
	/// clears it, which turns an already queued rebuild into a no-op.
	/// </summary>
	private bool _dataGridRefreshPending;

	/// <summary>
	/// True while code programmatically sets checkBoxValidationComplete.Checked
	/// to suppress the CheckedChanged handler from persisting/re-rendering.
	/// </summary>
	private bool _suspendCheckValidation;

	/// <summary>
	/// Mode passed to InitControl; values up to Mengenermittlung enable the HG/OG change, and the
	/// mode goes into every AmBlParams built here.
	/// </summary>
	private AbreAmBl.Mode _mode;

	/// <summary>
	/// Controls whether the Tsr column is offered in the grid. Default true.
	/// </summary>
	public bool ShowTsr { get; set; } = true;

	/// <summary>Shared tooltip for the ribbon insert-button descriptions.</summary>
	private readonly ToolTip _insertToolTip = new();

	/// <summary>
	/// Rebuilt by each SetDataGrid. Each shown title maps to true when it is collapsed or has no
	/// assigned lines; when every value is true, the collapse toggle expands instead.
	/// </summary>
	private Dictionary<MblAbreTitel, bool> _titleCollapseMap;

	/// <summary>
	/// Whether the next paste copies or moves; set by the copy and cut key handlers.
	/// </summary>
	private FormAmBlVerschiebenKopieren.Mode _copyMoveMode;

	private System.ComponentModel.IContainer components;

	private GroupBox groupBoxInsert;

	private AvaButton buttonPosition;

	private AvaButton buttonZwischensumme;

	private AvaButton buttonKommentar;

	private AvaButton buttonFormel;

	private AvaButton buttonCopy;

	private AvaButton buttonLangtext;

	private AvaButton buttonDelete;

	private AvaButton buttonEdit;

	private AvaDataGridView dataGridView;

	private System.Windows.Forms.Timer timerResetStatus;

	private AvaButton buttonHilfsergebnis;

	private AmBlManagerControl amBlManagerControl;

	private Panel panelActionbarLv;

	private TableLayoutPanel tableLayoutPanelActionBarMb;

	private Label labelLVPositonenCounter;

	private AvaSplitContainer splitContainer;

	private TableLayoutPanel tableLayoutPanelMb;

	private FilterControl filterControl;

	private GroupBox groupBoxAbreMode;

	private CheckBox checkBoxShowAllLines;

	private Label labelModusAmBl;

	private CheckBox checkBoxValidationComplete;

	/// <summary>Resolves a designer-style <c>resources.GetString("...")</c> text from Resources.</summary>
	private static string UiText(string key) =>
		new System.ComponentModel.ComponentResourceManager(typeof(AmBlControl)).GetString(key)!;

	/// <summary>
	/// Wires the texts of the insert buttons, their tooltips and the disposal of the fonts and
	/// tooltip that the components container does not own.
	/// </summary>
	public AmBlControl()
	{
		InitializeComponent();

		// Insert buttons: the descriptive text from the resources serves as caption, tooltip and
		// accessible name (their pictures are blank placeholders).
		var insertTips = new (Control Button, string Text)[]
		{
			(buttonHilfsergebnis, "InsertHelper"),
			(buttonPosition, "InsertPosition"),
			(buttonZwischensumme, "InsertSubtotal"),
			(buttonKommentar, "InsertComment"),
			(buttonFormel, "InsertFormula"),
		};
		// Each tuple pairs a button with its resource key; the chained assignment sets caption and
		// accessible name to the same text.
		foreach (var (button, key) in insertTips)
		{
			button.Text = button.AccessibleName = UiText(key);
			_insertToolTip.SetToolTip(button, UiText(key));
		}
		// The tooltip is created with new() rather than through the components container, so it is
		// disposed through the Disposed event.
		Disposed += (_, _) => _insertToolTip.Dispose();

		// Snapshot the designer layout.
		CaptureDesignerLayoutBaseline();

		// The trace is bound to this control; the constructor does not null-check the result, but
		// every later use does.
		_repaintTrace = AmblRepaintTrace.Start(this);

		// Only the derived strikeout font is disposed; its base font belongs to the grid or cell
		// style.
		Disposed += (_, _) => _strikeoutFont?.Dispose();
	}

	/// <summary>
	/// Ribbon buttons are sized once on load; ApplyCustomDpiLayout repeats this when the DPI layout
	/// changes.
	/// </summary>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		ScaleRibbonButtons();
	}

	/// <summary>
	/// Wired to Load in InitializeComponent; SetAmBl returns at once in design mode.
	/// </summary>
	private void MbControl_Load(object sender, EventArgs e)
	{
		SetAmBl();
	}

	/// <summary>
	/// Call once per control: each call subscribes the grid, manager and menu handlers again, and
	/// both InitDataGrid and later rebuilds need _dc and _controls set here.
	/// </summary>
	public void InitControl(DataControl dc, AmBlControlContainer controls, AbreAmBl.Mode mode)
	{
		_controls = controls;
		_recentActiveRow = null;
		_dc = dc;
		_dgvIsUpdating = false;
		_mode = mode;
		_abreData = dc.AbreData;
		// Stays true until SetFormEditMode reaches a sheet in validation mode, so the checkbox
		// cannot write back before real data is shown.
		_suspendCheckValidation = true;
		SetFormEditMode();
		InitDataGrid();

		amBlManagerControl.ShowColEditMode = true;
		// Most manager events end in RequestDataGridRefresh, so bursts of selection or filter
		// changes produce one rebuild.
		amBlManagerControl.InitControl(_dc, _mode);
		amBlManagerControl.UpdateFormMain += UpdateAmBlControl;
		amBlManagerControl.ActiveRowChanged += AmBlSelectControlOnActiveRowChanged;
		amBlManagerControl.ShowAllAmBlChanged += UpdateAmBlControl;
		amBlManagerControl.ModusChangeRequested += ModusChangeRequested;

		// Each host menu item is optional and subscribed only when present.
		if (_controls.MenuCollapseExpandTitles != null)
			_controls.MenuCollapseExpandTitles.Click += MenuCollapseExpandTitlesOnClick;
		if (_controls.MenuHideEmptyTitles != null)
			_controls.MenuHideEmptyTitles.CheckedChanged += UpdateAmBlControl;
		if (_controls.MenuRemoveNotUsedPositions != null)
			_controls.MenuRemoveNotUsedPositions.Click += MenuRemoveNotUsedPositionsOnClick;
		if (_controls.MenuRemoveEmptyFormulas != null)
			_controls.MenuRemoveEmptyFormulas.Click += MenuRemoveEmptyFormulasOnClick;
		if (_controls.MenuRemoveEmptyComments != null)
			_controls.MenuRemoveEmptyComments.Click += MenuRemoveEmptyCommentsOnClick;
		if (_controls.MenuSwitchEditModus != null)
			_controls.MenuSwitchEditModus.Click += MenuSwitchEditModusOnClick;
		if (_controls.MenuSwitchEditModus != null)
			_controls.MenuAmBlOptions.Click += MenuAmBlOptionsOnClick;
		// Uses the same mode bound that CanChangeHgOg checks, so the handler is not wired where
		// the change could never be allowed.
		if (_mode <= AbreAmBl.Mode.Mengenermittlung && _controls.MenuChangeHgOg != null)
			_controls.MenuChangeHgOg.Click += MenuChangeHgOgOnClick;

		// Restores the splitter position from machine config; splitContainer_SplitterMoved writes
		// it back.
		MachineConfig.LoadSplitterLocation(splitContainer, ref dc.ConfigMch.SlControlAbreAmBl);
	}

	private bool CanChangeHgOg()
	{
		if (!(_mode <= AbreAmBl.Mode.Mengenermittlung)) return false;
		var amBl = GetCurrentAmBl();
		if (amBl == null || amBl.EditMode != AmBlEditMode.Input || (amBl.Az.IsClosed && _dc.ConfigPrg.EnableEditClosedAz == false))
			return false;
		var selectedRows = dataGridView.GetSelectedRows().ToList();
		// The Count check is needed because All returns true on an empty selection.
		return selectedRows.Count > 0 && selectedRows.All(row =>
			GetCurrentAmBl(row.Index) == amBl
			&& GetCurrentMbType(row.Index) == MbType.Abrechnung
			&& GetCurrentLine(true, row.Index) is MblAbrePosition);
	}

	private void MenuChangeHgOgOnClick(object sender, EventArgs e)
	{
		// The check is repeated on click because the menu's Enabled state is updated only on
		// selection and mode changes.
		if (!CanChangeHgOg()) return; // the menu's enabled state may be stale
		var amBl = GetCurrentAmBl();
		// With alwaysParentLine true, a selected correction row yields its original position, so
		// the dialog works on the parent lines.
		var lines = GetCurrentLines(true);
		using var form = new FormMbEditHgOg(_dc, amBl, lines);
		form.ShowDialog(_controls.Parent);

		// Only relayout/recalculate when an OG actually changed.
		if (!form.HasChanges) return;

		var ae = new AvaError(UiText("ChangeHgOg"));
		// Only the AmBr list is recalculated; the rebuild then clears the selection.
		amBl.ReAssembleCalculate(MbType.Abrechnung, ae);
		SetDataGrid(true);
		ae.ShowReportWhenError(_dc, Resources.AmBlControl_RefreshMbError, false);
	}

	private void MenuRemoveEmptyFormulasOnClick(object sender, EventArgs e)
	{
		AmBlRemoveEmptyFormulas();
	}

	private void MenuRemoveNotUsedPositionsOnClick(object sender, EventArgs e)
	{
		AmBlRemoveUnusedPositions();
	}

	private void MenuRemoveEmptyCommentsOnClick(object sender, EventArgs e)
	{
		AmBlRemoveEmptyComments();
	}

	private void MenuSwitchEditModusOnClick(object sender, EventArgs e)
	{
		AmBlSwitchModeCurrentAmBl();
	}

	private void MenuAmBlOptionsOnClick(object sender, EventArgs e)
	{
		// UpdateDataGridMain queues a coalesced refresh; the width event re-applies the Text
		// column at once.
		FormMbOptions f = new(_dc, true);
		f.UpdateDataGridMain += UpdateAmBlControl;
		f.ChangeTextColumnMinWidth += FormOnChangeTextColumnMinWidth;
		f.ShowDialog();
	}

	private void FormOnChangeTextColumnMinWidth(object sender, EventArgs e)
	{
		// Same arguments as the Text column in InitDataGrid, with the width taken again from the
		// current config.
		dataGridView.SetColumn("Text", Resources.AmBlControl_ColText,
			AvaDataType.Text, _dc.ConfigPrg.MinimumTextColWidth, true, true, true, false);
	}

	private void ModusChangeRequested(object sender, EventArgsTyped<AbreAmBl> e)
	{
		AmBlSwitchModeCurrentAmBl(e.Value);
	}

	/// <summary>
	/// If any title in the last rebuild's map is open, all titles are collapsed; if every title is
	/// collapsed or empty, all are expanded. Example: three titles with one open makes expand true,
	/// so all three get Collapsed = true. The variable holds the new Collapsed value, not an
	/// "expand" request.
	/// </summary>
	public void CollapseExpandTitle()
	{
		var expand = !_titleCollapseMap.All(x => x.Value);
		foreach (var (key, _) in _titleCollapseMap)
		{
			key.Collapsed = expand;
		}
		// The grid is rebuilt before the menu text is updated, so the menu text reads the new
		// collapse map.
		SetDataGrid();
		SetMenuCollapseTitle();
	}

	private void MenuCollapseExpandTitlesOnClick(object sender, EventArgs e)
	{
		CollapseExpandTitle();
	}

	public void SetFormEditMode()
	{
		_repaintTrace?.Mark("SetFormEditMode");
		var amBl = GetCurrentAmBl();

		buttonCopy.Text = Resources.AmBlControl_ButtonTextCopy;
		checkBoxValidationComplete.Visible = amBl?.EditMode == AmBlEditMode.Validation;

		if (amBl == null)
		{
			groupBoxAbreMode.BackColor = SystemColors.Control;
			labelModusAmBl.Text = "";
		}
		else if (amBl.EditMode == AmBlEditMode.Validation)
		{
			groupBoxAbreMode.BackColor = Color.LightCoral;
			labelModusAmBl.Text = AmBlEditMode.Validation.FullDisplay;
			_suspendCheckValidation = true;
			checkBoxValidationComplete.Checked = amBl.ValidationComplete;
			_suspendCheckValidation = false;
		}
		else if (amBl.EditMode == AmBlEditMode.Input)
		{
			groupBoxAbreMode.BackColor = Color.PowderBlue;
			labelModusAmBl.Text = AmBlEditMode.Input.FullDisplay;
		}

		// Button enabling and the HG/OG menu both depend on the selected row, so they are
		// recomputed on every selection or mode change.
		SetButtonControls();
		if (_controls?.MenuChangeHgOg != null)
			_controls.MenuChangeHgOg.Enabled = CanChangeHgOg();
	}

	private void AmBlSelectControlOnActiveRowChanged(object sender, EventArgs e)
	{
		// Row changes raised by the manager while this grid is being rebuilt are ignored.
		if (_dgvIsUpdating)
			return;

		RequestDataGridRefresh();
	}

	/// <summary>
	/// Schedules one data-grid rebuild from selector events. Rapid row/filter changes collapse
	/// into a single repaint instead of rebuilding the grid once per event. The actual rebuild
	/// remains synchronous inside SetDataGrid().
	/// </summary>
	private void RequestDataGridRefresh()
	{
		// BeginInvoke needs a window handle, so requests made before the handle exists are dropped
		// rather than queued. Example: five ActiveRowChanged events in one message-loop pass queue
		// a single rebuild.
		if (_dataGridRefreshPending || IsDisposed || Disposing || !IsHandleCreated)
			return;

		_dataGridRefreshPending = true;
		BeginInvoke(new Action(() =>
		{
			// Checked again on the UI thread: a direct SetDataGrid in between clears the flag, and
			// the control may have been disposed meanwhile.
			if (!_dataGridRefreshPending || IsDisposed || Disposing)
				return;
			_dataGridRefreshPending = false;
			SetDataGrid();
			SetFormEditMode();
		}));
	}

	private void UpdateAmBlControl(object sender, EventArgs e)
	{
		RequestDataGridRefresh();
	}

	/// <summary>
	/// Must follow InitControl, which sets _dc and the grid columns. The recalculation report
	/// appears before the first grid build, which clears any selection.
	/// </summary>
	public void InitData(AbreProjectData abreProject, AbreAmBlCollection amBlCollection)
	{
		_amBlWork = amBlCollection;
		_abreData = abreProject;
		amBlManagerControl.InitData(_amBlWork);
		_amBlWork.ReCalcAll().ShowReportMessages(_dc,
			Resources.AmBlControl_TitleWarningCalculation,
			Resources.AmBlControl_TitleErrorCalculation,
			true);
		SetDataGrid(true);
		SetFormEditMode();
	}

	/// <summary>
	/// Pass false when the manager control need not reload its own list; the grid is rebuilt in
	/// either case.
	/// </summary>
	public void SetAmBl(bool updateAmBlSelector = true)
	{
		_repaintTrace?.Mark("SetAmBl");
		if (DesignMode)
			return;

		if (updateAmBlSelector)
			amBlManagerControl.UpdateControl();

		SetDataGrid();
	}

	/// <summary>
	/// Titles are left out; if only titles were dragged, nothing happens. The target row is the
	/// first selected row plus e.Direction, for example row 4 with Direction -1 gives row 3.
	/// </summary>
	private void DataGridViewOnDragOperation(object sender, DragHandlerEventArgs e)
	{
		_selectedLinesForDrag = new List<MbLine>();
		foreach (var rowIdx in e.SelectedRows)
		{
			var mbl = GetCurrentLine(true, rowIdx);
			if (mbl == null || mbl.LType == MbLineType.Titel)
				continue;
			_selectedLinesForDrag.Add(mbl);
		}
		if (_selectedLinesForDrag.Count > 0)
		{
			var initialTargetLine = e.SelectedRows[0] + e.Direction;
			StartCopyMove(FormAmBlVerschiebenKopieren.Mode.VerschiebenDrag, initialTargetLine);
		}
	}

	/// <summary>
	/// Full rebuild: it recalculates every selected sheet, refills the table, reformats the rows,
	/// restores the selection and then runs the selection handler once.
	/// </summary>
	private void SetDataGrid(bool clearSelection = false)
	{
		// Cleared first, so a refresh already queued before this call does nothing when it fires.
		_dataGridRefreshPending = false;
		_repaintTrace?.Mark("SetDataGrid ENTER");
		// Suppress selection-change handling for the whole rebuild.
		_dgvIsUpdating = true;

		// Stores selection and scroll state before the table is cleared; Clear mode is used when
		// the caller wants the selection dropped.
		AvaDataGridUserState astate = dataGridView.StoreUserState(
			clearSelection ? AvaDataGridUserState.RMode.Clear : AvaDataGridUserState.RMode.Ignore);

		BeginProgress("Erstelle Tabelle ...");
		dataGridView.DataTable.Rows.Clear();
		// Kommentar visibility follows config; the AZ column is shown only when the manager shows
		// all sheets, since only then can rows from several AZs appear.
		dataGridView.SetColumnVisibility("Kommentar", _dc.ConfigPrg.AmBlShowKommentar);
		dataGridView.SetColumnVisibility("AZ", amBlManagerControl.ShowAllAmBl);

		_currentTitle = null;
		_titleCollapseMap = new Dictionary<MblAbreTitel, bool>();

		// Global helper calculations belong to the AZ, so when several selected sheets share an AZ
		// their global rows are emitted once, under the first of those sheets.
		var addedHbIndexes = new List<string>();
		dataGridView.ResetFilterSearchMap();

		// Collect rows first, then add them to the table in one batch.
		var newRows = new List<DataRow>();

		foreach (var amBl in amBlManagerControl.GetSelectedAmBls())
		{
			// Errors from this recalculation go into a throwaway AvaError and are not reported.
			amBl.ReAssembleCalculate(MbType.Abrechnung, new AvaError(""));

			if (!addedHbIndexes.Contains(amBl.Az.Index))
			{
				// Section titles of empty lists are skipped only when MenuHideEmptyTitles is
				// checked; the lines themselves still go through SetRow, which drops them under a
				// collapsed title.
				if (amBl.Az.GlobalHilfsberechnung.Count > 0 || _controls.MenuHideEmptyTitles.Checked == false)
					SetRow(amBl, amBl.Az.GlobalHilfsberechnung.Title, MbType.AbrechnungGlobaleHilfsberechnung, newRows);
				foreach (var mbl in amBl.Az.GlobalHilfsberechnung)
				{
					SetRow(amBl, mbl, MbType.AbrechnungGlobaleHilfsberechnung, newRows);
				}
				addedHbIndexes.Add(amBl.Az.Index);
			}

			if (!amBl.AutoGenerated)
			{
				if (amBl.Hilfsberechnung.Count > 0 || _controls.MenuHideEmptyTitles.Checked == false)
					SetRow(amBl, amBl.Hilfsberechnung.Title, MbType.AbrechnungHilfsberechnung, newRows);
				foreach (var mbl in amBl.Hilfsberechnung)
				{
					SetRow(amBl, mbl, MbType.AbrechnungHilfsberechnung, newRows);
				}
			}

			if (amBl.AmBr.Count > 0 || _controls.MenuHideEmptyTitles.Checked == false)
				SetRow(amBl, amBl.AmBr.Title, MbType.Abrechnung, newRows);
			foreach (var mbl in amBl.AmBr)
			{
				SetRow(amBl, mbl, MbType.Abrechnung, newRows);
			}
		}

		// Strikeout rows are filtered out here, after SetRow has built them and registered them
		// for search, unless "show all lines" is checked.
		dataGridView.DataTable.BeginLoadData();
		foreach (var dr in newRows)
		{
			if (checkBoxShowAllLines.Checked || dr["Correction"].ToString() != "Strikeout")
			{
				dataGridView.DataTable.Rows.Add(dr);
			}
		}
		dataGridView.DataTable.EndLoadData();

		// Suspend layout for the whole-grid cell formatting pass below.
		dataGridView.SuspendLayout();
		// Formula and comment rows wrap in the Text and Kommentar columns; all other rows stay on
		// one line. PerformFormat then applies the TypIntern-based format rules to each row.
		foreach (DataGridViewRow dr in dataGridView.Rows)
		{
			dr.Cells["Text"].Style.WrapMode = dr.Cells["Kommentar"].Style.WrapMode =
				(dr.Cells["Typ"].Value.ToString() == MbLineType.Formel.ShortDisplay
				 || dr.Cells["Typ"].Value.ToString() == MbLineType.Kommentar.ShortDisplay)
					? DataGridViewTriState.True
					: DataGridViewTriState.False;

			dataGridView.PerformFormat(dr);
		}

		dataGridView.ResumeLayout(performLayout: true);
		// Mono lays out on resume only when a layout is pending; the layout lets the grid's
		// no-data label follow the refilled rows (it covered them after every rebuild).
		dataGridView.PerformLayout();

		StopProgress("Aufmaßblatt geladen!");

		// With clearSelection the stored indexes are emptied, so RestoreUserState reselects
		// nothing and the first row is selected instead.
		if (clearSelection)
			astate.StoredIndexes?.Clear();

		dataGridView.RestoreUserState(astate);

		if (string.IsNullOrEmpty(dataGridView.SelectedIndex))
			dataGridView.SelectFirstRow();

		// The manager grid is refreshed only after the rows exist.
		amBlManagerControl.UpdateAmBlGrid();

		_dgvIsUpdating = false;
		// Run this once to update the edit mode, to make up for the selection-change suppression.
		DataGridViewOnSelectedRowChanged(this, EventArgs.Empty);
		_repaintTrace?.Mark("SetDataGrid EXIT");
	}

	/// <summary>
	/// Subscribes the grid events and defines the columns. Index is the unique row key used for
	/// multi-select and filter search; the hidden columns carry the keys that the Get* helpers
	/// read.
	/// </summary>
	private void InitDataGrid()
	{
		dataGridView.DragOperation += DataGridViewOnDragOperation;
		dataGridView.SelectedRowChanged += DataGridViewOnSelectedRowChanged;
		// Skip the menu update while the grid is being rebuilt.
		dataGridView.SelectedRowsChanged += (_, _) =>
		{
			if (!_dgvIsUpdating && _controls?.MenuChangeHgOg != null)
				_controls.MenuChangeHgOg.Enabled = CanChangeHgOg();
		};
		dataGridView.CellFormatting += DataGridViewOnCellFormatting;
		dataGridView.CellPainting += dataGridViewOnCellPainting;

		dataGridView.InitDataTable(_dc.ConfigPrg.UiPMb);
		// Column order here is the grid's column order. Ergebnis is the only decimal column, so it
		// sorts and filters numerically.
		dataGridView.InitDataColumns("AZ", "Nr", "AmBlIndex", "MblIndex", "Correction",
				"Index", "Type", "TypIntern", "Typ", "Kommentar", "Text", "Akz",
				DataGridColumnExtensions.AsDecimal("Ergebnis"), "EH", "LZ", "Var", "Tsr");

		dataGridView.SetColumn("AZ", Resources.AmBlControl_ColAz, AvaDataType.Text, 60, false, true, true, false);
		dataGridView.SetColumn("Nr", Resources.AmBlControl_ColNr, AvaDataType.Text, 80, false, true, true, false);
		dataGridView.SetHiddenColumn("AmBlIndex");
		dataGridView.SetHiddenColumn("MblIndex");
		dataGridView.SetHiddenColumn("Correction");
		dataGridView.SetHiddenColumn("Index");
		dataGridView.SetHiddenColumn("TypIntern");
		dataGridView.SetHiddenColumn("Type");
		dataGridView.SetColumn("Typ", Resources.AmBlControl_ColTyp, AvaDataType.Text, 40, false, true, true, false);
		dataGridView.SetColumn("Kommentar", Resources.AmBlControl_ColKommentar, AvaDataType.Text, 120, false, true, true, false);
		dataGridView.SetColumn("Text", Resources.AmBlControl_ColText, AvaDataType.Text, _dc.ConfigPrg.MinimumTextColWidth, true, true, true, false);
		dataGridView.SetColumn("Akz", Resources.AmBlControl_ColAkz, AvaDataType.Text, 80, false, true, true, false);
		dataGridView.SetColumnNumber("Ergebnis", Resources.AmBlControl_ColErgebnis,
			AvaDataGridView.DigitsToDataType(3), 12, true, DataGridViewContentAlignment.MiddleRight);
		dataGridView.SetColumn("EH", Resources.AmBlControl_ColEinheit, AvaDataType.Text, _abreData.Positions.GetEinheitDisplayLength(_dc.ConfigPrg.UiPMb.FMainWindow.Font, _dc.ConfigPrg.EhAntiSuperscript), false, true, true, true);
		dataGridView.SetColumn("LZ", Resources.AmBlControl_ColLeistungszeitraum, AvaDataType.Text, 120, false, true, true, false);
		dataGridView.SetColumn("Var", Resources.AmBlControl_ColVariable, AvaDataType.Text, 120, false, true, true, false);
		dataGridView.SetColumn("Tsr", Resources.AmBlControl_ColTeilschlusssrechnung, AvaDataType.Text, 40, false, true, true, false);

		dataGridView.SetMultiSelect("Index");
		// Format rules key on TypIntern, so suffixes from GetTypeIntern ("|V", "Auto", "|C") can
		// style rows differently from their plain line type.
		dataGridView.SetDgvFormatRules("TypIntern", _dc.ConfigPrg.UiPMb.GridFormattingSettings);
		dataGridView.SetNoDataLabel(Resources.AmBlControl_GridNoData);
		dataGridView.InitDragAndDrop("Text", IsDragAllowed);
		// Search runs over the visible columns and reports hits by Index.
		dataGridView.InitFilterSearch(filterControl, "Index", "Nr", "AZ", "Typ", "Kommentar", "Text", "Akz", "EH", "LZ", "Var", "Ergebnis");

		dataGridView.ContextMenuItems = new();
		dataGridView.ContextMenuItems.Add("Kommentar", Resources.AmBlControl_ColKommentar);
		dataGridView.ContextMenuItems.Add("Akz", Resources.AmBlControl_ColAkz);
		dataGridView.ContextMenuItems.Add("Var", Resources.AmBlControl_ColVariable);
		// Tsr column only when ShowTsr is set
		if (ShowTsr)
		{
			dataGridView.ContextMenuItems.Add("Tsr", Resources.AmBlControl_ColTeilschlusssrechnung);
		}
		else
		{
			dataGridView.SetColumnVisibility("Tsr", false);
		}

		dataGridView.InitExportOutput(_dc, Resources.AmBlControl_ExcelExportPrefix);
	}

	/// <summary>
	/// Paints an image instead of text for Text cells whose value starts with the marker. Width and
	/// height are millimetres converted with DPI, e.g. 50 mm at 96 DPI gives (int)(50 / 25.4 * 96)
	/// = 188 px. The row grows to the image height.
	/// </summary>
	private void dataGridViewOnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
	{
		if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
		var grid = sender as DataGridView;
		if (grid?.Columns[e.ColumnIndex].Name != "Text") return;

		var val = e.Value?.ToString();
		// Only the Text column and marked values are handled; every other cell keeps default
		// painting.
		if (string.IsNullOrEmpty(val) || !val.StartsWith("__IMG__")) return;

		try
		{
			// __IMG__path|WxH_mm|Alignment
			var meta = val.Substring(7).Split('|');
			var path = meta[0];
			var dims = meta[1].Split('x');
			var alignment = meta[2];
			var w = int.Parse(dims[0]); var h = int.Parse(dims[1]);
			
			using var g = grid.CreateGraphics();
			int wPx = (int)(w / 25.4 * g.DpiX);
			int hPx = (int)(h / 25.4 * g.DpiY);
			
			if (grid.Rows[e.RowIndex].Height < hPx) grid.Rows[e.RowIndex].Height = hPx;
			
			using var image = Image.FromFile(path);
			var cell = e.CellBounds;
			var dest = cell;
			dest.Width = wPx;
			dest.Height = hPx;
			
			// Any alignment other than Center or Right keeps the image at the cell's top-left
			// corner.
			if (alignment == "Center") { dest.X += (cell.Width - wPx) / 2; dest.Y += (cell.Height - hPx) / 2; }
			else if (alignment == "Right") dest.X += cell.Width - wPx;
			
			// The background is filled, the image drawn and only the border painted; Handled =
			// true stops the cell text from being drawn over the image.
			if (e.Graphics != null)
			{
				if (e.CellStyle != null)
					e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), cell);

				e.Graphics.DrawImage(image, dest);
			}
			e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
			e.Handled = true;
		}
		catch { }
	}

	/// <summary>
	/// Styles cells by the hidden Correction value. Strikeout rows get grey text and a struck-out
	/// font in the value columns. Any other non-empty value colors one cell red for each letter it
	/// contains. Example: a value containing 'T' and 'R' makes Text and Ergebnis red.
	/// </summary>
	private void DataGridViewOnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
	{
		if (e.RowIndex < 0 || e.ColumnIndex < 0)
		{
			return;
		}

		// Both row fillers set Correction, so Value is present for every row built by SetDataGrid.
		string correction = dataGridView.Rows[e.RowIndex].Cells["Correction"].Value.ToString();

		if (string.IsNullOrEmpty(correction))
		{
			return;
		}

		if (correction == MblCorrection.LineType.Strikeout.ToString())
		{
			if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Text", "Ergebnis", "Akz", "EH", "LZ", "Var", "Tsr"))
			{
				var baseFont = e.CellStyle.Font ?? dataGridView.Font;
				// The strikeout font is rebuilt only when the base font changes, so scrolling does
				// not create a font per cell.
				if (_strikeoutFont == null || !baseFont.Equals(_strikeoutBaseFont))
				{
					_strikeoutFont?.Dispose();
					_strikeoutBaseFont = baseFont;
					_strikeoutFont = new Font(baseFont, baseFont.Style | FontStyle.Strikeout);
				}

				e.CellStyle.Font = _strikeoutFont;
			}

			e.CellStyle.ForeColor = SystemColors.GrayText;
		}
		else if (!string.IsNullOrEmpty(correction))
		{
			if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Text") && correction.Contains('T'))
			{
				e.CellStyle.ForeColor = Color.Red;
				return;
			}

			if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "EH") && correction.Contains('E'))
			{
				e.CellStyle.ForeColor = Color.Red;
				return;
			}

			if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Akz") && correction.Contains('A'))
			{
				e.CellStyle.ForeColor = Color.Red;
				return;
			}

			if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "LZ") && correction.Contains('L'))
			{
				e.CellStyle.ForeColor = Color.Red;
				return;
			}

			if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Ergebnis") && correction.Contains('R'))
			{
				e.CellStyle.ForeColor = Color.Red;
				return;
			}

			if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Var") && correction.Contains('V'))
			{
				e.CellStyle.ForeColor = Color.Red;
				return;
			}
		}
	}

	private void DataGridViewOnSelectedRowChanged(object sender, EventArgs e)
	{
		// Bail inside a bulk rebuild; the call after the rebuild does the real update.
		if (_dgvIsUpdating)
			return;
		SetFormEditMode();

		// The parent line is compared, so moving between a line and its correction row does not
		// reload the long text.
		var mbl = GetCurrentLine(true);
		if (mbl == _recentActiveRow)
		{
			return;
		}

		_recentActiveRow = mbl;
		// onlyUpdate true: the long-text form is refreshed only if it is already open, never
		// created here.
		CallLangtext(true);
	}

	/// <summary>
	/// Derives every button's Enabled state from the selected row. A list counts as editable when
	/// its AZ is open or config allows editing closed AZs. Edit also stays enabled on a closed AZ
	/// for a position, or for a title with an assigned position. Rows without a Type, such as
	/// formula detail rows, give MbType.None, which disables everything except Langtext, and
	/// Langtext needs a position too.
	/// </summary>
	private void SetButtonControls()
	{
		var amBl = GetCurrentAmBl();
		var dest = GetCurrentMbType();
		var hasMb = amBl != null && dest != MbType.None;
		var mb = hasMb ? amBl.GetMb(dest) : null;
		// With alwaysParentLine false, a selected correction row yields the corrected line, so
		// insert checks use that line's number.
		var mbl = hasMb ? GetCurrentLine(false) : null;
		var lineNr = mbl?.LineNumber ?? -1;

		var editable = hasMb && (amBl.Az.IsClosed == false || _dc.ConfigPrg.EnableEditClosedAz);
		buttonPosition.Enabled = editable && dest == MbType.Abrechnung;
		buttonKommentar.Enabled = editable && Mengenberechnung.InsertParams.EnableAddControl(mb, MbLineType.Kommentar, lineNr);
		buttonHilfsergebnis.Enabled = editable && Mengenberechnung.InsertParams.EnableAddControl(mb, MbLineType.Hilfsberechnung, lineNr);
		buttonFormel.Enabled = editable && Mengenberechnung.InsertParams.EnableAddControl(mb, MbLineType.Formel, lineNr);
		buttonZwischensumme.Enabled = editable && Mengenberechnung.InsertParams.EnableAddControl(mb, MbLineType.Zwischensumme, lineNr);
		buttonCopy.Enabled = hasMb;
		buttonEdit.Enabled = (hasMb && (editable || (mbl?.LType == MbLineType.Position
													   || (mbl as MblAbreTitel)?.GetAssignedLines()
														   .Any(mbl => mbl.LType == MbLineType.Position) == true)));
		buttonDelete.Enabled = editable;

		buttonLangtext.Enabled = mbl?.LType == MbLineType.Position;
	}

	/// <summary>
	/// Emits a line, then its catalog formula detail rows, then recursively its updated (corrected)
	/// version, so a correction row sits directly under its original. While the last emitted title
	/// is collapsed, every non-title line is dropped until the next title.
	/// </summary>
	private void SetRow(AbreAmBl amBl, MbLine mbl, MbType type, List<DataRow> drs)
	{
		if (_currentTitle?.Collapsed == true && mbl.LType != MbLineType.Titel)
		{
			return;
		}

		var dr = dataGridView.DataTable.NewRow();
		FillRow(amBl, mbl, dr, type);
		drs.Add(dr);
		dataGridView.SetRowFilter(dr);

		AddCatalogFormulaDetailRows(amBl, mbl, type, drs);

		if (mbl.LType == MbLineType.Titel)
		{
			_currentTitle = mbl as MblAbreTitel;

			if (_currentTitle != null)
				_titleCollapseMap.Add(_currentTitle, _currentTitle.Collapsed || (_currentTitle.GetAssignedLines().Count == 0));
		}

		if (mbl is MblAbrePosition { UpdatedPosition: not null } position)
		{
			this.SetRow(amBl, position.UpdatedPosition, type, drs);
		}

		if (mbl is MblAbreFormel { UpdatedFormel: not null } ampf)
		{
			this.SetRow(amBl, ampf.UpdatedFormel, type, drs);
		}

		if (mbl is MblAbreHilfsberechnung { UpdatedHilfsberechnung: not null } amhb)
		{
			this.SetRow(amBl, amhb.UpdatedHilfsberechnung, type, drs);
		}

		if (mbl is MblAbreKommentar { UpdatedKommentar: not null } amkh)
		{
			this.SetRow(amBl, amkh.UpdatedKommentar, type, drs);
		}

		if (mbl is MblAbreZwischensumme { UpdatedZwischensumme: not null } mamzs)
		{
			this.SetRow(amBl, mamzs.UpdatedZwischensumme, type, drs);
		}
	}

	/// <summary>
	/// Adds detail rows only for catalog (non-free) formulas and helper calculations that are
	/// expanded; free or collapsed ones add nothing.
	/// </summary>
	private void AddCatalogFormulaDetailRows(AbreAmBl amBl, MbLine mbl, MbType type, List<DataRow> drs)
	{
		var data = new List<string[]>();
		if (mbl is MblFormel { IsFreieFormel: false, IsExpanded: true } formel)
		{
			data = formel.Formula.ToDetailDisplay();
		}
		else if (mbl is MblHilfsberechnung { IsFreieFormel: false, IsExpanded: true } hb)
		{
			data = hb.Formula.ToDetailDisplay();
		}

		if (data.Count > 0)
		{
			for (var i = 0; i < data.Count; i++)
			{
				var dr = dataGridView.DataTable.NewRow();
				FillFormelDetailRow(amBl, mbl, type, data[i], i, dr);
				drs.Add(dr);
				dataGridView.SetRowFilter(dr);
			}
		}
	}

	/// <summary>
	/// Fills one grid row. Nr always uses the AmBr list's numbering type, whatever section the line
	/// is in. Ergebnis is DBNull for lines that do not show a result.
	/// </summary>
	private static void FillRow(AbreAmBl amBl, MbLine mbl, DataRow dr, MbType type)
	{
		dr["Nr"] = mbl.GetLineNumberOutput(amBl.AmBr.Type);
		dr["Index"] = AbreAmBl.GetLineIndex(amBl, mbl, type);
		dr["AmBlIndex"] = amBl.Index;
		dr["MblIndex"] = mbl.Index;
		dr["Correction"] = mbl.Correction.ToString();
		dr["AZ"] = amBl.Az.Index;
		dr["Type"] = type.ToString();
		dr["TypIntern"] = GetTypeIntern(amBl, mbl, type);
		dr["Typ"] = mbl.LType.ShortDisplay;
		dr["Kommentar"] = mbl.GetKommentar(true);
		dr["Text"] = mbl.Text;
		// DataRow lookup by name falls back to case-insensitive matching, so "AKZ" fills the Akz
		// column.
		dr["AKZ"] = mbl.GetAkz(true);
		if (mbl.ShowErgebnis)
		{
			// The flag is false only for an abre position without an updated version, and true for
			// every other line.
			dr["Ergebnis"] = mbl.GetResult(mbl is not MblAbrePosition { UpdatedPosition: null });
		}
		else
		{
			dr["Ergebnis"] = DBNull.Value;
		}

		dr["EH"] = mbl.GetEinheit(true);
		dr["LZ"] = mbl.GetLz(true);
		dr["Var"] = mbl.GetVar(true);
		dr["Tsr"] = mbl is MblPosition position ? position.GetTsrNumber(true) : "";
	}

	/// <summary>
	/// A detail row shares AmBlIndex and MblIndex with its formula line. Its Index is the parent
	/// index plus "|C" and a five-digit counter, e.g. "|C00003" for i = 3. Empty entries are
	/// skipped when the text is joined: ["a", "", "b"] gives "a, b". Type is left unset, so
	/// GetCurrentMbType returns None for these rows and GetCurrentLine resolves them to null.
	/// </summary>
	private static void FillFormelDetailRow(AbreAmBl amBl, MbLine mbl, MbType type, string[] data, int i, DataRow dr)
	{
		dr["Nr"] = "";
		dr["Index"] = AbreAmBl.GetLineIndex(amBl, mbl, type) + "|C" + i.ToString("00000");
		dr["AmBlIndex"] = amBl.Index;
		dr["MblIndex"] = mbl.Index;
		dr["Correction"] = mbl.Correction.ToString();
		dr["AZ"] = amBl.Az.Index;
		dr["TypIntern"] = mbl.Type + "|C";
		dr["Typ"] = "C";
		dr["Kommentar"] = "";
		dr["Text"] = String.Join(", ", data.Where(s => !String.IsNullOrEmpty(s)));
		dr["AKZ"] = mbl.GetAkz(true);
		dr["Ergebnis"] = DBNull.Value;
		dr["Eh"] = "";
		dr["LZ"] = "";
		dr["Var"] = "";
		dr["Tsr"] = "";
	}

	private static string GetTypeIntern(AbreAmBl amBl, MbLine mbl, MbType type)
	{
		if (mbl.LType == MbLineType.Titel && amBl.ValidationComplete && type == MbType.Abrechnung)
			return mbl.LType.Name + "|V";

		if (amBl.AutoGenerated && (type == MbType.Abrechnung || type == MbType.AbrechnungHilfsberechnung))
			return mbl.LType.Name + "Auto";

		if (mbl is MblPosition position && !String.IsNullOrEmpty(position.ImportedPositionIndex))
			return mbl.LType.Name + "Auto";

		return mbl.LType.Name;
	}

	/// <summary>
	/// onlyUpdate false creates the long-text form when it is missing; true refreshes a form that
	/// is already open. Positions pass their position reference and content id. Other lines pass a
	/// null reference and content id 0.
	/// </summary>
	private void CallLangtext(bool onlyUpdate)
	{
		if (!onlyUpdate)
		{
			if (_controls.FormLangtext == null || _controls.FormLangtext.IsDisposed)
			{
				_controls.FormLangtext = new FormLangtextView(_dc, _abreData, _controls.Parent);
				_controls.FormLangtext.SendNavKey += FormLtOnSendNavKey;
			}
		}

		if (_controls.FormLangtext != null && !_controls.FormLangtext.IsDisposed)
		{
			_controls.FormLangtext.Show();

			var mbl = GetCurrentLine(true);
			if (mbl == null)
			{
				return;
			}

			PositionsIndexClass index = null;
			var contentId = 0;
			if (mbl.LType == MbLineType.Position)
			{
				index = ((MblAbrePosition)mbl).GetPosRef();
				contentId = ((MblAbrePosition)mbl).GetPosRef()?.ContentId ?? 0;
			}

			_controls.FormLangtext.SetLangtextView(index, true, null, index == null ? 0 : contentId, ContentOrigin.Database);
			// The form is not brought to the front while a grid cell is being edited, so it does
			// not take focus from the editor.
			if (dataGridView.IsCurrentCellInEditMode == false)
			{
				_controls.FormLangtext.BringToFront();
			}
		}
		else
		{
			// Reached only when no long-text form exists, so focus returns to the grid.
			dataGridView.Focus();
		}
	}

	/// <summary>
	/// Lets the user keep moving through grid rows while the long-text form has focus.
	/// </summary>
	private void FormLtOnSendNavKey(object sender, EventArgsTyped<Keys> e)
	{
		dataGridView.SendKey(e.Value);
	}

	/// <summary>
	/// Every row may start a drag; the drag handler then drops titles.
	/// </summary>
	private bool IsDragAllowed(object sender, int rowIndex)
	{
		return true;
	}

	/// <summary>
	/// A title row resolves to the title of its section (AmBr, sheet helper or AZ-global helper),
	/// chosen by the row's Type; unknown sheets or types give null.
	/// </summary>
	private MblAbreTitel GetCurrentTitle(int rowIndex)
	{
		var index = GetCurrentAmBlIndex(rowIndex);
		if (_amBlWork.Contains(index) == false)
		{
			return null;
		}

		var result = _amBlWork[index];
		var type = GetCurrentMbType(rowIndex);
		return type switch
		{
			MbType.Abrechnung => result.AmBr.Title,
			MbType.AbrechnungHilfsberechnung => result.Hilfsberechnung.Title,
			MbType.AbrechnungGlobaleHilfsberechnung => result.Az.GlobalHilfsberechnung.Title,
			_ => null
		};
	}

	/// <summary>
	/// With the default -2, GetCurrentMbType returns MbType.None and this yields null; callers that
	/// need the list pass a real row index.
	/// </summary>
	private AusmassBerechnung GetCurrentAusmassberechnung(int rowIndex = -2)
	{
		return GetCurrentAusmassberechnung(GetCurrentAz(rowIndex), GetCurrentMbType(rowIndex), GetCurrentAmBlIndex(rowIndex));
	}

	/// <summary>
	/// The global helper list comes from the AZ whatever the index is. A null index falls back to
	/// the selected row's AmBlIndex, and the type then picks the sheet's helper or AmBr list.
	/// </summary>
	private AusmassBerechnung GetCurrentAusmassberechnung(AuswertungsZeitraum az, MbType dest, string index)
	{
		if (dest == MbType.AbrechnungGlobaleHilfsberechnung)
		{
			return az.GlobalHilfsberechnung;
		}

		if (dataGridView.SelectedRowIndex > -1 && index == null)
		{
			index = (string)dataGridView.Rows[dataGridView.SelectedRowIndex].Cells["AmBlIndex"].Value;
		}

		if (String.IsNullOrEmpty(index) && _amBlWork.Contains(index) == false)
		{
			return null;
		}

		if (dest == MbType.AbrechnungHilfsberechnung && _amBlWork.Contains(index))
		{
			return _amBlWork[index].Hilfsberechnung;
		}

		if (dest == MbType.Abrechnung && _amBlWork.Contains(index))
		{
			return _amBlWork[index].AmBr;
		}

		return null;
	}

	/// <summary>
	/// rowIndex -2 means the selected row; with no selection, or for row -1, the result is null. An
	/// original and its correction row share MblIndex, and only the Correction cell tells them
	/// apart. With alwaysParentLine false, a correction row returns the matching Updated* line of
	/// the parent; otherwise the parent itself is returned.
	/// </summary>
	private MbLine GetCurrentLine(bool alwaysParentLine, int rowIndex = -2)
	{
		if (rowIndex == -2)
			rowIndex = dataGridView.SelectedRowIndex;

		if (dataGridView.SelectedRowIndex <= -1 || rowIndex == -1)
		{
			return null;
		}

		if ((string)dataGridView.Rows[rowIndex].Cells["Typ"].Value == MbLineType.Titel.ShortDisplay)
			return GetCurrentTitle(rowIndex);

		var ausmassberechnung = this.GetCurrentAusmassberechnung(rowIndex);
		var mblIndex = (string)dataGridView.Rows[rowIndex].Cells["MblIndex"].Value;
		var isCorrection = dataGridView.Rows[rowIndex].Cells["Correction"].Value.ToString() ==
						   MblCorrection.LineType.Correction.ToString();

		if (ausmassberechnung != null && ausmassberechnung.Contains(mblIndex))
		{
			if (!alwaysParentLine && isCorrection &&
				ausmassberechnung[mblIndex] is MblAbrePosition position)
			{
				return position.UpdatedPosition;
			}

			if (!alwaysParentLine && isCorrection &&
				ausmassberechnung[mblIndex] is MblAbreFormel formel)
			{
				return formel.UpdatedFormel;
			}

			if (!alwaysParentLine && isCorrection &&
				ausmassberechnung[mblIndex] is MblAbreHilfsberechnung hilfsberechnung)
			{
				return hilfsberechnung.UpdatedHilfsberechnung;
			}

			if (!alwaysParentLine && isCorrection &&
				ausmassberechnung[mblIndex] is MblAbreKommentar kommentar)
			{
				return kommentar.UpdatedKommentar;
			}

			if (!alwaysParentLine && isCorrection &&
				ausmassberechnung[mblIndex] is MblAbreZwischensumme zwsum)
			{
				return zwsum.UpdatedZwischensumme;
			}

			return ausmassberechnung[mblIndex];
		}

		return null;
	}

	/// <summary>
	/// Reads the AZ cell; the result is null when nothing is selected or the AZ is not in the
	/// project.
	/// </summary>
	private AuswertungsZeitraum GetCurrentAz(int rowIndex = -2)
	{
		if (rowIndex == -2)
			rowIndex = dataGridView.SelectedRowIndex;

		if (dataGridView.SelectedRowIndex <= -1)
		{
			return null;
		}

		var azIndex = (string)dataGridView.Rows[rowIndex].Cells["AZ"].Value;
		if (_abreData.AzCol.Contains(azIndex))
		{
			return _abreData.AzCol[azIndex];
		}

		return null;
	}

	/// <summary>
	/// Any negative index means the selected row, and null is returned when nothing is selected.
	/// </summary>
	private string GetCurrentAmBlIndex(int rowIndex = -2)
	{
		if (rowIndex < 0)
		{
			if (dataGridView.SelectedRowIndex >= 0)
			{
				rowIndex = dataGridView.SelectedRowIndex;
			}
			else
			{
				return null;
			}
		}

		var index = (string)dataGridView.Rows[rowIndex].Cells["AmBlIndex"].Value;
		if (String.IsNullOrEmpty(index) && _amBlWork.Contains(index) == false)
		{
			return null;
		}

		return index;
	}

	/// <summary>
	/// Rows that resolve to no line, such as formula detail rows without a Type, are skipped, so
	/// the list can be shorter than the selection.
	/// </summary>
	private List<MbLine> GetCurrentLines(bool alwaysParentLine)
	{
		List<MbLine> mbls = new();

		foreach (DataGridViewRow row in dataGridView.GetSelectedRows())
		{
			var mbl = GetCurrentLine(alwaysParentLine, row.Index);
			if (mbl != null)
				mbls.Add(mbl);
		}

		return mbls;
	}

	private List<int> GetCurrentLineIds()
	{
		return dataGridView.GetSelectedRows().Select(r => r.Index).ToList();
	}

	/// <summary>
	/// Finds this sheet's grid rows whose MblIndex is in the list. Detail and correction rows share
	/// their parent's MblIndex, so they are found as well.
	/// </summary>
	private List<int> GetCurrentLineIds(string amBlIndex, List<string> mblIndexes)
	{
		var indexes = new List<int>();
		foreach (DataGridViewRow row in dataGridView.Rows)
		{
			if (row.Cells["AmBlIndex"].Value.ToString() != amBlIndex)
				continue;
			if (mblIndexes.Contains(row.Cells["MblIndex"].Value.ToString()))
				indexes.Add(row.Index);
		}

		return indexes;
	}

	/// <summary>
	/// Invoke runs the update on the UI thread; an empty message keeps the previous progress text.
	/// </summary>
	public void BeginProgress(string message)
	{
		Invoke((Action)(() =>
		{
			_controls.ProgressBar.Style = ProgressBarStyle.Marquee;
			_controls.ProgressBar.Value = 0;
			_controls.ProgressBar.Visible = true;
			if (!String.IsNullOrEmpty(message)) _controls.ProgressBar.Text = message;
		}));
	}

	/// <summary>
	/// Also stops the status timer, whose tick calls this with an empty text.
	/// </summary>
	private void StopProgress(string message)
	{
		Invoke((Action)(() =>
		{
			timerResetStatus.Stop();
			_controls.ProgressBar.Style = ProgressBarStyle.Continuous;
			_controls.ProgressBar.Value = 0;
			_controls.ProgressBar.Visible = false;
			_controls.ProgressBar.Text = message ?? "";
		}));
	}

	private int GetLineNumber(int rowIndex = -2)
	{
		var mbl = GetCurrentLine(true, rowIndex);
		if (mbl != null)
		{
			// Only for special rows should a new mb line be appended after the last row:
			if (mbl is MblAbreTitel mab && (mab.Title ?? "").StartsWith(Resources.AmBlControl_HilfsberechnungAmblPrefix))
			{
				// If LastOrDefault is null, the whole ?. expression is null, so ?? yields 0.
				return GetCurrentAmBl()?.Hilfsberechnung.LastOrDefault()?.LineNumber + 1 ?? 0;
			}

			return mbl.LineNumber;
		}

		return GetCurrentAusmassberechnung(rowIndex)?.GetLastMbLine() ?? -1;
	}

	private AbreAmBl GetCurrentAmBl(int rowIndex = -2)
	{
		var index = GetCurrentAmBlIndex(rowIndex);
		if (string.IsNullOrEmpty(index) || _amBlWork.Contains(index) == false)
		{
			return null;
		}

		var exp = _amBlWork[index];
		if (exp.AutoGenerated)
		{
			return null;
		}

		return exp;
	}

	/// <summary>
	/// Default -1 means the selected row, and any value below -1 gives None at once. Rows past the
	/// end, or with a Type cell that does not parse, also give None.
	/// </summary>
	private MbType GetCurrentMbType(int rowIndex = -1)
	{
		switch (rowIndex)
		{
			case < -1:
				{
					return MbType.None;
				}

			case -1:
				{
					rowIndex = dataGridView.SelectedRowIndex;
					break;
				}
		}

		if (rowIndex == -1)
		{
			return MbType.None;
		}

		if (this.dataGridView.Rows.Count <= rowIndex)
		{
			return MbType.None;
		}

		if (Enum.TryParse(dataGridView.Rows[rowIndex].Cells["Type"].Value.ToString(), out MbType type))
		{
			return type;
		}

		return MbType.None;
	}

	/// <summary>
	/// Returns true without asking unless the sheet is marked validation-complete and is not in
	/// Input mode. Confirming clears the mark and rebuilds the grid before the caller goes on.
	/// </summary>
	private bool ContinueEditingValidatedAmBl(AbreAmBl amBl = null)
	{
		if (amBl == null)
			amBl = GetCurrentAmBl();

		if (amBl == null || !amBl.ValidationComplete || amBl.EditMode == AmBlEditMode.Input)
			return true;

		if (AvaMessageBox.Show(Resources.AmBlControl_ConfirmContinueEditingAltoughAmBlHasBeenMarkedAsChecked,
			ProductConfig.Instance.ProgramName,
			MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
		{
			// The flag is cleared on the given sheet and the grid is rebuilt, which also refreshes
			// the check box for the selected row's sheet.
			amBl.ValidationComplete = false;
			SetDataGrid();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Reports an error when the params have no list. On OK, the line goes into the list for
	/// ip.MbSource of the selected AZ and sheet, the sheet is recalculated, and the new line is
	/// selected by its Index after the rebuild.
	/// </summary>
	private void InsertMbLineItemPerDialog(AmBlParams ip)
	{
		var ae = new AvaError(Resources.AmBlControl_AddLinesTitle);
		if (ip.Mb == null)
		{
			ae.OnError(Resources.AmBlControl_AddLinesPrefix, ErrorType.Error, Resources.AmBlControl_AddLinesErrorNoAmBlSelected);
		}
		else
		{
			var frm = new FormNewAmBlLine(_dc, ip);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				var amBl = GetCurrentAmBl();
				var ib = GetCurrentAusmassberechnung(GetCurrentAz(), ip.MbSource, GetCurrentAmBlIndex())
					.InsertLine(ip, 1);
				amBl.ReAssembleCalculate(ip.MbSource, ae);
				SetDataGrid();
				if (ib != null)
				{
					dataGridView.SelectedIndex = AbreAmBl.GetLineIndex(amBl, ib, ip.MbSource);
				}
			}
		}

		ae.ShowReportWhenError(_dc, Resources.AmBlControl_AddLinesError, false);

		dataGridView.Focus();
	}

	/// <summary>
	/// Takes its source lines from one of three places: the drag list, the copy/move dialog
	/// (initialTargetLine -1) or the cut/copy clipboard list (paste). The target sheet and list are
	/// resolved from a grid row index. A move copies with doRestore and then removes the originals
	/// through DeleteAfterMove, while a copy leaves them in place.
	/// </summary>
	private void StartCopyMove(FormAmBlVerschiebenKopieren.Mode mode, int initialTargetLine = -1)
	{
		var ae = new AvaError(Resources.AmBlControl_TitleCopyLines);
		List<MbLine> mbls;
		var copyMode = (mode == FormAmBlVerschiebenKopieren.Mode.Kopieren);
		var parentIndex = initialTargetLine;
		// For the dialog path this is -1, because row -1 resolves to no line; the dialog then
		// supplies the line number.
		var lineNumber = GetCurrentLine(true, initialTargetLine)?.LineNumber ?? -1;

		AbreAmBl targetAmBl;
		MbType targetMbType;

		if (mode == FormAmBlVerschiebenKopieren.Mode.VerschiebenDrag)
		{
			// Drag & Drop:
			mbls = _selectedLinesForDrag;
			targetAmBl = GetCurrentAmBl(parentIndex);
			targetMbType = GetCurrentMbType(parentIndex);
		}
		else if (initialTargetLine == -1)
		{
			// Copy/Move using the form:
			mbls = GetCurrentLines(true);
			var frm = new FormAmBlVerschiebenKopieren(_dc, GetLineNumber(), _amBlWork, _abreData.CurrentAz, GetCurrentAmBl(), mode);
			frm.StartPosition = FormStartPosition.CenterParent;
			if (frm.ShowDialog() == DialogResult.OK)
			{
				copyMode = (frm.Action == FormAmBlVerschiebenKopieren.Mode.Kopieren);
				targetAmBl = frm.TargetAmBl;
				// GetTargetLine turns the dialog's choice into a grid row index, using the target
				// sheet's first row as base; that row decides the target list type.
				parentIndex = frm.GetTargetLine(GetFirstLine(targetAmBl));
				lineNumber = frm.GetTargetLine(0);
				targetMbType = GetCurrentMbType(parentIndex);
			}
			else
			{
				return;
			}
		}
		else
		{
			// Paste of previously cut/copied lines:
			mbls = _selectedLinesForCopyMove;
			targetAmBl = GetCurrentAmBl(parentIndex);
			targetMbType = GetCurrentMbType(parentIndex);
		}

		// Rejects targets without a list of the resolved type, e.g. a detail row whose Type is
		// None.
		if (targetAmBl?.GetMb(targetMbType) == null)
		{
			FormUtils.ShowMessageBoxError("Ungültige Zielzeile!");
			return;
		}

		if (_dc.ConfigPrg.EnableEditClosedAz || targetAmBl.Az.IsClosed == false)
		{
			if (!ContinueEditingValidatedAmBl(targetAmBl))
				return;
			var doRestore = !copyMode;
			// A null result ends the operation without refreshing or reporting.
			var pasted = LogicAmBl.CopyMbLines(targetAmBl.GetMb(targetMbType), lineNumber, mbls, doRestore, targetAmBl.EditMode, ae);
			if (pasted == null)
			{
				return;
			}
			
			if (doRestore)
			{
				_amBlWork.DeleteAfterMove(mbls, _dc.ConfigPrg.EnableEditClosedAz, mode == FormAmBlVerschiebenKopieren.Mode.VerschiebenDrag, targetAmBl.EditMode == AmBlEditMode.Validation, ae);
			}

			// Only the target sheet's Abrechnung list is recalculated here; the message count is
			// the number of source lines.
			RefreshMb(targetAmBl, MbType.Abrechnung, String.Format(
					copyMode ? Resources.AmBlControl_XLinesSuccessfullyCopied : Resources.AmBlControl_XLinesSuccessfullyMoved, mbls.Count),
					copyMode ? Resources.AmBlControl_LineCopyError : Resources.AmBlControl_LineMoveError, ae);
		}
		else
		{
			FormUtils.ShowMessageBoxError(Resources.AmBlControl_CannotPastLinesIntoLockedAmBls);
		}
	}

	/// <summary>
	/// Returns the index of the first grid row of the sheet, or -1 when none of its rows is shown.
	/// </summary>
	private int GetFirstLine(AbreAmBl targetAmBl)
	{
		for (var i = 0; i < dataGridView.Rows.Count; i++)
		{
			if (dataGridView.Rows[i].Cells["AmBlIndex"].Value.ToString() == targetAmBl.Index)
				return i;
		}

		return -1;
	}

	/// <summary>
	/// PerformClick raises Click only when the button can be selected, so a disabled button ignores
	/// double-clicks and keys.
	/// </summary>
	private void dataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
	{
		buttonEdit.PerformClick();
	}

	private void dataGridView_DeleteKeyPressed(object sender, EventArgs e)
	{
		buttonDelete.PerformClick();
	}

	/// <summary>
	/// Cut removes nothing by itself; the originals are deleted only when a later paste runs the
	/// move.
	/// </summary>
	private void dataGridView_CutKeyPressed(object sender, EventArgs e)
	{
		_selectedLinesForCopyMove = GetCurrentLines(true);
		_copyMoveMode = FormAmBlVerschiebenKopieren.Mode.Verschieben;
	}

	private void dataGridView_CopyKeyPressed(object sender, EventArgs e)
	{
		_selectedLinesForCopyMove = GetCurrentLines(true);
		_copyMoveMode = FormAmBlVerschiebenKopieren.Mode.Kopieren;
	}

	/// <summary>
	/// The selected row is the paste target; with no selection, paste does nothing.
	/// </summary>
	private void dataGridView_PasteKeyPressed(object sender, EventArgs e)
	{
		if (dataGridView.SelectedRowIndex == -1)
		{
			return;
		}

		StartCopyMove(_copyMoveMode, dataGridView.SelectedRowIndex);
	}

	private void buttonLangtext_Click(object sender, EventArgs e)
	{
		CallLangtext(false);
	}

	/// <summary>
	/// Recalculates the sheet before opening the editor so the dialog shows current values. If a
	/// title is among the selected lines, titles are expanded into their assigned lines and the
	/// editor opens on the first of them in multi-select style. After OK, a change to the global
	/// helper list recalculates every sheet of the same AZ, since they all share it.
	/// </summary>
	private void buttonEdit_Click(object sender, EventArgs e)
	{
		var rowIndex = dataGridView.SelectedRowIndex;

		if (rowIndex <= -1)
			return;

		if (!ContinueEditingValidatedAmBl())
			return;

		var type = GetCurrentMbType(rowIndex);
		AbreAmBl amBl = GetCurrentAmBl();
		MbLine mbLine = GetCurrentLine(true, rowIndex);
		if (amBl == null)
		{
			return;
		}

		var ae = new AvaError(Resources.AmBlControl_EditLineTitle);
		amBl.ReAssembleCalculate(type, ae);
		ae.ShowReportWhenError(_dc, Resources.AmBlControl_RefreshMbError, false);

		var selectedLines = GetCurrentLines(true);
		var isMultiselect = selectedLines.Any(selected => selected is MblAbreTitel);
		List<MbLine> selectedLinesTitleExpanded = AmBlEditSelection.ExpandTitles(selectedLines);

		if (mbLine is MblAbreTitel && selectedLinesTitleExpanded.Count > 0)
		{
			// if a single title line is selected, edit that single line, but if more lines are selected, use this style
			mbLine = selectedLinesTitleExpanded.FirstOrDefault();
		}

		if ((amBl == null) || mbLine == null || (mbLine.LType == MbLineType.Titel))
			return;

		// Global helper calculations cannot be changed in validation mode.
		if (type == MbType.AbrechnungGlobaleHilfsberechnung && amBl.EditMode == AmBlEditMode.Validation)
		{
			FormUtils.ShowMessageBoxWarning(
				"Globale Hilfsberechnungen können im Prüfmodus nicht verändert werden (ÖNORM:A2063:2021-6.10.2)");
			return;
		}

		if (new FormEditAmBlLine(_dc, amBl,
				new AmBlParams(amBl, mbLine.LType, mbLine.LineNumber, _mode, type),
				mbLine,
				selectedLinesTitleExpanded,
				isMultiselect).ShowDialog() == DialogResult.OK)
		{
			// Global helper calculations belong to the AZ: recalculate all AmBls of the same AZ.
			if (type == MbType.AbrechnungGlobaleHilfsberechnung)
			{
				foreach (var amBlAll in _abreData.AmBlCol.Where(amBlAll => amBlAll.Az == amBl.Az))
				{
					amBlAll.ReAssembleCalculate(MbType.Abrechnung, ae);
				}
			}
			else
			{
				amBl.ReAssembleCalculate(MbType.Abrechnung, ae);
			}

			SetDataGrid(true);
		}

		ae.ShowReportWhenError(_dc, Resources.AmBlControl_RefreshMbError, false);

		dataGridView.Focus();
	}

	/// <summary>
	/// Deletion runs in two passes. Prompts go only to selections of more than two lines, e.g. two
	/// lines are deleted without asking. The first pass skips lines of closed AZs and stops at the
	/// first failed variable-reference check. It also offers to add the rows assigned to a selected
	/// title or position. The second pass removes the lines, and the whole collection is then
	/// recalculated.
	/// </summary>
	private void buttonDelete_Click(object sender, EventArgs e)
	{
		if (!ContinueEditingValidatedAmBl())
			return;

		var ids = GetCurrentLineIds();
		var selectedLines = GetCurrentLines(false);

		if (ids.Count == 0 || ids.Count > 2 &&
			AvaMessageBox.Show(string.Format(Resources.AmBlControl_ConfirmDeletionOfXSelectedLines, ids.Count),
				ProductConfig.Instance.ProgramName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			return;

		var ae = new AvaError("Zeilen löschen");

		try
		{
			// A snapshot is iterated, so rows added to ids during this pass are deleted but not
			// checked themselves.
			foreach (var lineId in ids.ToList())
			{
				var mbl = GetCurrentLine(false, lineId);
				if (mbl == null)
					continue;

				if (!_dc.ConfigPrg.EnableEditClosedAz && GetCurrentAmBl(lineId).Az.IsClosed)
				{
					// do not remove the closed AZ lines, they are just ignored
					ids.Remove(lineId);
					ae.OnError(mbl.Prefix, ErrorType.Information, Resources.AmBlControl_CanNotDeletedLinesFromClosedAz);
					continue;
				}

				var amBlIndex = GetCurrentAmBlIndex(lineId);

				if (!AbreAmBlCollection.ValidateReferencedVars(_amBlWork, GetCurrentAmBl(lineId), selectedLines, GetCurrentMbType(lineId), ae))
				{
					break;
				}

				if (mbl.LType == MbLineType.Titel)
				{
					var removableTitleLines = new List<int>();
					if (mbl is MblAbreTitel mt)
					{
						// get all assigned lines of title:
						foreach (var index in GetCurrentLineIds(amBlIndex, mt.GetAssignedLines().Select(m => m.Index).ToList()))
						{
							if (!ids.Contains(index))
							{
								removableTitleLines.Add(index);
							}
						}

						if (removableTitleLines.Count > 0)
						{
							var dr = AvaMessageBox.Show(
								string.Format(Resources.FormMbMain_QDeleteLinesFromTitle, mt.Title, removableTitleLines.Count),
								ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
							// Cancel aborts the whole deletion before anything is removed.
							if (dr == DialogResult.Cancel)
								return;
							if (dr == DialogResult.Yes)
								ids.AddRange(removableTitleLines);
						}
					}
				}

				if (mbl is MblAbrePosition mp)
				{
					// get all assigned lines of position:
					var removableDeletablePosLines = new List<int>();
					var removablePosLines = GetCurrentLineIds(amBlIndex, mp.GetAssignedLines().Select(m => m.Index).ToList());

					foreach (var index in removablePosLines)
					{
						if (!ids.Contains(index))
						{
							removableDeletablePosLines.Add(index);
						}
					}

					if (removableDeletablePosLines.Count != 0)
					{
						// Ask whether the assigned lines should be deleted too:
						var dr = DialogResult.No;
						// With the warning disabled in config, dr stays No, so assigned lines are
						// kept and the deletion goes on.
						if (!_dc.ConfigPrg.DisableAmBlPosDeleteWarning)
						{
							dr = new FormWarningDelete(_dc, FormWarningDelete.Mode.AmBl, removableDeletablePosLines.Count).ShowDialog();
						}

						if (dr == DialogResult.Yes)
							ids.AddRange(removableDeletablePosLines);

						if (dr == DialogResult.Cancel)
							return;
					}
				}
			}

			// When the report call returns false, nothing is removed.
			if (!ae.ShowReportWhenError(_dc, "Löschvorgang abgebrochen"))
				return;

			foreach (var lineId in ids)
			{
				var mbl = GetCurrentLine(false, lineId);
				if (mbl != null)
				{
					var ausmassberechnung = GetCurrentAusmassberechnung(lineId);
					var amBl = GetCurrentAmBl(lineId);

					// Deleting a correction unlinks it from its original. The copy with
					// LineExtender 0 serves only to get the index under which the original is
					// stored. The selected line is also removed from the list when the original
					// was created by correction.
					if (mbl.Correction.Type == MblCorrection.LineType.Correction)
					{
						var mbNew = mbl.Copy();
						mbNew.LineExtender = 0;

						if (ausmassberechnung.Contains(mbNew.Index))
						{
							if (ausmassberechnung[mbNew.Index] is MblAbrePosition existingPosition)
							{
								existingPosition.UpdatedPosition = null;
								if (existingPosition.CreatedByCorrection)
									ausmassberechnung.Remove(mbl);
							}
							else if (ausmassberechnung[mbNew.Index] is MblAbreFormel existingFormel)
							{
								existingFormel.UpdatedFormel = null;
								if (existingFormel.CreatedByCorrection)
									ausmassberechnung.Remove(mbl);
							}
							else if (ausmassberechnung[mbNew.Index] is MblAbreHilfsberechnung existingHb)
							{
								existingHb.UpdatedHilfsberechnung = null;
								if (existingHb.CreatedByCorrection)
									ausmassberechnung.Remove(mbl);
							}
							else if (ausmassberechnung[mbNew.Index] is MblAbreZwischensumme existingZwischensumme)
							{
								existingZwischensumme.UpdatedZwischensumme = null;
								if (existingZwischensumme.CreatedByCorrection)
									ausmassberechnung.Remove(mbl);
							}
							else if (ausmassberechnung[mbNew.Index] is MblAbreKommentar existingKommentar)
							{
								existingKommentar.UpdatedKommentar = null;
								if (existingKommentar.CreatedByCorrection)
									ausmassberechnung.Remove(mbl);
							}
						}
					}
					else if (amBl.EditMode == AmBlEditMode.Input)
					{
						// remove mb in input-mode:
						ausmassberechnung.Remove(mbl);
					}
					else if (amBl.EditMode == AmBlEditMode.Validation)
					{
						if (LogicAmBl.RemoveLineItemInValidationMode(mbl))
							ausmassberechnung.Remove(mbl);
					}
				}
			}

			// Recalculates every sheet in the collection, not only the affected ones, and clears
			// the selection.
			RefreshAllMb(ae, true);
		}
		catch (Exception ex)
		{
			// Exceptions are collected into the error report shown below rather than propagated.
			ae.OnError(ex, "");
		}

		ae.ShowReportConfirmationInStatusOrError(_dc, _controls.StatusLabel, "Zeilen erfolgreich gelöscht", "Fehler beim Löschen der Zeilen");
		dataGridView.Focus();
	}

	private void buttonCopy_Click(object sender, EventArgs e)
	{
		// Without a selection there is nothing to copy.
		if (GetCurrentLineIds().Count == 0)
		{
			return;
		}

		StartCopyMove(FormAmBlVerschiebenKopieren.Mode.Kopieren, -1);
	}

	/// <summary>
	/// Helper and comment lines go into the section of the selected row; positions, formulas and
	/// subtotals always target the Abrechnung list.
	/// </summary>
	private void buttonHilfsergebnis_Click(object sender, EventArgs e)
	{
		if (!ContinueEditingValidatedAmBl())
			return;

		var mbType = GetCurrentMbType();
		var ip = new AmBlParams(GetCurrentAmBl(), MbLineType.Hilfsberechnung, GetLineNumber(), _mode, mbType);

		InsertMbLineItemPerDialog(ip);
	}

	private void buttonPosition_Click(object sender, EventArgs e)
	{
		if (!ContinueEditingValidatedAmBl())
			return;

		var ip = new AmBlParams(
			GetCurrentAmBl(), MbLineType.Position, GetLineNumber(), _mode, MbType.Abrechnung);
		InsertMbLineItemPerDialog(ip);
	}

	private void buttonKommentar_Click(object sender, EventArgs e)
	{
		if (!ContinueEditingValidatedAmBl())
			return;

		var ip = new AmBlParams(
			GetCurrentAmBl(), MbLineType.Kommentar, GetLineNumber(), _mode, GetCurrentMbType());
		InsertMbLineItemPerDialog(ip);
	}

	private void buttonFormel_Click(object sender, EventArgs e)
	{
		if (!ContinueEditingValidatedAmBl())
			return;

		var ip = new AmBlParams(GetCurrentAmBl(), MbLineType.Formel, GetLineNumber(), _mode, MbType.Abrechnung);
		InsertMbLineItemPerDialog(ip);
	}

	private void buttonZwischensumme_Click(object sender, EventArgs e)
	{
		if (!ContinueEditingValidatedAmBl())
			return;

		var ip = new AmBlParams(GetCurrentAmBl(), MbLineType.Zwischensumme, GetLineNumber(), _mode, MbType.Abrechnung);
		InsertMbLineItemPerDialog(ip);
	}

	/// <summary>
	/// Every value change in the dialog rebuilds the grid at once, so changed AKZ texts show
	/// immediately.
	/// </summary>
	public void EditAkzDialog()
	{
		using var frm = new FormAkz(_dc, _abreData.AkzCol, _abreData.GetAllMb(),
			_abreData.AzCol.GetAllAbschlagsrechnungen(), null);
		frm.ValueChanged += FormAkzOnValueChanged;
		frm.ShowDialog();
	}

	private void FormAkzOnValueChanged(object sender, EventArgsTyped<AuswertungsKennZeichen> e)
	{
		SetDataGrid();
	}

	/// <summary>
	/// SetDataGrid ends with StopProgress, which hides the progress shown here.
	/// </summary>
	private void RefreshAllMb(AvaError ae, bool clearSelection)
	{
		BeginProgress(Resources.AmBlControl_ProgressCalculating);
		foreach (var amBl in _amBlWork)
		{
			amBl.ReAssembleCalculate(MbType.Abrechnung, ae);
		}

		SetDataGrid(clearSelection);
	}

	/// <summary>
	/// Does nothing for a null sheet; otherwise it recalculates one list, rebuilds the grid and
	/// reports through the status label or an error.
	/// </summary>
	private void RefreshMb(AbreAmBl amBl, MbType mbType, string successMsg, string errorMsg, AvaError ae)
	{
		if (amBl == null)
			return;

		BeginProgress(Resources.AmBlControl_ProgressCalculating);

		amBl.ReAssembleCalculate(mbType, ae);
		SetDataGrid();

		ae.ShowReportConfirmationInStatusOrError(_dc, _controls.StatusLabel,
			successMsg, errorMsg);
	}

	/// <summary>
	/// Wraps the overload above with a new AvaError named after the operation.
	/// </summary>
	private void RefreshMb(AbreAmBl amBl, MbType mbType, string operation, string successMsg, string errorMsg)
	{
		var ae = new AvaError(operation);
		this.RefreshMb(amBl, mbType, successMsg, errorMsg, ae);
		ae.ShowReportConfirmationInStatusOrError(_dc, _controls.StatusLabel,
			successMsg, errorMsg, true);
	}

	public void AmBlRemoveEmptyComments()
	{
		// First Check if there is anything to do
		if (!_amBlWork.Any(x => (x.Az == _abreData.CurrentAz || _dc.ConfigPrg.EnableEditClosedAz)
									&& x.EditMode == AmBlEditMode.Input && !x.AutoGenerated))
		{
			FormUtils.ShowMessageBoxWarning(Resources.AmBlControl_NoEditableAmBlsFound);
			return;
		}

		if (AvaMessageBox.Show(Resources.AmBlControl_QRemoveAllEmptyCommentLines, ProductConfig.Instance.ProgramName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			return;
		foreach (var amBl in _amBlWork.Where(amBl => amBl.Az == _abreData.CurrentAz))
		{
			if (amBl.EditMode == AmBlEditMode.Validation ||amBl.AutoGenerated) continue;

			LogicMb.RemoveEmptyCommentsFromMb(amBl.Az.GlobalHilfsberechnung);
			LogicMb.RemoveEmptyCommentsFromMb(amBl.Hilfsberechnung);
			LogicMb.RemoveEmptyCommentsFromMb(amBl.AmBr);

			RefreshMb(amBl, MbType.Abrechnung,
				Resources.AmBlControl_RemoveEmptyComments,
				Resources.FormMengenberechnungMain_ConfirmRemoveComments,
				"Fehler bei der Aktualisierung der Mengenberechnung");
		}
	}

	/// <summary>
	/// Same flow as removing empty comments, but the pre-check requires the current AZ.
	/// </summary>
	public void AmBlRemoveEmptyFormulas()
	{
		// First Check if there is anything to do
		if (!_amBlWork.Any(x => x.Az == _abreData.CurrentAz
				&& x.EditMode == AmBlEditMode.Input && !x.AutoGenerated))
		{
			FormUtils.ShowMessageBoxWarning(Resources.AmBlControl_NoEditableAmBlsFound);
			return;
		}

		if (AvaMessageBox.Show(Resources.AmBlControl_QRemoveAllEmptyFormulas, ProductConfig.Instance.ProgramName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			return;

		foreach (var amBl in _amBlWork.Where(amBl => amBl.Az == _abreData.CurrentAz))
		{
			if (amBl.EditMode == AmBlEditMode.Validation || amBl.AutoGenerated) continue;

			LogicMb.RemoveLinesWithEmptyFormulas(amBl.Az.GlobalHilfsberechnung);
			LogicMb.RemoveLinesWithEmptyFormulas(amBl.Hilfsberechnung);
			LogicMb.RemoveLinesWithEmptyFormulas(amBl.AmBr);
			RefreshMb(amBl, MbType.Abrechnung,
				Resources.AmBlControl_OpRemoveEmptyFormulas, Resources.FormMengenberechnungMain_ConfirmRemoveEmptyFormulas,
				"Fehler bei der Aktualisierung der Mengenberechnung");
		}
	}

	public void AmBlRemoveUnusedPositions()
	{
		if (!_amBlWork.Any(x => x.Az == _abreData.CurrentAz && !x.AutoGenerated))
		{
			FormUtils.ShowMessageBoxWarning(Resources.AmBlControl_NoEditableAmBlsFound);
			return;
		}

		// Ask the user for deletion categories
		var frm = new FormMbRemoveEmptyPositions(true);
		if (frm.ShowDialog() == DialogResult.Cancel)
		{
			return;
		}

		var deletedLines = 0;

		// Delete unused Position Lines
		foreach (var amBl in _amBlWork.Where(amBl => amBl.Az == _abreData.CurrentAz))
		{
			if (!amBl.AutoGenerated)
			{
				// Delete lines in Position List
				deletedLines += LogicMb.RemoveEmptyPositionsFromMb(amBl.AmBr, frm.IsEmptyChecked, frm.IsDuplicatedChecked, frm.IsWithoutLinesChecked);
			}
		}

		var ae = new AvaError(Resources.AmBlControl_TitleRemovePoslines);
		RefreshAllMb(ae, true);

		if (deletedLines == 0)
		{
			ae.OnError($"{_abreData.CurrentAz}", ErrorType.Information,
				Resources.AmBlControl_NoUnnecessaryPosLinesFound);
		}

		ae.ShowReportConfirmationInStatusOrWarning(_dc, _controls.StatusLabel,
			string.Format(Resources.AmBlControl_XPositionLinesWereRemoved, deletedLines),
			Resources.AmBlControl_TitleRemovePoslines);
	}

	/// <summary>
	/// Switches the given sheet, or the selected one. Going back to Input also clears the
	/// validation-complete mark. The grid is not rebuilt here, so TypIntern-based row styling
	/// changes with the next rebuild.
	/// </summary>
	public void AmBlSwitchModeCurrentAmBl(AbreAmBl amBl = null)
	{
		// Switch modus for current AmBl
		if (amBl == null)
			amBl = GetCurrentAmBl();

		if (amBl == null)
		{
			FormUtils.ShowMessageBoxWarning(Resources.AmBlControl_NoAmBlSelected);
			return;
		}

		if (amBl.EditMode == AmBlEditMode.Input)
		{
			if (AvaMessageBox.Show(string.Format(Resources.AmBlControl_ConfirmSwitchAmBlToValidationMode, amBl.AmBlNumber),
					ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
				return;

			amBl.EditMode = AmBlEditMode.Validation;
			buttonCopy.Text = Resources.AmBlControl_ButtonTextCopy;
		}
		else if (amBl.EditMode == AmBlEditMode.Validation)
		{
			if (AvaMessageBox.Show(string.Format(Resources.AmBlControl_ConfirmSwitchAmBlToInputMode, amBl.AmBlNumber),
					ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
				return;

			amBl.EditMode = AmBlEditMode.Input;
			amBl.ValidationComplete = false;
			buttonCopy.Text = Resources.AmBlControl_ButtonTextCopy;
		}

		SetFormEditMode();
		amBlManagerControl.UpdateAmBlGrid();
	}

	/// <summary>
	/// Needs a current AZ; the print dialog gets the selected sheets and the show-all setting.
	/// </summary>
	public void AmBlPrintProtocol()
	{
		if (_abreData.CurrentAz == null)
		{
			FormUtils.ShowMessageBoxWarning(UiText("K09CodeText1"));
			return;
		}

		new FormPrintAmBl(_dc, _amBlWork, _abreData.CurrentAz, _dc.Config.DpAbreAusmassblatt,
			amBlManagerControl.GetSelectedAmBls(), amBlManagerControl.ShowAllAmBl).ShowDialog();
	}

	private void timerResetStatus_Tick(object sender, EventArgs e)
	{
		StopProgress("");
	}

	/// <summary>
	/// Function keys are handled before child controls see them, so they work while the grid has
	/// focus.
	/// </summary>
	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		if (HandleKeyInputs(keyData))
		{
			return true;
		}

		return base.ProcessCmdKey(ref msg, keyData);
	}

	private bool HandleKeyInputs(Keys keyData)
	{
		if (keyData == Keys.F2)
		{
			buttonEdit.Focus();
			buttonEdit.PerformClick();
			return true;
		}

		if (keyData == Keys.F3)
		{
			buttonDelete.Focus();
			buttonDelete.PerformClick();
			return true;
		}

		if (keyData == Keys.F4)
		{
			buttonLangtext.Focus();
			buttonLangtext.PerformClick();
			return true;
		}

		// F6 and F9 open the copy/move dialog directly in copy or move mode; buttonCopy only
		// receives focus.
		if (keyData == Keys.F6)
		{
			buttonCopy.Focus();
			StartCopyMove(FormAmBlVerschiebenKopieren.Mode.Kopieren);
			return true;
		}

		if (keyData == Keys.F7)
		{
			buttonFormel.Focus();
			buttonFormel.PerformClick();
			return true;
		}

		if (keyData == Keys.F9)
		{
			buttonCopy.Focus();
			StartCopyMove(FormAmBlVerschiebenKopieren.Mode.Verschieben);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Clicks in the Nr column toggle a title's collapse, an element formula's expansion, or the
	/// expansion of a catalog formula or helper calculation; any other line leaves the grid
	/// untouched.
	/// </summary>
	private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
	{
		if (e.RowIndex < 0 || dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Nr") == false)
		{
			return;
		}

		var mbl = GetCurrentLine(false, e.RowIndex);
		if (mbl is MblTitel titel)
		{
			titel.Collapsed = !titel.Collapsed;
		}
		else if (mbl is MblElementFormel aefm)
		{
			aefm.IsExpanded = !aefm.IsExpanded;
		}
		else if (mbl is MblFormel { IsFreieFormel: false } mbf)
		{
			ToggleFormulaExpansion(mbf);
		}
		else if (mbl is MblHilfsberechnung { IsFreieFormel: false } mbh)
		{
			ToggleFormulaExpansion(mbh);
		}
		else
		{
			return;
		}

		SetDataGrid();
		SetMenuCollapseTitle();
	}

	/// <summary>
	/// Keeps an original formula and its updated version in the same expanded state. If the clicked
	/// line is the update of the selected row's parent, the parent is toggled and its state copied.
	/// Otherwise the clicked line is toggled and its state copied to its update.
	/// </summary>
	private void ToggleFormulaExpansion(MblFormel mbf)
	{
		if (GetCurrentLine(true) is MblAbreFormel formel && formel.UpdatedFormel == mbf)
		{
			formel.IsExpanded = !formel.IsExpanded;
			mbf.IsExpanded = formel.IsExpanded;
		}
		else
		{
			mbf.IsExpanded = !mbf.IsExpanded;
			if (mbf is MblAbreFormel { UpdatedFormel: not null } formel2)
				formel2.UpdatedFormel.IsExpanded = mbf.IsExpanded;
		}
	}

	private void ToggleFormulaExpansion(MblHilfsberechnung mbh)
	{
		if (GetCurrentLine(true) is MblAbreHilfsberechnung hb && hb.UpdatedHilfsberechnung == mbh)
		{
			hb.IsExpanded = !hb.IsExpanded;
			mbh.IsExpanded = hb.IsExpanded;
		}
		else
		{
			mbh.IsExpanded = !mbh.IsExpanded;
			if (mbh is MblAbreHilfsberechnung { UpdatedHilfsberechnung: not null } hb2)
				hb2.UpdatedHilfsberechnung.IsExpanded = mbh.IsExpanded;
		}
	}

	public void PerformFormat()
	{
		dataGridView.PerformFormat();
	}

	/// <summary>
	/// Picks one of two resource texts depending on whether every title in the current map is
	/// collapsed or empty.
	/// </summary>
	private void SetMenuCollapseTitle()
	{
		var expand = !_titleCollapseMap.All(x => x.Value);
		_controls.MenuCollapseExpandTitles.Text = expand == false ? UiText("K09CodeText3") : UiText("K09CodeText2");
	}

	/// <summary>
	/// Rebuilding applies the strikeout filter in SetDataGrid.
	/// </summary>
	private void checkBoxShowAllLines_CheckedChanged(object sender, EventArgs e)
	{
		_repaintTrace?.Mark("ShowAllLines CheckedChanged");
		SetDataGrid();
	}

	/// <summary>
	/// Does nothing before InitControl has set the host controls.
	/// </summary>
	public void SetMenuVisible(bool amBlControlsVisible)
	{
		if (_controls == null)
		{
			return;
		}

		_controls.MenuCollapseExpandTitles.Visible = amBlControlsVisible;
		if (_controls?.MenuChangeHgOg != null)
			_controls.MenuChangeHgOg.Visible = amBlControlsVisible;
		_controls.MenuHideEmptyTitles.Visible = amBlControlsVisible;
		_controls.MenuRemoveEmptyFormulas.Visible = amBlControlsVisible;
		_controls.MenuRemoveNotUsedPositions.Visible = amBlControlsVisible;
		_controls.MenuRemoveEmptyComments.Visible = amBlControlsVisible;
		_controls.MenuSwitchEditModus.Visible = amBlControlsVisible;
		_controls.MenuAmBlOptions.Visible = amBlControlsVisible;
	}

	/// <summary>
	/// Writes the box state to the selected row's sheet and rebuilds, so the "|V" title styling
	/// from GetTypeIntern follows.
	/// </summary>
	private void checkBoxValidationComplete_CheckedChanged(object sender, EventArgs e)
	{
		if (_suspendCheckValidation)
			return;

		var amBl = GetCurrentAmBl();
		if (amBl != null)
			amBl.ValidationComplete = checkBoxValidationComplete.Checked;

		SetDataGrid();
	}

	/// <summary>
	/// Skips moves that an AvaSplitContainer reports as programmatic; any other sender still saves.
	/// </summary>
	private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
	{
		// Only save for user-initiated moves (drag/double-click), not programmatic layout
		if (_dc != null && sender is not AvaSplitContainer { IsUserInitiatedMove: false })
			MachineConfig.SaveSplitterLocation(splitContainer, out _dc.ConfigMch.SlControlAbreAmBl);
	}

	protected override void ApplyCustomDpiLayout()
	{
		ScaleRibbonButtons();
	}

	/// <summary>
	/// The 80-pixel ribbon size is scaled and rounded, e.g. a factor of 1.5 gives (int)(120 + 0.5)
	/// = 120.
	/// </summary>
	private void ScaleRibbonButtons()
	{
		int targetSize = (int)(80 * DpiLayout.ScaleFactor.Width + 0.5f);
		ScaleButton(buttonHilfsergebnis, "mb_MT_80_referenz", targetSize);
		ScaleButton(buttonPosition, "mb_MT_80_position", targetSize);
		ScaleButton(buttonZwischensumme, "mb_MT_80_summe", targetSize);
		ScaleButton(buttonKommentar, "mb_MT_80_kommentar", targetSize);
		ScaleButton(buttonFormel, "mb_MT_80_formel", targetSize);
	}

	/// <summary>
	/// Above a scale factor of 1 the "_x2" resource is used. An Image or a byte array is redrawn at
	/// the target size, and any other or missing resource leaves the current image in place.
	/// </summary>
	private void ScaleButton(Button btn, string resourceKey, int targetSize)
	{
		btn.Size = new Size(targetSize, targetSize);

		// Use the _x2 variant of the image when scaled up.
		var resourceManager = Resources.ResourceManager;
		var suffix = DpiLayout.ScaleFactor.Width > 1f ? "_x2" : "";
		var obj = resourceManager.GetObject(resourceKey + suffix);
		switch (obj)
		{
			case Image img:
				btn.Image = new Bitmap(img, targetSize, targetSize);
				break;
			case byte[] bytes:
				// Image resources may be stored as raw bytes
				using (var ms = new System.IO.MemoryStream(bytes))
				using (var disp = Image.FromStream(ms))
					btn.Image = new Bitmap(disp, targetSize, targetSize);
				break;
		}
	}

	/// <summary>
	/// The components container owns the status timer; the tooltip and strikeout font are released
	/// by the Disposed handlers added in the constructor.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the control tree. The manager control sits in the split container's fixed left panel,
	/// and a four-row table on the right holds the insert buttons, the mode box, the action bar
	/// with filter, and the grid. The grid starts in virtual, single-selection mode, and the status
	/// timer ticks after 3000 ms.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmBlControl));
		groupBoxInsert = new GroupBox();
		buttonHilfsergebnis = new AvaButton();
		buttonPosition = new AvaButton();
		buttonZwischensumme = new AvaButton();
		groupBoxAbreMode = new GroupBox();
		checkBoxValidationComplete = new CheckBox();
		checkBoxShowAllLines = new CheckBox();
		labelModusAmBl = new Label();
		buttonKommentar = new AvaButton();
		buttonFormel = new AvaButton();
		buttonCopy = new AvaButton();
		buttonLangtext = new AvaButton();
		buttonDelete = new AvaButton();
		buttonEdit = new AvaButton();
		timerResetStatus = new System.Windows.Forms.Timer(components);
		dataGridView = new AvaDataGridView();
		amBlManagerControl = new AmBlManagerControl();
		panelActionbarLv = new Panel();
		tableLayoutPanelActionBarMb = new TableLayoutPanel();
		filterControl = new FilterControl();
		labelLVPositonenCounter = new Label();
		splitContainer = new AvaSplitContainer();
		tableLayoutPanelMb = new TableLayoutPanel();
		groupBoxInsert.SuspendLayout();
		groupBoxAbreMode.SuspendLayout();
		((ISupportInitialize)dataGridView).BeginInit();
		panelActionbarLv.SuspendLayout();
		tableLayoutPanelActionBarMb.SuspendLayout();
		((ISupportInitialize)splitContainer).BeginInit();
		splitContainer.Panel1.SuspendLayout();
		splitContainer.Panel2.SuspendLayout();
		splitContainer.SuspendLayout();
		tableLayoutPanelMb.SuspendLayout();
		SuspendLayout();
		// 
		// groupBoxInsert
		// 
		groupBoxInsert.BackColor = Color.Transparent;
		groupBoxInsert.Controls.Add(buttonHilfsergebnis);
		groupBoxInsert.Controls.Add(buttonPosition);
		groupBoxInsert.Controls.Add(buttonZwischensumme);
		groupBoxInsert.Controls.Add(buttonKommentar);
		groupBoxInsert.Controls.Add(buttonFormel);
		groupBoxInsert.Dock = DockStyle.Fill;
		groupBoxInsert.Location = new Point(3, 0);
		groupBoxInsert.Margin = new Padding(3, 0, 3, 0);
		groupBoxInsert.Name = "groupBoxInsert";
		groupBoxInsert.Padding = new Padding(4, 3, 4, 3);
		tableLayoutPanelMb.SetRowSpan(groupBoxInsert, 2);
		groupBoxInsert.Size = new Size(438, 95);
		groupBoxInsert.TabIndex = 1;
		groupBoxInsert.TabStop = false;
		// 
		// buttonHilfsergebnis
		// 
		buttonHilfsergebnis.Image = (Image)resources.GetObject("buttonHilfsergebnis.Image");
		buttonHilfsergebnis.Location = new Point(0, 10);
		buttonHilfsergebnis.Margin = new Padding(3);
		buttonHilfsergebnis.Name = "buttonHilfsergebnis";
		buttonHilfsergebnis.Role = ButtonRole.Ribbon;
		buttonHilfsergebnis.Size = new Size(80, 80);
		buttonHilfsergebnis.TabIndex = 27;
		buttonHilfsergebnis.UseVisualStyleBackColor = true;
		buttonHilfsergebnis.Click += buttonHilfsergebnis_Click;
		// 
		// buttonPosition
		// 
		buttonPosition.Image = (Image)resources.GetObject("buttonPosition.Image");
		buttonPosition.Location = new Point(88, 10);
		buttonPosition.Margin = new Padding(3);
		buttonPosition.Name = "buttonPosition";
		buttonPosition.Role = ButtonRole.Ribbon;
		buttonPosition.Size = new Size(80, 80);
		buttonPosition.TabIndex = 26;
		buttonPosition.UseVisualStyleBackColor = true;
		buttonPosition.Click += buttonPosition_Click;
		// 
		// buttonZwischensumme
		// 
		buttonZwischensumme.Enabled = false;
		buttonZwischensumme.Image = (Image)resources.GetObject("buttonZwischensumme.Image");
		buttonZwischensumme.Location = new Point(352, 11);
		buttonZwischensumme.Margin = new Padding(3);
		buttonZwischensumme.Name = "buttonZwischensumme";
		buttonZwischensumme.Role = ButtonRole.Ribbon;
		buttonZwischensumme.Size = new Size(80, 80);
		buttonZwischensumme.TabIndex = 25;
		buttonZwischensumme.UseVisualStyleBackColor = true;
		buttonZwischensumme.Click += buttonZwischensumme_Click;
		// 
		// groupBoxAbreMode
		// 
		groupBoxAbreMode.Dock = DockStyle.Fill;
		groupBoxAbreMode.BackColor = Color.PowderBlue;
		groupBoxAbreMode.Controls.Add(checkBoxValidationComplete);
		groupBoxAbreMode.Controls.Add(checkBoxShowAllLines);
		groupBoxAbreMode.Controls.Add(labelModusAmBl);
		groupBoxAbreMode.Location = new Point(447, 65);
		groupBoxAbreMode.Margin = new Padding(3, 0, 3, 3);
		groupBoxAbreMode.Name = "groupBoxAbreMode";
		groupBoxAbreMode.Size = new Size(465, 27);
		groupBoxAbreMode.TabIndex = 56;
		groupBoxAbreMode.TabStop = false;
		// 
		// checkBoxValidationComplete
		// 
		checkBoxValidationComplete.AutoSize = true;
		checkBoxValidationComplete.Location = new Point(243, 5);
		checkBoxValidationComplete.Name = "checkBoxValidationComplete";
		checkBoxValidationComplete.Size = new Size(144, 21);
		checkBoxValidationComplete.TabIndex = 2;
		checkBoxValidationComplete.Text = "Aufmaßblatt geprüft";
		checkBoxValidationComplete.UseVisualStyleBackColor = true;
		checkBoxValidationComplete.CheckedChanged += checkBoxValidationComplete_CheckedChanged;
		// 
		// checkBoxShowAllLines
		// 
		checkBoxShowAllLines.AutoSize = true;
		checkBoxShowAllLines.Location = new Point(121, 5);
		checkBoxShowAllLines.Name = "checkBoxShowAllLines";
		checkBoxShowAllLines.Size = new Size(121, 21);
		checkBoxShowAllLines.TabIndex = 1;
		checkBoxShowAllLines.Text = "Zeige alle Zeilen";
		checkBoxShowAllLines.UseVisualStyleBackColor = true;
		checkBoxShowAllLines.CheckedChanged += checkBoxShowAllLines_CheckedChanged;
		// 
		// labelModusAmBl
		// 
		labelModusAmBl.AutoSize = true;
		labelModusAmBl.Font = new Font("Segoe UI", 9.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
		labelModusAmBl.Location = new Point(6, 7);
		labelModusAmBl.Name = "labelModusAmBl";
		labelModusAmBl.Size = new Size(87, 17);
		labelModusAmBl.TabIndex = 0;
		labelModusAmBl.Text = "Modus AmBl";
		// 
		// buttonKommentar
		// 
		buttonKommentar.Image = (Image)resources.GetObject("buttonKommentar.Image");
		buttonKommentar.Location = new Point(176, 11);
		buttonKommentar.Margin = new Padding(3);
		buttonKommentar.Name = "buttonKommentar";
		buttonKommentar.Role = ButtonRole.Ribbon;
		buttonKommentar.Size = new Size(80, 80);
		buttonKommentar.TabIndex = 3;
		buttonKommentar.UseVisualStyleBackColor = true;
		buttonKommentar.Click += buttonKommentar_Click;
		// 
		// buttonFormel
		// 
		buttonFormel.Image = (Image)resources.GetObject("buttonFormel.Image");
		buttonFormel.Location = new Point(264, 11);
		buttonFormel.Margin = new Padding(3);
		buttonFormel.Name = "buttonFormel";
		buttonFormel.Role = ButtonRole.Ribbon;
		buttonFormel.Size = new Size(80, 80);
		buttonFormel.TabIndex = 23;
		buttonFormel.UseVisualStyleBackColor = true;
		buttonFormel.Click += buttonFormel_Click;
		// 
		// buttonCopy
		// 
		buttonCopy.Anchor = AnchorStyles.Left;
		buttonCopy.ImeMode = ImeMode.NoControl;
		buttonCopy.Location = new Point(109, 3);
		buttonCopy.Name = "buttonCopy";
		buttonCopy.TabIndex = 48;
		buttonCopy.Text = "Kopieren";
		buttonCopy.UseVisualStyleBackColor = true;
		buttonCopy.Click += buttonCopy_Click;
		// 
		// buttonLangtext
		// 
		buttonLangtext.Anchor = AnchorStyles.Left;
		buttonLangtext.ImeMode = ImeMode.NoControl;
		buttonLangtext.Location = new Point(321, 3);
		buttonLangtext.Name = "buttonLangtext";
		buttonLangtext.Role = ButtonRole.Secondary;
		buttonLangtext.TabIndex = 46;
		buttonLangtext.Text = "F4 Langtext ...";
		buttonLangtext.UseVisualStyleBackColor = true;
		buttonLangtext.Click += buttonLangtext_Click;
		// 
		// buttonDelete
		// 
		buttonDelete.Anchor = AnchorStyles.Left;
		buttonDelete.ImeMode = ImeMode.NoControl;
		buttonDelete.Location = new Point(215, 3);
		buttonDelete.Name = "buttonDelete";
		buttonDelete.TabIndex = 45;
		buttonDelete.Text = "F3 Löschen";
		buttonDelete.UseVisualStyleBackColor = true;
		buttonDelete.Click += buttonDelete_Click;
		// 
		// buttonEdit
		// 
		buttonEdit.Anchor = AnchorStyles.Left;
		buttonEdit.ImeMode = ImeMode.NoControl;
		buttonEdit.Location = new Point(3, 3);
		buttonEdit.Name = "buttonEdit";
		buttonEdit.TabIndex = 44;
		buttonEdit.Text = "F2 Korrektur";
		buttonEdit.UseVisualStyleBackColor = true;
		buttonEdit.Click += buttonEdit_Click;
		// 
		// timerResetStatus
		// 
		timerResetStatus.Interval = 3000;
		timerResetStatus.Tick += timerResetStatus_Tick;
		// 
		// dataGridView
		// 
		dataGridView.AllowUserToAddRows = false;
		dataGridView.AllowUserToDeleteRows = false;
		dataGridView.AllowUserToResizeRows = false;
		dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
		dataGridView.ColumnHeadersHeight = 29;
		dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		tableLayoutPanelMb.SetColumnSpan(dataGridView, 2);
		dataGridView.Dock = DockStyle.Fill;
		dataGridView.EnableCompactMode = false;
		dataGridView.Location = new Point(0, 127);
		dataGridView.Margin = new Padding(0);
		dataGridView.MultiSelect = false;
		dataGridView.Name = "dataGridView";
		dataGridView.RowHeadersWidth = 51;
		dataGridView.SelectedIndex = "";
		dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
		dataGridView.ShowCellToolTips = false;
		dataGridView.Size = new Size(915, 374);
		dataGridView.TabIndex = 53;
		dataGridView.VirtualMode = true;
		dataGridView.DeleteKeyPressed += dataGridView_DeleteKeyPressed;
		dataGridView.CopyKeyPressed += dataGridView_CopyKeyPressed;
		dataGridView.CutKeyPressed += dataGridView_CutKeyPressed;
		dataGridView.PasteKeyPressed += dataGridView_PasteKeyPressed;
		dataGridView.CellContentClick += dataGridView_CellContentClick;
		dataGridView.CellMouseDoubleClick += dataGridView_CellMouseDoubleClick;
		// 
		// amBlManagerControl
		// 
		amBlManagerControl.BackColor = Color.Transparent;
		amBlManagerControl.Dock = DockStyle.Fill;
		amBlManagerControl.Location = new Point(0, 0);
		amBlManagerControl.Margin = new Padding(0);
		amBlManagerControl.Name = "amBlManagerControl";
		amBlManagerControl.ShowColEditMode = false;
		amBlManagerControl.Size = new Size(383, 501);
		amBlManagerControl.TabIndex = 54;
		// 
		// panelActionbarLv
		// 
		panelActionbarLv.BorderStyle = BorderStyle.FixedSingle;
		tableLayoutPanelMb.SetColumnSpan(panelActionbarLv, 2);
		panelActionbarLv.Controls.Add(tableLayoutPanelActionBarMb);
		panelActionbarLv.Controls.Add(labelLVPositonenCounter);
		panelActionbarLv.Dock = DockStyle.Fill;
		panelActionbarLv.Location = new Point(0, 95);
		panelActionbarLv.Margin = new Padding(0);
		panelActionbarLv.Name = "panelActionbarLv";
		panelActionbarLv.Size = new Size(915, 32);
		panelActionbarLv.TabIndex = 55;
		panelActionbarLv.Tag = "";
		// 
		// tableLayoutPanelActionBarMb
		// 
		tableLayoutPanelActionBarMb.BackColor = SystemColors.Control;
		tableLayoutPanelActionBarMb.ColumnCount = 5;
		tableLayoutPanelActionBarMb.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
		tableLayoutPanelActionBarMb.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
		tableLayoutPanelActionBarMb.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
		tableLayoutPanelActionBarMb.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146f));
		tableLayoutPanelActionBarMb.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanelActionBarMb.Controls.Add(buttonCopy, 1, 0);
		tableLayoutPanelActionBarMb.Controls.Add(buttonEdit, 0, 0);
		tableLayoutPanelActionBarMb.Controls.Add(buttonLangtext, 3, 0);
		tableLayoutPanelActionBarMb.Controls.Add(buttonDelete, 2, 0);
		tableLayoutPanelActionBarMb.Controls.Add(filterControl, 4, 0);
		tableLayoutPanelActionBarMb.Dock = DockStyle.Fill;
		tableLayoutPanelActionBarMb.Location = new Point(0, 0);
		tableLayoutPanelActionBarMb.Margin = new Padding(0);
		tableLayoutPanelActionBarMb.Name = "tableLayoutPanelActionBarMb";
		tableLayoutPanelActionBarMb.RowCount = 1;
		tableLayoutPanelActionBarMb.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		tableLayoutPanelActionBarMb.Size = new Size(913, 30);
		tableLayoutPanelActionBarMb.TabIndex = 1;
		// 
		// filterControl
		// 
		filterControl.BackColor = Color.Transparent;
		filterControl.ButtonNextEnabled = true;
		filterControl.Delay = 1;
		filterControl.Dock = DockStyle.Fill;
		filterControl.Location = new Point(427, 4);
		filterControl.Margin = new Padding(3, 4, 3, 3);
		filterControl.Name = "filterControl";
		filterControl.Size = new Size(483, 21);
		filterControl.TabIndex = 49;
		// 
		// labelLVPositonenCounter
		// 
		labelLVPositonenCounter.AutoSize = true;
		labelLVPositonenCounter.ImeMode = ImeMode.NoControl;
		labelLVPositonenCounter.Location = new Point(0, 3);
		labelLVPositonenCounter.Name = "labelLVPositonenCounter";
		labelLVPositonenCounter.Size = new Size(0, 17);
		labelLVPositonenCounter.TabIndex = 0;
		// 
		// splitContainer
		// 
		splitContainer.Dock = DockStyle.Fill;
		splitContainer.FixedPanel = FixedPanel.Panel1;
		splitContainer.Location = new Point(0, 0);
		splitContainer.Name = "splitContainer";
		splitContainer.Panel1.BackColor = Color.Transparent;
		splitContainer.Panel1.Controls.Add(amBlManagerControl);
		splitContainer.Panel1MinSize = 300;
		splitContainer.Panel2.Controls.Add(tableLayoutPanelMb);
		splitContainer.Size = new Size(1303, 501);
		splitContainer.SplitterDistance = 383;
		splitContainer.SplitterWidth = 5;
		splitContainer.TabIndex = 56;
		splitContainer.SplitterMoved += splitContainer_SplitterMoved;
		// 
		// tableLayoutPanelMb
		// 
		tableLayoutPanelMb.BackColor = Color.Transparent;
		tableLayoutPanelMb.ColumnCount = 2;
		tableLayoutPanelMb.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 444f));
		tableLayoutPanelMb.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanelMb.Controls.Add(groupBoxInsert, 0, 0);
		tableLayoutPanelMb.Controls.Add(groupBoxAbreMode, 1, 1);
		tableLayoutPanelMb.Controls.Add(dataGridView, 0, 3);
		tableLayoutPanelMb.Controls.Add(panelActionbarLv, 0, 2);
		tableLayoutPanelMb.Dock = DockStyle.Fill;
		tableLayoutPanelMb.Location = new Point(0, 0);
		tableLayoutPanelMb.Name = "tableLayoutPanelMb";
		tableLayoutPanelMb.RowCount = 4;
		tableLayoutPanelMb.RowStyles.Add(new RowStyle(SizeType.Absolute, 65f));
		tableLayoutPanelMb.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
		tableLayoutPanelMb.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
		tableLayoutPanelMb.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		tableLayoutPanelMb.Size = new Size(915, 501);
		tableLayoutPanelMb.TabIndex = 0;
		// 
		// AmBlControl
		// 
		AutoScaleDimensions = new SizeF(7f, 17f);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.Transparent;
		Controls.Add(splitContainer);
		DoubleBuffered = true;
		Font = new Font("Segoe UI", 9.5f);
		Name = "AmBlControl";
		Size = new Size(1303, 501);
		Load += MbControl_Load;
		groupBoxInsert.ResumeLayout(false);
		groupBoxAbreMode.ResumeLayout(false);
		groupBoxAbreMode.PerformLayout();
		((ISupportInitialize)dataGridView).EndInit();
		panelActionbarLv.ResumeLayout(false);
		panelActionbarLv.PerformLayout();
		tableLayoutPanelActionBarMb.ResumeLayout(false);
		splitContainer.Panel1.ResumeLayout(false);
		splitContainer.Panel2.ResumeLayout(false);
		((ISupportInitialize)splitContainer).EndInit();
		splitContainer.ResumeLayout(false);
		tableLayoutPanelMb.ResumeLayout(false);
		ResumeLayout(false);
	}
}
