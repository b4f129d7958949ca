/*
 * Shows one LbStructure's position-number layout as a grid with one row per PosTyp, edits it, and
 * writes it back. InitControl must run first, because it builds the named columns that every later
 * row fill relies on. SetForm then clears and refills the rows for the given Norm, records each
 * row's edit mode by grid index, and sets the enable state. Entering a cell unlocks it according
 * to that recorded mode. SaveGliederung copies the grid values and the flexible-structure flag
 * back into an LbStructure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVALibrary.LbUi;

public partial class LbGliederungControl : AvaUserControl
{
    private DataControl _dc;
    /// <summary>
    /// Maps a grid row index to its edit mode. AddRow fills it in insertion order, and it is
    /// cleared together with the table rows, so the keys always match the current row positions.
    /// </summary>
    private readonly Dictionary<int, AllowEdit> _readOnlyRows;
    /// <summary>
    /// The four checkbox column names that the LengthAndType mode unlocks together.
    /// </summary>
    private readonly List<string> _typeCells;

    public LbGliederungControl ()
    {
        _readOnlyRows = new Dictionary<int, AllowEdit>();
        _typeCells = new List<string>(4)
            { "AllowNumbers", "AllowUpper", "AllowLower", "AllowSpecial" };
        InitializeComponent();
    }

    /// <summary>
    /// Hides the inherited Enabled property. The setter pushes the value to the group box, the grid
    /// and the checkbox, then forces a relayout; the getter reports only the group box.
    /// </summary>
    public new bool Enabled
    {
        get => groupBoxGliederung.Enabled;
        set
        {
            groupBoxGliederung.Enabled = dataGridView.Enabled = checkBoxAllowFlexStructure.Enabled = value;
            dataGridView.PerformLayout();
        }
    }

    public void InitControl (DataControl dc)
    {
        _dc = dc;
        InitDateGridView();
    }

    public void SetForm (LbStructure lbs, Norm n, bool viewOnly)
    {
        // Editing is off for A2063 and in view-only mode.
        Enabled = n!=Norm.A2063 && !viewOnly;
        
        SetDataGridViewContent(lbs, n);
        dataGridView.CleanSelection();
        checkBoxAllowFlexStructure.Checked = lbs.AllowFlexibleStructure;
        // Runs after the Enabled setter, so this line decides the checkbox's final state. For
        // example, with a norm other than A2063 or B2063 and viewOnly true, the checkbox ends up
        // enabled.
        checkBoxAllowFlexStructure.Enabled = n != Norm.A2063 && n != Norm.B2063;

    }

    private void InitDateGridView ()
    {
        dataGridView.InitDataTable(_dc.ConfigPrg.UiP);
        dataGridView.InitDataColumns(
            "Name", "Typ",
            "Length".AsDecimal(),
            "AllowNumbers".AsBool(),
            "AllowUpper".AsBool(),
            "AllowLower".AsBool(),
            "AllowSpecial".AsBool());
        dataGridView.SetColumn("Name", Properties.Resources.LbGliederungControl_ColName, AvaDataType.String, 120,
            true, true, false, false);
        // The hidden Typ column holds the PosTyp that SaveGliederung parses back to find the
        // matching structure item.
        dataGridView.SetHiddenColumn("Typ");
        dataGridView.SetColumn("Length", Properties.Resources.LbGliederungControl_ColLength, AvaDataType.Int, 60, false,
            false, false, false);

        dataGridView.SetCheckboxColumn("AllowNumbers", false, 0, false, null,
            Properties.Resources.LbGliederungControl_ColAllowNumbers, 40);
        dataGridView.SetCheckboxColumn("AllowUpper", false, 0, false, null,
            Properties.Resources.LbGliederungControl_ColAllowUpper, 40);
        dataGridView.SetCheckboxColumn("AllowLower", false, 0, false, null,
            Properties.Resources.LbGliederungControl_ColAllowLower, 40);
        dataGridView.SetCheckboxColumn("AllowSpecial", false, 0, false, null,
            Properties.Resources.LbGliederungControl_AllowSpecial, 40);
    }

    /// <summary>
    /// The row set depends on the norm: 4 rows, all locked, for A2063; 5 rows for B2063 with Lg
    /// locked; 7 fully editable rows otherwise.
    /// </summary>
    private void SetDataGridViewContent (LbStructure lbs, Norm n)
    {
        dataGridView.DataTable.Rows.Clear();
        _readOnlyRows.Clear();
        if (n == Norm.A2063) {
            AddRow(lbs, PosTyp.Lg, AllowEdit.None);
            AddRow(lbs, PosTyp.Ulg, AllowEdit.None);
            AddRow(lbs, PosTyp.Grundposition, AllowEdit.None);
            AddRow(lbs, PosTyp.Folgeposition, AllowEdit.None);
        } else if (n == Norm.B2063) {
            AddRow(lbs, PosTyp.Lg, AllowEdit.None);
            AddRow(lbs, PosTyp.Ulg, AllowEdit.Length);
            AddRow(lbs, PosTyp.UUlg, AllowEdit.Length);
            AddRow(lbs, PosTyp.Grundposition, AllowEdit.Length);
            AddRow(lbs, PosTyp.Folgeposition, AllowEdit.Length);
        } else {
            AddRow(lbs, PosTyp.Lg, AllowEdit.LengthAndType);
            AddRow(lbs, PosTyp.Ulg, AllowEdit.LengthAndType);
            AddRow(lbs, PosTyp.UUlg, AllowEdit.LengthAndType);
            AddRow(lbs, PosTyp.UuUlg, AllowEdit.LengthAndType);
            AddRow(lbs, PosTyp.UuuUlg, AllowEdit.LengthAndType);
            AddRow(lbs, PosTyp.Grundposition, AllowEdit.LengthAndType);
            AddRow(lbs, PosTyp.Folgeposition, AllowEdit.LengthAndType);
        }
    }

    private void AddRow (LbStructure lbs, PosTyp pt, AllowEdit editMode)
    {
        var dr = CreateStructureDataRow(lbs, pt);
        dataGridView.DataTable.Rows.Add(dr);
        // AllowUserToAddRows is false, so the grid has no trailing new-row and RowCount - 1 is the
        // row just added. Adding the same index twice would throw, which is why the dictionary is
        // cleared before a refill.
        _readOnlyRows.Add(dataGridView.RowCount - 1, editMode);
    }
    
    private DataRow CreateStructureDataRow (LbStructure lbs, PosTyp t)
    {
        var dr = dataGridView.DataTable.NewRow();
        var psi = lbs.GetItem(t);
        dr["Name"] = t.ShortDisplay;
        dr["Typ"] = t;
        dr["Length"] = psi.Length;
        dr["AllowNumbers"] = psi.AllowNumbers;
        dr["AllowUpper"] = psi.AllowUpper;
        dr["AllowLower"] = psi.AllowLower;
        dr["AllowSpecial"] = psi.AllowSpecialSigns;
        return dr;
    }

    /// <summary>
    ///     Speichert die Positionsnummergliederung als PosNummerStructureItem Dictionary.
    /// </summary>
    /// <param name="lbs">Das Ziel, in dem die Positionsnummergliederung gespeichert werden soll.</param>
    public void SaveGliederung (LbStructure lbs)
    {
        PosTyp t;
        bool ok = false;
        foreach (DataRow dr in dataGridView.DataTable.Rows) {
            // Rows whose Typ text PosTyp.InitTyp cannot parse are skipped.
            t = PosTyp.InitTyp(dr["Typ"].ToString(), out ok);
            if (!ok)
                continue;
            var psi = lbs.GetItem(t);
            psi.Length = dr["Length"].ToString().StringToInt();
            // A checkbox cell that is empty or unreadable converts to null, and GetValueOrDefault
            // turns that into false.
            psi.AllowNumbers = AvaDataGridView.CellValueToBool(dr["AllowNumbers"]).GetValueOrDefault();
            psi.AllowUpper = AvaDataGridView.CellValueToBool(dr["AllowUpper"]).GetValueOrDefault();
            psi.AllowLower = AvaDataGridView.CellValueToBool(dr["AllowLower"]).GetValueOrDefault();
            psi.AllowSpecialSigns = AvaDataGridView.CellValueToBool(dr["AllowSpecial"]).GetValueOrDefault();
        }

        // The flag is stored as true only when the checkbox is both enabled and checked, so A2063
        // and B2063 always save false whatever the check state.
        lbs.AllowFlexibleStructure = checkBoxAllowFlexStructure.Enabled && checkBoxAllowFlexStructure.Checked;
    }

    /// <summary>
    /// Unlocks cells lazily, on entry. For B2063, entering row 0 (Lg, None) makes the whole row
    /// read-only, while entering row 1 (Ulg, Length) unlocks only its Length cell. Rows with no
    /// recorded mode are left as they are.
    /// </summary>
    private void dataGridView_CellEnter (object sender, DataGridViewCellEventArgs e)
    {
        if (!_readOnlyRows.TryGetValue(e.RowIndex, out var mode))
            return;
        switch (mode) {
            case AllowEdit.Length:
                dataGridView.Rows[e.RowIndex].Cells["Length"].ReadOnly = false;
                break;
            case AllowEdit.LengthAndType:
                dataGridView.Rows[e.RowIndex].Cells["Length"].ReadOnly = false;
                foreach (var col in _typeCells) {
                    dataGridView.Rows[e.RowIndex].Cells[col].ReadOnly = false;
                }
                
                break;
            default:
                dataGridView.Rows[e.RowIndex].ReadOnly = true;
                break;
        }
    }

    private void dataGridView_DataError (object sender, DataGridViewDataErrorEventArgs e)
    {
        // Handling this event stops the grid from showing its default error dialog; the message
        // goes only to the console.
        if (e.Exception != null) {
            Console.WriteLine(e.Exception.Message);
        }
    }

    /// <summary>
    /// Edit level per row: None locks the row, Length opens the Length cell, and LengthAndType also
    /// opens the four character-type checkboxes.
    /// </summary>
    public enum AllowEdit
    {
        None,
        Length,
        LengthAndType
    }
}
