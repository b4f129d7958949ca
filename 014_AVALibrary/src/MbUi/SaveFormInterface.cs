/*
 * Writes one edited string, NewValue, back into the single value that a formula walk reaches at
 * the target column and row, and leaves every other value as it was. InitSaveValue sets the target
 * and resets the row counter. The walk then calls SetValue for each value and DoLine after each
 * line, which advances the counter. The text is read as empty (the value is unset), as a number (a
 * literal, with the variable link cleared) or as a variable name looked up in the stored
 * collection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;
using LanbeVio.UiControls.DataGrid;

// interface für Formelparser zu visuellen Darstellung

namespace AVALibrary.MbUi;

public class SaveFormInterface : IActionMbFormel
{
	private WinkelMb.WinkelEinheit _winkelEinheit;
	private int _currentRow;
	private int _targetRow;
	private int _targetCol;
	public string NewValue;
	public bool IsMultiplikator;

	private FormulaVariableCollection _variables;


	/// <summary>
	/// This must run before each walk, because _currentRow restarts at 0 here and only DoLine
	/// advances it.
	/// </summary>
	public void InitSaveValue(int col, int row, string value, FormulaVariableCollection variables, WinkelMb.WinkelEinheit winkelEinheit)
	{
		_currentRow = 0;
		_targetCol = col;
		_targetRow = row;
		NewValue = value;
		_variables = variables;
		IsMultiplikator = col == 5 && row == 0;
		_winkelEinheit = winkelEinheit;
	}

	public void SetValue(int valueId, string valueName, DecimalMb value)
	{
		if (_currentRow != _targetRow)
			return;

		if (valueId != _targetCol) return;

		if (string.IsNullOrEmpty(NewValue))
		{
			value.Value = null;
			value.IsSet = false;
			return;
		}

		// A text that parses as a number is stored as a literal, so the variable lookup below is
		// reached only when parsing fails.
		var val = ConvertUtils.StringToDecimal(NewValue, out var success);

		if (success)
		{
			value.Value = val;
			value.VariableId = "";
			value.IsSet = true;
			return;
		}

		if (_variables.Contains(NewValue))
		{
			// sollte eigentlich nie passieren, da NewValue bereits als VarName überprüft wurde bei setzen
			value.Value = _variables[NewValue].GetValue();
			value.VariableId = NewValue;
			value.IsSet = true;
		}
	}

	public void SetValue(int valueId, string valueName, IntMb value)
	{
		if (_currentRow != _targetRow)
			return;

		if (valueId != _targetCol) return;

		if (string.IsNullOrEmpty(NewValue))
		{
			value.Value = null;
			value.IsSet = false;
			return;
		}

		var val = ConvertUtils.StringToInt(NewValue, out var success);

		if (success)
		{
			value.Value = val;
			value.VariableId = "";
			value.IsSet = true;
			return;
		}

		value.Value = (int)_variables[NewValue].GetValue();
		value.VariableId = NewValue;
		value.IsSet = true;

	}

	public void SetValue(int valueId, string valueName, WinkelMb value)
	{
		// The unit is set on each WinkelMb passed in, before the row and column checks in the
		// DecimalMb overload run.
		value.Einheit = _winkelEinheit;

		SetValue(valueId, valueName, (DecimalMb)value);
	}

	public void SetValue(int valueId, string valueName, CharMb value)
	{
		if (_currentRow != _targetRow)
			return;

		if (valueId != _targetCol) return;

		// Only the first character is kept, so "ab" becomes 'a'; empty text stores (char)0.
		value.Value = string.IsNullOrEmpty(NewValue) ? (char)0 : NewValue[0];
	}

	/// <summary>
	/// Resizing keeps existing elements up to the new length and fills only the null slots. For
	/// example, going from length 2 to a CValue of 4 keeps items 0 and 1 and creates items 2 and 3.
	/// </summary>
	public void DoArray(ref WinkelMb[] arr, IntMb size)
	{
		Array.Resize(ref arr, size.CValue);

		for (int i = 0; i < arr.Length; i++)
			arr[i] = arr[i] ?? new WinkelMb();
	}

	public void DoArray(ref DecimalMb[] arr, IntMb size)
	{
		Array.Resize(ref arr, size.CValue);

		for (int i = 0; i < arr.Length; i++)
			arr[i] = arr[i] ?? new DecimalMb();
	}

	public void DoArray(ref IntMb[] arr, IntMb size)
	{
		Array.Resize(ref arr, size.CValue);

		for (int i = 0; i < arr.Length; i++)
			arr[i] = arr[i] ?? new IntMb();
	}

	public void DoArray(ref CharMb[] arr, IntMb size)
	{
		Array.Resize(ref arr, size.CValue);

		for (int i = 0; i < arr.Length; i++)
			arr[i] = arr[i] ?? new CharMb();
	}

	public bool DoLine()
	{
		_currentRow++;
		return true;
	}
}
