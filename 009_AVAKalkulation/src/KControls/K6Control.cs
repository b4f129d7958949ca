/*
 * Edits the K6 lines of a calculation in a grid plus a detail panel, and keeps the K6Line objects,
 * the grid cells and the detail controls in step. Each line takes two grid rows: a Lohn row at an
 * even index and a Sonstiges row right after it. DataToDataGrid rebuilds all rows from
 * _cd.K6.Lines, and RowEnter and ShowDetails copy the selected line into the detail controls.
 * Edits come from grid cells (CellValidated) or from detail controls (UserInputChanged, the
 * PreisInputControl update events, the K2 checkboxes and selectors). Each path writes the value
 * into the line, then reads the line's derived values back into grid and textboxes through
 * UpdateControls. InitControl must run before anything else, since most members dereference _dc or
 * _cd.
 */
using System.ComponentModel;
using System.Data;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAKalkulation.Bm;
using AVAKalkulation.Properties;
using AVALibrary.PreisUi;

namespace AVAKalkulation.KControls;

public partial class K6Control : AvaUserControl
{
    /// <summary>
    /// Supplies ConfigPrg.UiP for the grid and is passed to the error report after a delete; set
    /// once in InitControl.
    /// </summary>
    private DataControl? _dc;
    /// <summary>
    /// Calculation whose K6.Lines collection is edited here; looked up by line name throughout.
    /// </summary>
    private KalkulationData? _cd;
    /// <summary>
    /// Grid row index of the selected line, or -1 when nothing is selected; it may point at either
    /// the Lohn (even) or the Sonstiges (odd) row of a line.
    /// </summary>
    private int _selectedRowIndex;
    /// <summary>
    /// True while DataToDataGrid rebuilds the grid, so RowEnter does not show details and the K2
    /// checkbox handlers do not write into a line.
    /// </summary>
    private bool _suspendSelectionChanged;
    /// <summary>
    /// Name the K6 collection is still indexed under; a rename looks the line up by this name until
    /// UpdateIndex has run.
    /// </summary>
    private string _previousName = "";
    /// <summary>
    /// Cell jump map used while the current row is a Lohn row; chosen in RowEnter from the D cell.
    /// </summary>
    private Dictionary<string, EditCellJumpInfo>? _rowLohnCellJumpInfo;
    /// <summary>
    /// Cell jump map used while the current row is a Sonstiges row.
    /// </summary>
    private Dictionary<string, EditCellJumpInfo>? _rowSonstigeCellJumpInfo;

    public K6Control()
    {
        // Builds the designer controls; the control stays without data until InitControl is
        // called.
        InitializeComponent();
    }

    /// <summary>
    /// The order matters: _dc and _cd must be set before InitDataGrid and UpdateContent, which
    /// dereference them with the null-forgiving operator.
    /// </summary>
    public void InitControl(DataControl dc, KalkulationData cd)
    {
        _dc = dc;
        _cd = cd;

        InitTextBoxes();
        InitDataGrid();
        // Subscribed after InitDataGrid but before UpdateContent, so the InitSelector calls in
        // UpdateContent already run with these handlers attached.
        kRefSelectorLohn.SelectedValueChanged += kRefSelectorLohnOnSelectedValueChanged;
        kRefSelectorSonstiges.SelectedValueChanged += KRefSelectorSonstigesOnSelectedValueChanged;

        _selectedRowIndex = -1;
        UpdateContent();
        // Subscribed after UpdateContent, so the first ShowDetails fill of the H and K price
        // controls runs with no update handlers attached.
        InitPreisTextBoxEvents();
        InitJumpInfo();
    }

    /// <summary>
    /// Stores the chosen K2 line as the Sonstiges reference of the line named in the detail
    /// textbox, then pushes the line's resulting Sonstiges total surcharge through the normal input
    /// path so the M cell and N follow.
    /// </summary>
    private void KRefSelectorSonstigesOnSelectedValueChanged(object? sender, EventArgs e)
    {
        // Without a selected line there is nothing to link; selector changes during setup end
        // here.
        if (_selectedRowIndex == -1)
        {
            return;
        }

        var lineObject = GetLineObject(false, textBoxBezeichnung.Text, _previousName);
        if (sender is not KRefSelector kRefSelector || lineObject is null)
        {
            return;
        }

        // A selector value that is not a K2Line becomes null, which clears the reference.
        lineObject.K2RefSonstiges = kRefSelector.Value as K2Line;
        textBoxValueMSonstiges.DecimalValue = lineObject.ZmGesamtzuschlagSonstiges;
        // Calling the input handler directly writes M into the grid and refreshes N exactly as
        // typed input would.
        textBoxValueOnUserInputChanged(textBoxValueMSonstiges, EventArgs.Empty);
    }

    /// <summary>
    /// Same as the Sonstiges selector handler, but for the Lohn reference, the Lohn M box and the
    /// Lohn grid row.
    /// </summary>
    private void kRefSelectorLohnOnSelectedValueChanged(object? sender, EventArgs e)
    {
        if (_selectedRowIndex == -1)
        {
            return;
        }

        var lineObject = GetLineObject(false, textBoxBezeichnung.Text, _previousName);
        if (sender is not KRefSelector kRefSelector || lineObject is null)
        {
            return;
        }

        lineObject.K2RefLohn = kRefSelector.Value as K2Line;
        textBoxValueMLohn.DecimalValue = lineObject.ZmGesamtzuschlagLohn;
        textBoxValueOnUserInputChanged(textBoxValueMLohn, EventArgs.Empty);
    }

    /// <summary>
    /// Only the H and K price controls are editable; L and N are read-only in the designer and only
    /// receive computed values.
    /// </summary>
    private void InitPreisTextBoxEvents()
    {
        preisInputControlH.LohnUpdated += textBoxValueHLohn_Updated;
        preisInputControlH.SonstigesUpdated += textBoxValueHSonstiges_Updated;
        preisInputControlK.LohnUpdated += textBoxValueKLohn_Updated;
        // The Lohn and Sonstiges halves of each control have separate handlers because they write
        // to different grid rows of the line.
        preisInputControlK.SonstigesUpdated += textBoxValueKSonstiges_Updated;
    }

    /// <summary>
    /// Init textbox formatting and behaviour
    /// </summary>
    private void InitTextBoxes()
    {
        // Cost textboxes have 3 digits
        textBoxValueE.DecimalDigits = textBoxValueG.DecimalDigits = textBoxValueJLohn.DecimalDigits =
            textBoxValueJSonstiges.DecimalDigits =
                preisInputControlH.DecimalDigits = preisInputControlK.DecimalDigits =
                    preisInputControlL.DecimalDigits = preisInputControlN.DecimalDigits = KalkGlobals.DigitsK6Preis;

        // Percent textboxes have 2 digits
        textBoxValueF.DecimalDigits = textBoxValueILohn.DecimalDigits = textBoxValueISonstiges.DecimalDigits
            = textBoxValueMLohn.DecimalDigits = textBoxValueMSonstiges.DecimalDigits = KalkGlobals.DigitsK6Zuschlag;
    }

    /// <summary>
    /// Builds the 14 columns A to N; the grid holds two rows per K6 line, so columns A to C are
    /// duplicated and D names the row type.
    /// </summary>
    private void InitDataGrid()
    {
        dataGridView.InitDataTable(_dc!.ConfigPrg.UiP);
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;

        List<object?> list =
        [
            "A".AsDecimal(), "B", "C", "D", "E".AsDecimal(),
            "F".AsDecimal(),
            "G".AsDecimal(), "H".AsDecimal(), "I".AsDecimal(), "J".AsDecimal(),
            "K".AsDecimal(), "L".AsDecimal(), "M".AsDecimal(), "N".AsDecimal()
        ];
        dataGridView.InitDataColumns(list.ToArray());

        // Entries are either plain strings or tuples whose first item is the column name; anything
        // else is dropped, so colNames holds the names in list order.
        string[] colNames = list.Select(o => o as string ?? (o as Tuple<string, Type>)?.Item1).Where(s => s is not null).ToArray()!;

        foreach (string colName in colNames)
        {
            // Columns are chosen by first letter only, so each name must start with a distinct
            // letter for this switch.
            switch (colName[0])
            {
                case 'A':
                    dataGridView.SetColumnNumber(colName, colName, AvaDataType.Int, 13, true,
                        DataGridViewContentAlignment.MiddleRight, true, false, "");
                    continue;
                case 'B':
                case 'C':
                    dataGridView.SetColumn(colName, colName, AvaDataType.Text, 150, true, false, true, false);
                    continue;
                case 'D':
                    dataGridView.SetColumn(colName, colName, AvaDataType.Text, 150, true, true, true, false);
                    continue;
                // G, J, L and N are set up like the default decimal columns but with the fifth
                // argument true and without the light blue background.
                case 'G' or 'J' or 'L' or 'N':
                    dataGridView.SetColumnNumber(colName, colName, AvaDataType.Decimal, 11, true,
                        DataGridViewContentAlignment.MiddleRight, true, false, "");
                    continue;
                // Covers E, F, H, I, K and M, the columns that also have input boxes in the detail
                // panel; these get the light blue background.
                default:
                    dataGridView.SetColumnNumber(colName, colName, AvaDataType.Decimal, 11, false,
                        DataGridViewContentAlignment.MiddleRight, true, false, "");
                    dataGridView.GetColumn(colName).DefaultCellStyle.BackColor = Color.LightBlue;
                    continue;
            }
        }

        // The group size 2 matches the two grid rows that each line fills, so number, name and
        // unit show once per line.
        List<EditMergeAbleColumnInfo> mergeInfo =
        [
            new("A", 2),
            new("B", 2),
            new("C", 2)
        ];
        dataGridView.SetMergeableColumns(mergeInfo);

        // Dragging is keyed on column B; IsDragAllowed allows every row, and the move itself
        // happens in dataGridView_DragOperation.
        dataGridView.InitDragAndDrop("B", IsDragAllowed);
    }

    /// <summary>
    /// Two jump maps are needed because the two rows of a line have different editable cells: a
    /// Sonstiges row goes C to E, while a Lohn row skips E, F and G (empty and read-only there) and
    /// goes C to H.
    /// </summary>
    private void InitJumpInfo()
    {
        _rowSonstigeCellJumpInfo = new Dictionary<string, EditCellJumpInfo>
        {
            { "A", new EditCellJumpInfo("A", "B", false, "B") },
            { "B", new EditCellJumpInfo("B", "C", false, "B") },
            { "C", new EditCellJumpInfo("C", "E", false, "B") },
            { "D", new EditCellJumpInfo("D", "E", false, "B") },
            { "E", new EditCellJumpInfo("E", "F", false, "B") },
            { "F", new EditCellJumpInfo("F", "H", false, "B") },
            { "G", new EditCellJumpInfo("G", "H", false, "B") },
            { "H", new EditCellJumpInfo("H", "I", false, "B") },
            { "I", new EditCellJumpInfo("I", "K", false, "B") },
            { "J", new EditCellJumpInfo("J", "K", false, "B") },
            { "K", new EditCellJumpInfo("K", "M", false, "B") },
            { "L", new EditCellJumpInfo("L", "M", false, "B") },
            { "M", new EditCellJumpInfo("M", "B", false, "B") },
            { "N", new EditCellJumpInfo("N", "B", true, "B") }
        };

        // On a Lohn row, M and N lead to E; the Sonstiges map sends them to B.
        _rowLohnCellJumpInfo = new Dictionary<string, EditCellJumpInfo>
        {
            { "A", new EditCellJumpInfo("A", "B", false, "B") },
            { "B", new EditCellJumpInfo("B", "C", false, "B") },
            { "C", new EditCellJumpInfo("C", "H", false, "B") },
            { "D", new EditCellJumpInfo("D", "E", false, "B") },
            { "E", new EditCellJumpInfo("E", "F", false, "B") },
            { "F", new EditCellJumpInfo("F", "H", false, "B") },
            { "G", new EditCellJumpInfo("G", "H", false, "B") },
            { "H", new EditCellJumpInfo("H", "I", false, "B") },
            { "I", new EditCellJumpInfo("I", "K", false, "B") },
            { "J", new EditCellJumpInfo("J", "K", false, "B") },
            { "K", new EditCellJumpInfo("K", "M", false, "B") },
            { "L", new EditCellJumpInfo("L", "M", false, "B") },
            { "M", new EditCellJumpInfo("M", "E", false, "B") },
            { "N", new EditCellJumpInfo("N", "E", true, "B") }
        };
    }

    /// <summary>
    /// Update DataGrid
    /// </summary>
    public void UpdateContent()
    {
        // The K2 selectors are re-initialised on each update so their choices come from the
        // current calculation; each is bound to its checkbox.
        kRefSelectorLohn.InitSelector(KRefSelector.Mode.K2, _cd!, checkBoxK2RefLohn);
        kRefSelectorSonstiges.InitSelector(KRefSelector.Mode.K2, _cd!, checkBoxK2RefSonstiges);

        DataToDataGrid();
    }

    /// <summary>
    /// Add K6Line to kalkulation
    /// </summary>
    private void AddLine()
    {
        // Number and name are both taken from the existing lines so the new line collides with
        // neither.
        K6Line newLine = new()
        {
            // Nummer wird automatisch vergeben
            ZaNr = K6Line.GetNextFreeNumber(_cd!.K6.Lines),
            // Name wird automatisch vergeben
            ZbBezeichnung = K6Line.GetDefaultName(_cd.K6.Lines)
        };

        // Abbruch wenn nicht genügend Zeilen
        if (newLine.ZbBezeichnung == null)
        {
            return;
        }

        // The grid is rebuilt and the new line is taken to be the last pair of rows: with 3 lines
        // there are 6 rows, and RowCount - 2 = 4 is the Lohn row of the third line.
        _cd.K6.Lines.Add(newLine);
        DataToDataGrid();
        ShowDetails(dataGridView.RowCount - 2);
        SelectCell(dataGridView.RowCount - 2);
        // Starts editing the B cell that SelectCell made current, so the default name can be
        // overwritten at once.
        dataGridView.BeginEdit(true);
    }

    /// <summary>
    /// Copy an existing K6Line
    /// </summary>
    private void CopyLine()
    {
        // The grid does not allow user-added rows, so IsNewRow is only a guard here.
        var currentRow = dataGridView.CurrentRow;
        if (currentRow == null || currentRow.IsNewRow)
        {
            return;
        }

        // Both rows of a line carry the name in column B, so copying works from the Lohn or the
        // Sonstiges row.
        var key = dataGridView.CurrentRow.Cells["B"].Value?.ToString();

        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        var selectedLine = _cd!.K6.Lines[key];
        if (selectedLine is null)
        {
            return;
        }

        // Copies all values of the selected line, then overwrites number and name so the copy does
        // not clash with the original.
        K6Line newLine = new(selectedLine)
        {
            ZaNr = K6Line.GetNextFreeNumber(_cd.K6.Lines),
            ZbBezeichnung = K6Line.GetDefaultName(_cd.K6.Lines)
        };

        // Abbruch wenn nicht genügend Zeilen
        if (newLine.ZbBezeichnung == null)
        {
            return;
        }

        _cd.K6.Lines.Add(newLine);
        DataToDataGrid();
        // As in AddLine, the copy is taken to be the last line after the rebuild; RowCount - 2 is
        // its Lohn row.
        var index = dataGridView.RowCount - 2;
        ShowDetails(index);
        SelectCell(index);
        dataGridView.BeginEdit(true);
    }

    /// <summary>
    /// Makes the B cell of rowIndex the current cell and records the row as selected; callers pass
    /// the Lohn row of a line.
    /// </summary>
    private void SelectCell(int rowIndex)
    {
        dataGridView.CleanSelection();
        dataGridView.Rows[rowIndex].Selected = true;
        dataGridView.CurrentCell = dataGridView.Rows[rowIndex].Cells["B"];
        _selectedRowIndex = rowIndex;
    }

    /// <summary>
    /// Fill DataGrid with data of class.
    /// </summary>
    private void DataToDataGrid()
    {
        // Selection state is reset first; it is only set again if a current cell survives the
        // rebuild.
        _previousName = "";
        _selectedRowIndex = -1;
        // Blocks RowEnter from showing details while rows are cleared and re-added.
        _suspendSelectionChanged = true;
        // Current and selected cells are saved before Rows.Clear and restored after loading, so
        // the selection is kept across the rebuild as far as the rows allow.
        var gridState = dataGridView.StoreUserState(AvaDataGridUserState.RMode.CurrentAndSelectedCells);
        dataGridView.DataTable.Rows.Clear();
        // BeginLoadData and EndLoadData bracket the bulk add so the DataTable suspends
        // notifications and index upkeep while rows are added.
        dataGridView.DataTable.BeginLoadData();
        foreach (K6Line line in _cd!.K6.Lines.GetListBySortId())
        {
            var row1 = dataGridView.DataTable.NewRow();
            var row2 = dataGridView.DataTable.NewRow();

            // Lines are added in sort-id order, each as a Lohn row followed by its Sonstiges row.
            SetRow(row1, row2, line);
            dataGridView.DataTable.Rows.Add(row1);
            dataGridView.DataTable.Rows.Add(row2);
        }
        dataGridView.DataTable.EndLoadData();
        dataGridView.RestoreUserState(gridState);

        // Read-only flags live on the grid cells, not on the DataTable, so they are set again
        // after each rebuild, once per line on its even (Lohn) row.
        for (var i = 0; i < dataGridView.Rows.Count; i += 2)
        {
            SetReadOnlyCells(rowIndex: i);
        }

        // If the restored state left a current cell, its row becomes the selection and its name
        // the lookup name, and the details are shown.
        if (dataGridView.CurrentCell is not null)
        {
            _selectedRowIndex = dataGridView.CurrentCell.RowIndex;
            _previousName = dataGridView.Rows[_selectedRowIndex].Cells["B"].Value.ToString();
            ShowDetails(_selectedRowIndex);
        }

        // An empty calculation disables the whole detail panel.
        SetDetailControlsEnabled(dataGridView.Rows.Count > 0);
        _suspendSelectionChanged = false;
    }

    /// <summary>
    /// Enables or disables each direct child of the detail panel; the costs panel switches its K, L
    /// and N controls along with it.
    /// </summary>
    private void SetDetailControlsEnabled(bool enable)
    {
        foreach (Control ctrl in tableLayoutPanelDetails.Controls)
        {
            ctrl.Enabled = enable;
        }

        // When enabling, each K2 selector follows its checkbox, so a selector is usable only while
        // a K2 reference is switched on.
        if (enable)
        {
            kRefSelectorLohn.Enabled = checkBoxK2RefLohn.Checked;
            kRefSelectorSonstiges.Enabled = checkBoxK2RefSonstiges.Checked;
        }
    }

    /// <summary>
    /// Locks one cell; setColor paints it white so it is not shown like an input cell.
    /// </summary>
    private void SetReadOnly(int rowIndex, string colName, bool setColor)
    {
        dataGridView.Rows[rowIndex].Cells[colName].ReadOnly = true;
        if (setColor)
        {
            dataGridView.Rows[rowIndex].Cells[colName].Style.BackColor = Color.White;
        }
    }

    /// <summary>
    /// Read only columns in rows
    /// Rows may change, so this is not designer-defined
    /// </summary>
    /// <param name="rowIndex"></param>
    private void SetReadOnlyCells(int rowIndex)
    {
        // E, F and G only hold values on the Sonstiges row, so on the Lohn row they are locked and
        // shown white.
        SetReadOnly(rowIndex, "E", true);
        SetReadOnly(rowIndex, "F", true);
        SetReadOnly(rowIndex, "G", true);

        // Name and unit are edited only on the Lohn row; the Sonstiges row copies them, so its B
        // and C stay uncolored but locked.
        SetReadOnly(rowIndex + 1, "B", false);
        SetReadOnly(rowIndex + 1, "C", false);
    }

    /// <summary>
    /// Fills the Lohn row (row1) and the Sonstiges row (row2) of one line; E, F and G have no Lohn
    /// value, so row1 gets DBNull there.
    /// </summary>
    private static void SetRow(DataRow row1, DataRow row2, K6Line line)
    {
        row1["A"] = line.ZaNr;
        row2["A"] = line.ZaNr;

        row1["B"] = line.ZbBezeichnung;
        row2["B"] = line.ZbBezeichnung;

        row1["C"] = line.ZcEinheit;
        row2["C"] = line.ZcEinheit;

        // This text is how other methods tell the rows apart: they compare the D cell to "Lohn".
        row1["D"] = "Lohn";
        row2["D"] = "Sonstiges";

        row1["E"] = DBNull.Value;
        row2["E"] = line.ZeAv;

        row1["F"] = DBNull.Value;
        row2["F"] = line.ZfZuschlagAv;

        row1["G"] = DBNull.Value;
        row2["G"] = line.ZgZuschlagAvOnBase;

        row1["H"] = line.ZhRepLohn;
        row2["H"] = line.ZhRepSonstiges;

        row1["I"] = line.ZiRepZuschlagLohn;
        row2["I"] = line.ZiRepZuschlagSonstiges;

        // The J cells come from the OnBase properties; per the detail labels, J is H * I / 100.
        row1["J"] = line.ZiRepZuschlagLohnOnBase;
        row2["J"] = line.ZiRepZuschlagSonstigesOnBase;

        row1["K"] = line.ZkAndereKostenLohn;
        row2["K"] = line.ZkAndereKostenSonstiges;

        row1["L"] = line.ZlGeraeteKostenLohn;
        row2["L"] = line.ZlGeraeteKostenSonstiges;

        row1["M"] = line.ZmGesamtzuschlagLohn;
        row2["M"] = line.ZmGesamtzuschlagSonstiges;

        row1["N"] = line.ZnGeraetepreisLohn;
        row2["N"] = line.ZnGeraetepreisSonstiges;
    }

    private void DeleteLine()
    {
        // Do not delete NewRow-Line
        if (dataGridView.CurrentRow == null || dataGridView.CurrentRow.IsNewRow)
        {
            return;
        }

        // Deleting needs confirmation; anything but OK leaves the data unchanged.
        if (AvaMessageBox.Show(new ComponentResourceManager(typeof(K6Control)).GetString("ConfirmDelete"),
                ProductConfig.Instance.ProgramName,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
        {
            return;
        }

        // Remove current line from data
        var key = dataGridView.CurrentRow.Cells["B"].Value.ToString();
        // Lines are keyed by name, so the B cell value of either row of the pair finds the line.
        _cd!.K6.Lines.Remove(key!);

        // renumber
        _cd.K6.Lines.ReNumberList();

        // References to K6 lines are refreshed in the whole calculation after the removal;
        // problems are collected in err and reported only if any occurred.
        AvaError err = new("Verknüpfungen aktualisieren");
        _cd.Bm.RefreshAllRefs(_cd, err);
        err.ShowReportWhenError(_dc!, "Verknüpfungen aktualisieren");

        // Fill Controls
        DataToDataGrid();
        // DataToDataGrid has already set _selectedRowIndex from the restored current cell, or to
        // -1, in which case ShowDetails returns at once.
        ShowDetails(_selectedRowIndex);
    }

    private decimal GetDecimalCellValue(int rowIndex, string columnName)
    {
        // Resolves the column name to its index because GetDecimalValue takes a column index.
        return dataGridView.GetDecimalValue(dataGridView.GetColumn(columnName).Index, rowIndex);
    }

    /// <summary>
    /// Copies one line into all detail controls; rowIndex may be either row of the pair, since both
    /// carry the name used for the lookup.
    /// </summary>
    private void ShowDetails(int rowIndex)
    {
        if (rowIndex == -1)
        {
            return;
        }

        var k6 = _cd!.K6.Lines[dataGridView.Rows[rowIndex].Cells["B"].Value.ToString()];
        // If no line has that name, the detail controls keep their previous values.
        if (k6 != null)
        {
            textBoxNummer.Text = k6.ZaNr.ToString();
            textBoxBezeichnung.Text = k6.ZbBezeichnung;
            textBoxEinheit.Text = k6.ZcEinheit;
            textBoxValueE.DecimalValue = k6.ZeAv;
            textBoxValueF.DecimalValue = k6.ZfZuschlagAv;
            textBoxValueG.DecimalValue = k6.ZgZuschlagAvOnBase;
            preisInputControlH.Lohn = k6.ZhRepLohn;
            preisInputControlH.Sonstiges = k6.ZhRepSonstiges;
            textBoxValueILohn.DecimalValue = k6.ZiRepZuschlagLohn;
            textBoxValueISonstiges.DecimalValue = k6.ZiRepZuschlagSonstiges;
            textBoxValueJLohn.DecimalValue = k6.ZiRepZuschlagLohnOnBase;
            textBoxValueJSonstiges.DecimalValue = k6.ZiRepZuschlagSonstigesOnBase;
            preisInputControlK.Lohn = k6.ZkAndereKostenLohn;
            preisInputControlK.Sonstiges = k6.ZkAndereKostenSonstiges;
            preisInputControlL.Lohn = k6.ZlGeraeteKostenLohn;
            preisInputControlL.Sonstiges = k6.ZlGeraeteKostenSonstiges;
            // Selector values are set before the checkboxes, so a CheckedChanged handler raised
            // here reads back the line's own reference rather than the one from the previous line.
            kRefSelectorLohn.Value = k6.K2RefLohn;
            kRefSelectorSonstiges.Value = k6.K2RefSonstiges;
            checkBoxK2RefLohn.Checked = k6.K2RefLohn is not null;
            checkBoxK2RefSonstiges.Checked = k6.K2RefSonstiges is not null;
            textBoxValueMLohn.DecimalValue = k6.ZmGesamtzuschlagLohn;
            textBoxValueMSonstiges.DecimalValue = k6.ZmGesamtzuschlagSonstiges;
            preisInputControlN.Lohn = k6.ZnGeraetepreisLohn;
            preisInputControlN.Sonstiges = k6.ZnGeraetepreisSonstiges;
        }
    }

    /// <summary>
    /// Finds a line by name: inIndexControl asks for the name the collection is still indexed under
    /// (previousName), as during a rename; returns null if the name is unknown.
    /// </summary>
    private K6Line? GetLineObject(bool inIndexControl, string name, string previousName)
    {
        K6Line? lineObject = null;

        // In the designer there is no calculation, so a blank line is returned instead of touching
        // _cd.
        if (DesignMode)
        {
            return new K6Line();
        }

        if (inIndexControl)
        {
            if (_cd!.K6.Lines.Contains(previousName))
            {
                lineObject = _cd.K6.Lines[previousName];
            }
        }
        else if (_cd!.K6.Lines.Contains(name))
        {
            lineObject = _cd.K6.Lines[name];
        }

        return lineObject;
    }

    /// <summary>
    /// A name kept as it was is never a duplicate; otherwise any line with the same name, ignoring
    /// case, counts as one, including the edited line itself when only the case changes.
    /// </summary>
    private bool CheckIfNameAlreadyExists(string newName, string oldName)
    {
        if (newName == oldName)
        {
            return false;
        }

        return _cd!.K6.Lines.Any(obj => obj.ZbBezeichnung.Equals(newName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Writes derived values into the grid row and the matching detail boxes; the three arrays are
    /// index-aligned, so relatedColumns[i], relatedTextboxes[i] and relatedValues[i] belong
    /// together.
    /// </summary>
    private void UpdateControls(int rowIndex, string[] relatedColumns, SydanixTextBox[] relatedTextboxes,
        decimal[] relatedValues)
    {
        UpdateGrid(rowIndex, relatedColumns, relatedValues);
        UpdateTextBoxes(relatedTextboxes, relatedValues);
    }

    private static void UpdateTextBoxes(SydanixTextBox[] relatedTextboxes, decimal[] relatedValues)
    {
        // Update Textfields
        for (var i = 0; i < relatedTextboxes.Length; i++)
        {
            // Only SydanixPriceTextBox entries are written; any other textbox type is skipped.
            if (relatedTextboxes[i] is SydanixPriceTextBox tb)
            {
                // Textboxen in PreisUi Controls finden
                if (tb.Parent?.Parent is PreisInputControl preisInputControl)
                {
                    // A textbox inside a PreisInputControl (its parent's parent) is written
                    // through the control's Lohn or Sonstiges property, picked by the textbox
                    // name, instead of directly.
                    if (tb.Name == "textBoxLohn")
                    {
                        preisInputControl.Lohn = relatedValues[i];
                        continue;
                    }

                    if (tb.Name == "textBoxSonstiges")
                    {
                        preisInputControl.Sonstiges = relatedValues[i];
                        continue;
                    }
                }

                // Plain price boxes, and price boxes inside a PreisInputControl with another name,
                // get the value directly.
                tb.DecimalValue = relatedValues[i];
            }
        }
    }

    /// <summary>
    /// Writes each value into the named cell of one row; only the given row of the pair changes.
    /// </summary>
    private void UpdateGrid(int rowIndex, string[] relatedColumns, decimal[] relatedValues)
    {
        for (var i = 0; i < relatedColumns.Length; i++)
        {
            dataGridView.Rows[rowIndex].Cells[relatedColumns[i]].Value = relatedValues[i];
        }
    }

    /// <summary>
    /// Copies a grid cell into the textbox and returns the textbox's value, so the line receives
    /// the same value the box shows.
    /// </summary>
    private decimal NumberFromGrid(int rowIndex, string column, SydanixPercentTextBox tb)
    {
        tb.DecimalValue = GetDecimalCellValue(rowIndex, column);
        return tb.DecimalValue;
    }

    /// <summary>
    /// Reverse direction: copies the textbox value into the grid cell and returns it for the line
    /// object.
    /// </summary>
    private decimal NumberFromTextbox(int rowIndex, string column, SydanixPercentTextBox tb)
    {
        dataGridView.Rows[rowIndex].Cells[column].Value = tb.DecimalValue;
        return tb.DecimalValue;
    }

    /// <summary>
    /// Same as the percent overload, for price textboxes.
    /// </summary>
    private decimal NumberFromGrid(int rowIndex, string column, SydanixPriceTextBox tb)
    {
        tb.DecimalValue = GetDecimalCellValue(rowIndex, column);
        return tb.DecimalValue;
    }

    /// <summary>
    /// Same as the percent overload, for price textboxes.
    /// </summary>
    private decimal NumberFromTextbox(int rowIndex, string column, SydanixPriceTextBox tb)
    {
        dataGridView.Rows[rowIndex].Cells[column].Value = tb.DecimalValue;
        return tb.DecimalValue;
    }

    private void buttonNew_Click(object sender, EventArgs e)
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

    private void dataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
    {
        if (_selectedRowIndex == -1)
        {
            return;
        }

        var colName = dataGridView.Columns[e.ColumnIndex].Name;
        // Both rows of a line hold the name, so this works for the Lohn and the Sonstiges row.
        var name = dataGridView.Rows[e.RowIndex].Cells["B"].Value.ToString() ?? "";

        // For a B edit the cell already holds the new name, but the collection is still indexed
        // under the old one, so the lookup uses _previousName.
        var lineObject = GetLineObject(colName == "B", name, _previousName);

        var isLohn = dataGridView.Rows[e.RowIndex].Cells["D"].Value.ToString() == "Lohn";

        if (lineObject is null)
        {
            return;
        }

        if (colName == "B")
        {
            // A duplicate name is rejected by cancelling the edit before any object is changed.
            if (CheckIfNameAlreadyExists(name, _previousName))
            {
                dataGridView.CancelEdit();

                AvaMessageBox.Show(Resources.KControlErrorKNameAlreadyExists,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if ( _previousName != name)
            {
                lineObject.ZbBezeichnung = name;
                // The index is rebuilt right after the rename so later lookups by the new name
                // succeed; _previousName follows it.
                _cd!.K6.Lines.UpdateIndex();
                _previousName = lineObject.ZbBezeichnung;
                textBoxBezeichnung.Text = name;

                // Update the other row
                if (_selectedRowIndex % 2 == 0)
                {
                    dataGridView.Rows[_selectedRowIndex + 1].Cells["B"].Value = lineObject.ZbBezeichnung;
                }
            }
        }

        else if (colName == "C")
        {
            // C is locked on the Sonstiges row, so only Lohn row edits reach the line; the unit is
            // then mirrored to the row below.
            if (isLohn) // entscheidet. Spalte C ist für Lohn- und Sonstiges-Zeile o.k.
            {
                lineObject.ZcEinheit = dataGridView.Rows[_selectedRowIndex].Cells[colName].Value.ToString() ?? "";

                // Update the other row
                dataGridView.Rows[_selectedRowIndex + 1].Cells["C"].Value = lineObject.ZcEinheit;

                textBoxEinheit.Text = lineObject.ZcEinheit;
            }
        }

        else if (colName == "E")
        {
            // E and F only hold values on the Sonstiges row; the Lohn row cells are DBNull and
            // read-only.
            if (!isLohn)
            {
                lineObject.ZeAv = NumberFromGrid(_selectedRowIndex, colName, textBoxValueE);
                // Per the detail labels, G is E * F / 100: with E = 200 and F = 10, G becomes 20;
                // L and N of the Sonstiges side follow.
                UpdateControls(_selectedRowIndex, ["G", "L", "N"],
                [
                    textBoxValueG,
                    preisInputControlL.GetTextBoxSonstiges(),
                    preisInputControlN.GetTextBoxSonstiges()
                ],
                [
                    lineObject.ZgZuschlagAvOnBase,
                    lineObject.ZlGeraeteKostenSonstiges,
                    lineObject.ZnGeraetepreisSonstiges
                ]);
            }
        }

        else if (colName == "F")
        {
            if (!isLohn)
            {
                lineObject.ZfZuschlagAv = NumberFromGrid(_selectedRowIndex, colName, textBoxValueF);
                UpdateControls(_selectedRowIndex, ["G", "L", "N"],
                [
                    textBoxValueG,
                    preisInputControlL.GetTextBoxSonstiges(),
                    preisInputControlN.GetTextBoxSonstiges()
                ],
                [
                    lineObject.ZgZuschlagAvOnBase,
                    lineObject.ZlGeraeteKostenSonstiges,
                    lineObject.ZnGeraetepreisSonstiges
                ]);
            }
        }

        else if (colName == "H")
        {
            // H, I, K and M exist on both rows; the D cell decides whether the Lohn or the
            // Sonstiges value of the line is updated.
            if (isLohn)
            {
                lineObject.ZhRepLohn = NumberFromGrid(_selectedRowIndex, colName, preisInputControlH.GetTextBoxLohn());
                UpdateControls(_selectedRowIndex, ["J", "L", "N"],
                [
                    textBoxValueJLohn,
                    preisInputControlL.GetTextBoxLohn(),
                    preisInputControlN.GetTextBoxLohn()
                ],
                [
                    lineObject.ZiRepZuschlagLohnOnBase,
                    lineObject.ZlGeraeteKostenLohn,
                    lineObject.ZnGeraetepreisLohn
                ]);
            }
            else
            {
                lineObject.ZhRepSonstiges =
                    NumberFromGrid(_selectedRowIndex, colName, preisInputControlH.GetTextBoxSonstiges());
                UpdateControls(_selectedRowIndex, ["J", "L", "N"],
                [
                    textBoxValueJSonstiges,
                    preisInputControlL.GetTextBoxSonstiges(),
                    preisInputControlN.GetTextBoxSonstiges()
                ],
                [
                    lineObject.ZiRepZuschlagSonstigesOnBase,
                    lineObject.ZlGeraeteKostenSonstiges,
                    lineObject.ZnGeraetepreisSonstiges
                ]);
            }
        }

        else if (colName == "I")
        {
            if (isLohn)
            {
                lineObject.ZiRepZuschlagLohn =
                    NumberFromGrid(_selectedRowIndex, colName, textBoxValueILohn);
                UpdateControls(_selectedRowIndex, ["J", "L", "N"],
                [
                    textBoxValueJLohn,
                    preisInputControlL.GetTextBoxLohn(),
                    preisInputControlN.GetTextBoxLohn()
                ],
                [
                    lineObject.ZiRepZuschlagLohnOnBase,
                    lineObject.ZlGeraeteKostenLohn,
                    lineObject.ZnGeraetepreisLohn
                ]);
            }
            else
            {
                lineObject.ZiRepZuschlagSonstiges =
                    NumberFromGrid(_selectedRowIndex, colName, textBoxValueISonstiges);
                UpdateControls(_selectedRowIndex, ["J", "L", "N"],
                [
                    textBoxValueJSonstiges,
                    preisInputControlL.GetTextBoxSonstiges(),
                    preisInputControlN.GetTextBoxSonstiges()
                ],
                [
                    lineObject.ZiRepZuschlagSonstigesOnBase,
                    lineObject.ZlGeraeteKostenSonstiges,
                    lineObject.ZnGeraetepreisSonstiges
                ]);
            }
        }

        else if (colName == "K")
        {
            // K feeds only L and N, so no J value is refreshed here.
            if (isLohn)
            {
                lineObject.ZkAndereKostenLohn =
                    NumberFromGrid(_selectedRowIndex, colName, preisInputControlK.GetTextBoxLohn());
                UpdateControls(_selectedRowIndex, ["L", "N"],
                [
                    preisInputControlL.GetTextBoxLohn(),
                    preisInputControlN.GetTextBoxLohn()
                ],
                [
                    lineObject.ZlGeraeteKostenLohn,
                    lineObject.ZnGeraetepreisLohn
                ]);
            }
            else
            {
                lineObject.ZkAndereKostenSonstiges =
                    NumberFromGrid(_selectedRowIndex, colName, preisInputControlK.GetTextBoxSonstiges());
                UpdateControls(_selectedRowIndex, ["L", "N"],
                [
                    preisInputControlL.GetTextBoxSonstiges(),
                    preisInputControlN.GetTextBoxSonstiges()
                ],
                [
                    lineObject.ZlGeraeteKostenSonstiges,
                    lineObject.ZnGeraetepreisSonstiges
                ]);
            }
        }

        else if (colName == "M")
        {
            // M is the last input before N, so only the price N is refreshed.
            if (isLohn)
            {
                lineObject.ZmGesamtzuschlagLohn =
                    NumberFromGrid(_selectedRowIndex, colName, textBoxValueMLohn);
                UpdateControls(_selectedRowIndex, ["N"],
                [
                    preisInputControlN.GetTextBoxLohn()
                ],
                [
                    lineObject.ZnGeraetepreisLohn
                ]);
            }
            else
            {
                lineObject.ZmGesamtzuschlagSonstiges =
                    NumberFromGrid(_selectedRowIndex, colName, textBoxValueMSonstiges);
                UpdateControls(_selectedRowIndex, ["N"],
                [
                    preisInputControlN.GetTextBoxSonstiges()
                ],
                [
                    lineObject.ZnGeraetepreisSonstiges
                ]);
            }
        }
    }

    /// <summary>
    /// Keeps lookup name and jump map current on every row change, then shows the details unless a
    /// rebuild is running.
    /// </summary>
    private void dataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex != -1 && e.RowIndex != -1 &&
            dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
        {
            // Name and jump map are set before the suspend check so they stay right even while
            // DataToDataGrid rebuilds the grid.
            _previousName = dataGridView.Rows[e.RowIndex].Cells["B"].Value.ToString() ?? "";
            var isLohn = dataGridView.Rows[e.RowIndex].Cells["D"].Value.ToString() == "Lohn";
            dataGridView.CellJumpInfo = isLohn ? _rowLohnCellJumpInfo : _rowSonstigeCellJumpInfo;
            //!!  Achtung muss vor ShowDetails sein weil das den Focus verändern kann
        }

        if (_suspendSelectionChanged)
        {
            return;
        }

        // Moving between the two rows of the same line also counts as a new row index and shows
        // the same details again.
        if (e.ColumnIndex != -1 && e.RowIndex != -1 && _selectedRowIndex != e.RowIndex)
        {
            _selectedRowIndex = e.RowIndex;
            ShowDetails(_selectedRowIndex);
        }
    }

    private void dataGridView_DeleteKeyPressed(object sender, EventArgs e)
    {
        DeleteLine();
    }

    /// <summary>
    /// Every row may be dragged.
    /// </summary>
    private bool IsDragAllowed(object sender, int rowIndex)
    {
        return true;
    }

    /// <summary>
    /// Moves a line within the sort order; grid row indices are turned into line indices first.
    /// </summary>
    private void MoveK6Line(int sourceIndex, int targetIndex)
    {
        // two grid rows per line
        sourceIndex = sourceIndex / 2;
        targetIndex = (targetIndex + 1) / 2;

        var lstOfK6 = _cd!.K6.Lines.GetListBySortId();
        
        // A move out of range changes nothing; this includes a target past the last line.
        if (sourceIndex < 0 || sourceIndex >= lstOfK6.Count || targetIndex < 0 || targetIndex >= lstOfK6.Count)
        {
            return;
        }

        var activeK6Line = lstOfK6[sourceIndex];
        lstOfK6.RemoveAt(sourceIndex);
        lstOfK6.Insert(targetIndex, activeK6Line);

        // Ids are renumbered 1..n in the new order, since the list is read back sorted by id.
        for (int i = 0; i < lstOfK6.Count; i++)
        {
            lstOfK6[i].Id = i + 1;
        }

        // The collection is refilled in the new order so its content matches the renumbered list.
        _cd.K6.Lines.Clear();
        foreach (var k6 in lstOfK6)
        {
            _cd.K6.Lines.Add(k6);
        }
    }

    private void dataGridView_DragOperation(object sender, DragHandlerEventArgs e)
    {
        var target = e.SelectedRows.FirstOrDefault() + e.Direction;
        MoveK6Line(e.SelectedRows.FirstOrDefault(), target);
        // UpdateContent rebuilds the grid in the new order and re-initialises the K2 selectors.
        UpdateContent();
    }

    /// <summary>
    /// Handles input in the detail textboxes and calls from the K2 handlers, which pass the M
    /// boxes; each value goes into the line and the grid row for its side, then the derived values
    /// are refreshed.
    /// </summary>
    private void textBoxValueOnUserInputChanged(object sender, EventArgs e)
    {
        if (sender is not SydanixTextBox atb)
        {
            return;
        }

        var name = textBoxBezeichnung.Text;

        // A rename looks the line up by _previousName, since the collection is still indexed under
        // the old name.
        var lineObject = GetLineObject(atb == textBoxBezeichnung, textBoxBezeichnung.Text, _previousName);
        if (lineObject is null)
        {
            return;
        }

        // Find the correct row to update
        var activeIndexRow = _selectedRowIndex % 2 == 0 ? _selectedRowIndex : _selectedRowIndex - 1;
        var inactiveIndexRow = activeIndexRow + 1;
        if (atb == textBoxBezeichnung)
        {
            // Abort if a same name is in the list
            if (CheckIfNameAlreadyExists(name, _previousName))
            {
                // A duplicate name is undone by putting the previous name back into the box before
                // the warning.
                textBoxBezeichnung.Text = _previousName;
                AvaMessageBox.Show(Resources.KControlErrorKNameAlreadyExists,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_previousName != name)
            {
                lineObject.ZbBezeichnung = name;
                _cd!.K6.Lines.UpdateIndex();
                _previousName = lineObject.ZbBezeichnung;
                // Name and unit are shown on both rows of the line, so both cells are updated.
                dataGridView.Rows[activeIndexRow].Cells["B"].Value = lineObject.ZbBezeichnung;
                dataGridView.Rows[inactiveIndexRow].Cells["B"].Value = lineObject.ZbBezeichnung;
            }
        }
        else if (atb == textBoxEinheit)
        {
            lineObject.ZcEinheit = textBoxEinheit.Text;
            dataGridView.Rows[activeIndexRow].Cells["C"].Value = lineObject.ZcEinheit;
            dataGridView.Rows[inactiveIndexRow].Cells["C"].Value = lineObject.ZcEinheit;
        }
        else if (atb == textBoxValueE)
        {
            // E and F belong to the Sonstiges side, so they go to the Sonstiges row and refresh
            // the Sonstiges L and N.
            lineObject.ZeAv = NumberFromTextbox(inactiveIndexRow, "E", textBoxValueE);
            UpdateControls(inactiveIndexRow, ["G", "L", "N"],
            [
                textBoxValueG,
                preisInputControlL.GetTextBoxSonstiges(),
                preisInputControlN.GetTextBoxSonstiges()
            ],
            [
                lineObject.ZgZuschlagAvOnBase,
                lineObject.ZlGeraeteKostenSonstiges,
                lineObject.ZnGeraetepreisSonstiges
            ]);
        }
        else if (atb == textBoxValueF)
        {
            lineObject.ZfZuschlagAv = NumberFromTextbox(inactiveIndexRow, "F", textBoxValueF);
            UpdateControls(inactiveIndexRow, ["G", "L", "N"],
            [
                textBoxValueG,
                preisInputControlL.GetTextBoxSonstiges(),
                preisInputControlN.GetTextBoxSonstiges()
            ],
            [
                lineObject.ZgZuschlagAvOnBase,
                lineObject.ZlGeraeteKostenSonstiges,
                lineObject.ZnGeraetepreisSonstiges
            ]);
        }
        else if (atb == textBoxValueILohn)
        {
            // The Lohn percentages go to the Lohn row, the Sonstiges ones to the row below it.
            lineObject.ZiRepZuschlagLohn = NumberFromTextbox(activeIndexRow, "I", textBoxValueILohn);
            UpdateControls(activeIndexRow, ["J", "L", "N"],
            [
                textBoxValueJLohn,
                preisInputControlL.GetTextBoxLohn(),
                preisInputControlN.GetTextBoxLohn()
            ],
            [
                lineObject.ZiRepZuschlagLohnOnBase,
                lineObject.ZlGeraeteKostenLohn,
                lineObject.ZnGeraetepreisLohn
            ]);
        }
        else if (atb == textBoxValueISonstiges)
        {
            lineObject.ZiRepZuschlagSonstiges = NumberFromTextbox(inactiveIndexRow, "I", textBoxValueISonstiges);
            UpdateControls(inactiveIndexRow, ["J", "L", "N"],
            [
                textBoxValueJSonstiges,
                preisInputControlL.GetTextBoxSonstiges(),
                preisInputControlN.GetTextBoxSonstiges()
            ],
            [
                lineObject.ZiRepZuschlagSonstigesOnBase,
                lineObject.ZlGeraeteKostenSonstiges,
                lineObject.ZnGeraetepreisSonstiges
            ]);
        }
        else if (atb == textBoxValueMLohn)
        {
            lineObject.ZmGesamtzuschlagLohn = NumberFromTextbox(activeIndexRow, "M", textBoxValueMLohn);
            UpdateControls(activeIndexRow, ["N"],
            [
                preisInputControlN.GetTextBoxLohn()
            ],
            [
                lineObject.ZnGeraetepreisLohn
            ]);
        }
        else if (atb == textBoxValueMSonstiges)
        {
            lineObject.ZmGesamtzuschlagSonstiges = NumberFromTextbox(inactiveIndexRow, "M", textBoxValueMSonstiges);
            UpdateControls(inactiveIndexRow, ["N"],
            [
                preisInputControlN.GetTextBoxSonstiges()
            ],
            [
                lineObject.ZnGeraetepreisSonstiges
            ]);
        }
    }

    /// <summary>
    /// Handles a change of the Sonstiges half of the K price control; the line is found by the name
    /// in the selected row.
    /// </summary>
    private void textBoxValueKSonstiges_Updated(object? sender, EventArgs e)
    {
        var name = dataGridView.Rows[_selectedRowIndex].Cells["B"].Value.ToString();
        var lineObject = GetLineObject(false, name!, _previousName);
        if (lineObject is null)
        {
            return;
        }

        // Find the correct row to update
        var activeIndexRow = _selectedRowIndex % 2 == 0 ? _selectedRowIndex + 1 : _selectedRowIndex;
        lineObject.ZkAndereKostenSonstiges =
            NumberFromTextbox(activeIndexRow, "K", preisInputControlK.GetTextBoxSonstiges());
        UpdateControls(activeIndexRow, ["L", "N"],
        [
            preisInputControlL.GetTextBoxSonstiges(),
            preisInputControlN.GetTextBoxSonstiges()
        ],
        [
            lineObject.ZlGeraeteKostenSonstiges,
            lineObject.ZnGeraetepreisSonstiges
        ]);
    }

    /// <summary>
    /// Handles the Lohn half of the K price control; the value goes to the Lohn (even) row.
    /// </summary>
    private void textBoxValueKLohn_Updated(object? sender, EventArgs e)
    {
        var name = dataGridView.Rows[_selectedRowIndex].Cells["B"].Value.ToString();
        var lineObject = GetLineObject(false, name!, _previousName);
        if (lineObject is null)
        {
            return;
        }

        // Find the correct row to update
        var activeIndexRow = _selectedRowIndex % 2 == 0 ? _selectedRowIndex : _selectedRowIndex - 1;
        lineObject.ZkAndereKostenLohn = NumberFromTextbox(activeIndexRow, "K", preisInputControlK.GetTextBoxLohn());
        UpdateControls(activeIndexRow, ["L", "N"],
        [
            preisInputControlL.GetTextBoxLohn(),
            preisInputControlN.GetTextBoxLohn()
        ],
        [
            lineObject.ZlGeraeteKostenLohn,
            lineObject.ZnGeraetepreisLohn
        ]);
    }

    /// <summary>
    /// Handles the Sonstiges half of the H price control; H feeds J, L and N of the Sonstiges side.
    /// </summary>
    private void textBoxValueHSonstiges_Updated(object? sender, EventArgs e)
    {
        var name = dataGridView.Rows[_selectedRowIndex].Cells["B"].Value.ToString();
        var lineObject = GetLineObject(false, name!, _previousName);
        if (lineObject is null)
        {
            return;
        }

        // Find the correct row to update
        var activeIndexRow = _selectedRowIndex % 2 == 0 ? _selectedRowIndex + 1 : _selectedRowIndex;
        lineObject.ZhRepSonstiges = NumberFromTextbox(activeIndexRow, "H", preisInputControlH.GetTextBoxSonstiges());
        UpdateControls(activeIndexRow, ["J", "L", "N"],
        [
            textBoxValueJSonstiges,
            preisInputControlL.GetTextBoxSonstiges(),
            preisInputControlN.GetTextBoxSonstiges()
        ],
        [
            lineObject.ZiRepZuschlagSonstigesOnBase,
            lineObject.ZlGeraeteKostenSonstiges,
            lineObject.ZnGeraetepreisSonstiges
        ]);
    }

    /// <summary>
    /// Handles the Lohn half of the H price control; selected row 3 gives Lohn row 2.
    /// </summary>
    private void textBoxValueHLohn_Updated(object? arg1, EventArgs? arg2)
    {
        var name = dataGridView.Rows[_selectedRowIndex].Cells["B"].Value.ToString();
        var lineObject = GetLineObject(false, name!, _previousName);
        if (lineObject is null)
        {
            return;
        }

        // Find the correct row to update
        var activeIndexRow = _selectedRowIndex % 2 == 0 ? _selectedRowIndex : _selectedRowIndex - 1;
        lineObject.ZhRepLohn = NumberFromTextbox(activeIndexRow, "H", preisInputControlH.GetTextBoxLohn());
        UpdateControls(activeIndexRow, ["J", "L", "N"],
        [
            textBoxValueJLohn,
            preisInputControlL.GetTextBoxLohn(),
            preisInputControlN.GetTextBoxLohn()
        ],
        [
            lineObject.ZiRepZuschlagLohnOnBase,
            lineObject.ZlGeraeteKostenLohn,
            lineObject.ZnGeraetepreisLohn
        ]);
    }

    /// <summary>
    /// With a K2 reference switched on, the Lohn M box becomes read-only and its value comes from
    /// the line; unchecking makes M editable again.
    /// </summary>
    private void checkBoxLohn_CheckedChanged(object? sender, EventArgs e)
    {
        textBoxValueMLohn.ReadOnly = checkBoxK2RefLohn.Checked;
        kRefSelectorLohn.Enabled = checkBoxK2RefLohn.Checked;

        var lineObject = GetLineObject(false, textBoxBezeichnung.Text, _previousName);

        // During a rebuild, or without a matching line, only the read-only and enabled states
        // change and the line keeps its reference.
        if (lineObject is null || _suspendSelectionChanged)
        {
            return;
        }

        // Checking takes the K2 line currently in the selector; unchecking drops the reference.
        if (checkBoxK2RefLohn.Checked)
        {
            lineObject.K2RefLohn = kRefSelectorLohn.Value as K2Line;
        }
        else
        {
            lineObject.K2RefLohn = null;
        }

        // The line's Lohn M after the change is pushed through the input handler so the grid cell
        // and N follow.
        textBoxValueMLohn.DecimalValue = lineObject.ZmGesamtzuschlagLohn;
        textBoxValueOnUserInputChanged(textBoxValueMLohn, EventArgs.Empty);
    }

    /// <summary>
    /// Same as the Lohn checkbox handler, for the Sonstiges reference, M box and grid row.
    /// </summary>
    private void checkBoxSonstiges_CheckedChanged(object? sender, EventArgs e)
    {
        textBoxValueMSonstiges.ReadOnly = checkBoxK2RefSonstiges.Checked;
        kRefSelectorSonstiges.Enabled = checkBoxK2RefSonstiges.Checked;

        var lineObject = GetLineObject(false, textBoxBezeichnung.Text, _previousName);

        if (lineObject is null || _suspendSelectionChanged)
        {
            return;
        }

        if (checkBoxK2RefSonstiges.Checked)
        {
            lineObject.K2RefSonstiges = kRefSelectorSonstiges.Value as K2Line;
        }
        else
        {
            lineObject.K2RefSonstiges = null;
        }

        textBoxValueMSonstiges.DecimalValue = lineObject.ZmGesamtzuschlagSonstiges;
        textBoxValueOnUserInputChanged(textBoxValueMSonstiges, EventArgs.Empty);
    }
}
