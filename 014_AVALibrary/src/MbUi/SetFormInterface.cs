/*
 * Renders a formula walk as rows of display text in the grid's DataTable. StartFormel clears the
 * table and opens a row. Each SetValue writes one cell at column valueId. DoLine numbers and adds
 * the open row, then opens the next one, and EndFormel adds the last row. SetCurrentVariables must
 * supply the collection before any SetValue meets a variable reference. Resolved values are
 * written back into the value objects, and unknown names are reported to the AvaError.
 */
using System;
using System.Data;
using System.Text;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.Logics;

// interface für Formelparser zu visuellen Darstellung

namespace AVALibrary.MbUi;

public class SetFormInterface : IActionMbFormel
{
	private AvaError _ae;
	private readonly DataTable _dt;

	private DataRow _currentDr;
	private FormulaVariableCollection _variables;

	public SetFormInterface(AvaDataGridView dgv, AvaError ae)
	{
		_ae = ae;
		_dt = dgv.DataTable;
	}

	public void SetCurrentVariables(FormulaVariableCollection dic)
	{
		_variables = dic;
	}

	public void SetValue(int valueId, string valueName, DecimalMb value)
	{
		if (value == null) return;

		// The cell shows only the name when the value is unset. Otherwise it shows "name =
		// number", with " (variable)" added only when the reference resolved. An unresolved
		// reference reports an error and shows the stored number with no suffix.
		var s = new StringBuilder();

		s.Append(valueName);

		if (value.IsSet)
		{
			var varName = "";
			if (!string.IsNullOrEmpty(value.VariableId))
			{
				if (_variables.Contains(value.VariableId))
				{
					value.Value = _variables[value.VariableId].GetValue();
					varName = value.VariableId;
				}
				else
				{
					_ae.OnError($"{valueName}: ", ErrorType.Error, Properties.Resources.FormInterfaces_ReferencedVariableNotFound, value.VariableId);
				}
			}


			s.Append(" = ");
			s.Append(ConvertUtils.DecimalToString(value.CValue, NumberFormatParams.DefaultInternalFormatParams(), 3));

			if (!string.IsNullOrEmpty(varName))
			{
				s.Append(" (");
				s.Append(varName);
				s.Append(')');
			}
		}

		_currentDr[valueId] = s.ToString();
	}

	public void SetValue(int valueId, string valueName, IntMb value)
	{
		if (value == null) return;

		var s = new StringBuilder();

		s.Append(valueName);

		if (value.IsSet)
		{
			var varName = "";
			if (!string.IsNullOrEmpty(value.VariableId))
			{
				if (_variables.Contains(value.VariableId))
				{
					// For example, name "n" linked to variable "k" holding 4 gives the text "n = 4
					// (k)".
					value.Value = (int)_variables[value.VariableId].GetValue();
					varName = value.VariableId;
				}
				else
				{
					_ae.OnError($"{valueName}: ", ErrorType.Error, Properties.Resources.FormInterfaces_ReferencedVariableNotFound, value.VariableId);
				}
			}

			s.Append(" = ");
			s.Append(value.Value);

			if (!string.IsNullOrEmpty(varName))
			{
				s.Append(" (");
				s.Append(varName);
				s.Append(')');
			}
		}

		_currentDr[valueId] = s.ToString();
	}

	public void SetValue(int valueId, string valueName, WinkelMb value)
	{
		if (value == null) return;

		var s = new StringBuilder();

		s.Append(valueName);

		if (value.IsSet)
		{
			var varName = "";
			if (!string.IsNullOrEmpty(value.VariableId))
			{
				if (_variables.Contains(value.VariableId))
				{
					value.Value = _variables[value.VariableId].GetValue();
					varName = value.VariableId;
				}
				else
				{
					_ae.OnError($"{valueName}: ", ErrorType.Error, Properties.Resources.FormInterfaces_ReferencedVariableNotFound, value.VariableId);
				}
			}

			s.Append(" = ");
			s.Append(ConvertUtils.DecimalToString(value.CValue, NumberFormatParams.DefaultInternalFormatParams(), 3));
			// Altgrad appends '°' and Neugrad appends "gon"; any other unit adds no suffix.
			if (value.Einheit == WinkelMb.WinkelEinheit.Altgrad) s.Append('°');
			if (value.Einheit == WinkelMb.WinkelEinheit.Neugrad) s.Append("gon");

			if (!string.IsNullOrEmpty(varName))
			{
				s.Append(" (");
				s.Append(varName);
				s.Append(')');
			}
		}

		_currentDr[valueId] = s.ToString();
	}

	public void SetValue(int valueId, string valueName, CharMb value)
	{
		var s = new StringBuilder();

		// A set character replaces the name as the cell text; (char)0 means no character and falls
		// back to the name.
		if (value.Value != 0)
			s.Append(value.Value);
		else
			s.Append(valueName);

		_currentDr[valueId] = s.ToString();
	}

	public void DoArray(ref WinkelMb[] arr, IntMb size)
	{
		// The size comes from AbsValue here, while SaveFormInterface uses CValue. Existing
		// elements are kept and only null slots are filled.
		Array.Resize(ref arr, size.AbsValue);

		for (int i = 0; i < arr.Length; i++)
			arr[i] = arr[i] ?? new WinkelMb();
	}

	public void DoArray(ref DecimalMb[] arr, IntMb size)
	{
		Array.Resize(ref arr, size.AbsValue);

		for (int i = 0; i < arr.Length; i++)
			arr[i] = arr[i] ?? new DecimalMb();
	}

	public void DoArray(ref IntMb[] arr, IntMb size)
	{
		Array.Resize(ref arr, size.AbsValue);

		for (int i = 0; i < arr.Length; i++)
			arr[i] = arr[i] ?? new IntMb();
	}

	public void DoArray(ref CharMb[] arr, IntMb size)
	{
		Array.Resize(ref arr, size.AbsValue);

		for (int i = 0; i < arr.Length; i++)
			arr[i] = arr[i] ?? new CharMb();
	}

	public void StartFormel()
	{
		_dt.Rows.Clear();
		_currentDr = _dt.NewRow();
	}

	public bool DoLine()
	{
		if (_currentDr != null)
		{
			// Column 0 holds a 1-based line number; with two rows already added, this row gets 3.
			_currentDr[0] = _dt.Rows.Count + 1;
			_dt.Rows.Add(_currentDr);
		}

		// A fresh row is always left open for the next line's values, so EndFormel has one to add.
		_currentDr = _dt.NewRow();

		return true;
	}

	public void EndFormel()
	{
		// This needs StartFormel or DoLine to have opened a row. After StartFormel, two DoLine
		// calls and this call, the table holds three rows.
		_currentDr[0] = _dt.Rows.Count + 1;
		_dt.Rows.Add(_currentDr);
	}
}
