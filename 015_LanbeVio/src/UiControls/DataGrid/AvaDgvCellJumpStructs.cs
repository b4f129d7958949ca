/*
 * Plain data holders for edit navigation and merge settings, filled through their constructors.
 */
namespace LanbeVio.UiControls.DataGrid;

public class EditCellJumpInfo
{
	public string Column;
	public bool MoveDown;
	public string NextColumn;
	public string RowKeyColumn;

	public EditCellJumpInfo(string column, string nextColumn, bool fromTopOrientation, string rowKeyColumn)
	{
		Column = column;
		MoveDown = fromTopOrientation;
		NextColumn = nextColumn;
		RowKeyColumn = rowKeyColumn;
	}

	/// <summary>
	/// Without a row key column.
	/// </summary>
	public EditCellJumpInfo(string column, string nextColumn, bool fromTopOrientation) : this(column, nextColumn, fromTopOrientation, null)
	{
	}

	/// <summary>
	/// Jumps within the same column, with MoveDown set to true.
	/// </summary>
	public EditCellJumpInfo(string column, string rowKeyColumn) : this(column, column, true, rowKeyColumn)
	{
	}
}

public class EditMergeAbleColumnInfo
{
	public string Column;
	public int MergeAbleRowCount;

	/// <summary>
	/// MergeAbleRowCount is -1 when no count is passed.
	/// </summary>
	public EditMergeAbleColumnInfo(string column, int mergeAbleRowCount = -1)
	{
		Column = column;
		MergeAbleRowCount = mergeAbleRowCount;
	}
}
