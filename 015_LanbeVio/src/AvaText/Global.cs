/*
 * Static entry points that turn internal-format text into other forms. Each conversion creates a
 * fresh writer, drives it with ParserInternal (for a LargeString) or Traverser (for a Node tree),
 * and returns what the writer collected. Tree builders return the Node root produced by WriterTree
 * or WriterTreeOnlyLuecke. The DevX path first builds such a tree, either full or filtered by the
 * LueckenParseMode in the parameters. It then lets TreeTraverserDevX fill a rich edit document,
 * from which RTF can be read. No state is kept between calls.
 */
using LanbeVio.AvaText.DevX;
using LanbeVio.AvaText.Tree;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using DevExpress.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LanbeVio.AvaText
{
    public class Global
    {
        #region Konvertieren von Tree-Objekt, Strings

        /// <summary>
        /// Walks the tree with FormatMode.Minimal unless another mode is passed, and returns
        /// WriterInternal's text.
        /// </summary>
        public static string TreeToInternal(Node root, ParseParams pp, Traverser.FormatMode form = Traverser.FormatMode.Minimal)
        {
            WriterInternal writer = new WriterInternal(pp);
            Traverser.Traverse(root, writer, form);
            return writer.GetString();
        }

        /// <summary>
        /// Traverses with FormatMode.Keine by default. It then reuses the writer after Reset to
        /// learn what text it emits for a single SoftBreak, and cuts one trailing copy of that text
        /// from the result. If that text is empty, the cut removes nothing.
        /// </summary>
        public static string TreeToInternalMemo(Node root, ParseParams pp, Traverser.FormatMode form = Traverser.FormatMode.Keine)
        {
            WriterInternalMemo writer = new WriterInternalMemo(pp);
            Traverser.Traverse(root, writer, form);

            string s = writer.GetString();

            writer.Reset();
            writer.SoftBreak();
            string res = writer.GetString();

            if (s.EndsWith(res))
            {
                s = s.Substring(0, s.Length - res.Length);
            }

            return s;
        }

        /// <summary>
        /// Parses and re-emits internal text through WriterInternal. The bool returned by Parse is
        /// ignored here and in the later conversions, except ParseTest.
        /// </summary>
        public static string InternalToInternal(LargeString langtext, ParseParams pp)
        {
            WriterInternal? writer = new WriterInternal(pp);
            ParserInternal.Parse(langtext, writer);
            return writer.GetString();
        }

        public static string InternalToInternalMemo(LargeString langtext, ParseParams pp)
        {
            WriterInternalMemo? writer = new WriterInternalMemo(pp);
            ParserInternal.Parse(langtext, writer);
            return writer.GetString();
        }

        public static string InternalToInternalNoLuecke(LargeString langtext, ParseParams pp)
        {
            WriterInternalNoLuecke? writer = new WriterInternalNoLuecke(pp);
            ParserInternal.Parse(langtext, writer);
            return writer.GetString();
        }

        public static string InternalToInternalNoLueckeNoGrafik(LargeString langtext, ParseParams pp)
        {
            WriterInternalNoLueckeNoGrafik? writer = new WriterInternalNoLueckeNoGrafik(pp);
            ParserInternal.Parse(langtext, writer);
            return writer.GetString();
        }

        /// <summary>
        /// Returns the ImageList that the writer fills during parsing, rather than any text output.
        /// </summary>
        public static List<ImageAttributes> GetImageDictionary(LargeString langtext, ParseParams pp)
        {
            WriterInternalImage? writer = new WriterInternalImage(pp);
            ParserInternal.Parse(langtext, writer);
            return writer.ImageList;
        }

        public static string InternalToView(LargeString langtext, ParseParamsDevX pp)
        {
            WriterView? writer = new WriterView(pp);
            ParserInternal.Parse(langtext, writer);
            return writer.GetString();
        }

        /// <summary>
        /// Parse's result is returned as the verdict, and any exception thrown while parsing is
        /// also reported as false.
        /// </summary>
        public static bool ParseTest(LargeString langtext, ParseParams pp)
        {
            WriterInternalMemo? writer = new WriterInternalMemo(pp);
            try
            {
                return ParserInternal.Parse(langtext, writer);
            }
            catch
            {
                return false;
            }
        }

        public static string InternalToOem(LargeString text, ParseParams pp)
        {
            WriterOem? writer = new WriterOem(pp);
            ParserInternal.Parse(text, writer);
            return writer.GetString();
        }

        public static string InternalToB2063(LargeString text, ParseParams pp)
        {
            WriterB2063? writer = new WriterB2063(pp);
            ParserInternal.Parse(text, writer);
            return writer.GetString();
        }

        public static string InternalToPlainText(LargeString text, ParseParams pp)
        {
            WriterExcel? writer = new WriterExcel(pp);
            ParserInternal.Parse(text, writer);
            return writer.GetString();
        }

        /// <summary>
        /// Null or empty input returns an empty string without parsing. Otherwise CRLF in the
        /// writer's output becomes LF and every trailing LF is trimmed, e.g. "a\r\nb\r\n\r\n"
        /// becomes "a\nb".
        /// </summary>
        public static string InternalToPlaintextWithLineBreaks(LargeString text, ParseParams pp)
        {
            if (string.IsNullOrEmpty((string)text))
            {
                return "";
            }

            WriterOemMemo writer = new WriterOemMemo(pp);
            ParserInternal parser = new ParserInternal(writer);
            parser.Parse(text);

            string ret = writer.GetString();
            ret = ret.Replace("\r\n", "\n");
            ret = ret.TrimEnd('\n');
            return ret;
        }

        /// <summary>
        /// Null or empty input returns an empty string. Otherwise the last two characters of the
        /// writer's output are dropped, but only when it is longer than two: an eight-character
        /// result keeps six, and a two-character one stays as it is.
        /// </summary>
        public static string InternalToOemMemo(LargeString text, ParseParams pp)
        {
            if (string.IsNullOrEmpty((string)text))
            {
                return "";
            }

            WriterOemMemo writer = new WriterOemMemo(pp);
            ParserInternal parser = new ParserInternal(writer);
            parser.Parse(text);

            string ret = writer.GetString();
            if (ret.Length > 2)
            {
                ret = ret.Substring(0, ret.Length - 2);
            }
            return ret;
        }

        /// <summary>
        /// Drops the last three characters of the writer's output. An output shorter than three
        /// characters makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string InternalToOemMemoHashText(ref LargeString text, ParseParams pp)
        {
            WriterOemMemoHashBreak writer = new WriterOemMemoHashBreak(pp);
            ParserInternal parser = new ParserInternal(writer);
            parser.Parse(text);
            string ret = writer.GetString();
            return ret.Substring(0, ret.Length - 3);
        }
        #endregion


        #region Funktionen, um aus LV-Texten intern aufbereitete Texte zu erzeugen

        public static Node? InternalToTree(LargeString langtext, ParseParams pp)
        {
            WriterTreeBase writer = new WriterTree(pp);
            ParserInternal.Parse(langtext, writer);
            return writer.GetRoot();
        }

        public static Node? InternalMemoToTree(LargeString langtext, ParseParams wp)
        {
            WriterTreeBase writer = new WriterTree(wp);
            ParserInternal.Parse(langtext, writer);
            return writer.GetRoot();
        }

        /// <summary>
        /// Builds a tree holding only what WriterTreeOnlyLuecke keeps for the given mode. A
        /// non-empty stwl is turned into a node by CreateStichwortlueckeNode and inserted at index
        /// 0, so it comes before all parsed content.
        /// </summary>
        public static Node? InternalToTreeOnlyLuecke(LargeString langtext, ParseParams wp, LueckenParseMode lpm, string stwl)
        {
            WriterTreeOnlyLuecke writer = new WriterTreeOnlyLuecke(wp, lpm);
            ParserInternal.Parse(langtext, writer);
            Node root = writer.GetRoot();
            if (!string.IsNullOrEmpty(stwl))
            {
                root.InsertNode(0, WriterTreeOnlyLuecke.CreateStichwortlueckeNode(stwl));
            }
            return root;
        }

        private static void StringToDevX(DevExpress.XtraRichEdit.IRichEditDocumentServer reds, LargeString text, ParseParamsDevX pp)
        {
            Node tree;
            // Any of the three OnlyLuecken modes selects the filtered tree and passes StwLuecke
            // from the same parameters. Every other mode parses the full tree, and StwLuecke is
            // then not used.
            if (pp.Lpm == LueckenParseMode.OnlyLueckenAll || pp.Lpm == LueckenParseMode.OnlyLueckenAusschreiberluecken || pp.Lpm == LueckenParseMode.OnlyLueckenBieterluecken)
            {
                tree = InternalToTreeOnlyLuecke(text, pp, pp.Lpm, pp.StwLuecke);
            }
            else
            {
                tree = InternalToTree(text, pp);
            }
            RootToDevX(reds, tree, pp);
        }

        public static void RootToDevX(DevExpress.XtraRichEdit.IRichEditDocumentServer reds, Node root, ParseParamsDevX pp)
        {
            // A new traverser is created for each call and writes the tree into reds.
            var retr = new AvaText.DevX.TreeTraverserDevX(reds, pp);
            retr.SetToDevX(root);
        }

        /// <summary>
        /// A RichEditControl is passed on as the document server, so the control's own document
        /// receives the content.
        /// </summary>
        public static void TreeToDevXControl(DevExpress.XtraRichEdit.RichEditControl richEditControl, Node root, ParseParamsDevX pp)
        {
            RootToDevX(richEditControl, root, pp);
        }

        public static void InternalToDevXControl(DevExpress.XtraRichEdit.RichEditControl richEditControl, LargeString text, ParseParamsDevX pp)
        {
            StringToDevX(richEditControl, text, pp);
        }

        /// <summary>
        /// A null or childless root yields null, not an empty string. Otherwise the document is
        /// filled and its RtfText returned.
        /// </summary>
        public static string InternalToDevXRtf(DevExpress.XtraRichEdit.RichEditDocumentServer reds, Node root, ParseParamsDevX pp)
        {
            if (root == null || root.Children.Count == 0)
            {
                return null;
            }

            RootToDevX(reds, root, pp);

            return reds.RtfText;
        }

        /// <summary>
        /// Empty text still goes on to build RTF when StwLuecke is set, because the OnlyLuecken
        /// path can insert that entry as a node. Only when both are empty does it return an empty
        /// string without touching reds.
        /// </summary>
        public static string InternalToDevXRtf(DevExpress.XtraRichEdit.RichEditDocumentServer reds, LargeString text, ParseParamsDevX pp)
        {
            if (string.IsNullOrEmpty(text) && string.IsNullOrEmpty(pp.StwLuecke))
            {
                return "";
            }

            StringToDevX(reds, text, pp);

            return reds.RtfText;
        }

        #endregion

        #region Lücken

        /// <summary>
        /// A new LueckenCollector walks the tree, and clearLueckenContent is passed through
        /// unchanged.
        /// </summary>
        public static PositionslueckenList? GetLueckenFromTree(Node root, bool clearLueckenContent, ParseParams pp)
        {
            var collector = new LueckenCollector(pp);
            return collector.GetLuecken(root, clearLueckenContent);
        }

        public static void InternalLueckenToDevXControl(DevExpress.XtraRichEdit.RichEditControl richEditControl, LargeString text, ParseParamsDevX pp)
        {
            StringToDevX(richEditControl, text, pp);
        }

        /// <summary>
        /// Runs the same WriterInternal parse as InternalToInternal.
        /// </summary>
        public static string ParameterLueckenExchange(LargeString ls, ParseParams pp)
        {
            var writer = new WriterInternal(pp);
            ParserInternal.Parse(ls, writer);
            return writer.GetString();
        }
        #endregion

        #region Sonstige Hilfsmethoden

        /// <summary>
        /// Null or empty input is returned as given. Other text is wrapped in one &lt;p&gt; element
        /// with each CRLF turned into &lt;br /&gt;, e.g. "a\r\nb" becomes "&lt;p&gt;a&lt;br
        /// /&gt;b&lt;/p&gt;"; a lone LF is left as it is.
        /// </summary>
        public static LargeString? PlaintextToInternal(string? text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            StringBuilder? res = new StringBuilder("<p>");
            res.Append(text.Replace("\r\n", "<br />"));
            res.Append("</p>");
            return res.ToString();
        }
        #endregion
    }
}
