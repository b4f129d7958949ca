/*
 * The CellTemplate setter throws InvalidCastException unless DataGridViewColorPickerCell can be
 * assigned to the template's type, so that cell type or any of its base types passes; null is
 * accepted.
 */
using System;
using System.Windows.Forms;

namespace LanbeVio.UiControls.DataGrid;

public class DataGridViewColorPickerColumn : DataGridViewColumn
{
	public override DataGridViewCell CellTemplate
	{
		get => base.CellTemplate;
		set
		{
			if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewColorPickerCell)))
			{
				throw new InvalidCastException("Must be a ColorPicker");
			} 
			base.CellTemplate = value;
		}
	}
}
