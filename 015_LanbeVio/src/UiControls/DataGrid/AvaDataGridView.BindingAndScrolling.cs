/*
 * Adds two features to the grid: a binding source that raises DataBindingComplete after a list
 * change when the grid did not raise it, and custom vertical and horizontal scrollbars sized for
 * the current DPI. RefreshDpiAwareScrollbars is the central step. It reads the bar sizes and
 * decides in up to three passes which bars are needed, because each bar takes space the other may
 * then lack. It also narrows fill columns to leave room, lays out the bars and the corner block,
 * and syncs their ranges with the grid's scroll position. Moving a bar sets
 * FirstDisplayedScrollingRowIndex or HorizontalScrollingOffset, and _updatingDpiAwareScrollbars
 * keeps the refresh from feeding back into itself. An optional application message filter sends
 * mouse wheel messages to the grid while the pointer hovers over it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#pragma warning disable IDE0130 // Namespace entspricht nicht der Ordnerstruktur.
namespace LanbeVio.UiControls.DataGrid;
#pragma warning restore IDE0130 // Namespace entspricht nicht der Ordnerstruktur.
public partial class AvaDataGridView : DataGridView
{
    /// <summary>
    /// Binding source bound to one grid. Around each list change it records which item changed.
    /// Afterwards it raises DataBindingComplete on the grid, but only if nothing raised it during
    /// the base handling.
    /// </summary>
    private sealed class GridBindingSource(AvaDataGridView owner) : BindingSource
    {
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            // A null owner gets plain BindingSource behaviour.
            if (owner == null)
            {
                base.OnListChanged(e);
                return;
            }

            // The earlier index is restored in the finally block, so a list change nested inside
            // base handling cannot leave a stale index behind. ItemChanged stores the changed row,
            // and every other change type stores -1.
            var previousIndex = owner._bindingItemChangedIndex;

            owner._bindingItemChangedIndex = e.ListChangedType == ListChangedType.ItemChanged ? e.NewIndex : -1;
            // Cleared here so the check after base handling only sees a DataBindingComplete raised
            // during this change; OnDataBindingComplete sets it.
            owner._dataBindingCompleteRaised = false;

            try
            {
                base.OnListChanged(e);
                // Mono's grid adds or rebuilds its rows on a list change but raises no
                // DataBindingComplete, which the grids' handlers (read-only cells, cell formats) wait
                // for; the grid bound to this source gets it here then.
                if (!owner._dataBindingCompleteRaised && owner.DataSource == this)
                {
                    owner.OnDataBindingComplete(new DataGridViewBindingCompleteEventArgs(e.ListChangedType));
                }
            }
            finally
            {
                owner._bindingItemChangedIndex = previousIndex;
                // Runs even when a handler in base handling throws.
                owner.UpdateNoDataLabelBounds();
            }
        }
    }
    /// <summary>
    /// Set by OnDataBindingComplete and cleared by GridBindingSource before each list change.
    /// </summary>
    private bool _dataBindingCompleteRaised;

    protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
    {
        _dataBindingCompleteRaised = true;
        base.OnDataBindingComplete(e);
    }

    public class ActiveRowChangedEventArgs : EventArgs
    {
        public Dictionary<string, bool?>? ChangedRows;
    }
    public class ActiveRow
    {
        public bool? Active;
        public int Level;
        public string? PosIndex;
        public int Row;
        /// <summary>
        /// Joins the four fields with '|'. A null PosIndex or Active leaves an empty segment, e.g.
        /// "A1|2||7".
        /// </summary>
        public override string ToString() => $"{PosIndex}|{Level}|{Active}|{Row}";
    }

    #region Responsive Scrollbars

    /// <summary>
    /// Draws a one-pixel line in the grid colour just left of the custom vertical bar. Nothing is
    /// drawn when custom bars are off, the bar is hidden, the line would fall left of the client
    /// area, or the bar has no height.
    /// </summary>
    private void PaintDpiAwareScrollbarSeparators(Graphics graphics)
    {
        if (!_dpiAwareScrollbarsActive || _dpiVScrollBar?.Visible != true)
        {
            return;
        }

        var rect = _dpiVScrollBar.Bounds;
        var separatorX = rect.Left - 1;

        if (separatorX < ClientRectangle.Left || rect.Height <= 0)
        {
            return;
        }

        using var pen = new Pen(GridColor);
        // Bottom - 1 because Rectangle.Bottom is the first pixel below the bar.
        graphics.DrawLine(pen, separatorX, rect.Top, separatorX, rect.Bottom - 1);
    }

    /// <summary>
    /// Gives visible fill-mode columns fixed widths. Their total is the client width minus row
    /// headers, the vertical bar reservation and all visible non-fill columns, split by FillWeight.
    /// RestoreDpiAwareFillColumns is called instead when no reservation is asked for, the width is
    /// zero or less, or there are no columns or no visible fill columns.
    /// </summary>
    internal void ReserveWidthForDpiAwareVerticalScrollbar(
        bool reserveVerticalScrollbar,
        int verticalScrollbarWidth)
    {
        if (!reserveVerticalScrollbar ||
            verticalScrollbarWidth <= 0 ||
            ColumnCount == 0)
        {
            RestoreDpiAwareFillColumns();
            return;
        }

        var fillColumns = new List<DataGridViewColumn>();
        var fixedWidth = 0;

        foreach (DataGridViewColumn column in Columns)
        {
            if (!column.Visible)
            {
                continue;
            }

            if (IsFillColumn(column))
            {
                fillColumns.Add(column);
            }
            else
            {
                fixedWidth += column.Width;
            }
        }

        if (fillColumns.Count == 0)
        {
            RestoreDpiAwareFillColumns();
            return;
        }

        var rowHeaderWidth = RowHeadersVisible ? RowHeadersWidth : 0;
        var availableFillWidth = ClientSize.Width -
                                 rowHeaderWidth -
                                 GetDpiAwareVerticalScrollbarReservation(true, verticalScrollbarWidth) -
                                 fixedWidth;

        // With no room left, fill columns fall back to their combined minimum widths, so they
        // overflow and the horizontal check can then ask for a bar.
        if (availableFillWidth <= 0)
        {
            availableFillWidth = fillColumns.Sum(c => c.MinimumWidth);
        }

        var previous = _applyingDpiLayout;
        // Set while widths change here and put back in finally, so a value already set by an outer
        // caller survives.
        _applyingDpiLayout = true;

        try
        {
            var minFillWidth = fillColumns.Sum(c => c.MinimumWidth);
            var fillWidth = Math.Max(minFillWidth, availableFillWidth);

            // Weights below 0.1 count as 0.1, so a zero total cannot occur. Example: fillWidth 300
            // with weights 100 and 50 gives the first column round(300*100/150)=200, and the last
            // column takes the remaining 100, so rounding loses no pixels. Raising a column to its
            // MinimumWidth can push the sum past fillWidth.
            var totalWeight = fillColumns.Sum(c => Math.Max(0.1f, c.FillWeight));
            var assigned = 0;

            for (var i = 0; i < fillColumns.Count; i++)
            {
                var column = fillColumns[i];
                var width = i == fillColumns.Count - 1
                    ? fillWidth - assigned
                    : (int)Math.Round(fillWidth * (Math.Max(0.1f, column.FillWeight) / totalWeight));

                width = Math.Max(column.MinimumWidth, width);
                assigned += width;

                // TryAdd keeps the first mode seen, so a later pass does not record None as the
                // original.
                _dpiAwareManualFillColumnModes.TryAdd(column, column.AutoSizeMode);

                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                column.Width = width;
            }
        }
        finally
        {
            _applyingDpiLayout = previous;
        }
    }

    /// <summary>
    /// Sums the heights of visible rows, skipping the new-row placeholder when adding is allowed.
    /// That sum is compared with the height left after the column headers and the given horizontal
    /// bar height. No rows, or no room at all, means no bar.
    /// </summary>
    private bool NeedsVerticalScrollBar(int horizontalScrollbarHeight)
    {
        if (!SupportsVerticalScroll() || RowCount <= 0)
        {
            return false;
        }

        var availableHeight = ClientSize.Height -
                              (ColumnHeadersVisible ? ColumnHeadersHeight : 0) -
                              horizontalScrollbarHeight;

        if (availableHeight <= 0)
        {
            return false;
        }

        var rowsHeight = 0;

        foreach (DataGridViewRow row in Rows)
        {
            if (!row.Visible)
            {
                continue;
            }

            if (AllowUserToAddRows && row.IsNewRow)
            {
                continue;
            }

            rowsHeight += row.Height;
        }

        return rowsHeight > availableHeight;
    }

    /// <summary>
    /// Compares the scrollable columns' width with the client width minus row headers and whatever
    /// is reserved for the vertical bar.
    /// </summary>
    internal bool NeedsHorizontalScrollBar(
        bool hasVerticalScrollBar,
        int verticalScrollbarWidth)
    {
        if (!SupportsHorizontalScroll() || ColumnCount <= 0)
        {
            return false;
        }

        var rowHeaderWidth = RowHeadersVisible ? RowHeadersWidth : 0;

        var availableWidth = ClientSize.Width -
                             rowHeaderWidth -
                             GetDpiAwareVerticalScrollbarReservation(
                                 hasVerticalScrollBar,
                                 verticalScrollbarWidth);

        if (availableWidth <= 0)
        {
            return false;
        }

        return GetScrollableColumnsWidth() > availableWidth;
    }

    /// <summary>
    /// min is checked first, so min wins when it is larger than max.
    /// </summary>
    private static int Clamp(int value, int min, int max)
    {
        if (value < min)
        {
            return min;
        }

        if (value > max)
        {
            return max;
        }

        return value;
    }

    /// <summary>
    /// The range is counted in rows. Example: 50 rows with 10 shown gives Maximum 49+10-1=58 and
    /// LargeChange 10. The highest value a user can reach is 58-10+1=49, the last row.
    /// </summary>
    private void UpdateVerticalScrollbarRange()
    {
        if (_dpiVScrollBar == null || !_dpiVScrollBar.Visible)
        {
            return;
        }

        var maximumTopRow = Math.Max(0, RowCount - 1);
        var visibleRows = Math.Max(1, DisplayedRowCount(false));

        _dpiVScrollBar.Minimum = 0;
        _dpiVScrollBar.LargeChange = visibleRows;
        _dpiVScrollBar.SmallChange = 1;
        _dpiVScrollBar.Maximum = maximumTopRow + visibleRows - 1;

        // -1 when no row is displayed, which becomes 0.
        var currentTopRow = FirstDisplayedScrollingRowIndex;

        if (currentTopRow < 0)
        {
            currentTopRow = 0;
        }

        _dpiVScrollBar.Value = Clamp(currentTopRow, 0, maximumTopRow);
    }

    /// <summary>
    /// The range is counted in pixels. Example: 500 px available and 800 px of columns gives
    /// LargeChange 500, SmallChange 50 and Maximum 300+500-1=799. The reachable top value is 300,
    /// the same as the largest offset.
    /// </summary>
    private void UpdateHorizontalScrollbarRange(int verticalScrollbarWidth)
    {
        if (_dpiHScrollBar == null || !_dpiHScrollBar.Visible)
        {
            return;
        }

        var rowHeaderWidth = RowHeadersVisible ? RowHeadersWidth : 0;

        var availableWidth = ClientSize.Width -
                             rowHeaderWidth -
                             GetDpiAwareVerticalScrollbarReservation(
                                 _dpiVScrollBar?.Visible == true,
                                 verticalScrollbarWidth);

        var visibleWidth = Math.Max(1, availableWidth);
        var scrollableWidth = Math.Max(
            0,
            GetScrollableColumnsWidth() - Math.Max(1, availableWidth));

        _dpiHScrollBar.Minimum = 0;
        _dpiHScrollBar.LargeChange = visibleWidth;
        _dpiHScrollBar.SmallChange = Math.Max(1, visibleWidth / 10);
        _dpiHScrollBar.Maximum = scrollableWidth + visibleWidth - 1;

        var currentOffset = HorizontalScrollingOffset;
        _dpiHScrollBar.Value = Clamp(currentOffset, 0, scrollableWidth);
    }

    /// <summary>
    /// Places the vertical bar on the right edge and the horizontal bar along the bottom. Each is
    /// shortened by the other's size when both show, and the corner square fills the gap between
    /// them. The bar and corner fields must already be set, since they are dereferenced with !.
    /// </summary>
    internal void UpdateDpiAwareScrollbarLayout(
        Rectangle client,
        int verticalScrollbarWidth,
        int horizontalScrollbarHeight,
        bool needVerticalScrollbar,
        bool needHorizontalScrollbar)
    {
        _dpiVScrollBar!.Visible = needVerticalScrollbar;
        _dpiHScrollBar!.Visible = needHorizontalScrollbar;

        if (needVerticalScrollbar)
        {
            var vHeight = client.Height - (needHorizontalScrollbar ? horizontalScrollbarHeight : 0);

            _dpiVScrollBar.Bounds = new Rectangle(
                client.Right - verticalScrollbarWidth,
                client.Top,
                verticalScrollbarWidth,
                Math.Max(0, vHeight));
        }

        if (needHorizontalScrollbar)
        {
            var hWidth = client.Width - (needVerticalScrollbar ? verticalScrollbarWidth : 0);

            _dpiHScrollBar.Bounds = new Rectangle(
                client.Left,
                client.Bottom - horizontalScrollbarHeight,
                Math.Max(0, hWidth),
                horizontalScrollbarHeight);
        }

        if (needVerticalScrollbar && needHorizontalScrollbar)
        {
            _dpiScrollbarCorner!.Bounds = new Rectangle(
                client.Right - verticalScrollbarWidth,
                client.Bottom - horizontalScrollbarHeight,
                verticalScrollbarWidth,
                horizontalScrollbarHeight);

            _dpiScrollbarCorner.Visible = true;
            _dpiScrollbarCorner.BringToFront();
        }
        else
        {
            _dpiScrollbarCorner!.Visible = false;
        }
    }

    public void RefreshDpiAwareScrollbars()
    {
        // Setting bar visibility, bounds and values during a refresh can lead back here, so nested
        // calls return at once.
        if (_updatingDpiAwareScrollbars ||
            IsDisposed ||
            Disposing)
        {
            return;
        }

        if (!ShouldUseDpiAwareScrollbars())
        {
            DisableDpiAwareScrollbars();
            return;
        }

        _updatingDpiAwareScrollbars = true;

        try
        {
            EnableDpiAwareScrollbars();

            // Metrics come from GetScrollMetricForDpi, with the SystemInformation value passed as
            // the second argument.
            var verticalScrollbarWidth =
                GetScrollMetricForDpi(
                    SM_CXVSCROLL,
                    SystemInformation.VerticalScrollBarWidth);

            var horizontalScrollbarHeight =
                GetScrollMetricForDpi(
                    SM_CYHSCROLL,
                    SystemInformation.HorizontalScrollBarHeight);

            // First pass assumes there is no horizontal bar taking height.
            var needVerticalScrollbar = NeedsVerticalScrollBar(0);

            ReserveWidthForDpiAwareVerticalScrollbar(
                needVerticalScrollbar,
                verticalScrollbarWidth);

            var needHorizontalScrollbar = NeedsHorizontalScrollBar(
                needVerticalScrollbar,
                verticalScrollbarWidth);

            // A horizontal bar takes height, so the vertical need is checked again with that
            // height. Width is reserved again and the horizontal need is rechecked against the
            // result.
            if (needHorizontalScrollbar && !needVerticalScrollbar)
            {
                needVerticalScrollbar = NeedsVerticalScrollBar(horizontalScrollbarHeight);

                ReserveWidthForDpiAwareVerticalScrollbar(
                    needVerticalScrollbar,
                    verticalScrollbarWidth);

                needHorizontalScrollbar = NeedsHorizontalScrollBar(
                    needVerticalScrollbar,
                    verticalScrollbarWidth);
            }

            // Rechecks the horizontal bar with the vertical bar's width reserved.
            if (needVerticalScrollbar && !needHorizontalScrollbar)
            {
                needHorizontalScrollbar = NeedsHorizontalScrollBar(
                    true,
                    verticalScrollbarWidth);
            }

            var client = ClientRectangle;
            UpdateDpiAwareScrollbarLayout(client, verticalScrollbarWidth, horizontalScrollbarHeight, needVerticalScrollbar, needHorizontalScrollbar);

            // With no bar shown, fill columns go back through RestoreDpiAwareFillColumns and the
            // range updates are skipped.
            if (!needVerticalScrollbar && !needHorizontalScrollbar)
            {
                RestoreDpiAwareFillColumns();
                return;
            }

            UpdateVerticalScrollbarRange();
            UpdateHorizontalScrollbarRange(verticalScrollbarWidth);

            // Repaint only the separator area
            if (needVerticalScrollbar)
            {
                // This strip is exactly the line PaintDpiAwareScrollbarSeparators draws at Left -
                // 1.
                Invalidate(new Rectangle(
                    _dpiVScrollBar!.Left - 1,
                    _dpiVScrollBar.Top,
                    1,
                    _dpiVScrollBar.Height));
            }
        }
        finally
        {
            _updatingDpiAwareScrollbars = false;
        }
    }

    private void OnDpiVScrollBarValueChanged(object? sender, EventArgs e)
    {
        // Ignored during a refresh, so the Value writes in UpdateVerticalScrollbarRange do not
        // scroll the grid back.
        if (_updatingDpiAwareScrollbars ||
            _dpiVScrollBar == null ||
            RowCount == 0)
        {
            return;
        }

        var newFirstRow = Clamp(
            _dpiVScrollBar.Value,
            0,
            Math.Max(0, RowCount - 1));

        try
        {
            FirstDisplayedScrollingRowIndex = newFirstRow;
        }
        catch
        {
            // Some transient states can temporarily reject scrolling.
        }
    }

    /// <summary>
    /// No clamp here, because the bar's own Minimum and Maximum already bound Value to
    /// 0..scrollable width.
    /// </summary>
    private void OnDpiHScrollBarValueChanged(object? sender, EventArgs e)
    {
        if (_updatingDpiAwareScrollbars ||
            _dpiHScrollBar == null)
        {
            return;
        }

        HorizontalScrollingOffset = _dpiHScrollBar.Value;
    }

    /// <summary>
    /// Derived grids return true to turn on wheel scrolling by hover.
    /// </summary>
    protected virtual bool ScrollOnMouseWheelHover => false;

    /// <summary>
    /// The filter is application-wide and sees messages before they are dispatched.
    /// OnHandleDestroyed removes it again.
    /// </summary>
    private void RegisterHoverMouseWheelFilter()
    {
        if (!ScrollOnMouseWheelHover || DesignMode)
        {
            return;
        }

        _hoverMouseWheelFilter = new HoverMouseWheelFilter(this);
        Application.AddMessageFilter(_hoverMouseWheelFilter);
    }

    /// <summary>
    /// Unregisters the hover filter and clears both stored wheel deltas before the handle goes.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e)
    {
        if (_hoverMouseWheelFilter != null)
        {
            Application.RemoveMessageFilter(_hoverMouseWheelFilter);
            _hoverMouseWheelFilter = null;
        }

        _dpiVerticalWheelDelta = _dpiHorizontalWheelDelta = 0;
        base.OnHandleDestroyed(e);
    }

    /// <summary>
    /// Returns true, which consumes the message, only when ProcessHoverMouseWheel accepted it.
    /// Every other message continues as normal.
    /// </summary>
    private sealed class HoverMouseWheelFilter(AvaDataGridView grid) : IMessageFilter
    {
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WmMouseWheel ||
                !grid.IsHandleCreated ||
                grid.IsDisposed ||
                grid.Disposing ||
                !grid.Visible ||
                !grid.Enabled)
            {
                return false;
            }

            var screenPoint = GetMouseWheelScreenPoint(m);
            var clientPoint = grid.PointToClient(screenPoint);

            if (!grid.ClientRectangle.Contains(clientPoint))
            {
                return false;
            }

            Control? hovered;
            try
            {
                // Finds the control under the pointer, which may be a child such as an editing
                // control.
                hovered = FromChildHandle(WindowFromPoint(screenPoint));
            }
            catch (Exception exception) when (exception is DllNotFoundException or EntryPointNotFoundException)
            {
                // Without user32 (Mono) the grid itself counts as hovered.
                hovered = grid;
            }
            return grid.ProcessHoverMouseWheel(ref m, hovered);
        }
    }

    private static Point GetMouseWheelScreenPoint(Message message)
    {
        var value = message.LParam.ToInt64();
        // The low word is x and the high word is y, read as signed shorts so that positions left
        // of or above the primary screen stay negative, e.g. 0xFFF6 becomes -10.
        var x = unchecked((short)(value & 0xFFFF));
        var y = unchecked((short)((value >> 16) & 0xFFFF));

        return new Point(x, y);
    }

    /// <summary>
    /// Repeats the state checks, then requires the pointer to be inside the client area and over
    /// the grid or one of its children. Accepted messages become an OnMouseWheel call.
    /// </summary>
    internal bool ProcessHoverMouseWheel(ref Message message, Control? hovered)
    {
        if (message.Msg != WmMouseWheel ||
            !IsHandleCreated ||
            IsDisposed ||
            Disposing ||
            !Visible ||
            !Enabled)
        {
            return false;
        }

        var screenPoint = GetMouseWheelScreenPoint(message);
        var clientPoint = PointToClient(screenPoint);

        if (!ClientRectangle.Contains(clientPoint) ||
           (hovered != this && (hovered == null || !Contains(hovered))))
        {
            return false;
        }

        // The high word of WParam is the signed wheel delta, e.g. 120 for one notch forward and
        // -120 back.
        var delta = unchecked((short)((message.WParam.ToInt64() >> 16) & 0xFFFF));

        OnMouseWheel(new HandledMouseEventArgs(
            MouseButtons.None,
            0,
            clientPoint.X,
            clientPoint.Y,
            delta));

        // True makes the filter consume the message, so it is not also handled by whichever
        // control has focus.
        return true;
    }
    #endregion
}
