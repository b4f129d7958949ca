using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanbeVio.Config.Output;
using LanbeVio.Logics;
using DevExpress.Data;
using System.Linq;

namespace LanbeVio.UiControls.DataGrid
{
    public partial class AvaDataGridView : DataGridView
    {
        private const int CheckBoxLogicalGlyphSize = 13;
        private const int CheckBoxVerticalPadding = 6;
        private const int CompactRowMinimumHeight = 19;
        private List<DataGridViewRow> _selectedRows;
        private readonly HashSet<string> _hoverToolTipColumns = new();
        private bool _headerOnlyToolTips;

        private readonly HashSet<string> _hiddenColumns = new(StringComparer.Ordinal);
        private readonly Dictionary<string, bool> _columnReadOnlyMap = new();
        private readonly Dictionary<string, int> _columnLogicalWidths = new();
        private readonly Dictionary<string, int> _columnLogicalMinimumWidths = new();
        private bool _suspendKeyboardEvent;

        public event EventHandler<DataGridViewCellCancelEventArgs> CellEditCommitting;

        public Dictionary<string, AvaDataType> DataTypes;

        public Dictionary<string, EditCellJumpInfo> CellJumpInfo;

        public ContextMenuMapContainer ContextMenuItems;
        public Dictionary<string, string> ComboBoxValues = new();
        public string ClipboardColumn;
        public SizeF ScaleFactor;

        public bool EditCanceled;
        public bool EditEventCanceled;
        public bool SuspendRowLeaveWhenCellChanged;
        private int _bindingItemChangedIndex = -1;
        public BindingSource BindingSource;

        public event EventHandler DeleteKeyPressed;
        public event EventHandler CopyKeyPressed;
        public event EventHandler CutKeyPressed;
        public event EventHandler PasteKeyPressed;
        public event EventHandler<DataGridViewCellEventArgs> KeyboardRowChanged;
        public event EventHandler<DataGridViewCellEventArgs> EnterPressed;
        public event EventHandler<DataGridViewCellEventArgs> CellButtonClicked;
        public event EventHandler SelectedRowChanged;
        public event EventHandler SelectedRowsChanged;
        public event EventHandler<DragHandlerEventArgs> DragOperation;
        public event EventHandler<ActiveRowChangedEventArgs> ActiveRowChanged;
        public event DataGridViewCellEventHandler CellCheckBoxCheckChanged;

        /// <summary>
        ///     ToolStripMenuItem.checked to be used for a filter on data.  
        /// </summary>
        public event EventHandler<EventArgsTyped<ToolStripMenuItem>> ColumnVisibilityChanged;

        public event EventHandler UpdateThroughTreeNav;

        public ActiveState ActiveSt;
        protected bool ActiveMapHierarchical = true;
        protected string SelectedIndexColumn;
        protected SortedDictionary<string, ActiveRow> ActiveMap;
        protected string ColActive;
        protected int MaxActiveLevel;
        protected Dictionary<string, string> UnitedMap;

        private int _dragRow = -1;

        private ContextMenuStrip _contextMenuStrip;

        /// <summary>
        ///     context menu used when editing a cell.
        /// </summary>
        private ContextMenuStrip _editingContextMenuStrip;

        /// <summary>
        ///     Style to show in case of full row select condition.
        /// </summary>
        public DataGridViewCellStyle SelectionStyle;

        private Color _selectionColorActiveAndSelected;
        private Color _selectionColorJustActive;
        private ExcelExport _excelExport;
        private CsvExport _csvExport;
        private float _lastDpiScale = 1.0F;
        private readonly Dictionary<DataGridViewColumn, DataGridViewAutoSizeColumnMode> _dpiAwareManualFillColumnModes = new();

        protected AvaDataGridUserState RecentUserState;

        private Dictionary<string, string> _emptyColDeterminer;
        private List<EditMergeAbleColumnInfo> _mergeAbleColumns;

        private string _selectedIndex;
        protected bool SuspendLeave;
        protected bool SuspendOnSelectionChanged;
        public bool SuspendCellValidation;

        private string _sortedValue;
        private string _currentlySortedColumn;

        private int _keyBindColumnIndex;
        private int _keyBindRowIndex;
        private int _previousSelectedRowIndex;

        private bool _usesProgramNumberFormats;
        private NumberFormatParams _nfpMengen;
        private NumberFormatParams _nfpPreise;
        private bool _pressControlForMultiSelect;
        private int _defaultRowTemplateHeight;
        private int _defaultColumnHeaderHeight;
        private bool _fromKeyboardArrowKeys;
        private string _dragLabelContentCol;
        private Func<object, int, bool> _isDragAllowed;
        private Label _dragLabel;
        private Dictionary<string, AvaDgvCellFormattingSettingsCollection> _formattingMap;
        private Dictionary<string, AvaDataGridViewCheckBoxColumn> _checkBoxColumns;
        private Dictionary<string, string> _columnSuffixes;
        private Label _noDataLabel;
        private string _rawEditingValue;
        private bool _customFormatAlreadyInitialized;
        private HashSet<DataGridViewColumn> _columnsOfEarlierTable = [];
        /// <summary>Set once the grid has generated a column for its table (see AddMissingBoundColumns).</summary>
        private bool _boundColumnsGenerated;
        private FilterControl _filterControl;
        private Dictionary<string, DataRow> _filterSearchMap;
        private int _filterLastSearchResult;
        private string[] _filterColumns;
        private bool _applyingDpiLayout;
        private float _logicalFontSize;
        private int _logicalRowTemplateHeight;
        private int _logicalColumnHeaderHeight;
        private bool _fontLayoutPending;

        /// <summary>
        /// Fixed vertical padding (logical pixels) added around wrapped cell content during AutoHeight.
        /// </summary>
        private const int WrappedCellPadding = 3;

        private bool _checkboxUpdateInProgress;

        private const int SM_CXVSCROLL = 2;
        private const int SM_CYHSCROLL = 3;
        private const int DpiAwareScrollbarRightEdgeReservation = 1;
        private VScrollBar _dpiVScrollBar;
        private HScrollBar _dpiHScrollBar;
        private Panel _dpiScrollbarCorner;
        private bool _dpiAwareScrollbarsActive;
        private bool _updatingDpiAwareScrollbars;
        private ScrollBars _scrollBarsBeforeDpiPatch;

        private const int WmMouseWheel = 522;
        private const int WheelDelta = 120;
        private HoverMouseWheelFilter _hoverMouseWheelFilter;
        private int _dpiVerticalWheelDelta;
        private int _dpiHorizontalWheelDelta;

        [DllImport("user32.dll", EntryPoint = "GetSystemMetricsForDpi")]
        private static extern int GetSystemMetricsForDpi(int nIndex, uint dpi);

        [DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
        private static extern nint WindowFromPoint(Point point);

        public List<DataGridViewRow> SelectedRowsMulti
        {
            get
            {
                _selectedRows = _selectedRows.Where(i => i.Index != -1 && i.DataGridView == this).OrderBy(i => i.Index).ToList();
                return _selectedRows;
            }
        }

        public bool EnableCompactMode { get; set; }

        public DataTable DataTable { get; private set; }

        public AvaDataGridView()
        {
            InitializeDefaultParameters();
            if (!SystemInformation.TerminalServerSession)
            {
                Type dgvType = GetType();
                var pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
                pi?.SetValue(this, true, null);
            }

            VirtualMode = true;
            ColumnWidthChanged += OnColumnWidthChanged;
            _lastDpiScale = GetCurrentDpiScale();
            InitializeDpiAwareScrollbars();
            if (MonoFirstColumnField != null)
                HorizontalScrollBar.Scroll += OnMonoHorizontalScroll;
        }

        private float GetCurrentDpiScale()
        {
            if (FindForm() is AvaForm avaForm && avaForm.CurrentScaleFactor.Width > 0)
                return avaForm.CurrentScaleFactor.Width;
            if (IsHandleCreated && this.GetDeviceDpi() > 0)
                return this.GetDeviceDpi() / 96.0F;
            if ((FindForm() as Control)?.IsHandleCreated == true && ((Control)FindForm()!).GetDeviceDpi() > 0)
                return ((Control)FindForm()!).GetDeviceDpi() / 96.0F;
            return AvaLayout.SystemDpiScale;
        }


        private static int ToLogicalPixels(int devicePixels, float scale) => Math.Max(1, (int)Math.Round(devicePixels / Math.Max(scale, 0.01F)));
        private static int ToDevicePixels(int logicalPixels, float scale) => Math.Max(1, (int)Math.Round(logicalPixels * scale));


        /// <summary>
        /// Computes the logical row template and column header heights from a measured
        /// font height and the scale it was measured at.
        /// </summary>
        internal static (int row, int header) GetLogicalDefaultHeights(int measuredFontHeight, float measurementScale, bool compact)
        {
            int logicalFontHeight = ToLogicalPixels(measuredFontHeight, measurementScale);
            int rowTemplateHeight = compact
                ? Math.Max(logicalFontHeight + 2, CompactRowMinimumHeight)
                : Math.Max(logicalFontHeight + 6, 24);
            int autoHeaderHeight = compact
                ? Math.Max(logicalFontHeight + 4, 20)
                : Math.Max(logicalFontHeight + 8, 22);
            return (rowTemplateHeight, autoHeaderHeight + 4);
        }

        /// <summary>
        /// Applies template and header heights using the default AvaLayout.SystemDpiScale.
        /// Used by InitDataTable (initial setup) and DPI-change events.
        /// </summary>
        private void ApplyDefaultHeights(float targetScale, bool applyToExistingRows)
        {
            (_logicalRowTemplateHeight, _logicalColumnHeaderHeight) =
                GetLogicalDefaultHeights(PrintUtils.GetStringHeightDisplay(Font), AvaLayout.SystemDpiScale, EnableCompactMode);
            _defaultRowTemplateHeight = ToDevicePixels(_logicalRowTemplateHeight, targetScale);
            _defaultColumnHeaderHeight = ToDevicePixels(_logicalColumnHeaderHeight, targetScale);

            RowTemplate.Height = _defaultRowTemplateHeight;
            ColumnHeadersHeight = _defaultColumnHeaderHeight;

            if (!applyToExistingRows)
                return;

            ApplyRowTemplateToExistingRows();
        }

        private void ApplyRowTemplateToExistingRows()
        {
            foreach (DataGridViewRow row in Rows)
            {
                if (row.IsNewRow)
                    continue;
                row.Height = RowTemplate.Height;
            }

            EnsureRowHeightForCheckboxes(null);
        }

        /// <summary>
        /// Re-applies compact row sizing after the control has finished loading into its final host.
        /// Only has an effect for compact grids; all existing rows are reset to the row template height.
        /// </summary>
        public void ApplyCompactRowBaseline()
        {
            if (!EnableCompactMode || IsDisposed || Disposing)
                return;
            ApplyRowTemplateToExistingRows();
            EnsureRowHeightForCheckboxes(null);
        }

        private void RememberColumnLogicalWidth(DataGridViewColumn dgvCol)
        {
            if (dgvCol == null || string.IsNullOrEmpty(dgvCol.Name))
                return;

            var scale = GetCurrentDpiScale();
            if (IsFillColumn(dgvCol))
            {
                _columnLogicalMinimumWidths[dgvCol.Name] = ToLogicalPixels(Math.Max(1, dgvCol.MinimumWidth), scale);
                return;
            }

            _columnLogicalWidths[dgvCol.Name] = ToLogicalPixels(Math.Max(1, dgvCol.Width), scale);
        }

        private void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (_applyingDpiLayout || e.Column == null)
                return;

            // Fill columns own their width after startup; storing the measured width
            // would draw them back off the right edge on the next DPI pass.
            if (!IsFillColumn(e.Column))
                RememberColumnLogicalWidth(e.Column);
            RepositionHeaderCheckBoxes();
        }

        public void ApplyDpiLayout()
        {
            if (_applyingDpiLayout || IsDisposed || Disposing || !_customFormatAlreadyInitialized)
                return;

            var parentForm = FindForm();
            var newScale = GetCurrentDpiScale();
            if (newScale <= 0F)
                newScale = 1F;

            var scaleChanged = Math.Abs(newScale - _lastDpiScale) >= 0.01F;
            var fontChanged = parentForm != null && Math.Abs(Font.Size - ((Control)parentForm).Font.Size) > 0.01F;
            var needsFontLayout = _fontLayoutPending || fontChanged;

            if (!scaleChanged && !needsFontLayout)
            {
                RefreshDpiAwareScrollbars();
                return;
            }

            if (!scaleChanged && (fontChanged || _fontLayoutPending))
            {
                _applyingDpiLayout = true;
                try
                {
                    if (fontChanged)
                        Font = new Font(Font.FontFamily, ((Control)parentForm).Font.Size, Font.Style);

                    DefaultCellStyle.Font = Font;
                    ColumnHeadersDefaultCellStyle.Font = Font;
                    ApplyDefaultHeights(newScale, true);
                    PerformFormat();
                    Invalidate();
                }
                finally
                {
                    _fontLayoutPending = false;
                    _applyingDpiLayout = false;
                }
                RefreshDpiAwareScrollbars();
                return;
            }

            var oldScale = _lastDpiScale <= 0F ? 1F : _lastDpiScale;
            _applyingDpiLayout = true;

            try
            {
                SuspendLayout();

                if (parentForm != null)
                    Font = new Font(Font.FontFamily, ((Control)parentForm).Font.Size, Font.Style);

                DefaultCellStyle.Font = Font;
                ColumnHeadersDefaultCellStyle.Font = Font;
                ScaleFactor = new SizeF(newScale, newScale);

                // Use logical snapshots captured at last initialization so that repeated
                // DPI-change events use a stable source of truth rather than current device values.
                // If missing, fall back to converting current device values to logical and
                // treating them as the base.
                if (_logicalRowTemplateHeight <= 0 || _logicalFontSize <= 0F)
                {
                    _logicalRowTemplateHeight = ToLogicalPixels(Math.Max(2, RowTemplate.Height), newScale);
                    _logicalColumnHeaderHeight = ToLogicalPixels(Math.Max(4, ColumnHeadersHeight), newScale);
                }

                if (_logicalRowTemplateHeight > 0)
                    RowTemplate.Height = ToDevicePixels(_logicalRowTemplateHeight, newScale);
                if (_logicalColumnHeaderHeight > 0)
                    ColumnHeadersHeight = Math.Max(4, ToDevicePixels(_logicalColumnHeaderHeight, newScale));

                // Scale existing column widths from base (logical) to device pixels.
                ApplyColumnDpiWidths(newScale);

                // Re-derive each row's device-pixel height from its current value divided by old scale,
                // then multiplied by new scale. Clamp to at least 2 device pixels.
                foreach (DataGridViewRow row in Rows)
                    row.Height = Math.Max(2, (int)Math.Round(row.Height / oldScale * newScale));

                EnsureRowHeightForCheckboxes(null);
                RepositionHeaderCheckBoxes();
                PerformFormat();
                Invalidate();
            }
            finally
            {
                _lastDpiScale = newScale;
                _fontLayoutPending = false;
                _applyingDpiLayout = false;
                ResumeLayout(true);
            }

            RefreshDpiAwareScrollbars();
        }

        /// <summary>
        /// Scales all column widths from the stored logical widths to the new device-pixel scale.
        /// </summary>
        internal void ApplyColumnDpiWidths(float newScale)
        {
            foreach (DataGridViewColumn col in Columns)
            {
                if (IsFillColumn(col))
                {
                    // Fill columns own their exact width; only their minimum width is scaled.
                    if (_columnLogicalMinimumWidths.TryGetValue(col.Name, out var logicalMinimumWidth))
                        SetColumnMinimumWidthSafely(col, ToDevicePixels(logicalMinimumWidth, newScale));
                    continue;
                }

                if (_columnLogicalWidths.TryGetValue(col.Name, out var logicalWidth))
                    col.Width = ToDevicePixels(logicalWidth, newScale);
            }
        }

        private void SetColumnMinimumWidthSafely(DataGridViewColumn dgvCol, int minimumWidth)
        {
            if (dgvCol?.DataGridView != this || dgvCol.MinimumWidth == minimumWidth)
                return;

            // A fill column narrower than the new minimum is first switched out of fill mode,
            // given the new width and then restored.
            if (!IsFillColumn(dgvCol) || dgvCol.Width >= minimumWidth)
            {
                dgvCol.MinimumWidth = minimumWidth;
                return;
            }

            var previousAutoSizeMode = dgvCol.AutoSizeMode;
            var restoreInheritedMode = dgvCol.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill;
            try
            {
                if (restoreInheritedMode)
                    dgvCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                dgvCol.Width = minimumWidth;
                dgvCol.MinimumWidth = minimumWidth;
            }
            finally
            {
                if (restoreInheritedMode && dgvCol.DataGridView == this)
                    dgvCol.AutoSizeMode = previousAutoSizeMode;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RegisterHoverMouseWheelFilter();

            if (_applyingDpiLayout || !IsHandleCreated || !_customFormatAlreadyInitialized)
                return;

            var actualScale = this.GetDeviceDpi() / 96F;
            if (Math.Abs(actualScale - _lastDpiScale) > 0.01F)
            {
                // Deferred so the layout is applied once the handle creation has completed.
                BeginInvoke((System.Windows.Forms.MethodInvoker)ApplyDpiLayout);
                return;
            }

            // Catch cases where the form font changed after the last scale check.
            var parentForm = FindForm();
            if (_fontLayoutPending

                || (parentForm != null && Math.Abs(Font.Size - ((Control)parentForm).Font.Size) > 0.01F))
            {
                BeginInvoke((System.Windows.Forms.MethodInvoker)ApplyDpiLayout);
                return;
            }

            if (EnableCompactMode)
                ApplyCompactRowBaseline();

            ScaleFactor = new SizeF(actualScale, actualScale);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            SyncNoDataLabelFont();
            if (_applyingDpiLayout || IsDisposed || Disposing)
                return;

            _fontLayoutPending = _customFormatAlreadyInitialized;
            if (!IsHandleCreated)
                return;

            BeginInvoke((System.Windows.Forms.MethodInvoker)ApplyDpiLayout);
        }

        private bool _cellChangeInRow;

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            // Mono raises RowLeave on every change of the current cell, also within the row.
            _cellChangeInRow = CurrentCell != null && CurrentCell.RowIndex == rowIndex;
            try
            {
                var moved = base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
                if (moved && MonoFirstColumnField != null && columnIndex >= 0)
                    ShowMonoColumn(columnIndex);
                return moved;
            }
            finally
            {
                _cellChangeInRow = false;
            }
        }

        // Mono's grid counts the hidden columns' widths where it works out which columns are in
        // view: it scrolls to a current cell that is shown already, and it maps the scroll bar's
        // offset to a first column further left than the offset names (taking the columns in their
        // own order). Under Mono the grid keeps the first shown column itself and writes it into
        // Mono's state (its first_col_index, a display index, which .NET lacks).
        private static readonly FieldInfo MonoFirstColumnField = Type.GetType("Mono.Runtime") == null
            ? null
            : typeof(DataGridView).GetField("first_col_index", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Display index of the first column shown under Mono.</summary>
        private int _monoFirstColumn;

        /// <summary>The visible columns in display order, each with its distance from the first one's left edge.</summary>
        private List<(DataGridViewColumn Column, int Start)> GetShownColumns()
        {
            var start = 0;
            var shown = new List<(DataGridViewColumn, int)>();
            foreach (var column in Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex))
            {
                shown.Add((column, start));
                start += column.Width;
            }
            return shown;
        }

        private int MonoViewWidth =>
            ClientSize.Width - (RowHeadersVisible ? RowHeadersWidth : 0) - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0);

        /// <summary>
        /// Shows the columns from the one at <paramref name="displayIndex"/> on, or from further left
        /// where the last column would leave room on the right; scroll bar and offset follow.
        /// </summary>
        private void ShowMonoFirstColumn(int displayIndex)
        {
            var shown = GetShownColumns();
            if (shown.Count == 0)
                return;
            var total = shown[shown.Count - 1].Start + shown[shown.Count - 1].Column.Width;
            var first = shown.FindIndex(c => c.Column.DisplayIndex >= displayIndex);
            if (first < 0)
                first = shown.Count - 1;
            while (first > 0 && total - shown[first - 1].Start <= MonoViewWidth)
                first--;

            _monoFirstColumn = shown[first].Column.DisplayIndex;
            var offset = Math.Min(Math.Max(shown[first].Start, HorizontalScrollBar.Minimum), HorizontalScrollBar.Maximum);
            if ((int)MonoFirstColumnField.GetValue(this) == _monoFirstColumn && HorizontalScrollBar.Value == offset && HorizontalScrollingOffset == offset)
                return;
            MonoFirstColumnField.SetValue(this, _monoFirstColumn);
            HorizontalScrollBar.Value = offset;
            HorizontalScrollingOffset = offset;
            PlaceMonoEditingControl();
            Invalidate();
        }

        /// <summary>
        /// Mono leaves a cell's editing control where the edit began when the grid scrolls; it moves
        /// with its cell and is hidden while the cell is out of view, as on .NET.
        /// </summary>
        private void PlaceMonoEditingControl()
        {
            if (!IsCurrentCellInEditMode || EditingControl == null)
                return;
            var cell = GetCellDisplayRectangle(CurrentCell.ColumnIndex, CurrentCell.RowIndex, false);
            var inView = cell.Width > 0 && cell.Height > 0;
            EditingControl.Visible = inView;
            if (inView)
                CurrentCell.PositionEditingControl(true, true, cell, cell, CurrentCell.InheritedStyle, false, false, false, false);
        }

        /// <summary>Scrolls the least that shows the column whole (from its left edge where it is wider than the view).</summary>
        private void ShowMonoColumn(int columnIndex)
        {
            var shown = GetShownColumns();
            var target = shown.FindIndex(c => c.Column.Index == columnIndex);
            if (target < 0)
                return;
            var first = shown.FindIndex(c => c.Column.DisplayIndex >= _monoFirstColumn);
            if (first < 0 || target < first)
                first = target;
            var end = shown[target].Start + shown[target].Column.Width;
            while (first < target && end - shown[first].Start > MonoViewWidth)
                first++;
            ShowMonoFirstColumn(shown[first].Column.DisplayIndex);
        }

        /// <summary>The user scrolled with Mono's scroll bar: the column under the new offset comes first.</summary>
        private void OnMonoHorizontalScroll(object sender, ScrollEventArgs e)
        {
            var shown = GetShownColumns();
            var first = shown.FindLastIndex(c => c.Start <= e.NewValue);
            if (first < 0)
                return;
            ShowMonoFirstColumn(shown[first].Column.DisplayIndex);
            e.NewValue = HorizontalScrollBar.Value;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Mono also moves its scroll bar alone where its count leaves the first column as it
            // was, and columns shown, hidden or resized since change how far the view may scroll.
            if (MonoFirstColumnField != null)
                ShowMonoFirstColumn(_monoFirstColumn);
            base.OnPaint(e);
        }

        protected override void OnRowLeave(DataGridViewCellEventArgs e)
        {
            if (SuspendRowLeaveWhenCellChanged && _cellChangeInRow)
                return;
            base.OnRowLeave(e);
        }

        public void SetNewDataSource(DataTable dt)
        {
            DataTable = dt;

            var selectionFormReloaded = false;
            if (SelectionMode == AvaSelectionMode.ColumSelection)
            {
                // Unsetting this to avoid a known bug.
                SelectionMode = AvaSelectionMode.NoSelection;
                selectionFormReloaded = true;
            }

            BindingSource.DataSource = dt;
            if (dt != null)
                AddMissingBoundColumns();
            if (selectionFormReloaded)
            {
                for (var col = 0; col < Columns.Count; col++)
                    Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
                SelectionMode = AvaSelectionMode.ColumSelection;
            }
        }

        public void InitDataTable(ParamsUi up) => InitDataTable(up, up is ParamsUiMain);

        public void InitDataTable(ParamsUi up, bool usesProgramNumberFormats)
        {
            _usesProgramNumberFormats = usesProgramNumberFormats;
            _nfpMengen = up.NfpMengen;
            _nfpPreise = up.NfpPreise;
            AutoGenerateColumns = true;
            _boundColumnsGenerated = false;

            // The rows and columns of an earlier table leave its binding: on Mono a removed row keeps
            // its index, and a column stays bound to the table it was added under.
            _selectedRows.Clear();
            _columnsOfEarlierTable = [.. Columns.Cast<DataGridViewColumn>()];
            DataTable = new DataTable();
            BindingSource = new GridBindingSource(this) { DataSource = DataTable };
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            var tempVisible = ColumnHeadersVisible;
            ColumnHeadersVisible = false;
            ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
            DataSource = BindingSource;
            ColumnHeadersVisible = tempVisible;
            Font = up.FMainWindow.Font;

            // Heights and logical snapshots must only be initialized once.
            // InitDataTable may be called multiple times for the same control,
            // and overwriting the snapshots would compound DPI scaling.
            if (!_customFormatAlreadyInitialized)
            {
                DefaultCellStyle.Font = Font;
                ColumnHeadersDefaultCellStyle.Font = Font;
                var initScale = GetCurrentDpiScale();
                ApplyDefaultHeights(initScale, false);
                _logicalFontSize = Font.Size / initScale;
                _lastDpiScale = initScale;
                ScaleFactor = new SizeF(initScale, initScale);
                _customFormatAlreadyInitialized = true;
            }
        }

        internal Action CaptureNumberFormatRefresh(ParamsUi current)
        {
            if (!_usesProgramNumberFormats)
                return null;

            return () =>
            {
                if (IsDisposed || Disposing)
                    return;

                _nfpMengen = current.NfpMengen;
                _nfpPreise = current.NfpPreise;
                Invalidate();
            };
        }

        public decimal GetDecimalValue(int col, int row)
        {
            var val = this[col, row];
            if (val?.Value == null)
                return 0.0M;
            switch (val.Value)
            {
                case decimal returnVal:
                    return returnVal;
                default:
                    {
                        var numStr = val.Value.ToString();
                        if (string.IsNullOrWhiteSpace(numStr))
                            return 0.0M;

                        return decimal.TryParse(numStr, NumberStyles.Any, CultureInfo.CurrentCulture, out var decimalValue)
                            ? decimalValue
                            : decimal.TryParse(numStr, NumberStyles.Any, CultureInfo.InvariantCulture, out decimalValue)
                                ? decimalValue
                                : 0.0M;
                    }
            }
        }

        public void SetRowFilter(DataRow dr)
        {
            if (_filterSearchMap == null)
                return;

            string searchStr = DataRowToSearchString(dr);
            _filterSearchMap.TryAdd(searchStr, dr);
        }

        public void SetRowActive(DataRow dr, string index, int lvl, bool? show)
        {
            if (!string.IsNullOrEmpty(ColActive))
            {
                dr[ColActive] = show.HasValue ? show.Value : DBNull.Value;
                if (!ActiveMap.ContainsKey(index))
                    ActiveMap.Add(index, new ActiveRow());
                ActiveMap[index].PosIndex = index;
                ActiveMap[index].Level = lvl;
                ActiveMap[index].Active = show;
            }
        }

        public DataRow GetDataRow(int rowIndex)
        {
            var dataRowView = Rows[rowIndex].DataBoundItem as DataRowView;
            return dataRowView?.Row;
        }

        public List<DataGridViewRow> GetSelectedRows()
        {
            return _selectedRows.All(x => x.Index == -1) ? SelectedRowsMulti.Where(x => x.Index != -1).ToList() : (from item in _selectedRows where item.Index != -1 select item).ToList();
        }

        private AvaSelectionMode _selectionMode;
        public new AvaSelectionMode SelectionMode
        {
            get => _selectionMode;
            set
            {
                _selectionMode = value;
                base.SelectionMode = _selectionMode switch
                {
                    AvaSelectionMode.ColumSelection => DataGridViewSelectionMode.FullColumnSelect
                    ,
                    AvaSelectionMode.NoSelection => DataGridViewSelectionMode.CellSelect
                    ,
                    _ => DataGridViewSelectionMode.FullRowSelect
                };
            }
        }

        public override DataObject GetClipboardContent()
        {
            var dto = base.GetClipboardContent();

            if (dto == null || CurrentCell == null)
                return dto;
            var dgvCell = CurrentCell;

            if (!string.IsNullOrEmpty(ClipboardColumn))
                dgvCell = Rows[CurrentCell.RowIndex].Cells[ClipboardColumn];
            var selection = "";
            if (dgvCell.IsInEditMode && EditingControl is TextBox tb)
                selection = tb.SelectedText;
            
            if (string.IsNullOrEmpty(selection))
                selection = dgvCell.Value?.ToString();
            if (!string.IsNullOrEmpty(selection))
                dto.SetText(selection);

            return dto;
        }

        public virtual void SendKey(Keys key)
        {
            var m = new Message();
            _suspendKeyboardEvent = true;
            ProcessCmdKey(ref m, key);
            _suspendKeyboardEvent = false;
        }

        public int SelectedRowIndex => (from DataGridViewRow row in Rows
                where row.Cells[SelectedIndexColumn].Value != null && string.Compare(row.Cells[SelectedIndexColumn].Value.ToString(), SelectedIndex
                , StringComparison.InvariantCultureIgnoreCase) == 0 select row.Index).DefaultIfEmpty(-1).First();

        public string GetIndex(int rowIndex) => rowIndex < 0 ? string.Empty : FormUtils.GetSafeCellStringValue(this, SelectedIndexColumn, rowIndex);
    }
}
