using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAKalkulation.Properties;

namespace AVAKalkulation.KControls;

/// <summary>
/// Grid of the lines of a calculation sheet (K3, K4): a row a line, a column a property of the
/// line under its heading. The input columns are entered in the grid (tinted as on the K6
/// sheet); the others are amounts the line works out, shown again after each entry.
/// </summary>
public class KLineGrid<T> : AvaDataGridView where T : class, IAvaCollectionItem
{
    private readonly (string Name, string Header, AvaDataType Type, bool Input)[] _columns;
    private AvaCollection<T>? _col;
    private List<T> _lines = [];
    private bool _updating;

    /// <summary>Raised after an entry went into a line (the line, the property).</summary>
    public event Action<T, string>? LineChanged;

    public KLineGrid(string name, params (string Name, string Header, AvaDataType Type, bool Input)[] columns)
    {
        Name = name;
        _columns = columns;
        Dock = DockStyle.Fill;
        AllowUserToAddRows = false;
        AllowUserToDeleteRows = false;
        EnableCompactMode = false;
        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
        CellValueChanged += OnCellValueChanged;
    }

    public void InitColumns(ParamsUi up)
    {
        InitDataTable(up);
        InitDataColumns(_columns.Select(c => c.Type == AvaDataType.Text ? (object)c.Name : c.Name.AsDecimal()).ToArray());
        SelectionMode = AvaSelectionMode.SingleSelection;
        foreach (var (name, header, type, input) in _columns)
        {
            // rows stay in the order of the lines, so a row's index is its line's
            var column = type == AvaDataType.Text
                ? SetColumn(name, header, type, name is "ZcEinheit" or "Gruppe" ? 60 : 150, false, !input, false)
                : SetColumnNumber(name, header, type, type == AvaDataType.Number0Digits ? 3 : 7, !input, sortable: false);
            if (input)
                column.DefaultCellStyle.BackColor = Color.LightBlue;
        }
    }

    /// <summary>Shows the lines of the collection, in their order.</summary>
    public void SetLines(AvaCollection<T>? col)
    {
        _col = col;
        _lines = col?.GetListBySortId() ?? [];
        _updating = true;
        try
        {
            DataTable.Rows.Clear();
            foreach (var line in _lines)
                DataTable.Rows.Add(_columns.Select(c => Value(line, c.Name)).ToArray());
            PerformFormat();
        }
        finally
        {
            _updating = false;
        }
    }

    public T? LineAt(int rowIndex) => rowIndex >= 0 && rowIndex < _lines.Count ? _lines[rowIndex] : null;

    public T? CurrentLine => CurrentRow == null ? null : LineAt(CurrentRow.Index);

    /// <summary>
    /// Puts the grid into the panel under a bar of buttons: "Neu" adds the line the function makes
    /// (none when it gives null), "Löschen" (and the Delete key) deletes the chosen one; both then
    /// call changed.
    /// </summary>
    public void AddTo(Control panel, string name, Func<T?> newLine, Action changed)
    {
        var buttonNew = new AvaButton { Name = "button" + name + "New", Text = "Neu" };
        var buttonDelete = new AvaButton { Name = "button" + name + "Delete", Text = "Löschen" };
        buttonNew.Click += (_, _) =>
        {
            if (_col == null || newLine() is not { } line)
                return;
            _col.Add(line);
            SetLines(_col);
            // the new line's row, at its name
            if (_lines.IndexOf(line) is var index and >= 0)
                CurrentCell = Rows[index].Cells[_columns[1].Name];
            changed();
        };
        void Delete()
        {
            if (_col == null || CurrentLine is not { } line)
                return;
            _col.Remove(line);
            SetLines(_col);
            changed();
        }
        buttonDelete.Click += (_, _) => Delete();
        DeleteKeyPressed += (_, _) => Delete();
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        buttons.Controls.Add(buttonNew);
        buttons.Controls.Add(buttonDelete);
        panel.Controls.Add(this);
        panel.Controls.Add(buttons);
    }

    /// <summary>Shows the values of all lines again in their rows.</summary>
    public void ShowValues()
    {
        _updating = true;
        try
        {
            for (int i = 0; i < _lines.Count; i++)
                foreach (var c in _columns)
                    Rows[i].Cells[c.Name].Value = Value(_lines[i], c.Name);
        }
        finally
        {
            _updating = false;
        }
    }

    private static object Value(T line, string name) => typeof(T).GetProperty(name)!.GetValue(line) ?? DBNull.Value;

    private void OnCellValueChanged(object? sender, DataGridViewCellEventArgs e)
    {
        if (_updating || LineAt(e.RowIndex) is not { } line)
            return;
        var property = typeof(T).GetProperty(Columns[e.ColumnIndex].Name)!;
        if (property.PropertyType == typeof(string))
        {
            var old = property.GetValue(line);
            property.SetValue(line, Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString() ?? "");
            // the collection finds its lines by their key, which a text may be part of
            if (_lines.Any(l => l != line && l.Index == line.Index))
            {
                property.SetValue(line, old);
                AvaMessageBox.Show(Resources.KControlErrorKNameAlreadyExists, ProductConfig.Instance.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            _col!.UpdateIndex();
        }
        else
            property.SetValue(line, Convert.ChangeType(GetDecimalValue(e.ColumnIndex, e.RowIndex), property.PropertyType));
        LineChanged?.Invoke(line, property.Name);
        ShowValues();
    }
}
