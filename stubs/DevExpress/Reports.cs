// Stands in for DevExpress (DevExpress.XtraReports.UI, DevExpress.XtraReports.Parameters,
// DevExpress.DataAccess.ObjectBinding): reports hold their bands and controls as the code builds
// them; CreateDocument lays them out into pages of bricks (see Printing.cs), which the exports write.
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
	public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }
	public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }
	public enum LineDirection { Horizontal, Vertical, Slant, BackSlant }
	public enum XRColumnSortOrder { None, Ascending, Descending }
	public enum GroupUnion { None, WholePage, WithFirstDetail }
	public enum ProcessDuplicatesMode { Leave, Merge, Suppress, SuppressAndShrink }
	[Flags] public enum VerticalAnchorStyles { None = 0, Top = 1, Bottom = 2, Both = 3 }
	[Flags] public enum HorizontalAnchorStyles { None = 0, Left = 1, Right = 2, Both = 3 }

	/// <summary>A value bound to a property of a control: the named member of the current row.</summary>
	public class XRBinding
	{
		public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, null) { }
		public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
		{
			PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString;
		}
		public string PropertyName { get; }
		public object DataSource { get; set; }
		public string DataMember { get; set; }
		public string FormatString { get; set; }
	}

	public class XRBindingCollection : List<XRBinding>
	{
		public XRBinding this[string propertyName] => this.FirstOrDefault(b => b.PropertyName == propertyName);
		public void Add(string propertyName, object dataSource, string dataMember) => Add(new XRBinding(propertyName, dataSource, dataMember));
	}

	/// <summary>An expression binding; only plain "[Field]" expressions are evaluated.</summary>
	public class ExpressionBinding
	{
		public ExpressionBinding(string propertyName, string expression) : this("BeforePrint", propertyName, expression) { }
		public ExpressionBinding(string eventName, string propertyName, string expression) { EventName = eventName; PropertyName = propertyName; Expression = expression; }
		public string EventName { get; set; }
		public string PropertyName { get; set; }
		public string Expression { get; set; }
	}

	public class XRControlCollection : List<XRControl>
	{
		readonly XRControl _owner;
		public XRControlCollection(XRControl owner) { _owner = owner; }
		/// <summary>A control stands in one container, once: adding it elsewhere takes it out of the one before.</summary>
		public new void Add(XRControl c) { if (c == null || (c.Parent == _owner && Contains(c))) return; Detach(c); c.Parent = _owner; base.Add(c); }
		public new void AddRange(IEnumerable<XRControl> controls) { foreach (var c in controls.ToList()) Add(c); }
		public void AddRange(params XRControl[] controls) => AddRange((IEnumerable<XRControl>)controls);
		public new void Insert(int index, XRControl c) { Detach(c); c.Parent = _owner; base.Insert(index, c); }
		void Detach(XRControl c) { if (c.Parent != null && c.Parent != _owner) c.Parent.Controls.Remove(c); }
		public XRControl this[string name] => this.FirstOrDefault(c => c.Name == name);
		public new bool Remove(XRControl c) { if (c != null && c.Parent == _owner) c.Parent = null; return base.Remove(c); }
	}

	/// <summary>Base of every report element: position and size in its own Dpi, look, bindings, events.</summary>
	[DesignerCategory("")]
	public class XRControl : Component
	{
		RectangleF _bounds;
		float? _dpi;

		public XRControl() { Controls = CreateControls(); }
		protected virtual XRControlCollection CreateControls() => new XRControlCollection(this);

		public string Name { get; set; } = "";
		public virtual string Text { get; set; } = "";
		public object Tag { get; set; } = "";
		public XRControl Parent { get; internal set; }
		public XRControlCollection Controls { get; }
		public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
		public List<ExpressionBinding> ExpressionBindings { get; } = new List<ExpressionBinding>();

		/// <summary>
		/// The unit of location and size (dots per inch); a control that sets none uses its
		/// container's. Changing it keeps the numbers, as the code sets them in that unit afterwards.
		/// </summary>
		public float Dpi { get => _dpi ?? Parent?.Dpi ?? 100f; set => _dpi = value <= 0 ? 100f : value; }
		public virtual RectangleF BoundsF { get => _bounds; set => _bounds = value; }
		public PointF LocationF { get => BoundsF.Location; set => BoundsF = new RectangleF(value, BoundsF.Size); }
		public SizeF SizeF { get => BoundsF.Size; set => BoundsF = new RectangleF(BoundsF.Location, value); }
		public Point Location { get => Point.Round(LocationF); set => LocationF = value; }
		public Size Size { get => Size.Round(SizeF); set => SizeF = value; }
		public float WidthF { get => SizeF.Width; set => SizeF = new SizeF(value, SizeF.Height); }
		public float HeightF { get => SizeF.Height; set => SizeF = new SizeF(SizeF.Width, value); }
		public int Width { get => (int)Math.Round(WidthF); set => WidthF = value; }
		public int Height { get => (int)Math.Round(HeightF); set => HeightF = value; }
		public float LeftF { get => LocationF.X; set => LocationF = new PointF(value, LocationF.Y); }
		public float TopF { get => LocationF.Y; set => LocationF = new PointF(LocationF.X, value); }
		public int Left { get => (int)Math.Round(LeftF); set => LeftF = value; }
		public int Top { get => (int)Math.Round(TopF); set => TopF = value; }
		public float RightF => LeftF + WidthF;
		public float BottomF => TopF + HeightF;
		public int Right => (int)Math.Round(RightF);
		public int Bottom => (int)Math.Round(BottomF);

		DXFont _font;
		static readonly DXFont DefaultFont = new DXFont("Arial", 9.75f);
		/// <summary>A font of the control; a System.Drawing font converts to it.</summary>
		public virtual DXFont Font { get => _font ?? Parent?.Font ?? DefaultFont; set => _font = value; }
		Color _fore = Color.Empty;
		public virtual Color ForeColor { get => _fore.IsEmpty ? Parent?.ForeColor ?? Color.Black : _fore; set => _fore = value; }
		public virtual Color BackColor { get; set; } = Color.Transparent;
		public virtual Color BorderColor { get; set; } = Color.Black;
		public virtual float BorderWidth { get; set; } = 1f;
		BorderSide? _borders;
		public virtual BorderSide Borders { get => _borders ?? BorderSide.None; set => _borders = value; }
		public BorderDashStyle BorderDashStyle { get; set; }
		public PaddingInfo Padding { get; set; }
		TextAlignment? _align;
		public virtual TextAlignment TextAlignment { get => _align ?? Parent?.TextAlignment ?? TextAlignment.TopLeft; set => _align = value; }
		public bool WordWrap { get; set; } = true;
		public bool Multiline { get; set; }
		public virtual bool CanGrow { get; set; } = true;
		/// <summary>
		/// CanShrink is stored, but the layout here only grows a control to fit its text and never
		/// shrinks it. DevExpress reduces a control's height when its content needs less room.
		/// </summary>
		public virtual bool CanShrink { get; set; }
		public bool Visible { get; set; } = true;
		public bool KeepTogether { get; set; }
		public string TextFormatString { get; set; }
		public string NavigateUrl { get; set; }
		public string Bookmark { get; set; }
		public XRControl BookmarkParent { get; set; }
		public string Target { get; set; }
		public VerticalAnchorStyles AnchorVertical { get; set; }
		public HorizontalAnchorStyles AnchorHorizontal { get; set; }
		public ProcessDuplicatesMode ProcessDuplicatesMode { get; set; }
		public bool AutoWidth { get; set; }
		public string StyleName { get; set; }

		public event CancelEventHandler BeforePrint;
		public event EventHandler AfterPrint;

		/// <summary>Raises BeforePrint; false when a handler cancels.</summary>
		internal bool RaiseBeforePrint()
		{
			var e = new CancelEventArgs();
			OnBeforePrint(e);
			return !e.Cancel;
		}

		protected virtual void OnBeforePrint(CancelEventArgs e) => BeforePrint?.Invoke(this, e);
		internal void RaiseAfterPrint() => AfterPrint?.Invoke(this, EventArgs.Empty);

		/// <summary>The report (or detail report band) this control belongs to.</summary>
		public XtraReportBase Report
		{
			get
			{
				for (XRControl c = Parent; c != null; c = c.Parent)
					if (c is XtraReportBase r) return r;
				return this as XtraReportBase;
			}
		}

		public XtraReport RootReport
		{
			get
			{
				XtraReport last = this as XtraReport;
				for (XRControl c = Parent; c != null; c = c.Parent)
					if (c is XtraReport r) last = r;
				return last;
			}
		}

		public Band Band
		{
			get
			{
				for (XRControl c = Parent; c != null; c = c.Parent)
					if (c is Band b) return b;
				return null;
			}
		}

		public object GetCurrentColumnValue(string columnName) => Report?.GetCurrentColumnValue(columnName);
		public T GetCurrentColumnValue<T>(string columnName) => GetCurrentColumnValue(columnName) is T t ? t : default;
		public object GetCurrentRow() => Report?.GetCurrentRow();

		/// <summary>Fills the bound properties from the current row.</summary>
		internal virtual void ApplyBindings(XtraReportBase owner)
		{
			foreach (XRBinding b in DataBindings)
				SetBoundValue(b.PropertyName, owner.GetCurrentColumnValue(b.DataMember), b.FormatString);
			foreach (ExpressionBinding eb in ExpressionBindings)
			{
				string expr = eb.Expression?.Trim() ?? "";
				// Any other expression, such as [A] + [B] or a function call, is set here as its
				// own literal text. DevExpress evaluates it in its expression language instead.
				object value = Regex.IsMatch(expr, @"^\[[^\]]+\]$") ? owner.GetCurrentColumnValue(expr.Substring(1, expr.Length - 2))
					: expr.StartsWith("'") && expr.EndsWith("'") && expr.Length > 1 ? expr.Substring(1, expr.Length - 2) : (object)expr;
				SetBoundValue(eb.PropertyName, value, null);
			}
		}

		internal void SetBoundValue(string property, object value, string format)
		{
			switch (property)
			{
				case "Text":
					Text = FormatValue(value, format ?? TextFormatString);
					return;
				case "Tag":
					Tag = value;
					return;
			}
			var pi = GetType().GetProperty(property);
			if (pi == null || !pi.CanWrite) return;
			if (value != null && !pi.PropertyType.IsInstanceOfType(value))
			{
				try { value = pi.PropertyType == typeof(string) ? Convert.ToString(value) : Convert.ChangeType(value, Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType); }
				catch (Exception) { return; }
			}
			pi.SetValue(this, value);
		}

		internal static string FormatValue(object value, string format)
		{
			if (value == null || value == DBNull.Value) return "";
			if (string.IsNullOrEmpty(format)) return Convert.ToString(value);
			try { return format.Contains("{0") ? string.Format(format, value) : string.Format("{0:" + format + "}", value); }
			catch (FormatException) { return Convert.ToString(value); }
		}

		/// <summary>The text the control prints; a format string is applied when it has one.</summary>
		internal virtual string PrintText => Text;

		internal virtual Brick CreateBrick() => new TextBrick();
	}

	public enum TextFitMode { None, GrowOnly, ShrinkOnly, ShrinkAndGrow }
	public class EditOptions { public bool Enabled { get; set; } public bool ReadOnly { get; set; } }

	public class XRLabel : XRControl
	{
		public EditOptions EditOptions { get; } = new EditOptions();
		public TextFitMode TextFitMode { get; set; }
		/// <summary>
		/// The summary is never calculated in this stub, so a label with a Summary prints its own
		/// text or bound value. DevExpress computes the aggregate over the group, page or report.
		/// </summary>
		public XRSummary Summary { get; set; } = new XRSummary();
		public float Angle { get; set; }
		public XRControlStyle Style { get; set; }
		/// <summary>The text holds markup (&lt;b&gt;, &lt;i&gt;, &lt;u&gt;, &lt;s&gt;, &lt;color=…&gt;, &lt;size=…&gt;, &lt;br&gt;): it prints formatted, without the tags.</summary>
		public bool AllowMarkupText { get; set; }
	}

	/// <summary>The markup of a label's text, printed as runs of their own fonts and colours.</summary>
	static class LabelMarkup
	{
		static readonly Regex Tag = new Regex(@"<(/?)(b|i|u|s|br|color|size)\s*(?:=\s*([^>]*?))?\s*/?>", RegexOptions.IgnoreCase);

		/// <summary>Sets the brick's runs from the markup of its text, and its text to the text without the tags.</summary>
		internal static void Apply(Brick b)
		{
			DXFont font = b.Font ?? new DXFont("Arial", 9.75f);
			var styles = new Dictionary<string, int> { ["b"] = 0, ["i"] = 0, ["u"] = 0, ["s"] = 0 };
			var colors = new Stack<Color>();
			var sizes = new Stack<float>();
			var runs = new List<TextRun>();
			void Add(string text)
			{
				if (text.Length == 0) return;
				var style = font.Style | (styles["b"] > 0 ? DXFontStyle.Bold : 0) | (styles["i"] > 0 ? DXFontStyle.Italic : 0)
					| (styles["u"] > 0 ? DXFontStyle.Underline : 0) | (styles["s"] > 0 ? DXFontStyle.Strikeout : 0);
				runs.Add(new TextRun { Text = text, Font = new DXFont(font.Name, sizes.Count > 0 ? sizes.Peek() : font.Size, style, font.Unit), Color = colors.Count > 0 ? colors.Peek() : b.ForeColor });
			}
			int at = 0;
			foreach (Match m in Tag.Matches(b.Text))
			{
				Add(b.Text.Substring(at, m.Index - at));
				at = m.Index + m.Length;
				string name = m.Groups[2].Value.ToLowerInvariant(), value = m.Groups[3].Value;
				bool close = m.Groups[1].Value == "/";
				if (name == "br") Add("\n");
				else if (styles.ContainsKey(name)) styles[name] = Math.Max(0, styles[name] + (close ? -1 : 1));
				else if (name == "color") { if (close) { if (colors.Count > 0) colors.Pop(); } else colors.Push(ParseColor(value, b.ForeColor)); }
				else if (close) { if (sizes.Count > 0) sizes.Pop(); }
				else
				{
					float current = sizes.Count > 0 ? sizes.Peek() : font.Size;
					bool relative = value.StartsWith("+") || value.StartsWith("-");
					sizes.Push(float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? Math.Max(1f, relative ? current + n : n) : current);
				}
			}
			Add(b.Text.Substring(at));
			b.Runs = runs;
			b.Text = string.Concat(runs.Select(r => r.Text));
		}

		/// <summary>A colour as a name, #RRGGBB or R,G,B.</summary>
		static Color ParseColor(string value, Color fallback)
		{
			var parts = value.Split(',');
			if (parts.Length == 3 && parts.All(p => byte.TryParse(p.Trim(), out _)))
				return Color.FromArgb(byte.Parse(parts[0].Trim()), byte.Parse(parts[1].Trim()), byte.Parse(parts[2].Trim()));
			try { return ColorTranslator.FromHtml(value.Trim()); }
			catch (Exception) { return fallback; }
		}
	}

	public class XRSummary
	{
		public bool Running { get; set; }
		public string FormatString { get; set; }
	}

	public class XRControlStyle { }

	public class XRCheckBox : XRLabel
	{
		public CheckState CheckState { get; set; }
		public bool Checked { get => CheckState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		/// <summary>
		/// The check state prints here as a text prefix, "[x] " or "[ ] ", in front of the label's
		/// text. DevExpress draws a check box glyph.
		/// </summary>
		internal override string PrintText => (Checked ? "[x] " : "[ ] ") + Text;
	}

	public class XRPageInfo : XRLabel
	{
		public string Format { get => TextFormatString; set => TextFormatString = value; }
		public PageInfo PageInfo { get; set; } = PageInfo.NumberOfTotal;
		public int StartPageNumber { get; set; } = 1;
	}

	public class XRLine : XRControl
	{
		public LineDirection LineDirection { get; set; }
		public int LineWidth { get; set; } = 1;
		public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }
		internal override string PrintText => "";
		internal override Brick CreateBrick() => new LineBrick { Line = true };
	}

	public class XRPanel : XRControl { internal override string PrintText => ""; internal override Brick CreateBrick() => new PanelBrick(); }

	public class XRPictureBox : XRControl
	{
		public Image Image { get; set; }
		public DevExpress.XtraPrinting.Drawing.ImageSource ImageSource { get => Image == null ? null : new DevExpress.XtraPrinting.Drawing.ImageSource(Image); set => Image = value?.Image; }
		public string ImageUrl { get; set; }
		public ImageSizeMode Sizing { get; set; }
		public ImageAlignment ImageAlignment { get; set; }
		internal override string PrintText => "";
		internal override Brick CreateBrick() => new ImageBrick { Image = Image ?? (File.Exists(ImageUrl ?? "") ? System.Drawing.Image.FromFile(ImageUrl) : null) };
	}

	public enum ImageAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

	/// <summary>A rich text control: holds RTF and prints its text; its tables go into HTML and DOCX exports.</summary>
	public class XRRichText : XRControl
	{
		readonly DevExpress.XtraRichEdit.RichEditDocumentServer _server = new DevExpress.XtraRichEdit.RichEditDocumentServer();
		public string Rtf { get => _server.RtfText; set => _server.RtfText = value ?? ""; }
		public string Html { get => _server.HtmlText; set => _server.HtmlText = value ?? ""; }
		public override string Text { get => _server.Text; set => _server.Text = value ?? ""; }
		public void LoadFile(string path) => _server.LoadDocument(path);
		public void LoadFile(Stream stream, XRRichTextStreamType type) { using var r = new StreamReader(stream); string s = r.ReadToEnd(); if (type == XRRichTextStreamType.RtfText) Rtf = s; else if (type == XRRichTextStreamType.HtmlText) Html = s; else Text = s; }
		public void SaveFile(string path) => File.WriteAllText(path, Rtf);
		internal override string PrintText => Text;

		/// <summary>The text prints in its own fonts and colours, one run for each change of format.</summary>
		internal override Brick CreateBrick()
		{
			var m = _server.Rich;
			var runs = new List<TextRun>();
			for (int i = 0; i < m.Length - 1;)
			{
				var cf = m.Chars[i];
				int j = i;
				var sb = new System.Text.StringBuilder();
				while (j < m.Length - 1 && (j == i || m.Chars[j].SameText(cf) || m.Text[j] == DevExpress.XtraRichEdit.Internal.RichModel.ParagraphMark))
				{
					char ch = m.Text[j++];
					if (ch == DevExpress.XtraRichEdit.Internal.RichModel.ParagraphMark) sb.Append('\n');
					else if (ch != DevExpress.XtraRichEdit.Internal.RichModel.Picture) sb.Append(ch);
				}
				var style = (cf.Bold ? DXFontStyle.Bold : 0) | (cf.Italic ? DXFontStyle.Italic : 0) | (cf.Underline ? DXFontStyle.Underline : 0) | (cf.Strikeout ? DXFontStyle.Strikeout : 0);
				runs.Add(new TextRun { Text = sb.ToString(), Font = new DXFont(cf.FontName, cf.Superscript || cf.Subscript ? cf.FontSize * 0.65f : cf.FontSize, style), Color = cf.ForeColor.IsEmpty ? ForeColor : cf.ForeColor });
				i = j;
			}
			return new TextBrick { Runs = runs, Rich = m.Tables.Count > 0 ? m.Slice(0, m.Length) : null };
		}
	}

	public enum XRRichTextStreamType { RtfText, PlainText, HtmlText, XmlText }

	public partial class XRChart : XRControl
	{
		public DevExpress.XtraCharts.SeriesCollection Series { get; } = new DevExpress.XtraCharts.SeriesCollection();
		public DevExpress.XtraCharts.Diagram Diagram { get; set; } = new DevExpress.XtraCharts.XYDiagram();
		public DevExpress.XtraCharts.Legend Legend { get; } = new DevExpress.XtraCharts.Legend();
		public DevExpress.XtraCharts.ChartTitleCollection Titles { get; } = new DevExpress.XtraCharts.ChartTitleCollection();
		public object DataSource { get; set; }
		/// <summary>
		/// The chart prints here as an empty text brick, so no series are drawn. DevExpress renders
		/// the chart's series into the report.
		/// </summary>
		internal override string PrintText => "";
	}

	/// <summary>
	/// Pages of a PDF file placed into the report: each page of the file becomes a page of its own
	/// after the one the control stands on, with the texts of the file's lines where they stand.
	/// </summary>
	public class XRPdfContent : XRControl
	{
		public object Source { get; set; }
		public string SourceUrl { get; set; }
		public bool GenerateOwnPages { get; set; } = true;
		internal override string PrintText => "";

		/// <summary>
		/// Only the text of each PDF page is read here: one line of black Arial text per baseline,
		/// with no images, shapes or original fonts. DevExpress places the PDF pages as they are.
		/// With GenerateOwnPages false, the control prints nothing at all in this stub.
		/// </summary>
		internal List<Page> ReadPages()
		{
			var pages = new List<Page>();
			byte[] data = Source as byte[] ?? (File.Exists(SourceUrl ?? "") ? File.ReadAllBytes(SourceUrl) : null);
			if (data == null) return pages;
			const float s = 100f / 72f;
			using var doc = UglyToad.PdfPig.PdfDocument.Open(data);
			foreach (var p in doc.GetPages())
			{
				var page = new Page(new SizeF((float)p.Width * s, (float)p.Height * s));
				// the words of about one baseline make a line
				var words = p.GetWords().OrderByDescending(w => w.BoundingBox.Bottom).ThenBy(w => w.BoundingBox.Left).ToList();
				while (words.Count > 0)
				{
					double baseline = words[0].BoundingBox.Bottom;
					var line = words.TakeWhile(w => Math.Abs(w.BoundingBox.Bottom - baseline) < 2).OrderBy(w => w.BoundingBox.Left).ToList();
					words.RemoveRange(0, line.Count);
					double left = line.Min(w => w.BoundingBox.Left), right = line.Max(w => w.BoundingBox.Right);
					double top = line.Max(w => w.BoundingBox.Top), bottom = line.Min(w => w.BoundingBox.Bottom);
					double size = line[0].Letters.Count > 0 ? line[0].Letters[0].PointSize : 10;
					page.InnerBricks.Add(new TextBrick
					{
						Text = string.Join(" ", line.Select(w => w.Text)),
						Font = new DXFont("Arial", (float)Math.Max(1, size)),
						ForeColor = Color.Black,
						WordWrap = false,
						Rect = new RectangleF((float)left * s, (float)(p.Height - top) * s, (float)(right - left) * s, (float)(top - bottom) * s)
					});
				}
				pages.Add(page);
			}
			return pages;
		}
	}

	public class XRTable : XRControl
	{
		protected override XRControlCollection CreateControls() => new XRTableRowCollection(this);
		public XRTableRowCollection Rows => (XRTableRowCollection)Controls;
		/// <summary>
		/// BeginInit, EndInit and AdjustSize do nothing here. DevExpress's AdjustSize resizes the
		/// table to fit its rows. In this stub, a table's height only grows during layout, to the
		/// sum of its row heights.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
		public void AdjustSize() { }
		public void AdjustSize(bool adjustHeight) { }
		internal override string PrintText => "";
		internal override Brick CreateBrick() => new TableBrick();
		public XRTableRow InsertRowBelow(XRTableRow row) { var r = new XRTableRow(); Controls.Insert(Controls.IndexOf(row) + 1, r); return r; }
	}

	public class XRTableRowCollection : XRControlCollection
	{
		public XRTableRowCollection(XRTable table) : base(table) { }
		public new XRTableRow this[int i] => (XRTableRow)base[i];
		public XRTableRow FirstRow => Count > 0 ? this[0] : null;
		public XRTableRow LastRow => Count > 0 ? this[Count - 1] : null;
		public void AddRange(params XRTableRow[] rows) { foreach (var r in rows) Add(r); }
	}

	public class XRTableRow : XRControl
	{
		protected override XRControlCollection CreateControls() => new XRTableCellCollection(this);
		public XRTableCellCollection Cells => (XRTableCellCollection)Controls;
		public XRTable Table => Parent as XRTable;
		/// <summary>Share of the table height; the stand-in keeps each row's own height.</summary>
		public double Weight { get; set; }
		public int Index => Table?.Rows.IndexOf(this) ?? -1;
		internal override string PrintText => "";
		internal override Brick CreateBrick() => new RowBrick();
	}

	public class XRTableCellCollection : XRControlCollection
	{
		public XRTableCellCollection(XRTableRow row) : base(row) { }
		public new XRTableCell this[int i] => (XRTableCell)base[i];
		public void AddRange(params XRTableCell[] cells) { foreach (var c in cells) Add(c); }
	}

	public class XRTableCell : XRLabel
	{
		public XRTableRow Row => Parent as XRTableRow;
		public int RowSpan { get; set; } = 1;
		/// <summary>Share of the row width; where every cell of a row has one, widths follow the shares, else the widths set.</summary>
		public double Weight { get; set; }
		public int Index => Row?.Cells.IndexOf(this) ?? -1;
	}

	/// <summary>Places another report into the band; it is laid out in the flow where the subreport stands.</summary>
	public class XRSubreport : XRControl
	{
		public XtraReport ReportSource { get; set; }
		/// <summary>
		/// ReportSourceUrl is never read in this stub, so a subreport given only a URL prints
		/// nothing. DevExpress loads the report from that location. GenerateOwnPages is ignored as
		/// well: the subreport always lays out in the flow of the band.
		/// </summary>
		public string ReportSourceUrl { get; set; }
		public ParameterBindingCollection ParameterBindings { get; } = new ParameterBindingCollection();
		public bool GenerateOwnPages { get; set; }
		internal override string PrintText => "";
	}

	public class ParameterBinding
	{
		public ParameterBinding(string parameterName, Parameter parameter) { ParameterName = parameterName; Parameter = parameter; }
		public ParameterBinding(string parameterName, object dataSource, string dataMember) { ParameterName = parameterName; DataSource = dataSource; DataMember = dataMember; }
		public string ParameterName { get; set; }
		public Parameter Parameter { get; set; }
		public object DataSource { get; set; }
		public string DataMember { get; set; }
	}

	public class ParameterBindingCollection : List<ParameterBinding> { }

	#region Bands

	public abstract class Band : XRControl
	{
		protected Band() { SubBands = new SubBandCollection(this); CanGrow = true; }
		/// <summary>
		/// Only BeforeBand and AfterBand cause page breaks in this stub. BeforeBandExceptFirstEntry
		/// and AfterBandExceptLastEntry break no page here. DevExpress breaks the page for these
		/// modes too, skipping only the first or the last entry.
		/// </summary>
		public PageBreak PageBreak { get; set; }
		public SubBandCollection SubBands { get; }
		public bool RepeatEveryPage { get; set; }
		public bool PrintAtBottom { get; set; }
		public bool KeepTogetherWithDetailReports { get; set; }
		internal override string PrintText => "";
	}

	public class SubBandCollection : List<SubBand>
	{
		readonly Band _owner;
		public SubBandCollection(Band owner) { _owner = owner; }
		public new void Add(SubBand b) { b.Parent = _owner; base.Add(b); }
		public new void AddRange(IEnumerable<SubBand> bands) { foreach (var b in bands.ToList()) Add(b); }
		public void AddRange(params SubBand[] bands) => AddRange((IEnumerable<SubBand>)bands);
		public new void Insert(int index, SubBand b) { b.Parent = _owner; base.Insert(index, b); }
	}

	public class SubBand : Band { }
	/// <summary>
	/// SortFields are never applied here: detail rows keep their source order, sorted only by the
	/// group fields. DevExpress sorts the detail rows by these fields within each group.
	/// </summary>
	public class DetailBand : Band { public XRGroupSortingSummary SortFields { get; } = new XRGroupSortingSummary(); public MultiColumn MultiColumn { get; } = new MultiColumn(); }
	public enum MultiColumnMode { None, UseColumnCount, UseColumnWidth }
	public enum ColumnLayout { DownThenAcross, AcrossThenDown }

	/// <summary>Detail rows side by side in columns.</summary>
	public class MultiColumn
	{
		public MultiColumnMode Mode { get; set; }
		public ColumnLayout Layout { get; set; }
		public float ColumnSpacing { get; set; }
		public float ColumnWidth { get; set; }
		public int ColumnCount { get; set; } = 1;
	}
	public class XRGroupSortingSummary : List<GroupField> { }
	public class ReportHeaderBand : Band { }
	public class ReportFooterBand : Band { }
	public class PageHeaderBand : Band { }
	public class PageFooterBand : Band { }
	public class TopMarginBand : Band { }
	public class BottomMarginBand : Band { }

	public class GroupField
	{
		public GroupField() { }
		public GroupField(string fieldName) : this(fieldName, XRColumnSortOrder.Ascending) { }
		public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
		public string FieldName { get; set; }
		public XRColumnSortOrder SortOrder { get; set; } = XRColumnSortOrder.Ascending;
	}

	public class GroupFieldCollection : List<GroupField> { }

	public abstract class GroupBand : Band { public int Level { get; set; } }

	public class GroupHeaderBand : GroupBand
	{
		public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection();
		public GroupUnion GroupUnion { get; set; }
	}

	public class GroupFooterBand : GroupBand { public GroupFooterUnion GroupUnion { get; set; } }
	public enum GroupFooterUnion { None, WithLastDetail }

	/// <summary>The bands of a report: its controls collection, as bands.</summary>
	public class BandCollection : XRControlCollection
	{
		public BandCollection(XRControl owner) : base(owner) { }
		public new Band this[int index] => (Band)base[index];
		public new Band this[string name] => this.OfType<Band>().FirstOrDefault(b => b.Name == name);
		public Band this[BandKind kind] => GetBandByType(BandKindType(kind));
		public Band GetBandByType(Type t) => this.OfType<Band>().FirstOrDefault(t.IsInstanceOfType);
		static Type BandKindType(BandKind kind) => kind switch
		{
			BandKind.Detail => typeof(DetailBand),
			BandKind.ReportHeader => typeof(ReportHeaderBand),
			BandKind.ReportFooter => typeof(ReportFooterBand),
			BandKind.PageHeader => typeof(PageHeaderBand),
			BandKind.PageFooter => typeof(PageFooterBand),
			BandKind.GroupHeader => typeof(GroupHeaderBand),
			BandKind.GroupFooter => typeof(GroupFooterBand),
			BandKind.TopMargin => typeof(TopMarginBand),
			BandKind.BottomMargin => typeof(BottomMarginBand),
			BandKind.DetailReport => typeof(DetailReportBand),
			_ => typeof(SubBand)
		};
	}

	public enum BandKind { Detail, ReportHeader, ReportFooter, PageHeader, PageFooter, GroupHeader, GroupFooter, TopMargin, BottomMargin, DetailReport, SubBand }

	public class ReportPrintOptions
	{
		public bool PrintOnEmptyDataSource { get; set; } = true;
		public int DetailCountOnEmptyDataSource { get; set; } = 1;
		/// <summary>
		/// DetailCount and DetailCountOnEmptyDataSource are not read by this stub's layout. With an
		/// empty data source, the detail band prints zero times here. DevExpress prints it
		/// DetailCountOnEmptyDataSource times, once by default.
		/// </summary>
		public int DetailCount { get; set; }
	}

	/// <summary>A band with data: its own bands, a data source and filter, printed once per row.</summary>
	public class XtraReportBase : Band
	{
		protected override XRControlCollection CreateControls() => new BandCollection(this);
		public BandCollection Bands => (BandCollection)Controls;
		public object DataSource { get; set; }
		public string DataMember { get; set; } = "";
		public string FilterString { get; set; } = "";
		public ReportPrintOptions ReportPrintOptions { get; } = new ReportPrintOptions();
		public DetailBand Detail => Bands.OfType<DetailBand>().FirstOrDefault();

		internal object CurrentRow;
		internal int CurrentIndex = -1;
		internal int Count;
		public int CurrentRowIndex => CurrentIndex;
		public int RowCount => Count;

		public new object GetCurrentRow() => CurrentRow;
		/// <summary>A member of the current row, or the value of the report's calculated field of that name.</summary>
		public new object GetCurrentColumnValue(string columnName)
		{
			for (XRControl c = this; c != null; c = c.Parent)
				if (c is XtraReport r && r.CalculatedFields.FirstOrDefault(f => f.Name == columnName) is CalculatedField field)
					return field.Evaluate(CurrentRow);
			return DataValue.Get(CurrentRow, columnName);
		}
		public new T GetCurrentColumnValue<T>(string columnName) => GetCurrentColumnValue(columnName) is T t ? t : default;

		/// <summary>
		/// This method is empty here. DevExpress fills the report's data source, for instance by
		/// running its queries, before the report is built.
		/// </summary>
		public void FillDataSource() { }
	}

	public class DetailReportBand : XtraReportBase { public int Level { get; set; } }

	#endregion

	public class CalculatedField
	{
		public string Name { get; set; }
		public string Expression { get; set; }
		public string DataMember { get; set; }
		public FieldType FieldType { get; set; }
		public event GetValueEventHandler GetValue;
		/// <summary>
		/// Expression and FieldType are never used in this stub. The value comes only from GetValue
		/// handlers, and is null when there are none. DevExpress evaluates the Expression.
		/// </summary>
		internal object Evaluate(object row)
		{
			var e = new GetValueEventArgs(row);
			GetValue?.Invoke(this, e);
			return e.Value;
		}
	}

	public enum FieldType { None, String, Int32, Decimal, Double, Boolean, DateTime }
	public delegate void GetValueEventHandler(object sender, GetValueEventArgs e);
	public class GetValueEventArgs : EventArgs
	{
		public GetValueEventArgs(object row) { Row = row; }
		public object Row { get; }
		public object Value { get; set; }
		public object GetColumnValue(string name) => DataValue.Get(Row, name);
	}

	public class CalculatedFieldCollection : List<CalculatedField> { }

	/// <summary>Reads named values from rows of any data source.</summary>
	static class DataValue
	{
		internal static object Get(object row, string path)
		{
			if (row == null || string.IsNullOrEmpty(path)) return null;
			path = path.Trim().TrimStart('[').TrimEnd(']');
			object cur = row;
			foreach (string part in path.Split('.'))
			{
				if (cur == null) return null;
				if (cur is IDictionary dict) { cur = dict.Contains(part) ? dict[part] : null; continue; }
				PropertyDescriptor pd = TypeDescriptor.GetProperties(cur).Find(part, true);
				if (pd != null) { cur = pd.GetValue(cur); continue; }
				var fi = cur.GetType().GetField(part);
				if (fi == null) return null;
				cur = fi.GetValue(cur);
			}
			return cur;
		}

		internal static IList<object> Rows(object source)
		{
			switch (source)
			{
				case null: return null;
				case DevExpress.DataAccess.ObjectBinding.ObjectDataSource ods: return Rows(ods.DataSource);
				case System.Data.DataTable dt: return dt.DefaultView.Cast<object>().ToList();
				// A DataSet always gives its first table here, and DataMember is then read as a
				// member of that table's rows. DevExpress picks the table that DataMember names.
				case System.Data.DataSet ds: return ds.Tables.Count > 0 ? Rows(ds.Tables[0]) : new List<object>();
				case IListSource ls: return ls.GetList().Cast<object>().ToList();
				case string _: return new List<object> { source };
				case IEnumerable e: return e.Cast<object>().ToList();
				default: return new List<object> { source };
			}
		}
	}

	/// <summary>The filters the reports use: [Field] (=, &lt;&gt;, Like, In) ?Parameter or constant, joined by And.</summary>
	static class DataFilter
	{
		static readonly Regex Condition = new Regex(@"^\s*\[(?<f>[^\]]+)\]\s*(?<op>=|<>|!=|Like|In)\s*(?<v>.+?)\s*$", RegexOptions.IgnoreCase);

		internal static bool Matches(string filter, object row, Func<string, Parameter> parameter)
		{
			if (string.IsNullOrWhiteSpace(filter)) return true;
			foreach (string cond in Regex.Split(filter, @"\s+And\s+", RegexOptions.IgnoreCase))
			{
				Match m = Condition.Match(cond);
				// A condition outside this small grammar is skipped here and filters nothing. This
				// covers Or, ordering comparisons and functions. DevExpress's criteria language
				// evaluates such conditions, and rejects a malformed filter.
				if (!m.Success) continue;
				object field = DataValue.Get(row, m.Groups["f"].Value);
				string op = m.Groups["op"].Value.ToLowerInvariant();
				object value = Operand(m.Groups["v"].Value.Trim().TrimStart('(').TrimEnd(')').Trim(), parameter);
				bool ok = op switch
				{
					"in" => (value is IEnumerable e && !(value is string) ? e.Cast<object>() : new[] { value }).Any(v => Same(field, v)),
					"like" => Like(field, value),
					"=" => Same(field, value),
					_ => !Same(field, value)
				};
				if (!ok) return false;
			}
			return true;
		}

		static object Operand(string text, Func<string, Parameter> parameter)
		{
			if (text.StartsWith("?")) return parameter(text.Substring(1))?.Value;
			if (text.StartsWith("'") && text.EndsWith("'") && text.Length > 1) return text.Substring(1, text.Length - 2);
			return text;
		}

		static string Str(object o) => Convert.ToString(o, CultureInfo.InvariantCulture) ?? "";
		static bool Same(object a, object b) => Equals(a, b) || Str(a) == Str(b);

		static bool Like(object field, object pattern)
		{
			string p = Str(pattern);
			if (!p.Contains("%") && !p.Contains("_")) return Same(field, pattern);
			string rx = "^" + Regex.Escape(p).Replace("%", ".*").Replace("_", ".") + "$";
			return Regex.IsMatch(Str(field), rx, RegexOptions.IgnoreCase);
		}
	}

	/// <summary>A report: bands and controls as built, laid out by CreateDocument into pages.</summary>
	[DesignerCategory("")]
	public class XtraReport : XtraReportBase, IPrintingSystemSource
	{
		ReportUnit _unit = ReportUnit.HundredthsOfAnInch;
		PrintingSystemBase _ps;

		public XtraReport() { Dpi = 100f; }

		public ReportUnit ReportUnit
		{
			get => _unit;
			set { _unit = value; Dpi = value == ReportUnit.TenthsOfAMillimeter ? 254f : value == ReportUnit.Pixels ? 96f : 100f; }
		}

		public DXPaperKind PaperKind { get; set; } = DXPaperKind.A4;
		public string PaperName { get; set; }
		public bool Landscape { get; set; }
		public DXMargins Margins { get; set; } = new DXMargins();
		int _pageWidth, _pageHeight;
		/// <summary>
		/// When no width or height is set, the page here is always A4, whatever PaperKind says.
		/// DevExpress takes the page size from PaperKind; for example, Letter is 850 by 1100
		/// hundredths of an inch.
		/// </summary>
		public int PageWidth { get => _pageWidth > 0 ? _pageWidth : (int)(827 * Dpi / 100f); set => _pageWidth = value; }
		public int PageHeight { get => _pageHeight > 0 ? _pageHeight : (int)(1169 * Dpi / 100f); set => _pageHeight = value; }
		public SizeF PageSizeF { get => new SizeF(PageWidth, PageHeight); set { PageWidth = (int)value.Width; PageHeight = (int)value.Height; } }
		public Size PageSize { get => new Size(PageWidth, PageHeight); set { PageWidth = value.Width; PageHeight = value.Height; } }
		public XRWatermark Watermark { get; } = new XRWatermark();
		public ParameterCollection Parameters { get; } = new ParameterCollection();
		public CalculatedFieldCollection CalculatedFields { get; } = new CalculatedFieldCollection();
		public bool RequestParameters { get; set; } = true;
		public string DisplayName { get; set; }
		public string Version { get; set; }
		public bool ShowPrintMarginsWarning { get; set; }
		public bool ShowPreviewMarginLines { get; set; }
		public bool ShowPrintStatusDialog { get; set; }
		public PrintingSystemBase PrintingSystem => _ps ??= new PrintingSystem();
		public PageList Pages => PrintingSystem.Pages;
		public PageHeaderBand PageHeader => Bands.OfType<PageHeaderBand>().FirstOrDefault();
		public PageFooterBand PageFooter => Bands.OfType<PageFooterBand>().FirstOrDefault();
		public ReportHeaderBand ReportHeader => Bands.OfType<ReportHeaderBand>().FirstOrDefault();
		public ReportFooterBand ReportFooter => Bands.OfType<ReportFooterBand>().FirstOrDefault();
		public ExportOptions ExportOptions => PrintingSystem.ExportOptions;

		public void CreateDocument() => CreateDocument(false);
		/// <summary>
		/// buildPagesInBackground is ignored: pages are always built at once on the calling thread.
		/// CreateDocumentAsync likewise just returns a completed task. DevExpress can build the
		/// pages in the background.
		/// </summary>
		public void CreateDocument(bool buildPagesInBackground) { PrintingSystem.Pages.Clear(); new ReportLayout(this).Run(); }
		public Task CreateDocumentAsync() { CreateDocument(); return Task.CompletedTask; }

		void EnsureDocument() { if (Pages.Count == 0) CreateDocument(); }
		public void ExportToPdf(string path, PdfExportOptions options = null) { EnsureDocument(); PrintingSystem.ExportToPdf(path, options); }
		public void ExportToPdf(Stream stream, PdfExportOptions options = null) { EnsureDocument(); PrintingSystem.ExportToPdf(stream, options); }
		public void ExportToDocx(string path, DocxExportOptions options = null) { EnsureDocument(); PrintingSystem.ExportToDocx(path, options); }
		public void ExportToRtf(string path, RtfExportOptions options = null) { EnsureDocument(); PrintingSystem.ExportToRtf(path, options); }
		public void ExportToHtml(string path, HtmlExportOptions options = null) { EnsureDocument(); PrintingSystem.ExportToHtml(path, options); }
		public void ExportToText(string path, TextExportOptions options = null) { EnsureDocument(); PrintingSystem.ExportToText(path, options); }
		public void ExportToImage(string path, ImageExportOptions options = null) { EnsureDocument(); PrintingSystem.ExportToImage(path, options); }
		/// <summary>
		/// Only the report's type name and a line break are written here, for both SaveLayout and
		/// SaveLayoutToXml. DevExpress saves the full layout, with its bands, controls and
		/// properties, which the report can load back.
		/// </summary>
		public void SaveLayout(string path) => File.WriteAllText(path, GetType().FullName + Environment.NewLine);
		public void SaveLayoutToXml(string path) => SaveLayout(path);

		public void ShowPreview() => new ReportPrintTool(this).ShowPreview();
		public void ShowPreviewDialog() => new ReportPrintTool(this).ShowPreviewDialog();
		public void Print(string printerName = "") { EnsureDocument(); PrintingSystem.Print(printerName); }

		internal Parameter FindParameter(string name) => Parameters.FirstOrDefault(p => p.Name == name);
	}

	/// <summary>Preview and print of a report: creates its document and shows it in a window.</summary>
	public class ReportPrintTool : IDisposable
	{
		readonly XtraReport _report;
		public ReportPrintTool(XtraReport report) { _report = report; }
		public PrintingSystemBase PrintingSystem => _report.PrintingSystem;
		public XtraReport Report => _report;
		public bool AutoShowParametersPanel { get; set; }

		void Ensure() { if (_report.Pages.Count == 0) _report.CreateDocument(); }

		Form PreviewForm()
		{
			Ensure();
			var f = new PrintPreviewFormEx { Text = _report.DisplayName ?? _report.Name };
			f.Viewer.DocumentSource = _report;
			return f;
		}

		public void ShowPreview() => PreviewForm().Show();
		public void ShowPreviewDialog() { using var f = PreviewForm(); f.ShowDialog(); }
		/// <summary>
		/// Both ribbon methods show the same plain preview as ShowPreview and ShowPreviewDialog.
		/// DevExpress shows a preview form with a ribbon toolbar.
		/// </summary>
		public void ShowRibbonPreview() => ShowPreview();
		public void ShowRibbonPreviewDialog() => ShowPreviewDialog();
		public void Print(string printerName = "") { Ensure(); PrintingSystem.Print(printerName); }

		public bool? PrintDialog()
		{
			Ensure();
			using var dlg = new PrintDialog { UseEXDialog = true };
			if (dlg.ShowDialog() != DialogResult.OK) return false;
			PrintingSystem.Print(dlg.PrinterSettings.PrinterName);
			return true;
		}

		public void Dispose() { }
	}

	/// <summary>
	/// Lays a report out: bands in order, the detail once per row of the data source, group headers
	/// and footers where the group value changes, BeforePrint (cancellable) before each band and
	/// control, bindings from the current row, subreports in the flow. Positions are in hundredths
	/// of an inch.
	/// </summary>
	sealed class ReportLayout
	{
		readonly XtraReport _root;
		readonly PageList _pages;
		readonly SizeF _pageSize;
		readonly float _left, _right, _top, _bottom;
		readonly List<(Band band, XtraReportBase owner)> _repeat = new List<(Band, XtraReportBase)>();
		readonly List<Page> _ownPages = new List<Page>();
		Page _page;
		/// <summary>Where the content starts on the page: below its header and the headers repeated on it.</summary>
		float _y, _footerHeight, _contentTop;
		bool _inPageFrame;

		internal ReportLayout(XtraReport root)
		{
			_root = root;
			_pages = root.PrintingSystem.Pages;
			float s = 100f / root.Dpi;
			float w = root.PageWidth * s, h = root.PageHeight * s;
			_pageSize = root.Landscape && w < h ? new SizeF(h, w) : new SizeF(w, h);
			_left = root.Margins.Left * s;
			_right = root.Margins.Right * s;
			_top = root.Margins.Top * s;
			_bottom = _pageSize.Height - root.Margins.Bottom * s;
		}

		internal void Run()
		{
			if (!_root.RaiseBeforePrint()) return;
			// the first page's header shows the first row's values, as the later pages' do
			if (RowsOf(_root) is IList<object> rows && rows.Count > 0) _root.CurrentRow = rows[0];
			else rows = null;
			NewPage();
			RenderReport(_root, 0f, true);
			// and the last page's footer the last row's, as the earlier pages' do
			if (rows != null) _root.CurrentRow = rows[rows.Count - 1];
			FinishPage();
			_root.CurrentRow = null;
			_root.RaiseAfterPrint();
		}

		float Bottom => _bottom - _footerHeight;

		void NewPage()
		{
			if (_page != null) FinishPage();
			_page = new Page(_pageSize);
			_pages.Add(_page);
			_y = _top;
			_inPageFrame = true;
			if (!string.IsNullOrEmpty(_root.Watermark.Text))
				_page.InnerBricks.Add(new TextBrick { Text = _root.Watermark.Text, Font = _root.Watermark.Font, ForeColor = Color.FromArgb(Math.Max(30, 255 - _root.Watermark.TextTransparency), _root.Watermark.ForeColor), Alignment = TextAlignment.MiddleCenter, Rect = new RectangleF(_left, _pageSize.Height / 2 - 50, _pageSize.Width - 2 * _left, 100) });
			var top = _root.Bands.OfType<TopMarginBand>().FirstOrDefault();
			if (top != null) { float y = _y; _y = 0; RenderBand(top, _root, 0, false); _y = y; }
			var header = _root.PageHeader;
			if (header != null) RenderBand(header, _root, 0, false);
			var footer = _root.PageFooter;
			_footerHeight = footer != null && footer.Visible ? Scale(footer, footer.HeightF) : 0f;
			foreach (var (band, owner) in _repeat.ToList()) RenderBand(band, owner, 0, false);
			_contentTop = _y;
			_inPageFrame = false;
		}

		void FinishPage()
		{
			var footer = _root.PageFooter;
			_inPageFrame = true;
			if (footer != null) { _y = _bottom - _footerHeight; RenderBand(footer, _root, 0, false); }
			var bottom = _root.Bands.OfType<BottomMarginBand>().FirstOrDefault();
			if (bottom != null) { _y = _bottom; RenderBand(bottom, _root, 0, false); }
			_inPageFrame = false;
			// pages of their own (a PDF's) follow the page they were placed on
			_pages.AddRange(_ownPages);
			_ownPages.Clear();
		}

		static float Scale(XRControl c, float v) => v * 100f / c.Dpi;

		void RenderReport(XtraReportBase report, float x, bool isRoot)
		{
			IList<object> rows = RowsOf(report);
			if (rows != null && rows.Count == 0 && !report.ReportPrintOptions.PrintOnEmptyDataSource) return;
			foreach (var rh in report.Bands.OfType<ReportHeaderBand>()) RenderBand(rh, report, x, true);
			var headers = report.Bands.OfType<GroupHeaderBand>().OrderByDescending(g => g.Level).ToList();
			var footers = report.Bands.OfType<GroupFooterBand>().OrderBy(g => g.Level).ToList();
			var detail = report.Bands.OfType<DetailBand>().FirstOrDefault();
			var detailReports = report.Bands.OfType<DetailReportBand>().OrderBy(d => d.Level).ToList();
			var list = rows ?? new List<object> { null };
			if (rows != null && headers.Count > 0)
				list = SortByGroups(list, headers);
			report.Count = list.Count;
			int cols = 1, col = 0;
			float colStep = 0, rowTop = 0, rowBottom = 0;
			if (detail != null && detail.MultiColumn.Mode != MultiColumnMode.None)
			{
				float width = Scale(detail, detail.MultiColumn.ColumnWidth), spacing = Scale(detail, detail.MultiColumn.ColumnSpacing);
				float avail = _pageSize.Width - _left - _right - x;
				cols = detail.MultiColumn.Mode == MultiColumnMode.UseColumnCount ? Math.Max(1, detail.MultiColumn.ColumnCount)
					: width > 0 ? Math.Max(1, (int)((avail + spacing) / (width + spacing))) : 1;
				colStep = detail.MultiColumn.Mode == MultiColumnMode.UseColumnCount ? (avail + spacing) / cols : width + spacing;
			}
			// detail rows side by side: a row of columns ends before anything else is printed
			void EndColumnRow() { if (col > 0) { _y = Math.Max(_y, rowBottom); col = 0; } }
			for (int i = 0; i < list.Count; i++)
			{
				bool breakAfter = false;
				report.CurrentRow = list[i];
				report.CurrentIndex = i;
				foreach (var gh in headers)
				{
					if (i == 0 || GroupChanged(report, headers, gh, list[i - 1], list[i]))
					{
						EndColumnRow();
						// inner groups start anew; another header of the same level is a group of its own (DevExpress gives each band its level)
						_repeat.RemoveAll(r => r.band is GroupHeaderBand g && r.owner == report && (g.Level < gh.Level || g == gh));
						RenderBand(gh, report, x, true);
						if (gh.RepeatEveryPage && isRoot) _repeat.Add((gh, report));
					}
				}
				if (detail != null && cols > 1)
				{
					if (col == 0) { rowTop = _y; rowBottom = _y; }
					else _y = rowTop;
					Page before = _page;
					breakAfter = RenderBand(detail, report, x + col * colStep, true, detailReports.Count > 0);
					rowBottom = Math.Max(rowBottom, _y);
					col = _page != before ? 0 : (col + 1) % cols;
					_y = col == 0 ? Math.Max(_y, _page != before ? _y : rowBottom) : rowTop;
				}
				else if (detail != null) breakAfter = RenderBand(detail, report, x, true, detailReports.Count > 0);
				if (detailReports.Count > 0) EndColumnRow();
				// a detail report's BeforePrint comes before its rows are taken (it may set its source)
				foreach (var dr in detailReports) if (dr.RaiseBeforePrint()) RenderReport(dr, x, false);
				// the detail reports print as part of the detail band: its page break after it follows them
				if (breakAfter) NewPage();
				foreach (var gf in footers)
				{
					var gh = headers.FirstOrDefault(h => h.Level == gf.Level);
					if (i == list.Count - 1 || gh != null && GroupChanged(report, headers, gh, list[i], list[i + 1]))
					{
						EndColumnRow();
						RenderBand(gf, report, x, true);
					}
				}
			}
			EndColumnRow();
			_repeat.RemoveAll(r => r.owner == report);
			foreach (var rf in report.Bands.OfType<ReportFooterBand>()) RenderBand(rf, report, x, true);
			report.CurrentRow = null;
			report.CurrentIndex = -1;
		}

		static List<object> SortByGroups(IList<object> rows, List<GroupHeaderBand> headers)
		{
			IEnumerable<object> sorted = rows;
			IOrderedEnumerable<object> ordered = null;
			foreach (var gf in headers.SelectMany(h => h.GroupFields).Where(f => f.SortOrder != XRColumnSortOrder.None))
			{
				Func<object, object> key = r => DataValue.Get(r, gf.FieldName);
				var cmp = Comparer<object>.Create((a, b) => a is IComparable ca && b != null && a.GetType() == b.GetType() ? ca.CompareTo(b) : string.CompareOrdinal(Convert.ToString(a), Convert.ToString(b)));
				ordered = ordered == null
					? (gf.SortOrder == XRColumnSortOrder.Ascending ? sorted.OrderBy(key, cmp) : sorted.OrderByDescending(key, cmp))
					: (gf.SortOrder == XRColumnSortOrder.Ascending ? ordered.ThenBy(key, cmp) : ordered.ThenByDescending(key, cmp));
			}
			return (ordered ?? sorted).ToList();
		}

		/// <summary>A group starts anew when its fields, or those of an outer group, change.</summary>
		static bool GroupChanged(XtraReportBase report, List<GroupHeaderBand> headers, GroupHeaderBand gh, object a, object b)
		{
			var fields = headers.Where(h => h.Level >= gh.Level).SelectMany(h => h.GroupFields).ToList();
			if (fields.Count == 0) return false;
			return fields.Any(f => !Equals(DataValue.Get(a, f.FieldName), DataValue.Get(b, f.FieldName)));
		}

		IList<object> RowsOf(XtraReportBase report)
		{
			object source = report.DataSource;
			// a detail report with neither source nor member takes the rows of the nearest report above with a source
			if (source == null && report is DetailReportBand && string.IsNullOrEmpty(report.DataMember))
				for (XRControl up = report.Parent; up != null && source == null; up = up.Parent)
					if (up is XtraReportBase owner) source = owner.DataSource;
			IList<object> rows;
			if (source == null && report is DetailReportBand && !string.IsNullOrEmpty(report.DataMember))
			{
				var owner = (report.Parent as XRControl)?.Report ?? report.Parent as XtraReportBase;
				rows = DataValue.Rows(DataValue.Get(owner?.CurrentRow, report.DataMember.Split('.').Last()));
			}
			else
			{
				rows = DataValue.Rows(source);
				if (rows != null && !string.IsNullOrEmpty(report.DataMember) && rows.Count > 0 && DataValue.Get(rows[0], report.DataMember) is IEnumerable nested && !(nested is string))
					rows = rows.SelectMany(r => DataValue.Rows(DataValue.Get(r, report.DataMember)) ?? new List<object>()).ToList();
			}
			if (rows == null || string.IsNullOrWhiteSpace(report.FilterString)) return rows;
			return rows.Where(r => DataFilter.Matches(report.FilterString, r, name => FindParameter(report, name))).ToList();
		}

		static Parameter FindParameter(XRControl c, string name)
		{
			for (; c != null; c = c.Parent)
				if (c is XtraReport r && r.FindParameter(name) is Parameter p) return p;
			return null;
		}

		/// <summary>
		/// Lays out a band and its sub-bands. With <paramref name="deferBreakAfter"/> its page break
		/// after it is left to the caller: true when one is owed.
		/// </summary>
		bool RenderBand(Band band, XtraReportBase owner, float x, bool breakable, bool deferBreakAfter = false)
		{
			if (!band.RaiseBeforePrint() || !band.Visible) return false;
			if (band.PageBreak == PageBreak.BeforeBand && breakable && _page.InnerBricks.Count > 0 && !_inPageFrame) NewPage();
			var placed = new List<(XRControl control, Brick brick)>();
			float height = Scale(band, band.HeightF);
			var subreports = new List<XRSubreport>();
			foreach (XRControl c in band.Controls.ToList())
			{
				if (c is XRSubreport sr) { c.ApplyBindings(owner); if (c.RaiseBeforePrint() && c.Visible) subreports.Add(sr); continue; }
				if (c is XRPdfContent pdf && pdf.GenerateOwnPages) { c.ApplyBindings(owner); if (c.RaiseBeforePrint() && c.Visible) _ownPages.AddRange(pdf.ReadPages()); c.RaiseAfterPrint(); continue; }
				Brick b = Build(c, owner, 0, 0);
				if (b == null) continue;
				placed.Add((c, b));
			}
			// what stands below a control that grew moves down by as much as it grew
			var subShift = subreports.ToDictionary(sr => sr, sr => 0f);
			foreach (var (grown, gb) in placed.OrderBy(p => p.control.TopF).ToList())
			{
				float growth = gb.Rect.Height - Scale(grown, grown.HeightF);
				if (growth <= 0.5f) continue;
				float bottom = gb.Rect.Top + Scale(grown, grown.HeightF);
				bool Below(XRControl o, float top) => top >= bottom - 0.5f && Scale(o, o.LeftF) < gb.Rect.Right && Scale(o, o.RightF) > gb.Rect.Left;
				foreach (var (other, ob) in placed)
					if (other != grown && Below(other, ob.Rect.Top)) Offset(ob, 0, growth);
				foreach (var sr in subreports)
					if (Below(sr, Scale(sr, sr.TopF) + subShift[sr])) subShift[sr] += growth;
			}
			foreach (var (_, b) in placed) height = Math.Max(height, b.Rect.Bottom);
			if (breakable && !_inPageFrame && _y + height > Bottom && _y > _top + 1f && height <= Bottom - _contentTop) NewPage();
			float bandTop = _y;
			Page bandPage = _page;
			float left = _left + x;
			foreach (var (control, brick) in placed) Offset(brick, left, bandTop);
			float end = bandTop + height;
			if (breakable && !_inPageFrame && end > Bottom + 0.5f)
				end = PlaceOverPages(placed.Select(p => p.brick).ToList(), end, bandTop + Scale(band, band.HeightF));
			else
				foreach (var (control, brick) in placed) AddToPage(brick);
			// subreports side by side start at the same height; one below another that grew moves down with it
			Page endPage = _page;
			var done = new List<(XRSubreport sr, float end, Page page)>();
			foreach (XRSubreport sr in subreports.OrderBy(s => s.TopF))
			{
				float top = Scale(sr, sr.TopF), start = bandTop + top + subShift[sr];
				foreach (var (prev, prevEnd, page) in done)
					if (page == bandPage && Scale(prev, prev.BottomF) <= top + 0.5f && Scale(prev, prev.LeftF) < Scale(sr, sr.RightF) && Scale(prev, prev.RightF) > Scale(sr, sr.LeftF))
						start = Math.Max(start, prevEnd + top - Scale(prev, prev.BottomF));
				// after a subreport that went on to a new page, the next one follows it there
				_y = _page == bandPage ? start : Math.Max(_y, start);
				RenderSubreport(sr, owner, x + Scale(sr, sr.LeftF));
				done.Add((sr, _y, _page));
				if (_page != endPage) { end = _y; endPage = _page; }
				else end = Math.Max(end, _y);
				sr.RaiseAfterPrint();
			}
			_y = end;
			band.RaiseAfterPrint();
			foreach (SubBand sb in band.SubBands.ToList()) RenderBand(sb, owner, x, breakable);
			if (band.PageBreak != PageBreak.AfterBand || !breakable || _inPageFrame) return false;
			if (!deferBreakAfter) NewPage();
			return deferBreakAfter;
		}

		void AddToPage(Brick brick)
		{
			_page.InnerBricks.Add(brick);
			foreach (var info in new DevExpress.XtraPrinting.Native.NestedBrickIterator(new[] { brick }).All().OfType<PageInfoBrick>()) info.Page = _page;
		}

		/// <summary>
		/// Places a band taller than the rest of the page over as many pages as it needs: what lies
		/// below the page end goes on the next page, texts are cut between lines and tables between
		/// rows. Gives the end of the band on its last page: where its own height or its bricks end.
		/// </summary>
		float PlaceOverPages(List<Brick> bricks, float end, float ownEnd)
		{
			while (true)
			{
				float cut = Bottom, placed = ownEnd;
				bool freshPage = bricks.Count > 0 && bricks.Min(b => b.Rect.Top) <= _y + 0.5f && _y <= _top + 1f;
				var next = new List<Brick>();
				foreach (Brick b in bricks)
				{
					if (b.Rect.Bottom <= cut + 0.5f) { AddToPage(b); placed = Math.Max(placed, b.Rect.Bottom); continue; }
					if (b.Rect.Top >= cut - 0.5f) { next.Add(b); continue; }
					var (first, rest) = Split(b, cut);
					if (first == null && freshPage && b.Rect.Top <= _top + 1f) { AddToPage(b); placed = Math.Max(placed, b.Rect.Bottom); continue; }
					if (first != null) { AddToPage(first); placed = Math.Max(placed, first.Rect.Bottom); }
					if (rest != null) next.Add(rest);
				}
				// a table whose rows all stand above the cut ends with them
				if (next.Count == 0) return Math.Min(placed, Bottom);
				NewPage();
				float dy = _y - next.Min(b => b.Rect.Top);
				foreach (Brick b in next) Offset(b, 0, dy);
				end += dy;
				ownEnd += dy;
				bricks = next;
				if (end <= Bottom + 0.5f) { foreach (Brick b in bricks) AddToPage(b); return end; }
			}
		}

		/// <summary>The part of a brick above the cut and the part below it; null where there is none.</summary>
		static (Brick first, Brick rest) Split(Brick b, float cut)
		{
			if (b is TableBrick || b.Bricks.Count > 0 && b.Bricks.All(r => r is RowBrick))
			{
				var keep = b.Bricks.Where(r => r.Rect.Bottom <= cut + 0.5f).ToList();
				var move = b.Bricks.Except(keep).ToList();
				if (keep.Count == 0) return (null, b);
				Brick first = b.Copy(), rest = b.Copy();
				first.Bricks.AddRange(keep);
				rest.Bricks.AddRange(move);
				first.Rect = RectangleF.FromLTRB(b.Rect.Left, b.Rect.Top, b.Rect.Right, keep.Max(r => r.Rect.Bottom));
				// every row above the cut: only the table's own height below it, nothing to move
				if (move.Count == 0) return (first, null);
				rest.Rect = RectangleF.FromLTRB(b.Rect.Left, move.Min(r => r.Rect.Top), b.Rect.Right, b.Rect.Bottom);
				return (first, rest);
			}
			if (b.Bricks.Count > 0 || b.Image != null || string.IsNullOrEmpty(b.Text)) return (null, b);
			var items = RunLayout.Layout(b, b.Rect.Width, out float textHeight);
			float top = b.Rect.Top + RunLayout.TopOffset(b, textHeight);
			var above = items.Where(i => top + i.Y + i.H <= cut + 0.5f).ToList();
			if (above.Count == 0) return (null, b);
			var below = items.Skip(above.Count).ToList();
			Brick head = b.Copy(), tail = b.Copy();
			SetLines(head, above);
			SetLines(tail, below);
			float split = top + above.Max(i => i.Y + i.H);
			head.Rect = RectangleF.FromLTRB(b.Rect.Left, b.Rect.Top, b.Rect.Right, split);
			tail.Rect = RectangleF.FromLTRB(b.Rect.Left, split, b.Rect.Right, Math.Max(b.Rect.Bottom, split + 1));
			head.Alignment = tail.Alignment = TopOf(b.Alignment);
			return (head, below.Count == 0 ? null : tail);
		}

		/// <summary>The brick's text becomes the given words, a line break where their lines change.</summary>
		static void SetLines(Brick b, List<RunLayout.Item> items)
		{
			var runs = new List<TextRun>();
			var text = new System.Text.StringBuilder();
			for (int i = 0; i < items.Count; i++)
			{
				string t = (i > 0 && items[i].Y > items[i - 1].Y ? "\n" : "") + items[i].Text;
				runs.Add(new TextRun { Text = t, Font = items[i].Font, Color = items[i].Color });
				text.Append(t);
			}
			b.Runs = runs;
			b.Text = text.ToString();
		}

		static TextAlignment TopOf(TextAlignment a) => a switch
		{
			TextAlignment.MiddleCenter or TextAlignment.BottomCenter => TextAlignment.TopCenter,
			TextAlignment.MiddleRight or TextAlignment.BottomRight => TextAlignment.TopRight,
			TextAlignment.MiddleJustify or TextAlignment.BottomJustify => TextAlignment.TopJustify,
			TextAlignment.MiddleLeft or TextAlignment.BottomLeft => TextAlignment.TopLeft,
			_ => a
		};

		void RenderSubreport(XRSubreport sr, XtraReportBase owner, float x)
		{
			XtraReport report = sr.ReportSource;
			if (report == null) return;
			foreach (ParameterBinding pb in sr.ParameterBindings)
			{
				Parameter target = report.FindParameter(pb.ParameterName);
				if (target == null) continue;
				target.Value = pb.Parameter != null ? pb.Parameter.Value : owner.GetCurrentColumnValue(pb.DataMember);
			}
			if (!report.RaiseBeforePrint()) return;
			RenderReport(report, x, false);
			report.RaiseAfterPrint();
		}

		static void Offset(Brick b, float dx, float dy)
		{
			b.Rect = new RectangleF(b.Rect.X + dx, b.Rect.Y + dy, b.Rect.Width, b.Rect.Height);
			foreach (Brick inner in b.Bricks) Offset(inner, dx, dy);
		}

		/// <summary>The brick of a control relative to its container; null when hidden or cancelled.</summary>
		Brick Build(XRControl c, XtraReportBase owner, float dx, float dy)
		{
			// hidden controls get their values and events too: the reports carry values in them
			c.ApplyBindings(owner);
			if (!c.RaiseBeforePrint()) return null;
			if (!c.Visible) { c.RaiseAfterPrint(); return null; }
			Brick b = c.CreateBrick();
			if (b.GetType() == typeof(TextBrick) && c is XRLabel) b = new LabelBrick();
			b.Value = c.Tag;
			b.Tag = c.Tag;
			b.BrickOwner = c;
			b.Text = c.PrintText;
			b.Font = c.Font;
			b.ForeColor = c.ForeColor;
			b.BackColor = c.BackColor;
			b.BorderColor = c.BorderColor;
			b.Sides = c.Borders;
			b.Alignment = c.TextAlignment;
			b.WordWrap = c.WordWrap;
			b.Url = c.NavigateUrl;
			if (c is XRLabel { AllowMarkupText: true } && !string.IsNullOrEmpty(b.Text)) LabelMarkup.Apply(b);
			var rect = new RectangleF(dx + Scale(c, c.LeftF), dy + Scale(c, c.TopF), Scale(c, c.WidthF), Scale(c, c.HeightF));
			if (c is XRPageInfo pi) b = new PageInfoBrick { Info = pi.PageInfo, StartNumber = pi.StartPageNumber, Format = pi.TextFormatString, Value = b.Value, Tag = b.Tag, BrickOwner = c, Font = b.Font, ForeColor = b.ForeColor, BackColor = b.BackColor, BorderColor = b.BorderColor, Sides = b.Sides, Alignment = b.Alignment, WordWrap = b.WordWrap };
			if (c is XRTable table)
			{
				float rowY = rect.Top;
				foreach (XRTableRow row in table.Rows)
				{
					Brick rb = Build(row, owner, rect.Left, rowY);
					if (rb == null) continue;
					b.Bricks.Add(rb);
					rowY = rb.Rect.Bottom;
				}
				rect.Height = Math.Max(rect.Height, rowY - rect.Top);
			}
			else if (c is XRTableRow row)
			{
				float cellX = dx;
				float h = rect.Height;
				var cells = new List<Brick>();
				var all = row.Cells.Cast<XRTableCell>().ToList();
				bool weighted = all.Count > 0 && all.All(x => x.Weight > 0);
				double weightSum = all.Sum(x => x.Weight);
				float rowWidth = row.Table != null ? Scale(row.Table, row.Table.WidthF) : rect.Width;
				// a row fills its table: without shares, the cells share its width by the widths they were given
				float widthSum = all.Sum(x => Scale(x, x.WidthF));
				bool byWidths = !weighted && row.Table?.WidthF > 0 && widthSum > 0;
				foreach (XRTableCell cell in all)
				{
					Brick cb = Build(cell, owner, cellX, dy);
					float w = weighted ? (float)(rowWidth * cell.Weight / weightSum) : byWidths ? rowWidth * Scale(cell, cell.WidthF) / widthSum : Scale(cell, cell.WidthF);
					cellX += w;
					if (cb == null) continue;
					cb.Rect = new RectangleF(cellX - w, dy, w, cb.Rect.Height);
					cells.Add(cb);
					h = Math.Max(h, cb.Rect.Height);
				}
				foreach (Brick cb in cells) { cb.Rect = new RectangleF(cb.Rect.X, cb.Rect.Y, cb.Rect.Width, h); b.Bricks.Add(cb); }
				rect = new RectangleF(dx, dy, Math.Max(rect.Width, cellX - dx), h);
			}
			else
			{
				foreach (XRControl child in c.Controls.ToList())
				{
					Brick cb = Build(child, owner, rect.Left, rect.Top);
					if (cb != null) { b.Bricks.Add(cb); rect.Height = Math.Max(rect.Height, cb.Rect.Bottom - rect.Top); }
				}
				if (c.CanGrow && !string.IsNullOrEmpty(b.Text) && !(c is Band))
				{
					RunLayout.Layout(b, c.WordWrap ? Math.Max(1f, rect.Width) : float.MaxValue, out float need);
					rect.Height = Math.Max(rect.Height, need);
				}
			}
			b.Rect = rect;
			c.RaiseAfterPrint();
			return b;
		}
	}
}

namespace DevExpress.XtraPrinting
{
	public enum PageInfo { None, Number, NumberOfTotal, RomLowNumber, RomHiNumber, DateTime, UserName, Total }
}

namespace DevExpress.XtraReports.Parameters
{
	public class Parameter
	{
		public string Name { get; set; } = "";
		public object Value { get; set; }
		public bool Visible { get; set; } = true;
		public bool MultiValue { get; set; }
		public string Description { get; set; }
		public Type Type { get; set; } = typeof(string);
	}

	public class ParameterCollection : List<Parameter>
	{
		public Parameter this[string name] => this.FirstOrDefault(p => p.Name == name);
	}
}

namespace DevExpress.DataAccess.ObjectBinding
{
	/// <summary>Hands an object or a list to a report as its data.</summary>
	public class ObjectDataSource : Component
	{
		public ObjectDataSource() { }
		public ObjectDataSource(object dataSource) { DataSource = dataSource; }
		public object DataSource { get; set; }
		public string DataMember { get; set; }
		public string Name { get; set; }
		public void Fill() { }
	}
}
