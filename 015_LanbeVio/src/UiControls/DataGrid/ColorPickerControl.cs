/*
 * DevExpress color picker used as a grid cell's editing control. The grid reads its value through
 * GetEditingControlFormattedValue, which returns the selected color's name. Leaving the control
 * marks the value as changed and the current cell as dirty.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace LanbeVio.UiControls.DataGrid;

internal class ColorPickerControl : ColorPickEdit, IDataGridViewEditingControl
{
	public object EditingControlFormattedValue { get; set; }

	public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
	{
		return Color.Name;
	}

	public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
	{
		Font = dataGridViewCellStyle.Font;
	}

	public ColorPickerControl()
	{
		Properties.AutomaticColor = Color.Empty;
	}

	public int EditingControlRowIndex { get; set; }

	/// <summary>
	/// Arrow, Home, End and page keys always stay with the picker; any other key goes to the picker
	/// only when the grid does not want it.
	/// </summary>
	public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
	{
		switch (key & Keys.KeyCode)
		{
			case Keys.Left:
			case Keys.Up:
			case Keys.Down:
			case Keys.Right:
			case Keys.Home:
			case Keys.End:
			case Keys.PageDown:
			case Keys.PageUp:
				return true;
			default:
				return !dataGridViewWantsInputKey;
		}
	}

	public void PrepareEditingControlForEdit(bool selectAll)
	{
	}

	public bool RepositionEditingControlOnValueChange => false;

	private DataGridView _dataGridView;

	public DataGridView EditingControlDataGridView
	{
		get => _dataGridView;
		set => _dataGridView = value;
	}

	public bool EditingControlValueChanged { get; set; }

	public Cursor EditingPanelCursor => Cursor;

	protected virtual void NotifyDataGridViewOfValueChange()
	{
		EditingControlValueChanged = true;
		EditingControlDataGridView?.NotifyCurrentCellDirty(true);
	}

	/// <summary>
	/// Runs after the base leave handling on every leave, whether or not the color changed.
	/// </summary>
	protected override void OnLeave(System.EventArgs eventargs)
	{
		base.OnLeave(eventargs);
		NotifyDataGridViewOfValueChange();
	}
}
