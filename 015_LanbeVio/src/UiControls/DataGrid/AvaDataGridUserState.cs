/*
 * Holds a grid's remembered position, selection, sort and scroll values so they can be put back
 * later. The two value constructors set RestoreMode to Index or Cell to match what they store.
 * Copy clones every field. Each ToSave overload reads back the fields that its matching
 * constructor filled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LanbeVio.UiControls.DataGrid;

public class AvaDataGridUserState
{
	public int StoredCol;
	public int StoredRow;
	public bool CellJumpActive;
	public string StoredIndex;
	public List<string> StoredIndexes = [];
	public RMode RestoreMode;
	public int StoredScrollingRowsAbove;
	public string SortedColumn;
	public SortOrder SortDirection;
	public string FirstDisplayedIndex;
	public int FirstDisplayedFallbackRow = -1;
	public int HorizontalOffset = -1;

	/// <summary>
	/// Only three distinct values exist and every other name is an alias, so RMode.Row ==
	/// RMode.Cell is true. A switch cannot list an alias beside the value it equals without a
	/// duplicate case error.
	/// </summary>
	public enum RMode
	{
		None,
		Index,
		Cell,

		// Names the screens use for the modes above.
		Clear = None, Ignore = None, OnlyColsAndSortDir = None, SortAndFilter = None, ColumnsAndFilters = None,
		IfState = None, UseHoldState = None, Set = None, SetAll = None,
		Id = Index, PosIndex = Index, IndexAndColumn = Index, Selection = Index, SelectedRows = Index, All = Index,
		AllButRowPosition = Index, RowIndexOrder = Index,
		CellUpdate = Cell, CurrentCell = Cell, CurrentAndSelectedCells = Cell, Row = Cell, RowOnly = Cell,
		RowColumn = Cell, Position = Cell, DisplayIndex = Cell, CIndexDelta = Cell
	}

	public AvaDataGridUserState()
	{
	}

	public AvaDataGridUserState(string index, int scrollingRowsAbove)
	{
		StoredIndex = index;
		StoredScrollingRowsAbove = scrollingRowsAbove;
		RestoreMode = RMode.Index;
	}

	public AvaDataGridUserState(int row, int col, int scrollingRowsAbove)
	{
		StoredRow = row;
		StoredCol = col;
		StoredScrollingRowsAbove = scrollingRowsAbove;
		RestoreMode = RMode.Cell;
	}

	/// <summary>
	/// StoredIndexes gets a new list, so changes to the copy's list do not reach this instance; a
	/// null list comes back as an empty one.
	/// </summary>
	public AvaDataGridUserState Copy()
	{
		return new AvaDataGridUserState
		{
			StoredCol = StoredCol,
			StoredRow = StoredRow,
			StoredScrollingRowsAbove = StoredScrollingRowsAbove,
			CellJumpActive = CellJumpActive,
			StoredIndex = StoredIndex,
			StoredIndexes = StoredIndexes?.ToList() ?? [],
			RestoreMode = RestoreMode,
			SortedColumn = SortedColumn,
			SortDirection = SortDirection,
			FirstDisplayedIndex = FirstDisplayedIndex,
			FirstDisplayedFallbackRow = FirstDisplayedFallbackRow,
			HorizontalOffset = HorizontalOffset
		};
	}

	/// <summary>
	/// Reads what the (string, int) constructor stored and does not check RestoreMode first.
	/// </summary>
	public void ToSave(out string index, out int scrollingRowsAbove)
	{
		index = StoredIndex;
		scrollingRowsAbove = StoredScrollingRowsAbove;
	}

	public void ToSave(out int row, out int col, out int scrollingRowsAbove)
	{
		row = StoredRow;
		col = StoredCol;
		scrollingRowsAbove = StoredScrollingRowsAbove;
	}
}
