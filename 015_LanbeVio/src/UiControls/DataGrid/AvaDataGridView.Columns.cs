using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics;
using LanbeVio.Properties;

namespace LanbeVio.UiControls.DataGrid;

/// <summary>
/// Column set-up, selection by index column, user state, filter search, drag and drop, keys, the
/// no-data label and the check-box cells of the grid. Columns come from <see cref="DataTable"/>
/// (InitDataColumns) and are then described by SetColumn/SetColumnNumber/SetCheckboxColumn.
/// </summary>
public partial class AvaDataGridView
{
    private string _noDataText;
    private bool _verticalColHeaderText = true;

    /// <summary>Header texts may be drawn vertically; screens switch it off for narrow grids.</summary>
    public bool VerticalColHeaderText
    {
        get => _verticalColHeaderText;
        set => _verticalColHeaderText = value;
    }

    /// <summary>Value of the index column of the active row; setting it makes that row active.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SelectedIndex
    {
        get => _selectedIndex;
        set
        {
            _selectedIndex = value;
            if (string.IsNullOrEmpty(SelectedIndexColumn) || !Columns.Contains(SelectedIndexColumn))
                return;
            var row = GetRowPerColumnValue(SelectedIndexColumn, value);
            if (row == null)
                return;
            if (SelectionMode == AvaSelectionMode.SingleSelection)
            {
                ClearSelection();
                row.Selected = true;
                if (!_selectedRows.Contains(row))
                {
                    _selectedRows.Clear();
                    _selectedRows.Add(row);
                }
            }
            if (CurrentCell?.RowIndex != row.Index)
                SetCurrentCellToVisibleColumn(row.Index);
            // SetActiveRow raises SelectedRowChanged only when the row changed.
            SetActiveRow(row.Index);
        }
    }

    private void InitializeDefaultParameters()
    {
        _selectedRows = new List<DataGridViewRow>();
        DataTypes = new Dictionary<string, AvaDataType>();
        CellJumpInfo = new Dictionary<string, EditCellJumpInfo>();
        ActiveMap = new SortedDictionary<string, ActiveRow>();
        UnitedMap = new Dictionary<string, string>();
        _emptyColDeterminer = new Dictionary<string, string>();
        _mergeAbleColumns = new List<EditMergeAbleColumnInfo>();
        _formattingMap = new Dictionary<string, AvaDgvCellFormattingSettingsCollection>();
        _checkBoxColumns = new Dictionary<string, AvaDataGridViewCheckBoxColumn>();
        _columnSuffixes = new Dictionary<string, string>();
        _previousSelectedRowIndex = -1;
        ScaleFactor = new SizeF(1f, 1f);

        AllowUserToAddRows = false;
        AllowUserToDeleteRows = false;
        AllowUserToResizeRows = false;
        AllowUserToOrderColumns = false;
        RowHeadersVisible = false;
        BackgroundColor = SystemColors.Window;
        BorderStyle = BorderStyle.FixedSingle;
        EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

        SelectionStyle = new DataGridViewCellStyle
        {
            BackColor = SystemColors.Highlight,
            ForeColor = SystemColors.HighlightText
        };
        _selectionColorJustActive = ControlPaint.Light(SystemColors.Highlight, 0.6f);
        _selectionColorActiveAndSelected = ControlPaint.Dark(SystemColors.Highlight, 0.1f);
        SelectionMode = AvaSelectionMode.SingleSelection;
        MultiSelect = false;
    }

    #region Columns

    /// <summary>
    /// Adds the columns to <see cref="DataTable"/>: a plain name gives a text column, a name from
    /// AsDecimal/AsBool/AsColor/AsByteArray a column of that type. Existing columns stay.
    /// </summary>
    public DataTable InitDataColumns(params object[] columns)
    {
        DataTable ??= new DataTable();
        foreach (var column in columns)
        {
            var (name, type) = column switch
            {
                Tuple<string, Type> typed => (typed.Item1, typed.Item2),
                _ => (column?.ToString(), typeof(string))
            };
            if (string.IsNullOrEmpty(name) || DataTable.Columns.Contains(name))
                continue;
            DataTable.Columns.Add(name, type);
        }
        AddMissingBoundColumns();
        return DataTable;
    }

    /// <summary>
    /// The grid's column <paramref name="name"/>; a column the screen added to the table itself is
    /// bound first (Mono's grid generates none for it).
    /// </summary>
    private DataGridViewColumn GetBoundColumn(string name)
    {
        if (GetColumn(name) == null && DataTable != null && DataTable.Columns.Contains(name))
            AddMissingBoundColumns();
        return GetColumn(name);
    }

    /// <summary>
    /// The grid generates its columns from the table's new schema. On Mono it generates none, so
    /// the missing ones are added bound by name, and the grid stops generating, which would later
    /// replace them and their settings.
    /// </summary>
    private void AddMissingBoundColumns()
    {
        BindingSource?.ResetBindings(true);
        foreach (DataColumn dataColumn in DataTable.Columns)
        {
            if (Columns.Contains(dataColumn.ColumnName))
            {
                // A column kept from an earlier table is added again, so that Mono binds it to this one.
                var kept = Columns[dataColumn.ColumnName];
                if (_columnsOfEarlierTable.Remove(kept))
                {
                    var index = kept.Index;
                    Columns.Remove(kept);
                    Columns.Insert(index, kept);
                }
                continue;
            }
            // A screen that turned generating off before any column came binds its own columns, as
            // the grid then generates none.
            if (!AutoGenerateColumns && !_boundColumnsGenerated)
                continue;
            AutoGenerateColumns = false;
            _boundColumnsGenerated = true;
            Columns.Add(CreateBoundColumn(dataColumn));
        }
    }

    private static DataGridViewColumn CreateBoundColumn(DataColumn dataColumn)
    {
        DataGridViewColumn column = dataColumn.DataType == typeof(bool)
            ? new DataGridViewCheckBoxColumn()
            : dataColumn.DataType == typeof(byte[]) || typeof(Image).IsAssignableFrom(dataColumn.DataType)
                ? new DataGridViewImageColumn()
                : dataColumn.DataType == typeof(decimal)
                    ? new DataGridViewTextBoxColumn { CellTemplate = new DataGridViewDecimalTextBoxCell() }
                    : new DataGridViewTextBoxColumn();
        column.Name = column.DataPropertyName = column.HeaderText = dataColumn.ColumnName;
        column.ValueType = dataColumn.DataType;
        return column;
    }

    public DataGridViewColumn GetColumn(string name) =>
        string.IsNullOrEmpty(name) || !Columns.Contains(name) ? null : Columns[name];

    public int GetColumnIndex(string name) => GetColumn(name)?.Index ?? -1;

    public AvaDataType GetColumnDataType(string name) =>
        name != null && DataTypes.TryGetValue(name, out var type) ? type : AvaDataType.Text;

    public AvaDataType GetColumnDataType(DataGridViewColumn column) => GetColumnDataType(column?.Name);

    public AvaDataType GetColumnDataType(int columnIndex) =>
        GetColumnDataType(columnIndex >= 0 && columnIndex < Columns.Count ? Columns[columnIndex] : null);

    /// <summary>The data type of a number column with this many decimal places.</summary>
    public static AvaDataType DigitsToDataType(int digits, bool currency = false, bool percent = false)
    {
        if (percent) return AvaDataType.Percent2Digits;
        if (currency) return digits >= 3 ? AvaDataType.Euro3Digits : AvaDataType.Euro2Digits;
        return digits switch
        {
            <= 0 => AvaDataType.Number0Digits,
            1 or 2 => AvaDataType.Number2Digits,
            3 => AvaDataType.Number3Digits,
            _ => AvaDataType.Number4Digits
        };
    }

    /// <summary>
    /// Describes a column of the data table: header, data type, width (logical pixels), whether it
    /// fills the rest of the grid, is read-only, sortable, and wraps its text. The named arguments
    /// after <paramref name="wrap"/> are further names the screens use for the same settings.
    /// </summary>
    public DataGridViewColumn SetColumn(string name, string header, AvaDataType type = AvaDataType.Text, int width = 100,
        bool fill = false, bool readOnly = true, bool sortable = true, bool wrap = false,
        int? Width = null, int? defaultWidth = null, bool? visible = null, bool? isReadOnly = null,
        bool? readonlyColum = null, bool isKeyCol = false, int minWidth = 0, bool fillweight = false,
        bool isFilled = false, bool noSortWhenFloat = false, int maxChar = 0, string suffix = null)
    {
        var column = GetBoundColumn(name);
        if (column == null)
            return null;

        DataTypes[name] = type;
        column.HeaderText = header;
        column.ReadOnly = isReadOnly ?? readonlyColum ?? readOnly;
        _columnReadOnlyMap[name] = column.ReadOnly;
        column.SortMode = sortable && !(noSortWhenFloat && fill)
            ? DataGridViewColumnSortMode.Automatic
            : DataGridViewColumnSortMode.NotSortable;
        if (minWidth > 0)
            column.MinimumWidth = AvaLayout.Scale(minWidth, this);
        var logicalWidth = Width ?? defaultWidth ?? (minWidth > 0 && width == 100 ? minWidth : width);
        column.Width = Math.Max(column.MinimumWidth, AvaLayout.Scale(logicalWidth, this));
        // A fill column keeps its width as the least it shrinks to, so it stays readable when the
        // other columns take the grid's whole width (the grid scrolls sideways then).
        if ((fill || fillweight || isFilled) && minWidth <= 0)
            column.MinimumWidth = column.Width;
        column.AutoSizeMode = fill || fillweight || isFilled
            ? DataGridViewAutoSizeColumnMode.Fill
            : DataGridViewAutoSizeColumnMode.None;
        if (wrap)
            column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        if (maxChar > 0 && column is DataGridViewTextBoxColumn textColumn)
            textColumn.MaxInputLength = maxChar;
        if (!string.IsNullOrEmpty(suffix))
            _columnSuffixes[name] = suffix;
        if (isKeyCol)
            SelectedIndexColumn = name;
        if (visible.HasValue)
            SetColumnVisibility(name, visible.Value);
        if (type.IsNumberType())
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        else if (type == AvaDataType.Img)
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        RememberColumnLogicalWidth(column);
        return column;
    }

    /// <summary>
    /// A number column: <paramref name="width"/> counts characters, the values are right-aligned
    /// by default and shown with <paramref name="suffix"/>.
    /// </summary>
    public DataGridViewColumn SetColumnNumber(string name, string header, AvaDataType type = AvaDataType.Number2Digits,
        int width = 10, bool readOnly = true,
        DataGridViewContentAlignment columnAlignment = DataGridViewContentAlignment.MiddleRight,
        bool sortable = true, bool fill = false, string suffix = "")
    {
        var column = SetColumn(name, header, type, CharsToLogicalWidth(width), fill, readOnly, sortable, suffix: suffix);
        if (column != null)
            column.DefaultCellStyle.Alignment = columnAlignment;
        return column;
    }

    /// <summary>
    /// A column as wide as the widest of <paramref name="widthSamples"/>, the texts it is sized for.
    /// </summary>
    public DataGridViewColumn SetColumn(string name, string header, AvaDataType type, string[] widthSamples,
        bool fill = false, bool readOnly = true, bool sortable = true, bool wrap = false)
        => SetColumn(name, header, type, SamplesToLogicalWidth(widthSamples), fill, readOnly, sortable, wrap);

    /// <summary>
    /// A right-aligned number column, <paramref name="width"/> in characters.
    /// </summary>
    public DataGridViewColumn SetColumnNumber(string name, string header, AvaDataType type, int width, bool readOnly, bool sortable)
        => SetColumnNumber(name, header, type, width, readOnly, DataGridViewContentAlignment.MiddleRight, sortable);

    /// <summary>
    /// Sets the width to the widest of <paramref name="width"/> (logical pixels) and the sample texts;
    /// with <paramref name="fitHeader"/> the header text counts as a sample too.
    /// </summary>
    public void SetColumnWidth(string name, int width, string[] widthSamples, bool fitHeader)
    {
        var column = GetColumn(name);
        if (column == null)
            return;
        var samples = (widthSamples ?? []).ToList();
        if (fitHeader)
            samples.Add(column.HeaderText);
        SetColumnWidth(name, Math.Max(width, samples.Count > 0 ? SamplesToLogicalWidth(samples.ToArray()) : 0));
    }

    /// <summary>Keeps the column in view while the grid scrolls sideways.</summary>
    public void SetColumnFrozen(string name, bool frozen)
    {
        var column = GetColumn(name);
        if (column != null)
            column.Frozen = frozen;
    }

    /// <summary>Rows cannot be selected.</summary>
    public void SetNoSelection()
    {
        MultiSelect = false;
        SelectionMode = AvaSelectionMode.NoSelection;
    }

    private int SamplesToLogicalWidth(string[] samples) =>
        Math.Max(20, (int)Math.Ceiling((samples ?? []).Select(x => TextRenderer.MeasureText(x ?? "", Font).Width).DefaultIfEmpty(0).Max()
            / Math.Max(0.01f, GetCurrentDpiScale())) + 8);

    // The digits are measured as one text: the text's padding counts once, not once a digit (that
    // made number columns about twice as wide under Mono, and the fill column had no room left).
    private int CharsToLogicalWidth(int chars) => SamplesToLogicalWidth([new string('0', Math.Max(0, chars))]);

    /// <summary>The columns whose cells may span the given number of rows (-1: any).</summary>
    public void SetMergeableColumns(List<EditMergeAbleColumnInfo> columns)
    {
        _mergeAbleColumns = columns ?? new List<EditMergeAbleColumnInfo>();
    }

    /// <summary>Hidden columns carry data (keys, flags) but are never shown.</summary>
    public void SetHiddenColumn(string name)
    {
        _hiddenColumns.Add(name);
        var column = GetColumn(name);
        if (column != null)
            column.Visible = false;
    }

    public bool GetColumnVisibility(string name) => GetColumn(name)?.Visible ?? false;

    public void SetColumnVisibility(string name, bool visible = true)
    {
        var column = GetBoundColumn(name);
        if (column == null || _hiddenColumns.Contains(name) && visible)
            return;
        column.Visible = visible;
    }

    /// <summary>
    /// Sets a column read-only or editable; with <paramref name="remember"/> the state is also kept
    /// as the column's own, which RestoreUserState and new rows go back to.
    /// </summary>
    public void SetColumnReadOnly(string name, bool readOnly = true, bool remember = false)
    {
        var column = GetColumn(name);
        if (column == null)
            return;
        column.ReadOnly = readOnly;
        if (remember || !_columnReadOnlyMap.ContainsKey(name))
            _columnReadOnlyMap[name] = readOnly;
    }

    public void SetColumnMaxInputLength(string name, int maxLength)
    {
        if (GetColumn(name) is DataGridViewTextBoxColumn column)
            column.MaxInputLength = maxLength;
    }

    public void SetColumnHeaderText(string name, string text)
    {
        var column = GetColumn(name);
        if (column != null)
            column.HeaderText = text;
    }

    public void SetColumnToolTip(string name, string toolTip)
    {
        var column = GetColumn(name);
        if (column != null)
            column.ToolTipText = toolTip;
    }

    /// <summary>The cells of the column show their full text as tooltip while hovered.</summary>
    public void SetColumnHoverToolTip(string name, bool enabled = true)
    {
        if (enabled) _hoverToolTipColumns.Add(name);
        else _hoverToolTipColumns.Remove(name);
        ShowCellToolTips = _hoverToolTipColumns.Count > 0 || !_headerOnlyToolTips;
    }

    public void SetColumnWidth(string name, int width)
    {
        var column = GetColumn(name);
        if (column == null)
            return;
        column.Width = AvaLayout.Scale(width, this);
        RememberColumnLogicalWidth(column);
    }

    public void SetColumnWrap(string name, bool wrap = true)
    {
        var column = GetColumn(name);
        if (column == null)
            return;
        column.DefaultCellStyle.WrapMode = wrap ? DataGridViewTriState.True : DataGridViewTriState.False;
        if (wrap)
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
    }

    public void SetColumnContentAlignment(string name, DataGridViewContentAlignment alignment)
    {
        var column = GetColumn(name);
        if (column != null)
            column.DefaultCellStyle.Alignment = alignment;
    }

    public void SetColumnPadding(string name, int padding)
    {
        var column = GetColumn(name);
        if (column != null)
            column.DefaultCellStyle.Padding = AvaLayout.Scale(new Padding(padding), this);
    }

    /// <summary>Narrow columns get a smaller header font, so their header text fits.</summary>
    public void AdjustSmallColumnHeaders(params string[] names)
    {
        foreach (var column in names.Select(GetColumn).Where(c => c != null))
            column.HeaderCell.Style.Font = new Font(Font.FontFamily, Math.Max(6f, Font.Size - 1.5f), Font.Style);
    }

    /// <summary>Drops the styles set on single cells, so rows and columns show their own again.</summary>
    public void CleanStyles()
    {
        foreach (DataGridViewRow row in Rows)
            foreach (DataGridViewCell cell in row.Cells)
                if (cell.HasStyle)
                    cell.Style = null;
    }

    /// <summary>
    /// Forgets the columns' settings and the active map, so the grid can be set up anew; the table's
    /// columns stay (the screens call it between InitDataColumns and SetColumn).
    /// </summary>
    public void ResetSettings()
    {
        foreach (var checkBoxColumn in _checkBoxColumns.Values)
            checkBoxColumn.Dispose();
        _checkBoxColumns.Clear();
        _hiddenColumns.Clear();
        _columnReadOnlyMap.Clear();
        _columnSuffixes.Clear();
        _emptyColDeterminer.Clear();
        _formattingMap.Clear();
        DataTypes.Clear();
        ActiveMap.Clear();
        ColActive = null;
        _selectedRows.Clear();
        _selectedIndex = null;
    }

    /// <summary>
    /// A check-box column: the first one is the active column whose rows SetRowActive sets (each row
    /// on its own); <paramref name="level"/> above 0 makes it the active column of a
    /// hierarchy that deep (children follow their parent, parents show whether all children agree);
    /// <paramref name="header"/> puts a check box into the header that sets all rows.
    /// </summary>
    public void SetCheckboxColumn(string name, bool triState = false, int level = 0, bool readOnly = false,
        string rowKey = null, string headerText = "", int width = 40, bool header = false, bool labelledHeader = false,
        bool enabled = true, bool allowSort = false)
    {
        var column = GetBoundColumn(name);
        if (column == null)
            return;
        DataTypes[name] = AvaDataType.Bool;
        column.HeaderText = headerText ?? "";
        column.Width = AvaLayout.Scale(width, this);
        column.ReadOnly = readOnly || !enabled;
        _columnReadOnlyMap[name] = column.ReadOnly;
        column.SortMode = allowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        if (column is DataGridViewCheckBoxColumn checkBoxColumn)
            checkBoxColumn.ThreeState = triState;
        if (level > 0 || ColActive == null)
        {
            ColActive = name;
            MaxActiveLevel = level;
            ActiveMapHierarchical = level > 0;
        }
        RememberColumnLogicalWidth(column);

        if (_checkBoxColumns.TryGetValue(name, out var previous))
            previous.Dispose();
        _checkBoxColumns[name] = new AvaDataGridViewCheckBoxColumn(this, name, triState, header, readOnly || !enabled, rowKey, labelledHeader);
        EnsureRowHeightForCheckboxes(name);
    }

    /// <summary>The screens' other order of the same settings: header, width, tri-state, read-only, row key.</summary>
    public void SetCheckboxColumn(string name, string headerText, int width, bool triState, bool readOnly, string rowKey) =>
        SetCheckboxColumn(name, triState, 0, readOnly, rowKey, headerText, width);

    /// <summary>
    /// Turns a column into a combo box column offering <paramref name="items"/>; with
    /// <paramref name="emptyColumn"/> the cell only offers a choice while that column has a value.
    /// </summary>
    public DataGridViewComboBoxColumn SetComboboxColumn(string name, IEnumerable<object> items, string emptyColumn = null, bool readOnly = false)
    {
        var old = GetColumn(name);
        if (old == null)
            return null;
        var column = new DataGridViewComboBoxColumn
        {
            Name = old.Name,
            DataPropertyName = old.DataPropertyName,
            HeaderText = old.HeaderText,
            Width = old.Width,
            ReadOnly = readOnly,
            DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
            FlatStyle = FlatStyle.Flat
        };
        foreach (var item in items ?? Enumerable.Empty<object>())
            column.Items.Add(item);
        var index = old.Index;
        Columns.RemoveAt(index);
        Columns.Insert(index, column);
        if (!string.IsNullOrEmpty(emptyColumn))
            _emptyColDeterminer[name] = emptyColumn;
        return column;
    }

    /// <summary>
    /// Turns a column into a button column with the caption <paramref name="buttonText"/>; the
    /// button only reacts while <paramref name="emptyColumn"/> has a value.
    /// </summary>
    public DataGridViewButtonColumn SetButtonColumn(string name, string header, int width, string emptyColumn = null, string buttonText = null)
    {
        var old = GetColumn(name);
        if (old == null)
            return null;
        var column = new DataGridViewButtonColumn
        {
            Name = old.Name,
            DataPropertyName = old.DataPropertyName,
            HeaderText = header,
            Width = AvaLayout.Scale(width, this),
            Text = buttonText,
            UseColumnTextForButtonValue = buttonText != null,
            SortMode = DataGridViewColumnSortMode.NotSortable
        };
        var index = old.Index;
        Columns.RemoveAt(index);
        Columns.Insert(index, column);
        if (!string.IsNullOrEmpty(emptyColumn))
            _emptyColDeterminer[name] = emptyColumn;
        RememberColumnLogicalWidth(column);
        return column;
    }

    public bool IsColIndexOneOfColumns(int columnIndex, params string[] names) =>
        columnIndex >= 0 && columnIndex < Columns.Count && names.Contains(Columns[columnIndex].Name);

    private static bool IsFillColumn(DataGridViewColumn column) =>
        column != null && column.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill;

    #endregion

    #region Rows and cells

    /// <summary>The first row whose cell in <paramref name="column"/> shows <paramref name="value"/>.</summary>
    public DataGridViewRow GetRowPerColumnValue(string column, object value)
    {
        if (value == null || GetColumn(column) == null)
            return null;
        var text = value.ToString();
        return Rows.Cast<DataGridViewRow>().FirstOrDefault(r =>
            string.Equals(r.Cells[column].Value?.ToString(), text, StringComparison.InvariantCultureIgnoreCase));
    }

    public string GetSafeCellStringValue(string column, int rowIndex) =>
        FormUtils.GetSafeCellStringValue(this, column, rowIndex);

    /// <summary>
    /// Fills a price from the row's price-part columns (in order) and returns it; an empty or
    /// missing cell counts as 0.
    /// </summary>
    public PreisClass SetPreisFromDgvColumns(int rowIndex, IEnumerable<string> columns)
    {
        var preis = new PreisClass();
        var i = 1;
        foreach (var column in columns)
        {
            if (GetColumn(column) != null)
                preis.SetPreisanteil(i, GetDecimalValue(GetColumn(column).Index, rowIndex));
            i++;
        }
        return preis;
    }

    /// <summary>Reads a check-box cell: true, false, or null for an empty or indeterminate cell.</summary>
    public static bool? CellValueToBool(object value) => value switch
    {
        bool b => b,
        CheckState state => state == CheckState.Indeterminate ? null : state == CheckState.Checked,
        string s when bool.TryParse(s, out var parsed) => parsed,
        _ => null
    };

    /// <summary>
    /// Makes the row of <paramref name="id"/> the current data item of the binding source; false
    /// when no row has that index.
    /// </summary>
    protected virtual bool SetCurrentDataItem(string id)
    {
        var row = string.IsNullOrEmpty(SelectedIndexColumn) ? null : GetRowPerColumnValue(SelectedIndexColumn, id);
        if (row == null || BindingSource == null || row.Index >= BindingSource.Count)
            return false;
        _bindingItemChangedIndex = row.Index;
        BindingSource.Position = row.Index;
        return true;
    }

    /// <summary>The key of the united row that <paramref name="key"/> belongs to (UnitedMap), or the key itself.</summary>
    protected string KeyToUnitedKey(string key) =>
        key != null && UnitedMap != null && UnitedMap.TryGetValue(key, out var united) ? united : key;

    /// <summary>The first original key that belongs to the united row <paramref name="unitedKey"/>, or the key itself.</summary>
    protected string UnitedKeyToKey(string unitedKey) =>
        UnitedMap?.FirstOrDefault(entry => entry.Value == unitedKey).Key ?? unitedKey;

    /// <summary>Writes the active state of <paramref name="id"/> from the active map into its row.</summary>
    protected virtual void UpdateCurrentRow(string id)
    {
        if (string.IsNullOrEmpty(ColActive) || !ActiveMap.TryGetValue(id, out var activeRow))
            return;
        var row = GetRowPerColumnValue(SelectedIndexColumn, id);
        if (row == null)
            return;
        if (row.DataBoundItem is DataRowView view)
            view.Row[ColActive] = activeRow.Active.HasValue ? activeRow.Active.Value : DBNull.Value;
        row.Cells[ColActive].Value = activeRow.Active.HasValue ? activeRow.Active.Value : DBNull.Value;
        InvalidateRow(row.Index);
    }

    /// <summary>After the active state changed, the header check boxes show the new state.</summary>
    protected virtual void OnAfterActiveChanged()
    {
        foreach (var checkBoxColumn in _checkBoxColumns.Values)
            checkBoxColumn.UpdateHeader();
    }

    internal void OnCellCheckBoxCheckChanged(DataGridViewCellEventArgs e) => CellCheckBoxCheckChanged?.Invoke(this, e);

    /// <summary>
    /// Check-box cells of rows without a value in the column's row key show as read-only and
    /// empty; the others take the column's read-only state.
    /// </summary>
    internal void CreateCheckboxCells()
    {
        foreach (var checkBoxColumn in _checkBoxColumns.Values)
        {
            var column = GetColumn(checkBoxColumn.Column);
            if (column == null)
                continue;
            foreach (DataGridViewRow row in Rows)
            {
                var cell = row.Cells[column.Index];
                var hasKey = string.IsNullOrEmpty(checkBoxColumn.RowKeyColumn)
                             || !string.IsNullOrEmpty(row.Cells[checkBoxColumn.RowKeyColumn].Value?.ToString());
                cell.ReadOnly = checkBoxColumn.ReadOnly || !hasKey;
            }
        }
    }

    /// <summary>Rows are at least as high as a check box at the current DPI plus its padding.</summary>
    private void EnsureRowHeightForCheckboxes(string column)
    {
        if (_checkBoxColumns == null || _checkBoxColumns.Count == 0 || column != null && !_checkBoxColumns.ContainsKey(column))
            return;
        var minimum = AvaLayout.Scale(CheckBoxLogicalGlyphSize + CheckBoxVerticalPadding, this);
        if (RowTemplate.Height < minimum)
            RowTemplate.Height = minimum;
        foreach (DataGridViewRow row in Rows)
            if (!row.IsNewRow && row.Height < minimum)
                row.Height = minimum;
    }

    private void RepositionHeaderCheckBoxes()
    {
        if (_checkBoxColumns == null)
            return;
        foreach (var checkBoxColumn in _checkBoxColumns.Values)
            checkBoxColumn.RepositionHeader();
    }

    #endregion

    #region Selection and user state

    /// <summary>
    /// Single selection of a row, <paramref name="column"/> holding each row's index; a click makes
    /// the row current (SetActiveRow). Without <paramref name="fullRowSelect"/> only the cell shows selected.
    /// </summary>
    public void SetSingleSelect(string column, bool fullRowSelect = true)
    {
        SelectedIndexColumn = column;
        MultiSelect = false;
        SelectionMode = AvaSelectionMode.SingleSelection;
        if (!fullRowSelect)
            base.SelectionMode = DataGridViewSelectionMode.CellSelect;
    }

    /// <summary>
    /// Multiple rows can be selected; with <paramref name="pressControl"/> a plain click replaces
    /// the selection and Ctrl+click adds to it, without it every click toggles.
    /// </summary>
    public void SetMultiSelect(string column, bool pressControl = true)
    {
        SelectedIndexColumn = column;
        _pressControlForMultiSelect = pressControl;
        MultiSelect = false;
        SelectionMode = AvaSelectionMode.MultiSelection;
    }

    /// <summary>
    /// Selects the rows whose index column holds one of <paramref name="indexes"/> and makes the
    /// first of them active.
    /// </summary>
    public void SelectIndexes(List<string> indexes)
    {
        if (string.IsNullOrEmpty(SelectedIndexColumn))
            return;
        var rows = Rows.Cast<DataGridViewRow>()
            .Where(r => indexes.Contains(r.Cells[SelectedIndexColumn].Value?.ToString())).ToList();
        if (rows.Count == 0)
            return;
        if (SelectionMode == AvaSelectionMode.MultiSelection)
            ClearRowSelectionMulti();
        else
            ClearSelection();
        SetCurrentCellToVisibleColumn(rows[0].Index);
        foreach (var row in rows)
        {
            SelectRowInternal(row.Index);
            PerformFormat(row);
        }
        SetActiveRow(rows[0].Index);
    }

    /// <summary>Makes the first row active; false when the grid has no rows.</summary>
    public bool SelectFirstRow() => SelectRowAt(0);

    public bool SelectLastRow() => SelectRowAt(Rows.Count - 1);

    private bool SelectRowAt(int rowIndex)
    {
        if (rowIndex < 0 || rowIndex >= Rows.Count)
            return false;
        if (SelectionMode == AvaSelectionMode.MultiSelection)
            CleanSelection();
        else
            ClearSelection();
        SetCurrentCellToVisibleColumn(rowIndex);
        SelectRowInternal(rowIndex);
        SetActiveRow(rowIndex);
        PerformFormat(Rows[rowIndex]);
        return true;
    }

    /// <summary>Keeps selection, current cell, sorting and scroll position, for RestoreUserState.</summary>
    public AvaDataGridUserState StoreUserState(AvaDataGridUserState.RMode mode = AvaDataGridUserState.RMode.Index)
    {
        var state = new AvaDataGridUserState
        {
            RestoreMode = mode,
            StoredRow = CurrentCell?.RowIndex ?? -1,
            StoredCol = CurrentCell?.ColumnIndex ?? -1,
            StoredIndex = _selectedIndex,
            StoredIndexes = string.IsNullOrEmpty(SelectedIndexColumn)
                ? []
                : SelectedRowsMulti.Select(r => r.Cells[SelectedIndexColumn].Value?.ToString()).ToList(),
            StoredScrollingRowsAbove = FirstDisplayedScrollingRowIndex,
            SortedColumn = SortedColumn?.Name,
            SortDirection = SortOrder,
            HorizontalOffset = HorizontalScrollingOffset
        };
        if (FirstDisplayedScrollingRowIndex >= 0 && !string.IsNullOrEmpty(SelectedIndexColumn))
        {
            state.FirstDisplayedIndex = GetIndex(FirstDisplayedScrollingRowIndex);
            state.FirstDisplayedFallbackRow = FirstDisplayedScrollingRowIndex;
        }
        RecentUserState = state;
        return state;
    }

    /// <summary>Restores what StoreUserState kept; without a state the last stored one.</summary>
    public void RestoreUserState(AvaDataGridUserState state = null)
    {
        state ??= RecentUserState;
        if (state == null || Rows.Count == 0)
            return;

        if (!string.IsNullOrEmpty(state.SortedColumn) && GetColumn(state.SortedColumn) is { } sortColumn
            && state.SortDirection != SortOrder.None && sortColumn.SortMode != DataGridViewColumnSortMode.NotSortable)
            Sort(sortColumn, state.SortDirection == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);

        switch (state.RestoreMode)
        {
            case AvaDataGridUserState.RMode.Index:
                var row = GetRowPerColumnValue(SelectedIndexColumn, state.StoredIndex);
                if (row != null)
                    SelectedIndex = state.StoredIndex;
                else
                    SelectRowAt(Math.Min(Math.Max(0, state.StoredRow), Rows.Count - 1));
                if (SelectionMode == AvaSelectionMode.MultiSelection)
                    foreach (var index in state.StoredIndexes)
                        if (GetRowPerColumnValue(SelectedIndexColumn, index) is { } selected && !_selectedRows.Contains(selected))
                        {
                            _selectedRows.Add(selected);
                            PerformFormat(selected);
                        }
                break;
            case AvaDataGridUserState.RMode.Cell:
                var rowIndex = Math.Min(Math.Max(0, state.StoredRow), Rows.Count - 1);
                var colIndex = state.StoredCol >= 0 && state.StoredCol < Columns.Count && Columns[state.StoredCol].Visible
                    ? state.StoredCol
                    : -1;
                if (colIndex >= 0 && Rows[rowIndex].Visible)
                    CurrentCell = this[colIndex, rowIndex];
                else
                    SetCurrentCellToVisibleColumn(rowIndex);
                SetActiveRow(rowIndex);
                break;
        }

        var firstRow = state.FirstDisplayedIndex != null
            ? GetRowPerColumnValue(SelectedIndexColumn, state.FirstDisplayedIndex)?.Index ?? state.FirstDisplayedFallbackRow
            : state.StoredScrollingRowsAbove;
        if (firstRow >= 0 && firstRow < Rows.Count && Rows[firstRow].Visible)
            FirstDisplayedScrollingRowIndex = firstRow;
        if (state.HorizontalOffset >= 0)
            HorizontalScrollingOffset = state.HorizontalOffset;
    }

    /// <summary>Tells the grid that the position tree selected another row; the grid shows it.</summary>
    public void UpdateTreeNav()
    {
        if (!string.IsNullOrEmpty(_selectedIndex))
            SelectedIndex = _selectedIndex;
        UpdateThroughTreeNav?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Asks the current cell to validate; false keeps the user in the cell.</summary>
    private bool CallValidation(bool endEdit)
    {
        if (SuspendCellValidation || CurrentCell == null || !IsCurrentCellInEditMode)
            return true;
        var valid = CommitEdit(DataGridViewDataErrorContexts.Commit);
        if (valid && endEdit)
            valid = EndEdit();
        return valid;
    }

    #endregion

    #region Filter search, drag and drop, export, no-data label

    /// <summary>
    /// Connects a filter box: rows whose text in <paramref name="columns"/> contains the filter
    /// text stay visible, and "next" jumps to the next match.
    /// </summary>
    public void InitFilterSearch(FilterControl filterControl, params string[] columns)
    {
        _filterControl = filterControl;
        _filterColumns = columns;
        _filterSearchMap = new Dictionary<string, DataRow>();
        _filterLastSearchResult = -1;
        filterControl.FilterTextChanged += (_, e) => ApplyFilter(e.Value);
        filterControl.ButtonNextPressed += (_, _) => SelectNextFilterMatch();
    }

    public void ResetFilterSearchMap()
    {
        _filterSearchMap?.Clear();
        _filterLastSearchResult = -1;
    }

    private string DataRowToSearchString(DataRow dr) =>
        string.Join("\u001f", (_filterColumns ?? []).Where(c => dr.Table.Columns.Contains(c)).Select(c => dr[c]?.ToString() ?? ""))
        + "\u001e" + string.Join("|", dr.ItemArray.Select(o => o?.ToString()));

    private bool RowFitsFilter(DataGridViewRow row) =>
        _filterControl == null || _filterControl.FilterFits((_filterColumns ?? [])
            .Where(c => GetColumn(c) != null).Select(c => row.Cells[c].FormattedValue?.ToString() ?? "").ToArray());

    private void ApplyFilter(string text)
    {
        if (BindingSource != null && BindingSource.IsBindingSuspended)
            return;
        CurrencyManager manager = BindingContext != null && DataSource != null
            ? (CurrencyManager)BindingContext[DataSource]
            : null;
        manager?.SuspendBinding();
        try
        {
            foreach (DataGridViewRow row in Rows)
            {
                if (row.IsNewRow) continue;
                var fits = string.IsNullOrEmpty(text) || RowFitsFilter(row);
                if (!fits && CurrentCell?.RowIndex == row.Index)
                    CurrentCell = null;
                row.Visible = fits;
            }
        }
        finally
        {
            manager?.ResumeBinding();
        }
        _filterLastSearchResult = -1;
        UpdateNoDataLabelBounds();
    }

    private void SelectNextFilterMatch()
    {
        for (var step = 1; step <= Rows.Count; step++)
        {
            var index = (_filterLastSearchResult + step) % Rows.Count;
            if (!Rows[index].Visible || !RowFitsFilter(Rows[index]))
                continue;
            _filterLastSearchResult = index;
            SelectRowAt(index);
            return;
        }
    }

    /// <summary>
    /// Rows can be dragged up and down; the drag label shows <paramref name="contentColumn"/> and
    /// <paramref name="isDragAllowed"/> decides per row. DragOperation reports the dropped rows
    /// and the direction (-1 up, 1 down).
    /// </summary>
    public void InitDragAndDrop(string contentColumn, Func<object, int, bool> isDragAllowed = null, bool multiRow = false)
    {
        _dragLabelContentCol = contentColumn;
        _isDragAllowed = isDragAllowed;
        if (multiRow && SelectionMode != AvaSelectionMode.MultiSelection && !string.IsNullOrEmpty(SelectedIndexColumn))
            SetMultiSelect(SelectedIndexColumn, true);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        if (_dragLabel == null)
            return;
        _dragLabel.Parent = null;
        _dragLabel.Dispose();
        _dragLabel = null;
        var target = HitTest(e.X, e.Y).RowIndex;
        var source = _dragRow;
        _dragRow = -1;
        if (target < 0 || source < 0 || target == source)
            return;
        var rows = SelectedRowsMulti.Count > 0 ? SelectedRowsMulti.Select(r => r.Index).ToList() : [source];
        DragOperation?.Invoke(this, new DragHandlerEventArgs(rows, target < source ? -1 : 1));
    }

    /// <summary>Adds Excel and CSV export of the grid to its context menu, titled <paramref name="title"/>.</summary>
    public void InitExportOutput(DataControl dc, string title)
    {
        _excelExport ??= new ExcelExport(dc, this, title);
        _csvExport ??= new CsvExport(dc, this, title);
        _contextMenuStrip ??= new ContextMenuStrip();
        _contextMenuStrip.Items.Add(Resources.ExcelExport, null, (_, _) => _excelExport.Export());
        _contextMenuStrip.Items.Add(Resources.CSVExport, null, (_, _) => _csvExport.Export());
        ContextMenuStrip = _contextMenuStrip;
    }

    /// <summary>Shows <paramref name="text"/> in the middle of the grid while it has no visible rows.</summary>
    public void SetNoDataLabel(string text)
    {
        _noDataText = text;
        if (_noDataLabel == null)
        {
            _noDataLabel = new Label
            {
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = SystemColors.GrayText,
                BackColor = BackgroundColor
            };
            Controls.Add(_noDataLabel);
            RowsAdded += (_, _) => UpdateNoDataLabelBounds();
            RowsRemoved += (_, _) => UpdateNoDataLabelBounds();
            DataBindingComplete += (_, _) => UpdateNoDataLabelBounds();
        }
        _noDataLabel.Text = text;
        SyncNoDataLabelFont();
        UpdateNoDataLabelBounds();
    }

    private void SyncNoDataLabelFont()
    {
        if (_noDataLabel != null)
            _noDataLabel.Font = Font;
    }

    protected void UpdateNoDataLabelBounds()
    {
        if (_noDataLabel == null)
            return;
        var empty = !Rows.Cast<DataGridViewRow>().Any(r => r.Visible && !r.IsNewRow);
        _noDataLabel.Visible = empty && !string.IsNullOrEmpty(_noDataText);
        if (!_noDataLabel.Visible)
            return;
        var top = ColumnHeadersVisible ? ColumnHeadersHeight : 0;
        _noDataLabel.Bounds = new Rectangle(0, top, ClientSize.Width, Math.Max(0, ClientSize.Height - top));
    }

    #endregion

    #region Column visibility menu

    /// <summary>
    /// A right click on the column headers offers the entries of <see cref="ContextMenuItems"/>:
    /// each shows or hides its columns.
    /// </summary>
    protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
    {
        base.OnColumnHeaderMouseClick(e);
        if (e.Button != MouseButtons.Right || ContextMenuItems == null || ContextMenuItems.Count == 0)
            return;
        var menu = new ContextMenuStrip();
        foreach (var entry in ContextMenuItems.Entries)
        {
            var columns = entry.RelatedColumns.Where(c => GetColumn(c) != null).ToList();
            if (columns.Count == 0)
                continue;
            var item = new ToolStripMenuItem(entry.Text) { Name = entry.Name, CheckOnClick = true, Checked = columns.Any(GetColumnVisibility) };
            item.CheckedChanged += (_, _) =>
            {
                foreach (var column in columns)
                    SetColumnVisibility(column, item.Checked);
                ColumnVisibilityChanged?.Invoke(this, new EventArgsTyped<ToolStripMenuItem>(item));
                OnContextMenuVisibilityChanged();
            };
            menu.Items.Add(item);
        }
        var rect = GetCellDisplayRectangle(e.ColumnIndex, -1, false);
        menu.Show(this, new Point(rect.Left + e.X, rect.Top + e.Y));
    }

    /// <summary>Called after the column menu showed or hid columns.</summary>
    protected virtual void OnContextMenuVisibilityChanged()
    {
    }

    #endregion

    #region Keys

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (!_suspendKeyboardEvent && !IsCurrentCellInEditMode)
        {
            EventHandler handler = keyData switch
            {
                Keys.Delete => DeleteKeyPressed,
                Keys.Control | Keys.C => CopyKeyPressed,
                Keys.Control | Keys.X => CutKeyPressed,
                Keys.Control | Keys.V => PasteKeyPressed,
                _ => null
            };
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
                return true;
            }

            if (keyData == Keys.Enter && CurrentCell != null)
            {
                EnterPressed?.Invoke(this, new DataGridViewCellEventArgs(CurrentCell.ColumnIndex, CurrentCell.RowIndex));
                return true;
            }
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>The grid moves its current cell on a navigation key here; the active row follows it.</summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        var before = CurrentCell?.RowIndex ?? -1;
        base.OnKeyDown(e);
        var after = CurrentCell?.RowIndex ?? -1;
        if (after != before && after >= 0 && e.KeyData is Keys.Up or Keys.Down or Keys.PageUp or Keys.PageDown or Keys.Home or Keys.End)
        {
            _fromKeyboardArrowKeys = true;
            if (SelectionMode == AvaSelectionMode.SingleSelection)
            {
                _selectedRows.Clear();
                _selectedRows.Add(Rows[after]);
            }
            SetActiveRow(after);
            KeyboardRowChanged?.Invoke(this, new DataGridViewCellEventArgs(CurrentCell.ColumnIndex, after));
            _fromKeyboardArrowKeys = false;
        }
    }

    #endregion

    #region Cell formatting

    protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
    {
        base.OnCellFormatting(e);
        if (e.ColumnIndex < 0 || e.RowIndex < 0 || e.Value == null || e.Value == DBNull.Value)
            return;
        var name = Columns[e.ColumnIndex].Name;
        var type = GetColumnDataType(name);
        string text = null;
        if (type.IsNumberType() && TryGetDecimal(e.Value, out var number))
        {
            text = type switch
            {
                AvaDataType.Number0Digits => number.ToString("N0", CultureInfo.CurrentCulture),
                AvaDataType.Number3Digits => number.ToString("N3", CultureInfo.CurrentCulture),
                AvaDataType.Number4Digits => number.ToString("N4", CultureInfo.CurrentCulture),
                AvaDataType.Euro3Digits => number.ToString("N3", CultureInfo.CurrentCulture),
                AvaDataType.Percent2Digits => number.ToString("N2", CultureInfo.CurrentCulture) + " %",
                _ => number.ToString("N2", CultureInfo.CurrentCulture)
            };
        }
        if (_columnSuffixes.TryGetValue(name, out var suffix) && !string.IsNullOrEmpty(suffix))
            text = (text ?? e.Value.ToString()) + suffix;
        if (text != null)
        {
            e.Value = text;
            e.FormattingApplied = true;
        }
        if (_hoverToolTipColumns.Contains(name))
            Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = e.Value?.ToString();
    }

    private static bool TryGetDecimal(object value, out decimal number)
    {
        switch (value)
        {
            case decimal d: number = d; return true;
            case int i: number = i; return true;
            case long l: number = l; return true;
            case double db: number = (decimal)db; return true;
            case float f: number = (decimal)f; return true;
            default:
                return decimal.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out number);
        }
    }

    #endregion

    #region DPI-aware scrollbars

    /// <summary>
    /// The grid's own scrollbars keep the system size of the first monitor; the DPI-aware
    /// replacements are only used on Windows with a scale other than the system one.
    /// </summary>
    private bool ShouldUseDpiAwareScrollbars() =>
        Environment.OSVersion.Platform == PlatformID.Win32NT
        && Math.Abs(GetCurrentDpiScale() - AvaLayout.SystemDpiScale) > 0.01f
        && ScrollBars != ScrollBars.None;

    private void InitializeDpiAwareScrollbars()
    {
        _dpiVScrollBar = new VScrollBar { Visible = false };
        _dpiHScrollBar = new HScrollBar { Visible = false };
        _dpiScrollbarCorner = new Panel { Visible = false, BackColor = SystemColors.Control };
        _dpiVScrollBar.ValueChanged += OnDpiVScrollBarValueChanged;
        _dpiHScrollBar.ValueChanged += OnDpiHScrollBarValueChanged;
    }

    private void EnableDpiAwareScrollbars()
    {
        if (_dpiAwareScrollbarsActive)
            return;
        _scrollBarsBeforeDpiPatch = ScrollBars;
        ScrollBars = ScrollBars.None;
        Controls.Add(_dpiVScrollBar);
        Controls.Add(_dpiHScrollBar);
        Controls.Add(_dpiScrollbarCorner);
        _dpiAwareScrollbarsActive = true;
    }

    private void DisableDpiAwareScrollbars()
    {
        if (!_dpiAwareScrollbarsActive)
            return;
        Controls.Remove(_dpiVScrollBar);
        Controls.Remove(_dpiHScrollBar);
        Controls.Remove(_dpiScrollbarCorner);
        ScrollBars = _scrollBarsBeforeDpiPatch;
        _dpiAwareScrollbarsActive = false;
        RestoreDpiAwareFillColumns();
    }

    private void RestoreDpiAwareFillColumns()
    {
        foreach (var entry in _dpiAwareManualFillColumnModes)
            if (entry.Key.DataGridView == this)
                entry.Key.AutoSizeMode = entry.Value;
        _dpiAwareManualFillColumnModes.Clear();
    }

    private int GetScrollMetricForDpi(int index, int fallback)
    {
        try
        {
            var value = GetSystemMetricsForDpi(index, (uint)Math.Round(96 * GetCurrentDpiScale()));
            return value > 0 ? value : fallback;
        }
        catch (Exception exception) when (exception is DllNotFoundException or EntryPointNotFoundException)
        {
            return (int)Math.Round(fallback * GetCurrentDpiScale() / AvaLayout.SystemDpiScale);
        }
    }

    /// <summary>Width kept free for the vertical scrollbar, plus the right edge it needs.</summary>
    private static int GetDpiAwareVerticalScrollbarReservation(bool hasVerticalScrollbar, int verticalScrollbarWidth) =>
        hasVerticalScrollbar ? verticalScrollbarWidth + DpiAwareScrollbarRightEdgeReservation : 0;

    private int GetScrollableColumnsWidth() =>
        Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && !c.Frozen).Sum(c => c.Width);

    private bool SupportsVerticalScroll() => _scrollBarsBeforeDpiPatch is ScrollBars.Vertical or ScrollBars.Both;

    private bool SupportsHorizontalScroll() => _scrollBarsBeforeDpiPatch is ScrollBars.Horizontal or ScrollBars.Both;

    #endregion

    /// <summary>
    /// The row whose single item edit caused this binding pass, or null when the whole list
    /// changed (then every row is to be processed).
    /// </summary>
    protected DataGridViewRow GetChangedBindingRow(DataGridViewBindingCompleteEventArgs e) =>
        e.ListChangedType == ListChangedType.ItemChanged && _bindingItemChangedIndex >= 0 && _bindingItemChangedIndex < Rows.Count
            ? Rows[_bindingItemChangedIndex]
            : null;

    /// <summary>The data row whose key column (SelectedIndexColumn) holds <paramref name="key"/>, or null.</summary>
    protected DataRow Find(string key) =>
        string.IsNullOrEmpty(SelectedIndexColumn) || DataTable == null
            ? null
            : DataTable.Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted && r[SelectedIndexColumn]?.ToString() == key);

    /// <summary>
    /// Reads the sheet of <paramref name="filePath"/> into <paramref name="dt"/> with the chosen
    /// spreadsheet engine; the caller hands the table to the grid with SetNewDataSource.
    /// </summary>
    public static void InitDataTableFromExcel(AvaDataGridView grid, ref DataTable dt, bool useClosedXml, string filePath,
        LanbeVio.DataTypes.Error.AvaError ae)
    {
        var ee = LanbeVio.Logics.Excel.ExcelEngine.InitExcelEngine(useClosedXml, ae);
        ee.InitEngine();
        dt ??= new DataTable();
        dt.BeginLoadData();
        ee.ConvertFileToDataTable(ref dt, filePath);
        dt.EndLoadData();
        ee.Dispose();
    }
}
