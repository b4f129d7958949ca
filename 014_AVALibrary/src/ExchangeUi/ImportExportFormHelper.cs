/*
 * Helpers for an Excel import grid: they grey out the leading rows to skip and link grid columns
 * to import fields chosen by radio buttons. A ColMapCollection maps each ExcelImportIndexes value
 * to a column index. HandleRadioButtonClick updates that map and the column headers, then
 * SetRadioButtons recolors the buttons from the map, and CleanUpMap drops entries whose column no
 * longer exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.UiControls.DataGrid;


namespace AVALibrary.ExchangeUi;

public static class ImportExportFormHelper
{
    public static void SetDataGridViewFormat( AvaDataGridView dgv, NumericUpDown numericUpDown )
    {
        // Sorting is turned off so rows keep their positions, which MarkIgnoredRows relies on when
        // it colors rows by index.
        dgv.SelectedRowsMulti.Clear();
        foreach ( DataGridViewColumn c in dgv.Columns )
        {
            c.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        if ( dgv.Columns.Count > 0 )
        {
            dgv.Columns[0].Selected = true;
        }

        MarkIgnoredRows( dgv, numericUpDown );
    }

    public static void MarkIgnoredRows( AvaDataGridView dgv, NumericUpDown numericUpDown )
    {
        // Rows below numericUpDown.Value turn silver and the rest white; with Value 3 and 10 rows,
        // rows 0 to 2 are silver and rows 3 to 9 white.
        for ( var i = 0 ; i < numericUpDown.Value ; i++ )
        {
            if ( dgv.RowCount > i )
            {
                dgv.Rows[i].DefaultCellStyle.BackColor = Color.Silver;
            }
        }

        for ( var i = (int)numericUpDown.Value ; i < dgv.Rows.Count ; i++ )
        {
            if ( dgv.RowCount > i )
            {
                dgv.Rows[i].DefaultCellStyle.BackColor = Color.White;
            }
        }
    }

    public static void SetRadioButtons( AvaDataGridView adgv, int selectedCol, ExcelImportDataModel.ColMapCollection map,
                                               Dictionary<ExcelImportIndexes, RadioButton> rbMap, List<Control> rbContainers )
    {
        foreach ( ExcelImportIndexes i in Enum.GetValues( typeof( ExcelImportIndexes ) ) )
        {
            if ( !rbMap.ContainsKey( i ) )
            {
                continue;
            }

            var rb = rbMap[i];

            // Controls.Contains looks only at direct children, so a button nested deeper in a
            // container is skipped.
            if ( !rbContainers.Any( c => c.Controls.Contains( rb ) ) )
            {
                continue;
            }

            // A field mapped to the selected column gets highlight colors, one mapped to another
            // existing column gets dark gray and labels that column, and one mapped beyond the
            // grid keeps its colors.
            if ( map.Contains( i ) )
            {
                if ( map[i] == selectedCol )
                {
                    SetRadioButtonCurrentSelected( adgv, rb );
                }
                else if ( adgv.Columns.Count > map[i] )
                {
                    SetRadioButtonSet( adgv, i, rb, map );
                }
            }
            else
            {
                SetRadioButtonNotSet( rb );
            }
        }
    }

    public static void HandleRadioButtonClick( AvaDataGridView adgv, RadioButton? rb, ExcelImportDataModel.ColMapCollection map,
                                                      Dictionary<ExcelImportIndexes, RadioButton> rbMap, List<Control> rbContainers )
    {
        if ( rb == null || adgv.SelectedColumns.Count == 0 )
        {
            return;
        }

        var selectedColumn = adgv.SelectedColumns[0].Index;
        // First throws when rb is not a value in rbMap.
        var icd = rbMap.First( r => r.Value == rb ).Key;

        // Each column holds at most one field. Example: field A is on column 2, field B on column
        // 5, column 5 is selected and A is clicked; B is unmapped, column 2 loses its header, and
        // A maps to 5.
        var cm = map.FirstOrDefault( v => v.ColInDgv == selectedColumn );
        if ( cm != null )
        {
            if ( map.Contains( cm.Index ) )
            {
                // Marker in die Spalte hat sich geaendert
                map.Remove( cm.Index );
            }
        }

        if ( map.Contains(icd) )
        {
            // neue Zuweisung
            adgv.Columns[map[icd]].HeaderText = string.Empty;
        }

        map[icd] = selectedColumn;

        adgv.SelectedColumns[0].HeaderText = rb.Text;

        SetRadioButtons( adgv, adgv.SelectedColumns[0].Index, map, rbMap, rbContainers );
    }

    public static void CleanUpMap( AvaDataGridView adgv, ExcelImportDataModel.ColMapCollection map )
    {
        // wenn wir weniger Spalten im druck haben, kann die Map nicht mehr stimmen.
        // da die Map nun auf eine nicht existierende Spalte zeigt.
        foreach ( var v in map.ToList() )
        {
            // Loops over a copy so entries can be removed from map; with 4 columns, an entry on
            // column 5 is dropped.
            if ( v.ColInDgv >= adgv.ColumnCount )
            {
                map.Remove( v.Index );
            }
        }
    }

    private static void SetRadioButtonNotSet( RadioButton r )
    {
        r.BackColor = Color.Transparent;
        r.ForeColor = Color.Black;
    }

    private static void SetRadioButtonCurrentSelected( AvaDataGridView adgv, RadioButton r )
    {
        r.BackColor = SystemColors.Highlight;
        r.ForeColor = SystemColors.HighlightText;
        if ( adgv.SelectedColumns.Count > 0 )
        {
            adgv.SelectedColumns[0].HeaderText = r.Text;
        }
    }

    private static void SetRadioButtonSet( AvaDataGridView adgv, ExcelImportIndexes eii, RadioButton r, ExcelImportDataModel.ColMapCollection map )
    {
        r.BackColor = Color.DarkGray;
        r.ForeColor = Color.Black;
        adgv.Columns[map[eii]].HeaderText = r.Text;
    }
}
