/*
 * Turns the internal text format into GAEB text objects of six kinds: PMLText, MLText, FText,
 * FTextTC, BoQText and OutlTxt. Each FromInternal overload calls ParseText, which builds a node
 * tree with Global.InternalToTree and does the whole conversion inside the Traverser constructor.
 * The overload then reads the collected content and root style through the Traverser's accessors.
 * While walking, each container node saves the list being filled on a stack, collects its
 * children's output into a fresh list, then wraps that list in a matching TextContent object. The
 * static helpers at the bottom turn style objects into "tag:value;tag:value" strings. The output
 * kind decides which nodes produce structure and which are flattened or dropped.
 */
using LanbeVio.AvaText.Tree;
using Image = LanbeVio.AvaText.Tree.Image;
using Region = LanbeVio.AvaText.Tree.Region;
using LueckenType = LanbeVio.DataTypes.Pos.Text.Luecke.LueckenType;
using Def = LanbeVio.FileOperations.Dtr.Gaeb.Def;
using A2063 = LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Collections.Generic;

namespace LanbeVio.AvaText.Gaeb
{
	/// <summary>
	/// Holds the tree walker plus the static helpers that map paragraph, span, list and table
	/// styles to attribute strings and alignment enums.
	/// </summary>
	public class Export
    {
		/// <summary>
		/// When true, table cells write each nonzero border side as a bare width and add one
		/// border-style taken from the left side. When false, every side gets its full value from
		/// Border.ToCssValueString.
		/// </summary>
		public static bool WriteIncorrectCssFromDeFactoStandard = true;

		//Hauptklasse, die experiementierend alle CSS-Eigenschaften auswertet und Inhalt ausgibt (ಠ‿↼)
		private sealed class Traverser : TraverserBase
        {

            #region Member
            /// <summary>
            /// Tree being walked. For BoQText and OutlTxt, TestGueltigkeit rewrites its direct
            /// children before the walk starts.
            /// </summary>
            private readonly Node _root;
			private readonly AvaError _ae;
			private readonly AusgabeArt _ausgabe;
			/// <summary>
			/// Number for the next gap label. It starts at 1, and each emitted TextComplement takes
			/// the current value and advances it, so the third emitted gap gets marklbl 3.
			/// </summary>
			private int _lueckenindex;

			/// <summary>
			/// List that Append is currently filling. It stays null until something is appended, so
			/// a container whose children emit nothing pops null rather than an empty list.
			/// </summary>
			private List<TextContent> _content;
			/// <summary>
			/// Holds the outer lists while a container collects its children. Every PushContent is
			/// matched by a PopContent in the same method.
			/// </summary>
			private Stack<List<TextContent>> _stackContent;
			/// <summary>
			/// Set when a gap is emitted as owner (Al, Rw, or Ab with children). HatAl reports it.
			/// </summary>
			private bool _hatAl;
			/// <summary>
			/// Set when a gap is emitted as bidder (Bl, Bo, or Ab without children). HatBl reports
			/// it.
			/// </summary>
			private bool _hatBl;

			private bool _tableborder;
			/// <summary>
			/// Border of the table most recently entered. Write_TableCell copies it into every
			/// cell's style, so cells take their borders from the table.
			/// </summary>
			private Border? _tableBorderStyle;

			/// <summary>
			/// Depth of list nesting. While above zero, tables, rows, header cells, images and gaps
			/// produce no element of their own.
			/// </summary>
			private int _inlist;
			/// <summary>
			/// Depth of region nesting. Only the outermost region is wrapped; inner regions are
			/// written into it directly.
			/// </summary>
			private int _inregion;
			/// <summary>
			/// Depth of table header cells. While above zero, gaps are not emitted.
			/// </summary>
			private int _intableheading;

			/// <summary>
			/// Attribute string of the root node's paragraph style, handed to the caller as the
			/// text's overall style.
			/// </summary>
			private string _attstyle;
			private TextContent.TextWidth _textwidth;
			/// <summary>
			/// True while the children of a cell with horizontal alignment are written. Paragraphs
			/// inside then drop their own alignment so the cell's alignment applies.
			/// </summary>
			private bool _inTableCell;
			#endregion
			#region Suche und Ausgabe
			/// <summary>
			/// Target GAEB text kind. PMLText keeps only spans, soft breaks and tab stops. MLText
			/// also keeps paragraphs and divs, and the other kinds keep tables, lists and images
			/// too.
			/// </summary>
			public enum AusgabeArt
            {
                PMLText,
                MLText,
                FText,
                FTextTC,
                BoQText,
                OutlTxt
            }

			/// <summary>
			/// Order matters: the tree is restructured first, then Write_Reset builds the empty
			/// stack and counters, then the walk from the root fills _content. Results are read
			/// through the accessors only after construction.
			/// </summary>
			public Traverser(Node root, AusgabeArt art, AvaError ae) 
            {
                _root = root;
				_ae = ae;
				_ausgabe = art;
				TestGueltigkeit();
				Write_Reset();
				Write_Knoten(_root, true);
			}

			public List<TextContent> Content()
            {
                return _content;
            }

			/// <summary>
			/// Returns true or null, never false, so the out parameter in FromInternal is null when
			/// no owner gap exists.
			/// </summary>
			public bool? HatAl()
            {
				if (_hatAl)
                {
					return true;
				}
				return null;
			}

			/// <summary>
			/// Same tri-state as HatAl, for bidder gaps.
			/// </summary>
			public bool? HatBl()
			{
				if (_hatBl)
				{
					return true;
				}
				return null;
			}

			public string AttStyle()
			{
				return _attstyle;
			}

			public TextContent.TextWidth TextWidth()
			{
				return _textwidth;
			}

			/// <summary>
			/// Wraps a pending run of ordinary nodes in a new Region, then clears the run so the
			/// next run starts a new list. Does nothing when there is no run.
			/// </summary>
			private static void InsertGrandChildren(List<Node> children, ref List<Node> grandChildren)
			{
				if (grandChildren != null)
				{
					var r = new Region(null)
					{
						Children = grandChildren
					};
					grandChildren = null;
					children.Add(r);
				}
			}

			/// <summary>
			/// Groups consecutive direct children that are not regions, gaps or attachments into
			/// Regions. For example, [Text, Text, Luecke, Text] becomes [Region(Text, Text),
			/// Luecke, Region(Text)]. Attachments break a run and stay only when attachment is
			/// true; otherwise they are removed from the tree. Only one level is processed.
			/// </summary>
			private static void MakeRegions(Node node, bool attachment)
			{
				if (node != null && node.Children.Count > 0)
				{
					var newChildren = new List<Node>();
					List<Node> grandChildren = null;
					foreach (Node child in node.Children)
					{
						switch (child.Type)
						{
							case Node.NodeType.Region:
							case Node.NodeType.Luecke:
								{
									InsertGrandChildren(newChildren, ref grandChildren);
									newChildren.Add(child);
									break;
								}
							case Node.NodeType.Attachment:
								{
									if (attachment)
									{
										InsertGrandChildren(newChildren, ref grandChildren);
										newChildren.Add(child);
									}
									break;
								}
							default:
								{
									if (grandChildren == null)
									{
										grandChildren = new List<Node>();
									}
									grandChildren.Add(child);
									break;
								}
						}
					}
					// Flushes the last run, which has no following region or gap to trigger the
					// flush.
					InsertGrandChildren(newChildren, ref grandChildren);
					node.Children = newChildren;
				}
			}

			/// <summary>
			/// Only BoQText (attachments kept) and OutlTxt (attachments dropped) are regrouped, and
			/// only when the root has children. The other kinds walk the tree unchanged.
			/// </summary>
			private void TestGueltigkeit()
            {
				if (_root != null && _root.Children.Count > 0)
				{
					switch (_ausgabe)
					{
						case AusgabeArt.BoQText:
							{
								MakeRegions(_root, true);
								break;
							}
						case AusgabeArt.OutlTxt:
							{
								MakeRegions(_root, false);
								break;
							}
					}
				}
			}

			/// <summary>
			/// Null elements are ignored, and the list is created on first use.
			/// </summary>
			private void Append(TextContent tc)
            {
				if (tc == null)
                {
					return;
                }
				if (_content == null)
                {
					_content = new List<TextContent>();
				}
				_content.Add(tc);
			}

			private void AppendList(List<TextContent> list)
            {
				if (list == null)
				{
					return;
				}
				if (_content == null)
				{
					_content = new List<TextContent>();
				}
				_content.AddRange(list);
			}

			/// <summary>
			/// Starts a fresh list for a container's children. The list that was being filled is
			/// saved until PopContent restores it.
			/// </summary>
			private void PushContent()
            {
				_stackContent.Push(_content);
				_content = null;
			}

			/// <summary>
			/// Returns what the children appended, possibly null, and restores the outer list so
			/// the caller can append the wrapping element to it.
			/// </summary>
			private List<TextContent> PopContent()
            {
				var list = _content;
				_content = _stackContent.Pop();
				return list;
            }

			/// <summary>
			/// Keeps only the entries of type T and drops everything else. Null input gives null; a
			/// non-null list with no matches gives an empty list.
			/// </summary>
			private static void ConvertList<T>(List<TextContent> listTc, out List<T> list)
            {
				list = null;
				if (listTc != null)
                {
					list = new List<T>();
					foreach (TextContent tc in listTc)
                    {
						if (tc is T t)
                        {
							list.Add(t);
						}
					}
                }
            }

            /// <summary>
            /// Clears the flags, counters and root style and starts the gap numbering at 1. The
            /// table border and the table-cell flag are not touched here.
            /// </summary>
            protected override void Write_Reset()
            {
				_hatAl = false;
				_hatBl = false;
				_content = null;
				_stackContent = new Stack<List<TextContent>>();
				_lueckenindex = 1;
				_inlist = _inregion = _intableheading = 0;
				_attstyle = null;
				_textwidth = null;
			}

            /// <summary>
            /// The root's own style is captured for the caller instead of wrapping the content. The
            /// walk then continues into the children.
            /// </summary>
            protected override void Write_Root(Root kn, bool mitParagraph)
            {
				GetParagraphAttributes(kn.Style, out _attstyle, out _textwidth);
				Write_Children(kn, mitParagraph);
			}

			/// <summary>
			/// A table element is built only for FText, FTextTC, BoQText and OutlTxt, and only
			/// outside lists. Otherwise its contents are written inline into the surrounding list.
			/// </summary>
			protected override void Write_Table(Table kn)
            {
				if (_ausgabe != AusgabeArt.PMLText && _ausgabe != AusgabeArt.MLText && _inlist == 0)
				{
					var savedTableBorder = _tableborder;
					var table = new TextContent.Table();
					GetTableAttributes(kn.Style, table);
					// Recorded before the children are walked so that each cell below can copy it.
					_tableBorderStyle = kn.Style?.border;
					PushContent();
					Write_Children(kn, true);
					// Only TableRow entries survive the conversion. Any other content collected
					// directly under the table is discarded.
					ConvertList(PopContent(), out table.listRow);
					Append(table);
					_tableborder = savedTableBorder;
				}
				else
                {
					Write_Children(kn, true);
                }
			}

			protected override void Write_TableRow(TableRow kn)
            {
				if (_ausgabe != AusgabeArt.PMLText && _ausgabe != AusgabeArt.MLText && _inlist == 0)
				{
					// Defaults to left; GetTableRowAttributes replaces it whenever the row has a
					// style, possibly with null.
					var row = new TextContent.TableRow
					{
						align = TextContent.AttAlign.left
					};
					GetTableRowAttributes(kn.Style, row);
					PushContent();
					Write_Children(kn, true);
					row.cells = PopContent();
					Append(row);
				}
				else
                {
					Write_Children(kn, true);
				}
			}

			/// <summary>
			/// Unlike tables and rows, cells are not gated by the list depth. A cell with a single
			/// child passes false, so a single non-heading paragraph is inlined instead of wrapped.
			/// </summary>
			protected override void Write_TableCell(TableCell kn)
            {
				if (_ausgabe != AusgabeArt.PMLText && _ausgabe != AusgabeArt.MLText)
				{
					var cell = new TextContent.TableCell();
					// The table's border overwrites the cell's own border before the attributes
					// are computed.
					kn.Style.border = _tableBorderStyle;
					GetTableCellAttributes(kn.Style, cell);
					PushContent();
					// Set after PushContent so it covers exactly this cell's children, and cleared
					// to false once they are written.
					_inTableCell = (kn.Style?.horizalign != null);
					Write_Children(kn, kn.CountChildren() > 1);
					_inTableCell = false;
					cell.content = PopContent();
					Append(cell);
				}
				else
                {
					Write_Children(kn, kn.CountChildren() > 1);
				}
			}

			protected override void Write_TableCellHeading(TableCellHeading kn)
            {
				if (_ausgabe != AusgabeArt.PMLText && _ausgabe != AusgabeArt.MLText && _inlist == 0)
				{
					// Counted so that gaps inside header cells are suppressed.
					_intableheading++;
					var header = new TextContent.TableHeader();
					GetTableHeaderAttributes(kn.Style, header);
					PushContent();
					Write_Children(kn, kn.CountChildren() > 1);
					header.content = PopContent();
					Append(header);
					_intableheading--;
				}
				else
                {
					Write_Children(kn, kn.CountChildren() > 1);
                }
			}

			/// <summary>
			/// Lists are built for FText, FTextTC, BoQText and OutlTxt, even inside other lists.
			/// Only ListEntry items survive ConvertList, and start is used only for ordered lists.
			/// </summary>
			protected override void Write_List(ListBase kn, bool ordered)
            {
				if (_ausgabe != AusgabeArt.PMLText && _ausgabe != AusgabeArt.MLText)
				{
					// Raised before the children are walked, so the entries' tables, images and
					// gaps are suppressed.
					_inlist++;
					PushContent();
					Write_Children(kn, true);
					ConvertList(PopContent(), out List <TextContent.ListEntry> entries);
					GetListAttributes(kn.Style, out var style, out var start);
					if (ordered)
                    {
						var ol = new TextContent.OrderedList
						{
							style = style,
							start = start,
							entries = entries
						};
						Append(ol);
					}
					else
                    {
						var ul = new TextContent.UnorderedList()
						{
							style = style,
							entries = entries
						};
						Append(ul);
					}
					_inlist--;
				}
				else
                {
					Write_Children(kn, true);
				}
			}

			protected override void Write_ListEntry(ListEntry kn)
            {
				if (_ausgabe != AusgabeArt.PMLText && _ausgabe != AusgabeArt.MLText)
				{
					// Bug_GaebViewer forces left alignment on the entry style before it is turned
					// into an attribute string.
					var mod = ParagraphStyle.Copy(kn.Style, true);
					Bug_GaebViewer(ref mod);
					var le = new TextContent.ListEntry();
					GetParagraphAttributes(mod, out le.style, out _);
					PushContent();
					Write_Children(kn, kn.CountChildren() > 1);
					le.content = PopContent();
					Append(le);
				}
				else
                {
					Write_Children(kn, kn.CountChildren() > 1);
				}
			}

			/// <summary>
			/// Paragraphs are kept for every kind except PMLText. A paragraph is wrapped when it is
			/// a heading or the caller asks for it; otherwise its content is spliced into the outer
			/// list.
			/// </summary>
			protected override void Write_Paragraph(Paragraph kn, bool mitParagraph)
            {
                if (_ausgabe != AusgabeArt.PMLText)
                {
					PushContent();
					Write_Children(kn, true);
					var list = PopContent();
					if (kn.Heading > 0 || mitParagraph)
					{
						// Headings 1 to 3 get a font size and bold, and higher levels get bold
						// only. See MapParagraphStyle.
						var modParStyle = MapParagraphStyle(kn.Heading, kn.Style);
						var para = new TextContent.Paragraph()
						{
							content = list
						};
						// Inside a cell with its own horizontal alignment, the paragraph's
						// alignment is removed so it cannot override the cell.
						if (_inTableCell && modParStyle.align != null)
                        {
							modParStyle.align = null;
						}
						GetParagraphAttributes(modParStyle, out para.style, out _);
						Append(para);
					}
					else
					{
						AppendList(list);
					}
				}
				else
                {
					Write_Children(kn, true);
                }
			}

			/// <summary>
			/// Soft breaks and text runs are written for every output kind.
			/// </summary>
			protected override void Write_SoftBreak()
            {
				var sb = new TextContent.Softbreak();
				Append(sb);
			}

			protected override void Write_Text(TextRun kn)
			{
				var txt = new TextContent.Span();
				GetSpanAttributes(kn.Style, out txt.style);
				txt.text = kn.Text;
				Append(txt);
			}

			/// <summary>
			/// Images are built only for FText, FTextTC, BoQText and OutlTxt, outside lists. An
			/// image whose data comes back null is skipped.
			/// </summary>
			protected override void Write_Image(Image kn)
            {
				if (_ausgabe != AusgabeArt.PMLText && _ausgabe != AusgabeArt.MLText && _inlist == 0)
				{
                    if (kn != null)
                    {
						var img = A2063.Helper.FromImage(kn.Attributes, false, _ae);
						var pic = new TextContent.Image()
						{
							buffer = img.GetDaten(_ae)
						};
						if (pic.buffer != null)
						{
							// Jpeg maps to jpeg and Gif to gif; every other format is labelled
							// png.
							pic.type = (img.Format == A2063.Def.GrafikElementA2063.GrafikFormat.Jpeg ? TextContent.Image.Type.image_jpeg :
									   (img.Format == A2063.Def.GrafikElementA2063.GrafikFormat.Gif  ? TextContent.Image.Type.image_gif : TextContent.Image.Type.image_png));
							pic.encoding = TextContent.Image.Encoding.base64;
							pic.name = img.Id.ToString();
							var dpi = GetImageDpi(img.Path);
							// Divides the width by 25.4 millimetres per inch, multiplies by the
							// file's dpi and truncates. For example, 30 / 25.4 * 96 = 113.38,
							// which becomes 113.
							pic.width = new FormatLength((decimal)(int)((decimal)kn.Attributes.Width / 25.4M * (decimal)dpi), FormatLength.Units.none);
							pic.align = (kn.Attributes.Alignment == ImageAlignment.Center ? TextContent.AttAlign.center : (kn.Attributes.Alignment == ImageAlignment.Right ? TextContent.AttAlign.right : TextContent.AttAlign.left));
							Append(pic);
						}
					}
				}
			}

			/// <summary>
			/// Opens the image file with System.Drawing only to read its horizontal resolution; the
			/// image is disposed right after.
			/// </summary>
			private static float GetImageDpi(string imagePath)
			{
				float dpi;
				using (var img = System.Drawing.Image.FromFile(imagePath))
				{
					dpi = img.HorizontalResolution;
				}
				return dpi;
			}

			/// <summary>
			/// Gaps are emitted only for FTextTC, BoQText and OutlTxt, and never inside lists or
			/// table header cells. Every emitted gap takes the next label number.
			/// </summary>
			protected override void Write_Luecke(Luecke kn)
            {
				if (_ausgabe == AusgabeArt.FTextTC || _ausgabe == AusgabeArt.BoQText || _ausgabe == AusgabeArt.OutlTxt)
				{
					if (_inlist == 0 && _intableheading == 0)
					{
						var l = kn;
						var cm = new TextComplement
						{
							marklbl = _lueckenindex++
						};
						// Al and Rw are owner gaps. Ab is owner when it has children and bidder
						// when empty. Bl and Bo are bidder gaps. Any other type is emitted without
						// a kind and sets neither flag.
						if (l.LType == LueckenType.Al || l.LType == LueckenType.Rw)
						{
							_hatAl = true;
							cm.kind = Def.AttKind.Owner;
						}
						else if (l.LType == LueckenType.Ab)
						{
							if (kn.Children.Count > 0)
							{
								_hatAl = true;
								cm.kind = Def.AttKind.Owner;
							}
							else
							{
								_hatBl = true;
								cm.kind = Def.AttKind.Bidder;
							}
						}
						else if (l.LType == LueckenType.Bl || l.LType == LueckenType.Bo)
						{
							_hatBl = true;
							cm.kind = Def.AttKind.Bidder;
						}
						PushContent();
						Write_Children(kn, true);
						var list = PopContent();
						cm.complbody = new MLText();
						// When the children produced nothing, the gap is marked empty and keeps an
						// empty MLText body.
						if (list == null)
						{
							cm.empty = Def.Yes.Yes;
						}
						else
						{
							cm.empty = null;
							cm.complbody.content = list;
						}
						Append(cm);
					}
				}
            }

            /// <summary>
            /// For BoQText each outermost region becomes an FTextTC, and for OutlTxt an MLText.
            /// Regions nested inside it, and regions in all other kinds, are written inline.
            /// </summary>
            protected override void Write_Region(Region kn)
            {
				if (_ausgabe == AusgabeArt.BoQText || _ausgabe == AusgabeArt.OutlTxt)
                {
					if (_inregion == 0)
                    {
						// Incremented before the children are walked, so nested regions see a
						// depth above zero and are not wrapped again.
						_inregion++;
						PushContent();
						Write_Children(kn, true);
						var list = PopContent();
						_inregion--;
						GetParagraphAttributes(kn.Style, out var style, out var textwidth);
						if (_ausgabe == AusgabeArt.BoQText)
						{
							var ftc = new FTextTC
							{
								style = style,
								textwidth = textwidth,
								content = list
							};
							Append(ftc);
						}
						else if (_ausgabe == AusgabeArt.OutlTxt)
						{
							var ft = new MLText()
							{
								style = style,
								textwidth = textwidth,
								content = list
							};
							Append(ft);
						}
					}
					else
					{
						Write_Children(kn, true);
					}
				}
				else
				{
					Write_Children(kn, true);
				}
            }

            /// <summary>
            /// Works like Write_Paragraph without heading handling: wrapped only when mitParagraph
            /// is true, inlined otherwise, and reduced to its children for PMLText.
            /// </summary>
            protected override void Write_Div(Div kn, bool mitParagraph)
            {
				if (_ausgabe != AusgabeArt.PMLText)
				{
					PushContent();
					Write_Children(kn, true);
					var list = PopContent();
					if (mitParagraph)
					{
						var div = new TextContent.Div()
						{
							content = list
						};
						GetParagraphAttributes(kn.Style, out div.style, out _);
						Append(div);
					}
					else
					{
						AppendList(list);
					}
				}
				else
				{
					Write_Children(kn, true);
				}
			}

            /// <summary>
            /// Attachments are written only for BoQText. In every other kind the node and anything
            /// under it produce nothing.
            /// </summary>
            protected override void Write_Attachment(Tree.Attachment kn)
            {
                if (_ausgabe == AusgabeArt.BoQText)
                {
					var att = new Def.Attachment
					{
						attachment = kn.Att
					};
					Append(att);
				}
            }

            /// <summary>
            /// Page breaks are dropped for PMLText and MLText.
            /// </summary>
            protected override void Write_PageBreak()
            {
                if (_ausgabe != AusgabeArt.PMLText && _ausgabe != AusgabeArt.MLText)
				{
					var pb = new TextContent.Pagebreak();
					Append(pb);
				}
			}

			/// <summary>
			/// Emits a span with no text whose style carries the count. A count of 2 gives
			/// "mso-tab-count:2"; a count of zero or below emits nothing.
			/// </summary>
			protected override void Write_TabStop(TabStop kn)
            {
                if (kn.Tabcount > 0)
				{
					var s = new TextContent.Span
					{
						style = "mso-tab-count:" + kn.Tabcount.ToString()
					};
					Append(s);
				}
			}
            #endregion Suche und Ausgabe

            /// <summary>
            /// Heading 0 returns the style with only the forced left alignment. Headings 1, 2 and 3
            /// set x_large, large and medium font sizes. Every level above 0 sets bold, and levels
            /// above 3 keep their existing size.
            /// </summary>
            private static ParagraphStyle MapParagraphStyle(int heading, ParagraphStyle style)
            {
				style = ParagraphStyle.Copy(style, true);
				if (style == null)
				{
					style = new ParagraphStyle();
				}
				Bug_GaebViewer(ref style);
                switch (heading)
                {
					case 0:
						return style;
					case 1:
						style.fontsize = new FontSize(FontSize.Type.x_large);
						break;
					case 2:
						style.fontsize = new FontSize(FontSize.Type.large);
						break;
					case 3:
						style.fontsize = new FontSize(FontSize.Type.medium);
						break;
				}
				style.fontformat.Set(FontFormat.Format.Bold, true);
				return style;
            }

			//Der GAEB1990Viewer neigt dazu linksbündig zu machen, wenn der Alignment null ist
			//Das wollen wir nicht, deshalb setzen wir den Wert (ನ́ ಗ ನ̀)
			private static void Bug_GaebViewer(ref ParagraphStyle style)
            {
				// The parameter is passed by ref so that a new style created for null input
				// reaches the caller.
				if (style == null)
                {
					style = new ParagraphStyle();
				}
				style.align = CellAlign.AlignLeft;
			}
        }
        #region Export

        /// <summary>
        /// Tells GetParagraphAttributes which properties to write. TableRow and TableCell skip
        /// text-align, text width, list-style and tab settings, and TableCell also switches the
        /// border format when the static flag is set.
        /// </summary>
        private enum ParagraphType
        {
			Normal,
			List,
			Table,
			TableRow,
			TableCell
		}

		/// <summary>
		/// Returns null when InternalToTree does not yield a Node. Otherwise the returned Traverser
		/// has already finished the whole conversion.
		/// </summary>
		private static Traverser ParseText(LargeString src, ParseParams pp, Traverser.AusgabeArt ausgabe)
		{
            if (Global.InternalToTree(src, pp) is Node n)
			{
				return new Traverser(n, ausgabe, pp.Ae);
			}
			
			return null;
		}



		/// <summary>
		/// Leaves text null when parsing fails. Content can still be null when the tree emitted
		/// nothing, and PMLText carries no text width.
		/// </summary>
		public static void FromInternal(LargeString src, ParseParams pp, out PMLText text)
        {
			text = null;
			if (ParseText(src, pp, Traverser.AusgabeArt.PMLText) is Traverser w)
			{
				text = new PMLText
				{
					content = w.Content(),
					style = w.AttStyle(),
				};
			}
		}

		public static void FromInternal(LargeString src, ParseParams pp, out MLText text)
		{
			text = null;
			if (ParseText(src, pp, Traverser.AusgabeArt.MLText) is Traverser w)
			{
				text = new MLText
				{
					content = w.Content(),
					style = w.AttStyle(),
					textwidth = w.TextWidth(),
				};
			}
		}

		public static void FromInternal(LargeString src, ParseParams pp, out FText text)
		{
			text = null;
			if (ParseText(src, pp, Traverser.AusgabeArt.FText) is Traverser w)
			{
				text = new FText
				{
					content = w.Content(),
					style = w.AttStyle(),
					textwidth = w.TextWidth(),
				};
			}
		}

		public static void FromInternal(LargeString src, ParseParams pp, out FTextTC text)
		{
			text = null;
			if (ParseText(src, pp, Traverser.AusgabeArt.FTextTC) is Traverser w)
			{
				text = new FTextTC
				{
					content = w.Content(),
					style = w.AttStyle(),
					textwidth = w.TextWidth(),
				};
			}
		}

		/// <summary>
		/// Besides the text, reports whether owner (compltsa) and bidder (compltsb) gaps exist,
		/// each as true or null.
		/// </summary>
		public static void FromInternal(LargeString src, ParseParams pp, out BoQText text, out bool? compltsa, out bool? compltsb)
		{
			text = null;
			compltsa = null;
			compltsb = null;
			if (ParseText(src, pp, Traverser.AusgabeArt.BoQText) is Traverser w)
			{
				text = new BoQText
				{
					content = w.Content(),
					attstyle = w.AttStyle(),
				};
				compltsa = w.HatAl();
				compltsb = w.HatBl();
			}
		}

		/// <summary>
		/// OutlTxt reports only the owner flag.
		/// </summary>
		public static void FromInternal(LargeString src, ParseParams pp, out OutlTxt text, out bool? compltsa)
		{
			text = null;
			compltsa = null;
			if (ParseText(src, pp, Traverser.AusgabeArt.OutlTxt) is Traverser w)
			{
				text = new OutlTxt
				{
					content = w.Content(),
					attstyle = w.AttStyle(),
				};
				compltsa = w.HatAl();
			}
		}

		/// <summary>
		/// Skips null or empty values. Otherwise it joins with a semicolon, so null plus ("color",
		/// "red") gives "color:red", and then adding ("font-size", "12pt") gives
		/// "color:red;font-size:12pt".
		/// </summary>
		private static void AppendToStyles(ref string attstyle, string tag, string s)
		{
			if (!string.IsNullOrEmpty(s))
			{
				if (string.IsNullOrEmpty(attstyle))
				{
					attstyle = string.Empty;
				}
				else
				{
					attstyle += ";";
				}
				attstyle += tag + ":" + s;
			}
		}

		/// <summary>
		/// Each format is tri-state, and null writes nothing. text-decoration "none" is written
		/// only when overline, underline and strikethrough are all explicitly false. Otherwise each
		/// true one adds its own text-decoration entry. Superscript takes priority over subscript.
		/// </summary>
		private static void GetFontFormat(FontFormat fontformat, ref string attstyle)
        {
			if (fontformat.IsEmpty())
			{
				return;
			}
			bool? italic = fontformat.Get(FontFormat.Format.Italic);
			bool? bold = fontformat.Get(FontFormat.Format.Bold);
			bool? overline = fontformat.Get(FontFormat.Format.Overline);
			bool? underline = fontformat.Get(FontFormat.Format.Underline);
			bool? strikethrough = fontformat.Get(FontFormat.Format.Strikethrough);
			bool? superscript = fontformat.Get(FontFormat.Format.Superscript);
			bool? subscript = fontformat.Get(FontFormat.Format.Subscript);
			if (italic != null)
			{
				AppendToStyles(ref attstyle, "font-style", italic == true ? "italic" : "normal");
			}
			if (bold != null)
			{
				AppendToStyles(ref attstyle, "font-weight", bold == true ? "bold" : "normal");
			}
			if (overline == false && underline == false && strikethrough == false)
			{
				AppendToStyles(ref attstyle, "text-decoration", "none");
			}
			else
            {
				if (overline == true)
				{
					AppendToStyles(ref attstyle, "text-decoration", "overline");
				}
				if (underline == true)
				{
					AppendToStyles(ref attstyle, "text-decoration", "underline");
				}
				if (strikethrough == true)
				{
					AppendToStyles(ref attstyle, "text-decoration", "line-through");
				}
			}
			if (superscript != null && subscript != null)
			{
				if (superscript == true)
				{
					AppendToStyles(ref attstyle, "vertical-align", "super");
				}
				else
				{
					if (subscript == true)
					{
						AppendToStyles(ref attstyle, "vertical-align", "sub");
					}
				}
			}
			else
            {
				if (superscript == true)
				{
					AppendToStyles(ref attstyle, "vertical-align", "super");
				}
				else
				{
					if (subscript == true)
					{
						AppendToStyles(ref attstyle, "vertical-align", "sub");
					}
				}
			}
		}

		/// <summary>
		/// Monospaced overrides the family with a fixed font list. Colours go through
		/// Helper.ColorToString, and empty results are skipped by AppendToStyles.
		/// </summary>
		private static void GetSpanAttributes(FontStyle style, out string attstyle)
		{
			attstyle = null;

			if (style != null)
			{
				GetFontFormat(style.fontformat, ref attstyle);
				AppendToStyles(ref attstyle, "font-size", FontSize.ToString(style.fontsize));
				if (style.fontformat.IsSet(FontFormat.Format.Monospaced))
				{
					AppendToStyles(ref attstyle, "font-family", "Courier New, monospace");
				}
				else
				{
					AppendToStyles(ref attstyle, "font-family", style.fontfamily);
				}
				AppendToStyles(ref attstyle, "color", Helper.ColorToString(style.color));
				AppendToStyles(ref attstyle, "background", Helper.ColorToString(style.background));
			}
		}

		/// <summary>
		/// Maps the six listed alignments to CSS words. Null and any other value, for example
		/// AlignBottom, give null, so no entry is written.
		/// </summary>
		public static string AlignToString(CellAlign? align)
		{
			if (align != null)
			{
				switch (align.Value)
				{
					case CellAlign.AlignCenter:
						return "center";
					case CellAlign.AlignRight:
						return "right";
					case CellAlign.AlignLeft:
						return "left";
					case CellAlign.AlignJustify:
						return "justify";
					case CellAlign.AlignTop:
						return "top";
					case CellAlign.AlignVCenter:
						return "middle";
				}
			}
			return null;
		}

		/// <summary>
		/// Writes only a single tab character when any tab stops exist, and an empty string
		/// otherwise, which AppendToStyles then skips. Positions are not written.
		/// </summary>
		private static string TabStopsToString(List<ParagraphStyle.TabStop> tabstops)
        {
			if (tabstops != null && tabstops.Count > 0)
            {
				return "\t";
            }
			return "";
		}

		/// <summary>
		/// Builds the span properties first, then alignment, margins, borders, line height, indent,
		/// list-style and tab settings, in that order. A null style gives null for both outputs.
		/// Text width is reported separately and only for non-cell, non-row types.
		/// </summary>
		private static void GetParagraphAttributes(ParagraphStyle style, out string attstyle, out TextContent.TextWidth textwidth, ParagraphType ptype = ParagraphType.Normal)
        {
			attstyle = null;
			textwidth = null;

			if (style != null)
			{
				GetSpanAttributes(style, out attstyle);
				if (ptype != ParagraphType.TableCell && ptype != ParagraphType.TableRow)
                {
					AppendToStyles(ref attstyle, "text-align", AlignToString(style.align));
					string width = FormatLength.ToString(style.textwidth, FormatLength.Units.none);
					if (!string.IsNullOrEmpty(width))
					{
						textwidth = new TextContent.TextWidth
						{
							width = width
						};
					}
				}
				if (style.margin != null)
				{
					AppendToStyles(ref attstyle, "margin-left", FormatLength.ToString(style.margin.Value.left, FormatLength.Units.none));
					AppendToStyles(ref attstyle, "margin-right", FormatLength.ToString(style.margin.Value.right, FormatLength.Units.none));
					AppendToStyles(ref attstyle, "margin-top", FormatLength.ToString(style.margin.Value.top, FormatLength.Units.none));
					AppendToStyles(ref attstyle, "margin-bottom", FormatLength.ToString(style.margin.Value.bottom, FormatLength.Units.none));
				}
				if (style.border != null)
				{
					Border border = style.border.Value;
					if (border.HasBorder())
					{
						// Under the flag, table cells list only the nonzero sides as bare widths,
						// and one border-style is taken from the left side for all of them.
						if (ptype == ParagraphType.TableCell && WriteIncorrectCssFromDeFactoStandard)
						{
							//Die Festsetzung, die De Facto Standard getroffen hat, lässt sich leider nicht von CSS ableiten (⟛)
							//Siehe Absatz 4.1.8
							//Hier wurde nur die Attribute, wie im Beispiel aus dem Dokument, ausgegeben (ಠ‿↼)
							if (style.border.Value.left != 0)
							{
								AppendToStyles(ref attstyle, "border-left", border.left.ToString());
							}
							if (style.border.Value.right != 0)
							{
								AppendToStyles(ref attstyle, "border-right", border.right.ToString());
							}
							if (style.border.Value.top != 0)
							{
								AppendToStyles(ref attstyle, "border-top", border.top.ToString());
							}
							if (style.border.Value.bottom != 0)
							{
								AppendToStyles(ref attstyle, "border-bottom", border.bottom.ToString());
							}
							AppendToStyles(ref attstyle, "border-style", border.GetStyleString(Border.Side.Left));
						}
						else
						{
							AppendToStyles(ref attstyle, "border-left", border.ToCssValueString(Border.Side.Left));
							AppendToStyles(ref attstyle, "border-right", border.ToCssValueString(Border.Side.Right));
							AppendToStyles(ref attstyle, "border-top", border.ToCssValueString(Border.Side.Top));
							AppendToStyles(ref attstyle, "border-bottom", border.ToCssValueString(Border.Side.Bottom));
						}
					}
				}
				AppendToStyles(ref attstyle, "line-height", FormatLength.ToString(style.lineheight, FormatLength.Units.none));
				AppendToStyles(ref attstyle, "text-indent", FormatLength.ToString(style.textindent, FormatLength.Units.none));
                if (ptype != ParagraphType.TableCell && ptype != ParagraphType.TableRow)
                {
					AppendToStyles(ref attstyle, "list-style", Helper.ListStyleToString(style.liststyle));
					AppendToStyles(ref attstyle, "tab-interval", FormatLength.ToString(style.defaulttab, FormatLength.Units.none));
					AppendToStyles(ref attstyle, "tab-stops", TabStopsToString(style.tabstops));
				}
			}
		}

		/// <summary>
		/// Lists use the paragraph attributes without text width, plus the start number from
		/// liststart.
		/// </summary>
		private static void GetListAttributes(ParagraphStyle style, out string attstyle, out int? start)
		{
			attstyle = null;
			start = null;

			if (style != null)
			{
				GetParagraphAttributes(style, out attstyle, out _, ParagraphType.List);
				start = style.liststart;
			}
		}

		/// <summary>
		/// Table alignment knows only left, center and right; every other value gives null.
		/// </summary>
		private static TextContent.AttAlignTable? MapTableAlign(CellAlign? align)
        {
            if (align != null)
			{
				switch (align)
                {
					case CellAlign.AlignLeft:
						return TextContent.AttAlignTable.left;
					case CellAlign.AlignCenter:
						return TextContent.AttAlignTable.center;
					case CellAlign.AlignRight:
						return TextContent.AttAlignTable.right;
				}
			}
			return null;
        }

		/// <summary>
		/// Like MapTableAlign, but also maps justify, for rows, cells and headers.
		/// </summary>
		private static TextContent.AttAlign? MapTableHorizAlign(CellAlign? align)
		{
			if (align != null)
			{
				switch (align)
				{
					case CellAlign.AlignLeft:
						return TextContent.AttAlign.left;
					case CellAlign.AlignCenter:
						return TextContent.AttAlign.center;
					case CellAlign.AlignRight:
						return TextContent.AttAlign.right;
					case CellAlign.AlignJustify:
						return TextContent.AttAlign.justify;
				}
			}
			return null;
		}

		/// <summary>
		/// Maps only vertical centre, top and bottom; horizontal values give null.
		/// </summary>
		private static TextContent.AttValign? MapTableVertAlign(CellAlign? valign)
		{
			if (valign != null)
			{
				switch (valign.Value)
				{
					case CellAlign.AlignVCenter:
						return TextContent.AttValign.middle;
					case CellAlign.AlignTop:
						return TextContent.AttValign.top;
					case CellAlign.AlignBottom:
						return TextContent.AttValign.bottom;
				}
			}
			return null;
		}

		/// <summary>
		/// The out call replaces any previous attribute string, and the cell width is then appended
		/// to it. Both alignments are overwritten, possibly with null.
		/// </summary>
		private static void GetTableCellAttributesHelper(TableCellStyle style, ref string attstyle, ref TextContent.AttAlign? align, ref TextContent.AttValign? valign)
        {
			if (style != null)
			{
				GetParagraphAttributes(style, out attstyle, out _, ParagraphType.TableCell);
				var width = FormatLength.ToString(style.width, FormatLength.Units.none);
				if (!string.IsNullOrEmpty(width))
				{
					AppendToStyles(ref attstyle, "width", width);
				}
                align = MapTableHorizAlign(style.horizalign);
				valign = MapTableVertAlign(style.vertalign);
			}
		}

		private static void GetTableCellAttributes(TableCellStyle style, TextContent.TableCell cell)
		{
			if (style != null)
			{
				// Colspan and rowspan are copied only for ordinary cells; header cells have no
				// span fields set here.
				GetTableCellAttributesHelper(style, ref cell.style, ref cell.align, ref cell.valign);
				cell.colspan = style.colspan;
				cell.rowspan = style.rowspan;
			}
		}

		private static void GetTableHeaderAttributes(TableCellStyle style, TextContent.TableHeader cell)
		{
			if (style != null)
			{
				GetTableCellAttributesHelper(style, ref cell.style, ref cell.align, ref cell.valign);
			}
		}

		private static void GetTableRowAttributes(TableRowStyle style, TextContent.TableRow row)
		{
			if (style != null)
			{
				GetParagraphAttributes(style, out row.style, out _, ParagraphType.TableRow);
				row.align = MapTableHorizAlign(style.horizalign);
				row.valign = MapTableVertAlign(style.vertalign);
			}
		}

		private static void GetBorderAndFrame(TableStyle style, TextContent.Table table)
		{
			//Bei einer Diskussion im Lenkungsausschuss wurde festgehalten, dass dieses Attribut keine Bedeutung hatte und das es sofort wieder rausgenommen wird.
			//Dennoch noch in der Norm zu finden und braucht Behandlung.
			//Im Traverser wird das Attribut "BorderStyle" im Style temporär reingeschuben, damit man an diese Information ran kommt.
			//Die einzigen clients, die es wirklich gibt, werden ausdrücklich darauf hingewiesen, dass das Attribut keine Bedeutung haben wird.
			//Als Bedeutung wurde aber laut Kommentar nur das Aussehen des Rahmens und der Innenlinien gemeint.
			//Falls es Breitenangaben gegeben hätte, so wurden sie ignoriert und die normale Breite gesetzt.
			//Die Border-Eigenschaften innerhalb von CSS überschreiben auch die Randeigenschaften laut GAEB Standard (ᗒ‿☉)
		}

		private static void GetTableAttributes(TableStyle style, TextContent.Table table)
		{
			if (style != null)
			{
				// Tables are serialised with the paragraph attributes under ParagraphType.Table.
				GetParagraphAttributes(style, out table.style, out _, ParagraphType.Table);
				//Die Ausrichtung auf der Kind-Ebene wird immer von der Parent-Ebene überschrieben.
				//Daher schieben wir es nach unten rein.
				table.width = style.width;
				table.align = MapTableAlign(style.align);
				table.cellpadding = style.cellpadding;
				GetBorderAndFrame(style, table);
				// Height and org are always cleared, whatever the style holds.
				table.height = null;
				table.org = null;
			}
		}
#endregion Export
	}
}
