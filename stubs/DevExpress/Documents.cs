// Stands in for DevExpress (DevExpress.Spreadsheet, DevExpress.Pdf, DevExpress.XtraPdfViewer,
// DevExpress.XtraPrintingLinks, DevExpress.XtraRichEdit.Drawing).
// Spreadsheet: the workbook hands its work on to ClosedXML (cells, formulas and their results,
// formats, hidden columns, merged cells, pictures; Excel workbooks in and out); binary .xls
// workbooks are read with ExcelDataReader; CSV files in and out are read and written here.
// PDF: the processor reads a file with PdfPig (pages, sizes); a page's picture is a plain stand-in
// for a renderer: the page's words and pictures drawn where they stand, lines and shapes left out.
// XtraPdfViewer: only named in a using. A printable link lays out the text of a document server
// into report pages.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.Spreadsheet
{
	using ClosedXML.Excel;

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

		internal static CellValue From(XLCellValue v) => v.Type switch
		{
			XLDataType.Blank => Empty,
			XLDataType.Number => new CellValue(v.GetNumber()),
			XLDataType.Boolean => new CellValue(v.GetBoolean()),
			XLDataType.DateTime => new CellValue(v.GetDateTime()),
			XLDataType.TimeSpan => new CellValue(v.GetTimeSpan().TotalDays),
			_ => new CellValue(v.ToString())
		};
		internal XLCellValue ToXl() => _v switch
		{
			null => Blank.Value,
			double d => d,
			bool b => b,
			DateTime t => t,
			_ => (string)_v
		};
	}

	/// <summary>The font of a block of cells.</summary>
	public class SpreadsheetFont
	{
		readonly IXLFont _f;
		internal SpreadsheetFont(IXLFont f) { _f = f; }
		public bool Bold { get => _f.Bold; set => _f.Bold = value; }
		public bool Italic { get => _f.Italic; set => _f.Italic = value; }
		/// <summary>
		/// Accounting underlines are written as Single here, and reading never gives
		/// SingleAccounting or DoubleAccounting, unlike DevExpress, which keeps all five kinds.
		/// </summary>
		public UnderlineType UnderlineType
		{
			get => _f.Underline == XLFontUnderlineValues.None ? UnderlineType.None : _f.Underline == XLFontUnderlineValues.Double ? UnderlineType.Double : UnderlineType.Single;
			set => _f.Underline = value == UnderlineType.None ? XLFontUnderlineValues.None : value == UnderlineType.Double ? XLFontUnderlineValues.Double : XLFontUnderlineValues.Single;
		}
		public Color Color { get => _f.FontColor.Color; set => _f.FontColor = XLColor.FromColor(value); }
		public string Name { get => _f.FontName; set => _f.FontName = value; }
		public double Size { get => _f.FontSize; set => _f.FontSize = value; }
	}

	/// <summary>The alignment of a block of cells.</summary>
	public class Alignment
	{
		readonly IXLAlignment _a;
		internal Alignment(IXLAlignment a) { _a = a; }
		/// <summary>
		/// Fill, CenterContinuous and Distributed are stored as General in this stub and are never
		/// read back, while DevExpress keeps each of these alignments.
		/// </summary>
		public SpreadsheetHorizontalAlignment Horizontal
		{
			get => _a.Horizontal switch { XLAlignmentHorizontalValues.Left => SpreadsheetHorizontalAlignment.Left, XLAlignmentHorizontalValues.Center => SpreadsheetHorizontalAlignment.Center, XLAlignmentHorizontalValues.Right => SpreadsheetHorizontalAlignment.Right, XLAlignmentHorizontalValues.Justify => SpreadsheetHorizontalAlignment.Justify, _ => SpreadsheetHorizontalAlignment.General };
			set => _a.Horizontal = value switch { SpreadsheetHorizontalAlignment.Left => XLAlignmentHorizontalValues.Left, SpreadsheetHorizontalAlignment.Center => XLAlignmentHorizontalValues.Center, SpreadsheetHorizontalAlignment.Right => XLAlignmentHorizontalValues.Right, SpreadsheetHorizontalAlignment.Justify => XLAlignmentHorizontalValues.Justify, _ => XLAlignmentHorizontalValues.General };
		}
		public bool WrapText { get => _a.WrapText; set => _a.WrapText = value; }
	}

	/// <summary>A block of cells of a sheet (rows and columns counted from 0): a whole row, a whole column, the whole sheet or a rectangle.</summary>
	public class CellRange
	{
		internal const int LastRow = 1048575, LastColumn = 16383;
		internal readonly Worksheet Sheet;
		internal CellRange(Worksheet sheet, int top, int left, int bottom, int right) { Sheet = sheet; TopRowIndex = top; LeftColumnIndex = left; BottomRowIndex = bottom; RightColumnIndex = right; }
		public int TopRowIndex { get; }
		public int LeftColumnIndex { get; }
		public int BottomRowIndex { get; }
		public int RightColumnIndex { get; }
		public int RowCount => BottomRowIndex - TopRowIndex + 1;
		public int ColumnCount => RightColumnIndex - LeftColumnIndex + 1;
		bool WholeRows => LeftColumnIndex == 0 && RightColumnIndex == LastColumn;
		bool WholeColumns => TopRowIndex == 0 && BottomRowIndex == LastRow;

		/// <summary>The ClosedXML object of the block: whole sheet, row, column or range.</summary>
		internal virtual IXLRangeBase Xl => WholeRows && WholeColumns ? Sheet.Xl.Range(1, 1, LastRow + 1, LastColumn + 1)
			: WholeColumns && LeftColumnIndex == RightColumnIndex ? Sheet.Xl.Column(LeftColumnIndex + 1)
			: WholeRows && TopRowIndex == BottomRowIndex ? Sheet.Xl.Row(TopRowIndex + 1)
			: Sheet.Xl.Range(TopRowIndex + 1, LeftColumnIndex + 1, BottomRowIndex + 1, RightColumnIndex + 1);
		IXLStyle Style => WholeRows && WholeColumns ? Sheet.Xl.Style : Xl.Style;

		public CellValue Value { get => Sheet[TopRowIndex, LeftColumnIndex].Value; set => Xl.Value = value.ToXl(); }
		public string NumberFormat { get => Style.NumberFormat.Format; set => Style.NumberFormat.Format = value; }
		public SpreadsheetFont Font => new SpreadsheetFont(Style.Font);
		public Alignment Alignment => new Alignment(Style.Alignment);
		public Color FillColor { get => Style.Fill.BackgroundColor.Color; set => Style.Fill.BackgroundColor = XLColor.FromColor(value); }
		public bool Visible
		{
			get => Xl is IXLColumn c ? !c.IsHidden : Xl is IXLRow r ? !r.IsHidden : true;
			set { if (Xl is IXLColumn c) { if (value) c.Unhide(); else c.Hide(); } else if (Xl is IXLRow r) { if (value) r.Unhide(); else r.Hide(); } }
		}
		public double ColumnWidthInCharacters { get => Xl is IXLColumn c ? c.Width : 0; set { if (Xl is IXLColumn c) c.Width = value; } }
		public Cell this[int row, int column] => Sheet[TopRowIndex + row, LeftColumnIndex + column];
		public void Clear() => Xl.Clear();
		public void Merge() => Sheet.Xl.Range(TopRowIndex + 1, LeftColumnIndex + 1, BottomRowIndex + 1, RightColumnIndex + 1).Merge();
		public CellRange FromLTRB(int left, int top, int right, int bottom) => new CellRange(Sheet, top, left, bottom, right);
	}

	public class Cell : CellRange
	{
		readonly IXLCell _c;
		internal Cell(Worksheet sheet, int row, int col) : base(sheet, row, col, row, col) { _c = sheet.Xl.Cell(row + 1, col + 1); }
		internal override IXLRangeBase Xl => _c.AsRange();
		internal IXLCell XlCell => _c;
		public int RowIndex => TopRowIndex;
		public int ColumnIndex => LeftColumnIndex;
		/// <summary>The cell's name, such as "B3".</summary>
		public string GetReferenceA1() => _c.Address.ToStringRelative();
		/// <summary>A formula cell gives the value ClosedXML calculates.</summary>
		public new CellValue Value { get => CellValue.From(_c.Value); set => _c.Value = (value ?? CellValue.Empty).ToXl(); }
		public string Formula { get => _c.HasFormula ? "=" + _c.FormulaA1 : ""; set => _c.FormulaA1 = value; }
		/// <summary>
		/// Does nothing in this stub, because Value already gives ClosedXML's calculated result;
		/// DevExpress recalculates the cell here.
		/// </summary>
		public void Calculate() { }
	}

	public class RowCollection { readonly Worksheet _s; internal RowCollection(Worksheet s) { _s = s; } public CellRange this[int row] => new CellRange(_s, row, 0, row, CellRange.LastColumn); }
	public class ColumnCollection { readonly Worksheet _s; internal ColumnCollection(Worksheet s) { _s = s; } public CellRange this[int col] => new CellRange(_s, 0, col, CellRange.LastRow, col); }

	/// <summary>Pictures placed on a sheet, their top left corner at a cell.</summary>
	public class PictureCollection
	{
		readonly Worksheet _s;
		internal PictureCollection(Worksheet s) { _s = s; }
		public void AddPicture(Image image, int row, int column)
		{
			var ms = new MemoryStream();
			image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			ms.Position = 0;
			_s.Xl.AddPicture(ms).MoveTo(_s.Xl.Cell(row + 1, column + 1));
		}
		public void AddPicture(string file, Cell cell) => _s.Xl.AddPicture(file).MoveTo(cell.XlCell);
	}

	/// <summary>A sheet: the ClosedXML sheet with rows and columns counted from 0.</summary>
	public class Worksheet
	{
		internal readonly IXLWorksheet Xl;
		internal Worksheet(IXLWorksheet xl) { Xl = xl; Cells = new CellRange(this, 0, 0, CellRange.LastRow, CellRange.LastColumn); Rows = new RowCollection(this); Columns = new ColumnCollection(this); Range = new RangeProvider(this); Pictures = new PictureCollection(this); }
		public string Name { get => Xl.Name; set => Xl.Name = value; }
		public CellRange Cells { get; }
		public RowCollection Rows { get; }
		public ColumnCollection Columns { get; }
		public RangeProvider Range { get; }
		public PictureCollection Pictures { get; }
		public Cell this[int row, int col] => new Cell(this, row, col);

		/// <summary>From the first cell (A1) to the last cell that holds a value or formula.</summary>
		public CellRange GetUsedRange()
		{
			IXLCell last = Xl.LastCellUsed(XLCellsUsedOptions.Contents);
			return last == null ? new CellRange(this, 0, 0, 0, 0) : new CellRange(this, 0, 0, Xl.LastRowUsed(XLCellsUsedOptions.Contents).RowNumber() - 1, Xl.LastColumnUsed(XLCellsUsedOptions.Contents).ColumnNumber() - 1);
		}

		/// <summary>A table with one column a sheet column, the first row as captions when asked.</summary>
		public System.Data.DataTable CreateDataTable(CellRange range, bool rangeHasHeaders)
		{
			var dt = new System.Data.DataTable(Name);
			for (int c = 0; c < range.ColumnCount; c++)
				dt.Columns.Add(rangeHasHeaders ? range[0, c].Value.ToString() : "Column" + (c + 1), typeof(string));
			return dt;
		}

		public DevExpress.Spreadsheet.Export.DataTableExporter CreateDataTableExporter(CellRange range, System.Data.DataTable table, bool rangeHasHeaders) => new DevExpress.Spreadsheet.Export.DataTableExporter(range, table, rangeHasHeaders);
	}

	public class RangeProvider { readonly Worksheet _s; internal RangeProvider(Worksheet s) { _s = s; } public CellRange FromLTRB(int left, int top, int right, int bottom) => new CellRange(_s, top, left, bottom, right); }

	public class WorksheetCollection : List<Worksheet>
	{
		readonly Workbook _book;
		internal WorksheetCollection(Workbook book) { _book = book; }
		public Worksheet ActiveWorksheet { get; set; }
		public Worksheet Add(string name) { var w = new Worksheet(_book.Xl.Worksheets.Add(name)); Add(w); return w; }
		public Worksheet this[string name] => this.FirstOrDefault(w => w.Name == name);
	}

	public class WorkbookOptions { public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture; }

	/// <summary>
	/// A workbook held by ClosedXML (values, formulas, formats, merged cells, pictures): Excel
	/// workbooks are read and written by it, CSV files by this class.
	/// </summary>
	public class Workbook : IDisposable
	{
		internal XLWorkbook Xl = new XLWorkbook();
		public Workbook() { Worksheets = new WorksheetCollection(this); Worksheets.ActiveWorksheet = Worksheets.Add("Sheet1"); }
		public WorksheetCollection Worksheets { get; }
		public WorksheetCollection Sheets => Worksheets;
		public WorkbookOptions Options { get; } = new WorkbookOptions();
		/// <summary>
		/// BeginUpdate and EndUpdate do nothing in this stub, so every change takes effect at once;
		/// DevExpress holds back updates between the two calls.
		/// </summary>
		public void BeginUpdate() { }
		public void EndUpdate() { }
		public void Calculate() => Xl.RecalculateAllFormulas();

		void Replace(XLWorkbook xl)
		{
			Xl.Dispose();
			Xl = xl;
			Worksheets.Clear();
			foreach (IXLWorksheet sheet in xl.Worksheets) Worksheets.Add(new Worksheet(sheet));
			Worksheets.ActiveWorksheet = Worksheets.FirstOrDefault();
		}

		public bool LoadDocument(string fileName, DocumentFormat format)
		{
			if (format != DocumentFormat.Csv && format != DocumentFormat.Text)
			{
				// a binary workbook (no zip package) is read with ExcelDataReader, the others by ClosedXML
				bool zip;
				using (var f = File.OpenRead(fileName)) zip = f.ReadByte() == 'P' && f.ReadByte() == 'K';
				Replace(format == DocumentFormat.Xls && !zip ? ReadXls(fileName) : new XLWorkbook(fileName));
				return true;
			}
			string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
			var xl = new XLWorkbook();
			string name = new string(Path.GetFileNameWithoutExtension(fileName).Where(ch => "[]:*?/\\".IndexOf(ch) < 0).Take(31).ToArray());
			IXLWorksheet ws = xl.Worksheets.Add(name.Length > 0 ? name : "Sheet1");
			char sep = lines.Length > 0 && lines[0].Count(c => c == ';') >= lines[0].Count(c => c == ',') ? ';' : ',';
			for (int r = 0; r < lines.Length; r++)
			{
				string[] parts = lines[r].Split(sep);
				for (int c = 0; c < parts.Length; c++) if (parts[c].Length > 0) ws.Cell(r + 1, c + 1).Value = parts[c].Trim('"');
			}
			Replace(xl);
			return true;
		}

		/// <summary>The sheets of a binary Excel workbook (.xls) with the values of their cells.</summary>
		static XLWorkbook ReadXls(string fileName)
		{
			var xl = new XLWorkbook();
			using var stream = File.OpenRead(fileName);
			using var reader = ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(stream);
			do
			{
				IXLWorksheet ws = xl.Worksheets.Add(reader.Name);
				for (int r = 1; reader.Read(); r++)
					for (int c = 0; c < reader.FieldCount; c++)
					{
						object v = reader.GetValue(c);
						if (v != null) ws.Cell(r, c + 1).Value = CellValue.FromObject(v).ToXl();
					}
			} while (reader.NextResult());
			return xl;
		}

		public bool LoadDocument(string fileName) => LoadDocument(fileName, Path.GetExtension(fileName).ToLowerInvariant() == ".csv" ? DocumentFormat.Csv : DocumentFormat.OpenXml);

		public void SaveDocument(string fileName) => SaveDocument(fileName, Path.GetExtension(fileName).ToLowerInvariant() == ".csv" ? DocumentFormat.Csv : DocumentFormat.OpenXml);
		public void SaveDocument(string fileName, DocumentFormat format)
		{
			if (format != DocumentFormat.Csv && format != DocumentFormat.Text)
			{
				Xl.SaveAs(fileName);
				return;
			}
			Worksheet ws = Worksheets.ActiveWorksheet ?? Worksheets.FirstOrDefault();
			var sb = new StringBuilder();
			if (ws != null && ws.Xl.LastCellUsed() != null)
			{
				CellRange used = ws.GetUsedRange();
				for (int r = 0; r <= used.BottomRowIndex; r++)
					sb.AppendLine(string.Join(";", Enumerable.Range(0, used.RightColumnIndex + 1).Select(c => ws[r, c].Value.ToString())));
			}
			File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
		}

		public void Dispose() => Xl.Dispose();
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

	/// <summary>
	/// CropBox is always the MediaBox here, while a PDF page may set its own smaller crop box,
	/// which DevExpress reads.
	/// </summary>
	public class PdfPage { public PdfRectangle MediaBox { get; internal set; } public PdfRectangle CropBox => MediaBox; public int Rotate { get; internal set; } }
	public class PdfDocument { public List<PdfPage> Pages { get; } = new List<PdfPage>(); }

	/// <summary>
	/// Reads a PDF file with PdfPig: its pages and their sizes; a page's picture shows the page's
	/// texts and pictures where they stand (no renderer: lines, shapes and fills are left out).
	/// </summary>
	public class PdfDocumentProcessor : IDisposable
	{
		UglyToad.PdfPig.PdfDocument _pdf;
		public PdfDocument Document { get; private set; } = new PdfDocument();
		/// <summary>
		/// Stored but never read here, so no page pictures are cached, unlike DevExpress, which
		/// uses it as the size of its image cache.
		/// </summary>
		public int ImageCacheSize { get; set; }

		public void LoadDocument(string path) => LoadDocument(File.ReadAllBytes(path));
		public void LoadDocument(Stream stream) { using var ms = new MemoryStream(); stream.CopyTo(ms); LoadDocument(ms.ToArray()); }

		void LoadDocument(byte[] data)
		{
			_pdf?.Dispose();
			_pdf = UglyToad.PdfPig.PdfDocument.Open(data);
			Document = new PdfDocument();
			for (int i = 1; i <= _pdf.NumberOfPages; i++)
			{
				var page = _pdf.GetPage(i);
				var box = page.MediaBox.Bounds;
				Document.Pages.Add(new PdfPage { MediaBox = new PdfRectangle(box.Left, box.Bottom, box.Right, box.Top), Rotate = page.Rotation.Value });
			}
		}

		/// <summary>A picture of the page, its larger edge as given: white, with the page's words and pictures drawn on it.</summary>
		public Bitmap CreateBitmap(int pageNumber, int largestEdgeLength)
		{
			if (_pdf == null || pageNumber < 1 || pageNumber > Document.Pages.Count) return null;
			PdfRectangle box = Document.Pages[pageNumber - 1].MediaBox;
			float scale = (float)(largestEdgeLength / Math.Max(box.Width, box.Height));
			var bmp = new Bitmap(Math.Max(1, (int)(box.Width * scale)), Math.Max(1, (int)(box.Height * scale)));
			var page = _pdf.GetPage(pageNumber);
			// page space (points, from the bottom left) to picture space (pixels, from the top left)
			RectangleF Place(UglyToad.PdfPig.Core.PdfRectangle r) => new RectangleF((float)(r.Left - box.Left) * scale, (float)(box.Top - r.Top) * scale, (float)r.Width * scale, (float)r.Height * scale);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				foreach (var image in page.GetImages())
				{
					byte[] bytes = image.TryGetPng(out byte[] png) ? png : image.RawMemory.ToArray();
					try { using var ms = new MemoryStream(bytes); using var picture = Image.FromStream(ms); g.DrawImage(picture, Place(image.Bounds)); }
					catch (ArgumentException) { }
				}
				foreach (var word in page.GetWords())
				{
					if (word.Letters.Count == 0) continue;
					var letter = word.Letters[0];
					float size = (float)Math.Max(1, letter.PointSize) * scale;
					var color = letter.Color?.ToRGBValues();
					using var font = new Font(letter.FontName?.Contains("Times") == true ? "Times New Roman" : "Arial", size, (letter.FontName ?? "").Contains("Bold") ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
					using var brush = new SolidBrush(color == null ? Color.Black : Color.FromArgb((int)(color.Value.r * 255), (int)(color.Value.g * 255), (int)(color.Value.b * 255)));
					// the word stands on its baseline
					float baseline = (float)(box.Top - letter.StartBaseLine.Y) * scale;
					g.DrawString(word.Text, font, brush, (float)(word.BoundingBox.Left - box.Left) * scale, baseline - font.GetHeight(g) * 0.8f, StringFormat.GenericTypographic);
				}
			}
			return bmp;
		}

		public void Dispose() { _pdf?.Dispose(); _pdf = null; }
	}
}

namespace DevExpress.XtraPdfViewer { internal sealed class NamespaceMarker { } }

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
		/// <summary>
		/// Only the component's plain text goes into one label 650 wide, so formatting, tables and
		/// pictures are lost, whereas DevExpress lays out the component's full content.
		/// </summary>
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
