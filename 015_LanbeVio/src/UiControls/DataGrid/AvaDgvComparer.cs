/*
 * Records the sort order and, when the grid lists one for the column, that column's data type;
 * otherwise _adt keeps its default.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeVio.DataTypes;

namespace LanbeVio.UiControls.DataGrid;

public class AvaDgvComparer<T> : IComparer<T>
{
	private readonly AvaDataType _adt;
	private readonly SortOrder _so;

	public AvaDgvComparer(AvaDataGridView dgv, string currentColumn, SortOrder so)
	{
		if (dgv.DataTypes.TryGetValue(currentColumn, out var type))
		{
			_adt = type;
		}
		_so = so;
	}
}
