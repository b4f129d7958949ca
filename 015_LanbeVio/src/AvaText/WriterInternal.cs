/*
 * Turns text-walk callbacks into XML elements with HTML-like names, using the OpenTag, CloseTag,
 * EmptyTag and AppendText methods of WriterBaseXml. Each style object becomes one CSS-like style
 * attribute, built by chaining AppendToStyles calls through a shared ref string. Table values also
 * become separate attributes. Each Begin method opens an element that its End method closes by
 * name, so calls must nest in pairs. The End call must get the same heading number, ordered flag
 * or Luecke as its Begin. Luecke elements are written only when Params.LueckenAlsText allows them.
 */
using System;
using System.Collections.Generic;
using LanbeVio.FileOperations.AvaXml;
using Luecke = LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.AvaText
{
    /// <summary>
    /// Writer that emits the block, inline, table, list and Luecke structure of the text as XML
    /// elements, with styling carried in attributes.
    /// </summary>
    public class WriterInternal : WriterBaseXml
    {
        public WriterInternal(ParseParams pp) : base(pp) { }

        /// <summary>
        /// Appends one "tag:value" pair to a semicolon-separated style string and skips empty
        /// values, so absent style properties leave no trace. Starting from null, font-family
        /// "Arial" gives "font-family:Arial", and a later value v for color gives
        /// "font-family:Arial;color:v".
        /// </summary>
        private static void AppendToStyles(ref string styles, string tag, string s)
        {
            if (string.IsNullOrEmpty(s)) return;
            // A null string means nothing has been written yet, so the first pair gets no leading
            // separator; callers start from null for this reason.
            if (styles == null)
                styles = "";
            else
                styles += ";";
            styles += tag + ":" + s;
        }

        /// <summary>
        /// Writes the font properties in a fixed order: fontformat (only when mitformat is set),
        /// then size, family, color and background.
        /// </summary>
        private static void AddFontStyles(FontStyle style, bool mitformat, ref string styles)
        {
            if (style != null)
            {
                if (mitformat)
                {
                    AppendToStyles(ref styles, "fontformat", FontFormat.ToString(style.fontformat));
                }
                AppendToStyles(ref styles, "font-size", FontSize.ToString(style.fontsize));
                AppendToStyles(ref styles, "font-family", style.fontfamily);
                AppendToStyles(ref styles, "color", Helper.ColorToString(style.color));
                AppendToStyles(ref styles, "background", Helper.ColorToString(style.background));
            }
        }

        /// <summary>
        /// isTable drops align, width, list-style, tab-interval and tab-stops from the CSS. Table
        /// callers write align and width as separate attributes instead.
        /// </summary>
        private static void AddParagraphStyles(ParagraphStyle style, ref string styles, bool isTable)
        {
            if (style != null)
            {
                AddFontStyles(style, true, ref styles);
                if (!isTable)
                {
                    AppendToStyles(ref styles, "align", Helper.AlignToString(style.align));
                    AppendToStyles(ref styles, "width", FormatLength.ToString(style.textwidth, FormatLength.Units.px));
                }
                if (style.margin != null)
                {
                    // All four margin sides are offered, but AppendToStyles drops any side that
                    // formats to an empty string.
                    AppendToStyles(ref styles, "margin-left", FormatLength.ToString(style.margin.Value.left));
                    AppendToStyles(ref styles, "margin-right", FormatLength.ToString(style.margin.Value.right));
                    AppendToStyles(ref styles, "margin-top", FormatLength.ToString(style.margin.Value.top));
                    AppendToStyles(ref styles, "margin-bottom", FormatLength.ToString(style.margin.Value.bottom));
                }
                if (style.border != null)
                {
                    // When AllEqual gives a value, one "border" shorthand replaces the four
                    // per-side entries, and sides that are null are skipped.
                    var allEqual = style.border.Value.AllEqual();
                    if (allEqual != null)
                    {
                        AppendToStyles(ref styles, "border", allEqual.ToString());
                    }
                    else
                    {
                        if (style.border.Value.left != null) AppendToStyles(ref styles, "border-left", style.border.Value.left.ToString());
                        if (style.border.Value.right != null) AppendToStyles(ref styles, "border-right", style.border.Value.right.ToString());
                        if (style.border.Value.top != null) AppendToStyles(ref styles, "border-top", style.border.Value.top.ToString());
                        if (style.border.Value.bottom != null) AppendToStyles(ref styles, "border-bottom", style.border.Value.bottom.ToString());
                    }
                    // border-style follows both the shorthand and the per-side form.
                    AppendToStyles(ref styles, "border-style", Helper.BorderStyleToString(style.border.Value.style));
                }
                AppendToStyles(ref styles, "line-height", FormatLength.ToString(style.lineheight));
                AppendToStyles(ref styles, "text-indent", FormatLength.ToString(style.textindent));
                if (!isTable)
                {
                    AppendToStyles(ref styles, "list-style", Helper.ListStyleToString(style.liststyle));
                    AppendToStyles(ref styles, "tab-interval", FormatLength.ToString(style.defaulttab));
                    AppendToStyles(ref styles, "tab-stops", Helper.TabStopsToString(style.tabstops));
                }
            }
        }

        /// <summary>
        /// Creates the list only on the first real value, so a style that yields nothing leaves the
        /// list null and the tag is written without attributes.
        /// </summary>
        private static void AddAttribute(string name, string value, ref List<SimpleXmlWriter.Attribute> attribs)
        {
            if (value == null || value == "") return;
            attribs ??= new List<SimpleXmlWriter.Attribute>();
            attribs.Add(new SimpleXmlWriter.Attribute(name, value));
        }
        private static void AddStyleAttribute(string styles, ref List<SimpleXmlWriter.Attribute> attribs)
        {
            AddAttribute("style", styles, ref attribs);
        }
        /// <summary>
        /// mitformat is false by default, so inline tags such as b or i leave out fontformat; only
        /// BeginSpan asks for it.
        /// </summary>
        private static List<SimpleXmlWriter.Attribute> GetFontAttribute(FontStyle style, bool mitformat = false)
        {
            List<SimpleXmlWriter.Attribute> r = null;
            if (style != null)
            {
                string styles = null;
                AddFontStyles(style, mitformat, ref styles);
                AddStyleAttribute(styles, ref r);
            }
            return r;
        }

        private static List<SimpleXmlWriter.Attribute> GetParagraphAttribute(ParagraphStyle style)
        {
            List<SimpleXmlWriter.Attribute> r = null;
            if (style != null)
            {
                string styles = null;
                AddParagraphStyles(style, ref styles, false);
                AddStyleAttribute(styles, ref r);
            }
            return r;
        }
        /// <summary>
        /// Cells carry the CSS style attribute first, then width (in px), align, valign and the
        /// spans as plain attributes, each omitted when empty or null.
        /// </summary>
        private static List<SimpleXmlWriter.Attribute> GetTableCellAttribute(TableCellStyle style)
        {
            List<SimpleXmlWriter.Attribute> r = null;
            if (style != null)
            {
                string styles = null;
                AddParagraphStyles(style, ref styles, true);
                AddStyleAttribute(styles, ref r);
                AddAttribute("width", FormatLength.ToString(style.width, FormatLength.Units.px), ref r);
                AddAttribute("align", Helper.AlignToString(style.horizalign), ref r);
                AddAttribute("valign", Helper.AlignToString(style.vertalign), ref r);
                if (style.colspan != null) AddAttribute("colspan", style.colspan.ToString(), ref r);
                if (style.rowspan != null) AddAttribute("rowspan", style.rowspan.ToString(), ref r);
            }
            return r;
        }
        private static List<SimpleXmlWriter.Attribute> GetTableRowAttribute(TableRowStyle style)
        {
            List<SimpleXmlWriter.Attribute> r = null;
            if (style != null)
            {
                string styles = null;
                AddParagraphStyles(style, ref styles, true);
                AddStyleAttribute(styles, ref r);
                AddAttribute("align", Helper.AlignToString(style.horizalign), ref r);
                AddAttribute("valign", Helper.AlignToString(style.vertalign), ref r);
            }
            return r;
        }
        /// <summary>
        /// Turns a border with no border style into a plain border attribute instead of CSS. If all
        /// sides equal 1 it writes border="1", otherwise border="0".
        /// </summary>
        private static List<SimpleXmlWriter.Attribute> GetTableAttribute(TableStyle style)
        {
            List<SimpleXmlWriter.Attribute> r = null;
            if (style != null)
            {
                string styles = null;
                // -1 marks that no border attribute is written and the style was left untouched.
                int border = -1;
                var obak = style.border;
                if (style.border != null && style.border.Value.style == null)
                {
                    var eq = style.border.Value.AllEqual();
                    if (eq == 1)
                    {
                        border = 1;
                        // The border is cleared before AddParagraphStyles so no border CSS is
                        // produced, and it is restored once the attributes are built.
                        style.border = null;
                    }
                    else
                    {
                        border = 0;
                        style.border = null;
                    }
                }
                AddParagraphStyles(style, ref styles, true);
                AddStyleAttribute(styles, ref r);
                // A width that formats as "100%" gets no width attribute.
                if (FormatLength.ToString(style.width, FormatLength.Units.px) != "100%")
                    AddAttribute("width", FormatLength.ToString(style.width, FormatLength.Units.px), ref r);
                if (FormatLength.ToString(style.cellpadding, FormatLength.Units.px) != "100%")
                    AddAttribute("cellpadding", FormatLength.ToString(style.cellpadding), ref r);
                // border is 0 or 1 only when the border was cleared above, so the restore runs
                // exactly in that case.
                if (border >= 0)
                {
                    AddAttribute("border", border.ToString(), ref r);
                    style.border = obak;
                }
            }
            return r;
        }

        public override void Finish(Exception e)
        {
            // A null exception means the run ended normally, and nothing is reported.
            if (e != null) Params.Ae.OnError("WriterInternal", DataTypes.Error.ErrorType.Error, e.Message);
        }

        public override void BeginParagraph(ParagraphStyle style = null)
        {
            OpenTag("p", GetParagraphAttribute(style));
        }
        public override void EndParagraph()
        {
            CloseTag("p");
        }

        /// <summary>
        /// Levels 1 to 3 map to h1 to h3. Any other level, such as 0 or 4, falls back to a plain p
        /// element.
        /// </summary>
        private static string HeadingTag(int heading)
        {
            return heading switch
            {
                1 => "h1",
                2 => "h2",
                3 => "h3",
                _ => "p",
            };
        }
        public override void BeginHeading(int heading, ParagraphStyle style = null)
        {
            OpenTag(HeadingTag(heading), GetParagraphAttribute(style));
        }
        /// <summary>
        /// Recomputes the tag from the level, so the level must match the one given to BeginHeading
        /// or the wrong element is closed.
        /// </summary>
        public override void EndHeading(int heading)
        {
            CloseTag(HeadingTag(heading));
        }
        public virtual void EmptyParagraph(ParagraphStyle style)
        {
            EmptyTag("p", GetParagraphAttribute(style));
        }

        public override void BeginDiv(ParagraphStyle style)
        {
            OpenTag("div", GetParagraphAttribute(style));
        }
        public override void EndDiv()
        {
            CloseTag("div");
        }

        public override void BeginList(bool ordered, ParagraphStyle style = null)
        {
            var attr = GetParagraphAttribute(style);
            // start is written only for ordered lists whose style sets liststart; an unordered
            // list ignores it.
            if (ordered && style != null && style.liststart != null)
            {
                AddAttribute("start", style.liststart.Value.ToString(), ref attr);
            }
            OpenTag(ordered ? "ol" : "ul", attr);
        }
        /// <summary>
        /// The ordered flag picks the closing tag, so it must equal the flag given to BeginList.
        /// </summary>
        public override void EndList(bool ordered)
        {
            CloseTag(ordered ? "ol" : "ul");
        }
        public override void BeginListEntry(ParagraphStyle style = null)
        {
            OpenTag("li", GetParagraphAttribute(style));
        }
        public override void EndListEntry()
        {
            CloseTag("li");
        }

        public override void BeginTable(TableStyle style)
        {
            OpenTag("table", GetTableAttribute(style));
        }
        public override void EndTable()
        {
            CloseTag("table");
        }
        public override void BeginTableRow(TableRowStyle style = null)
        {
            OpenTag("tr", GetTableRowAttribute(style));
        }
        public override void EndTableRow()
        {
            CloseTag("tr");
        }
        public override void BeginTableCellHeading(TableCellStyle style)
        {
            OpenTag("th", GetTableCellAttribute(style));
        }
        public override void EndTableCellHeading()
        {
            CloseTag("th");
        }
        public override void BeginTableCell(TableCellStyle style)
        {
            OpenTag("td", GetTableCellAttribute(style));
        }
        public override void EndTableCell()
        {
            CloseTag("td");
        }

        public override void BeginBold(FontStyle style = null)
        {
            OpenTag("b", GetFontAttribute(style));
        }
        public override void EndBold()
        {
            CloseTag("b");
        }
        public override void BeginItalic(FontStyle style = null)
        {
            OpenTag("i", GetFontAttribute(style));
        }
        public override void EndItalic()
        {
            CloseTag("i");
        }
        public override void BeginUnderline(FontStyle style = null)
        {
            OpenTag("u", GetFontAttribute(style));
        }
        public override void EndUnderline()
        {
            CloseTag("u");
        }
        public override void BeginSuperscript(FontStyle style = null)
        {
            OpenTag("sup", GetFontAttribute(style));
        }
        public override void EndSuperscript()
        {
            CloseTag("sup");
        }
        public override void BeginSubscript(FontStyle style = null)
        {
            OpenTag("sub", GetFontAttribute(style));
        }
        public override void EndSubscript()
        {
            CloseTag("sub");
        }
        public override void BeginMonospaced(FontStyle style = null)
        {
            OpenTag("tt", GetFontAttribute(style));
        }
        public override void EndMonospaced()
        {
            CloseTag("tt");
        }
        /// <summary>
        /// Overline uses element "o" and strikethrough "s". Unlike the other inline Begin methods
        /// here, neither takes a default null style.
        /// </summary>
        public override void BeginOverLine(FontStyle style)
        {
            OpenTag("o", GetFontAttribute(style));
        }
        public override void EndOverLine()
        {
            CloseTag("o");
        }
        public override void BeginStrikethrough(FontStyle style)
        {
            OpenTag("s", GetFontAttribute(style));
        }
        public override void EndStrikethrough()
        {
            CloseTag("s");
        }

        public override void SoftBreak()
        {
            EmptyTag("br", null);
        }
        public override void TabStop(TabStopData tab)
        {
            // A tabcount of 0 or 1 writes a bare tab element; 3 writes a tab element with
            // count="3".
            if (tab.tabcount <= 1)
            {
                EmptyTag("tab", null);
            }
            else
            {
                List<SimpleXmlWriter.Attribute> attr = [new("count", tab.tabcount.ToString())];
                EmptyTag("tab", attr);
            }
        }
        public override void Text(string s)
        {
            // Text variables are replaced before the text is appended, so substituted values end
            // up in the output.
            AppendText(ReplaceTextVariables(s));
        }

        /// <summary>
        /// Spans are the only inline element whose style includes fontformat.
        /// </summary>
        public override void BeginSpan(FontStyle style)
        {
            OpenTag("span", GetFontAttribute(style, true));
        }
        public override void EndSpan()
        {
            CloseTag("span");
        }

        public override void EmptyLuecke(LueckeData luecke)
        {
            // With AlleLuecken every type is written. With AusschreiberlueckenAsText every type
            // except Al is written. Any other setting writes nothing.
            if (Params.LueckenAlsText == LueckenFilter.AlleLuecken
                || (Params.LueckenAlsText == LueckenFilter.AusschreiberlueckenAsText && luecke.LType != Luecke.LueckenType.Al))
            {
                List<SimpleXmlWriter.Attribute> attribs = null;
                if (!string.IsNullOrEmpty(luecke.ParameterIndex))
                {
                    attribs = [new("kennung", luecke.ParameterIndex)];
                }
                // Types without a tag mapping give null and write no element.
                var tag = LueckenTypeToTag(luecke.LType);
                if (!string.IsNullOrEmpty(tag))
                {
                    EmptyTag(tag, attribs);
                }
            }
        }
        public override void BeginLuecke(LueckeData luecke)
        {
            // Uses the same condition and tag lookup as EndLuecke, so an element that is opened is
            // always closed, and a skipped one is skipped at both ends.
            if (Params.LueckenAlsText == LueckenFilter.AlleLuecken
                || (Params.LueckenAlsText == LueckenFilter.AusschreiberlueckenAsText && luecke.LType != Luecke.LueckenType.Al))
            {
                List<SimpleXmlWriter.Attribute> attribs = null;
                if (!string.IsNullOrEmpty(luecke.ParameterIndex))
                {
                    attribs = [new("kennung", luecke.ParameterIndex)];
                }
                var tag = LueckenTypeToTag(luecke.LType);
                if (!string.IsNullOrEmpty(tag))
                {
                    OpenTag(tag, attribs);
                }
            }
        }
        public override void EndLuecke(LueckeData luecke)
        {
            if (Params.LueckenAlsText == LueckenFilter.AlleLuecken
                || (Params.LueckenAlsText == LueckenFilter.AusschreiberlueckenAsText && luecke.LType != Luecke.LueckenType.Al))
            {
                var tag = LueckenTypeToTag(luecke.LType);
                if (!string.IsNullOrEmpty(tag))
                {
                    CloseTag(tag);
                }
            }
        }

        public override void Image(DataTypes.Pos.Text.Image.ImageAttributes image)
        {
            // All five image attributes are built directly rather than through AddAttribute, so
            // they are written even when a value is empty.
            List<SimpleXmlWriter.Attribute> attribs = [
                new("src", image.Source),
                new("width", image.Width.ToString()),
                new("height", image.Height.ToString()),
                new("imgAlign", image.Alignment.ToString()),
                new("imgRef", image.Reference.ToString())
            ];
            EmptyTag("img", attribs);
        }
        public override void PageBreak()
        {
            EmptyTag("page", null);
        }
        public override void Attachment(AttachmentData att)
        {
            // An empty attachment becomes an empty element. Otherwise the content goes through
            // Text, so text variables in it are replaced too.
            if (string.IsNullOrEmpty(att.att))
            {
                EmptyTag("attachment", null);
            }
            else
            {
                OpenTag("attachment", null);
                Text(att.att);
                CloseTag("attachment");
            }
        }

        public override void BeginRegion(ParagraphStyle style)
        {
            OpenTag("region", GetParagraphAttribute(style));
        }
        public override void EndRegion()
        {
            CloseTag("region");
        }

        public override void DefaultStyle(ParagraphStyle style)
        {
            var attr = GetParagraphAttribute(style);
            // The defstyle element appears only if the style produced at least one attribute; a
            // null or empty style writes nothing.
            if (attr != null)
            {
                EmptyTag("defstyle", attr);
            }
        }

        /// <summary>
        /// Maps the five known Luecke types to lowercase tag names. Any other type gives null,
        /// which the Luecke methods treat as no element.
        /// </summary>
        public static string LueckenTypeToTag(Luecke.LueckenType lt)
        {
            if (lt == Luecke.LueckenType.Al)
                return "al";
            if (lt == Luecke.LueckenType.Ab)
                return "ab";
            if (lt == Luecke.LueckenType.Bl)
                return "bl";
            if (lt == Luecke.LueckenType.Bo)
                return "bo";
            if (lt == Luecke.LueckenType.Rw)
                return "rw";
            return null;
        }
    }
}
