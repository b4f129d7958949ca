/*
 * Edits the K2 lines of a KalkulationData in a grid and in a detail panel of text boxes, keeping
 * both in step with the K2Line objects. InitControl must run first: it stores the data, status
 * label and DataControl, builds the grid columns and loads the rows. Edits arrive either from the
 * grid (CellValidated) or from a detail box (UserInputChanged); each writes the entered rate or
 * name into the line, then reads the line's dependent values back into the grid cells and boxes.
 * The fields _previousName and _selectedRowIndex, set on row entry and after each reload, tell
 * both edit paths which line and which grid row to change. Add, copy, delete and drag change the
 * model and then rebuild the grid from it in sort-id order.
 */
using LanbeVio.Logics;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.UiControls;
using AVAKalkulation.Properties;
using System.Data;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;


namespace AVAKalkulation.KControls;

public partial class K2Control : AvaUserControl
{

    #region Attributes
    /// <summary>
    /// Dereferenced with ! in InitDataGrid, so InitControl must set it before the grid is built.
    /// </summary>
    private DataControl? _dc;
    /// <summary>
    /// Holds the K2 line collection; every method reaches it through !, so nothing here may run
    /// before InitControl.
    /// </summary>
    private KalkulationData? _cd;
    private ToolStripStatusLabel? _statusLabel;
    /// <summary>
    /// Name of the line in the current row as it was before any edit; renames look the line up by
    /// it, and the duplicate check compares against it.
    /// </summary>
    private string _previousName = "";

    /// <summary>
    /// -1 means no row is current: CellValidated then ignores edits and FillTextBoxes leaves the
    /// boxes as they are.
    /// </summary>
    private int _selectedRowIndex;

    #endregion // Attributes

    #region Constructors

    public K2Control()
    {
        InitializeComponent();

        // Runs after InitializeComponent, because it sets properties on the boxes that call
        // creates.
        InitTextboxes();
        _selectedRowIndex = -1;
    }

    #endregion // Constructors

    #region Methods
    /// <summary>
    /// The fields are assigned before the two calls because InitDataGrid reads _dc and
    /// UpdateContent reads _cd.
    /// </summary>
    public void InitControl(DataControl? dc, KalkulationData? cd, ToolStripStatusLabel? statusLabel)
    {
        _dc = dc;
        _cd = cd;
        _statusLabel = statusLabel;
        InitDataGrid();
        UpdateContent();
    }

    private void InitDataGrid()
    {
        dataGridView.InitDataTable(_dc!.ConfigPrg.UiP);
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;

        // The five rate columns the user may type into; they match the five rate boxes wired to
        // textBoxValueOnUserInputChanged and the entries in CellJumpInfo.
        char[] editableColumnNames = ['D', 'G', 'J', 'M', 'O'];

        var columns = new List<object>()
        {
            "A".AsDecimal(),
            "B",
            "C".AsDecimal(),
            "D".AsDecimal(),
            "E".AsDecimal(),
            "F".AsDecimal(),
            "G".AsDecimal(),
            "H".AsDecimal(),
            "I".AsDecimal(),
            "J".AsDecimal(),
            "K".AsDecimal(),
            "L".AsDecimal(),
            "M".AsDecimal(),
            "N".AsDecimal(),
            "O".AsDecimal(),
            "P".AsDecimal(),
            "Q".AsDecimal(),
            "R".AsDecimal()
        };

        dataGridView.InitDataColumns(columns.ToArray());

        // Column names are taken from each entry whether it is a plain string or a Tuple<string,
        // Type>; an entry of any other type gives null and is dropped by the Where.
        var columnNames = columns
            .Select((o, _) => (o as string ?? (o as Tuple<string, Type>)?.Item1)!)
            .Where(s => s is not null)
            .ToArray();

        for (var i = 0; i < columnNames.Length; i++)
        {
            var columnName = columnNames[i];
            // The first letter picks the column setup: A as an int column, B as the string name
            // column, the rest as decimal columns with KalkGlobals.DigitsK2Zuschlag digits.
            switch (columnName[0])
            {
                case 'A':
                    dataGridView.SetColumnNumber(columnName, columnName, AvaDataType.Int, 13, true, DataGridViewContentAlignment.MiddleRight);
                    break;
                case 'B':
                    dataGridView.SetColumn(columnName, columnName, AvaDataType.String, 89, true, false);
                    dataGridView.GetColumn(columnName).DefaultCellStyle.BackColor = Color.LightBlue;
                    break;
                // Catches D, G, J, M and O; these differ from the default case only by passing
                // false instead of true and by the light blue background.
                case var _ when editableColumnNames.Contains(columnName[0]):
                    dataGridView.SetColumnNumber(columnName, columnName, AvaDataGridView.DigitsToDataType(KalkGlobals.DigitsK2Zuschlag), 11, false, DataGridViewContentAlignment.MiddleRight);
                    dataGridView.GetColumn(columnName).DefaultCellStyle.BackColor = Color.LightBlue;
                    break;
                default:
                    dataGridView.SetColumnNumber(columnName, columnName, AvaDataGridView.DigitsToDataType(KalkGlobals.DigitsK2Zuschlag), 11, true,
                        DataGridViewContentAlignment.MiddleRight);
                    break;
            }
        }

        // Rows are dragged by the name column, and IsDragAllowed lets any row be dragged.
        dataGridView.InitDragAndDrop("B", IsDragAllowed);

        UpdateCellJumpInfo();
    }

    private void UpdateCellJumpInfo()
    {
        // Each editable column jumps to the next one in B, D, G, J, M, O order, with O leading
        // back to B; only that last entry passes true.
        dataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
        {
            { "B", new EditCellJumpInfo("B", "D", false, "B") },
            { "D", new EditCellJumpInfo("D", "G", false, "D") },
            { "G", new EditCellJumpInfo("G", "J", false, "G") },
            { "J", new EditCellJumpInfo("J", "M", false, "J") },
            { "M", new EditCellJumpInfo("M", "O", false, "M") },
            { "O", new EditCellJumpInfo("O", "B", true,  "O") }
        };
    }

    /// <summary>
    /// Clears any old selection, selects the row and makes its name cell current, so a following
    /// BeginEdit opens the name for typing.
    /// </summary>
    void SelectCell(int rowIndex)
    {
        dataGridView.CleanSelection();
        dataGridView.Rows[rowIndex].Selected = true;
        dataGridView.CurrentCell = dataGridView.Rows[rowIndex].Cells["B"];
    }

    private void DataToDataGrid()
    {
        // Both trackers are reset because the old row index and name may no longer match the
        // rebuilt rows; they are set again below from the restored current cell.
        _previousName = "";
        _selectedRowIndex = -1;
        // Sort and filter state is saved before the rows are cleared and reapplied after loading,
        // so the user's view survives the reload.
        var userState = dataGridView.StoreUserState(AvaDataGridUserState.RMode.SortAndFilter);
        dataGridView.DataTable.Rows.Clear();
        dataGridView.DataTable.BeginLoadData();

        // Rows are added in the model's sort-id order; any sorting the user applied comes back
        // only through RestoreUserState.
        foreach (var line in _cd!.K2.Lines.GetListBySortId())
        {
            var dataRow = dataGridView.DataTable.NewRow();
            SetRow(dataRow, line);
            dataGridView.DataTable.Rows.Add(dataRow);
        }

        dataGridView.DataTable.EndLoadData();
        dataGridView.RestoreUserState(userState);
        // With no rows there is no current cell, so the trackers stay at -1 and "".
        if (dataGridView.CurrentCell != null)
        {
            _selectedRowIndex = dataGridView.CurrentCell.RowIndex;
            _previousName = dataGridView.Rows[_selectedRowIndex].Cells["B"].Value.ToString();
        }
        // The whole detail panel, labels included, is enabled only while the grid has at least one
        // row.
        SetDetailControlsEnabled(dataGridView.Rows.Count>0);

    }

    private bool IsDragAllowed(object? sender, int rowIndex)
    {
        return true;
    }

    /// <summary>
    /// Takes grid rows, whose lines are found by their names, as the grid may be sorted by a column.
    /// A row outside the grid leaves everything unchanged, for example when the first line is
    /// moved up to -1.
    /// </summary>
    private void MoveK2Line(int sourceIndex, int targetIndex)
    {
        // Example: lines X, Y, Z have ids 1 to 3 and the grid is sorted to show Z, Y, X. Dragging
        // grid row 0 (Z) down onto row 1 (Y) gives source 2 and target 1; after RemoveAt and
        // Insert the list is X, Z, Y and the ids become 1, 2, 3.
        var allLines = _cd!.K2.Lines.GetListBySortId();
        var sourceName = dataGridView.GetSafeCellStringValue("B", sourceIndex);
        var targetName = dataGridView.GetSafeCellStringValue("B", targetIndex);
        // The grid indexes are replaced by model positions found by name; a name not in the list
        // gives -1 and the method returns with nothing moved.
        sourceIndex = allLines.FindIndex(l => l.BName == sourceName);
        targetIndex = allLines.FindIndex(l => l.BName == targetName);
        if (sourceIndex < 0 || sourceIndex >= allLines.Count ||
            targetIndex < 0 || targetIndex >= allLines.Count)
            return;

        var movedLine = allLines[sourceIndex];
        allLines.RemoveAt(sourceIndex);
        allLines.Insert(targetIndex, movedLine);

        // Ids are renumbered from 1 so that the sort-id order equals the new list order.
        for (var i = 0; i < allLines.Count; i++)
            allLines[i].Id = i + 1;

        // The collection is emptied and refilled in the new order.
        _cd.K2.Lines.Clear();
        foreach (var item in allLines)
            _cd.K2.Lines.Add(item);
    }

    private void SetDetailControlsEnabled(bool enable)
    {
        // Touches every child of the detail panel, read-only boxes and labels alike.
        foreach (Control control in tableLayoutPanelDetails.Controls)
        {
            control.Enabled = enable;
        }
    }

    /// <summary>
    /// Each line property goes into the column of the same letter; C comes from the static
    /// K2Line.CBasis and so has the same value in every row.
    /// </summary>
    static void SetRow(DataRow row, K2Line line)
    {
        row["A"] = line.ANr;
        row["B"] = line.BName;
        row["C"] = K2Line.CBasis;
        row["D"] = line.DZuschlagSonst;
        row["E"] = line.EZuschlagSonstOnBase;
        row["F"] = line.FErgebnisAfterSonst;
        row["G"] = line.GZuschlagGgk;
        row["H"] = line.HZuschlagGgkOnBase;
        row["I"] = line.IErgebnisAfterGgk;
        row["J"] = line.JZuschlagFk;
        row["K"] = line.KZuschlagFkOnBase;
        row["L"] = line.LErgebnisAfterFk;
        row["M"] = line.MZuschlagWagnis;
        row["N"] = line.NZuschlagWagnisOnBase;
        row["O"] = line.OZuschlagGewinn;
        row["P"] = line.PZuschlagGewinnOnBase;
        row["Q"] = line.QErgebnis;
        row["R"] = line.RGesamtzuschlag;
    }

    private decimal GetDecimalCellValue(int rowIndex, string columnName)
    {
        // The column name is turned into its index, which GetDecimalValue takes together with the
        // row index.
        return dataGridView.GetDecimalValue(dataGridView.GetColumn(columnName).Index, rowIndex);
    }

    private int GetRowIndexByName(string? name)
    {
        // Linear scan over the name column; the first row whose name matches wins.
        for (var i = 0; i < dataGridView.RowCount; i++)
            if (dataGridView.GetSafeCellStringValue("B", i) == name)
                return i;
        // With no match the last row's index is returned, e.g. 2 for a three-row grid, and -1 for
        // an empty grid.
        return dataGridView.RowCount - 1;
    }

    private void AddLine()
    {
        var newLine = new K2Line
        {
            ANr = K2Line.GetNextFreeNumber(_cd!.K2.Lines),
            BName = K2Line.GetDefaultName(_cd.K2.Lines)
        };

        // A null default name means no name could be produced, and nothing is added.
        if (newLine.BName == null)
            return;


        // The line is added to the model first; the grid is then rebuilt from the model rather
        // than given a single row.
        _cd.K2.Lines.Add(newLine);
        DataToDataGrid();

        // Any row whose name is empty is made current and put into edit mode; SelectCell below
        // then moves the current cell to the new line's row.
        for (int i = 0; i < dataGridView.RowCount; i++)
        {
            if (string.IsNullOrEmpty(dataGridView.Rows[i].Cells["B"].Value.ToString()))
            {
                dataGridView.CurrentCell = dataGridView["B", i];
                dataGridView.BeginEdit(true);
            }
        }
        // The grid row holding the new line's name is taken as the new line.
        var newRow = GetRowIndexByName(newLine.BName);
        FillTextBoxes(newRow);
        SelectCell(newRow);
        dataGridView.BeginEdit(true);
        // Listeners are told that the set of results has changed.
        K2ResultChanged?.Invoke(this, EventArgs.Empty);
    }

    private void CopyLine()
    {
        var dataGridViewRow = dataGridView.CurrentRow;

        // Without a current row, or on the grid's new-row placeholder, there is nothing to copy.
        if ((dataGridViewRow == null) || dataGridViewRow.IsNewRow)
            return;

        var name = dataGridView.CurrentRow.Cells["B"].Value?.ToString();
        if (string.IsNullOrEmpty(name))
            return;

        // Lines are looked up by name; a name not in the collection gives null and the copy stops.
        var line = _cd!.K2.Lines[name];

        if (line == null)
            return;

        // The copy starts from the source line's values and then gets its own number and default
        // name instead of the source's.
        var newLine = new K2Line(line)
        {
            ANr = K2Line.GetNextFreeNumber(_cd.K2.Lines),
            BName = K2Line.GetDefaultName(_cd.K2.Lines),
        };

        if (newLine.BName == null)
            return;

        _cd.K2.Lines.Add(newLine);
        DataToDataGrid();

        var selectedRow = GetRowIndexByName(newLine.BName);
        FillTextBoxes(selectedRow);
        SelectCell(selectedRow);
        dataGridView.BeginEdit(true);
        K2ResultChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Public reload of the grid from the model; InitControl and the drag handler both call it.
    /// </summary>
    public void UpdateContent()
    {
        DataToDataGrid();
    }

    private void DeleteLine()
    {
        var dataGridViewRow = dataGridView.CurrentRow;
        if ((dataGridViewRow != null) && !dataGridViewRow.IsNewRow)
        {
            // Cancelling the confirmation leaves the model and the grid unchanged.
            var result = AvaMessageBox.Show(new System.ComponentModel.ComponentResourceManager(typeof(K2Control)).GetString("ConfirmDelete"),
                 ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

            if (result != DialogResult.OK)
                return;

            // Collects the problems found while references to K2 lines are refreshed after the
            // removal.
            var error = new AvaError(Properties.Resources.DelteK2Line);
            var name = dataGridView.CurrentRow.Cells["B"].Value.ToString();
            _cd!.K2.Lines.Remove(name);
            // Remaining lines are renumbered, then RefreshAllK2Refs updates references to them,
            // and the result is shown in the status label or as a warning.
            _cd.K2.Lines.ReNumberList();
            _cd.RefreshAllK2Refs(error);
            error.ShowReportConfirmationInStatusOrWarning(_dc, _statusLabel, Properties.Resources.K2RefRefreshSuccess, "");

            var userState = dataGridView.StoreUserState(AvaDataGridUserState.RMode.SortAndFilter);
            DataToDataGrid();
            dataGridView.RestoreUserState(userState);
            // _selectedRowIndex here is the one DataToDataGrid took from the restored current
            // cell; with no rows left it is -1 and FillTextBoxes returns at once.
            FillTextBoxes(_selectedRowIndex);
        }
    }

    private decimal NumberFromGrid(int rowIndex, string column, SydanixPercentTextBox tb)
    {
        // The grid value is copied into the matching box so the panel shows what was typed in the
        // grid; the box's value after the assignment is what the line receives.
        tb.DecimalValue = GetDecimalCellValue(rowIndex, column);
        return tb.DecimalValue;
    }

    /// <summary>
    /// The cell (a decimal column) and the model both get the parsed decimal.
    /// </summary>
    private decimal NumberFromTextbox(int rowIndex, string column, SydanixPercentTextBox tb)
    {
        var value = tb.DecimalValue;
        // Callers pass _selectedRowIndex, so the row must be the one the panel shows.
        dataGridView.Rows[rowIndex].Cells[column].Value = value;
        return value;
    }

    /// <summary>
    /// The three arrays are parallel: entry i names the column, the box and the value for the same
    /// quantity.
    /// </summary>
    private void UpdateControls(int rowIndex, string[] relatedColumns, SydanixPercentTextBox[] relatedTextboxes, decimal[] relatedValues)
    {
        UpdateGrid(rowIndex, relatedColumns, relatedValues);
        UpdateTextBoxes(relatedTextboxes, relatedValues);
    }

    private void UpdateTextBoxes(SydanixPercentTextBox[] relatedTextboxes, decimal[] relatedValues)
    {
        for (var i = 0; i < relatedTextboxes.Length; i++)
        {
            // The R box is compared before it is overwritten, so K2ResultChanged fires only when
            // the total really changes; comparing after the assignment would never find a
            // difference.
            if (relatedTextboxes[i] == textBoxValueR)
                if (K2ResultChanged != null && relatedTextboxes[i].DecimalValue != relatedValues[i])
                    K2ResultChanged?.Invoke(this, EventArgs.Empty);

            relatedTextboxes[i].DecimalValue = relatedValues[i];
        }
    }

    private void UpdateGrid(int rowIndex, string[] relatedColumns, decimal[] relatedValues)
    {
        // Grid cells get the values as text formatted by ConvertUtils.DecimalToString, while
        // NumberFromTextbox writes the edited rate as a decimal.
        for (var i = 0; i < relatedColumns.Length; i++)
            dataGridView.Rows[rowIndex].Cells[relatedColumns[i]].Value =
                ConvertUtils.DecimalToString(relatedValues[i], Globals.NfpMengen, 3);
    }

    private K2Line? GetLineObject(bool inIndexControl, string? name, string? previousName)
    {
        // In the designer there is no data, so a blank line is returned instead of touching _cd.
        if (DesignMode)
            return new K2Line();

        K2Line? line = null;
        // While the name itself is being edited, the index still holds the old name, so the line
        // is found by previousName; every other edit finds it by its current name.
        if (inIndexControl)
        {
            if (_cd!.K2.Lines.Contains(previousName))
                line = _cd.K2.Lines[previousName];
        }
        else
        {
            if (_cd!.K2.Lines.Contains(name))
                line = _cd.K2.Lines[name];
        }
        // Null when the name is not in the collection; the callers then do nothing.
        return line;
    }

    private bool CheckIfNameAlreadyExists(string newName, string oldName)
    {
        //Wenn der Name unverändert ist, ist das OK
        if (newName.Equals(oldName, StringComparison.OrdinalIgnoreCase))
            return false;

        // Returns true only if another line already has the name, ignoring case. Example: renaming
        // "basis" to "BASIS" passes, because it equals the old name ignoring case, and the
        // callers' case-sensitive != test then stores the new spelling.
        return _cd!.K2.Lines.Any(obj => obj.BName.Equals(newName, StringComparison.OrdinalIgnoreCase));
    }

    private void InitTextboxes()
    {
        int digits;
        // All sixteen rate and result boxes, C through R, get the same digits as the grid's
        // decimal columns.
        textBoxValueQ.DecimalDigits = textBoxValueR.DecimalDigits = digits = KalkGlobals.DigitsK2Zuschlag;
        textBoxValueP.DecimalDigits = digits;
        textBoxValueN.DecimalDigits = digits;
        textBoxValueL.DecimalDigits = digits;
        textBoxValueK.DecimalDigits = digits;
        textBoxValueI.DecimalDigits = digits;
        textBoxValueH.DecimalDigits = digits;
        textBoxValueG.DecimalDigits = digits;
        textBoxValueF.DecimalDigits = digits;
        textBoxValueE.DecimalDigits = digits;
        textBoxValueO.DecimalDigits = digits;
        textBoxValueM.DecimalDigits = digits;
        textBoxValueJ.DecimalDigits = digits;
        textBoxValueD.DecimalDigits = digits;
        textBoxValueC.DecimalDigits = digits;
    }

    private void FillTextBoxes(int rowIndex)
    {
        // -1 means no row is selected, and the boxes keep their contents.
        if (rowIndex==-1)
            return;

        var name = dataGridView.GetSafeCellStringValue("B", rowIndex);
        if (string.IsNullOrEmpty(name))
            return;
        // A name that matches no line leaves the boxes unchanged.
        var line = _cd!.K2.Lines[name];

        if (line != null)
        {
            textBoxNr.DecimalValue = line.ANr;
            // The basis is the same static value for every line, not a field of it.
            textBoxValueC.DecimalValue = K2Line.CBasis;
            textBoxBName.Text = line.BName;
            textBoxValueD.DecimalValue = line.DZuschlagSonst;
            textBoxValueG.DecimalValue = line.GZuschlagGgk;
            textBoxValueJ.DecimalValue = line.JZuschlagFk;
            textBoxValueM.DecimalValue = line.MZuschlagWagnis;
            textBoxValueO.DecimalValue = line.OZuschlagGewinn;

            textBoxValueE.DecimalValue = line.EZuschlagSonstOnBase;
            textBoxValueF.DecimalValue = line.FErgebnisAfterSonst;
            textBoxValueH.DecimalValue = line.HZuschlagGgkOnBase;
            textBoxValueI.DecimalValue = line.IErgebnisAfterGgk;
            textBoxValueK.DecimalValue = line.KZuschlagFkOnBase;
            textBoxValueL.DecimalValue = line.LErgebnisAfterFk;
            textBoxValueN.DecimalValue = line.NZuschlagWagnisOnBase;
            textBoxValueP.DecimalValue = line.PZuschlagGewinnOnBase;
            textBoxValueQ.DecimalValue = line.QErgebnis;
            textBoxValueR.DecimalValue = line.RGesamtzuschlag;
        }
    }

    #endregion //Methods

    #region Events

    /// <summary>
    /// Raised after a line is added or copied, and whenever the R box is set to a different value.
    /// </summary>
    public event EventHandler K2ResultChanged;

    private void textBoxValueOnUserInputChanged(object sender, EventArgs e)
    {
        if (sender is not SydanixTextBox tb)
            return;
        var value = tb.Text;
        // The name box finds the line by _previousName, because its text may already hold the new
        // name; the rate boxes use the name box's current text.
        var line = GetLineObject(tb == textBoxBName, textBoxBName.Text, _previousName); //If DesignMode, K2Line is not null!
        if (line == null)
            return;

        if (tb == textBoxBName)
        {
            // A name another line already has is rejected: the box gets the old name back, a
            // warning is shown, and nothing else changes.
            if (CheckIfNameAlreadyExists(value, _previousName))
            {
                tb.Text = _previousName;
                AvaMessageBox.Show(Resources.KControlErrorKNameAlreadyExists,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            if (_previousName != value)
            {
                line.BName = value;
                // The name index is rebuilt so later lookups by the new name find this line, and
                // the new name becomes the previous name for the next edit.
                _cd!.K2.Lines.UpdateIndex();
                _previousName = line.BName;
                dataGridView.Rows[_selectedRowIndex].Cells["B"].Value = value;
            }
        }
        else if (tb == textBoxValueD)
        {
            // Each rate branch stores the rate first and then reads the dependent values from the
            // line, so the listed results are taken after the change; each branch lists only the
            // columns it refreshes, from that rate's own on-base value onward.
            line.DZuschlagSonst = NumberFromTextbox(_selectedRowIndex, "D", textBoxValueD);
            UpdateControls(_selectedRowIndex, ["E", "F", "I", "L", "Q", "R"],
                [textBoxValueE, textBoxValueF, textBoxValueI, textBoxValueL, textBoxValueQ, textBoxValueR],
                [line.EZuschlagSonstOnBase, line.FErgebnisAfterSonst, line.IErgebnisAfterGgk, line.LErgebnisAfterFk, line.QErgebnis, line.RGesamtzuschlag]);
        }
        else if (tb == textBoxValueG)
        {
            line.GZuschlagGgk = NumberFromTextbox(_selectedRowIndex, "G", textBoxValueG);
            UpdateControls(_selectedRowIndex, ["H", "I", "L", "Q", "R"],
                [textBoxValueH, textBoxValueI, textBoxValueL, textBoxValueQ, textBoxValueR],
                [line.HZuschlagGgkOnBase, line.IErgebnisAfterGgk, line.LErgebnisAfterFk, line.QErgebnis, line.RGesamtzuschlag]);
        }
        else if (tb == textBoxValueJ)
        {
            line.JZuschlagFk = NumberFromTextbox(_selectedRowIndex, "J", textBoxValueJ);
            UpdateControls(_selectedRowIndex, ["K", "L", "Q", "R"],
                [textBoxValueK, textBoxValueL, textBoxValueQ, textBoxValueR],
                [line.KZuschlagFkOnBase, line.LErgebnisAfterFk, line.QErgebnis, line.RGesamtzuschlag]);
        }
        else if (tb == textBoxValueM)
        {
            line.MZuschlagWagnis = NumberFromTextbox(_selectedRowIndex, "M", textBoxValueM);
            UpdateControls(_selectedRowIndex, ["N", "Q", "R"],
                [textBoxValueN, textBoxValueQ, textBoxValueR],
                [line.NZuschlagWagnisOnBase, line.QErgebnis, line.RGesamtzuschlag]);
        }

        else if (tb == textBoxValueO)
        {
            line.OZuschlagGewinn = NumberFromTextbox(_selectedRowIndex, "O", textBoxValueO);
            UpdateControls(_selectedRowIndex, ["P", "Q", "R"],
                [textBoxValueP, textBoxValueQ, textBoxValueR],
                [line.PZuschlagGewinnOnBase, line.QErgebnis, line.RGesamtzuschlag]);
        }
    }

    private void buttonAdd_Click(object sender, EventArgs e)
    {
        AddLine();
    }

    private void buttonCopy_Click(object sender, EventArgs e)
    {
        CopyLine();
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
        DeleteLine();
    }

    /// <summary>
    /// Edits are ignored while no row is current, since the trackers are not set.
    /// </summary>
    private void dataGridViewMain_CellValidated(object sender, DataGridViewCellEventArgs e)
    {
        if (_selectedRowIndex==-1)
            return;

        var columnName = dataGridView.Columns[e.ColumnIndex].Name;
        var name = dataGridView.Rows[e.RowIndex].Cells["B"].Value.ToString();
        // For an edit in the name column, the cell already holds the new name, so the line is
        // found by _previousName.
        var line = GetLineObject(columnName == "B", name, _previousName); //If DesignMode, K2Line is not null!
        if (line == null)
            return;

        switch (columnName)
        {
            case "B":
                {
                    // On a duplicate the edit is cancelled, the old name is written back into the
                    // cell and editing reopens so the user can type another name.
                    if (CheckIfNameAlreadyExists(name, _previousName))
                    {
                        AvaMessageBox.Show(Resources.KControlErrorKNameAlreadyExists,
                            ProductConfig.Instance.ProgramName, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        dataGridView.CancelEdit();
                        dataGridView.Rows[e.RowIndex].Cells["B"].Value = _previousName;
                        dataGridView.BeginEdit(true);
                        return;
                    }

                    if (_previousName != name)
                    {
                        line.BName = name;
                        _cd!.K2.Lines.UpdateIndex();
                        _previousName = line.BName;
                        // Keeps the detail panel's name box in step with the renamed line.
                        textBoxBName.Text = line.BName ?? "";
                    }

                    break;
                }
            case "D":
                // Each rate case copies the cell value into its box via NumberFromGrid, stores it
                // in the line, then refreshes the dependent columns and boxes from the line.
                line.DZuschlagSonst = NumberFromGrid(e.RowIndex, columnName, textBoxValueD);
                UpdateControls(_selectedRowIndex, ["E", "F", "I", "L", "Q", "R"],
                    [textBoxValueE, textBoxValueF, textBoxValueI, textBoxValueL, textBoxValueQ, textBoxValueR],
                    [line.EZuschlagSonstOnBase, line.FErgebnisAfterSonst, line.IErgebnisAfterGgk, line.LErgebnisAfterFk, line.QErgebnis, line.RGesamtzuschlag]);
                break;

            case "G":
                line.GZuschlagGgk = NumberFromGrid(e.RowIndex, columnName, textBoxValueG);
                UpdateControls(_selectedRowIndex, ["H", "I", "L", "Q", "R"],
                    [textBoxValueH, textBoxValueI, textBoxValueL, textBoxValueQ, textBoxValueR],
                    [line.HZuschlagGgkOnBase, line.IErgebnisAfterGgk, line.LErgebnisAfterFk, line.QErgebnis, line.RGesamtzuschlag]);
                break;

            case "J":
                line.JZuschlagFk = NumberFromGrid(e.RowIndex, columnName, textBoxValueJ);
                UpdateControls(e.RowIndex, ["K", "L", "Q", "R"],
                    [textBoxValueK, textBoxValueL, textBoxValueQ, textBoxValueR],
                    [line.KZuschlagFkOnBase, line.LErgebnisAfterFk, line.QErgebnis, line.RGesamtzuschlag]);
                break;

            case "M":
                line.MZuschlagWagnis = NumberFromGrid(e.RowIndex, columnName, textBoxValueM);
                UpdateControls(e.RowIndex, ["N", "Q", "R"],
                    [textBoxValueN, textBoxValueQ, textBoxValueR],
                    [line.NZuschlagWagnisOnBase, line.QErgebnis, line.RGesamtzuschlag]);
                break;

            case "O":
                line.OZuschlagGewinn = NumberFromGrid(e.RowIndex, columnName, textBoxValueO);
                UpdateControls(e.RowIndex, ["P", "Q", "R"],
                    [textBoxValueP, textBoxValueQ, textBoxValueR],
                    [line.PZuschlagGewinnOnBase, line.QErgebnis, line.RGesamtzuschlag]);
                break;
        }
    }

    private void dataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
        // The entered row's B value is remembered as the name before any edit, for the
        // lookups and the duplicate check.
        if ((e.ColumnIndex!=-1) && (e.RowIndex!=-1))
        {
            if (dataGridView.Rows[e.RowIndex].Cells["B"].Value != null)
            {
                _previousName = dataGridView.Rows[e.RowIndex].Cells["B"].Value.ToString();
            }
        }

        if ((e.ColumnIndex != -1) && (e.RowIndex != -1))
        {
            // The boxes are refilled only when a different row is entered, not when the current
            // cell moves within the same row.
            if (_selectedRowIndex != e.RowIndex) {
                _selectedRowIndex = e.RowIndex;
                FillTextBoxes(_selectedRowIndex);
            }
        }
    }

    private void dataGridViewMain_DeleteKeyPressed(object sender, EventArgs e)
    {
        // The Delete key goes through the same confirmation as the delete button.
        DeleteLine();
    }

    private void dataGridView_DragOperation(object sender, DragHandlerEventArgs e)
    {
        // The first selected row is the source; with no selection FirstOrDefault gives 0. Example:
        // row 3 with Direction -1 gives target 2.
        var sourceIndex = e.SelectedRows.FirstOrDefault();
        var targetIndex = sourceIndex + e.Direction;
        MoveK2Line(sourceIndex, targetIndex);
        // The grid is rebuilt from the reordered model so its rows follow the new sort ids.
        UpdateContent();
    }

    #endregion
}
