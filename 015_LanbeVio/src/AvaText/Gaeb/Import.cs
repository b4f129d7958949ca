/*
 * Turns GAEB text content (spans, paragraphs, lists, tables, images, text complements and nested
 * texts) into a node tree and, on request, into the internal LargeString format. Each public
 * ToTree overload hands its text's style, text width and content to a fresh Import instance.
 * Convert builds a WriterTree with a default paragraph style, walks the content recursively
 * through AddTextContent, and then reshapes the tree in MakeKompatibel according to ParseParams.
 * Style attribute strings are parsed into a StyleMap and mapped onto font, paragraph, table, row
 * and cell styles. The ToInternal overloads serialize the tree in minimal format, and three of
 * them also return the Luecke list read from the tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanbeVio.AvaText.Tree;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using static LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent;
using Table = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.Table;
using TableRow = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.TableRow;
using TableCell = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.TableCell;
using Softbreak = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.Softbreak;
using Pagebreak = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.Pagebreak;
using Div = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.Div;
using Paragraph = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.Paragraph;
using ListEntry = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.ListEntry;
using OrderedList = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.OrderedList;
using UnorderedList = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.UnorderedList;
using Image = LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent.Image;
using Attachment = LanbeVio.FileOperations.Dtr.Gaeb.Def.Attachment;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.AvaText.Gaeb
{
	/// <summary>
	/// Holds the state of one conversion: the tree builder, the Luecke counter, the image counter
	/// and the graphics container; instances are created only by the private ToTree, one per call.
	/// </summary>
	public class Import
	{
		/// <summary>
		/// Reduces styles in compatibility mode when FilterStyles.Filter runs over the tree: fonts
		/// keep only bold, italic, underline and sub/superscript, and tables and cells keep only
		/// percent widths, alignment, spans and a border flag.
		/// </summary>
		public class StyleFilterGaeb : IStyleFilter
		{
			public FontStyle Filter(FontStyle style)
			{
				if(style != null)
				{
					// Overline and strikethrough are cleared, and size, family and both colours
					// are dropped, so only the remaining format flags reach the tree.
					style.fontformat.Clear(FontFormat.Format.Overline);
					style.fontformat.Clear(FontFormat.Format.Strikethrough);
					style.fontsize = null;
					style.fontfamily = null;
					style.color = style.background = System.Drawing.Color.Empty;
				}
				return style;
			}

			public ParagraphStyle Filter(ParagraphStyle style)
			{
				// not used
				return null;
			}

			public TableRowStyle Filter(TableRowStyle style)
			{
				// not used
				return null;
			}

			/// <summary>
			/// Builds a new cell style from the allowed fields and returns null when none of them
			/// is set, so the node ends up with no style at all.
			/// </summary>
			public TableCellStyle Filter(TableCellStyle style)
			{
				if (style != null)
				{
					var newStyle = new TableCellStyle();
					// Only percent widths are carried over, e.g. "50%" stays while an absolute
					// length is dropped.
					if (style.width != null && style.width.Value.Unit == FormatLength.Units.percent)
					{
						newStyle.width = style.width;
					}
					newStyle.horizalign = style.horizalign;
					newStyle.vertalign = style.vertalign;
					newStyle.colspan = style.colspan;
					newStyle.rowspan = style.rowspan;
					style = TableCellStyle.IsEmpty(newStyle) ? null : newStyle;
				}
				return style;
			}

			public TableStyle Filter(TableStyle style)
			{
				if (style != null)
				{
					var newStyle = new TableStyle();
					if (style.width != null && style.width.Value.Unit == FormatLength.Units.percent)
					{
						newStyle.width = style.width;
					}
					// Any border width collapses to on or off: a table with border 3 ends up with
					// border 1, and one without a border gets 0.
					newStyle.SetBorder(style.HasBorder() ? 1 : 0);
					style = TableStyle.IsEmpty(newStyle) ? null : newStyle;
				}
				return style;
			}

			public void FilterImage(ImageAttributes img)
			{
				// not used
			}
		}

		private readonly ParseParams _pp;
		private readonly string _grafikenPath;
		/// <summary>
		/// Created anew by CreateTreeBuilder at the start of each Convert; every Add method writes
		/// through it.
		/// </summary>
		private WriterTree _tb;
		/// <summary>
		/// Running Luecke number; Convert resets it to 1, and each text complement takes the
		/// current value and then increments it, in document order.
		/// </summary>
		private int _lueckenNummer;
		/// <summary>
		/// Not reset in Convert, so it starts at 0 for each new instance and is incremented once
		/// after each image is emitted.
		/// </summary>
		private int _imageId;
		/// <summary>
		/// When null, AddImage emits nothing, so images are dropped for overloads that pass no
		/// graphics container.
		/// </summary>
		private ImageHandler.GraphicsContainer _graphics;

		private Import(ParseParams pp)
		{
			_pp = pp;
			// Computed once per instance; the folder itself is only created by AddImage when the
			// first image is written.
			_grafikenPath = Path.Combine(Globals.PathWork, "Grafik");
		}

		private void CreateTreeBuilder()
		{
			_tb = new WriterTree(_pp);
		}

		/// <summary>
		/// Compatibility mode completes the tree, dissolves Region nodes, removes page breaks, tab
		/// stops and attachments, changes node types and strips styles, in that order. Without
		/// compatibility mode and without mixed content, loose nodes go into paragraphs, and when
		/// any top-level Region remains, top-level paragraphs that hold only a Luecke are replaced
		/// by that Luecke.
		/// </summary>
		private Node MakeKompatibel(Node root)
		{
			if (_pp.CompatibilityMode)
			{
				// ExplodeNodes is active, 'cause there are old A2D importer out there, which behaves strange in case
				// there luecke left in paragraph nodes. When the old importer is unchanged, it would be fine to
				// remove the regiones instead, but if we want ExplodeNode to false, we need to change the old
				// A2D once more.

				Traverser.Vervollstaendige(root);
				// Regions are dissolved before the node types change and before FilterStyles runs,
				// so both later steps see the tree without Region nodes.
				Node.ExplodeNodes(root, Node.NodeType.Region);
				root = Node.RemoveNodes(root, Node.NodeType.Pagebreak, Node.NodeType.TabStop, Node.NodeType.Attachment);
				root = TreeA2063.ChangeNodeTypes(root);
				// Runs after ChangeNodeTypes, so the filter sees the changed node types.
				FilterStyles.Filter(root, new StyleFilterGaeb());
				if (_pp.AllowMixedContent == false)
				{
					// in compatibility mode and when no mixed content is set,
					// any luecke will be surrounded by an paragraph.
					// But this leads to unwanted entry points for the old
					// position version. Becaused we have changed the regions already
					// to paragraphs, we can simply free any text out of
					// paragraph into a "mixed" text
					Node.FreeNodesToParagraph(root);
				}
			}
			else if (_pp.AllowMixedContent == false)
			{
				// Only the root's direct children are checked; a Region deeper in the tree does
				// not start the repair.
				bool needRepair = false;

				Node.FreeNodesToParagraph(root, true);

				if (root != null)
				{
					// are there some regions in the tree
					foreach (var n in root.Children)
					{
						if (n.Type == Node.NodeType.Region)
						{
							needRepair = true;
							break; // found --> start repair
						}
					}
					if (needRepair)
					{
						// Children are replaced in place and the count stays the same, so indexing
						// by i stays valid. Example: root [Region, Paragraph[Luecke 1],
						// Paragraph[Span, Luecke 2]] becomes [Region, Luecke 1, Paragraph[Span,
						// Luecke 2]].
						for (var i = 0; i < root.Children.Count; i++)
						{
							var n = root.Children[i];
							if (n.Type == Node.NodeType.Paragraph)
							{
								var ch = n.Children;
								if (ch.Count == 1 && ch[0].Type == Node.NodeType.Luecke)
								{
									// in case the paragraph has only one node that is the lueck
									// we simply remove the paragraph
									root.Children[i] = n.Children[0]; // node don't need to know their parents
								}
							}
						}
					}
				}
			}
			return root;
		}

		/// <summary>
		/// CreateTreeBuilder has to run before DefaultStyle and AddTextContent because both write
		/// to _tb. The default style comes from the outer style attribute and text width, and it is
		/// null when neither sets anything.
		/// </summary>
		private Node Convert(string style, TextContent.TextWidth textWidth, List<TextContent> content, ImageHandler.GraphicsContainer graphics)
		{
			_lueckenNummer = 1;
			_graphics = graphics;
			CreateTreeBuilder();
			var ps = GetParagraphStyle(style, textWidth);
			_tb.DefaultStyle(ps);
			AddTextContent(content);
			var node = _tb.GetRoot();
			node = MakeKompatibel(node);
			return node;
		}

		/// <summary>
		/// Values are compared case-insensitively; an unknown font-style or font-weight value
		/// leaves that flag as it was. Also fills paragraph, table, row and cell styles through
		/// GetParagraphStyle, which passes them in as FontStyle.
		/// </summary>
		private static void GetFontStyle(FontStyle fs, Helper.StyleMap styleMap)
		{
			if (styleMap.IsEmpty() == false)
			{
				string str;
				if ((str = styleMap.FindEntry("font-style")) != null)
				{
					if (Helper.CompareNoCase(str, "normal") == 0)
						fs.fontformat.Set(FontFormat.Format.Italic, false);
					else if (Helper.CompareNoCase(str, "italic") == 0)
						fs.fontformat.Set(FontFormat.Format.Italic, true);
				}
				if ((str = styleMap.FindEntry("font-weight")) != null)
				{
					if (Helper.CompareNoCase(str, "normal") == 0)
						fs.fontformat.Set(FontFormat.Format.Bold, false);
					else if (Helper.CompareNoCase(str, "bold") == 0)
						fs.fontformat.Set(FontFormat.Format.Bold, true);
				}
				// Several text-decoration entries are applied in list order: ["underline",
				// "line-through"] sets both, and a later "none" clears underline, overline and
				// strikethrough set by earlier entries.
				var strlist = styleMap.FindEntries("text-decoration");
				if (strlist != null)
				{
					foreach (var s in strlist)
					{
						if (Helper.CompareNoCase(s, "none") == 0)
						{
							fs.fontformat.Set(FontFormat.Format.Underline, false);
							fs.fontformat.Set(FontFormat.Format.Overline, false);
							fs.fontformat.Set(FontFormat.Format.Strikethrough, false);
						}
						else if (Helper.CompareNoCase(s, "underline") == 0)
							fs.fontformat.Set(FontFormat.Format.Underline, true);
						else if (Helper.CompareNoCase(s, "overline") == 0)
							fs.fontformat.Set(FontFormat.Format.Overline, true);
						else if (Helper.CompareNoCase(s, "line-through") == 0)
							fs.fontformat.Set(FontFormat.Format.Strikethrough, true);
					}
				}
				if ((str = styleMap.FindEntry("vertical-align")) != null)
				{
					if (Helper.CompareNoCase(str, "super") == 0)
						fs.fontformat.Set(FontFormat.Format.Superscript, true);
					else if (Helper.CompareNoCase(str, "sub") == 0)
						fs.fontformat.Set(FontFormat.Format.Subscript, true);
					else // normal
					{
						fs.fontformat.Set(FontFormat.Format.Superscript, false);
						fs.fontformat.Set(FontFormat.Format.Subscript, false);
					}
				}

				// Keywords map to fixed sizes; anything else, including "larger", is parsed by
				// FontSize.FromString, e.g. "12pt".
				if ((str = styleMap.FindEntry("font-size")) != null)
				{
					FontSize.Type? type = null;
					if (Helper.CompareNoCase(str, "xx-small") == 0) type = FontSize.Type.xx_small;
					else if (Helper.CompareNoCase(str, "x-small") == 0) type = FontSize.Type.x_small;
					else if (Helper.CompareNoCase(str, "small") == 0) type = FontSize.Type.small;
					else if (Helper.CompareNoCase(str, "medium") == 0) type = FontSize.Type.medium;
					else if (Helper.CompareNoCase(str, "large") == 0) type = FontSize.Type.large;
					else if (Helper.CompareNoCase(str, "x-large") == 0) type = FontSize.Type.x_large;
					else if (Helper.CompareNoCase(str, "xx-large") == 0) type = FontSize.Type.xx_large;
					else if (Helper.CompareNoCase(str, "smaller") == 0) type = FontSize.Type.smaller;
					// not supported: larger
					fs.fontsize = type != null ? new FontSize(type.Value) : FontSize.FromString(str);
				}

				// These three are assigned whatever the lookups return, with no check on whether
				// the key is present.
				fs.fontfamily = styleMap.FindEntry("font-family");
				fs.color = styleMap.GetColor("color");
				fs.background = styleMap.GetColor("background");
			}
		}

		/// <summary>
		/// Returns null instead of an empty style, so a span with no usable style gets no font
		/// style.
		/// </summary>
		private static FontStyle GetFontStyle(Helper.StyleMap styleMap)
		{
			var fs = new FontStyle();
			GetFontStyle(fs, styleMap);
			return fs.IsEmpty() ? null : fs;
		}

		/// <summary>
		/// Never returns null: a value other than left, center, right or justify gives AlignLeft.
		/// </summary>
		private static CellAlign? MapHorizontalAlign(string str)
		{
			if (Helper.CompareNoCase(str, "left") == 0)
				return CellAlign.AlignLeft;
			else if (Helper.CompareNoCase(str, "center") == 0)
				return CellAlign.AlignCenter;
			else if (Helper.CompareNoCase(str, "right") == 0)
				return CellAlign.AlignRight;
			else if (Helper.CompareNoCase(str, "justify") == 0)
				return CellAlign.AlignJustify;
			return CellAlign.AlignLeft;
		}

		private static List<ParagraphStyle.TabStop> TabStopsFromString(string str)
		{
			if(string.IsNullOrEmpty(str))
				return null;
			return null;
		}

		/// <summary>
		/// Reads the font properties first, then alignment, text width, margins, border, line
		/// height, indent and tab settings. The key for the text width is "textWidth". Margin and
		/// border are stored only when at least one of their parts is set.
		/// </summary>
		private static void GetParagraphStyle(ParagraphStyle ps, Helper.StyleMap styleMap)
		{
			if (styleMap.IsEmpty() == false)
			{
				GetFontStyle(ps, styleMap); // inherit from FontStyle
				string str;
				if ((str = styleMap.FindEntry("text-align")) != null)
				{
					ps.align = MapHorizontalAlign(str);
				}
				if ((str = styleMap.FindEntry("textWidth")) != null)
				{
					ps.textwidth = FormatLength.FromString(str);
				}
				var margin = new Margin
				{
					left = styleMap.GetLength("margin-left"),
					right = styleMap.GetLength("margin-right"),
					top = styleMap.GetLength("margin-top"),
					bottom = styleMap.GetLength("margin-bottom")
				};
				if (Margin.IsNullOrEmpty(margin) == false)
				{
					ps.margin = margin;
				}
				var border = new Border();
				if ((str = styleMap.FindEntry("border-style")) != null)
				{
					border.style = Helper.BorderStyleFromString(str);
				}
				border.left = styleMap.GetInt("border-left");
				border.right = styleMap.GetInt("border-right");
				border.top = styleMap.GetInt("border-top");
				border.bottom = styleMap.GetInt("border-bottom");
				if (Border.IsEmpty(border) == false)
				{
					ps.border = border;
				}
				ps.lineheight = styleMap.GetLength("line-height");
				ps.textindent = styleMap.GetLength("text-indent");
				ps.defaulttab = styleMap.GetLength("tab-interval");
				if ((str = styleMap.FindEntry("tab-stops")) != null)
				{
					ps.tabstops = TabStopsFromString(str);
				}
			}
		}

		/// <summary>
		/// A textWidth passed in overrides any width found in the style map; the result is null
		/// when nothing was set.
		/// </summary>
		private static ParagraphStyle GetParagraphStyle(Helper.StyleMap styleMap,
			        FormatLength? textWidth = null)
		{
			var ps = new ParagraphStyle();
			GetParagraphStyle(ps, styleMap);
			if(textWidth != null)
			{
				ps.textwidth = textWidth;
			}
			return ps.IsEmpty() ? null : ps;
		}

		/// <summary>
		/// The text width element holds its width as a string, which FormatLength.FromString parses
		/// before it is passed on.
		/// </summary>
		private static ParagraphStyle GetParagraphStyle(string attStyle, TextContent.TextWidth textWidth = null)
		{
			FormatLength? twLength = null;
			if(textWidth != null)
			{
				twLength = FormatLength.FromString(textWidth.width);
			}
			return GetParagraphStyle(FromAttStyle(attStyle), twLength);
		}

		private static Helper.StyleMap FromAttStyle(string attStyle)
		{
			Helper.StyleMap map;
			map = new Helper.StyleMap(attStyle);
			return map;
		}

		/// <summary>
		/// Each of these three mappers returns null for a null or unmatched value, so the alignment
		/// stays unset instead of taking a default; table alignment has no justify case.
		/// </summary>
		private static CellAlign? MapTableAlign(AttAlignTable? align)
		{
			if(align == AttAlignTable.left)
				return CellAlign.AlignLeft;
			if(align == AttAlignTable.center)
				return CellAlign.AlignCenter;
			if(align == AttAlignTable.right)
				return CellAlign.AlignRight;
			return null;
		}

		private static CellAlign? MapTableHorizontalAlign(AttAlign? align)
		{
			if(align == AttAlign.left)
				return CellAlign.AlignLeft;
			if(align == AttAlign.center)
				return CellAlign.AlignCenter;
			if(align == AttAlign.right)
				return CellAlign.AlignRight;
			if(align == AttAlign.justify)
				return CellAlign.AlignJustify;
			return null;
		}

		private static CellAlign? MapTableVertAlign(AttValign? valign)
		{
			if(valign == AttValign.bottom)
				return CellAlign.AlignBottom;
			if(valign == AttValign.middle)
				return CellAlign.AlignVCenter;
			if(valign == AttValign.top)
				return CellAlign.AlignTop;
			return null;
		}

		/// <summary>
		/// The table's style string supplies paragraph and font properties, and the align, border,
		/// width and cellpadding attributes are laid over them. The border is set only when the
		/// attribute is present.
		/// </summary>
		private static TableStyle GetTableStyle(Table table)
		{
			var ts = new TableStyle();
			var map = FromAttStyle(table.style);
			GetParagraphStyle(ts, map);
			ts.align = MapTableAlign(table.align);
			if(table.border != null)
			{
				ts.SetBorder(table.border.Value);
			}
			ts.width = table.width;
			ts.cellpadding = table.cellpadding;
			return ts.IsEmpty() ? null : ts;
		}

		private static TableRowStyle GetTableRowStyle(TableRow row)
		{
			var trs = new TableRowStyle();
			var map = FromAttStyle(row.style);
			GetParagraphStyle(trs, map);
			trs.horizalign = MapTableHorizontalAlign(row.align);
			trs.vertalign = MapTableVertAlign(row.valign);
			return trs.IsEmpty() ? null : trs;
		}

		/// <summary>
		/// The cell width is read from the "width" key of the style string. Header cells pass null
		/// for both spans.
		/// </summary>
		private static TableCellStyle GetTableCellStyle(string attStyle, AttAlign? align,
			  AttValign? valign, int? colspan, int? rowSpan)
		{
			var tcs = new TableCellStyle();
			var map = FromAttStyle(attStyle);
			GetParagraphStyle(tcs, map);
			tcs.width = map.GetLength("width");
			tcs.horizalign = MapTableHorizontalAlign(align);
			tcs.vertalign = MapTableVertAlign(valign);
			tcs.colspan = colspan;
			tcs.rowspan = rowSpan;
			return tcs.IsEmpty() ? null : tcs;
		}

		/// <summary>
		/// A span's style string yields only a font style, and its text is written inside the span.
		/// </summary>
		private void AddSpan(Span span)
		{
			var fontStyle = GetFontStyle(FromAttStyle(span.style));
			_tb.BeginSpan(fontStyle);
			_tb.Text(span.text);
			_tb.EndSpan();
		}

		private void AddSoftBreak(Softbreak sb)
		{
			if(sb != null)
			{
				_tb.SoftBreak();
			}
		}

		private void AddDiv(Div div)
		{
			_tb.Text("");
		}

		/// <summary>
		/// Paragraphs, list entries, table cells and headers all recurse into AddTextContent
		/// between their Begin and End calls, so nested content lands inside the open element.
		/// </summary>
		private void AddParagraph(Paragraph p)
		{
			var style = GetParagraphStyle(FromAttStyle(p.style));
			_tb.BeginParagraph(style);
			AddTextContent(p.content);
			_tb.EndParagraph();
		}

		/// <summary>
		/// Lists get a paragraph style from their style string; a null entry list gives an empty
		/// list that is still opened and closed.
		/// </summary>
		private void AddList(bool ordered, string attStyle, int? start, List<ListEntry> entries)
		{
			_ = start; // ordered list start at ...
			var style = GetParagraphStyle(FromAttStyle(attStyle));
			_tb.BeginList(ordered, style);
			if (entries != null)
			{
				foreach (var le in entries)
				{
					AddListEntry(le);
				}
			}
			_tb.EndList(ordered);
		}

		private void AddOrderedList(OrderedList list)
		{
			AddList(true, list.style, list.start, list.entries);
		}

		private void AddUnorderedList(UnorderedList list)
		{
			AddList(false, list.style, null, list.entries);
		}

		private void AddListEntry(ListEntry entry)
		{
			var style = GetParagraphStyle(FromAttStyle(entry.style));
			_tb.BeginListEntry(style);
			AddTextContent(entry.content);
			_tb.EndListEntry();
		}

		/// <summary>
		/// Rows come from listRow; a null listRow gives an empty table.
		/// </summary>
		private void AddTable(Table table)
		{
			var style = GetTableStyle(table);
			_tb.BeginTable(style);
			if (table.listRow != null)
			{
				foreach (var row in table.listRow)
				{
					AddTableRow(row);
				}
			}
			_tb.EndTable();
		}

		/// <summary>
		/// A row's cells are TextContent items, so cells and headers go through the same dispatch
		/// in AddTextContent.
		/// </summary>
		private void AddTableRow(TableRow row)
		{
			var style = GetTableRowStyle(row);
			_tb.BeginTableRow(style);
			AddTextContent(row.cells);
			_tb.EndTableRow();
		}

		private void AddTableHeader(TableHeader header)
		{
			var style = GetTableCellStyle(header.style, header.align, header.valign, null, null);
			// th are just th, no add-on colspan or rowspan.
			_tb.BeginTableCellHeading(style);
			AddTextContent(header.content);
			_tb.EndTableCellHeading();
		}

		private void AddTableCell(TableCell cell)
		{
			var style = GetTableCellStyle(cell.style, cell.align, cell.valign, cell.colspan, cell.rowspan);
			_tb.BeginTableCell(style);
			AddTextContent(cell.content);
			_tb.EndTableCell();
		}

		/// <summary>
		/// Decodes the image bytes, saves them under a new GUID file name in the Grafik folder and
		/// emits ImageAttributes with a size in millimetres. A MIME type other than gif, png or
		/// jpeg keeps Format None and gives a file name with no extension.
		/// </summary>
		private void AddImage(Image image)
		{
			if (_graphics != null)
			{
				var grafikElement = new GrafikElementA2063()
				{
					Bezeichnung = image.name,
					Format = GrafikElementA2063.GrafikFormat.None
				};
				if (image.type != null)
				{
					grafikElement.Format = (image.type.Value) switch
					{
						Image.Type.image_gif => GrafikElementA2063.GrafikFormat.Gif,
						Image.Type.image_png => GrafikElementA2063.GrafikFormat.Png,
						Image.Type.image_jpeg => GrafikElementA2063.GrafikFormat.Jpeg,
						_ => grafikElement.Format
					};
				}
				// A new GUID for each image keeps file names from colliding within the folder.
				grafikElement.Id = new GrafikIdA2063(Guid.NewGuid());
				grafikElement.Daten = image.buffer;

				string fileEndig = grafikElement.Format switch
				{
					GrafikElementA2063.GrafikFormat.Gif => ".gif",
					GrafikElementA2063.GrafikFormat.Jpeg => ".jpg",
					GrafikElementA2063.GrafikFormat.Png => ".png",
					_ => string.Empty
				};

				if (!Directory.Exists(_grafikenPath))
				{
					Directory.CreateDirectory(_grafikenPath);
				}

				grafikElement.Path = Path.Combine(_grafikenPath, grafikElement.Id.ToString() + fileEndig);

				using (var ms = new MemoryStream(grafikElement.Daten, false))
				{
					var img = System.Drawing.Image.FromStream(ms);
					img.Save(grafikElement.Path);

					var widthPixel = img.Width;
					var heightPixel = img.Height;
					// With a given width, the factor width.Value / img.Width scales both pixel
					// dimensions, so the height follows the width and the aspect ratio is kept.
					if (image.width is {} width)
					{
						var scaleFactor = width.Value / img.Width;
						widthPixel = (int)(img.Width * scaleFactor);
						heightPixel = (int)(img.Height * scaleFactor);
					}

					var horizonalResolution = img.HorizontalResolution;
					var verticalResolution = img.VerticalResolution;
					// Pixels convert to millimetres through the image's DPI, and the result is
					// truncated: 200 px at 96 dpi gives 200 / 96 × 25.4 ≈ 52.9, which becomes 52
					// mm.
					var widthMm = widthPixel / horizonalResolution * 25.4f;
					var heightMm = heightPixel / verticalResolution * 25.4f;

					var imgInfo = new ImageAttributes(this._imageId, grafikElement.Path, (int)widthMm, (int)heightMm, ImageAlignment.Left);
					// Center and right are mapped; any other alignment, including justify, stays
					// Left.
					if(image.align != null)
					{
						imgInfo.Alignment = image.align.Value switch
						{
							AttAlign.center => ImageAlignment.Center,
							AttAlign.right => ImageAlignment.Right,
							_ => imgInfo.Alignment
						};
					}
					_tb.Image(imgInfo);
					this._imageId++;
				}
			}
		}

		private void AddPageBreak(Pagebreak pb)
		{
			if(pb != null)
			{
				_tb.PageBreak();
			}
		}

		/// <summary>
		/// A text complement becomes a Luecke: kind post gives type Bl, and any other kind,
		/// including none, gives Al. Caption, body and tail content are written in that order
		/// between BeginLuecke and EndLuecke, which both get the same LueckeData.
		/// </summary>
		private void AddTextComplement(TextComplement tc)
		{
			var lueckenType = LueckenType.Al;
			if (tc.kind is AttKind.post)
			{
				lueckenType = LueckenType.Bl;
			}
			// Post-increment, so the first complement of a conversion gets number 1, the next 2,
			// and so on.
			var lueckenData = new LueckeData(lueckenType, _lueckenNummer++);
			_tb.BeginLuecke(lueckenData);
			if (tc.complcaption != null)
			{
				AddTextContent(tc.complcaption.content);
			}
			if (tc.complbody != null)
			{
				AddTextContent(tc.complbody.content);
			}
			if (tc.compltail != null)
			{
				AddTextContent(tc.compltail.content);
			}
			_tb.EndLuecke(lueckenData);
		}

		private void AddAttachment(Attachment att)
		{
			// An attachment with a null or empty reference adds nothing.
			if(!(string.IsNullOrEmpty(att.attachment)))
			{
				_tb.Attachment(new AttachmentData(att.attachment));
			}
		}

		/// <summary>
		/// Nested MLText and FText become Region nodes with their own paragraph style; in
		/// compatibility mode MakeKompatibel dissolves them again.
		/// </summary>
		private void AddMlText(MLText mt)
		{
			var style = GetParagraphStyle(mt.style, mt.textwidth);
			_tb.BeginRegion(style);
			AddTextContent(mt.content);
			_tb.EndRegion();
		}

		private void AddFText(FText ft)
		{
			var style = GetParagraphStyle(ft.style, ft.textwidth);
			_tb.BeginRegion(style);
			AddTextContent(ft.content);
			_tb.EndRegion();
		}

		/// <summary>
		/// Null lists and null items are skipped. For each item the type checks are tried in order
		/// and the first match picks the handler; an item that matches none adds nothing. FText and
		/// FTextTC both go to AddFText.
		/// </summary>
		private void AddTextContent(List<TextContent> content)
		{
			if (content != null)
			{
				foreach (var tc in content)
				{
					if(tc != null)
					{
						var type = tc.GetType();
						if(type.IsAssignableFrom(typeof(Span)))
							AddSpan((Span)tc);
						else if(type.IsAssignableFrom(typeof(Softbreak)))
							AddSoftBreak((Softbreak)tc);
						else if(type.IsAssignableFrom(typeof(Div)))
							AddDiv((Div)tc);
						else if(type.IsAssignableFrom(typeof(Paragraph)))
							AddParagraph((Paragraph)tc);
						else if (type.IsAssignableFrom(typeof(OrderedList)))
							AddOrderedList((OrderedList)tc);
						else if (type.IsAssignableFrom(typeof(UnorderedList)))
							AddUnorderedList((UnorderedList)tc);
						else if (type.IsAssignableFrom(typeof(ListEntry)))
							AddListEntry((ListEntry)tc);
						else if (type.IsAssignableFrom(typeof(Table)))
							AddTable((Table)tc);
						else if (type.IsAssignableFrom(typeof(TableRow)))
							AddTableRow((TableRow)tc);
						else if (type.IsAssignableFrom(typeof(TableHeader)))
							AddTableHeader((TableHeader)tc);
						else if (type.IsAssignableFrom(typeof(TableCell)))
							AddTableCell((TableCell)tc);
						else if (type.IsAssignableFrom(typeof(Image)))
							AddImage((Image)tc);
						else if (type.IsAssignableFrom(typeof(Pagebreak)))
							AddPageBreak((Pagebreak)tc);
						else if(type.IsAssignableFrom(typeof(TextComplement)))
							AddTextComplement((TextComplement)tc);
						else if(type.IsAssignableFrom(typeof(Attachment)))
							AddAttachment((Attachment)tc);
						else if(type.IsAssignableFrom(typeof(MLText)))
							AddMlText((MLText)tc);
						else if(type.IsAssignableFrom(typeof(FText)) || type.IsAssignableFrom(typeof(FTextTC)))
							AddFText((FText)tc);
					}
				}
			}
		}

		/// <summary>
		/// A new instance for each call keeps the counters and the builder from carrying over
		/// between conversions.
		/// </summary>
		private static Node ToTree(string style, TextContent.TextWidth textWidth,
			List<TextContent> content, ImageHandler.GraphicsContainer graphics, ParseParams pp)
		{
			var import = new Import(pp);
			return import.Convert(style, textWidth, content, graphics);
		}

		/// <summary>
		/// PMLText and MLText pass no graphics container, so any images in them are dropped;
		/// PMLText has no text width either.
		/// </summary>
		public static Node ToTree(PMLText text, ParseParams pp)
		{
			if (text != null)
			{
				return ToTree(text.style, null, text.content, null, pp);
			}
			return null;
		}

		public static Node ToTree(MLText text, ParseParams pp)
		{
			if (text != null)
			{
				return ToTree(text.style, text.textwidth, text.content, null, pp);
			}
			return null;
		}

		public static Node ToTree(FText text, ParseParams pp, ImageHandler.GraphicsContainer graphics)
		{
			if (text != null)
			{
				return ToTree(text.style, text.textwidth, text.content, graphics, pp);
			}
			return null;
		}

		public static Node ToTree(FTextTC text, ParseParams pp, ImageHandler.GraphicsContainer graphics)
		{
			if (text != null)
			{
				return ToTree(text.style, text.textwidth, text.content, graphics, pp);
			}
			return null;
		}

		/// <summary>
		/// BoQText and OutlTxt take their style from attstyle and pass no text width.
		/// </summary>
		public static Node ToTree(BoQText text, ParseParams pp, ImageHandler.GraphicsContainer graphics)
		{
			if (text != null)
			{
				return ToTree(text.attstyle, null, text.content, graphics, pp);
			}
			return null;
		}

		public static Node ToTree(OutlTxt text, ParseParams pp, ImageHandler.GraphicsContainer graphics)
		{
			if (text != null)
			{
				return ToTree(text.attstyle, null, text.content, graphics, pp);
			}
			return null;
		}

		/// <summary>
		/// A null text gives a null tree, and then null is returned; otherwise the tree is
		/// serialized in minimal format.
		/// </summary>
		public static LargeString ToInternal(PMLText text, ParseParams pp)
		{
			var root = ToTree(text, pp);
			if (root != null)
			{
				return (LargeString)Global.TreeToInternal(root, pp, Traverser.FormatMode.Minimal);
			}
			return null;
			
		}

		public static LargeString ToInternal(MLText text, ParseParams pp)
		{
			var root = ToTree(text, pp);
			if (root != null)
			{
				return (LargeString)Global.TreeToInternal(root, pp, Traverser.FormatMode.Minimal);
			}
			return null;
		}

		public static LargeString ToInternal(FText text, ParseParams pp, ImageHandler.GraphicsContainer graphics = null)
		{
			var root = ToTree(text, pp, graphics);
			if (root != null)
			{
				return (LargeString)Global.TreeToInternal(root, pp, Traverser.FormatMode.Minimal);
			}
			return null;
		}

		/// <summary>
		/// listLuecke is set to null first so it has a value on every return; when a tree exists,
		/// the Luecke list is read from it before it is serialized.
		/// </summary>
		public static LargeString ToInternal(FTextTC text, ParseParams pp, ImageHandler.GraphicsContainer graphics,
			        out PositionslueckenList listLuecke)
		{
			listLuecke = null;
			var root = ToTree(text, pp, graphics);
			if (root != null)
			{
				listLuecke = Global.GetLueckenFromTree(root, true, pp);
				return (LargeString)Global.TreeToInternal(root, pp, Traverser.FormatMode.Minimal);
			}
			return null;
		}

		public static LargeString ToInternal(BoQText text, ParseParams pp, ImageHandler.GraphicsContainer graphics,
			        out PositionslueckenList listLuecke)
		{
			listLuecke = null;
			var root = ToTree(text, pp, graphics);
			if (root != null)
			{
				listLuecke = Global.GetLueckenFromTree(root, true, pp);
				return (LargeString)Global.TreeToInternal(root, pp, Traverser.FormatMode.Minimal);
			}
			return null;
		}

		public static LargeString ToInternal(OutlTxt text, ParseParams pp, ImageHandler.GraphicsContainer graphics,
			        out PositionslueckenList listLuecke)
		{
			listLuecke = null;
			var root = ToTree(text, pp, graphics);
			if (root != null)
			{
				listLuecke = Global.GetLueckenFromTree(root, true, pp);
				return (LargeString)Global.TreeToInternal(root, pp, Traverser.FormatMode.Minimal);
			}
			return null;
		}
	}
}
