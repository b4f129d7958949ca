/*
 * Turns off autocomplete on the combo box editor when the cell detaches it, before the base detach
 * runs.
 */
using System.Windows.Forms;

namespace LanbeVio.UiControls.DataGrid;

public class AvaDataGridViewComboBoxCell : DataGridViewComboBoxCell
{
	public override void DetachEditingControl()
	{
		if (DataGridView?.EditingControl is DataGridViewComboBoxEditingControl editor)
		{
			editor.AutoCompleteMode = AutoCompleteMode.None;
		}
		base.DetachEditingControl();
	}
}
