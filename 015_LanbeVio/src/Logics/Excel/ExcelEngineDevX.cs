/*
 * Carries out the engine's spreadsheet operations with the DevExpress Spreadsheet API, using
 * 0-based rows and columns. InitEngine creates an invariant-culture workbook whose cells default
 * to text format. It must run before LoadDocument, because loading goes into the existing
 * workbook. Writes go to CurrentRow and either CurrentColumn or a given column, and reads
 * recalculate formula cells before returning their values. The class also renders Word files into
 * images after replacing their text variables from Globals.Tv, both for its own ImportWord and for
 * the ClosedXML engine.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Parser;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Export;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native.RichText;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Drawing;
using DevExpress.XtraRichEdit.Layout.Export;
using Workbook = DevExpress.Spreadsheet.Workbook;
using DocumentFormat = DevExpress.Spreadsheet.DocumentFormat;

namespace LanbeVio.Logics.Excel;

public class ExcelEngineDevX : ExcelEngine
{
	#region variablen

	private Workbook? _workbook;
	private Worksheet? _worksheet;

	#endregion

	public ExcelEngineDevX(AvaError ae) : base(ae)
	{
		CurrentColumn = 0;
		CurrentRow = 0;
	}

	public override int StartRow => 0;

	public override int StartColumn => 0;

	public override void InitEngine()
	{
		_workbook = new Workbook();
		// The invariant culture makes number handling independent of the machine's locale, which
		// is why format strings below get commas replaced by dots.
		_workbook.Options.Culture = CultureInfo.InvariantCulture;
		_worksheet = _workbook.Worksheets.ActiveWorksheet;
		// The "@" text format applies to every cell of the new sheet, so strings written later
		// stay as entered rather than being read as numbers or dates.
		_worksheet.Cells.NumberFormat = "@";
		CurrentColumn = 0;
		CurrentRow = 0;
	}

	public override void CreateSelectWorksheet(int id)
	{
		// id is 0-based. An id past the last sheet adds a new sheet named after the id; for
		// example, id 1 with one sheet adds a sheet named "1". Otherwise the existing sheet at id
		// is taken and made active.
		_worksheet = (Worksheet)(_workbook!.Sheets.Count <= id ? _workbook.Worksheets.Add(id.ToString()) : _workbook.Sheets[id]);
		_workbook.Worksheets.ActiveWorksheet = _worksheet;
	}
	
	public override void LoadDocument(string fileName)
	{
		// Lower-casing lets ".XLSX" match too. Any extension not listed, including ".xls", is
		// loaded as binary Xls.
		var extension = Path.GetExtension(fileName).ToLower();
		try
		{
			switch (extension)
			{
				case ".xlsx":
					_workbook!.LoadDocument(fileName, DocumentFormat.OpenXml);
					break;
				case ".csv":
					_workbook!.LoadDocument(fileName, DocumentFormat.Csv);
					break;
				case ".ods":
					// ODS is reported as a fatal error, and nothing is loaded.
					Ae.OnError(fileName, ErrorType.Fatal, "Das ODS-Format wird leider nicht unterstützt!\nBitte CSV oder xls/xslx - Formate verwenden!");
					break;
				default:
					_workbook!.LoadDocument(fileName, DocumentFormat.Xls);
					break;
			}
		}
		catch (Exception ex)
		{
			Ae.ReportAndLog("Datei laden", MsgTypeId.Fatal, ex.Message);
		}

		// Formulas are recalculated after the load attempt, so later reads see computed values.
		_workbook!.Calculate();
	}

	public override void SaveDocument(string fileName)
	{
		try
		{
			_workbook!.SaveDocument(fileName);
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
		_worksheet!.Columns[col].Visible = false;
	}

	public override void  SetColumnNumberFormat(string format, int col)
	{
		// Commas become dots to match the invariant culture; for example, "0,00" becomes "0.00".
		_worksheet!.Columns[col].NumberFormat = format.Replace(",", ".");
	}

	public override void SetColumnAlignment(HorizontalAlignment ha, int col)
	{
		_worksheet!.Columns[col].Alignment.Horizontal = EeHorizontalAlignmentToDevX(ha);
	}

	public override void SetRowBold()
	{
		_worksheet!.Rows[CurrentRow].Font.Bold = true;
	}

	public override void SetRowAlignment(HorizontalAlignment ha)
	{
		_worksheet!.Rows[CurrentRow].Alignment.Horizontal = EeHorizontalAlignmentToDevX(ha);
	}

	public override string SetCellFormula(string formula, int row, int col)
	{
		var cell = _worksheet![row, col];
		cell.Formula = formula;
		// Returns the A1-style reference of the written cell.
		return cell.GetReferenceA1();
	}

	public override void SetColumnWidth(int width, int col)
	{
		_worksheet!.Columns[col].ColumnWidthInCharacters = width;
	}

	public override void SetCellBackgroundColor(Color color, int col)
	{
		_worksheet![CurrentRow, col].FillColor = color;
	}

	public override void Dispose()
	{
	}

	public override void ClearColumn(int column)
	{
		_worksheet!.Columns[column].Clear();
	}

	public override void SetCellTextValue(string value)
	{
		_worksheet!.Cells[CurrentRow, CurrentColumn].Value = value;
	}

	public override void SetCellText(string value, int col)
	{
		_worksheet!.Cells[CurrentRow, col].Value = value;
	}

	public override void SetCellWrapText()
	{
		_worksheet!.Cells[CurrentRow, CurrentColumn].Alignment.WrapText = true;
	}

	public override void SetCellNumberValue(decimal value)
	{
		_worksheet!.Cells[CurrentRow, CurrentColumn].Value = value;
	}

	public override void SetCellNumberValue(decimal value, int col)
	{
		_worksheet!.Cells[CurrentRow, col].Value = value;
	}

	public override void SetCellNumberFormat(string format)
	{
		_worksheet!.Cells[CurrentRow, CurrentColumn].NumberFormat = format.Replace(",", ".");
	}

	public override void SetCellPicture(Image image)
	{
		try
		{
			var iFilePath = DataControl.GetGrafikFileName(Ae, true);
			image.Save(iFilePath);
			var cell = _worksheet!.Cells[CurrentRow, CurrentColumn];
			_worksheet.Pictures.AddPicture(iFilePath, cell);
		}
		catch (Exception e)
		{
			Ae.OnError(e);
		}
	}

	public override void SetCellAlignment(HorizontalAlignment ha, int col)
	{
		_worksheet!.Cells[CurrentRow, col].Alignment.Horizontal = EeHorizontalAlignmentToDevX(ha);
	}

	public override void SetCellBold(int col)
	{
		_worksheet!.Cells[CurrentRow, col].Font.Bold = true;
	}

	public override void SetCellItalic()
	{
		_worksheet!.Cells[CurrentRow, CurrentColumn].Font.Italic = true;
	}

	public override void SetCellUnderline()
	{
		_worksheet!.Cells[CurrentRow, CurrentColumn].Font.UnderlineType = UnderlineType.Single;
	}

	public override string GetWorksheetName()
	{
		return _worksheet!.Name;
	}

	/// <summary>
	/// Gibt die letzte nicht-leere Zeile zurück
	/// </summary>
	public override int GetLastFilledRow()
	{
		// Returns the 0-based index of the used range's bottom row, one less than the ClosedXML
		// engine's row number for the same sheet.
		return _worksheet!.GetUsedRange().BottomRowIndex;
	}

	public override string GetCellValue(int col)
	{
		if (col == -1)
		{
			return string.Empty;
		}

		// A formula cell is recalculated first, so the value read is current.
		if (!string.IsNullOrEmpty(_worksheet!.Cells[CurrentRow, col].Formula))
		{
			_worksheet.Cells[CurrentRow, col].Calculate();
		}

		// ToString gives the text of the value, whatever type the cell holds.
		return _worksheet.Cells[CurrentRow, col].Value.ToString();
	}

	public override bool GetCellValueExists(int col)
	{
		return !_worksheet!.Cells[CurrentRow, col].Value.IsEmpty;
	}

	public override DateTime? GetCellDateValue(int col)
	{
		if (col == -1)
			return null;

		var cell = _worksheet!.Cells[CurrentRow, col];
		
		if (!string.IsNullOrEmpty(cell.Formula))
		{
			cell.Calculate();	
		}

		// A date comes back only when the value is a DateTime; otherwise the result is null.
		return cell.Value.IsDateTime ? cell.Value.DateTimeValue : null;
	}

	public override void ConvertFileToDataTable(ref DataTable dt, string filePath)
	{
		void ExporterOnCellValueConversionError(object sender, CellValueConversionErrorEventArgs e)
		{
			Console.WriteLine(e.CellValue);
		}

		// A separate engine loads the file, so this engine's workbook and cursor stay untouched.
		// Its sheet is read only if Ae reports success.
		var ee = new ExcelEngineDevX(Ae);
		ee.InitEngine();
		ee.LoadDocument(filePath);
		if (Ae.IsSuccessful())
		{
			ee.CreateSelectWorksheet(0);
			// The table is built from the used range of the first sheet with no header row, then
			// the exporter fills it. Values that fail to convert are written to the console.
			dt = ee._worksheet!.CreateDataTable(ee._worksheet.GetUsedRange(), false);
			var tableExport = ee._worksheet.CreateDataTableExporter(ee._worksheet.GetUsedRange(), dt, false);
			tableExport.CellValueConversionError += ExporterOnCellValueConversionError;
			tableExport.Export();
		}
	}

	public override void ImportWord(string filePath)
	{
		using var stream = new MemoryStream();
		// The Word file is rendered into memory rather than to a file. BeginUpdate and EndUpdate
		// batch the insertion of the picture at row 0, column 0.
		WriteWordImage(filePath, stream);
		var image = Image.FromStream(stream);

		_workbook!.BeginUpdate();
		_worksheet!.Pictures.AddPicture(image, 0, 0);
		_workbook!.EndUpdate();
	}

	/// <summary>Lays the Word file out with its variables filled in and writes its picture to the stream.</summary>
	internal static void WriteWordImage(string filePath, Stream stream)
	{
		using var docServer = new RichEditDocumentServer();

		// The file is loaded as OpenXml, that is, .docx.
		docServer.LoadDocument(filePath, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);

		// Variables are replaced before layout, so the image shows the filled-in values.
		ReplaceVariableFields(docServer);

		using var printer = new GraphicsDocumentPrinter(docServer.Model, new BrickDocumentPrinterMeasurementAndDrawingStrategyProvider(true));
		using var printSystem = new PrintingSystem();
		var link = new PrintableComponentLink(printSystem)
		{
			Component = docServer
		};

		link.CreateDocument(printSystem);

		link.ExportToImage(stream);
	}
	private static void ReplaceVariableFields(RichEditDocumentServer server)
	{
		// Every public property of Globals.Tv is read through reflection, and null values are
		// skipped.
		var t = Globals.Tv.GetType();
		var properties = t.GetProperties();

		foreach (var property in properties)
		{
			var value = property.GetValue(Globals.Tv, null);
			if (value == null)
			{
				continue;
			}
			if (value is VariableItem item)
			{
				if (item.Value != null)
				{
					// A single item is replaced only when its value is set. Its key is cleaned
					// with CleanVariableKey and matched case-sensitively.
					server.Document.ReplaceAll(TextVariables.CleanVariableKey(item.Kennung, true), item.Value, DevExpress.XtraRichEdit.API.Native.SearchOptions.CaseSensitive);
				}
			}
			if (value is VariableCollection collection)
			{
				foreach (var variableItem in collection)
				{
					// Every item of a collection is replaced with its value.
					server.Document.ReplaceAll(TextVariables.CleanVariableKey(variableItem.Kennung, true), variableItem.Value, DevExpress.XtraRichEdit.API.Native.SearchOptions.CaseSensitive);
				}
			}
		}
	}
	public override void MergeCells(int colStart, int colEnd)
	{
		// FromLTRB takes left column, top row, right column and bottom row, so this merges
		// colStart through colEnd within CurrentRow.
		_worksheet!.Range.FromLTRB(colStart, CurrentRow, colEnd, CurrentRow).Merge();
	}

	#region helper

	private static SpreadsheetHorizontalAlignment EeHorizontalAlignmentToDevX(HorizontalAlignment eha)
	{
		// Any alignment not listed here becomes left.
		var retValue = eha switch
		{
			HorizontalAlignment.Left => SpreadsheetHorizontalAlignment.Left,
			HorizontalAlignment.Right => SpreadsheetHorizontalAlignment.Right,
			HorizontalAlignment.Center => SpreadsheetHorizontalAlignment.Center,
			_ => SpreadsheetHorizontalAlignment.Left
		};
		return retValue;
	}

	#endregion
}
