/*
 * Keeps an ordered list of coordinate pairs in a grid backed by a DataTable, either as X/Y points
 * or as s/b pairs (station and width). InitControl builds the columns for the chosen mode;
 * SetCoordinates and SetMultiplikator load values, and GetCoordinates and GetMultiplikator read
 * them back. The Add, Insert and Delete buttons, row drags, cell edits and the count box all
 * change the table, then renumber the "Nr" column as needed, repaint the preview panel, raise
 * CoordinatesChanged and set HasChanges. The preview draws the points as a polygon or as a width
 * profile along the stations, scaled into the panel with a 30-pixel margin. The minimum row count
 * is applied when loading, deleting and resizing.
 */
using System.ComponentModel;
using System.Data;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Mb;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace AVALibrary.MbUi;
/// <summary>
/// Wiederverwendbares Control zur Eingabe von Koordinaten X/Y
/// </summary>
public partial class CoordinateInputControl : AvaUserControl
{
    /// <summary>
    /// Stored by InitControl and used only to pass the UI configuration to the grid's InitDataTable
    /// call.
    /// </summary>
    private DataControl _dc;
    /// <summary>
    /// The button, drag and count-box handlers check this flag and return early when it is set.
    /// </summary>
    private bool _readOnly;
    /// <summary>
    /// Lower bound on the number of rows: SetCoordinates pads up to it, Delete refuses at or below
    /// it, and the count box clamps to it.
    /// </summary>
    private int _minRowCount = 3;
    /// <summary>
    /// Chooses the value column names ("X"/"Y" or "s"/"b") and the preview drawing used by every
    /// method below.
    /// </summary>
    private CoordinateMode _mode = CoordinateMode.Xy;
    /// <summary>
    /// Prüft ob Änderungen vorgenommen wurden
    /// </summary>
    public bool HasChanges { get; private set; } = false;

    /// <summary>
    /// Event, das ausgelöst wird wenn sich Koordinaten ändern
    /// </summary>
    [Category("Property Changed"), Description("Schreibende Aktionen wurden ausgeführt")]
    public event EventHandler CoordinatesChanged;

    /// <summary>
    /// Only builds the designer controls; the grid's columns and the count and multiplier input
    /// handlers are set up later by InitControl.
    /// </summary>
    public CoordinateInputControl()
    {
        InitializeComponent();
    }

    #region Initialisierung 

    /// <summary>
    /// Initialisiert das Control
    /// </summary>
    /// <param name="dc">DataControl</param>
    /// <param name="readOnly">Control nur lesen</param>
    /// <param name="minRowCount">Mindestanzahl der Zeilen (XY mind. 3, HS mind. 2)</param>
    /// <param name="mode">Koordinatenmodus (XY oder HS)</param>
    public void InitControl(DataControl dc, bool readOnly, int minRowCount = 3, CoordinateMode mode = CoordinateMode.Xy)
    {
        _dc = dc;
        _readOnly = readOnly;
        // The floor is 3 in XY mode and 2 otherwise, and a larger caller value wins: XY with 2
        // gives 3, HS with 5 gives 5.
        _minRowCount = Math.Max((mode == CoordinateMode.Xy) ? 3 : 2, minRowCount);
        _mode = mode;

        // InitDataGrid reads _dc and _mode, so both are assigned before this call.
        InitDataGrid();

        dataGridView.ReadOnly = readOnly;
        buttonAdd.Enabled = !readOnly;
        buttonInsert.Enabled = !readOnly;
        buttonDelete.Enabled = !readOnly;

        textBoxCount.ReadOnly = readOnly;
        textBoxMultiplikator.ReadOnly = readOnly;

        // Einmalig anmelden, falls InitControl mehrfach aufgerufen wird
        textBoxCount.UserInputChanged -= textBoxCount_UserInputChanged;
        // These handlers are attached here rather than in the designer, so the count and
        // multiplier boxes do nothing until InitControl has run.
        textBoxCount.UserInputChanged += textBoxCount_UserInputChanged;

        // Einmalig anmelden, falls InitControl mehrfach aufgerufen wird
        textBoxMultiplikator.UserInputChanged -= textBoxMultiplikator_UserInputChanged;
        textBoxMultiplikator.UserInputChanged += textBoxMultiplikator_UserInputChanged;
    }

    /// <summary> Initialisiert das DataGridView </summary>
    private void InitDataGrid()
    {
        // Creates the grid's DataTable from the UI configuration; the column setup below depends
        // on it.
        dataGridView.InitDataTable(_dc.ConfigPrg.UiPMb);

        if (_mode == CoordinateMode.Xy)
        {
            // "Nr" holds the 1-based row number as text; GetCoordinates and the preview accept a
            // value cell only when it holds a decimal and treat anything else as unset.
            dataGridView.InitDataColumns("Nr", "X".AsDecimal(), "Y".AsDecimal());

            dataGridView.SetColumn("Nr", "Nr", AvaDataType.IntAsString, 50,
                false, true, true);
            dataGridView.SetColumnNumber("X", "X", AvaDataType.Number,
                12, false, DataGridViewContentAlignment.MiddleRight);
            dataGridView.SetColumnNumber("Y", "Y", AvaDataType.Number,
                12, false, DataGridViewContentAlignment.MiddleRight);

            dataGridView.SetSingleSelect("Nr");
            dataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
            {
                ["X"] = new("X", "Y", false, "Nr"),
                ["Y"] = new("Y", "X", true, "Nr")
            };
        }
        else
        {
            dataGridView.InitDataColumns("Nr", "s".AsDecimal(), "b".AsDecimal());

            dataGridView.SetColumn("Nr", "Nr", AvaDataType.IntAsString, 50,
                false, true, true);
            dataGridView.SetColumnNumber("s", "s (Station)", AvaDataType.Number,
                12, false, DataGridViewContentAlignment.MiddleRight);
            dataGridView.SetColumnNumber("b", "b (Breite)", AvaDataType.Number,
                12, false, DataGridViewContentAlignment.MiddleRight);

            dataGridView.SetSingleSelect("Nr");
            dataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
            {
                ["s"] = new("s", "b", false, "Nr"),
                ["b"] = new("b", "s", true, "Nr")
            };
        }

        // Drag & Drop initialisieren
        dataGridView.InitDragAndDrop(_mode == CoordinateMode.Xy ? "X" : "s", IsDragAllowed, true);
    }

    /// <summary>
    /// Bestimmt ob Drag im DataGridView erlaubt ist
    /// </summary>
    private bool IsDragAllowed(object sender, int rowIndex)
    {
        // The row index is ignored, so every row can be dragged unless the control is read-only.
        return !_readOnly;
    }


    #endregion

    #region Koordinaten-Verwaltung

    /// <summary>
    /// Setzt die Koordinaten im Control
    /// </summary>
    /// <param name="xValues">X-Werte</param>
    /// <param name="yValues">Y-Werte</param>
    /// <param name="count">Anzahl der Zeilen</param>
    public void SetCoordinates(DecimalMb[] xValues, DecimalMb[] yValues, int count)
    {
        // Clears the old rows so that a reload does not append to previous contents.
        dataGridView.DataTable.Rows.Clear();

        // The caller's count sets the number of rows, not the array lengths: with a minimum of 3,
        // count 1 gives 3 rows, and count 2 with four-element arrays also gives 3 rows, so the
        // fourth values are dropped.
        int rowCount = Math.Max(_minRowCount, count);

        string nameX;
        string nameY;

        if (_mode == CoordinateMode.Xy)
        {
            nameX = "X";
            nameY = "Y";
        }
        else
        {
            nameX = "s";
            nameY = "b";
        }

        for (int i = 0; i < rowCount; i++)
        {
            var row = dataGridView.DataTable.NewRow();
            row["Nr"] = (i + 1).ToString();

            // Rows beyond an array's length keep an empty cell, which GetCoordinates returns as
            // unset.
            if (xValues.Length > i)
            { row[nameX] = xValues[i].CValue; }

            if (yValues.Length > i)
            { row[nameY] = yValues[i].CValue; }

            dataGridView.DataTable.Rows.Add(row);
        }

        UpdateRowNumbers();
        UpdateCountDisplay();
        RefreshPreview();
        // Loading becomes the new baseline: HasChanges is reset and CoordinatesChanged is not
        // raised.
        HasChanges = false;
    }

    /// <summary>
    /// An unset multiplier is shown as 1, the value GetMultiplikator treats as "no multiplier".
    /// </summary>
    public void SetMultiplikator(DecimalMb multiplikator)
    {
        if (multiplikator.IsSet)
        {
             textBoxMultiplikator.DecimalValue = multiplikator.CValue;
        }
        else
        {
            textBoxMultiplikator.DecimalValue = 1;
        }
    }


    public DecimalMb GetMultiplikator()
    {
        DecimalMb multiplikator = new();

        // A value of exactly 1 comes back as the DecimalMb created by new(), not marked as set.
        // Example: SetMultiplikator(unset) shows 1 and returns unset again, while typing 2.5
        // returns IsSet with Value 2.5.
        if (textBoxMultiplikator.DecimalValue != 1)
        {
            multiplikator.Value = textBoxMultiplikator.DecimalValue;
            multiplikator.IsSet = true;
            multiplikator.VariableId = "";
        }

        return multiplikator;
    }

    public void GetCoordinates(out DecimalMb[] xValues, out DecimalMb[] yValues, out int count)
    {
        // Only rows whose state is not Detached are counted; rows with empty cells still count and
        // keep their position.
        var validRows = dataGridView.DataTable.Rows.Cast<DataRow>()
            .Where(r => r.RowState != DataRowState.Detached)
            .ToList();

        count = validRows.Count;
        xValues = new DecimalMb[count];
        yValues = new DecimalMb[count];

        string nameX;
        string nameY;

        if (_mode == CoordinateMode.Xy)
        {
            nameX = "X";
            nameY = "Y";
        }
        else
        {
            nameX = "s";
            nameY = "b";
        }

        for (int i = 0; i < count; i++)
        {
            var row = validRows[i];
            var coordX = row[nameX];
            // A cell that is not a decimal, such as an empty one, gives IsSet false and Value 0,
            // so the arrays stay aligned with the grid rows.
            xValues[i] = new DecimalMb
            {
                IsSet = coordX is decimal,
                Value = coordX is decimal dx ? dx : 0m,
                VariableId = ""
            };
            var coordY = row[nameY];
            yValues[i] = new DecimalMb
            {
                IsSet = coordY is decimal,
                Value = coordY is decimal dy ? dy : 0m,
                VariableId = ""
            };
        }
    }

    #endregion

    #region Button-Events

    /// <summary>
    /// Appends an empty row, then selects it and opens the first value column (X or s) for editing.
    /// </summary>
    private void buttonAdd_Click(object? sender, EventArgs e)
    {
        if (_readOnly) return;

        var row = dataGridView.DataTable.NewRow();
        // The provisional number is overwritten by UpdateRowNumbers right after.
        row["Nr"] = (dataGridView.DataTable.Rows.Count + 1).ToString();
        dataGridView.DataTable.Rows.Add(row);
        UpdateRowNumbers();
        UpdateCountDisplay();
        RefreshPreview();
        OnCoordinatesChanged();
        HasChanges = true;

        var colName = _mode == CoordinateMode.Xy ? "X" : "s";

        // Selection is changed after the table update because the grid rows mirror the table.
        dataGridView.ClearSelection();
        dataGridView.Rows[dataGridView.Rows.Count - 1].Selected = true;
        dataGridView.CurrentCell = dataGridView.Rows[^1].Cells[colName];
        dataGridView.BeginEdit(true);
    }

    private void buttonInsert_Click(object? sender, EventArgs e)
    {
        if (_readOnly) return;

        // Without a current row nothing is inserted.
        int currentRow = dataGridView.CurrentRow?.Index ?? -1;

        if (currentRow < 0)
            return;

        var newRow = dataGridView.DataTable.NewRow();
        newRow["Nr"] = "0";
        // InsertAt places the new row at the current index and pushes the current row down, so the
        // new row is the one selected and edited below.
        dataGridView.DataTable.Rows.InsertAt(newRow, currentRow);
        UpdateRowNumbers();
        UpdateCountDisplay();
        RefreshPreview();
        OnCoordinatesChanged();
        HasChanges = true;

        var colName = _mode == CoordinateMode.Xy ? "X" : "s";

        dataGridView.ClearSelection();
        dataGridView.Rows[currentRow].Selected = true;
        dataGridView.CurrentCell = dataGridView.Rows[currentRow].Cells[colName];
        dataGridView.BeginEdit(true);
    }

    private void buttonDelete_Click(object? sender, EventArgs e)
    {
        // With a minimum of 3, a table of 3 rows ignores Delete; a table of 4 allows it.
        if (_readOnly || dataGridView.DataTable.Rows.Count <= _minRowCount) return;

        int currentRow = dataGridView.CurrentRow?.Index ?? -1;
        if (currentRow < 0) return;

        dataGridView.DataTable.Rows.RemoveAt(currentRow);
        UpdateRowNumbers();
        UpdateCountDisplay();
        RefreshPreview();
        OnCoordinatesChanged();
        HasChanges = true;

        // Selektion bereinigen nach Delete
        if (dataGridView.Rows.Count > 0)
        {
            // The same index is kept unless the last row was deleted: removing index 3 of 4 rows
            // leaves 3 rows and selects index 2.
            int newIndex = Math.Min(currentRow, dataGridView.Rows.Count - 1);
            dataGridView.ClearSelection();
            dataGridView.Rows[newIndex].Selected = true;
        }
    }

    #endregion

    #region DataGridView-Events

    /// <summary>
    /// Moves the first selected row by e.Direction places; a target outside the table is ignored,
    /// so moving row 0 by -1 does nothing.
    /// </summary>
    private void dataGridView_DragOperation(object sender, DragHandlerEventArgs e)
    {
        if (_readOnly || e.SelectedRows.Count == 0)
            return;

        int currentIndex = e.SelectedRows[0];
        int targetIndex = currentIndex + e.Direction;

        if (targetIndex < 0 || targetIndex >= dataGridView.DataTable.Rows.Count)
            return;

        // Zeile an die Zielposition verschieben
        string nameX;
        string nameY;

        if (_mode == CoordinateMode.Xy)
        {
            nameX = "X";
            nameY = "Y";
        }
        else
        {
            nameX = "s";
            nameY = "b";
        }

        // Only the two value cells are copied before removal; the row is rebuilt as a new row with
        // a placeholder number that UpdateRowNumbers replaces.
        var row1 = dataGridView.DataTable.Rows[currentIndex];
        var x1 = row1[nameX];
        var y1 = row1[nameY];
        dataGridView.DataTable.Rows.RemoveAt(currentIndex);

        var newRow = dataGridView.DataTable.NewRow();
        newRow["Nr"] = "0";
        newRow[nameX] = x1;
        newRow[nameY] = y1;
        // Inserting at the target after the removal gives the intended order: moving index 1 by +1
        // removes it and reinserts it at 2, after the former row 2.
        dataGridView.DataTable.Rows.InsertAt(newRow, targetIndex);

        // The row count is unchanged, so the count box is not updated here.
        UpdateRowNumbers();
        RefreshPreview();
        OnCoordinatesChanged();
        HasChanges = true;

        dataGridView.ClearSelection();
        dataGridView.Rows[targetIndex].Selected = true;
    }

    /// <summary>
    /// CellEndEdit wird für die Bearbeitung von X- und Y-Werten genutzt
    /// </summary>
    private void dataGridView_CellValueChanged(object sender, DataGridViewCellValueEventArgs e)
    {

    }

    /// <summary>
    /// Negative indexes, such as header cells, are skipped. Any finished edit counts as a change;
    /// the old and new values are not compared.
    /// </summary>
    private void dataGridView_CellEndEdit(object? sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0 || e.ColumnIndex < 0)
            return;

        HasChanges = true;

        RefreshPreview();
        OnCoordinatesChanged();
    }

    private void dataGridView_SelectionChanged(object sender, EventArgs e)
    {
        // Delete is enabled only while rows exceed the minimum: with a minimum of 3, four rows
        // enable it and three disable it.
        buttonDelete.Enabled = !_readOnly && dataGridView.DataTable.Rows.Count > _minRowCount;
    }


    #endregion
    #region Hilfs-Methoden

    /// <summary>
    /// Aktualisiert die Zeilennummern
    /// </summary>
    private void UpdateRowNumbers()
    {
        // BeginLoadData suspends notifications, index upkeep and constraints during the bulk
        // rewrite, and the finally block restores them even if an assignment throws.
        dataGridView.DataTable.BeginLoadData();
        try
        {
            for (int i = 0; i < dataGridView.DataTable.Rows.Count; i++)
            {
                dataGridView.DataTable.Rows[i]["Nr"] = (i + 1).ToString();
            }
        }
        finally
        {
            dataGridView.DataTable.EndLoadData();
        }
    }

    /// <summary>
    /// Aktualisiert die Anzeige der Anzahl
    /// </summary>
    private void UpdateCountDisplay()
    {
        // Mirrors the current row count into the count box.
        textBoxCount.DecimalValue = dataGridView.DataTable.Rows.Count;
    }

    private void textBoxCount_UserInputChanged(object? sender, EventArgs e)
    {
        if (_readOnly) return;

        // Values above int.MaxValue only restore the displayed count. Values below the minimum are
        // raised to it, and others are truncated: with a minimum of 3, 1 gives 3 rows and 7.9
        // gives 7.
        decimal requestedCount = textBoxCount.DecimalValue;
        if (requestedCount > int.MaxValue)
        {
            UpdateCountDisplay();
        }
        else
        {
            int normalized = (requestedCount < _minRowCount) ? _minRowCount : decimal.ToInt32(decimal.Truncate(requestedCount));
            ResizeCoordinateRows(normalized);
        }
    }

    private void ResizeCoordinateRows(int requestedCount)
    {
        int currentCount = dataGridView.DataTable.Rows.Count;
        // An unchanged count still rewrites the box, so that a clamped entry (1 typed while 3 rows
        // exist) shows 3 again.
        if (requestedCount == currentCount)
        {
            UpdateCountDisplay();
            return;
        }

        // Works one row at a time at the end of the table: 3 to 5 appends two empty rows, and 5 to
        // 3 removes the last two rows together with their values.
        while (requestedCount != currentCount)
        {
            if (requestedCount < currentCount)
            {
                dataGridView.DataTable.Rows.RemoveAt(dataGridView.DataTable.Rows.Count - 1);
            }
            else
            {
                DataRow newRow = dataGridView.DataTable.NewRow();
                newRow["Nr"] = (dataGridView.DataTable.Rows.Count + 1).ToString();
                dataGridView.DataTable.Rows.Add(newRow);
            }

            currentCount = dataGridView.DataTable.Rows.Count;
        }

        UpdateRowNumbers();
        UpdateCountDisplay();
        // Re-evaluates the delete rule from SelectionChanged, because the row count has just
        // changed.
        buttonDelete.Enabled = !_readOnly && dataGridView.DataTable.Rows.Count > _minRowCount;
        RefreshPreview();
        OnCoordinatesChanged();
        HasChanges = true;
    }

    private void RefreshPreview()
    {
        // Only schedules a repaint; PanelPreview_Paint does the drawing.
        panelPreview?.Invalidate();
    }

    private void OnCoordinatesChanged()
    {
        // Raised with empty arguments; handlers read the values back through GetCoordinates and
        // GetMultiplikator.
        CoordinatesChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region Multiplikator

    /// <summary>
    /// A multiplier change marks the control as changed and notifies listeners, but leaves the rows
    /// and the preview as they are.
    /// </summary>
    private void textBoxMultiplikator_UserInputChanged(object? sender, EventArgs e)
    {
        HasChanges = true;
        OnCoordinatesChanged();
    }

    #endregion

    #region Preview

    /// <summary>
    /// The panel is cleared to white first, so an early return in a drawing method leaves a blank
    /// preview.
    /// </summary>
    private void PanelPreview_Paint(object? sender, PaintEventArgs e)
    {
        var g = e.Graphics;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        g.Clear(Color.White);

        if (_mode == CoordinateMode.Xy)
        {
            DrawXyPreview(g);
        }
        else
        {
            DrawHsPreview(g);
        }
    }

    private void DrawXyPreview(Graphics g)
    {
        // Fewer than three rows with both values filled draw nothing.
        var coords = GetValidCoordinates();
        if (coords.Count < 3) return;

        var minX = coords.Min(c => c.X);
        var maxX = coords.Max(c => c.X);
        var minY = coords.Min(c => c.Y);
        var maxY = coords.Max(c => c.Y);

        var rangeX = maxX - minX;
        var rangeY = maxY - minY;

        // Prevents division by zero: identical points use 1 for both ranges, and a vertical line
        // from Y 0 to 20 gets rangeX 2 (10 percent of rangeY).
        if (rangeX == 0 && rangeY == 0)
        {
            rangeX = rangeY = 1;
        }
        else if (rangeX == 0)
        {
            rangeX = rangeY * 0.1m;
        }
        else if (rangeY == 0)
        {
            rangeY = rangeX * 0.1m;
        }
        // One common scale keeps the aspect ratio: a 206x155 panel gives 146x95, and ranges of 10
        // and 5 give scales 14.6 and 19, so 14.6 is used.
        int width = panelPreview.Width - 60;
        int height = panelPreview.Height - 60;
        float scaleX = width / (float)rangeX;
        float scaleY = height / (float)rangeY;
        var scale = Math.Min(scaleX, scaleY);

        // Y is subtracted from the bottom margin because screen Y grows downward; the minimum
        // point lands at (30, Height - 30).
        var points = coords.Select(c => new PointF(
            30 + (float)(c.X - minX) * scale,
            panelPreview.Height - 30 - (float)(c.Y - minY) * scale
        )).ToArray();

        // Gitternetz
        using (var gridPen = new Pen(Color.LightGray, 1))
        {
            gridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // The zero axes are drawn only when they fall inside the margin box.
            var originX = 30 + (float)(0 - minX) * scale;
            var originY = panelPreview.Height - 30 - (float)(0 - minY) * scale;

            if (originY >= 30 && originY <= panelPreview.Height - 30)
            {
                g.DrawLine(gridPen, 30, originY, panelPreview.Width - 30, originY);
            }

            if (originX >= 30 && originX <= panelPreview.Width - 30)
            {
                g.DrawLine(gridPen, originX, 30, originX, panelPreview.Height - 30);
            }
        }

        // Polygon
        using (var pen = new Pen(Color.Blue, 2))
        using (var brush = new SolidBrush(Color.FromArgb(50, Color.LightBlue)))
        {
            if (points.Length > 2)
            {
                g.FillPolygon(brush, points);
                g.DrawPolygon(pen, points);
            }
        }

        // Punkte nummerieren
        using (var dotBrush = new SolidBrush(Color.Red))
        using (var textFont = new Font("Arial", 8))
        using (var textBrush = new SolidBrush(Color.Black))
        {
            // Labels count positions in the valid-point list, so they differ from the grid's Nr
            // when an earlier row has an empty cell.
            for (int i = 0; i < points.Length; i++)
            {
                var pt = points[i];
                g.FillEllipse(dotBrush, pt.X - 4, pt.Y - 4, 8, 8);
                var label = (i + 1).ToString();
                var labelSize = g.MeasureString(label, textFont);
                g.DrawString(label, textFont, textBrush,
                    pt.X - labelSize.Width / 2, pt.Y - labelSize.Height - 8);
            }
        }
    }

    private void DrawHsPreview(Graphics g)
    {
        var hsData = GetValidHsData();
        // Fewer than two complete s/b pairs draw nothing.
        if (hsData.Count < 2) return;

        int width = panelPreview.Width - 60;
        int height = panelPreview.Height - 60;

        var maxS = hsData.Max(d => d.S);
        var minS = hsData.Min(d => d.S);
        var maxB = hsData.Max(d => d.B);

        var rangeS = maxS - minS;
        // Heights are scaled from zero up to the largest width, not from the smallest width.
        var rangeB = maxB;

        // All-equal stations or a largest width of zero draw nothing, which also avoids dividing
        // by zero.
        if (rangeS == 0 || rangeB == 0) return;

        float scaleX = width / (float)rangeS;
        float scaleY = height / (float)rangeB;

        // Zeichne die Kontur mit Breitenmaßen
        var points = new List<PointF> { new PointF(30, panelPreview.Height - 30) };

        // Points are plotted in table order, not sorted by station, so an unordered s column draws
        // a crossing outline.
        foreach (var data in hsData)
        {
            float x = 30 + (float)(data.S - minS) * scaleX;
            float y = panelPreview.Height - 30 - (float)data.B * scaleY;
            points.Add(new PointF(x, y));
        }

        // The outline starts on the baseline at x = 30 and ends on the baseline under maxS.
        // Example: s 0, 10, 20 with b 2, 4, 3 gives baseline(0), (0,2), (10,4), (20,3),
        // baseline(20).
        var lastS = maxS;
        float lastX = 30 + (float)(lastS - minS) * scaleX;
        points.Add(new PointF(lastX, panelPreview.Height - 30));

        using (var pen = new Pen(Color.Blue, 2))
        using (var brush = new SolidBrush(Color.FromArgb(50, Color.LightBlue)))
        {
            if (points.Count > 2)
            {
                g.FillPolygon(brush, points.ToArray());
                g.DrawPolygon(pen, points.ToArray());
            }
        }

        // Bemaßungen zeichnen (Höhen der Breiten)
        using (var dotBrush = new SolidBrush(Color.Red))
        using (var textFont = new Font("Arial", 8))
        using (var textBrush = new SolidBrush(Color.Black))
        using (var dimensionPen = new Pen(Color.Gray, 1))
        {
            dimensionPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // Each pair gets a red dot, an "s#/b#" label numbered by its position in the valid
            // list, and a dashed line down to the baseline.
            for (int i = 0; i < hsData.Count; i++)
            {
                var data = hsData[i];
                float x = 30 + (float)(data.S - minS) * scaleX;
                float height_val = (float)data.B;
                float y = panelPreview.Height - 30 - height_val * scaleY;

                // Punkt zeichnen
                g.FillEllipse(dotBrush, x - 3, y - 3, 6, 6);

                // Breite anzeigen (Höhe des Punkts)
                var label = $"s{i + 1}/b{i + 1}";
                var labelSize = g.MeasureString(label, textFont);
                g.DrawString(label, textFont, textBrush, x - labelSize.Width / 2, y - labelSize.Height - 5);

                // Vertikaler Hilfslinie zum Boden
                g.DrawLine(dimensionPen, x, y, x, panelPreview.Height - 30);
            }
        }
    }

    /// <summary>
    /// Liefert gültige X/Y-Koordinaten aus dem DataGridView
    /// </summary>
    private List<(decimal X, decimal Y)> GetValidCoordinates()
    {
        // Chooses its columns by mode and keeps only rows whose two value cells both hold
        // decimals; the XY preview is its only caller.
        var coords = new List<(decimal, decimal)>();
        string nameX;
        string nameY;

        if (_mode == CoordinateMode.Xy)
        {
            nameX = "X";
            nameY = "Y";
        }
        else
        {
            nameX = "s";
            nameY = "b";
        }

        for (int i = 0; i < dataGridView.DataTable.Rows.Count; i++)
        {
            var row = dataGridView.DataTable.Rows[i];
            var xVal = row[nameX];
            var yVal = row[nameY];

            if (xVal is decimal x && yVal is decimal y)
            {
                coords.Add((x, y));
            }
        }

        return coords;
    }

    /// <summary>
    /// Liefert gültige H/S-Daten aus dem DataGridView
    /// </summary>
    private List<(decimal S, decimal B)> GetValidHsData()
    {
        // Reads the "s" and "b" columns directly without checking the mode; it is called only from
        // DrawHsPreview, which runs only in HS mode.
        var data = new List<(decimal, decimal)>();

        for (int i = 0; i < dataGridView.DataTable.Rows.Count; i++)
        {
            var row = dataGridView.DataTable.Rows[i];
            var sVal = row["s"];
            var bVal = row["b"];

            if (sVal is decimal s && bVal is decimal b)
            {
                data.Add((s, b));
            }
        }

        return data;
    }

    #endregion
}
