/*
 * Carries out the engine's spreadsheet operations with ClosedXML, using 1-based rows and columns.
 * InitEngine or LoadDocument must run first, because the other members dereference _workbook and
 * _worksheet with the null-forgiving operator. Most writes go to CurrentRow and either
 * CurrentColumn or a given column, so callers move the base class cursor before writing. Load,
 * save and conversion failures are reported through Ae instead of being thrown.
 * ConvertFileToDataTable opens its own workbook and leaves the current one as it is.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Parser;
using ClosedXML.Excel;
using LanbeVio.Properties;

namespace LanbeVio.Logics.Excel;

public class ExcelEngineClosedXml(AvaError ae) : ExcelEngine(ae)
{
	#region variablen

	private XLWorkbook? _workbook;
	private IXLWorksheet? _worksheet;

	#endregion

	public override int StartRow => 1;

	public override int StartColumn => 1;

	public override void InitEngine()
	{
		_workbook = new XLWorkbook();
		_worksheet = _workbook.Worksheets.Add("Sheet1");
		CurrentColumn = 1;
		CurrentRow = 1;
	}

	public override void CreateSelectWorksheet(int id)
	{
		// id is 0-based and ClosedXML sheet positions are 1-based, so id 0 selects sheet 1. With
		// two sheets, id 2 adds "Sheet3".
		_worksheet = _workbook!.Worksheets.Count >= id + 1 ? _workbook.Worksheet(id + 1) : _workbook.AddWorksheet($"Sheet{id + 1}");
		_worksheet.Select();
	}
	
	public override void LoadDocument(string fileName)
	{
		// Binary .xls files get a fatal report, and the current workbook stays as it was. The
		// comparison ignores case, so ".XLS" is caught too.
		if (string.Equals(Path.GetExtension(fileName), ".xls", StringComparison.OrdinalIgnoreCase))
		{
			Ae.ReportAndLog("Datei laden", MsgTypeId.Fatal, Resources.ExcelClosedXmlBinaryFile);
			return;
		}
		
		try
		{
			_workbook = new XLWorkbook(fileName);
			// The first sheet becomes current. If the constructor throws, the earlier _workbook
			// and _worksheet are kept.
			_worksheet = _workbook.Worksheet(1);
		}
		catch (Exception ex)
		{
			Ae.ReportAndLog("Datei laden", MsgTypeId.Fatal, ex.Message);
		}
	}
	public override void SaveDocument(string fileName)
	{
		try
		{
			_workbook!.SaveAs(fileName);
		}
		catch (Exception ex)
		{
			Ae.ReportAndLog("Datei speichern", MsgTypeId.Fatal, ex.Message);
		}
	}
	public override void SetWorksheetName(string name)
	{
		_worksheet!.Name = name;
	}
	public override void SetColumnHidden(int col)
	{
		_worksheet!.Column(col).Hide();
	}
	public override void SetColumnWidth(int width, int col)
	{
		_worksheet!.Column(col).Width = width;
	}
	public override void SetColumnAlignment(HorizontalAlignment ha, int col)
	{
		_worksheet!.Column(col).Style.Alignment.Horizontal = EeHorizontalAlignmentToClosedXml(ha);		
	}
	public override void SetRowBold()
	{
		_worksheet!.Row(CurrentRow).Style.Font.Bold = true;
	}
	public override void SetRowAlignment(HorizontalAlignment ha)
	{
		_worksheet!.Row(CurrentRow).Style.Alignment.Horizontal = EeHorizontalAlignmentToClosedXml(ha);
	}
	public override void SetColumnNumberFormat(string format, int col)
	{
		_worksheet!.Column(col).Style.NumberFormat.Format=format;
	}
	public override string SetCellFormula(string formula, int row, int col)
	{
		_worksheet!.Cell(row, col).FormulaA1 = formula;
		// Returns the A1 address of the written cell; for example, row 2 and column 3 give "C2".
		return _worksheet.Cell(row, col).Address.ToString();
	}
	public override void SetCellNumberFormat(string format)
	{
		_worksheet!.Cell(CurrentRow, CurrentColumn).Style.NumberFormat.Format=format;
	}
	public override void SetCellBackgroundColor(Color color, int col)
	{
		_worksheet!.Cell(CurrentRow, col).Style.Fill.BackgroundColor =XLColor .FromColor(color);		
	}

	private static XLAlignmentHorizontalValues EeHorizontalAlignmentToClosedXml(HorizontalAlignment eha)
	{
		// Any alignment not listed here becomes left.
		var retValue = eha switch
		{
			HorizontalAlignment.Left => XLAlignmentHorizontalValues.Left,
			HorizontalAlignment.Right => XLAlignmentHorizontalValues.Right,
			HorizontalAlignment.Center => XLAlignmentHorizontalValues.Center,
			_ => XLAlignmentHorizontalValues.Left
		};
		return retValue;
	}
	public override void Dispose()
	{
		_workbook!.Dispose();
	}

	public override void ClearColumn(int column)
	{
		_worksheet!.Column(column).Clear();
	}

	public override void SetCellTextValue(string value)
	{
		_worksheet!.Cell(CurrentRow, CurrentColumn).Value = value;
	}

	public override void SetCellText(string value, int col)
	{
		_worksheet!.Cell(CurrentRow, col).Value = value;
	}

	public override void SetCellWrapText()
	{
		_worksheet!.Cell(CurrentRow, CurrentColumn).Style.Alignment.WrapText = true;
	}

	public override void SetCellNumberValue(decimal value)
	{
		_worksheet!.Cell(CurrentRow, CurrentColumn).Value = value;		
	}
	public override void SetCellNumberValue(decimal value,int col)
	{
		_worksheet!.Cell(CurrentRow, col).Value = value;		
	}
	public override void SetCellPicture(Image image)
	{
		try
		{
			// The picture is added from a file path, so the image is saved to a file first and
			// deleted after it is placed. A failure at any step goes to Ae.OnError instead of
			// propagating.
			var iFilePath = DataControl.GetGrafikFileName(Ae, true);
			image.Save(iFilePath);
			_worksheet!.AddPicture(iFilePath).MoveTo(_worksheet.Cell(CurrentRow, CurrentColumn));
			if (File.Exists(iFilePath))
			{
				File.Delete(iFilePath);
			}
		}
		catch (Exception e)
		{
			Ae.OnError(e);
		}
	}

	public override void SetCellAlignment(HorizontalAlignment ha, int col)
	{
		_worksheet!.Cell(CurrentRow, col).Style.Alignment.Horizontal = EeHorizontalAlignmentToClosedXml(ha);	
	}

	public override void SetCellBold(int col)
	{
		_worksheet!.Cell(CurrentRow, col).Style.Font.Bold = true;
	}

	public override void SetCellItalic()
	{
		_worksheet!.Cell(CurrentRow, CurrentColumn).Style.Font.Italic = true;
	}

	public override void SetCellUnderline()
	{
		_worksheet!.Cell(CurrentRow, CurrentColumn).Style.Font.Underline = XLFontUnderlineValues.Single;
	}

	public override string GetWorksheetName()
	{
		return _worksheet!.Name;
	}

	public override int GetLastFilledRow()
	{
		// This is a 1-based row number, while the DevExpress engine returns a 0-based index for
		// the same sheet.
		return _worksheet!.LastRowUsed().RowNumber();
	}

	public override string GetCellValue(int col)
	{
		// Column -1 gives an empty string without touching the sheet; any other column is read as
		// text.
		return col == -1 ? string.Empty : _worksheet!.Cell(CurrentRow, col).GetValue<string>() ?? string.Empty;
	}

	public override bool GetCellValueExists(int col)
	{
		return !_worksheet!.Cell(CurrentRow,col).IsEmpty();
	}

	public override DateTime? GetCellDateValue(int col)
	{
		if (col == -1)
		{
			return null;
		}

		var cell = _worksheet!.Cell(CurrentRow, col);
		// A date comes back only from cells that ClosedXML typed as DateTime; text that looks like
		// a date gives null.
		return cell.DataType != XLDataType.DateTime ? null : cell.GetDateTime();
	}

	public override void ConvertFileToDataTable(ref DataTable dt, string filePath)
	{
		try
		{
			using var workbook = new XLWorkbook(filePath);

			var worksheet = workbook.Worksheet(1);
			// The loops read from A1 up to the last used cell, so rows and columns keep their
			// places in the sheet, as the other engines read them.
			var range = worksheet.RangeUsed();
			var rowCount = range.RangeAddress.LastAddress.RowNumber;
			var colCount = range.RangeAddress.LastAddress.ColumnNumber;

			// DataTable-Spalten anlegen
			for (var col = 1; col <= colCount; col++)
			{
				// Columns are named "1", "2" and so on after their 1-based numbers.
				// DataTable.Columns.Add throws if dt already has a column with one of these names.
				dt.Columns.Add($"{col}");
			}

			// Alle Zellen als String lesen
			for (var row = 1; row <= rowCount; row++)
			{
				var dr = dt.NewRow();
				for (var col = 1; col <= colCount; col++)
				{
					// Sheet column col fills the 0-based DataRow slot col - 1.
					dr[col - 1] = worksheet.Cell(row, col).GetValue<string>() ?? string.Empty;
				}

				dt.Rows.Add(dr);
			}
		}
		catch (Exception ex)
		{
			Ae.ReportAndLog("Datei laden", MsgTypeId.Fatal, ex.Message);
		}
	}

	public override void ImportWord(string filePath)
	{
		try
		{
			// The Word file is rendered to a temporary .png, placed at the current cell, and the
			// file is then deleted.
			var pngFile = ConvertWordToImage(filePath);
			_worksheet!.AddPicture(pngFile).MoveTo(_worksheet.Cell(CurrentRow, CurrentColumn));

			if (File.Exists(pngFile))
			{
				File.Delete(pngFile);
			}
		}
		catch (Exception e)
		{
			Ae.OnError(e);
		}
	}

	/// <summary>
	/// Lays the Word file out as the DevExpress engine does (variables filled in) and writes its
	/// picture to a temporary .png named after the file.
	/// </summary>
	private static string ConvertWordToImage(string filePath)
	{
		var pngFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(filePath) + ".png");
		// The stream is closed before the path is returned, so the file is complete when
		// AddPicture reads it.
		using (var stream = File.Create(pngFile))
			ExcelEngineDevX.WriteWordImage(filePath, stream);
		return pngFile;
	}

	/**
	 * MergeCells merged im Bereich colStart ... colEnd in der aktuellen Zeile
	 */
	public override void MergeCells(int colStart, int colEnd)
	{
		// Merges columns colStart through colEnd of CurrentRow; with 1-based columns, 2 to 4 joins
		// B to D.
		_worksheet!.Range(_worksheet!.Cell(CurrentRow, colStart), _worksheet!.Cell(CurrentRow, colEnd)).Merge();
	}
}
