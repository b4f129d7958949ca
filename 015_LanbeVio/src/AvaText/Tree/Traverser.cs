/*
 * Walks a document tree and replays it as paired Begin/End and content calls on a WriterBase.
 * Traverse first prepares the tree according to the FormatMode, then each Write_ override opens
 * the matching writer block, recurses through Write_Children and closes it. In Optimiert output,
 * each run of adjacent TextRun and Luecke children goes through WriteFormattedRange. It counts how
 * far each character attribute reaches from the run's first child, opens the longest-reaching
 * attributes once and recurses inside them, so shared formatting is nested rather than repeated
 * per run. Format and Output are shared state: OutputLuecke switches Format temporarily, and
 * OpenStyle modifies the styles it is given.
 */
using System;
using System.Collections.Generic;

namespace LanbeVio.AvaText.Tree
{
    public class Traverser : TraverserBase
    {
        /// <summary>
        /// Decides how text runs are emitted: Spans wraps every TextRun in its own span, while
        /// Optimiert lets Write_Children merge shared character formatting across adjacent runs.
        /// </summary>
        public enum OutputMode
        {
            Spans,
            Gegliedert,
            Optimiert,
        }

        /// <summary>
        /// Chosen per Traverse call and decides which tree preparation runs before output; Keine
        /// also drops all styles via MitFormatierung and forces Spans output, while Gespeichert
        /// writes the tree as it is.
        /// </summary>
        public enum FormatMode
        {
            Keine,
            Gespeichert,
            Vollstaendig,
            Minimal,
            A2063
        }

        /// <summary>
        /// Receives every output call; the same writer is used for all Traverse calls on this
        /// object.
        /// </summary>
        private readonly WriterBase _iout;

        protected FormatMode Format;
        protected OutputMode Output;

        /// <summary>
        /// Slots in the counter array built by BestimmeLaengeFontEigenschaft; 0 to 7 are the on/off
        /// character flags, in the same order in which OpenStyle opens them.
        /// </summary>
        private const int IndexItalic = 0;
        private const int IndexBold = 1;
        private const int IndexMonospaced = 2;
        private const int IndexOverline = 3;
        private const int IndexUnderline = 4;
        private const int IndexStrikethrough = 5;
        private const int IndexSuperscript = 6;
        private const int IndexSubscript = 7;

        /// <summary>
        /// Slot 8 counts children with nothing left to format, and 9 to 12 are the value attributes
        /// tracked by FontAttribute; InitLaenge sizes the array to 13 to cover all of them.
        /// </summary>
        private const int IndexEmptyFormat = 8;
        private const int IndexFontSize = 9;
        private const int IndexFontFamily = 10;
        private const int IndexColor = 11;
        private const int IndexBackground = 12;

        public Traverser(WriterBase conv)
        {
            _iout = conv;
            Output = OutputMode.Optimiert;
        }

        public static void Vervollstaendige(Node root)
        {
            var v = new Complete();
            v.Do(root);
        }

        private static void Minimiere(Node root)
        {
            var v = new Minimize();
            v.Do(root);
        }

        public void Traverse(Node root, FormatMode form = FormatMode.Minimal)
        {
            // Output is reset on every call so that a previous Keine call does not leave Spans
            // mode in effect.
            Output = OutputMode.Optimiert;
            Format = form;
			// The preparation steps work on the passed tree before any output starts; Gespeichert
			// and any other value skip them.
			switch (Format)
			{
				case FormatMode.Keine:
					Output = OutputMode.Spans;
					break;
				case FormatMode.Vollstaendig:
					Vervollstaendige(root);
					break;
				case FormatMode.Minimal:
					Minimiere(root);
					break;
				case FormatMode.A2063:
					TreeA2063.MakeKompatibel(root);
					break;
			}
            // Finish runs on both paths, with null after a complete walk or with the XmlException
            // that stopped it; other exception types propagate without Finish.
            _iout.Start();
            try
            {
                Write_Knoten(root, true);
                _iout.Finish(null);
            }
            catch (System.Xml.XmlException e)
            {
                _iout.Finish(e);
            }
        }

        /// <summary>
        /// Under Keine every style handed to the writer becomes null; OutputLuecke sets Format to
        /// Keine while a Luecke's children are written, so nested content loses its styles there.
        /// </summary>
        private TYpe? MitFormatierung<TYpe>(TYpe? style) where TYpe : FontStyle
        {
            if (Format == FormatMode.Keine) return null;
            return style;
        }

        protected override void Write_Root(Root kn, bool mitParagraph)
        {
            _iout.DefaultStyle(MitFormatierung(kn.Style));
            Write_Children(kn, mitParagraph);
        }

        protected override void Write_Table(Table kn)
        {
            _iout.BeginTable(MitFormatierung(kn.Style));
            Write_Children(kn, true);
            _iout.EndTable();
        }

        protected override void Write_TableRow(TableRow kn)
        {
            _iout.BeginTableRow(MitFormatierung(kn.Style));
            Write_Children(kn, true);
            _iout.EndTableRow();
        }

        protected override void Write_TableCell(TableCell kn)
        {
            _iout.BeginTableCell(MitFormatierung(kn.Style));
            // Paragraph wrappers inside a cell are requested only when it holds more than one
            // child, so a cell with a single paragraph is written without a paragraph block.
            Write_Children(kn, kn.CountChildren() > 1);
            _iout.EndTableCell();
        }

        protected override void Write_TableCellHeading(TableCellHeading kn)
        {
            _iout.BeginTableCellHeading(MitFormatierung(kn.Style));
            Write_Children(kn, kn.CountChildren() > 1);
            _iout.EndTableCellHeading();
        }

        protected override void Write_List(ListBase kn, bool ordered)
        {
            _iout.BeginList(ordered, MitFormatierung(kn.Style));
            Write_Children(kn, true);
            _iout.EndList(ordered);
        }

        protected override void Write_ListEntry(ListEntry kn)
        {
            _iout.BeginListEntry(MitFormatierung(kn.Style));
            // Ein Listeneintrag ohne Absatz macht sich nicht gut
            Write_Children(kn, kn.CountChildren() > 1);
            _iout.EndListEntry();
        }

        protected override void Write_Paragraph(Paragraph kn, bool mitParagraph)
        {
            // Heading 0 is a plain paragraph whose wrapper is written only when mitParagraph asks
            // for it; any other level always produces BeginHeading/EndHeading, and children are
            // always written with paragraphs allowed.
            if (kn.Heading == 0)
            {
                if (mitParagraph)
                    _iout.BeginParagraph(MitFormatierung(kn.Style));
            }
            else
                _iout.BeginHeading(kn.Heading, MitFormatierung(kn.Style));
            Write_Children(kn, true);
            if (kn.Heading == 0)
            {
                if (mitParagraph)
                    _iout.EndParagraph();
            }
            else
                _iout.EndHeading(kn.Heading);
        }

        protected override void Write_SoftBreak()
        {
            _iout.SoftBreak();
        }

        protected override void Write_Image(Image kn)
        {
            _iout.Image(kn.Attributes);
        }

        /// <summary>
        /// The style's on/off flags are emptied while the Luecke is written, because OpenStyle has
        /// already emitted them, and are put back from ff at the end so that CloseStyle can emit
        /// the matching End calls.
        /// </summary>
        private void OutputLuecke(FontStyle style, Luecke kn)
        {
            FontFormat ff = default;

            if (style != null)
            {
                ff = style.fontformat;
                style.fontformat.SetEmpty();
            }

            // A null Kennung is passed on as an empty string.
            var ld = new LueckeData(kn.LType, kn.Number, kn.Kennung ?? "");
            // Auch leere Lücken dürfen durchreichen (weil editierbar)
            if (kn.Children == null || kn.Children.Count == 0)
            {
                _iout.EmptyLuecke(ld);
            }
            else
            {
                // Format is switched to Keine so that the Luecke's children are written in plain
                // mode without styles (see MitFormatierung and Write_Children), then restored.
                var oldMode = Format;
                Format = FormatMode.Keine;
                _iout.BeginLuecke(ld);
                Write_Children(kn, true);
                _iout.EndLuecke(ld);
                Format = oldMode;
            }

            if (style != null)
            {
                style.fontformat = ff;
            }
        }

        /// <summary>
        /// Formatting around a Luecke is emitted as tags, OpenStyle before it and CloseStyle after
        /// it in reverse order.
        /// </summary>
        protected override void Write_Luecke(Luecke kn)
        {
            var style = MitFormatierung(kn.Style);
            OpenStyle(style);
            OutputLuecke(style, kn);
            CloseStyle(style);
        }

        protected override void Write_Region(Region kn)
        {
            _iout.BeginRegion(MitFormatierung(kn.Style));
            Write_Children(kn, true);
            _iout.EndRegion();
        }

        protected override void Write_Div(Div kn, bool mitParagraph)
        {
            if (mitParagraph)
                _iout.BeginDiv(MitFormatierung(kn.Style));
            Write_Children(kn, true);
            if (mitParagraph)
                _iout.EndDiv();
        }

        protected override void Write_Attachment(Attachment kn)
        {
            _iout.Attachment(kn.ToAttachmentData());
        }

        protected override void Write_PageBreak()
        {
            _iout.PageBreak();
        }

        protected override void Write_TabStop(TabStop kn)
        {
            _iout.TabStop(kn.ToTabStopData());
        }

        /// <summary>
        /// Writes one text with whatever formatting OpenStyle has not already emitted. The flags
        /// are cleared for the duration, so a span is opened only if style.IsEmpty still reports
        /// something left, such as a font size on a style that had no flags for OpenStyle to emit.
        /// </summary>
        private void OutputText(FontStyle style, string text)
        {
            FontFormat ff = default;
            var ecken = false;

            if (style != null)
            {
                ff = style.fontformat;
                style.fontformat.SetEmpty();
                ecken = !style.IsEmpty();
            }

            if (ecken) _iout.BeginSpan(style);
            _iout.Text(text);
            if (ecken) _iout.EndSpan();

            if (style != null)
            {
                style.fontformat = ff;
            }
        }

        protected override void Write_Text(TextRun kn)
        {
            var style = MitFormatierung(kn.Style);
            // Spans mode wraps each run in its own span; Traverse only chooses Spans together with
            // Keine, so the style here is then null.
            if (Output == OutputMode.Spans)
            {
                _iout.BeginSpan(style);
                _iout.Text(kn.Text);
                _iout.EndSpan();
            }
            else
            {
                // Outside Spans mode each run gets its own tags: OpenStyle emits the flags and
                // OutputText emits the rest.
                OpenStyle(style);
                OutputText(style, kn.Text);
                CloseStyle(style);
            }
        }

        /// <summary>
        /// Pushes parent on StackParent for the whole loop and pops it at the end, so the stack
        /// mirrors the nesting of the nodes being written.
        /// </summary>
        protected override void Write_Children(Node parent, bool mitParagraph)
        {
            StackParent.Push(parent);
            // Formatting is merged across siblings only in Optimiert mode with styles enabled;
            // otherwise every child is written on its own through Write_Knoten.
            if (Output == OutputMode.Optimiert && Format != FormatMode.Keine)
            {
                var i = 0;
                while (i < parent.Children.Count)
                {
                    // Collects a maximal run of adjacent TextRun and Luecke siblings and writes it
                    // as one range; any other node ends the run and is written through
                    // Write_Knoten.
                    if (parent.Children[i].Type == Node.NodeType.TextRun ||
                        parent.Children[i].Type == Node.NodeType.Luecke)
                    {
                        var rangeStart = i;
                        i++;
                        while (i < parent.Children.Count && (parent.Children[i].Type == Node.NodeType.TextRun ||
                                                      parent.Children[i].Type == Node.NodeType.Luecke))
                            i++;
                        // The range is inclusive. For example, children T,T,L,Para give rangeStart=0 and
                        // i=3, so indices 0..2 are written.
                        WriteFormattedRange(parent.Children, rangeStart, i - 1, null, 0);
                    }
                    else
                    {
                        Write_Knoten(parent.Children[i], mitParagraph);
                        i++;
                    }
                }
            }
            else
            {
                foreach (var c in parent.Children)
                    Write_Knoten(c, mitParagraph);
            }
            StackParent.Pop();
        }


        /// <summary>
        /// If form is set on style, calls the writer's Begin method with a copy carrying only that
        /// flag. Font size, family and both colors are then cleared on style itself, so only the
        /// first flag opened by OpenStyle can carry those attributes and later flags do not repeat
        /// them.
        /// </summary>
        private static void SetStyle(FontStyle style, FontFormat.Format form, Action<FontStyle> action)
        {
            if (style.fontformat.IsSet(form))
            {
                var styleNeu = FontStyle.Copy(style, false);
                styleNeu.fontformat.SetEmpty();
                styleNeu.fontformat.Set(form);
                action(styleNeu);
                style.fontsize = null;
                style.fontfamily = null;
                style.color = System.Drawing.Color.Empty;
                style.background = System.Drawing.Color.Empty;
            }
        }

        /// <summary>
        /// Opens the flags in a fixed order: italic, bold, monospaced, overline, underline,
        /// strikethrough, superscript, subscript. CloseStyle ends them in reverse so that the tags
        /// nest. The passed style is modified by SetStyle.
        /// </summary>
        private void OpenStyle(FontStyle style)
        {
            if (style != null && !style.fontformat.IsEmpty())
            {
                SetStyle(style, FontFormat.Format.Italic, _iout.BeginItalic);
                SetStyle(style, FontFormat.Format.Bold, _iout.BeginBold);
                SetStyle(style, FontFormat.Format.Monospaced, _iout.BeginMonospaced);
                SetStyle(style, FontFormat.Format.Overline, _iout.BeginOverLine);
                SetStyle(style, FontFormat.Format.Underline, _iout.BeginUnderline);
                SetStyle(style, FontFormat.Format.Strikethrough, _iout.BeginStrikethrough);
                SetStyle(style, FontFormat.Format.Superscript, _iout.BeginSuperscript);
                SetStyle(style, FontFormat.Format.Subscript, _iout.BeginSubscript);
            }
        }

        /// <summary>
        /// Relies on the flags being unchanged since OpenStyle, which is why OutputText and
        /// OutputLuecke restore them.
        /// </summary>
        private void CloseStyle(FontStyle style)
        {
            if (style != null && !style.fontformat.IsEmpty())
            {
                if (style.fontformat.IsSet(FontFormat.Format.Subscript)) _iout.EndSubscript();
                if (style.fontformat.IsSet(FontFormat.Format.Superscript)) _iout.EndSuperscript();
                if (style.fontformat.IsSet(FontFormat.Format.Strikethrough)) _iout.EndStrikethrough();
                if (style.fontformat.IsSet(FontFormat.Format.Underline)) _iout.EndUnderline();
                if (style.fontformat.IsSet(FontFormat.Format.Overline)) _iout.EndOverLine();
                if (style.fontformat.IsSet(FontFormat.Format.Monospaced)) _iout.EndMonospaced();
                if (style.fontformat.IsSet(FontFormat.Format.Bold)) _iout.EndBold();
                if (style.fontformat.IsSet(FontFormat.Format.Italic)) _iout.EndItalic();
            }
        }

        private static int[] InitLaenge()
        {
            var laenge = new int[13];
            for (var i = 0; i < laenge.Length; i++)
                laenge[i] = 0;
            return laenge;
        }

        /// <summary>
        /// While form is still counting on startStyle, a run that also has it extends the count;
        /// the first run without it clears the flag on startStyle, so counting for that flag stops
        /// for good and each count is the length of an unbroken prefix.
        /// </summary>
        private static void TestFormatInc(FontStyle startStyle, FontStyle runStyle, int[] laenge, int index,
            FontFormat.Format form)
        {
            if (startStyle.fontformat.IsSet(form))
            {
                if (runStyle.fontformat.IsSet(form))
                    laenge[index]++;
                else
                    startStyle.fontformat.Clear(form);
            }
        }

        /// <summary>
        /// Bits for the four value attributes. They mark both which attributes are still being
        /// counted and, through writtenFe, which ones enclosing levels have already emitted.
        /// </summary>
        [Flags]
        private enum FontAttribute
        {
            FontSize = 0x01,
            FontFamily = 0x02,
            Color = 0x04,
            Background = 0x08
        }

        /// <summary>
        /// Difference is applied to this copy rather than to the node's own style; a null result
        /// from Copy becomes an empty FontStyle.
        /// </summary>
        private static FontStyle FsCopy(FontStyle style)
        {
            style = FontStyle.Copy(style, true) ?? new FontStyle();
            return style;
        }

        /// <summary>
        /// For start..end, counts in each slot how many children from start onward keep that
        /// attribute unbroken, after removing what written already covers. The start child counts
        /// toward its own attributes, so every non-zero entry lies between 1 and end-start+1.
        /// Example: styles bold, bold+italic, italic with written null give Bold = 2 and 0 in every
        /// other slot.
        /// </summary>
        private static int[] BestimmeLaengeFontEigenschaft(List<Node> children, int start, int end,
                                                           FontStyle written, FontAttribute writtenFe)
        {
            var laenge = InitLaenge();

            var startStyle = FsCopy(((NodeWithFontStyle)(children[start])).Style);
            FontStyle.Difference(startStyle, written);
            var checkEmpty = false;
            var flags = (FontAttribute)0;
            // If nothing is left on the first child, only the leading run of children with nothing
            // left is counted, in IndexEmptyFormat.
            if (startStyle.IsEmpty())
            {
                checkEmpty = true;
            }
            else
            {
                if (startStyle.fontsize.HasValue)
                    flags |= FontAttribute.FontSize;
                if (startStyle.fontfamily != null)
                    flags |= FontAttribute.FontFamily;
                if (!startStyle.color.IsEmpty)
                    flags |= FontAttribute.Color;
                if (!startStyle.background.IsEmpty)
                    flags |= FontAttribute.Background;
            }

            // Value attributes already emitted by an enclosing level are not counted again.
            flags = flags & ~writtenFe;
            for (var i = start; i <= end; i++)
            {
                var style = FsCopy(((NodeWithFontStyle)(children[i])).Style);
                FontStyle.Difference(style, written);
                if (checkEmpty)
                {
                    if (style.IsEmpty())
                        laenge[IndexEmptyFormat]++;
                    else
                        checkEmpty = false;
                }
                else
                {
                    TestFormatInc(startStyle, style, laenge, IndexItalic, FontFormat.Format.Italic);
                    TestFormatInc(startStyle, style, laenge, IndexBold, FontFormat.Format.Bold);
                    TestFormatInc(startStyle, style, laenge, IndexMonospaced, FontFormat.Format.Monospaced);
                    TestFormatInc(startStyle, style, laenge, IndexOverline, FontFormat.Format.Overline);
                    TestFormatInc(startStyle, style, laenge, IndexUnderline, FontFormat.Format.Underline);
                    TestFormatInc(startStyle, style, laenge, IndexStrikethrough, FontFormat.Format.Strikethrough);
                    TestFormatInc(startStyle, style, laenge, IndexSuperscript, FontFormat.Format.Superscript);
                    TestFormatInc(startStyle, style, laenge, IndexSubscript, FontFormat.Format.Subscript);
                    // Value attributes are compared with the first child's value, font family
                    // ignoring case; a mismatch clears the bit and ends that count.
                    if (IsSet(flags, FontAttribute.FontSize) && startStyle.fontsize == style.fontsize) laenge[IndexFontSize]++;
                    else flags = Clear(ref flags, FontAttribute.FontSize);
                    if (IsSet(flags, FontAttribute.FontFamily) && Helper.CompareNoCase(startStyle.fontfamily, style.fontfamily) == 0) laenge[IndexFontFamily]++;
                    else flags = Clear(ref flags, FontAttribute.FontFamily);
                    if (IsSet(flags, FontAttribute.Color) && startStyle.color == style.color) laenge[IndexColor]++;
                    else flags = Clear(ref flags, FontAttribute.Color);
                    if (IsSet(flags, FontAttribute.Background) && startStyle.background == style.background) laenge[IndexBackground]++;
                    else flags = Clear(ref flags, FontAttribute.Background);
                }
            }

            return laenge;
        }
        
        private static bool IsSet(FontAttribute fe, FontAttribute test) { return ((fe & test) != 0); }

        private static FontAttribute Set(ref FontAttribute fe, FontAttribute test)
        {
            return fe = fe | test;
        }
        private static FontAttribute Clear(ref FontAttribute fe, FontAttribute test)
        {
            return fe = fe & ~test;
        }

        /// <summary>
        /// Adds the attribute for one index to styleNeu. Value attributes take the start child's
        /// original value and set their bit in neuFe. IndexEmptyFormat has no case, so it adds
        /// nothing.
        /// </summary>
        private static void SetStyleVonIndex(int index, FontStyle style, FontStyle styleNeu, ref FontAttribute neuFe)
        {
            switch(index)
            {
                case IndexItalic:
                    styleNeu.fontformat.Set(FontFormat.Format.Italic);
                    break;
                case IndexBold:
                    styleNeu.fontformat.Set(FontFormat.Format.Bold);
                    break;
                case IndexMonospaced:
                    styleNeu.fontformat.Set(FontFormat.Format.Monospaced);
                    break;
                case IndexOverline:
                    styleNeu.fontformat.Set(FontFormat.Format.Overline);
                    break;
                case IndexUnderline:
                    styleNeu.fontformat.Set(FontFormat.Format.Underline);
                    break;
                case IndexStrikethrough:
                    styleNeu.fontformat.Set(FontFormat.Format.Strikethrough);
                    break;
                case IndexSuperscript:
                    styleNeu.fontformat.Set(FontFormat.Format.Superscript);
                    break;
                case IndexSubscript:
                    styleNeu.fontformat.Set(FontFormat.Format.Subscript);
                    break;
                case IndexFontSize:
                    if (style != null)
                        styleNeu.fontsize = style.fontsize;
                    neuFe = Set(ref neuFe, FontAttribute.FontSize);
                    break;
                case IndexFontFamily:
                    if (style != null)
                        styleNeu.fontfamily = style.fontfamily;
                    neuFe = Set(ref neuFe, FontAttribute.FontFamily);
                    break;
                case IndexColor:
                    if (style != null)
                        styleNeu.color = style.color;
                    neuFe = Set(ref neuFe, FontAttribute.Color);
                    break;
                case IndexBackground:
                    if (style != null)
                        styleNeu.background = style.background;
                    neuFe = Set(ref neuFe, FontAttribute.Background);
                    break;
            }
        }

        /// <summary>
        /// Finds the largest count and builds styleNeu from every slot that reaches it, so tied
        /// attributes open together. maxLaenge starts at 1: if all counts are 0, the result is 1
        /// with an empty styleNeu, and if the largest count is 1, every slot holding 1 is combined.
        /// </summary>
        private static int BestimmeMaxStil(int[] laenge, FontStyle style, out FontStyle styleNeu, out FontAttribute neuFe)
        {
            var maxLaenge = 1;
            for (var i = 0; i < laenge.Length; i++)
                if (laenge[i] > maxLaenge)
                    maxLaenge = laenge[i];
            styleNeu = new FontStyle();
            neuFe = 0;
            for (var i = 0; i < laenge.Length; i++)
                if (laenge[i] == maxLaenge)
                {
                    SetStyleVonIndex(i, style, styleNeu, ref neuFe);
                }

            return maxLaenge;
        }

        /// <summary>
        /// Writes children start..end recursively: each call takes the longest common prefix chosen
        /// by BestimmeMaxStil, opens it, writes the prefix, closes it and recurses on the rest.
        /// Tracing bold, bold+italic, italic from written null: bold is opened for children 0..1;
        /// inside it child 0 is plain and child 1 gets italic; then child 2 gets its own italic.
        /// </summary>
        private void WriteFormattedRange(List<Node> children, int start, int end, FontStyle written,
                                         FontAttribute writtenFe)
        {
            // An empty range ends the recursion.
            if (start < 0 || start > end) return;
            var laenge = BestimmeLaengeFontEigenschaft(children, start, end, written, writtenFe);
            var startStyle = ((NodeWithFontStyle)children[start]).Style;
            var mLaenge = BestimmeMaxStil(laenge, startStyle, out var styleNeu, out var neuFe);
            // mLaenge is at least 1 and at most the range length, so p stays within start..end and
            // each call consumes at least one child.
            var p = start + mLaenge - 1;
            OpenStyle(styleNeu);
            // Without flags the prefix is written directly: an empty styleNeu gives plain text,
            // while value attributes alone give one span per child, and neuFe is not used.
            if (styleNeu == null || styleNeu.fontformat.IsEmpty())
            {
                for (var i = start; i <= p; i++)
                {
                    switch (children[i].Type)
                    {
                        case Node.NodeType.TextRun:
                            OutputText(styleNeu, ((TextRun)(children[i])).Text);
                            break;
                        case Node.NodeType.Luecke:
                            OutputLuecke(styleNeu, (Luecke)(children[i]));
                            break;
                    }
                }
            }
            else
            {
                // OpenStyle has already cleared the value attributes on styleNeu, so the copy
                // carries only the flags and neuFe records the opened value attributes; both are
                // added to the enclosing state before recursing into the prefix.
                var neuWritten = FontStyle.Copy(styleNeu, false);
                FontStyle.Unite(neuWritten, written);
                neuFe |= writtenFe;
                WriteFormattedRange(children, start, p, neuWritten, neuFe);
            }
            CloseStyle(styleNeu);
            // The remainder continues with the outer written state, since the tags of this prefix
            // are closed.
            WriteFormattedRange(children, p + 1, end, written, writtenFe);
        }

        /// <summary>
        /// Creates a Traverser for writer and runs one Traverse with the given format.
        /// </summary>
        public static void Traverse(Node root, WriterBase writer, FormatMode format = FormatMode.Minimal)
        {
            var trav = new Traverser(writer);
            trav.Traverse(root, format);
        }
    }
}
