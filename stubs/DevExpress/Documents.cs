// Stands in for DevExpress (DevExpress.Spreadsheet, DevExpress.Pdf, DevExpress.XtraPdfViewer,
// DevExpress.XtraPrintingLinks, DevExpress.XtraRichEdit.Drawing): plain stand-ins that let the code
// run. The workbook keeps cell values in memory (CSV in and out); the PDF processor reads the page
// sizes of a file and gives blank pictures of them (no PDF renderer); a printable link lays out the
// text of a document server into report pages.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.Spreadsheet
{
	public enum DocumentFormat { Undefined, OpenXml, Xlsx = OpenXml, Xls, Csv, Text, Xlsm }
	public enum SpreadsheetHorizontalAlignment { General, Left, Center, Right, Fill, Justify, CenterContinuous, Distributed }
	public enum UnderlineType { None, Single, Double, SingleAccounting, DoubleAccounting }

	/// <summary>A cell value: empty, number, text, boolean or date.</summary>
	public class CellValue
	{
		readonly object _v;
		CellValue(object v) { _v = v; }
		public static readonly CellValue Empty = new CellValue(null);
		public bool IsEmpty => _v == null || _v is string s && s.Length == 0;
		public bool IsNumeric => _v is double;
		public bool IsText => _v is string;
		public bool IsBoolean => _v is bool;
		public bool IsDateTime => _v is DateTime;
		public double NumericValue => _v is double d ? d : 0d;
		public string TextValue => _v as string ?? "";
		public bool BooleanValue => _v is bool b && b;
		public DateTime DateTimeValue => _v is DateTime d ? d : DateTime.MinValue;
		public override string ToString() => _v is double d ? d.ToString(CultureInfo.CurrentCulture) : _v is DateTime t ? t.ToString(CultureInfo.CurrentCulture) : Convert.ToString(_v) ?? "";
		public static CellValue FromObject(object o) => o switch
		{
			null => Empty,
			CellValue c => c,
			string s => new CellValue(s),
			bool b => new CellValue(b),
			DateTime d => new CellValue(d),
			IConvertible c when !(o is char) => new CellValue(c.ToDouble(CultureInfo.InvariantCulture)),
			_ => new CellValue(o.ToString())
		};
		public static implicit operator CellValue(string s) => FromObject(s);
		public static implicit operator CellValue(double d) => FromObject(d);
		public static implicit operator CellValue(decimal d) => FromObject(d);
		public static implicit operator CellValue(int i) => FromObject(i);
		public static implicit operator CellValue(DateTime d) => FromObject(d);
		public static implicit operator CellValue(bool b) => FromObject(b);
	}

	public class SpreadsheetFont { public bool Bold { get; set; } public bool Italic { get; set; } public UnderlineType UnderlineType { get; set; } public Color Color { get; set; } public string Name { get; set; } public double Size { get; set; } }
	public class Alignment { public SpreadsheetHorizontalAlignment Horizontal { get; set; } public bool WrapText { get; set; } }

	/// <summary>A block of cells of a sheet.</summary>
	public class CellRange
	{
		internal readonly Worksheet Sheet;
		internal CellRange(Worksheet sheet, int top, int left, int bottom, int right) { Sheet = sheet; TopRowIndex = top; LeftColumnIndex = left; BottomRowIndex = bottom; RightColumnIndex = right; }
		public int TopRowIndex { get; }
		public int LeftColumnIndex { get; }
		public int BottomRowIndex { get; }
		public int RightColumnIndex { get; }
		public int RowCount => BottomRowIndex - TopRowIndex + 1;
		public int ColumnCount => RightColumnIndex - LeftColumnIndex + 1;
		IEnumerable<Cell> All() { for (int r = TopRowIndex; r <= BottomRowIndex; r++) for (int c = LeftColumnIndex; c <= RightColumnIndex; c++) yield return Sheet[r, c]; }
		public CellValue Value { get => Sheet[TopRowIndex, LeftColumnIndex].Value; set { foreach (Cell c in All()) c.Value = value; } }
		public string NumberFormat { get => Sheet[TopRowIndex, LeftColumnIndex].NumberFormat; set { Sheet.DefaultFormats[(TopRowIndex, LeftColumnIndex, BottomRowIndex, RightColumnIndex)] = value; } }
		public SpreadsheetFont Font => Sheet[TopRowIndex, LeftColumnIndex].Font;
		public Alignment Alignment => Sheet[TopRowIndex, LeftColumnIndex].Alignment;
		public Color FillColor { get; set; }
		public bool Visible { get; set; } = true;
		public double ColumnWidthInCharacters { get; set; }
		public Cell this[int row, int column] => Sheet[TopRowIndex + row, LeftColumnIndex + column];
		public void Clear() { foreach (Cell c in All().ToList()) Sheet.Remove(c.RowIndex, c.ColumnIndex); }
		public void Merge() { }
		public CellRange FromLTRB(int left, int top, int right, int bottom) => new CellRange(Sheet, top, left, bottom, right);
	}

	public class Cell : CellRange
	{
		CellValue _value = CellValue.Empty;
		internal Cell(Worksheet sheet, int row, int col) : base(sheet, row, col, row, col) { }
		public int RowIndex => TopRowIndex;
		public int ColumnIndex => LeftColumnIndex;
		/// <summary>The cell's name, such as "B3".</summary>
		public string GetReferenceA1()
		{
			string col = "";
			for (int c = ColumnIndex + 1; c > 0; c = (c - 1) / 26) col = (char)('A' + (c - 1) % 26) + col;
			return col + (RowIndex + 1);
		}
		public new CellValue Value { get => _value; set => _value = value ?? CellValue.Empty; }
		public string Formula { get; set; } = "";
		public new string NumberFormat { get; set; } = "";
		public new SpreadsheetFont Font { get; } = new SpreadsheetFont();
		public new Alignment Alignment { get; } = new Alignment();
		public new Color FillColor { get; set; }
		public void Calculate() { }
	}

	public class RowCollection { readonly Worksheet _s; internal RowCollection(Worksheet s) { _s = s; } public CellRange this[int row] => new CellRange(_s, row, 0, row, 16383); }
	public class ColumnCollection { readonly Worksheet _s; internal ColumnCollection(Worksheet s) { _s = s; } public CellRange this[int col] => new CellRange(_s, 0, col, 1048575, col); }

	public class Picture { public Image Image { get; internal set; } public int Row { get; internal set; } public int Column { get; internal set; } }
	public class PictureCollection : List<Picture>
	{
		public Picture AddPicture(Image image, int row, int column) { var p = new Picture { Image = image, Row = row, Column = column }; Add(p); return p; }
		public Picture AddPicture(string file, Cell cell) => AddPicture(Image.FromFile(file), cell.RowIndex, cell.ColumnIndex);
	}

	public class Worksheet
	{
		readonly Dictionary<(int, int), Cell> _cells = new Dictionary<(int, int), Cell>();
		internal readonly Dictionary<(int, int, int, int), string> DefaultFormats = new Dictionary<(int, int, int, int), string>();
		internal Worksheet(string name) { Name = name; Cells = new CellRange(this, 0, 0, 1048575, 16383); Rows = new RowCollection(this); Columns = new ColumnCollection(this); Range = new RangeProvider(this); }
		public string Name { get; set; }
		public CellRange Cells { get; }
		public RowCollection Rows { get; }
		public ColumnCollection Columns { get; }
		public RangeProvider Range { get; }
		public PictureCollection Pictures { get; } = new PictureCollection();
		public Cell this[int row, int col] => _cells.TryGetValue((row, col), out Cell c) ? c : _cells[(row, col)] = new Cell(this, row, col);
		internal void Remove(int row, int col) => _cells.Remove((row, col));
		internal IEnumerable<Cell> Used => _cells.Values.Where(c => !c.Value.IsEmpty || c.Formula.Length > 0);
		public CellRange GetUsedRange()
		{
			var used = Used.ToList();
			return used.Count == 0 ? new CellRange(this, 0, 0, 0, 0) : new CellRange(this, 0, 0, used.Max(c => c.RowIndex), used.Max(c => c.ColumnIndex));
		}

		/// <summary>A table with one column a sheet column, the first row as captions when asked.</summary>
		public System.Data.DataTable CreateDataTable(CellRange range, bool rangeHasHeaders)
		{
			var dt = new System.Data.DataTable(Name);
			for (int c = 0; c < range.ColumnCount; c++)
				dt.Columns.Add(rangeHasHeaders ? range[0, c].Value.ToString() : "Column" + (c + 1), typeof(string));
			return dt;
		}

		public Export.DataTableExporter CreateDataTableExporter(CellRange range, System.Data.DataTable table, bool rangeHasHeaders) => new Export.DataTableExporter(range, table, rangeHasHeaders);
	}

	public class RangeProvider { readonly Worksheet _s; internal RangeProvider(Worksheet s) { _s = s; } public CellRange FromLTRB(int left, int top, int right, int bottom) => new CellRange(_s, top, left, bottom, right); }

	public class WorksheetCollection : List<Worksheet>
	{
		public Worksheet ActiveWorksheet { get; set; }
		public Worksheet Add(string name) { var w = new Worksheet(name); Add(w); return w; }
		public Worksheet this[string name] => this.FirstOrDefault(w => w.Name == name);
	}

	public class WorkbookOptions { public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture; }

	/// <summary>Sheets of cells in memory; CSV files in and out, Excel workbooks through ClosedXML.</summary>
	public class Workbook : IDisposable
	{
		public Workbook() { Worksheets.ActiveWorksheet = Worksheets.Add("Sheet1"); }
		public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
		public WorksheetCollection Sheets => Worksheets;
		public WorkbookOptions Options { get; } = new WorkbookOptions();
		public void BeginUpdate() { }
		public void EndUpdate() { }
		public void Calculate() { }

		public bool LoadDocument(string fileName, DocumentFormat format)
		{
			Worksheets.Clear();
			if (format != DocumentFormat.Csv && format != DocumentFormat.Text)
			{
				using var xlsx = new ClosedXML.Excel.XLWorkbook(fileName);
				foreach (var sheet in xlsx.Worksheets)
				{
					Worksheet target = Worksheets.Add(sheet.Name);
					foreach (var cell in sheet.CellsUsed())
					{
						// a formula cell keeps its formula; its value is the one ClosedXML calculates
						if (cell.HasFormula) target[cell.Address.RowNumber - 1, cell.Address.ColumnNumber - 1].Formula = "=" + cell.FormulaA1;
						target[cell.Address.RowNumber - 1, cell.Address.ColumnNumber - 1].Value = CellValue.FromObject(
							cell.DataType == ClosedXML.Excel.XLDataType.Number ? cell.GetDouble()
							: cell.DataType == ClosedXML.Excel.XLDataType.DateTime ? cell.GetDateTime()
							: cell.DataType == ClosedXML.Excel.XLDataType.Boolean ? cell.GetBoolean() : cell.GetString());
					}
				}
				Worksheets.ActiveWorksheet = Worksheets.FirstOrDefault();
				return true;
			}
			Worksheet ws = Worksheets.Add(Path.GetFileNameWithoutExtension(fileName));
			Worksheets.ActiveWorksheet = ws;
			string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
			char sep = lines.Length > 0 && lines[0].Count(c => c == ';') >= lines[0].Count(c => c == ',') ? ';' : ',';
			for (int r = 0; r < lines.Length; r++)
			{
				string[] parts = lines[r].Split(sep);
				for (int c = 0; c < parts.Length; c++) if (parts[c].Length > 0) ws[r, c].Value = parts[c].Trim('"');
			}
			return true;
		}

		public bool LoadDocument(string fileName) => LoadDocument(fileName, Path.GetExtension(fileName).ToLowerInvariant() == ".csv" ? DocumentFormat.Csv : DocumentFormat.OpenXml);

		public void SaveDocument(string fileName) => SaveDocument(fileName, Path.GetExtension(fileName).ToLowerInvariant() == ".csv" ? DocumentFormat.Csv : DocumentFormat.OpenXml);
		public void SaveDocument(string fileName, DocumentFormat format)
		{
			if (format != DocumentFormat.Csv && format != DocumentFormat.Text)
			{
				using var xlsx = new ClosedXML.Excel.XLWorkbook();
				foreach (Worksheet sheet in Worksheets)
				{
					var target = xlsx.Worksheets.Add(sheet.Name);
					foreach (Cell cell in sheet.Used)
					{
						var value = cell.Value;
						var xc = target.Cell(cell.RowIndex + 1, cell.ColumnIndex + 1);
						if (cell.Formula.Length > 0) xc.FormulaA1 = cell.Formula;
						else if (value.IsNumeric) xc.Value = value.NumericValue;
						else if (value.IsDateTime) xc.Value = value.DateTimeValue;
						else if (value.IsBoolean) xc.Value = value.BooleanValue;
						else xc.Value = value.ToString();
					}
				}
				xlsx.SaveAs(fileName);
				return;
			}
			Worksheet ws = Worksheets.ActiveWorksheet ?? Worksheets.FirstOrDefault();
			var sb = new StringBuilder();
			if (ws != null)
			{
				CellRange used = ws.GetUsedRange();
				for (int r = 0; r <= used.BottomRowIndex; r++)
					sb.AppendLine(string.Join(";", Enumerable.Range(0, used.RightColumnIndex + 1).Select(c => ws[r, c].Value.ToString())));
			}
			File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
		}

		public void Dispose() { }
	}
}

namespace DevExpress.Spreadsheet.Export
{
	using DevExpress.Spreadsheet;

	public class CellValueConversionErrorEventArgs : EventArgs { public CellValue CellValue { get; internal set; } public int RowIndex { get; internal set; } public int ColumnIndex { get; internal set; } }
	public delegate void CellValueConversionErrorEventHandler(object sender, CellValueConversionErrorEventArgs e);

	/// <summary>Copies the cells of a range into the rows of a table.</summary>
	public class DataTableExporter
	{
		readonly CellRange _range;
		readonly System.Data.DataTable _table;
		readonly bool _headers;
		internal DataTableExporter(CellRange range, System.Data.DataTable table, bool headers) { _range = range; _table = table; _headers = headers; }
		public event CellValueConversionErrorEventHandler CellValueConversionError;
		public void Export()
		{
			for (int r = _headers ? 1 : 0; r < _range.RowCount; r++)
			{
				var row = _table.NewRow();
				for (int c = 0; c < _range.ColumnCount && c < _table.Columns.Count; c++)
				{
					CellValue v = _range[r, c].Value;
					try { row[c] = v.IsEmpty ? (object)DBNull.Value : v.ToString(); }
					catch (Exception) { CellValueConversionError?.Invoke(this, new CellValueConversionErrorEventArgs { CellValue = v, RowIndex = r, ColumnIndex = c }); }
				}
				_table.Rows.Add(row);
			}
		}
	}
}

namespace DevExpress.Pdf
{
	public class PdfRectangle
	{
		public PdfRectangle(double left, double bottom, double right, double top) { Left = left; Bottom = bottom; Right = right; Top = top; }
		public double Left { get; } public double Bottom { get; } public double Right { get; } public double Top { get; }
		public double Width => Right - Left;
		public double Height => Top - Bottom;
	}

	public class PdfPage { public PdfRectangle MediaBox { get; internal set; } public PdfRectangle CropBox => MediaBox; public int Rotate { get; internal set; } }
	public class PdfDocument { public List<PdfPage> Pages { get; } = new List<PdfPage>(); }

	/// <summary>Reads the pages and their sizes from a PDF file; the pictures of the pages are blank (no renderer).</summary>
	public class PdfDocumentProcessor : IDisposable
	{
		public PdfDocument Document { get; private set; } = new PdfDocument();
		public int ImageCacheSize { get; set; }

		public void LoadDocument(string path) => LoadDocument(File.ReadAllBytes(path));
		public void LoadDocument(Stream stream) { using var ms = new MemoryStream(); stream.CopyTo(ms); LoadDocument(ms.ToArray()); }

		void LoadDocument(byte[] data)
		{
			string text = Encoding.GetEncoding(28591).GetString(data);
			Document = new PdfDocument();
			var pages = Regex.Matches(text, @"/Type\s*/Page(?!s)");
			var boxes = Regex.Matches(text, @"/MediaBox\s*\[\s*([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s*\]");
			PdfRectangle fallback = new PdfRectangle(0, 0, 595.28, 841.89);
			for (int i = 0; i < pages.Count; i++)
			{
				Match b = boxes.Cast<Match>().LastOrDefault(m => m.Index < pages[i].Index + 400 && m.Index > (i > 0 ? pages[i - 1].Index : -1)) ?? (boxes.Count > 0 ? boxes[boxes.Count - 1] : null);
				PdfRectangle r = b == null ? fallback : new PdfRectangle(D(b.Groups[1].Value), D(b.Groups[2].Value), D(b.Groups[3].Value), D(b.Groups[4].Value));
				Document.Pages.Add(new PdfPage { MediaBox = r });
			}
		}

		static double D(string s) => double.Parse(s, CultureInfo.InvariantCulture);

		/// <summary>A white picture of the page, its larger edge as given.</summary>
		public Bitmap CreateBitmap(int pageNumber, int largestEdgeLength)
		{
			if (pageNumber < 1 || pageNumber > Document.Pages.Count) return null;
			PdfRectangle box = Document.Pages[pageNumber - 1].MediaBox;
			double scale = largestEdgeLength / Math.Max(box.Width, box.Height);
			var bmp = new Bitmap(Math.Max(1, (int)(box.Width * scale)), Math.Max(1, (int)(box.Height * scale)));
			using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.White);
			return bmp;
		}

		public void Dispose() { }
	}
}

namespace DevExpress.XtraPdfViewer
{
	/// <summary>Shows the name and page count of a PDF file (no renderer).</summary>
	public class PdfViewer : Label
	{
		public void LoadDocument(string path)
		{
			using var p = new DevExpress.Pdf.PdfDocumentProcessor();
			p.LoadDocument(path);
			Text = Path.GetFileName(path) + " (" + p.Document.Pages.Count + ")";
			DocumentFilePath = path;
		}
		public string DocumentFilePath { get; private set; }
		public void CloseDocument() { Text = ""; DocumentFilePath = null; }
	}
}

namespace DevExpress.XtraRichEdit.Drawing
{
	public class BrickDocumentPrinterMeasurementAndDrawingStrategyProvider { public BrickDocumentPrinterMeasurementAndDrawingStrategyProvider(bool useCache) { } }

	/// <summary>Holds the document a link prints.</summary>
	public class GraphicsDocumentPrinter : IDisposable
	{
		public GraphicsDocumentPrinter(DevExpress.XtraRichEdit.Model.DocumentModel model, BrickDocumentPrinterMeasurementAndDrawingStrategyProvider provider) { Model = model; }
		public DevExpress.XtraRichEdit.Model.DocumentModel Model { get; }
		public void Dispose() { }
	}
}


namespace DevExpress.XtraPrinting
{
	/// <summary>Prints a component into a printing system: a document server prints its text.</summary>
	public class PrintableComponentLink : IDisposable
	{
		PrintingSystemBase _ps;
		public PrintableComponentLink() { }
		public PrintableComponentLink(PrintingSystemBase ps) { _ps = ps; }
		public object Component { get; set; }
		public PrintingSystemBase PrintingSystem => _ps ??= new PrintingSystem();

		public void CreateDocument() => CreateDocument(PrintingSystem);
		public void CreateDocument(PrintingSystemBase ps)
		{
			_ps = ps;
			string text = Component switch
			{
				DevExpress.XtraRichEdit.RichEditDocumentServer s => s.Text,
				DevExpress.XtraRichEdit.RichEditControl c => c.Text,
				Control c => c.Text,
				_ => Convert.ToString(Component)
			};
			var report = new DevExpress.XtraReports.UI.XtraReport();
			var band = new DevExpress.XtraReports.UI.DetailBand();
			band.Controls.Add(new DevExpress.XtraReports.UI.XRLabel { Text = text, WidthF = 650, HeightF = 20 });
			report.Bands.Add(band);
			report.CreateDocument();
			ps.Pages.Clear();
			ps.Pages.AddRange(report.Pages.ToList());
		}

		public void ExportToImage(Stream stream) => ExportToImage(stream, new ImageExportOptions());
		public void ExportToImage(Stream stream, ImageExportOptions options)
		{
			string tmp = Path.GetTempFileName();
			try { PrintingSystem.ExportToImage(tmp, options); using var f = File.OpenRead(tmp); f.CopyTo(stream); }
			finally { File.Delete(tmp); }
			stream.Position = 0;
		}

		public void ExportToPdf(string path) => PrintingSystem.ExportToPdf(path);
		public void Dispose() { }
	}
}
