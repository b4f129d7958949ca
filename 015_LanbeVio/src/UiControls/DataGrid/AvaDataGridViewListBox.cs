using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace LanbeVio.UiControls.DataGrid;

/// <summary>
///     DataGrid for ListBox Elements with a single string as value
/// </summary>
public class AvaDataGridViewListBox : AvaDataGridView {
    /// <summary>
    ///     Constructor
    /// </summary>
    public AvaDataGridViewListBox() {
        // DesignMode is still false inside a constructor, so this column setup normally does not
        // run here; callers call InitializeControl themselves.
        if (DesignMode) {
            InitializeControl("Daten", 80);
        }
    }

    /// <summary>
    ///     Event is raised when value is changed
    /// </summary>
    public event EventHandler ValueChanged;

    /// <summary>
    ///     Custom property to get or set value as List of strings
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<string> Value {
        // Blank and whitespace-only cells are dropped, so the list can be shorter than the row
        // count, including the new-row placeholder.
        get {
            var list = new List<string>();
            // Commits a pending edit first so the text being typed is part of the returned list.
            if (IsCurrentCellInEditMode) {
                EndEdit();
            }

            foreach (DataGridViewRow row in Rows) {
                var val = row.Cells[0].Value;
                if (val != null && !string.IsNullOrWhiteSpace(val.ToString())) {
                    list.Add(val.ToString());
                }
            }

            return list;
        }
        set {
            // Null input, a list equal to the current one, or virtual mode leaves the rows
            // untouched and raises no event.
            if (value == null || Value.SequenceEqual(value) || VirtualMode) {
                return;
            }

            Rows.Clear();
            foreach (var item in value) {
                Rows.Add(item);
            }

            // The event fires after the rows are replaced, so handlers reading Value see the new
            // list.
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    ///     Set some standard properties for this grid view
    /// </summary>
    /// <param name="colName">Name of column</param>
    /// <param name="width">Width of column</param>
    /// <param name="inlineEdit">When true you can add or delete columns in this list</param>
    public void InitializeControl(string colName, int width, bool inlineEdit = true) {
        AllowUserToResizeColumns = false;
        AllowUserToResizeRows = false;
        AllowUserToAddRows = inlineEdit;
        AllowUserToDeleteRows = inlineEdit;
        RowHeadersVisible = false;
        ColumnHeadersVisible = false;
        AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        // Adds a column on every call, so calling this twice gives the grid two columns.
        Columns.AddRange(new DataGridViewColumn[] {
            new DataGridViewTextBoxColumn {
                Name = colName,
                Width = width,
                ReadOnly = !inlineEdit
            }
        });
        VirtualMode = false;
        // Replaces any jump info already set with a single entry for this column.
        CellJumpInfo = new Dictionary<string, EditCellJumpInfo> { { colName, new EditCellJumpInfo(colName, colName) } };
    }
}
