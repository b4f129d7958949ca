/*
 * Defines the callback surface that turns parsed text into output. WriterBase has an empty virtual
 * method for each element: Begin/End pairs for paragraphs, headings, lists, tables, font styles,
 * spans, regions and Luecken, plus single calls for text, breaks, tabs, images and attachments.
 * Subclasses override only what they emit, and everything else is silently dropped.
 * WriterBaseString collects output in a StringBuilder and WriterBaseXml in a SimpleXmlWriter, and
 * both return it through GetString. All writers share one ParseParams, which supplies
 * text-variable replacement, the Luecken list and the error sink.
 */
using LanbeVio.AvaText.DevX;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.FileOperations.AvaXml;
using LanbeVio.Logics.Parser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LanbeVio.AvaText
{
    public abstract class WriterBase
    {
        /// <summary>
        /// Lookups and error reports below go through this object, so it must be set before they
        /// run.
        /// </summary>
        public ParseParams Params;

        /// <summary>
        /// Starts as Text for every writer.
        /// </summary>
        public LueckenParseMode Lpm;
        protected bool IgnoreEverythingButLuecken;
        protected bool IgnoreContent;

        protected WriterBase(ParseParams wp)
        {
            Params = wp;
            Lpm = LueckenParseMode.Text;
        }

        public bool SkipBlockFromTableCells { get; set; }

        #region public functions
        /// <summary>
        /// Replaces only when ParseTextVariableValues is set and text is non-null; otherwise the
        /// input is returned unchanged. It relies on Params.TextVariables, which ParseParams fills
        /// from Globals.Tv.
        /// </summary>
        public virtual string ReplaceTextVariables(string text)
        {
            if (Params.ParseTextVariableValues && text != null)
                text = Params.TextVariables.ReplaceVariableString(text);
            return text;
        }

        public virtual bool LueckenBehandlungImWriter()
        {
            return false;
        }

        //Die Luecke auch finden, wenn das Parameter nicht mehr stimmt + Warning dazu
        public Positionsluecke FindeLuecke(int lNum, LueckenType lType, string parIndex)
        {
            // The list is searched by the combined type-and-number key rather than by parIndex, so
            // a Luecke is still found when its parameter index differs.
            string typeNum = Positionsluecke.GetLueckeTypeNum(lType, lNum);

            // With no list there is nothing to match, and no warning is logged.
            if (Params.ListLuecken == null)
                return null;

            var pit = Params.ListLuecken.FirstOrDefault(x => x.TypeNum == typeNum);
            // A match with a different ParIndex is still returned, with a warning. No match logs a
            // warning and returns null. Both messages use RefItem's text as the source, or "" when
            // RefItem is null.
            if (pit != null && pit.ParIndex != parIndex)
                Params.Ae.OnError(Params.RefItem?.ToString() ?? "", ErrorType.Warning, "{0}: Falsche Parameterkennung {1}, erwartet {2}", pit.TypeNum, pit.ParIndex, parIndex);
            else if (pit == null)
                Params.Ae.OnError(Params.RefItem?.ToString() ?? "", ErrorType.Warning, "{0}: Nicht in Liste gefunden", typeNum);

            return pit;
        }
        #endregion public functions


        #region Base methods

        public virtual void Start()
        {
        }

        /// <summary>
        /// Reports a non-null exception as an Error with source "WriterBase"; a null exception logs
        /// nothing.
        /// </summary>
        public virtual void Finish(Exception exc)
        {
            if (exc != null)
                Params.Ae.OnError("WriterBase", ErrorType.Error, exc.Message);
        }

        #region paragraph

        public virtual void BeginParagraph(ParagraphStyle style)
        {
        }
        public virtual void EndParagraph()
        {
        }

        #endregion paragraph

        #region heading

        public virtual void BeginHeading(int heading, ParagraphStyle style)
        {
        }
        public virtual void EndHeading(int heading)
        {
        }

        #endregion heading

        #region div
        public virtual void BeginDiv(ParagraphStyle style)
        {
        }
        public virtual void EndDiv()
        {
        }

        #endregion div

        #region list

        public virtual void BeginList(bool ordered, ParagraphStyle style)
        {
        }
        public virtual void EndList(bool ordered)
        {
        }

        public virtual void BeginListEntry(ParagraphStyle style)
        {
        }
        public virtual void EndListEntry()
        {
        }

        #endregion list

        #region table

        public virtual void BeginTable(TableStyle style)
        {
        }
        public virtual void EndTable()
        {
        }

        public virtual void BeginTableRow(TableRowStyle style)
        {
        }
        public virtual void EndTableRow()
        {
        }
        public virtual void BeginTableCellHeading(TableCellStyle style)
        {
        }
        public virtual void EndTableCellHeading()
        {
        }

        public virtual void BeginTableCell(TableCellStyle style)
        {
        }
        public virtual void EndTableCell()
        {
        }

        #endregion table

        #region font style

        public virtual void BeginBold(FontStyle style)
        {
        }
        public virtual void EndBold()
        {
        }

        public virtual void BeginItalic(FontStyle style)
        {
        }
        public virtual void EndItalic()
        {
        }

        public virtual void BeginUnderline(FontStyle style)
        {
        }
        public virtual void EndUnderline()
        {
        }

        public virtual void BeginSuperscript(FontStyle style)
        {
        }
        public virtual void EndSuperscript()
        {
        }

        public virtual void BeginSubscript(FontStyle style)
        {
        }
        public virtual void EndSubscript()
        {
        }

        public virtual void BeginMonospaced(FontStyle style)
        {
        }
        public virtual void EndMonospaced()
        {
        }

        public virtual void BeginOverLine(FontStyle style)
        {
        }
        public virtual void EndOverLine()
        {
        }

        public virtual void BeginStrikethrough(FontStyle style)
        {
        }
        public virtual void EndStrikethrough()
        {
        }

        #endregion font style

        #region text

        public virtual void SoftBreak()
        {
        }

        public virtual void TabStop(TabStopData tab)
        {
        }

        public virtual void Text(string s)
        {
        }

        public virtual void BeginSpan(FontStyle style)
        {
        }
        public virtual void EndSpan()
        {
        }

        #endregion text

        #region Luecke/Attachment/images

        public virtual void EmptyLuecke(LueckeData luecke)
        {
        }
        public virtual void BeginLuecke(LueckeData luecke)
        {
        }
        public virtual void EndLuecke(LueckeData luecke)
        {
        }

        public virtual void Image(ImageAttributes image)
        {
        }

        public virtual void PageBreak()
        {
        }

        public virtual void Attachment(AttachmentData att)
        {
        }

        #endregion Luecke/Attachment/images

        public virtual void BeginRegion(ParagraphStyle style)
        {
        }
        public virtual void EndRegion()
        {
        }

        public virtual void DefaultStyle(ParagraphStyle style)
        {
        }
        #endregion Base methods
    }

    /// <summary>
    /// Collects plain-text output in Sb; subclasses add to it through AppendText.
    /// </summary>
    public abstract class WriterBaseString : WriterBase
    {
        protected WriterBaseString(ParseParams pp) : base(pp)
        {
        }

        protected readonly StringBuilder Sb = new();

        public string GetString()
        {
            return Sb.ToString();
        }
        public void Reset()
        {
            Sb.Clear();
        }


        /// <summary>
        /// Clears earlier output so a writer can be reused for another run. Anything appended
        /// before Start is discarded.
        /// </summary>
        public override void Start()
        {
            Sb.Clear();
        }

        protected virtual void AppendText(string s)
        {
            Sb.Append(s);
        }
    }


    /// <summary>
    /// Builds XML output through Xwr. The constructor is protected, so only subclasses create
    /// instances.
    /// </summary>
    public class WriterBaseXml : WriterBase
    {
        protected readonly SimpleXmlWriter Xwr;

        protected WriterBaseXml(ParseParams pp) : base(pp)
        {
            Xwr = new SimpleXmlWriter();
        }

        public string GetString()
        {
            return Xwr.GetString();
        }
        public void Reset()
        {
            Xwr.Reset();
        }

        protected virtual void AppendText(string s)
        {
            Xwr.AppendText(s);
        }

        public void AddAttributes(List<SimpleXmlWriter.Attribute> attributes)
        {
            Xwr.AddAttributes(attributes);
        }

        /// <summary>
        /// Each of these tag methods passes its arguments straight to Xwr, with no checks in this
        /// class.
        /// </summary>
        public void OpenTag(string s, List<SimpleXmlWriter.Attribute> attributes = null)
        {
            Xwr.OpenTag(s, attributes);
        }
        public void EmptyTag(string s, List<SimpleXmlWriter.Attribute> attributes = null)
        {
            Xwr.EmptyTag(s, attributes);
        }
        public void CloseTag(string s)
        {
            Xwr.CloseTag(s);
        }

        /// <summary>
        /// Replaces text variables and then appends directly to Xwr, bypassing the virtual
        /// AppendText, so an override of AppendText does not change what Text writes.
        /// </summary>
        public override void Text(string s)
        {
            s = ReplaceTextVariables(s);
            Xwr.AppendText(s);
        }
        /// <summary>
        /// Tests the output so far with the default culture-sensitive string.EndsWith. Returns
        /// false when GetString returns null.
        /// </summary>
        protected bool EndsWith(string s)
        {
            string pr = Xwr.GetString();
            if (pr != null && pr.EndsWith(s))
                return true;
            return false;
        }

    }

}
