using System;
using LanbeVio.UiControls.DataGrid;

namespace AVAUI.Spiegel;

internal static class AvaDataGridViewRefill
{
    /// <summary>
    /// Refills the grid's table through <paramref name="fillRows"/>, keeping selection, sorting
    /// and scroll position.
    /// </summary>
    public static void SetDataGridView(this AvaDataGridView dgv, Action fillRows)
    {
        var state = dgv.StoreUserState();
        dgv.DataTable.BeginLoadData();
        dgv.DataTable.Rows.Clear();
        fillRows();
        dgv.DataTable.EndLoadData();
        dgv.PerformFormat();
        dgv.RestoreUserState(state);
    }
}
