// Stands in for DevExpress (rich text engine behind DevExpress.XtraRichEdit): the document model
// that keeps the text, the character and paragraph formatting, pictures, fields and tables the code
// sets, and reads and writes it as RTF, plain text, HTML and OpenXml (docx, through the Open XML SDK).
using System.Globalization;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Wp = DocumentFormat.OpenXml.Wordprocessing;

namespace DevExpress.XtraRichEdit.Internal
{
	/// <summary>Formatting of one character; shared between characters until changed.</summary>
	sealed class CharFormat
	{
		public string FontName = "Arial";
		public float FontSize = 10f;
		public bool Bold, Italic, Underline, Strikeout, Superscript, Subscript, Hidden, AllCaps;
		public Color ForeColor = Color.Empty, BackColor = Color.Empty;
		public Image Image;
		public SizeF ImageSize;
		public string ImageUri;
		public CharFormat Clone() => (CharFormat)MemberwiseClone();
		public bool SameText(CharFormat o) => o != null && FontName == o.FontName && FontSize == o.FontSize && Bold == o.Bold && Italic == o.Italic && Underline == o.Underline
			&& Strikeout == o.Strikeout && Superscript == o.Superscript && Subscript == o.Subscript && Hidden == o.Hidden && AllCaps == o.AllCaps && ForeColor == o.ForeColor && BackColor == o.BackColor && Image == null && o.Image == null;
	}

	/// <summary>Formatting of one paragraph; lengths in document units (1/300 inch).</summary>
	sealed class ParaFormat
	{
		public int Alignment; // 0 left, 1 right, 2 center, 3 justify
		public float LeftIndent, RightIndent, FirstLineIndent, SpacingBefore, SpacingAfter, LineSpacing;
		public int FirstLineIndentType; // 0 none, 1 indented, 2 hanging
		public int LineSpacingType; // 0 single
		public int ListIndex = -1, ListLevel, OutlineLevel;
		public string StyleName;
		public object Tag;
		public ParaFormat Clone() => (ParaFormat)MemberwiseClone();
	}

	/// <summary>Something in the document that keeps positions, moved as text is inserted or removed.</summary>
	abstract class Anchored
	{
		internal abstract void Shift(Func<int, bool, int> map);
	}

	sealed class FieldModel : Anchored
	{
		public int CodeStart, CodeEnd, ResultEnd;
		internal override void Shift(Func<int, bool, int> map) { CodeStart = map(CodeStart, false); CodeEnd = map(CodeEnd, true); ResultEnd = map(ResultEnd, true); }
	}

	sealed class BookmarkModel : Anchored
	{
		public string Name;
		public int Start, End;
		internal override void Shift(Func<int, bool, int> map) { Start = map(Start, false); End = map(End, true); }
	}

	/// <summary>A table cell: its content and the paragraph mark that ends it.</summary>
	sealed class CellModel : Anchored
	{
		public int Start, Mark;
		public float PreferredWidth;
		public int PreferredWidthType, VerticalAlignment;
		public Color BackgroundColor = Color.Empty;
		internal override void Shift(Func<int, bool, int> map) { Start = map(Start, false); Mark = map(Mark, true); }
	}

	sealed class TableModel
	{
		public readonly List<List<CellModel>> Rows = new List<List<CellModel>>();
		public float PreferredWidth;
		public int PreferredWidthType;
		public bool Borders = true;
		public int Start => Rows[0][0].Start;
		public int End => Rows[Rows.Count - 1][Rows[Rows.Count - 1].Count - 1].Mark + 1;

		/// <summary>A copy whose cells lie by places further on.</summary>
		public TableModel Shifted(int by)
		{
			var t = new TableModel { PreferredWidth = PreferredWidth, PreferredWidthType = PreferredWidthType, Borders = Borders };
			foreach (var row in Rows) t.Rows.Add(row.Select(c => new CellModel { Start = c.Start + by, Mark = c.Mark + by, PreferredWidth = c.PreferredWidth, PreferredWidthType = c.PreferredWidthType, VerticalAlignment = c.VerticalAlignment, BackgroundColor = c.BackgroundColor }).ToList());
			return t;
		}
	}

	/// <summary>
	/// The text of a document with one format a character and one a paragraph. Paragraphs end with
	/// '\n' (the last one too), soft line breaks are '\v', pictures are '\uFFFC'.
	/// </summary>
	sealed class RichModel
	{
		internal const char ParagraphMark = '\n', LineBreak = '\v', Picture = '\uFFFC';
		internal readonly StringBuilder Text = new StringBuilder();
		internal readonly List<CharFormat> Chars = new List<CharFormat>();
		internal readonly List<ParaFormat> Paras = new List<ParaFormat>();
		internal readonly List<FieldModel> Fields = new List<FieldModel>();
		internal readonly List<BookmarkModel> Bookmarks = new List<BookmarkModel>();
		internal readonly List<TableModel> Tables = new List<TableModel>();
		internal CharFormat DefaultChar = new CharFormat();
		internal ParaFormat DefaultPara = new ParaFormat();
		internal event Action Changed;

		internal RichModel() { Clear(); }

		internal int Length => Text.Length;

		internal void Clear()
		{
			Text.Clear(); Chars.Clear(); Paras.Clear(); Fields.Clear(); Bookmarks.Clear(); Tables.Clear();
			Text.Append(ParagraphMark); Chars.Add(DefaultChar.Clone()); Paras.Add(DefaultPara.Clone());
		}

		internal void OnChanged() => Changed?.Invoke();

		IEnumerable<Anchored> Anchors => Fields.Cast<Anchored>().Concat(Bookmarks).Concat(Tables.SelectMany(t => t.Rows.SelectMany(r => r)));

		/// <summary>Index of the paragraph that holds the character at pos.</summary>
		internal int ParagraphAt(int pos)
		{
			pos = Math.Max(0, Math.Min(pos, Length - 1));
			int n = 0;
			for (int i = 0; i < pos; i++) if (Text[i] == ParagraphMark) n++;
			return n;
		}

		/// <summary>Start and mark position of paragraph i.</summary>
		internal (int start, int mark) ParagraphBounds(int index)
		{
			int start = 0, n = 0;
			for (int i = 0; i < Length; i++)
			{
				if (Text[i] != ParagraphMark) continue;
				if (n == index) return (start, i);
				n++; start = i + 1;
			}
			return (start, Length - 1);
		}

		/// <summary>Inserts text at pos with the format of the character before it (or at it).</summary>
		internal int Insert(int pos, string s, CharFormat format = null)
		{
			pos = Math.Max(0, Math.Min(pos, Length - 1 < 0 ? 0 : Length - 1 + (Length == 0 ? 1 : 0)));
			if (pos > Length - 1) pos = Length - 1;
			s = (s ?? "").Replace("\r\n", "\n").Replace('\r', '\n');
			if (s.Length == 0) return 0;
			CharFormat cf = format ?? (pos > 0 && Text[pos - 1] != ParagraphMark ? Chars[pos - 1] : Chars[pos]);
			if (cf.Image != null) { cf = cf.Clone(); cf.Image = null; }
			int para = ParagraphAt(pos);
			ParaFormat pf = Paras[para];
			Text.Insert(pos, s);
			Chars.InsertRange(pos, Enumerable.Repeat(cf, s.Length));
			int marks = s.Count(c => c == ParagraphMark);
			for (int i = 0; i < marks; i++) Paras.Insert(para, pf.Clone());
			foreach (Anchored a in Anchors.ToList()) a.Shift((p, isEnd) => isEnd ? (p >= pos ? p + s.Length : p) : (p > pos ? p + s.Length : p));
			OnChanged();
			return s.Length;
		}

		internal void Delete(int start, int length)
		{
			start = Math.Max(0, start);
			int end = Math.Min(Length, start + Math.Max(0, length));
			// the mark that ends a cell stays unless the whole cell goes
			foreach (CellModel c in Tables.SelectMany(t => t.Rows.SelectMany(r => r)))
				if (start > c.Start && start <= c.Mark && end > c.Mark) end = c.Mark;
			if (end <= start) return;
			int firstPara = ParagraphAt(start);
			bool wholeFirst = start == 0 || Text[start - 1] == ParagraphMark;
			int marks = 0;
			for (int i = start; i < end; i++) if (Text[i] == ParagraphMark) marks++;
			Text.Remove(start, end - start);
			Chars.RemoveRange(start, end - start);
			// a paragraph deleted from its start goes with its format; one cut in the middle keeps its
			// format and takes in the text after the last removed mark
			int from = wholeFirst ? firstPara : firstPara + 1;
			if (marks > 0) Paras.RemoveRange(from, Math.Max(0, Math.Min(marks, Paras.Count - from - (wholeFirst ? 1 : 0))));
			if (Text.Length == 0 || Text[Text.Length - 1] != ParagraphMark)
			{
				Text.Append(ParagraphMark);
				Chars.Add(Chars.Count > 0 ? Chars[Chars.Count - 1] : DefaultChar.Clone());
				if (Paras.Count == 0) Paras.Add(DefaultPara.Clone());
			}
			while (Paras.Count < Text.ToString().Count(c => c == ParagraphMark)) Paras.Add(DefaultPara.Clone());
			int len = end - start;
			foreach (Anchored a in Anchors.ToList()) a.Shift((p, isEnd) => p < start ? p : p >= end ? p - len : start);
			Fields.RemoveAll(f => f.ResultEnd <= f.CodeStart && f.CodeEnd <= f.CodeStart);
			foreach (TableModel t in Tables.ToList())
			{
				foreach (var row in t.Rows.ToList()) { row.RemoveAll(c => c.Mark < c.Start || c.Mark >= Length || Text[c.Mark] != ParagraphMark); if (row.Count == 0) t.Rows.Remove(row); }
				if (t.Rows.Count == 0) Tables.Remove(t);
			}
			OnChanged();
		}

		internal void FormatChars(int start, int length, Action<CharFormat> change)
		{
			for (int i = Math.Max(0, start); i < Math.Min(Length, start + length); i++)
			{
				CharFormat cf = Chars[i].Clone();
				change(cf);
				Chars[i] = cf;
			}
			OnChanged();
		}

		internal IEnumerable<int> ParagraphsIn(int start, int length)
		{
			int first = ParagraphAt(start), last = ParagraphAt(Math.Max(start, start + length - 1));
			return Enumerable.Range(first, last - first + 1);
		}

		internal string PlainText(int start, int length)
		{
			var sb = new StringBuilder();
			for (int i = Math.Max(0, start); i < Math.Min(Length, start + length); i++)
			{
				char c = Text[i];
				if (c == ParagraphMark) sb.Append("\r\n");
				else if (c != Picture) sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>Sets the whole text: paragraphs from line ends.</summary>
		internal void SetPlainText(string s)
		{
			Clear();
			s = (s ?? "").Replace("\r\n", "\n").Replace('\r', '\n');
			if (s.EndsWith("\n")) s = s.Substring(0, s.Length - 1);
			Insert(0, s, DefaultChar.Clone());
		}

		/// <summary>Copies a part of this model, with the tables wholly in it, into a new one (for GetRtfText of a range and inserting documents).</summary>
		internal RichModel Slice(int start, int length)
		{
			var m = new RichModel { DefaultChar = DefaultChar, DefaultPara = DefaultPara };
			m.Text.Clear(); m.Chars.Clear(); m.Paras.Clear();
			int end = Math.Min(Length, start + length);
			for (int i = start; i < end; i++) { m.Text.Append(Text[i]); m.Chars.Add(Chars[i]); }
			foreach (int p in ParagraphsIn(start, Math.Max(1, end - start))) m.Paras.Add(Paras[p].Clone());
			if (m.Text.Length == 0 || m.Text[m.Text.Length - 1] != ParagraphMark) { m.Text.Append(ParagraphMark); m.Chars.Add(Chars[Math.Max(0, end - 1)]); }
			while (m.Paras.Count > m.Text.ToString().Count(c => c == ParagraphMark)) m.Paras.RemoveAt(m.Paras.Count - 1);
			foreach (FieldModel f in Fields.Where(f => f.CodeStart >= start && f.ResultEnd <= end))
				m.Fields.Add(new FieldModel { CodeStart = f.CodeStart - start, CodeEnd = f.CodeEnd - start, ResultEnd = f.ResultEnd - start });
			m.Tables.AddRange(Tables.Where(t => t.Start >= start && t.End <= end).Select(t => t.Shifted(-start)));
			return m;
		}

		/// <summary>Inserts another model at pos with its formatting and tables; its last paragraph mark is dropped.</summary>
		internal int InsertModel(int pos, RichModel other)
		{
			int len = other.Length - 1;
			if (len <= 0) return 0;
			int para = ParagraphAt(pos);
			Insert(pos, other.Text.ToString(0, len), other.Chars[0]);
			for (int i = 0; i < len; i++) Chars[pos + i] = other.Chars[i];
			for (int i = 0; i < other.Paras.Count - 1 && para + i < Paras.Count; i++) Paras[para + i] = other.Paras[i].Clone();
			foreach (FieldModel f in other.Fields) Fields.Add(new FieldModel { CodeStart = f.CodeStart + pos, CodeEnd = f.CodeEnd + pos, ResultEnd = f.ResultEnd + pos });
			Tables.AddRange(other.Tables.Where(t => t.End <= len).Select(t => t.Shifted(pos)));
			OnChanged();
			return len;
		}

		internal void Assign(RichModel other)
		{
			Text.Clear().Append(other.Text);
			Chars.Clear(); Chars.AddRange(other.Chars);
			Paras.Clear(); Paras.AddRange(other.Paras.Select(p => p.Clone()));
			Fields.Clear(); Fields.AddRange(other.Fields);
			Tables.Clear(); Tables.AddRange(other.Tables);
			Bookmarks.Clear(); Bookmarks.AddRange(other.Bookmarks);
			OnChanged();
		}

		/// <summary>
		/// A table of rows × cols empty cells before the paragraph that holds pos; at the end of a
		/// paragraph with text (the document's or a cell's last one) a new empty paragraph follows it
		/// and the table goes before that, so a table in a cell nests there.
		/// </summary>
		internal TableModel CreateTable(int pos, int rows, int cols)
		{
			var t = new TableModel();
			pos = Math.Max(0, Math.Min(pos, Length - 1));
			if (Text[pos] == ParagraphMark && ParagraphBounds(ParagraphAt(pos)).start < pos)
				Insert(pos++, ParagraphMark.ToString());
			int start = ParagraphBounds(ParagraphAt(pos)).start;
			Insert(start, new string(ParagraphMark, rows * cols), DefaultChar.Clone());
			for (int r = 0, p = start; r < rows; r++)
			{
				var row = new List<CellModel>();
				for (int c = 0; c < cols; c++, p++) row.Add(new CellModel { Start = p, Mark = p });
				t.Rows.Add(row);
			}
			Tables.Add(t);
			return t;
		}

		/// <summary>Inserts marks at a place where cells of what follows start; those starts move behind the new marks.</summary>
		void InsertBefore(int at, int count)
		{
			var following = Tables.SelectMany(x => x.Rows.SelectMany(r => r)).Where(c => c.Start == at).ToList();
			Insert(at, new string(ParagraphMark, count), Chars[Math.Max(0, Math.Min(at, Length - 1) - (at > 0 ? 1 : 0))]);
			foreach (CellModel c in following) c.Start += count;
		}

		internal CellModel AppendCell(TableModel t, List<CellModel> row, int index)
		{
			int at = index >= row.Count ? row[row.Count - 1].Mark + 1 : row[index].Start;
			InsertBefore(at, 1);
			var cell = new CellModel { Start = at, Mark = at };
			row.Insert(Math.Min(index, row.Count), cell);
			return cell;
		}

		internal List<CellModel> AppendRow(TableModel t)
		{
			var last = t.Rows[t.Rows.Count - 1];
			int at = last[last.Count - 1].Mark + 1;
			InsertBefore(at, last.Count);
			var row = new List<CellModel>();
			for (int i = 0; i < last.Count; i++) row.Add(new CellModel { Start = at + i, Mark = at + i, PreferredWidth = last[i].PreferredWidth, PreferredWidthType = last[i].PreferredWidthType });
			t.Rows.Add(row);
			return row;
		}

		internal void RemoveCell(List<CellModel> row, int index)
		{
			CellModel c = row[index];
			row.RemoveAt(index);
			Delete(c.Start, c.Mark - c.Start + 1);
		}

		internal (TableModel table, List<CellModel> row, CellModel cell) CellAt(int pos) => CellsAt(pos).LastOrDefault();

		/// <summary>The cells that hold pos, the outermost first.</summary>
		internal List<(TableModel table, List<CellModel> row, CellModel cell)> CellsAt(int pos) =>
			Tables.SelectMany(t => t.Rows.SelectMany(r => r.Select(c => (t, r, c)))).Where(x => pos >= x.c.Start && pos <= x.c.Mark)
				.OrderByDescending(x => x.c.Mark - x.c.Start).ToList();
	}

	/// <summary>Reads and writes the model as RTF.</summary>
	static class Rtf
	{
		static float ToTwips(float doc) => doc * 1440f / 300f;
		static float FromTwips(float tw) => tw * 300f / 1440f;

		/// <summary>
		/// Bookmarks are neither written nor read as RTF here (\bkmkstart and \bkmkend groups are
		/// dropped on reading), unlike DevExpress, which keeps them.
		/// </summary>
		internal static string Write(RichModel m)
		{
			var fonts = new List<string> { m.DefaultChar.FontName };
			var colors = new List<Color>();
			foreach (CharFormat cf in m.Chars)
			{
				if (!fonts.Contains(cf.FontName)) fonts.Add(cf.FontName);
				foreach (Color c in new[] { cf.ForeColor, cf.BackColor }) if (!c.IsEmpty && !colors.Contains(c)) colors.Add(c);
			}
			var sb = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl");
			for (int i = 0; i < fonts.Count; i++) sb.Append("{\\f").Append(i).Append("\\fnil ").Append(fonts[i]).Append(";}");
			sb.Append("}{\\colortbl ;");
			foreach (Color c in colors) sb.Append("\\red").Append(c.R).Append("\\green").Append(c.G).Append("\\blue").Append(c.B).Append(';');
			sb.Append("}\n");
			int para = 0;
			bool paraOpen = false;
			CharFormat last = null;
			string RowDefinition((TableModel table, List<CellModel> row, CellModel cell) cell)
			{
				var rd = new StringBuilder("\\trowd");
				float x = 0;
				foreach (CellModel c in cell.row) { x += c.PreferredWidth > 0 && c.PreferredWidthType == 3 ? ToTwips(c.PreferredWidth) : 9000f / cell.row.Count; if (cell.table.Borders) rd.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs"); rd.Append("\\cellx").Append((int)x); }
				return rd.ToString();
			}
			for (int i = 0; i < m.Length; i++)
			{
				// a table in a cell is written as a nested table: \itap gives the depth of its
				// paragraphs, \nestcell ends its cells and \nesttableprops holds its rows
				var cells = m.CellsAt(i);
				var cell = cells.LastOrDefault();
				if (!paraOpen)
				{
					ParaFormat pf = m.Paras[Math.Min(para, m.Paras.Count - 1)];
					var outer = cells.FirstOrDefault();
					if (outer.cell != null && outer.row[0] == outer.cell && outer.cell.Start == i) sb.Append(RowDefinition(outer));
					sb.Append("\\pard").Append(cells.Count > 0 ? "\\intbl" : "").Append(cells.Count > 1 ? "\\itap" + cells.Count : "").Append(new[] { "\\ql", "\\qr", "\\qc", "\\qj" }[Math.Max(0, Math.Min(3, pf.Alignment))]);
					float first = pf.FirstLineIndentType == 2 ? -pf.FirstLineIndent : pf.FirstLineIndentType == 1 ? pf.FirstLineIndent : 0;
					sb.AppendFormat(CultureInfo.InvariantCulture, "\\li{0}\\ri{1}\\fi{2}\\sb{3}\\sa{4}", (int)ToTwips(pf.LeftIndent), (int)ToTwips(pf.RightIndent), (int)ToTwips(first), (int)ToTwips(pf.SpacingBefore), (int)ToTwips(pf.SpacingAfter));
					if (pf.OutlineLevel > 0) sb.Append("\\outlinelevel").Append(pf.OutlineLevel - 1);
					if (pf.ListIndex >= 0) sb.Append("\\ls").Append(pf.ListIndex + 1).Append("\\ilvl").Append(pf.ListLevel);
					sb.Append(' ');
					paraOpen = true;
					last = null;
				}
				FieldModel field = m.Fields.FirstOrDefault(f => f.CodeStart == i);
				if (field != null) { sb.Append("{\\field{\\*\\fldinst "); last = null; }
				char ch = m.Text[i];
				CharFormat fmt = m.Chars[i];
				if (ch != RichModel.ParagraphMark && (last == null || !fmt.SameText(last)))
				{
					sb.Append("\\plain\\f").Append(fonts.IndexOf(fmt.FontName)).Append("\\fs").Append((int)Math.Round(fmt.FontSize * 2));
					if (fmt.Bold) sb.Append("\\b"); if (fmt.Italic) sb.Append("\\i"); if (fmt.Underline) sb.Append("\\ul"); if (fmt.Strikeout) sb.Append("\\strike");
					if (fmt.Superscript) sb.Append("\\super"); if (fmt.Subscript) sb.Append("\\sub"); if (fmt.Hidden) sb.Append("\\v"); if (fmt.AllCaps) sb.Append("\\caps");
					if (!fmt.ForeColor.IsEmpty) sb.Append("\\cf").Append(colors.IndexOf(fmt.ForeColor) + 1);
					if (!fmt.BackColor.IsEmpty) sb.Append("\\highlight").Append(colors.IndexOf(fmt.BackColor) + 1);
					sb.Append(' ');
					last = fmt;
				}
				switch (ch)
				{
					case RichModel.ParagraphMark:
						// the document's own last mark ends the text without a \par of its own
						bool rowEnd = cell.cell != null && cell.row[cell.row.Count - 1] == cell.cell;
						if (cell.cell == null || cell.cell.Mark != i) sb.Append(i == m.Length - 1 ? "\n" : "\\par\n");
						else if (cells.Count == 1) sb.Append(rowEnd ? "\\cell\\row\n" : "\\cell ");
						else sb.Append(rowEnd ? "\\nestcell{\\*\\nesttableprops" + RowDefinition(cell) + "\\nestrow}{\\nonesttables\\par}\n" : "\\nestcell ");
						para++; paraOpen = false;
						break;
					case RichModel.LineBreak: sb.Append("\\line "); break;
					case '\t': sb.Append("\\tab "); break;
					case '\\': case '{': case '}': sb.Append('\\').Append(ch); break;
					case RichModel.Picture:
						if (fmt.Image != null) sb.Append(Picture(fmt));
						break;
					default:
						if (ch > 127) sb.Append("\\u").Append((int)(short)ch).Append('?');
						else sb.Append(ch);
						break;
				}
				foreach (FieldModel f in m.Fields.Where(f => f.CodeEnd == i + 1)) { sb.Append("}{\\fldrslt "); last = null; }
				foreach (FieldModel f in m.Fields.Where(f => f.ResultEnd == i + 1)) { sb.Append("}}"); last = null; }
			}
			return sb.Append('}').ToString();
		}

		static string Picture(CharFormat cf)
		{
			using var ms = new MemoryStream();
			using (var bmp = new Bitmap(cf.Image)) bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			var size = cf.ImageSize.IsEmpty ? new SizeF(cf.Image.Width * 300f / 96f, cf.Image.Height * 300f / 96f) : cf.ImageSize;
			var sb = new StringBuilder("{\\pict\\pngblip\\picw").Append(cf.Image.Width).Append("\\pich").Append(cf.Image.Height)
				.Append("\\picwgoal").Append((int)ToTwips(size.Width)).Append("\\pichgoal").Append((int)ToTwips(size.Height)).Append('\n');
			foreach (byte b in ms.ToArray()) sb.Append(b.ToString("x2"));
			return sb.Append('}').ToString();
		}

		sealed class State
		{
			public CharFormat Char;
			public bool Skip;
			public string Destination;
			public int UcSkip = 1;
			public State Copy() => new State { Char = Char.Clone(), Skip = Skip, Destination = Destination, UcSkip = UcSkip };
		}

		/// <summary>Reads RTF into the model: text, fonts, sizes, styles, colours, paragraphs, pictures, fields and tables, nested ones too.</summary>
		internal static void Read(RichModel m, string rtf)
		{
			m.Clear();
			if (string.IsNullOrEmpty(rtf)) return;
			if (!rtf.TrimStart().StartsWith("{\\rtf")) { m.SetPlainText(rtf); return; }
			var fonts = new Dictionary<int, string>();
			var colors = new List<Color>();
			bool colorGiven = false;
			var stack = new Stack<State>();
			var st = new State { Char = m.DefaultChar.Clone() };
			var text = new StringBuilder();
			var chars = new List<CharFormat>();
			var paras = new List<ParaFormat>();
			var fields = new List<FieldModel>();
			// per table depth (\itap; 1 for \intbl): where the open cell starts, the cells of the open row, the rows of the open table
			var cellStart = new List<int>();
			var cells = new List<List<(int start, int mark)>>();
			var rows = new List<List<List<(int start, int mark)>>>();
			var tables = new List<List<List<(int, int)>>>();
			var pf = m.DefaultPara.Clone();
			int fontNo = 0, depth = 0, red = 0, green = 0, blue = 0;
			var fontName = new StringBuilder();
			var pict = new StringBuilder();
			SizeF pictGoal = SizeF.Empty;
			// Bytes given as \'hh or as plain characters are always decoded as code page 1252,
			// whatever \ansicpg or a font's \fcharset says; DevExpress honours those.
			Encoding ansi = Encoding.GetEncoding(1252);
			var pending = new List<byte>();

			void FlushBytes()
			{
				if (pending.Count == 0) return;
				string s = ansi.GetString(pending.ToArray());
				pending.Clear();
				foreach (char c in s) Put(c);
			}

			void Put(char c)
			{
				if (st.Skip) return;
				switch (st.Destination)
				{
					case "fonttbl": fontName.Append(c); return;
					case "colortbl": return;
					case "pict": pict.Append(c); return;
				}
				CloseTables(depth);
				for (int d = 0; d < depth; d++) if (cellStart[d] < 0) cellStart[d] = text.Length;
				text.Append(c);
				chars.Add(st.Char);
				if (c == RichModel.ParagraphMark) { paras.Add(pf.Clone()); }
			}

			void EndParagraph() { FlushBytes(); Put(RichModel.ParagraphMark); }

			void Depth(int d)
			{
				depth = d;
				while (cellStart.Count < d) { cellStart.Add(-1); cells.Add(new List<(int, int)>()); rows.Add(new List<List<(int, int)>>()); }
			}

			// a paragraph less deep than a table's ends that table
			void CloseTables(int d)
			{
				for (int k = rows.Count - 1; k >= d; k--)
				{
					if (cells[k].Count > 0) { rows[k].Add(new List<(int, int)>(cells[k])); cells[k].Clear(); }
					if (rows[k].Count > 0) { tables.Add(new List<List<(int, int)>>(rows[k])); rows[k].Clear(); }
					cellStart[k] = -1;
				}
			}

			int i = 0;
			while (i < rtf.Length)
			{
				char c = rtf[i];
				if (c == '{')
				{
					FlushBytes(); stack.Push(st); st = st.Copy(); i++;
					continue;
				}
				if (c == '}')
				{
					FlushBytes();
					if (st.Destination == "fonttbl" && fontName.Length > 0)
					{
						string fn = fontName.ToString().Trim().TrimEnd(';').Trim();
						if (fn.Length > 0) fonts[fontNo] = fn;
						fontName.Clear();
					}
					if (st.Destination == "pict" && (stack.Count == 0 || stack.Peek().Destination != "pict"))
					{
						Image img = PictureFromHex(pict.ToString());
						pict.Clear();
						if (img != null && !stack.Peek().Skip)
						{
							var cf = st.Char.Clone(); cf.Image = img; cf.ImageSize = pictGoal;
							text.Append(RichModel.Picture); chars.Add(cf);
						}
					}
					if (st.Destination == "fldinst" && stack.Count > 0 && stack.Peek().Destination != "fldinst")
						fields[fields.Count - 1].CodeEnd = text.Length;
					if (st.Destination == "field" && (stack.Count == 0 || stack.Peek().Destination != "field") && fields.Count > 0)
					{
						var f = fields.Last(x => x.ResultEnd < 0);
						f.ResultEnd = text.Length;
						if (f.CodeEnd < 0) f.CodeEnd = f.ResultEnd;
					}
					st = stack.Count > 0 ? stack.Pop() : st;
					i++;
					continue;
				}
				if (c == '\r' || c == '\n') { i++; continue; }
				if (c != '\\')
				{
					if (st.Destination == "colortbl" && c == ';') { colors.Add(colorGiven ? Color.FromArgb(red, green, blue) : Color.Empty); red = green = blue = 0; colorGiven = false; }
					else if (st.Destination == "fonttbl" && c == ';') { string fn = fontName.ToString().Trim(); if (fn.Length > 0) fonts[fontNo] = fn; fontName.Clear(); }
					else if (!st.Skip) pending.Add((byte)c);
					i++;
					continue;
				}
				// control symbol or word
				i++;
				if (i >= rtf.Length) break;
				char n = rtf[i];
				if (n == '\'' && i + 2 < rtf.Length)
				{
					if (!st.Skip) pending.Add(byte.Parse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber));
					i += 3;
					continue;
				}
				if (!char.IsLetter(n))
				{
					i++;
					if (n == '*') { st.Skip = true; continue; }
					if (n == '\\' || n == '{' || n == '}') { if (!st.Skip) pending.Add((byte)n); }
					else if (n == '~') { FlushBytes(); Put('\u00a0'); }
					else if (n == '-' || n == '_') { }
					else if (n == '\r' || n == '\n') EndParagraph();
					continue;
				}
				int ws = i;
				while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
				string word = rtf.Substring(ws, i - ws);
				int? param = null;
				int ps = i;
				if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
				{
					i++;
					while (i < rtf.Length && char.IsDigit(rtf[i])) i++;
					param = int.Parse(rtf.Substring(ps, i - ps), CultureInfo.InvariantCulture);
				}
				if (i < rtf.Length && rtf[i] == ' ') i++;
				int p = param ?? 1;
				if (word != "u") FlushBytes();
				switch (word)
				{
					case "fonttbl": st.Destination = "fonttbl"; break;
					case "colortbl": st.Destination = "colortbl"; break;
					// These groups are skipped whole here, so style definitions, list tables and
					// section headers and footers are lost on loading; DevExpress imports them.
					case "stylesheet": case "info": case "header": case "footer": case "headerl": case "headerr": case "headerf": case "footerl": case "footerr": case "footerf":
					case "listtable": case "listoverridetable": case "generator": case "themedata": case "colorschememapping": case "latentstyles": case "datastore": case "xmlnstbl": case "rsidtbl": case "mmathPr": case "pgdsctbl":
						st.Skip = true; break;
					case "f": if (st.Destination == "fonttbl") fontNo = p; else { st.Char = st.Char.Clone(); st.Char.FontName = fonts.TryGetValue(p, out string fname) ? fname : st.Char.FontName; } break;
					case "red": red = p; colorGiven = true; break;
					case "green": green = p; colorGiven = true; break;
					case "blue": blue = p; colorGiven = true; break;
					case "pict": st.Destination = "pict"; st.Skip = false; pictGoal = SizeF.Empty; break;
					case "picwgoal": pictGoal.Width = FromTwips(p); break;
					case "pichgoal": pictGoal.Height = FromTwips(p); break;
					case "field": st.Destination = "field"; fields.Add(new FieldModel { CodeStart = text.Length, CodeEnd = -1, ResultEnd = -1 }); break;
					case "fldinst": st.Destination = "fldinst"; st.Skip = false; break;
					case "fldrslt": st.Destination = "fldrslt"; st.Skip = false; break;
					case "par": EndParagraph(); break;
					case "sect": case "page": EndParagraph(); break;
					case "line": FlushBytes(); Put(RichModel.LineBreak); break;
					case "tab": FlushBytes(); Put('\t'); break;
					case "emdash": Put('\u2014'); break;
					case "endash": Put('\u2013'); break;
					case "bullet": Put('\u2022'); break;
					case "lquote": Put('\u2018'); break;
					case "rquote": Put('\u2019'); break;
					case "ldblquote": Put('\u201c'); break;
					case "rdblquote": Put('\u201d'); break;
					case "uc": st.UcSkip = p; break;
					case "u":
						FlushBytes();
						Put((char)(param < 0 ? param + 65536 : param));
						for (int k = 0; k < st.UcSkip && i < rtf.Length; k++)
						{
							if (rtf[i] == '\\' && i + 1 < rtf.Length && rtf[i + 1] == '\'') i += 4; else i++;
						}
						break;
					case "pard": pf = m.DefaultPara.Clone(); depth = 0; break;
					case "intbl": Depth(Math.Max(depth, 1)); break;
					case "itap": Depth(p); break;
					case "nesttableprops": st.Skip = false; break;
					case "nonesttables": st.Skip = true; break;
					case "ql": pf.Alignment = 0; break;
					case "qr": pf.Alignment = 1; break;
					case "qc": pf.Alignment = 2; break;
					case "qj": pf.Alignment = 3; break;
					// Line spacing (\sl, \slmult) and tab stops are not read here, and LineSpacing
					// is never written either; DevExpress keeps them.
					case "li": pf.LeftIndent = FromTwips(p); break;
					case "ri": pf.RightIndent = FromTwips(p); break;
					case "fi": pf.FirstLineIndent = Math.Abs(FromTwips(p)); pf.FirstLineIndentType = p < 0 ? 2 : p > 0 ? 1 : 0; break;
					case "sb": pf.SpacingBefore = FromTwips(p); break;
					case "sa": pf.SpacingAfter = FromTwips(p); break;
					case "outlinelevel": pf.OutlineLevel = p + 1; break;
					case "ls": pf.ListIndex = p - 1; break;
					case "ilvl": pf.ListLevel = p; break;
					case "cell": case "nestcell":
						{
							int d = word == "cell" ? 1 : Math.Max(depth, 2);
							Depth(Math.Max(depth, d));
							Put(RichModel.ParagraphMark);
							cells[d - 1].Add((cellStart[d - 1], text.Length - 1));
							cellStart[d - 1] = -1;
						}
						break;
					case "row": case "nestrow":
						{
							int d = word == "row" ? 1 : Math.Max(depth, 2);
							Depth(Math.Max(depth, d));
							if (cells[d - 1].Count > 0) { rows[d - 1].Add(new List<(int, int)>(cells[d - 1])); cells[d - 1].Clear(); }
						}
						break;
					case "plain": { var cf = m.DefaultChar.Clone(); cf.FontName = fonts.TryGetValue(0, out string f0) ? f0 : cf.FontName; st.Char = cf; } break;
					default:
						CharFormat ch = st.Char.Clone();
						bool on = param != 0;
						switch (word)
						{
							case "b": ch.Bold = on; break;
							case "i": ch.Italic = on; break;
							case "ul": ch.Underline = on; break;
							case "ulnone": ch.Underline = false; break;
							case "strike": ch.Strikeout = on; break;
							case "super": ch.Superscript = on; ch.Subscript = false; break;
							case "sub": ch.Subscript = on; ch.Superscript = false; break;
							case "nosupersub": ch.Subscript = ch.Superscript = false; break;
							case "v": ch.Hidden = on; break;
							case "caps": ch.AllCaps = on; break;
							case "fs": ch.FontSize = p / 2f; break;
							case "cf": ch.ForeColor = p > 0 && p < colors.Count ? colors[p] : Color.Empty; break;
							case "highlight": case "cb": case "chcbpat": ch.BackColor = p > 0 && p < colors.Count ? colors[p] : Color.Empty; break;
							default:
								if (!st.Skip && IsUnknownDestination(rtf, ws)) st.Skip = true;
								continue;
						}
						st.Char = ch;
						break;
				}
			}
			FlushBytes();
			CloseTables(0);
			// the document's own last mark follows the text; a \par at the end leaves an empty last paragraph
			text.Append(RichModel.ParagraphMark); chars.Add(st.Char); paras.Add(pf.Clone());
			m.Text.Clear().Append(text);
			m.Chars.Clear(); m.Chars.AddRange(chars);
			m.Paras.Clear(); m.Paras.AddRange(paras);
			m.Fields.Clear(); m.Fields.AddRange(fields.Where(f => f.ResultEnd >= 0));
			m.Tables.Clear();
			foreach (var t in tables)
			{
				var tm = new TableModel();
				// Tables read from RTF always get default cells and borders here; the \cellx
				// widths, cell borders, shading and vertical alignment of the row definitions are
				// not read, unlike DevExpress.
				foreach (var row in t) tm.Rows.Add(row.Select(x => new CellModel { Start = x.Item1, Mark = x.Item2 }).ToList());
				m.Tables.Add(tm);
			}
			m.OnChanged();
		}

		/// <summary>A control word opening a group of its own (e.g. {\xyz ...}) that we don't know is skipped with its group.</summary>
		static bool IsUnknownDestination(string rtf, int wordStart)
		{
			int b = wordStart - 2;
			return b >= 0 && rtf[b] == '{' && !Known.Contains(new string(rtf.Skip(wordStart).TakeWhile(char.IsLetter).ToArray()));
		}

		static readonly HashSet<string> Known = new HashSet<string> { "rtf", "ansi", "deff", "pard", "plain", "lang", "langfe", "langnp", "ltrch", "rtlch", "loch", "hich", "dbch", "cs", "s", "sl", "slmult", "insrsid", "charrsid", "ql", "qc", "qr", "qj", "fcs", "af", "ab", "ai", "afs", "kerning", "expnd", "expndtw", "nowidctlpar", "widctlpar", "noproof", "cgrid", "faauto", "adjustright", "rin", "lin", "itap", "aspalpha", "aspnum", "wrapdefault", "fet", "viewkind", "uc", "lnbrkrule", "jclisttab", "tx", "tqr", "tqc", "tldot", "animtext", "shad", "outl", "scaps", "dn", "up", "ltrpar", "rtlpar", "trowd", "cellx", "clvertalt", "clvertalc", "clvertalb", "clbrdrt", "clbrdrl", "clbrdrb", "clbrdrr", "brdrs", "brdrw", "brdrcf", "trgaph", "trleft", "trql", "trqc", "clftsWidth", "clwWidth", "trftsWidth", "trwWidth", "tblind", "tblindtype", "trpaddl", "trpaddr", "trpaddfl", "trpaddfr", "clpadl", "clpadr", "clpadfl", "clpadfr", "nestcell", "nestrow" };

		static Image PictureFromHex(string hex)
		{
			hex = new string(hex.Where(Uri.IsHexDigit).ToArray());
			if (hex.Length < 8) return null;
			var bytes = new byte[hex.Length / 2];
			for (int k = 0; k < bytes.Length; k++) bytes[k] = Convert.ToByte(hex.Substring(k * 2, 2), 16);
			try { return Image.FromStream(new MemoryStream(bytes)); }
			catch (Exception) { return null; }
		}
	}

	/// <summary>HTML and OpenXml in and out, through the model's paragraphs and runs.</summary>
	static class Markup
	{
		internal static IEnumerable<(string text, CharFormat fmt)> Runs(RichModel m, int start, int end)
		{
			int i = start;
			while (i < end)
			{
				CharFormat f = m.Chars[i];
				int j = i;
				while (j < end && m.Text[j] != RichModel.ParagraphMark && m.Chars[j].SameText(f) && m.Text[j] != RichModel.Picture) j++;
				if (j == i) j++;
				yield return (m.Text.ToString(i, j - i), f);
				i = j;
			}
		}

		/// <summary>
		/// The paragraphs and tables of [start, end) in order: para gets a paragraph's index, start
		/// and mark; table gets each table that begins there and lies wholly in the range.
		/// </summary>
		static void Blocks(RichModel m, int start, int end, Action<int, int, int> para, Action<TableModel> table)
		{
			var paras = new List<(int start, int mark)>();
			for (int i = 0, s = 0; i < m.Length; i++) if (m.Text[i] == RichModel.ParagraphMark) { paras.Add((s, i)); s = i + 1; }
			int pos = start;
			while (pos < end)
			{
				TableModel t = m.Tables.Where(x => x.Start == pos && x.End <= end).OrderByDescending(x => x.End).FirstOrDefault();
				if (t != null) { table(t); pos = t.End; continue; }
				int p = paras.FindIndex(x => x.mark >= pos);
				if (p < 0) break;
				para(p, paras[p].start, paras[p].mark);
				pos = paras[p].mark + 1;
			}
		}

		internal static string Html(RichModel m)
		{
			var sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body>\n");
			HtmlBlocks(m, 0, m.Length, sb);
			return sb.Append("</body></html>").ToString();
		}

		/// <summary>The paragraphs and tables of [start, end) as HTML; a cell holds its own paragraphs and tables.</summary>
		internal static void HtmlBlocks(RichModel m, int start, int end, StringBuilder sb)
		{
			Blocks(m, start, end, (p, ps, mark) =>
			{
				string align = new[] { "left", "right", "center", "justify" }[Math.Max(0, Math.Min(3, m.Paras[p].Alignment))];
				sb.Append("<p style=\"margin:0;text-align:").Append(align).Append("\">");
				foreach (var (text, f) in Runs(m, ps, mark))
				{
					// Pictures are left out of the HTML here, and so are strikeout, background
					// colour, hidden text, capitals and paragraph indents and spacing; DevExpress
					// exports them.
					if (text == RichModel.Picture.ToString()) continue;
					string enc = System.Net.WebUtility.HtmlEncode(text).Replace("\v", "<br>").Replace("\t", "&#9;");
					sb.AppendFormat(CultureInfo.InvariantCulture, "<span style=\"font-family:'{0}';font-size:{1}pt{2}{3}{4}{5}\">", f.FontName, f.FontSize,
						f.Bold ? ";font-weight:bold" : "", f.Italic ? ";font-style:italic" : "", f.Underline ? ";text-decoration:underline" : "", f.ForeColor.IsEmpty ? "" : ";color:" + ColorTranslator.ToHtml(f.ForeColor));
					if (f.Superscript) enc = "<sup>" + enc + "</sup>";
					if (f.Subscript) enc = "<sub>" + enc + "</sub>";
					sb.Append(enc).Append("</span>");
				}
				sb.Append("</p>\n");
			}, t =>
			{
				sb.Append(t.Borders ? "<table border=\"1\" style=\"border-collapse:collapse\">\n" : "<table style=\"border-collapse:collapse\">\n");
				foreach (var row in t.Rows)
				{
					sb.Append("<tr>");
					foreach (CellModel c in row)
					{
						sb.Append("<td style=\"vertical-align:").Append(new[] { "top", "middle", "bottom" }[Math.Max(0, Math.Min(2, c.VerticalAlignment))]);
						if (!c.BackgroundColor.IsEmpty) sb.Append(";background-color:").Append(ColorTranslator.ToHtml(c.BackgroundColor));
						sb.Append("\">");
						HtmlBlocks(m, c.Start, c.Mark + 1, sb);
						sb.Append("</td>");
					}
					sb.Append("</tr>\n");
				}
				sb.Append("</table>\n");
			});
		}

		/// <summary>Reads HTML: block ends make paragraphs, &lt;br&gt; line breaks, b/i/u/sup/sub set the format.</summary>
		internal static void ReadHtml(RichModel m, string html)
		{
			m.Clear();
			var text = new StringBuilder();
			var fmts = new List<CharFormat>();
			var cf = m.DefaultChar.Clone();
			int bold = 0, italic = 0, underline = 0, sup = 0, sub = 0;
			int body = html.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
			int k = body >= 0 ? html.IndexOf('>', body) + 1 : 0;
			void Add(string s) { foreach (char c in s) { text.Append(c); var f = cf.Clone(); f.Bold = bold > 0; f.Italic = italic > 0; f.Underline = underline > 0; f.Superscript = sup > 0; f.Subscript = sub > 0; fmts.Add(f); } }
			while (k < html.Length)
			{
				int lt = html.IndexOf('<', k);
				string chunk = lt < 0 ? html.Substring(k) : html.Substring(k, lt - k);
				chunk = System.Text.RegularExpressions.Regex.Replace(chunk, @"\s+", " ");
				if (chunk.Trim().Length > 0 || chunk == " " && text.Length > 0 && text[text.Length - 1] != RichModel.ParagraphMark) Add(System.Net.WebUtility.HtmlDecode(chunk));
				if (lt < 0) break;
				int gt = html.IndexOf('>', lt);
				if (gt < 0) break;
				string tag = html.Substring(lt + 1, gt - lt - 1).Trim().ToLowerInvariant();
				bool close = tag.StartsWith("/");
				string name = new string(tag.TrimStart('/').TakeWhile(char.IsLetterOrDigit).ToArray());
				int d = close ? -1 : 1;
				switch (name)
				{
					case "b": case "strong": bold += d; break;
					case "i": case "em": italic += d; break;
					case "u": underline += d; break;
					case "sup": sup += d; break;
					case "sub": sub += d; break;
					case "br": Add(RichModel.LineBreak.ToString()); break;
					case "p": case "div": case "li": case "h1": case "h2": case "h3": case "tr":
						if (close && text.Length > 0 && text[text.Length - 1] != RichModel.ParagraphMark) Add("\n");
						break;
					// Each cell becomes its text followed by a tab, and each row a paragraph, so
					// an HTML table is read as tab-separated lines rather than as a table as in
					// DevExpress; fonts, sizes, colours, alignment and images are ignored as well.
					case "td": case "th": if (close) Add("\t"); break;
					case "body": if (close) k = html.Length; break;
				}
				if (k < html.Length) k = gt + 1;
			}
			string s = text.ToString().TrimEnd('\n');
			m.SetPlainText(s);
			for (int i = 0; i < s.Length && i < m.Chars.Count; i++) m.Chars[i] = fmts[i];
		}

		internal static byte[] Docx(RichModel m)
		{
			using var ms = new MemoryStream();
			using (var doc = WordprocessingDocument.Create(ms, WordprocessingDocumentType.Document))
				doc.AddMainDocumentPart().Document = new Wp.Document(new Wp.Body(DocxBlocks(m, 0, m.Length)));
			return ms.ToArray();
		}

		static float ToTwips(float doc) => doc * 1440f / 300f;

		/// <summary>The paragraphs and tables of [start, end) as OpenXml body elements; a cell holds its own paragraphs and tables.</summary>
		internal static List<OpenXmlElement> DocxBlocks(RichModel m, int start, int end)
		{
			var list = new List<OpenXmlElement>();
			Blocks(m, start, end, (p, ps, mark) =>
			{
				var jc = new[] { Wp.JustificationValues.Left, Wp.JustificationValues.Right, Wp.JustificationValues.Center, Wp.JustificationValues.Both }[Math.Max(0, Math.Min(3, m.Paras[p].Alignment))];
				var para = new Wp.Paragraph(new Wp.ParagraphProperties(new Wp.Justification { Val = jc }));
				foreach (var (text, f) in Runs(m, ps, mark))
				{
					// Pictures are dropped from the .docx here; runs carry no hidden, capitals or
					// background formatting, and paragraphs carry no indents, spacing or list
					// numbering; fields and bookmarks are not written either, whereas DevExpress
					// writes all of these.
					if (text == RichModel.Picture.ToString()) continue;
					var rPr = new Wp.RunProperties(new Wp.RunFonts { Ascii = f.FontName, HighAnsi = f.FontName });
					if (f.Bold) rPr.Append(new Wp.Bold());
					if (f.Italic) rPr.Append(new Wp.Italic());
					if (f.Strikeout) rPr.Append(new Wp.Strike());
					if (!f.ForeColor.IsEmpty) rPr.Append(new Wp.Color { Val = (f.ForeColor.ToArgb() & 0xFFFFFF).ToString("X6") });
					rPr.Append(new Wp.FontSize { Val = ((int)Math.Round(f.FontSize * 2)).ToString(CultureInfo.InvariantCulture) });
					if (f.Underline) rPr.Append(new Wp.Underline { Val = Wp.UnderlineValues.Single });
					if (f.Superscript || f.Subscript) rPr.Append(new Wp.VerticalTextAlignment { Val = f.Superscript ? Wp.VerticalPositionValues.Superscript : Wp.VerticalPositionValues.Subscript });
					var run = new Wp.Run(rPr);
					string[] lines = text.Split(RichModel.LineBreak);
					for (int l = 0; l < lines.Length; l++)
					{
						if (l > 0) run.Append(new Wp.Break());
						string[] tabs = lines[l].Split('\t');
						for (int t = 0; t < tabs.Length; t++)
						{
							if (t > 0) run.Append(new Wp.TabChar());
							if (tabs[t].Length > 0) run.Append(new Wp.Text(tabs[t]) { Space = SpaceProcessingModeValues.Preserve });
						}
					}
					para.Append(run);
				}
				list.Add(para);
			}, t =>
			{
				var tblPr = new Wp.TableProperties(new Wp.TableWidth { Width = "0", Type = Wp.TableWidthUnitValues.Auto });
				if (t.Borders)
					tblPr.Append(new Wp.TableBorders(new Wp.TopBorder { Val = Wp.BorderValues.Single, Size = 4 }, new Wp.LeftBorder { Val = Wp.BorderValues.Single, Size = 4 },
						new Wp.BottomBorder { Val = Wp.BorderValues.Single, Size = 4 }, new Wp.RightBorder { Val = Wp.BorderValues.Single, Size = 4 },
						new Wp.InsideHorizontalBorder { Val = Wp.BorderValues.Single, Size = 4 }, new Wp.InsideVerticalBorder { Val = Wp.BorderValues.Single, Size = 4 }));
				int Width(CellModel c, int count) => (int)(c.PreferredWidth > 0 && c.PreferredWidthType == 3 ? ToTwips(c.PreferredWidth) : 9000f / count);
				var widest = t.Rows.OrderByDescending(r => r.Count).First();
				var table = new Wp.Table(tblPr, new Wp.TableGrid(widest.Select(c => new Wp.GridColumn { Width = Width(c, widest.Count).ToString(CultureInfo.InvariantCulture) })));
				foreach (var row in t.Rows)
				{
					var tr = new Wp.TableRow();
					foreach (CellModel c in row)
					{
						var tcPr = new Wp.TableCellProperties(new Wp.TableCellWidth { Width = Width(c, row.Count).ToString(CultureInfo.InvariantCulture), Type = Wp.TableWidthUnitValues.Dxa });
						if (!c.BackgroundColor.IsEmpty) tcPr.Append(new Wp.Shading { Val = Wp.ShadingPatternValues.Clear, Fill = (c.BackgroundColor.ToArgb() & 0xFFFFFF).ToString("X6") });
						tcPr.Append(new Wp.TableCellVerticalAlignment { Val = new[] { Wp.TableVerticalAlignmentValues.Top, Wp.TableVerticalAlignmentValues.Center, Wp.TableVerticalAlignmentValues.Bottom }[Math.Max(0, Math.Min(2, c.VerticalAlignment))] });
						tr.Append(new Wp.TableCell(new OpenXmlElement[] { tcPr }.Concat(DocxBlocks(m, c.Start, c.Mark + 1))));
					}
					table.Append(tr);
				}
				list.Add(table);
			});
			return list;
		}

		/// <summary>Reads a .docx body: paragraphs with their runs' formats, and tables, nested ones too.</summary>
		internal static void ReadDocx(RichModel m, byte[] data)
		{
			m.Clear();
			using var doc = WordprocessingDocument.Open(new MemoryStream(data), false);
			Wp.Body body = doc.MainDocumentPart?.Document?.Body;
			if (body == null) return;
			var text = new StringBuilder();
			var chars = new List<CharFormat>();
			var paras = new List<ParaFormat>();
			var tables = new List<TableModel>();
			var cellMarks = new HashSet<int>();
			CharFormat last = m.DefaultChar.Clone();
			void Mark(ParaFormat pf) { text.Append(RichModel.ParagraphMark); chars.Add(last); paras.Add(pf); }
			bool On(Wp.OnOffType x) => x != null && (x.Val == null || x.Val.Value);

			void Read(IEnumerable<OpenXmlElement> blocks)
			{
				foreach (OpenXmlElement e in blocks)
				{
					if (e is Wp.Paragraph p)
					{
						// Only a paragraph's alignment is read here; its indents, spacing, style
						// and numbering are not, and neither are the document's pictures, field
						// codes, bookmarks, headers and footers, unlike DevExpress.
						var pf = m.DefaultPara.Clone();
						string jc = p.ParagraphProperties?.Justification?.Val?.InnerText;
						pf.Alignment = jc == "right" || jc == "end" ? 1 : jc == "center" ? 2 : jc == "both" ? 3 : 0;
						foreach (Wp.Run r in p.Descendants<Wp.Run>().Where(r => r.Ancestors<Wp.Paragraph>().First() == p))
						{
							var cf = m.DefaultChar.Clone();
							Wp.RunProperties rPr = r.RunProperties;
							if (rPr != null)
							{
								cf.Bold = On(rPr.Bold); cf.Italic = On(rPr.Italic); cf.Strikeout = On(rPr.Strike);
								cf.Underline = rPr.Underline != null && rPr.Underline.Val?.InnerText != "none";
								if (float.TryParse(rPr.FontSize?.Val?.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out float sz)) cf.FontSize = sz / 2f;
								cf.FontName = rPr.RunFonts?.Ascii?.Value ?? cf.FontName;
								string col = rPr.Color?.Val?.Value;
								if (col != null && col != "auto" && int.TryParse(col, NumberStyles.HexNumber, null, out int rgb)) cf.ForeColor = Color.FromArgb(255, Color.FromArgb(rgb));
								string va = rPr.VerticalTextAlignment?.Val?.InnerText;
								cf.Superscript = va == "superscript"; cf.Subscript = va == "subscript";
							}
							foreach (OpenXmlElement x in r.Elements())
							{
								string s = x is Wp.Text t ? t.Text : x is Wp.TabChar ? "\t" : x is Wp.Break || x is Wp.CarriageReturn ? RichModel.LineBreak.ToString() : "";
								foreach (char c in s) { text.Append(c); chars.Add(cf); }
							}
							last = cf;
						}
						Mark(pf);
					}
					else if (e is Wp.Table tbl)
					{
						// Cell widths are not read from the .docx here, so these tables get the
						// default widths when they are written again.
						var tm = new TableModel();
						var borders = tbl.GetFirstChild<Wp.TableProperties>()?.TableBorders;
						if (borders != null) tm.Borders = borders.ChildElements.OfType<Wp.BorderType>().Any(b => b.Val != null && b.Val.InnerText != "none" && b.Val.InnerText != "nil");
						foreach (Wp.TableRow tr in tbl.Elements<Wp.TableRow>())
						{
							var row = new List<CellModel>();
							foreach (Wp.TableCell tc in tr.Elements<Wp.TableCell>())
							{
								int start = text.Length;
								Read(tc.Elements());
								// a cell ends with a paragraph of its own, also after a table in it
								if (text.Length == start || cellMarks.Contains(text.Length - 1)) Mark(m.DefaultPara.Clone());
								cellMarks.Add(text.Length - 1);
								string va = tc.TableCellProperties?.TableCellVerticalAlignment?.Val?.InnerText;
								string fill = tc.TableCellProperties?.Shading?.Fill?.Value;
								var cell = new CellModel { Start = start, Mark = text.Length - 1, VerticalAlignment = va == "center" ? 1 : va == "bottom" ? 2 : 0 };
								if (fill != null && fill != "auto" && int.TryParse(fill, NumberStyles.HexNumber, null, out int bg)) cell.BackgroundColor = Color.FromArgb(255, Color.FromArgb(bg));
								row.Add(cell);
							}
							if (row.Count > 0) tm.Rows.Add(row);
						}
						if (tm.Rows.Count > 0) tables.Add(tm);
					}
				}
			}

			Read(body.Elements());
			// the document ends with a paragraph outside any table
			if (text.Length == 0 || cellMarks.Contains(text.Length - 1)) Mark(m.DefaultPara.Clone());
			m.Text.Clear().Append(text);
			m.Chars.Clear(); m.Chars.AddRange(chars);
			m.Paras.Clear(); m.Paras.AddRange(paras);
			m.Tables.AddRange(tables);
			m.OnChanged();
		}
	}
}
