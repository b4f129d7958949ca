/*
 * Edits the position-reference line of a quantity calculation. SetForm fills an evaluation-code
 * selector and a read-only grid with every position that has a unit. SaveForm turns the current
 * choices into a new MblPosition, built from a copy of the line given to SetForm. ValidateContent
 * runs SaveForm against a fresh error collector and reports when no usable line results, so
 * SetForm must run before either of them. The mode sets the grid's selection style, whether the
 * grid is enabled and limited to the selected lines' positions, and whether the variable row is
 * shown. In MultiEdit, SaveForm also writes the code straight into the selected lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.GroupUi;
using AVALibrary.MbUi;

namespace AVAUI.Mb;

/// <summary>
/// Position line of the quantity calculation: the LV position (chosen from a grid of the positions
/// with a unit), its evaluation code and its variable.
/// SingleLineEdit: new lines, several positions can be chosen; the caller builds one line per
/// selected row. Edit: one line, one position. MultiEdit: the evaluation code of all selected lines.
/// </summary>
public class MblControlPosition : MbLineControl
{
    public enum Mode
    {
        SingleLineEdit,
        Edit,
        MultiEdit
    }

    /// <summary>
    /// Raised on a double-click anywhere in the grid, with this control as the sender rather than
    /// the grid, so the caller can treat it as confirming the choice.
    /// </summary>
    public event EventHandler CellDoubleClick;

    private readonly Mode _mode;
    private readonly Mengenberechnung _mbPos;
    /// <summary>
    /// Read only in MultiEdit, where it both limits the grid and receives the code in SaveForm;
    /// both places accept null.
    /// </summary>
    private readonly List<MbLine> _selectedLines;
    private readonly IMbPosManagement _mpm;
    /// <summary>
    /// Falls back to the management's collection when the caller passes none, so mpm must not be
    /// null here.
    /// </summary>
    private readonly AuswertungsKennZeichenCollection _akzCol;
    /// <summary>
    /// Line given to the last SetForm call; SaveForm copies it and takes its line number and
    /// extender, and it is null for a new line.
    /// </summary>
    private MbLine _originalLine;

    private readonly TableLayoutPanel tableLayoutPanel;
    private readonly FilterControl filterControl;
    private readonly AvaDataGridView dataGridView;
    private readonly AkzSelector akzSelector;
    private readonly CheckBox checkBoxVariable;
    private readonly TextBox textBoxVariable;

    public MblControlPosition(Mode mode, Mengenberechnung mb, List<MbLine> selectedLines, IMbPosManagement mpm,
        AuswertungsKennZeichenCollection akzCol)
    {
        _mode = mode;
        _mbPos = mb;
        _selectedLines = selectedLines;
        _mpm = mpm;
        _akzCol = akzCol ?? mpm.AkzCol;

        // Four rows: search field, grid taking all spare height, evaluation code and variable; the
        // left column sizes to its labels.
        tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        filterControl = new FilterControl { Dock = DockStyle.Fill, Name = "filterControl" };
        dataGridView = new AvaDataGridView { Dock = DockStyle.Fill, Name = "dataGridView", AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true };
        akzSelector = new AkzSelector { Dock = DockStyle.Fill, Name = "akzSelector" };
        checkBoxVariable = new CheckBox { Text = "Variable", AutoSize = true, Anchor = AnchorStyles.Left };
        textBoxVariable = new TextBox { Dock = DockStyle.Fill, Enabled = false };
        // The text box becomes editable when the box is ticked, unless the control is read-only at
        // that moment.
        checkBoxVariable.CheckedChanged += (_, _) => textBoxVariable.Enabled = checkBoxVariable.Checked && !ReadOnly;
        dataGridView.CellDoubleClick += (_, _) => CellDoubleClick?.Invoke(this, EventArgs.Empty);

        tableLayoutPanel.Controls.Add(new Label { Text = "Suche", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
        tableLayoutPanel.Controls.Add(filterControl, 1, 0);
        tableLayoutPanel.Controls.Add(dataGridView, 0, 1);
        tableLayoutPanel.SetColumnSpan(dataGridView, 2);
        tableLayoutPanel.Controls.Add(new Label { Text = "Auswertungskennzeichen", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
        tableLayoutPanel.Controls.Add(akzSelector, 1, 2);
        tableLayoutPanel.Controls.Add(checkBoxVariable, 0, 3);
        tableLayoutPanel.Controls.Add(textBoxVariable, 1, 3);
        Controls.Add(tableLayoutPanel);
    }

    /// <summary>
    /// Rows chosen in the grid through its multi-select list; SaveForm uses only the first one with
    /// a real index.
    /// </summary>
    public List<DataGridViewRow> SelectedRows => dataGridView.SelectedRowsMulti;

    /// <summary>Number of the chosen evaluation code, "" for none.</summary>
    public string CurrentAkz => akzSelector.Value?.Index ?? "";

    public void RedrawGrid() => dataGridView.PerformFormat();

    /// <summary>
    /// Accepts null for a new line: the code selector then starts empty, nothing is preselected and
    /// the variable is blank, while the grid is still filled.
    /// </summary>
    public override void SetForm(MbLine mbl)
    {
        _originalLine = mbl;
        var akz = mbl?.GetAkz(false) ?? "";
        // The current code is preselected only if the collection still holds it; an unknown code
        // leaves the selector empty instead of failing on the indexer.
        akzSelector.InitControl(Dc, _akzCol, _mpm.GetAllMb(), null,
            !string.IsNullOrEmpty(akz) && _akzCol.Contains(akz) ? _akzCol[akz] : null);

        dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
        // PosIndex is the key column: it is hidden from view but used for selection and read back
        // by SaveForm.
        dataGridView.InitDataColumns("Position", "PosIndex", "Stichwort", "EH");
        dataGridView.Columns["Position"].HeaderText = "Position";
        dataGridView.Columns["Stichwort"].HeaderText = "Stichwort";
        dataGridView.Columns["Stichwort"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dataGridView.Columns["EH"].HeaderText = "EH";
        dataGridView.SetHiddenColumn("PosIndex");
        // SingleLineEdit allows several rows so the caller can build one line per row, Edit allows
        // one row, and MultiEdit allows none because the grid only shows the lines' positions.
        if (_mode == Mode.SingleLineEdit)
            dataGridView.SetMultiSelect("PosIndex");
        else if (_mode == Mode.Edit)
            dataGridView.SetSingleSelect("PosIndex");
        else
            dataGridView.SetNoSelection();
        dataGridView.InitFilterSearch(filterControl, "Position", "Stichwort", "EH");

        // Clearing first lets SetForm run again without duplicating rows; BeginLoadData and
        // EndLoadData suspend notifications and constraints while the rows are added.
        dataGridView.DataTable.Rows.Clear();
        dataGridView.DataTable.BeginLoadData();
        // In MultiEdit only the positions referenced by the selected lines are listed, and lines
        // without a reference add nothing. For example, selected lines pointing at two indexes
        // give a grid of at most those two rows. The other modes list all positions.
        var shownIndexes = _mode == Mode.MultiEdit
            ? _selectedLines?.Select(l => l.GetPosRef(false)?.PosIndex).Where(i => i != null).ToList()
            : null;
        foreach (Position pos in _mpm.Positions)
        {
            // Only positions with a unit take a quantity.
            if (!EinheitClass.IsSet(pos.Einheit)) continue;
            // shownIndexes is null outside MultiEdit, so this filter applies only there.
            if (shownIndexes != null && !shownIndexes.Contains(pos.PosIndex)) continue;
            var dr = dataGridView.DataTable.NewRow();
            dr["Position"] = pos.PrintPosNumber(false);
            dr["PosIndex"] = pos.PosIndex;
            dr["Stichwort"] = pos.Stichwort;
            dr["EH"] = EinheitClass.ToString(pos.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
            dataGridView.DataTable.Rows.Add(dr);
        }
        dataGridView.DataTable.EndLoadData();

        var posRef = mbl?.GetPosRef(false);
        if (_mode == Mode.Edit && posRef != null)
            dataGridView.SelectedIndex = posRef.PosIndex;

        // The variable belongs to one line: it is offered when editing a single line.
        checkBoxVariable.Visible = textBoxVariable.Visible = _mode == Mode.Edit;
        // Set before Checked, so the tick follows whether the line already has a variable; a
        // change of the tick runs the handler that enables the text box.
        textBoxVariable.Text = mbl?.GetVar(false) ?? "";
        checkBoxVariable.Checked = !string.IsNullOrEmpty(textBoxVariable.Text);
        // In MultiEdit the grid only shows the positions involved and is disabled, which leaves
        // the code selector as the only input.
        dataGridView.Enabled = _mode != Mode.MultiEdit;
    }

    public override void FocusInput()
    {
        // Focus goes to the first input that can change in this mode.
        if (_mode == Mode.MultiEdit)
            akzSelector.Focus();
        else
            dataGridView.Focus();
    }

    public override bool ValidateContent(bool silent)
    {
        // A fresh collector means variable-name errors raised inside SaveForm land in the same
        // report as the missing-position error. With silent set, nothing is shown and only the
        // result is returned.
        var ae = new AvaError("Position überprüfen");
        var mbl = SaveForm(ae);
        // A line is rejected when SaveForm gives none or an empty one; the error names the
        // original line's number, or nothing for a new line.
        if (mbl == null || mbl.IsEmpty())
            ae.OnError(_originalLine?.GetLineNumberOutput(Mb.Type) ?? "", ErrorType.Error, "Es ist keine Position gewählt.");
        return silent ? ae.IsSuccessful(false) : ae.ShowReportWhenError(Dc, "Fehler bei der Eingabe", false);
    }

    public override MbLine SaveForm(AvaError ae)
    {
        // Starts from a copy of the original position line, so fields this control does not show
        // are kept; any other kind of original, or none, gives a blank line.
        var line = _originalLine is MblPosition orgPos ? new MblPosition(orgPos, true) : new MblPosition();
        line.LineNumber = _originalLine?.LineNumber ?? 0;
        line.LineExtender = _originalLine?.LineExtender ?? 0;
        line.SetAkz(CurrentAkz);

        // MultiEdit changes the selected line objects in place; the returned line carries the code
        // but no position.
        if (_mode == Mode.MultiEdit)
        {
            // The code goes to every selected position line; the caller writes the copies back.
            foreach (var selected in _selectedLines ?? [])
                if (selected is MblPosition mblPos)
                    mblPos.SetAkz(CurrentAkz);
            return line;
        }

        // Rows with index -1 are skipped, so a placeholder row never counts. In SingleLineEdit
        // only the first selected row lands in this line; the others are left to the caller.
        var posIndex = (string)SelectedRows.FirstOrDefault(r => r.Index != -1)?.Cells["PosIndex"].Value;
        // The index is looked up again in the management's positions, so a position removed since
        // the grid was filled leaves the line without a reference.
        if (!string.IsNullOrEmpty(posIndex) && _mpm.Positions.Contains(posIndex))
            line.SetPosRef(_mpm.Positions[posIndex]);

        if (_mode == Mode.Edit)
        {
            // An unticked box clears the variable even if text remains in the text box.
            var variable = checkBoxVariable.Checked ? textBoxVariable.Text : "";
            // The name is checked only when it is set and differs from the line's current one, so
            // an unchanged name is not checked again.
            if (variable != "" && variable != (_originalLine?.GetVar(false) ?? ""))
                Check_VarName(variable, ae);
            line.SetVar(variable);
        }
        return line;
    }
}
