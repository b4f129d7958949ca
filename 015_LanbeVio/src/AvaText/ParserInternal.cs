/*
 * Parses the XML markup of a long text by recursive descent and replays it as calls on a
 * WriterBase, such as BeginParagraph/EndParagraph, Text and Image. Each ontext_*_class method
 * checks the current element name; on a match it reads the element's attributes, steps into its
 * children, emits a Begin call, runs the matching content loop and emits the End call. Each *_mix
 * method handles one node and returns false at the end of the siblings, so the loops read while
 * (mix()) NextElement(). Unknown tags are skipped with a warning, while forbidden text or tags in
 * strict places raise a fatal error and an XmlException that ParseIt catches. Luecke tags are
 * numbered through a counter that is reset on every parse, and their text is parsed by a nested
 * ParserInternal.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.FileOperations.AvaXml;
using System;
using System.Net;
using System.Xml;

namespace LanbeVio.AvaText
{
    public class ParserInternal : SimpleXmlParser
    {
        /// <summary>
        /// Receives every output call; its Params also supply the mixed-content flag and the error
        /// sink, and it provides the Luecke text lookup.
        /// </summary>
        private readonly WriterBase io;
        /// <summary>
        /// Numbers Luecke tags by type. It is reset at the start of each ParseIt and advanced once
        /// per Luecke tag, so the numbers follow document order.
        /// </summary>
        private readonly PositionslueckenCounter _lueckenzaehler = new();

        public ParserInternal(WriterBase io)
        {
            this.io = io;
            // Ae is inherited from SimpleXmlParser and is filled here from the writer's
            // parameters.
            Ae      = io?.Params?.Ae;
        }

        #region Parser

        /// <summary>
        /// Reports a fatal error and then throws, which stops the current parse; ParseIt catches
        /// the XmlException and turns it into a failed result or rethrows it.
        /// </summary>
        private void TextError()
        {
            Ae?.OnError("XML Parsing", ErrorType.Fatal, "Text nicht erlaubt " + TextContent() + "!");
            throw new XmlException("Text nicht erlaubt " + TextContent() + "!");
        }

        /// <summary>
        /// Works the same as TextError but names the current element instead of the text.
        /// </summary>
        private void TagError()
        {
            Ae?.OnError("XML Parsing", ErrorType.Fatal, "Ungültiger Tag " + ElementName() + "!");
            throw new XmlException("Ungültiger Tag " + ElementName() + "!");
        }

        /// <summary>
        /// Only reports a warning; skipping the tag is left to the caller. When context is given,
        /// it names the container in the message, such as a list or a table row.
        /// </summary>
        private void TagWarning(string? context = null)
        {
            string msg = string.IsNullOrEmpty(context)
                             ? $"Ungültiger Tag '{ElementName()}' wurde übersprungen."
                             : $"Ungültiger Tag '{ElementName()}' in {context} wurde übersprungen.";
            Ae?.OnError("XML Parsing", ErrorType.Warning, msg);
        }

        // Ungültigen Tag inkl. seines Inhalts überspringen
        private void SkipUnknownTag(string? context = null)
        {
            // The warning is issued while the unknown element is still current, so ElementName
            // returns its name. The element is then entered with true, the form used wherever text
            // children may occur.
            TagWarning(context);
            StepIn(true);
            SkipContent();
            StepOut();
        }

        // Wenn keine Kinder da sind, einfach den ganzen Tag überspringen
        private void SkipContent()
        {
            // Advances until GetNodeType reports None, the end of the current children. No node is
            // handled, so all nested markup inside the skipped tag is dropped.
            while (GetNodeType() != XmlNodeType.None)
            {
                NextElement();
            }
        }

        #endregion Parser

        #region Helpers

        private static void GetFontStyle(FontStyle style, Helper.StyleMap stylemap)
        {
            // With an empty style map the style object is left exactly as it was.
            if (stylemap.IsEmpty()) return;
            // The keys read are fontformat, font-size, font-family, color and background; the
            // conversion helpers receive whatever FindEntry returns for a missing key.
            style.fontformat = FontFormat.FromString(stylemap.FindEntry("fontformat"));
            style.fontsize   = FontSize.FromString(stylemap.FindEntry("font-size"));
            style.fontfamily = stylemap.FindEntry("font-family");
            style.color      = stylemap.GetColor("color");
            style.background = stylemap.GetColor("background");
        }

        private FontStyle? GetFontStyle(FontFormat defformat)
        {
            var style = new FontStyle();
            // Attributes are read from the current element, so this is always called before StepIn
            // moves into the element's children.
            GetFontStyle(style, new Helper.StyleMap(Attrib_Find("style")));
            // The tag's own format, such as bold for b, is combined through Unite with any
            // fontformat given in the style attribute.
            style.fontformat.Unite(defformat);
            // Writers receive null rather than an empty style object when nothing was set.
            return !FontStyle.IsEmpty(style) ? style : null;
        }

        private static void GetParagraphStyle(ParagraphStyle style, Helper.StyleMap stylemap)
        {
            // Paragraph styles start with the font keys and add alignment, width, margins,
            // borders, line height, indent, tabs and list style.
            if (stylemap.IsEmpty()) return;
            GetFontStyle(style, stylemap);
            style.align     = Helper.AlignFromString(stylemap.FindEntry("align"), true);
            style.textwidth = stylemap.GetLength("width");

            // Margin sides are lengths; the margin is stored only when at least one side was
            // given, otherwise style.margin stays unchanged.
            var margin = new Margin
            {
                left   = stylemap.GetLength("margin-left"), right = stylemap.GetLength("margin-right"),
                top    = stylemap.GetLength("margin-top"), bottom = stylemap.GetLength("margin-bottom")
            };

            if (!Margin.IsNullOrEmpty(margin))
                style.margin = margin;

            // Border sides are read as plain integers, unlike margins, and the border is stored
            // only when not empty.
            var border = new Border
            {
                // Formatangaben werden ignoriert, style und width haben die Vorrang
                style  = Helper.BorderStyleFromString(stylemap.FindEntry("border-style")),
                left   = stylemap.GetInt("border-left"), right = stylemap.GetInt("border-right"),
                top    = stylemap.GetInt("border-top"), bottom = stylemap.GetInt("border-bottom")
            };

            if (!Border.IsEmpty(border))
                style.border = border;

            style.lineheight  = stylemap.GetLength("line-height");
            style.textindent  = stylemap.GetLength("text-indent");
            style.defaulttab  = stylemap.GetLength("tab-interval");
            style.tabstops    = Helper.TabStopsFromString(stylemap.FindEntry("tab-stops"));
            style.liststyle   = Helper.ListStyleFromString(stylemap.FindEntry("list-style"));
        }

        private ParagraphStyle? GetParagraphStyle(bool inorderedlist = false)
        {
            var style    = new ParagraphStyle();
            var stylemap = new Helper.StyleMap(Attrib_Find("style"));
            GetParagraphStyle(style, stylemap);
            if (inorderedlist)
                style.liststart = stylemap.GetInt("start");
            return !ParagraphStyle.IsEmpty(style) ? style : null;
        }

        private FormatLength? GetTableWidth()
        {
            var width = FormatLength.FromString(Attrib_Find("width"));
            // Only percentage widths are kept; a missing width or any other unit gives null.
            return (width.HasValue && !FormatLength.IsNullOrEmpty(width) && width.Value.Unit == FormatLength.Units.percent) ? width : null;
        }

        private CellAlign? GetTableAlignHoriz() => Helper.AlignFromString(Attrib_Find("align"));

        private CellAlign? GetTableAlignVert() => Helper.AlignFromString(Attrib_Find("valign"));

        private TableCellStyle? GetTableCellStyle()
        {
            // Width and alignment come from the plain XML attributes width, align and valign,
            // while everything else comes from the style attribute.
            var style = new TableCellStyle
            {
                width      = GetTableWidth(),
                horizalign = GetTableAlignHoriz(),
                vertalign  = GetTableAlignVert()
            };

            var stylemap = new Helper.StyleMap(Attrib_Find("style"));
            if (!stylemap.IsEmpty())
            {
                GetParagraphStyle(style, stylemap);
                // colspan and rowspan are taken from the style map, not from XML attributes of the
                // same name.
                style.colspan = stylemap.GetInt("colspan");
                style.rowspan = stylemap.GetInt("rowspan");
            }

            return !TableCellStyle.IsEmpty(style) ? style : null;
        }

        private TableRowStyle? GetTableRowStyle()
        {
            var style = new TableRowStyle {horizalign = GetTableAlignHoriz(), vertalign = GetTableAlignVert()};

            var stylemap = new Helper.StyleMap(Attrib_Find("style"));
            // Without a style attribute the row style is null, even when align or valign were
            // given.
            if (stylemap.IsEmpty()) return null;
            GetParagraphStyle(style, stylemap);
            return !TableRowStyle.IsEmpty(style) ? style : null;
        }

        private TableStyle? GetTableStyle()
        {
            var style = new TableStyle {width = GetTableWidth(), cellpadding = FormatLength.FromString(Attrib_Find("cellpadding"))};
            // Any border value other than "0", including a missing attribute, sets a border width
            // of 1.
            style.SetBorder(Attrib_Find("border") != "0" ? 1 : 0);

            var stylemap = new Helper.StyleMap(Attrib_Find("style"));

            if (!stylemap.IsEmpty())
            {
                GetParagraphStyle(style, stylemap);
            }

            return !TableStyle.IsEmpty(style) ? style : null;
        }

        #endregion Helpers

        #region Produktion

        ///<remark>EBNF-Produktion des Renderers (v1)- die Funktionen sind in der Reihenfolge ihrer Aufrufe gelistet</remark>
        /// <code> text= [defstyle] [block_mix | struct_mix] | (regiontext, {regiontext})</code>
        private void ontext_br_content()
        {
            io.SoftBreak();
        }

        private void ontext_br_type()
        {
            // The element is entered and left like every other one, even though only a soft break
            // is emitted for it.
            StepIn(false);
            ontext_br_content();
            StepOut();
        }

        private void ontext_page_type()
        {
            io.PageBreak();
        }

        /// <summary>
        /// Page breaks are recognised only by Block_mix, so a page element inside a cell, list item
        /// or paragraph is skipped as unknown.
        /// </summary>
        private bool ontext_page_class()
        {
            if (ElementName() == "page")
            {
                ontext_page_type();
                return true;
            }

            return false;
        }

        private void ontext_tab_type()
        {
            // count defaults to 1 and a positive value is used as given; "0" or a negative value
            // becomes 1. For example, count="3" gives TabStopData(3) and count="-2" gives
            // TabStopData(1).
            int count = 1;
            var c     = Attrib_Find("count");
            if (!string.IsNullOrEmpty(c) && int.TryParse(c, out count) && count <= 0)
            {
                count = 1;
            }
            io.TabStop(new TabStopData(count));
        }

        private void ontext_InlPres_content()
        {
            while (ontext_Inline_mix()) NextElement();
        }

        private void ontext_InlPres_type()
        {
            // The content accepts text and further inline tags, so b wrapping i nests the Begin
            // and End calls in document order.
            StepIn(true);
            ontext_InlPres_content();
            StepOut();
        }

        /// <summary>
        /// tabAllowed is false only for Luecke content (Memo_mix), so a tab element there is not
        /// matched and gets skipped with a warning.
        /// </summary>
        private bool ontext_InlStruct_class(bool tabAllowed)
        {
            switch (ElementName())
            {
                case "br":
                    ontext_br_type();
                    break;

                // A p met in inline content always keeps its paragraph markup; the table-cell rule
                // applies only through BlkStruct_class.
                case "p":
                    ontext_p_type(false);
                    break;

                case "tab" when tabAllowed:
                    ontext_tab_type();
                    break;

                default:
                    return false;
            }

            return true;
        }

        private bool ontext_InlPres_class()
        {
            Zeichenformat fontformat;
            // Maps each presentation tag to a Zeichenformat. span maps to ENone, so it carries
            // only what its style attribute sets.
            switch (ElementName())
            {
                case "tt":
                    fontformat = Zeichenformat.EMonospaced;
                    break;

                case "i":
                    fontformat = Zeichenformat.EKursiv;
                    break;

                case "b":
                    fontformat = Zeichenformat.EFett;
                    break;

                case "sub":
                    fontformat = Zeichenformat.ETiefgestellt;
                    break;

                case "sup":
                    fontformat = Zeichenformat.EHochgestellt;
                    break;

                case "u":
                    fontformat = Zeichenformat.EUnterstrich;
                    break;

                case "o":
                    fontformat = Zeichenformat.EUeberstrich;
                    break;

                case "s":
                    fontformat = Zeichenformat.EDurchgestrichen;
                    break;

                case "span":
                    fontformat = Zeichenformat.ENone;
                    break;

                default:
                    return false;
            }

            // The style is read here, before ontext_InlPres_type steps into the children, while
            // the element's attributes are still current.
            var style = GetFontStyle(new FontFormat(fontformat));

            // IoBegin
            switch (fontformat)
            {
                case Zeichenformat.EMonospaced:
                    io.BeginMonospaced(style);
                    break;

                case Zeichenformat.EKursiv:
                    io.BeginItalic(style);
                    break;

                case Zeichenformat.EFett:
                    io.BeginBold(style);
                    break;

                case Zeichenformat.ETiefgestellt:
                    io.BeginSubscript(style);
                    break;

                case Zeichenformat.EHochgestellt:
                    io.BeginSuperscript(style);
                    break;

                case Zeichenformat.EUnterstrich:
                    io.BeginUnderline(style);
                    break;

                case Zeichenformat.EUeberstrich:
                    io.BeginOverLine(style);
                    break;

                case Zeichenformat.EDurchgestrichen:
                    io.BeginStrikethrough(style);
                    break;

                case Zeichenformat.ENone:
                    io.BeginSpan(style);
                    break;

                default:
                    return false;
            }

            // The Begin and End switches use the same fontformat, so each Begin call is matched by
            // its End call once the content has been emitted.
            ontext_InlPres_type();

            // IoEnd
            switch (fontformat)
            {
                case Zeichenformat.EMonospaced:
                    io.EndMonospaced();
                    break;

                case Zeichenformat.EKursiv:
                    io.EndItalic();
                    break;

                case Zeichenformat.EFett:
                    io.EndBold();
                    break;

                case Zeichenformat.ETiefgestellt:
                    io.EndSubscript();
                    break;

                case Zeichenformat.EHochgestellt:
                    io.EndSuperscript();
                    break;

                case Zeichenformat.EUnterstrich:
                    io.EndUnderline();
                    break;

                case Zeichenformat.EUeberstrich:
                    io.EndOverLine();
                    break;

                case Zeichenformat.EDurchgestrichen:
                    io.EndStrikethrough();
                    break;

                case Zeichenformat.ENone:
                    io.EndSpan();
                    break;

                default:
                    return false;
            }

            return true;
        }

        private bool ontext_Inline_class()
        {
            // Tried in order: structural tags (br, p, tab), then presentation tags, then img. The
            // first method that matches consumes the element.
            return ontext_InlStruct_class(true) || ontext_InlPres_class() || ontext_Picture_class();
        }

        private void ontext_BlkHead_content()
        {
            while (ontext_Inline_mix()) NextElement();
        }

        private void ontext_BlkHead_type(int heading)
        {
            // h1 to h3 give levels 1 to 3, and the same level is passed to both BeginHeading and
            // EndHeading.
            var style = GetParagraphStyle();
            StepIn(true);
            io.BeginHeading(heading, style);
            ontext_BlkHead_content();
            io.EndHeading(heading);
            StepOut();
        }

        /// <summary>
        /// List items take flow content, so nested lists, tables, blocks and images are allowed
        /// inside them.
        /// </summary>
        private void ontext_li_content()
        {
            while (ontext_Flow_mix()) NextElement();
        }

        /// <remark>ListItem</remark>
        private void ontext_li_type()
        {
            var style = GetParagraphStyle();
            StepIn(true);
            io.BeginListEntry(style);
            ontext_li_content();
            io.EndListEntry();
            StepOut();
        }

        private void ontext_ol_type()
        {
            // true marks the list as ordered, both for reading the start value and for
            // BeginList/EndList.
            var style = GetParagraphStyle(true);
            // false is passed here, as for rows and tables; entries are handled through their
            // element names.
            StepIn(false);
            io.BeginList(true, style);
            ontext_list_content();
            io.EndList(true);
            StepOut();
        }

        /// <remark>OrderedList | UnorderedList</remark>
        private void ontext_list_content()
        {
            while (GetNodeType() != XmlNodeType.None)
            {
                // Any node other than li is skipped with a warning that names the list, and
                // NextElement runs after both branches.
                if (ElementName() == "li")
                    ontext_li_type();
                else
                    SkipUnknownTag("Liste");
                NextElement();
            }
        }

        private void ontext_ul_type()
        {
            var style = GetParagraphStyle();
            StepIn(false);
            io.BeginList(false, style);
            ontext_list_content();
            io.EndList(false);
            StepOut();
        }

        private void ontext_p_content()
        {
            while (ontext_Inline_mix()) NextElement();
        }

        private void ontext_p_type(bool skipMarkup)
        {
            // skipMarkup drops BeginParagraph/EndParagraph but still emits the content, so the
            // text of a p inside a table cell can flow straight into the cell.
            ParagraphStyle? style = null;
            if (!skipMarkup)
                style = GetParagraphStyle();
            StepIn(true);
            if (!skipMarkup)
                io.BeginParagraph(style);

            ontext_p_content();

            if (!skipMarkup) io.EndParagraph();

            StepOut();
        }

        private void ontext_div_content()
        {
            while (ontext_Inline_mix()) NextElement();
        }

        private void ontext_div_type(bool skipMarkup)
        {
            // Works the same as the paragraph case: with skipMarkup only the Begin/End div calls
            // are left out.
            ParagraphStyle? style = null;
            if (!skipMarkup)
                style = GetParagraphStyle();
            StepIn(true);
            if (!skipMarkup)
            {
                io.BeginDiv(style);
            }

            ontext_div_content();

            if (!skipMarkup) io.EndDiv();

            StepOut();
        }

        private void ontext_td_content()
        {
            // Marks that the next node is the cell's first child. Flow_mix clears the flag after
            // handling one node, so only a p or div that comes first in the cell can lose its
            // markup.
            LastElementTableCell = true;
            while (ontext_Flow_mix()) NextElement();
        }

        private void ontext_td_type()
        {
            var style = GetTableCellStyle();
            StepIn(true);
            io.BeginTableCell(style);
            ontext_td_content();
            io.EndTableCell();
            StepOut();
        }

        private void ontext_th_type()
        {
            // Uses the same cell content loop as td, but with the heading-cell Begin/End calls.
            var style = GetTableCellStyle();
            StepIn(true);
            io.BeginTableCellHeading(style);
            ontext_td_content();
            io.EndTableCellHeading();
            StepOut();
        }

        /// <remark>TableRow</remark>
        private void ontext_tr_content()
        {
            // first stays true until a td is seen. For example, th, th, td, th in one row emits
            // two heading cells and one cell, then skips the last th with a warning.
            var first = true;
            while (GetNodeType() != XmlNodeType.None)
            {
                switch (ElementName())
                {
                    case "th" when first:
                        ontext_th_type();
                        break;

                    case "th":
                        SkipUnknownTag("Tabellenzeile (th nicht erlaubt)");
                        break;

                    case "td":
                        first = false;
                        ontext_td_type();
                        break;

                    default:
                        SkipUnknownTag("Tabellenzeile");
                        break;
                }

                NextElement();
            }
        }

        private void ontext_tr_type()
        {
            // The row style is read before StepIn, and the Begin/End row calls bracket all cells
            // of the row.
            var style = GetTableRowStyle();
            StepIn(false);
            io.BeginTableRow(style);
            ontext_tr_content();
            io.EndTableRow();
            StepOut();
        }

        private void ontext_table_content()
        {
            while (GetNodeType() != XmlNodeType.None)
            {
                if (ElementName() == "tr")
                    ontext_tr_type();
                else
                    SkipUnknownTag("Tabelle");
                NextElement();
            }
        }

        private void ontext_table_type()
        {
            // The table style combines the width, cellpadding and border attributes with the style
            // map.
            var style = GetTableStyle();
            StepIn(false);
            io.BeginTable(style);
            ontext_table_content();
            io.EndTable();
            StepOut();
        }

        private bool ontext_Heading_class()
        {
            int heading;
            switch (ElementName())
            {
                case "h1":
                    heading = 1;
                    break;

                case "h2":
                    heading = 2;
                    break;

                case "h3":
                    heading = 3;
                    break;

                default:
                    return false;
            }

            ontext_BlkHead_type(heading);
            return true;
        }


        private bool ontext_List_class()
        {
            switch (ElementName())
            {
                case "ul":
                    ontext_ul_type();
                    break;

                case "ol":
                    ontext_ol_type();
                    break;

                default:
                    return false;
            }

            return true;
        }

        private void ontext_Picture_type()
        {
            // An img without a src produces no output at all, not even a placeholder.
            string? imgSource = Attrib_Find("src");
            if (string.IsNullOrWhiteSpace(imgSource))
            {
                return; // Fehlt Source graphic, kann man sie auch nicht anzeigen
            }

            // width and height fall back to 40 and 30 when missing, non-numeric, zero or negative;
            // width="0" height="25" gives 40 by 25.
            if (!int.TryParse(Attrib_Find("width"), out int imgSourceWidth) || imgSourceWidth <= 0) imgSourceWidth = 40;
            if (!int.TryParse(Attrib_Find("height"), out int imgSourceHeight) || imgSourceHeight <= 0) imgSourceHeight = 30;

            string? imgAlignmentString = Attrib_Find("imgAlign");
            ImageAlignment imgAlignment = ImageAlignment.Left;
            // imgAlign is matched against ImageAlignment case-insensitively, and a name that
            // cannot be parsed falls back to Left.
            if (!string.IsNullOrEmpty(imgAlignmentString) && !Enum.TryParse(imgAlignmentString, true, out imgAlignment))
            {
                //Checken ob parsen funktioniert, ansonsten Standard-Alignment nehmen
                imgAlignment = ImageAlignment.Left;
            }

            // The id is always 0 at this point.
            var attributes = new ImageAttributes(id: 0, source: imgSource, imgSourceWidth, imgSourceHeight, imgAlignment);
            io.Image(attributes);
        }

        private bool ontext_Picture_class()
        {
            if (ElementName() == "img")
            {
                ontext_Picture_type();
                return true;
            }

            return false;
        }

        private bool ontext_Table_class()
        {
            if (ElementName() == "table")
            {
                ontext_table_type();
                return true;
            }

            return false;
        }

        private bool ontext_BlkStruct_class()
        {
            switch (ElementName())
            {
                // For a cell's first child, the writer's SkipBlockFromTableCells decides whether a
                // p or div keeps its markup; everywhere else both always keep it. The div cases
                // are written in the reverse order but give the same result.
                case "p" when LastElementTableCell:
                    ontext_p_type(io.SkipBlockFromTableCells);
                    break;

                case "p":
                    ontext_p_type(false);
                    break;

                case "div" when !LastElementTableCell:
                    ontext_div_type(false);
                    break;

                case "div":
                    ontext_div_type(io.SkipBlockFromTableCells);
                    break;

                default:
                    return false;
            }

            return true;
        }

        private bool ontext_BlkSpecial_class()
        {
            // table is the only special block tag.
            return ontext_Table_class();
        }

        private bool ontext_Block_class()
        {
            return ontext_BlkStruct_class() || ontext_BlkSpecial_class();
        }

        private bool ontext_Memo_mix()
        {
            // Luecke content takes text plus br and p directly; tab, presentation tags and every
            // other element are skipped with a warning.
            switch (GetNodeType())
            {
                case XmlNodeType.None:
                    return false;

                case XmlNodeType.Text:
                    io.Text(TextContent());
                    break;

                case XmlNodeType.Element:
                    if (!ontext_InlStruct_class(false))
                        SkipUnknownTag();
                    break;
            }

            return true;
        }

        private bool ontext_Inline_mix()
        {
            // Text goes to io.Text. An element is tried as an inline tag, then as a Luecke, and is
            // skipped otherwise.
            switch (GetNodeType())
            {
                case XmlNodeType.None:
                    return false;

                case XmlNodeType.Text:
                    io.Text(TextContent());
                    break;

                case XmlNodeType.Element:
                    if (!ontext_Inline_class() && !ontext_Luecke_class())
                        SkipUnknownTag();
                    break;
            }

            return true;
        }

        private bool ontext_defstyle_class()
        {
            // defstyle passes its style attribute to the writer as the default style; its children
            // are never entered.
            if (ElementName() == "defstyle")
            {
                var style = GetParagraphStyle();
                io.DefaultStyle(style);
                return true;
            }
            return false;
        }

        private bool ontext_region_class()
        {
            if (ElementName() == "region")
            {
                ontext_region_type();
                return true;
            }
            return false;
        }

        private void ontext_region_type()
        {
            var style = GetParagraphStyle();
            // Whether a region may hold text directly follows Params.AllowMixedContent, the same
            // flag Block_mix checks for text.
            StepIn(io.Params.AllowMixedContent);
            io.BeginRegion(style);

            while (ontext_Block_mix()) NextElement();

            io.EndRegion();
            StepOut();
        }

        private void ontext_attachment_type()
        {
            StepIn(true);
            // Only the first child is examined: a text node becomes the attachment, an element is
            // fatal, and an empty attachment emits nothing.
            switch (GetNodeType())
            {
                case XmlNodeType.None:
                    break;

                case XmlNodeType.Text:
                    io.Attachment(new AttachmentData(TextContent()));
                    break;

                default:
                    TagError();
                    break;
            }

            StepOut();
        }

        private bool ontext_attachment_class()
        {
            if (ElementName() == "attachment")
            {
                ontext_attachment_type();
                return true;
            }

            return false;
        }

        /// <remark>Mixed content</remark>
        private bool ontext_Block_mix()
        {
            switch (GetNodeType())
            {
                case XmlNodeType.None:
                    return false;

                case XmlNodeType.Text:
                    // Without AllowMixedContent, text placed directly in a block container is
                    // fatal.
                    if (io.Params.AllowMixedContent)
                        io.Text(TextContent());
                    else
                        TextError();
                    break;

                case XmlNodeType.Element:
                    // Block-level tags are tried first; img is among them, so it is accepted
                    // either way. Inline tags and Luecken are accepted only with
                    // AllowMixedContent, otherwise they are skipped with a warning.
                    if (!ontext_Heading_class() && !ontext_List_class() && !ontext_Block_class() && !ontext_Picture_class() && !ontext_page_class())
                    {
                        if (io.Params.AllowMixedContent && (ontext_Inline_class() || ontext_Luecke_class()))
                        {
                            break;
                        }

                        SkipUnknownTag();
                    }

                    break;
            }

            return true;
        }

        /// <remark>Flow</remark>
        private bool ontext_Flow_mix()
        {
            // Used for list items and table cells. It accepts text, headings, lists, blocks,
            // inline tags, Luecken and img without needing AllowMixedContent, but not page.
            switch (GetNodeType())
            {
                case XmlNodeType.None:
                    // Also cleared at the end of the children, so an empty cell does not leave the
                    // flag set for the content that follows the table.
                    LastElementTableCell = false;
                    return false;

                case XmlNodeType.Text:
                    io.Text(TextContent());
                    break;

                case XmlNodeType.Element:
                    if (!ontext_Heading_class() && !ontext_List_class() && !ontext_Block_class() && !ontext_Inline_class() && !ontext_Luecke_class() && !ontext_Picture_class())
                        SkipUnknownTag();
                    break;
            }

            // Clearing after every handled node limits the table-cell flag to the cell's first
            // child.
            LastElementTableCell = false;
            return true;
        }

        /// <summary>
        /// Looks only at the current node, which is the first child after an optional defstyle; a
        /// text node or any block tag selects block mode instead.
        /// </summary>
        private bool IsRegionText()
        {
            var currentNodeType = GetNodeType();
            if (currentNodeType == XmlNodeType.None || currentNodeType != XmlNodeType.Element) return false;
            switch (ElementName())
            {
                case "region":
                case "attachment":
                case "al":
                case "bl":
                case "bo":
                case "rw":
                case "ab":
                    return true;

                default:
                    return false;
            }
        }

        private bool ontext_regiontext_content()
        {
            switch (GetNodeType())
            {
                case XmlNodeType.None:
                    return false;

                case XmlNodeType.Text:
                    TextError();
                    break;

                // The class methods in the when guard do the handling as a side effect, and
                // TagError runs only when none of region, attachment or Luecke matched.
                case XmlNodeType.Element when !ontext_region_class() && !ontext_attachment_class() && !ontext_Luecke_class():
                    TagError();
                    break;
            }

            return true;
        }

        /// <remark>text</remark>
        private void ontext_text_content()
        {
            // defstyle is honoured only as the very first child of the root.
            if (ontext_defstyle_class()) NextElement();

            // Region mode is strict: once the first node is a region, attachment or Luecke tag,
            // any later text or other tag is fatal.
            if (IsRegionText())
            {
                while (ontext_regiontext_content()) NextElement();
            }
            else
            {
                while (ontext_Block_mix()) NextElement();
            }
        }

        private void ontext_text_type()
        {
            // Text directly inside the root is allowed only with AllowMixedContent.
            StepIn(io.Params.AllowMixedContent);
            ontext_text_content();
            StepOut();
        }

        private void ontext_Luecke_content()
        {
            // Entry handler for ParseLueckenText: steps in and feeds each node to Memo_mix.
            StepIn(true);
            while (ontext_Memo_mix()) NextElement();
            StepOut();
        }

        private bool ontext_Luecke_class()
        {
            LueckenType luecke;
            switch (ElementName())
            {
                case "al":
                    luecke = LueckenType.Al;
                    break;

                case "bl":
                    luecke = LueckenType.Bl;
                    break;

                case "bo":
                    luecke = LueckenType.Bo;
                    break;

                case "rw":
                    luecke = LueckenType.Rw;
                    break;

                case "ab":
                    luecke = LueckenType.Ab;
                    break;

                default:
                    return false;
            }

            // kennung becomes an empty string when the attribute is absent.
            var kennung    = Attrib_Find("kennung") ?? "";
            // The number is read before Increment at the end of this method, so this tag uses the
            // current count for its type.
            int lueckennr  = _lueckenzaehler.Nummer(luecke);
            var luecken    = new LueckeData(luecke, lueckennr, kennung);
            Positionsluecke? lueckenText    = null;
            // When the writer handles Luecken itself, no text is looked up, so the tag always goes
            // to EmptyLuecke.
            if (!io.LueckenBehandlungImWriter())
                lueckenText = io.FindeLuecke(lueckennr, luecke, kennung);

            if (lueckenText != null && !string.IsNullOrEmpty(lueckenText.Text))
            {
                io.BeginLuecke(luecken);

                // A separate parser with the same writer parses the Luecke text, so this parser's
                // own counter is not reset by that ParseIt call. With initWriter false there is no
                // Start or Finish, and an XmlException from that text propagates into this parse.
                var internparser = new ParserInternal(io);

                internparser.ParseLueckenText(lueckenText.Text, false);

                io.EndLuecke(luecken);
            }
            else
            {
                io.EmptyLuecke(luecken);
            }

            // The counter advances for filled and empty Luecken alike.
            _lueckenzaehler.Increment(luecke);

            return true;
        }

        #region Entry

        /// <summary>
        /// Shared entry point. It resets the Luecke counter, brackets the run with io.Start and
        /// io.Finish when initWriter is set, initialises the base parser on the text and calls
        /// onText as the root handler. With initWriter, an XmlException is passed to Finish and
        /// false is returned; without it, the exception is rethrown so an outer parse can handle
        /// it. Other exceptions propagate in both cases.
        /// </summary>
        private bool ParseIt(LargeString langtext, Action onText, bool initWriter)
        {
            bool success = false;
            _lueckenzaehler.Reset();
            if (initWriter)
                io.Start();
            try
            {
                InitParser(langtext, Ae!);
                onText();
                if (initWriter)
                    io.Finish(null);
                success = true;
            }
            catch (XmlException e)
            {
                if (initWriter)
                    io.Finish(e);
                else
                    throw;
            }
            return success;
        }

        public bool Parse(LargeString langtext, bool initWriter = true)
        {
            return ParseIt(langtext, ontext_text_type, initWriter);
        }

        public bool ParseLueckenText(LargeString lueckentext, bool initWriter = true)
        {
            // Luecke text is plain text, so it is encoded first and markup characters stay
            // literal. Then line feeds become br elements and carriage returns are dropped:
            // "a<b\r\nc" gives "a&lt;b<br />c".
            string text = WebUtility.HtmlEncode(lueckentext);
            text = text.Replace("\n", "<br />");
            text = text.Replace("\r", "");

            return ParseIt(text, ontext_Luecke_content, initWriter);
        }

        public static bool Parse(LargeString langtext, WriterBase writer, bool initWriter = true)
        {
            // Convenience wrapper that builds a parser for writer and parses langtext once.
            var internparser = new ParserInternal(writer);
            return internparser.Parse(langtext, initWriter);
        }

        #endregion Entry

        #endregion Produktion
    }
}
