/*
 * Places an optional checkbox over one column's header that mirrors and sets the checked state of
 * that column's cells. RepositionHeader lays it out and must run again whenever the header
 * geometry changes. UpdateHeader derives the checkbox state from the cells, while a user click
 * writes the new value into each cell and then rebuilds the grid's checkbox cells. Rows with an
 * empty key cell are ignored in both directions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace LanbeVio.UiControls.DataGrid;

public class AvaDataGridViewCheckBoxColumn : IDisposable
{
	public string Column;
	public bool TriState;
	public string RowKeyColumn;
	public CheckBox CheckBoxHeader;

	public string HelperColumn;

	public bool CbHeaderIsUpdating
	{
		get;
		private set;
	}

	public bool ReadOnly;

	private readonly AvaDataGridView _parent;
	private bool _suspendCbHeader;
	private readonly bool _labelledHeader;

	public AvaDataGridViewCheckBoxColumn(AvaDataGridView dgv, string col, bool triState, bool header, bool readOnly,
		string rowKey = null, bool labelledHeader = false)
	{
		_parent = dgv;
		Column = col;
		TriState = triState;
		RowKeyColumn = rowKey;
		_labelledHeader = labelledHeader;
		ReadOnly = readOnly;
		// Without a header CheckBoxHeader stays null, and RepositionHeader, UpdateHeader and
		// Dispose then return early.
		if (!header)
		{
			return;
		}
		if (dgv.Columns[col] == null)
		{
			return;
		}
		// ThreeState lets UpdateHeader show Indeterminate for a mixed column; the handler turns a
		// user click that lands on Indeterminate back into Unchecked.
		CheckBoxHeader = new CheckBox
		{
			ThreeState = true,
			FlatStyle = FlatStyle.System
		};
		CheckBoxHeader.CheckStateChanged += CheckBoxHeaderOnCheckedChanged;
		dgv.Controls.Add(CheckBoxHeader);

		RepositionHeader();
	}

	/// <summary>
	/// Clears the field and the event before detaching, so later calls see no checkbox and no
	/// subscriber runs.
	/// </summary>
	public void Dispose()
	{
		var cbHeader = CheckBoxHeader;
		CheckBoxHeader = null;
		CheckBoxCellOnHeaderCheckChanged = null;
		if (cbHeader == null)
		{
			return;
		}
		cbHeader.CheckStateChanged -= CheckBoxHeaderOnCheckedChanged;
		_parent.Controls.Remove(cbHeader);
		cbHeader.Dispose();
	}

	public event EventHandler CheckBoxCellOnHeaderCheckChanged;

	public void RepositionHeader()
	{
		if (CheckBoxHeader == null)
		{
			return;
		}

		var column = _parent.Columns[Column];
		if (column == null)
		{
			return;
		}

		// A hidden header row, a hidden column or a header scrolled out of view (cutOverflow clips
		// to the visible part) yields no area, and the checkbox is then hidden.
		var cellDisplayRectangle = _parent.ColumnHeadersVisible && column.Visible
			? _parent.GetCellDisplayRectangle(column.Index, -1, cutOverflow: true)
			: Rectangle.Empty;

		if (cellDisplayRectangle.Width <= 0 || cellDisplayRectangle.Height <= 0)
		{
			if (CheckBoxHeader.Visible)
			{
				CheckBoxHeader.Visible = false;
			}
			return;
		}

		// The box is 15 px at 96 dpi and scales with the grid's DPI: at 144 dpi the scale is 1.5
		// and the size is 22 after truncation. Centred in a 100 px wide header at 96 dpi, the box
		// starts 42 px in.
		var dpi = _parent.IsHandleCreated && _parent.GetDeviceDpi() > 0 ? _parent.GetDeviceDpi() : 96;
		var scale = dpi / 96f;
		var checkSize = (int)(15 * scale);
		var checkboxSize = new Size(checkSize, checkSize);
		var location = new Point(
			cellDisplayRectangle.Left + (cellDisplayRectangle.Width - checkboxSize.Width) / 2,
			cellDisplayRectangle.Top + (cellDisplayRectangle.Height - checkboxSize.Height) / 2);

		// With a label the box sits at the left edge, and left padding of box plus two paddings
		// pushes the header text right. At 96 dpi padding is 4, so text starts 23 px in, and the
		// column is widened (never narrowed) to text width plus 31.
		if (_labelledHeader)
		{
			var padding = Math.Max(2, (int)(4 * scale));
			var headerFont = column.HeaderCell.InheritedStyle.Font ?? _parent.Font;
			var textWidth = TextRenderer.MeasureText(column.HeaderText, headerFont).Width + checkSize + padding * 4;

			if (column.Width < textWidth)
			{
				column.Width = textWidth;
			}

			var newPadding = new Padding(checkSize + padding * 2, 0, padding, 0);
			if (column.HeaderCell.Style.Padding != newPadding)
			{
				column.HeaderCell.Style.Padding = newPadding;
			}

			column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			CheckBoxHeader.AccessibleName = column.HeaderText;
			location.X = cellDisplayRectangle.Left + padding;
		}

		if (CheckBoxHeader.Size != checkboxSize)
		{
			CheckBoxHeader.Size = checkboxSize;
		}

		if (CheckBoxHeader.Location != location)
		{
			CheckBoxHeader.Location = location;
		}

		if (!CheckBoxHeader.Visible)
		{
			CheckBoxHeader.Visible = true;
		}
	}

	public void UpdateHeader()
	{
		if (CheckBoxHeader == null)
		{
			return;
		}
		if (CbHeaderIsUpdating)
		{
			return;
		}
		_suspendCbHeader = true;
		var selectedRows = 0;
		var unselectedRows = 0;
		var physicalRows = 0;
		foreach (DataGridViewRow row in _parent.Rows)
		{
			if (row.IsNewRow)
			{
				continue;
			}
			var cell = row.Cells[Column];
			if (cell is DataGridViewCheckBoxCell)
			{
				if (!string.IsNullOrEmpty(RowKeyColumn))
				{
					var rowKeyValue = row.Cells[RowKeyColumn].Value;
					if (rowKeyValue == null || rowKeyValue == DBNull.Value || string.IsNullOrEmpty(rowKeyValue.ToString()))
					{
						continue;
					}
				}
				// A counted cell whose value maps to neither true nor false raises only
				// physicalRows, so the header turns Indeterminate; for example 2 true and 1 such
				// cell out of 3.
				physicalRows++;
				var cellBool = AvaDataGridView.CellValueToBool(cell.Value);
				if (cellBool == true)
				{
					selectedRows++;
				}
				else if (cellBool == false)
				{
					unselectedRows++;
				}
			}
		}

		if (physicalRows == 0)
		{
			CheckBoxHeader.CheckState = CheckState.Unchecked;
		}
		else if (selectedRows == physicalRows)
		{
			CheckBoxHeader.CheckState = CheckState.Checked;
		}
		else if (unselectedRows == physicalRows)
		{
			CheckBoxHeader.CheckState = CheckState.Unchecked;
		}
		else
		{
			CheckBoxHeader.CheckState = CheckState.Indeterminate;
		}

		_suspendCbHeader = false;
	}

	private void CheckBoxHeaderOnCheckedChanged(object sender, EventArgs e)
	{
		if (sender is not CheckBox cb)
		{
			return;
		}
		// Stops the write-back when UpdateHeader caused the change, and stops re-entry from the
		// state changes made below.
		if (_suspendCbHeader)
		{
			return;
		}
		if (CbHeaderIsUpdating)
		{
			return;
		}
		CbHeaderIsUpdating = true;
		var bindingSource = _parent.BindingSource;
		// List change notifications are off during the bulk write and restored in finally,
		// followed by one ResetBindings if they were on, so bound listeners get a single refresh.
		var oldValue = bindingSource?.RaiseListChangedEvents ?? false;
		if (bindingSource != null)
		{
			bindingSource.RaiseListChangedEvents = false;
		}
		try
		{
			// Setting CheckState here raises the event again; CbHeaderIsUpdating makes that nested
			// call return at once.
			if (cb.CheckState == CheckState.Indeterminate)
			{
				cb.CheckState = CheckState.Unchecked;
			}
			cb.Checked = cb.CheckState == CheckState.Checked;
			var colIndex = _parent.Columns[Column]?.Index ?? -1;
			foreach (DataGridViewRow row in _parent.Rows)
			{
				if (row.IsNewRow)
				{
					continue;
				}
				if (!string.IsNullOrEmpty(RowKeyColumn))
				{
					var keyVal = row.Cells[RowKeyColumn].Value as string;
					if (string.IsNullOrEmpty(keyVal))
					{
						continue;
					}
				}
				var currentValue = AvaDataGridView.CellValueToBool(row.Cells[Column].Value);
				if (currentValue == cb.Checked)
				{
					continue;
				}
				row.Cells[Column].Value = cb.Checked;
				if (colIndex >= 0)
				{
					_parent.OnCellCheckBoxCheckChanged(new DataGridViewCellEventArgs(colIndex, row.Index));
				}
			}

			CheckBoxCellOnHeaderCheckChanged?.Invoke(this, e);
		}
		finally
		{
			CbHeaderIsUpdating = false;
			if (bindingSource != null)
			{
				bindingSource.RaiseListChangedEvents = oldValue;
				if (oldValue) bindingSource.ResetBindings(false);
			}

			// Runs even when the loop throws, after the flags and binding notifications have been
			// restored.
			_parent.CreateCheckboxCells();
			_parent.Invalidate();
		}
	}
}
