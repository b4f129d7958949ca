/*
 * Carries the indices of the dragged rows and an integer direction; the code shown gives the
 * direction values no meaning.
 */
using System;
using System.Collections.Generic;

#pragma warning disable IDE0130 // Namespace entspricht nicht der Ordnerstruktur.
namespace LanbeVio.UiControls.DataGrid;
#pragma warning restore IDE0130 // Namespace entspricht nicht der Ordnerstruktur.
public class DragHandlerEventArgs (
    List<int> selectedRows,
    int direction)
    : EventArgs
{
    public List<int> SelectedRows = selectedRows;
    public int Direction = direction;
}
