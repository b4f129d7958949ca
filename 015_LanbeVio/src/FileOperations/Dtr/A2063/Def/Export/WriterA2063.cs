/*
 * Turns the formatting events that WriterBase callers raise into A2063 elements on the shared
 * OnText writer. Each Begin call opens an element that the matching End call closes, so events
 * must arrive properly nested. Elements that carry attributes follow a fixed order:
 * BeginElementAttribs, then any Attribs calls, then EndAttribs. Several events, such as overline,
 * spans and page breaks, write nothing. Images are not written inline; their ids are gathered in
 * the OnText link list, and the Luecke events write output only when Params.LueckenAlsText allows
 * it.
 */
using LanbeVio.AvaText;
using FontStyle = LanbeVio.AvaText.FontStyle;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using System;
using System.Collections.Generic;
using KennwertParameter = LanbeVio.DataTypes.Pos.Text.KennwertParameter;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Export {
    public class WriterA2063: WriterBase {
        /// <summary>
        /// Supplies the element writer, the schema version, the graphics dictionary and the
        /// graphics link list that this class reads and fills.
        /// </summary>
        readonly OnText _ontext;

        public WriterA2063(OnText ontext, ParseParams wp): base(wp) {
            _ontext = ontext;
            // Set to false for this writer; what the setting changes is decided in WriterBase.
            SkipBlockFromTableCells = false;
        }

        /// <summary>
        /// Writes the attribute only for percent widths whose integer part is above zero. The value
        /// is truncated, so 45.7 percent gives "45%" and 0.4 percent gives 0, which writes nothing;
        /// other units are dropped. It must run while an element's attributes are still open.
        /// </summary>
        private void ontext_percent_type(A2063 tag, FormatLength w) {
            if(w.Unit==FormatLength.Units.percent && (int)w.Value>0) {
                string v=$"{(int)w.Value}%";
                _ontext.Writer.Attribs(tag,v);
            }
        }
        public override void Start() {
            /* do nothing */
        }
        public override void Finish(Exception e) {
            /* do nothing */
        }
        /// <summary>
        /// The paragraph style is ignored, so every paragraph becomes a plain p element.
        /// </summary>
        public override void BeginParagraph(ParagraphStyle style) {
            _ontext.Writer.BeginElement(A2063.p);
        }
        public override void EndParagraph() {
            _ontext.Writer.EndElement(A2063.p);
        }
        /// <summary>
        /// Levels 1 to 3 map to h1 to h3; any other level maps to unknown, and that tag is still
        /// written.
        /// </summary>
        public override void BeginHeading(int heading,ParagraphStyle style) {
            A2063 t=HeadingIntToTag(heading);
            _ontext.Writer.BeginElement(t);
        }
        public override void EndHeading(int heading) {
            A2063 t=HeadingIntToTag(heading);
            _ontext.Writer.EndElement(t);
        }
        /// <summary>
        /// This is virtual rather than an override; it writes a self-closing p.
        /// </summary>
        public virtual void EmptyParagraph(ParagraphStyle style) {
            _ontext.Writer.EmptyElement(A2063.p);
        }
        /// <summary>
        /// Divs have no element of their own here and are written as paragraphs.
        /// </summary>
        public override void BeginDiv(ParagraphStyle style) {
            BeginParagraph(style);
        }
        public override void EndDiv() {
            EndParagraph();
        }
        public override void BeginList(bool ordered,ParagraphStyle style) {
            _ontext.Writer.BeginElement(ordered? A2063.ol : A2063.ul);
        }
        public override void EndList(bool ordered) {
            _ontext.Writer.EndElement(ordered? A2063.ol : A2063.ul);
        }
        public override void BeginListEntry(ParagraphStyle style) {
            _ontext.Writer.BeginElement(A2063.li);
        }
        public override void EndListEntry() {
            _ontext.Writer.EndElement(A2063.li);
        }
        /// <summary>
        /// EndAttribs(false) leaves the table element open for EndTable to close. With a null style
        /// the table gets no attributes; otherwise border is always written, as "1" or "0".
        /// </summary>
        public override void BeginTable(TableStyle style) {
            _ontext.Writer.BeginElementAttribs(A2063.table);
            if(style!=null) {
                if(style.width.HasValue) {
                    ontext_percent_type(A2063.width,style.width.Value);
                }
                if(style.HasBorder()) {
                    _ontext.Writer.Attribs(A2063.border,"1");
                } else {
                    _ontext.Writer.Attribs(A2063.border,"0");
                }
            }
            _ontext.Writer.EndAttribs(false);
        }
        public override void EndTable() {
            _ontext.Writer.EndElement(A2063.table);
        }
        public override void BeginTableRow(TableRowStyle style) {
            _ontext.Writer.BeginElement(A2063.tr);
        }
        public override void EndTableRow() {
            _ontext.Writer.EndElement(A2063.tr);
        }
        /// <summary>
        /// Heading cells are written as ordinary td cells.
        /// </summary>
        public override void BeginTableCellHeading(TableCellStyle style) {
            BeginTableCell(style);
        }
        public override void EndTableCellHeading() {
            EndTableCell();
        }
        /// <summary>
        /// Each switch writes only the values it lists, so a CellAlign value that belongs to the
        /// other axis, such as AlignTop in horizalign, adds no attribute. The cell stays open for
        /// EndTableCell.
        /// </summary>
        public override void BeginTableCell(TableCellStyle style) {
            _ontext.Writer.BeginElementAttribs(A2063.td);
            if(style!=null) {
                if(style.width.HasValue) {
                    ontext_percent_type(A2063.width,style.width.Value);
                }
                if(style.horizalign.HasValue) {
                    switch(style.horizalign.Value) {
                        case CellAlign.AlignLeft:
                            _ontext.Writer.Attribs(A2063.align,"left");
                            break;
                        case CellAlign.AlignCenter:
                            _ontext.Writer.Attribs(A2063.align,"center");
                            break;
                        case CellAlign.AlignRight:
                            _ontext.Writer.Attribs(A2063.align,"right");
                            break;
                    }
                }
                if(style.vertalign.HasValue) {
                    switch(style.vertalign.Value) {
                        case CellAlign.AlignTop:
                            _ontext.Writer.Attribs(A2063.valign,"top");
                            break;
                        case CellAlign.AlignVCenter:
                            _ontext.Writer.Attribs(A2063.valign,"middle");
                            break;
                        case CellAlign.AlignBottom:
                            _ontext.Writer.Attribs(A2063.valign,"bottom");
                            break;
                    }
                }
            }
            _ontext.Writer.EndAttribs(false);
        }
        public override void EndTableCell() {
            _ontext.Writer.EndElement(A2063.td);
        }
        public override void BeginBold(FontStyle style) {
            _ontext.Writer.BeginElement(A2063.b);
        }
        public override void EndBold() {
            _ontext.Writer.EndElement(A2063.b);
        }
        public override void BeginItalic(FontStyle style) {
            _ontext.Writer.BeginElement(A2063.i);
        }
        public override void EndItalic() {
            _ontext.Writer.EndElement(A2063.i);
        }
        public override void BeginUnderline(FontStyle style) {
            _ontext.Writer.BeginElement(A2063.u);
        }
        public override void EndUnderline() {
            _ontext.Writer.EndElement(A2063.u);
        }
        public override void BeginSuperscript(FontStyle style) {
            _ontext.Writer.BeginElement(A2063.sup);
        }
        public override void EndSuperscript() {
            _ontext.Writer.EndElement(A2063.sup);
        }
        public override void BeginSubscript(FontStyle style) {
            _ontext.Writer.BeginElement(A2063.sub);
        }
        public override void EndSubscript() {
            _ontext.Writer.EndElement(A2063.sub);
        }
        public override void BeginMonospaced(FontStyle style) {
            _ontext.Writer.BeginElement(A2063.tt);
        }
        public override void EndMonospaced() {
            _ontext.Writer.EndElement(A2063.tt);
        }
        /// <summary>
        /// Overline, strikethrough, tab stops and spans lose their formatting, but their text still
        /// arrives through Text.
        /// </summary>
        public override void BeginOverLine(FontStyle style) {
            /* do nothing */
        }
        public override void EndOverLine() {
            /* do nothing */
        }
        public override void BeginStrikethrough(FontStyle style) {
            /* do nothing */
        }
        public override void EndStrikethrough() {
            /* do nothing */
        }
        /// <summary>
        /// A soft break becomes a self-closing br.
        /// </summary>
        public override void SoftBreak() {
            _ontext.Writer.EmptyElement(A2063.br);
        }
        public override void TabStop(TabStopData tab) {
            /* do nothing */
        }
        /// <summary>
        /// Text variables are replaced before the string goes to the writer's data buffer.
        /// </summary>
        public override void Text(string s) {
            _ontext.Writer.WriteDataBuffer(ReplaceTextVariables(s),true);
        }
        public override void BeginSpan(FontStyle style) {
            /* do nothing */
        }
        public override void EndSpan() {
            /* do nothing */
        }
        /// <summary>
        /// Splits ParameterIndex into a list identifier and an identifier. The list identifier is
        /// written only for schema E20210301 or later and only when it is non-empty. Like every
        /// Attribs call, this must run while the element's attributes are open.
        /// </summary>
        public void WriteLueckenKennung(LueckeData luecke) {
            KennwertParameter.ParameterDef.GetListAndKennungFromIndex(luecke.ParameterIndex,out string lkennung,out string kennung);
            if(_ontext.Schemaversion>=Schema.Version.E20210301 && !string.IsNullOrEmpty(lkennung)) {
                _ontext.Writer.Attribs(A2063.parameterlistenkennung,lkennung);
            }
            _ontext.Writer.Attribs(A2063.kennung,kennung);
        }
        /// <summary>
        /// With KeineLuecken every type is written, and with AusschreiberlueckenAsText only types
        /// other than Al are written. Any other filter value writes nothing. An empty
        /// ParameterIndex gives a bare empty element; otherwise EndAttribs(true) closes the element
        /// as empty after its identifiers.
        /// </summary>
        public override void EmptyLuecke(LueckeData luecke) {
            if(Params.LueckenAlsText==LueckenFilter.KeineLuecken ||
                (Params.LueckenAlsText==LueckenFilter.AusschreiberlueckenAsText && luecke.LType!=LueckenType.Al)) {
                A2063 tag=LueckentypeToTag(luecke.LType);
                if(string.IsNullOrEmpty(luecke.ParameterIndex)) {
                    _ontext.Writer.EmptyElement(tag);
                } else {
                    _ontext.Writer.BeginElementAttribs(tag);
                    WriteLueckenKennung(luecke);
                    _ontext.Writer.EndAttribs(true);
                }
            }
        }
        /// <summary>
        /// Uses the same filter as EmptyLuecke and EndLuecke, so opening and closing tags stay
        /// paired. EndAttribs(false) keeps the element open until EndLuecke.
        /// </summary>
        public override void BeginLuecke(LueckeData luecke) {
            A2063 tag=LueckentypeToTag(luecke.LType);
            if(Params.LueckenAlsText==LueckenFilter.KeineLuecken ||
                (Params.LueckenAlsText==LueckenFilter.AusschreiberlueckenAsText && luecke.LType!=LueckenType.Al)) {

                if(string.IsNullOrEmpty(luecke.ParameterIndex)) {
                    _ontext.Writer.BeginElement(tag);
                } else {
                    _ontext.Writer.BeginElementAttribs(tag);
                    WriteLueckenKennung(luecke);
                    _ontext.Writer.EndAttribs(false);
                }
            }
        }
        /// <summary>
        /// Must receive a Luecke with the same LType as in BeginLuecke, so that the filter and the
        /// tag agree with the element that was opened.
        /// </summary>
        public override void EndLuecke(LueckeData luecke) {
            if(Params.LueckenAlsText==LueckenFilter.KeineLuecken ||
                (Params.LueckenAlsText==LueckenFilter.AusschreiberlueckenAsText && luecke.LType!=LueckenType.Al)) {
                A2063 tag=LueckentypeToTag(luecke.LType);
                _ontext.Writer.EndElement(tag);
            }
        }

        /// <summary>
        /// Nothing is written at this point. The source is looked up in DictGrafik, the link list
        /// is created on first use, and each id is added only once. Unknown sources and null
        /// entries are skipped.
        /// </summary>
        public override void Image(ImageAttributes image) {
            if(_ontext.DictGrafik.TryGetValue(image.Source,out GrafikElementA2063 geA2063)) {
                _ontext.Grafiklinks??=new List<GrafikIdA2063>();
                if(geA2063!=null && !_ontext.Grafiklinks.Contains(geA2063.Id)) {
                    _ontext.Grafiklinks.Add(geA2063.Id);
                }
            }
        }
        /// <summary>
        /// Page breaks, attachments, regions and the default style produce no output.
        /// </summary>
        public override void PageBreak() {
            /* do nothing */
        }
        public override void Attachment(AttachmentData att) {
            /* do nothing */
        }
        public override void BeginRegion(ParagraphStyle style) {
            /* do nothing */
        }
        public override void EndRegion() {
            /* do nothing */
        }
        public override void DefaultStyle(ParagraphStyle style) {
            /* do nothing */
        }
        /// <summary>
        /// For example, 2 returns h2, while 0 or 4 returns unknown.
        /// </summary>
        private static A2063 HeadingIntToTag(int n) {
            A2063 t=A2063.unknown;
            switch(n) {
                case 1: t=A2063.h1; break;
                case 2: t=A2063.h2; break;
                case 3: t=A2063.h3; break;
                default: break;
            }
            return t;
        }
        /// <summary>
        /// Ab shares the al tag with Al. Under AusschreiberlueckenAsText, however, an Ab Luecke is
        /// still written, because the filter tests LType and not the tag. Bo maps to blo, and any
        /// unlisted type returns unknown.
        /// </summary>
        private static A2063 LueckentypeToTag(LueckenType ltype) {
            A2063 tag=A2063.unknown;
            if(ltype==LueckenType.Al) { tag=A2063.al; } else
            if(ltype==LueckenType.Bl) { tag=A2063.bl; } else
            if(ltype==LueckenType.Bo) { tag=A2063.blo; } else
            if(ltype==LueckenType.Rw) { tag=A2063.rw; } else
            if(ltype==LueckenType.Ab) { tag=A2063.al; }
            return tag;
        }
    }
}
