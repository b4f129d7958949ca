/*
 * Writes a parsed text tree of Node objects into a DevExpress rich-edit document. SetToDevX resets
 * or clears the target, tidies the root's children, and adds spacing paragraphs around the content
 * when the server is a RichEditDocumentServer. It then walks the tree through the base class's
 * Write_Children dispatch into the Write_* overrides, and finishes in Write_Done, which cleans up
 * paragraphs and ends the batch update. Every insertion goes through GetInsertPos, so the shared
 * _currentTableState and _currentListState decide where output lands and how it is formatted.
 * Tables and lists save and restore that state around their children, which lets them nest. Gap
 * (Luecke) nodes become placeholder text, their own content, or document fields, depending on the
 * parse mode.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;
using System.Web;
using LanbeVio.AvaText.Tree;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.UiControls.RichEdit;
using Image = System.Drawing.Image;
using NodeType = LanbeVio.AvaText.Tree.Node.NodeType;
using Paragraph = DevExpress.XtraRichEdit.API.Native.Paragraph;
using Table = DevExpress.XtraRichEdit.API.Native.Table;
using TableCell = DevExpress.XtraRichEdit.API.Native.TableCell;
using TableRow = DevExpress.XtraRichEdit.API.Native.TableRow;

namespace LanbeVio.AvaText.DevX
{
    /// <summary>
    /// Every SetToDevX run starts with Write_Reset, which rebuilds the list, table and gap state,
    /// so one instance can render several roots in sequence.
    /// </summary>
    public class TreeTraverserDevX : TraverserBase
    {
        /// <summary>
        /// Number of list levels that get a numbering definition (levels 0 to 8). Deeper nesting
        /// still raises ListState.Level, but CreateList leaves such levels unconfigured, and
        /// LevelSet is sized to this value.
        /// </summary>
        private const int MaxListLevel = 9;
        private readonly AvaError _ae;
        private readonly ParseParamsDevX _pp;
        /// <summary>
        /// Unit the caller's document used before the constructor switched it. Write_Done puts it
        /// back once all measuring and inserting is finished.
        /// </summary>
        private readonly DocumentUnit _previousDocUnit;
        /// <summary>
        /// Page width read in Document units right after the unit switch. Write_Reset reapplies it
        /// when it replaces the document with a new one.
        /// </summary>
        private readonly float _realWidth;
        private readonly IRichEditDocumentServer _richEdit;
        /// <summary>
        /// Assigned in Write_Reset. Until SetToDevX has run it is null, and every Append/Set helper
        /// depends on it.
        /// </summary>
        private Document _document;
        /// <summary>
        /// Running index handed to ImageHandler.AddToImageDictionary for each image that was
        /// actually inserted. It is reset together with the dictionary at the start of SetToDevX.
        /// </summary>
        private int _imgCount;
        private bool _startsWithTable;
        /// <summary>
        /// Numbering state of the list currently being written. Write_Table swaps in a fresh one so
        /// that numbering inside a table starts a separate list.
        /// </summary>
        private ListState _currentListState;
        /// <summary>
        /// Null while writing into the document body. Otherwise it holds the table, row and cell
        /// that GetInsertPos and the table writers target.
        /// </summary>
        private TableState? _currentTableState;

        /// <summary>
        /// Gap type whose content is being written right now. Write_Text uses it to format runs
        /// that carry no style of their own. It is None outside LueckenText.
        /// </summary>
        private LueckenType _aktLuecke;

        /// <summary>
        /// The document unit is changed here and restored only in Write_Done, so SetToDevX is
        /// expected to follow construction.
        /// </summary>
        public TreeTraverserDevX(IRichEditDocumentServer richEditControl, ParseParamsDevX pp)
        {
            _richEdit = richEditControl;

            _previousDocUnit = _richEdit.Document.Unit;
            // The unit is switched before reading the page width, so _realWidth and all later
            // sizes share Document units (1/300 inch).
            _richEdit.Document.Unit = DocumentUnit.Document;
            _richEdit.Document.DefaultCharacterProperties.FontName = pp.Pfo.Font.FontValue.Name;
            _realWidth = _richEdit.Document.Sections[0].Page.Width;
            _pp = pp;
            _ae = pp.Ae;
            // Starts empty for each traverser. LueckenTextField fills it with field code → gap
            // Kennung.
            _pp.ParameterKennungen = new Dictionary<string, string>();
        }

        public void SetToDevX(Node root)
        {
            //clear Dictionary at the beginning
            ImageHandler.ClearImageDictionary(_richEdit);
            // The counter is reset together with the image dictionary cleared just above, so
            // indexes from an earlier run cannot collide with new ones.
            _imgCount = 0;

            // Must run before AnalyseDocument: Write_Reset clears _startsWithTable, and
            // AnalyseDocument then sets it. In the other order the detected value would be lost.
            Write_Reset();

            AnalyseDocument(root);

            //spacingparagraph front
            if (_richEdit is RichEditDocumentServer)
            {
                // Only RichEditDocumentServer output gets leading and trailing spacing paragraphs.
                // Write_Done shifts its first/last spacing fix by one paragraph in exactly this
                // case.
                NewSpacingParagraph(_pp.SpacingFront);
            }

            Write_Children(root, true);

            //spacingparagraph back
            if (_richEdit is RichEditDocumentServer)
            {
                // Appended after all content, so it becomes the last paragraph. Write_Done's Count
                // - 2 index relies on this.
                NewSpacingParagraph(_pp.SpacingBack);
            }

            Write_Done();
        }

        /// <summary>
        /// Tidies the root before writing. It records whether the first child is a table, drops an
        /// empty trailing paragraph, and puts an empty paragraph in front of a leading table.
        /// Example: [Table, Paragraph, empty Paragraph] becomes [empty Paragraph, Table,
        /// Paragraph].
        /// </summary>
        private void AnalyseDocument(Node root)
        {
            for (var i = 0; i < root.Children.Count; i++)
            {
                var child = root.Children[i];

                if (i == 0)
                    _startsWithTable = child.Type == NodeType.Table;

                // Eine leere Paragraph-Node am Ende entfernen
                if (i == root.Children.Count - 1 && child.Type == NodeType.Paragraph && child.Children.Count == 0)
                    root.RemoveLastChild();

                // Also runs for a last child that was just removed. Because the removal shrinks
                // Children.Count, the loop ends after this iteration.
                FindAllParagraphNodesInChildren(child);
            }

            // Wenn das zum Drucken übergebene RootNode-Element mit einer Table starten sollte,
            // einen leeren Paragraph davor schieben - funktioniert ... aber : .rtf braucht es aber im Moment nicht 
            if (_startsWithTable)
            {
                // Inserted after the loop, so the indexes used above are not shifted. Heading 0
                // makes it a plain body paragraph once written.
                var para = new Tree.Paragraph(0, null);
                root.Children.Insert(0, para);
            }
        }

        private static void FindAllParagraphNodesInChildren(Node root)
        {
            // ParagraphNodes sollen immer eines von den Kind-Elementen der rootNode sein
            foreach (var child in root.Children)
            {
                // Walks the subtree depth-first, descending only into nodes that have children;
                // nothing is changed on the way.
                var children = child.Children;
                if (children != null && children.Count > 0)
                    FindAllParagraphNodesInChildren(child);
            }
        }

        /// <summary>
        /// Runs last. It removes leftovers of the write pass, zeroes the outer spacing, and closes
        /// the update opened in Write_Reset.
        /// </summary>
        private void Write_Done()
        {
            // Alten Inhalt des Dokuments löschen
            if (!_pp.Append)
                _document.Delete(_document.Paragraphs[0].Range);

            // Leere Zeilen hinter Table entfernen
            foreach (var tab in _document.Tables.ToList())
            {
                // Get(tab.Range.End) returns the paragraph directly after the table, and its whole
                // range is deleted. ToList iterates a copied list of tables while the document
                // changes.
                var par = _document.Paragraphs.Get(tab.Range.End);
                _document.Delete(par.Range);
            }

            // SpacingBefore im ersten Paragraph und SpacingAfter im letzten Paragraph auf 0 setzen 
            // (erster und letzter sind bei Richedit die Spacingparagraphen, ansonsten nur der erste Paragraph)
            for (var i = 0; i < _document.Paragraphs.Count; i++)
            {
                // Example with a RichEditDocumentServer and 5 paragraphs: index 1 loses
                // SpacingBefore and index 3 loses SpacingAfter. These are the first and last
                // content paragraphs; indexes 0 and 4 are the spacing paragraphs. Otherwise
                // indexes 0 and Count - 1 are used.
                var par = _document.Paragraphs[i];
                if (i == (_richEdit is RichEditDocumentServer ? 1 : 0)) par.SpacingBefore = 0;
                if (i == _document.Paragraphs.Count - (_richEdit is RichEditDocumentServer ? 2 : 1)) par.SpacingAfter = 0;
            }

            // Matches the BeginUpdate in Write_Reset. Only after this does the document lay out
            // the inserted content.
            _document.EndUpdate();
            _richEdit.Document.Unit = _previousDocUnit;
        }


        /// <summary>
        /// Builds the font style for text inside a gap from the print/UI parameters. There is one
        /// setting block per gap type (AB, AL, BL, BO) and per parameter class, which set bold,
        /// italic, underline and background. The parameter classes are tested in order and the
        /// first match wins. Any other gap type, including None and Rw, or an unmatched parameter
        /// class, returns an empty format with the background left as constructed.
        /// </summary>
        private FontStyle LueckenCharFormat(LueckenType lueckenType)
        {
            var fontformat = new FontFormat();
            var fontstyle = new FontStyle();
            // Formatierung für Platzhalter

            if (_pp.Params is DruckParamsPositionLvProtokoll)
            {
                if (lueckenType == LueckenType.Ab)
                {
                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenAB.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenAB.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenAB.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenAB.BackColor;
                }
                else if (lueckenType == LueckenType.Al)
                {
                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenAL.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenAL.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenAL.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenAL.BackColor;
                }
                else if (lueckenType == LueckenType.Bl)
                {
                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenBL.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenBL.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenBL.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenBL.BackColor;
                }
                else if (lueckenType == LueckenType.Bo)
                {
                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenBO.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenBO.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenBO.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenBO.BackColor;
                }
            }
            else if (_pp.Params is DruckParamsPositionLv)
            {
                if (lueckenType == LueckenType.Ab)
                {
                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenAB.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenAB.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenAB.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionLv)!.LueckenAB.BackColor;
                }
                else if (lueckenType == LueckenType.Al)
                {
                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenAL.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenAL.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenAL.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionLv)!.LueckenAL.BackColor;
                }
                else if (lueckenType == LueckenType.Bl)
                {
                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenBL.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenBL.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenBL.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionLv)!.LueckenBL.BackColor;
                }
                else if (lueckenType == LueckenType.Bo)
                {
                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenBO.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenBO.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionLv)!.LueckenBO.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionLv)!.LueckenBO.BackColor;
                }
            }
            else if (_pp.Params is DruckParamsPositionStammdaten)
            {
                if (lueckenType == LueckenType.Ab)
                {
                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenAB.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenAB.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenAB.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionStammdaten)!.LueckenAB.BackColor;
                }
                else if (lueckenType == LueckenType.Al)
                {
                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenAL.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenAL.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenAL.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionStammdaten)!.LueckenAL.BackColor;
                }
                else if (lueckenType == LueckenType.Bl)
                {
                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenBL.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenBL.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenBL.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionStammdaten)!.LueckenBL.BackColor;
                }
                else if (lueckenType == LueckenType.Bo)
                {
                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenBO.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenBO.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as DruckParamsPositionStammdaten)!.LueckenBO.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as DruckParamsPositionStammdaten)!.LueckenBO.BackColor;
                }
            }
            else if (_pp.Params is ParamsUiMain)
            {
                if (lueckenType == LueckenType.Ab)
                {
                    if ((_pp.Params as ParamsUiMain)!.LueckenAB.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as ParamsUiMain)!.LueckenAB.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as ParamsUiMain)!.LueckenAB.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as ParamsUiMain)!.LueckenAB.BackColor;
                }
                else if (lueckenType == LueckenType.Al)
                {
                    if ((_pp.Params as ParamsUiMain)!.LueckenAL.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as ParamsUiMain)!.LueckenAL.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as ParamsUiMain)!.LueckenAL.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as ParamsUiMain)!.LueckenAL.BackColor;
                }
                else if (lueckenType == LueckenType.Bl)
                {
                    if ((_pp.Params as ParamsUiMain)!.LueckenBL.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as ParamsUiMain)!.LueckenBL.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as ParamsUiMain)!.LueckenBL.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as ParamsUiMain)!.LueckenBL.BackColor;
                }
                else if (lueckenType == LueckenType.Bo)
                {
                    if ((_pp.Params as ParamsUiMain)!.LueckenBO.DisplayLueckenBold)
                        fontformat.Set(FontFormat.Format.Bold, true);

                    if ((_pp.Params as ParamsUiMain)!.LueckenBO.DisplayLueckenItalic)
                        fontformat.Set(FontFormat.Format.Italic, true);

                    if ((_pp.Params as ParamsUiMain)!.LueckenBO.DisplayLueckenUnderline)
                        fontformat.Set(FontFormat.Format.Underline, true);

                    fontstyle.background = (_pp.Params as ParamsUiMain)!.LueckenBO.BackColor;
                }
            }

            fontstyle.fontformat = fontformat;
            return fontstyle;
        }

        /// <summary>
        /// Writes the replacement text configured for the gap's type in place of its content. Rw
        /// shares the AL setting. Any other type writes an empty string, and an unmatched parameter
        /// class leaves text null. Write_Text skips both cases, so nothing is inserted.
        /// </summary>
        private void LueckenPlaceHolder(Luecke luecke)
        {
            string? text = null;

            if (luecke.LType == LueckenType.Ab)
            {
                if (_pp.Params is DruckParamsPositionLvProtokoll)
                {
                    text = (_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenAB.LReplacer;
                }
                else if (_pp.Params is DruckParamsPositionLv)
                {
                    text = (_pp.Params as DruckParamsPositionLv)!.LueckenAB.LReplacer;
                }
                else if (_pp.Params is DruckParamsPositionStammdaten)
                {
                    text = (_pp.Params as DruckParamsPositionStammdaten)!.LueckenAB.LReplacer;
                }
                else if (_pp.Params is ParamsUiMain)
                {
                    text = (_pp.Params as ParamsUiMain)!.LueckenAB.LReplacer;
                }
            }
            else if (luecke.LType == LueckenType.Al || luecke.LType == LueckenType.Rw)
            {
                if (_pp.Params is DruckParamsPositionLvProtokoll)
                {
                    text = (_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenAL.LReplacer;
                }
                else if (_pp.Params is DruckParamsPositionLv)
                {
                    text = (_pp.Params as DruckParamsPositionLv)!.LueckenAL.LReplacer;
                }
                else if (_pp.Params is DruckParamsPositionStammdaten)
                {
                    text = (_pp.Params as DruckParamsPositionStammdaten)!.LueckenAL.LReplacer;
                }
                else if (_pp.Params is ParamsUiMain)
                {
                    text = (_pp.Params as ParamsUiMain)!.LueckenAL.LReplacer;
                }
            }
            else if (luecke.LType == LueckenType.Bl)
            {
                if (_pp.Params is DruckParamsPositionLvProtokoll)
                {
                    text = (_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenBL.LReplacer;
                }
                else if (_pp.Params is DruckParamsPositionLv)
                {
                    text = (_pp.Params as DruckParamsPositionLv)!.LueckenBL.LReplacer;
                }
                else if (_pp.Params is DruckParamsPositionStammdaten)
                {
                    text = (_pp.Params as DruckParamsPositionStammdaten)!.LueckenBL.LReplacer;
                }
                else if (_pp.Params is ParamsUiMain)
                {
                    text = (_pp.Params as ParamsUiMain)!.LueckenBL.LReplacer;
                }
            }
            else if (luecke.LType == LueckenType.Bo)
            {
                if (_pp.Params is DruckParamsPositionLvProtokoll)
                {
                    text = (_pp.Params as DruckParamsPositionLvProtokoll)!.LueckenBO.LReplacer;
                }
                else if (_pp.Params is DruckParamsPositionLv)
                {
                    text = (_pp.Params as DruckParamsPositionLv)!.LueckenBO.LReplacer;
                }
                else if (_pp.Params is DruckParamsPositionStammdaten)
                {
                    text = (_pp.Params as DruckParamsPositionStammdaten)!.LueckenBO.LReplacer;
                }
                else if (_pp.Params is ParamsUiMain)
                {
                    text = (_pp.Params as ParamsUiMain)!.LueckenBO.LReplacer;
                }
            }
            else
            {
                text = "";
            }

            // The run is given a copy of the gap style, so Write_Text's ??= fallback does not
            // apply and SetCharFormat uses these settings.
            var tr = new TextRun(text!, new FontStyle(LueckenCharFormat(luecke.LType)));
            Write_Text(tr);
        }

        // Lücken, die im Text mit übernommen werden sollen
        private void LueckenText(Luecke kn)
        {
            // Set for the duration of the children, so every unstyled TextRun inside picks up this
            // gap's formatting in Write_Text. It is cleared to None afterwards.
            _aktLuecke = kn.LType;
            if (kn.CountChildren() == 0)
                LueckenPlaceHolder(kn);
            else
                Write_Children(kn, true);
            _aktLuecke = LueckenType.None;
        }


        private void LueckenTextField(Luecke luecke)
        {
            // The field code is whatever LueckenTextId.Index produces from type, number and
            // Kennung. It serves as both the inserted field text and the dictionary key, so two
            // gaps with the same Index share one entry, and the later one wins.
            var feldId = new LueckenTextId { Typ = luecke.LType, Nummer = luecke.Number, ParameterIndex = luecke.Kennung };
            var field = AppendField(feldId.Index);
            _pp.ParameterKennungen[feldId.Index] = luecke.Kennung;
            // The field range gets the gap's own style. A null style falls back to the plain body
            // format in SetCharFormat.
            SetCharFormat(field.Range, luecke.Style);
        }


        private DocumentPosition GetInsertPos()
        {
            // Inside a table, output goes to the end of the current cell's content. Otherwise it
            // goes just before the last paragraph mark. For example, a last paragraph whose range
            // ends at 45 gives position 44, so text joins that paragraph.
            return _currentTableState?.Cell != null
                ? _currentTableState.Cell.ContentRange.End
                : _document.CreatePosition(_document.Paragraphs[_document.Paragraphs.Count - 1].Range.End.ToInt() - 1);
        }

        private DocumentRange AppendText(string s)
        {
            // Returns the inserted range. Callers use it to format exactly the new text.
            return _document.InsertText(GetInsertPos(), s);
        }

        private DocumentImage? AppendImage(Image image, string filePath)
        {
            // With graphics printing off, or the file missing (reported as a warning), no image is
            // inserted and null is returned. Write_Image then stops without touching the
            // dictionary or the counter.
            if (!_pp.PrintGrafik)
                return null;

            if (!File.Exists(filePath))
            {
                _ae.OnErrorFile(filePath, ErrorType.Warning, "Bild nicht gefunden!");
                return null;
            }

            // Raster files are first run through CompressImage with a size limit of 1024000, or
            // 64000 when CompressGrafik is set. SVG files, and raster files whose compression
            // returns null, are inserted as the already loaded image.
            if (!ImageHandler.IsSvgFile(filePath))
            {
                var imageSize = 1024000;
                if (_pp.CompressGrafik)
                    imageSize = 64000;
                var compressedImage = ImageAttributeHandler.CompressImage(imageSize, filePath, _ae);
                if (compressedImage != null)
                    return _document.Images.Insert(GetInsertPos(), compressedImage);
            }

            return _document.Images.Insert(GetInsertPos(), image);
        }

        private Field AppendField(string fieldCode)
        {
            // The code text is inserted first, and that range is then turned into a field. The
            // field's code is therefore exactly the text passed in.
            var range = AppendText(fieldCode);
            return _document.Fields.Create(range);
        }

        private Paragraph AppendParagraph()
        {
            // Inserts a paragraph mark at the current insert position. Later text goes into the
            // paragraph after the mark, which stays the last one (or the cell's end).
            return _document.Paragraphs.Insert(GetInsertPos());
        }

        public void SetParagraphFormat(Paragraph par, int outlineLevel)
        {
            // Passes whether output is inside a table plus the current list level, list index and
            // entry object count, so paragraph layout can depend on list and table context.
            DevXHelper.SetParagraphFormat(_document, _currentTableState != null, _currentListState.Level,
                _currentListState.Index, _currentListState.EntryObjects, par, _pp, outlineLevel);
        }

        private void SetParagraphFormatSpacing(Paragraph par, float spacing)
        {
            DevXHelper.SetParagraphFormtSpacing(_document, par, spacing);
        }

        private void SetCharFormat(DocumentRange r, FontStyle? style)
        {
            // A null style means no bold, italic, underline, sub- or superscript, and an empty
            // background.
            var format = style != null ? style.fontformat : FontFormat.Empty;
            var par = _document.Paragraphs.Get(r.Start);
            var cp = _document.BeginUpdateCharacters(r);
            // Monospaced runs use the configured mono font; all others use the main print font.
            cp.FontName = format.IsSet(FontFormat.Format.Monospaced) ? _pp.FontMono : _pp.Pfo.Font.FontValue.Name;
            cp.ForeColor = _pp.Pfo.Color;
            cp.BackColor = style != null ? style.background : Color.Empty;


            // The outline level of the paragraph holding the range decides size. Levels 1 to 3
            // force bold and the heading size regardless of the run's own bold flag. Any other
            // level uses the body size and the run's bold flag.
            switch (par.OutlineLevel)
            {
                case 1:
                    cp.Bold = true;
                    cp.FontSize = _pp.SizeH1;
                    break;
                case 2:
                    cp.Bold = true;
                    cp.FontSize = _pp.SizeH2;
                    break;
                case 3:
                    cp.Bold = true;
                    cp.FontSize = _pp.SizeH3;
                    break;
                default:
                    cp.Bold = format.IsSet(FontFormat.Format.Bold);
                    cp.FontSize = _pp.Pfo.Font.FontValue.SizeInPoints;
                    break;
            }

            cp.Italic = format.IsSet(FontFormat.Format.Italic);
            cp.Underline = format.IsSet(FontFormat.Format.Underline) ? UnderlineType.Single : UnderlineType.None;

            // Both flags are cleared first so no earlier value survives. If both formats are set,
            // subscript wins.
            cp.Subscript = cp.Superscript = false;
            if (format.IsSet(FontFormat.Format.Subscript))
                cp.Subscript = true;
            else if (format.IsSet(FontFormat.Format.Superscript)) cp.Superscript = true;

            _document.EndUpdateCharacters(cp);
        }


        private float MMtoDocument(float? value)
        {
            // A null value gives 0. Example: 25.4 mm gives 300 in Document units, 1 in inches, 72
            // in points and 2.54 in centimeters. Any unit not listed also gives 0.
            var erg = 0f;
            if (value != null)
                switch (_document.Unit)
                {
                    case DocumentUnit.Document:
                        erg = Units.MillimetersToDocumentsF((float)value);
                        break;
                    case DocumentUnit.Centimeter:
                        erg = (float)value / 10f;
                        break;
                    case DocumentUnit.Inch:
                        erg = Units.DocumentsToInchesF(Units.MillimetersToDocumentsF((float)value));
                        break;
                    case DocumentUnit.Point:
                        erg = Units.DocumentsToPointsF(Units.MillimetersToDocumentsF((float)value));
                        break;
                    default:
                        break;
                }

            return erg;
        }


        /// <summary>
        /// Starts a new paragraph at the insert position and formats it with the current list and
        /// table context. outlineLevel later drives heading sizes in SetCharFormat.
        /// </summary>
        private void NewParagraph(int outlineLevel)
        {
            var par = AppendParagraph();
            SetParagraphFormat(par, outlineLevel);
        }

        /// <summary>
        /// Inserts a paragraph whose only role is vertical spacing, set through DevXHelper.
        /// </summary>
        private void NewSpacingParagraph(float ptSpacing)
        {
            var par = AppendParagraph();
            SetParagraphFormatSpacing(par, ptSpacing);
        }

        private Table NewTable(Tree.Table tbl)
        {
            // A nested table is created at the end of the current cell, and a top-level table at
            // the document end. It starts as 1×1, and Write_TableRow/Write_TableCell grow it.
            var tab = _document.Tables.Create(
                _currentTableState == null ? _document.Range.End : _currentTableState.Cell.ContentRange.End, 1, 1,
                AutoFitBehaviorType.AutoFitToWindow);
            if (tbl.Style != null)
            {
                // Only a nonzero percent width is applied, at 50 fiftieths per percent; for
                // example 80 % becomes 4000. Any other width is left to AutoFitToWindow.
                if (tbl.Style.width != null && tbl.Style.width.Value.Value != 0 &&
                    tbl.Style.width.Value.Unit == FormatLength.Units.percent)
                {
                    tab.PreferredWidthType = WidthType.FiftiethsOfPercent;
                    tab.PreferredWidth = (float)tbl.Style.width.Value.Value * 50f;
                }

                // Borders are all on or all off, inside and outside alike. A table without a style
                // keeps the library defaults.
                var border = tbl.Style.HasBorder() ? BorderLineStyle.Single : BorderLineStyle.None;
                tab.Borders.InsideHorizontalBorder.LineStyle = border;
                tab.Borders.InsideVerticalBorder.LineStyle = border;
                tab.Borders.Left.LineStyle = border;
                tab.Borders.Right.LineStyle = border;
                tab.Borders.Bottom.LineStyle = border;
                tab.Borders.Top.LineStyle = border;
            }

            return tab;
        }

        private void CreateList(bool ordered)
        {
            // Level 0 means a new top-level list, since Write_List raises Level from -1 to 0. It
            // gets its own multi-level definition, whose index is stored, and its per-level setup
            // flags are cleared.
            if (_currentListState.Level == 0)
            {
                var abstractListNumbering = _document.AbstractNumberingLists.Add();
                abstractListNumbering.NumberingType = NumberingType.MultiLevel;
                _currentListState.Index = _document.NumberingLists.Add(abstractListNumbering.Index).Index;
                _currentListState.ResetLevel();
            }

            // Guards the LevelSet and Levels lookups. Lists nested deeper than 9 levels reuse
            // whatever the level already has.
            if (_currentListState.Level < MaxListLevel)
            {
                var list = _document.NumberingLists[_currentListState.Index];
                // Each level is configured once per list, by the first nested list that reaches
                // it. A later list of the other kind at the same level keeps the first one's
                // numbering format.
                if (!_currentListState.LevelSet[_currentListState.Level])
                {
                    _currentListState.LevelSet[_currentListState.Level] = true;
                    var levelProperty = list.Levels[_currentListState.Level];
                    levelProperty.RelativeRestartLevel = 0;
                    if (ordered)
                    {
                        levelProperty.NumberingFormat = NumberingFormat.Decimal;
                        // The placeholder names the level's own counter. Level 0 shows "1.", "2.",
                        // and level 1 uses {1}.
                        levelProperty.DisplayFormatString = "{" + _currentListState.Level + "}.";
                    }
                    else
                    {
                        levelProperty.NumberingFormat = NumberingFormat.Bullet;
                        levelProperty.DisplayFormatString = "{" + _currentListState.Level + "}";
                    }

                    levelProperty.CharacterProperties.FontSize = _pp.Pfo.Font.FontValue.SizeInPoints;
                    levelProperty.CharacterProperties.FontName = _pp.Pfo.Font.FontValue.Name;
                    levelProperty.CharacterProperties.ForeColor = _pp.Pfo.Color;
                    // Indent grows with depth. Example: IndentNumbering of 18 pt at level 2 gives
                    // 75 × 3 = 225 Document units, with the number hanging by HangNumbering.
                    levelProperty.ParagraphProperties.LeftIndent =
                        Units.PointsToDocumentsF(_pp.IndentNumbering) * (_currentListState.Level + 1);
                    levelProperty.ParagraphProperties.FirstLineIndentType = ParagraphFirstLineIndent.Hanging;
                    levelProperty.ParagraphProperties.FirstLineIndent =
                        Units.PointsToDocumentsF(_pp.HangNumbering);

                    levelProperty.ParagraphProperties.SpacingBefore =
                        levelProperty.ParagraphProperties.SpacingAfter = _pp.SpacingParagraphList;
                    levelProperty.Start = 1;
                }
            }
        }

        protected override void Write_Reset()
        {
            // In append mode the existing content and document are kept. KeepStyles clears only
            // the content. Otherwise a new document is created, and it gets the page width saved
            // in the constructor.
            if (!_pp.Append)
            {
                if (_pp.KeepStyles)
                    _richEdit.Document.Delete(_richEdit.Document.Range);
                else
                {
                    _richEdit.CreateNewDocument();
                    _richEdit.Document.Sections[0].Page.Width = _realWidth;
                }
            }
            
            _document = _richEdit.Document;
            // Matched by EndUpdate in Write_Done. All edits in between are batched.
            _document.BeginUpdate();
            _startsWithTable = false;
            // A fresh ListState has Level -1, meaning no list is open.
            _currentListState = new ListState();
            _currentTableState = null;
            _aktLuecke = LueckenType.None;
        }

        protected override void Write_Table(Tree.Table kn)
        {
            // Both states are stacked in locals, so nested tables and lists restore their
            // surroundings on the way out.
            var prvList = _currentListState;
            var prvTable = _currentTableState;

            _currentListState = new ListState(); //save ListState because content of table starts in new list
            _currentTableState = new TableState(NewTable(kn));

            Write_Children(kn, true);

            //set CurrentTableState and CurrentListState to state before Table (in case of nested Tables)
            _currentTableState = prvTable;
            _currentListState = prvList;
        }

        protected override void Write_TableRow(Tree.TableRow kn)
        {
            // The first row reuses the single row made by NewTable; every later row is appended.
            _currentTableState.Row = _currentTableState.Row == null
                ? _currentTableState.Table.Rows[0]
                : _currentTableState.Table.Rows.Append();
            _currentTableState.Cell = null;
            _currentTableState.NCol = 0;


            // Cells are pre-created to match this row's cell children, so Write_TableCell can
            // address them by NCol.
            var counter = kn.Children.Count(child =>
                child.Type is NodeType.TableCell or NodeType.TableCellHeading);
            while (_currentTableState.Row.Cells.Count < counter)
                _currentTableState.Row.Cells.Append();

            // After the children, NCol holds the number of cells written. Any surplus is removed
            // from the highest index down so indexes stay valid; for example, 5 cells with NCol 3
            // removes cells 4 and 3.
            Write_Children(kn, true);

            // remove overhanging cells and ensure that the cells count property has the right properties
            if (_currentTableState.Row.Cells.Count > _currentTableState.NCol)
                for (var j = _currentTableState.Row.Cells.Count - 1; j >= _currentTableState.NCol; j--)
                    _currentTableState.Row.Cells.RemoveAt(j);
        }

        protected override void Write_TableCell(Tree.TableCell kn)
        {
            // The cell at NCol is reused while it exists, and a new one is appended only when the
            // row has run out.
            if (_currentTableState.NCol == 0 || _currentTableState.NCol < _currentTableState.Row.Cells.Count)
                _currentTableState.Cell = _currentTableState.Row.Cells[_currentTableState.NCol];
            else
                // Wichtig: Wenn die Tabelle aufgerissen werden soll, muss ein Absatz
                // NACH der Tabelle erwünscht sein. 
                _currentTableState.Cell = _currentTableState.Row.Cells.Append();

            // Formats the cell's first paragraph as a plain outline-0 paragraph in table context
            // before any content arrives.
            SetParagraphFormat(_document.Paragraphs.Get(_currentTableState.Cell.Range.Start), 0);

            _currentTableState.NCol++;
            var style = kn.Style;
            // A nonzero percent width is applied as fiftieths of a percent, as in NewTable; for
            // example 25 % becomes 1250.
            if (style is { width: not null, width.Value: not 0M, width.Unit: FormatLength.Units.percent })
            {
                _currentTableState.Cell.PreferredWidthType = WidthType.FiftiethsOfPercent;
                _currentTableState.Cell.PreferredWidth = (float)style.width.Value.Value * 50f;
            }

            // Any styled cell defaults to top alignment, which vertalign may then override.
            if (style != null)
                _currentTableState.Cell.VerticalAlignment = TableCellVerticalAlignment.Top;

            if (style is { vertalign: not null })
                _currentTableState.Cell.VerticalAlignment = style.vertalign switch
                {
                    CellAlign.AlignVCenter => TableCellVerticalAlignment.Center,
                    CellAlign.AlignBottom => TableCellVerticalAlignment.Bottom,
                    _ => TableCellVerticalAlignment.Top
                };

            // When the first child is a Paragraph, Div or Region, the paragraph the cell started
            // with is deleted afterwards. Paragraph and Div open their own paragraph with
            // NewParagraph, which leaves that original one empty at the start of the cell.
            Write_Children(kn, true);

            // removes the paragraph that is created when a table is generated 
            if (kn.Children.Count > 0 && kn.Children[0].Type is NodeType.Paragraph or NodeType.Div
                or NodeType.Region)
                _document.Delete(_document.Paragraphs.Get(_currentTableState.Cell.ContentRange.Start).Range);

            // Alignment is applied to the whole cell content after the children. It therefore
            // replaces any per-paragraph alignment set inside, such as an image's. Left is the
            // default.
            var pp = _document.BeginUpdateParagraphs(_currentTableState.Cell.ContentRange);
            pp.Alignment = ParagraphAlignment.Left;
            if (style is { horizalign: not null })
                pp.Alignment = style.horizalign switch
                {
                    CellAlign.AlignCenter => ParagraphAlignment.Center,
                    CellAlign.AlignRight => ParagraphAlignment.Right,
                    _ => ParagraphAlignment.Left
                };
            _document.EndUpdateParagraphs(pp);
        }

        protected override void Write_TableCellHeading(TableCellHeading kn)
        {
            // Heading cells are written exactly like normal cells; no extra formatting is applied
            // here.
            Write_TableCell(kn);
        }

        protected override void Write_List(ListBase kn, bool ordered)
        {
            // An empty list writes nothing and leaves the level unchanged.
            if (kn.Children.Count <= 0) 
                return;
            _currentListState.Level++;
            CreateList(ordered);

            // The parent's entry count is saved and restored, so a nested list counts its own
            // entries from zero and the outer count continues afterwards.
            var lastNumber = _currentListState.Entries;
            _currentListState.Entries = 0;
            Write_Children(kn, true);
            _currentListState.Entries = lastNumber;
            _currentListState.Level--;
        }

        protected override void Write_ListEntry(ListEntry kn)
        {
            _currentListState.Entries++;

            // EntryObjects counts the children already written in this entry (0 for the first) and
            // is passed to paragraph formatting. The parent entry's count is restored at the end.
            var objectNumberLastLevel = _currentListState.EntryObjects;
            _currentListState.EntryObjects = 0;

            // Only an entry starting with bare text needs its own paragraph here. Block children
            // such as paragraphs open one themselves.
            if (kn.Children.Count > 0 && kn.Children[0].Type == NodeType.TextRun)
                NewParagraph(0); //hard coded value für Listen ohne Überschriftenabsätze

            foreach (var child in kn.Children)
            {
                Write_Knoten(child, true);
                _currentListState.EntryObjects++;
            }

            _currentListState.EntryObjects = objectNumberLastLevel;
        }

        protected override void Write_Paragraph(Tree.Paragraph kn, bool mitParagraph = false)
        {
            // The node's heading level becomes the paragraph's outline level, which SetCharFormat
            // later turns into bold heading sizes.
            NewParagraph(kn.Heading);
            Write_Children(kn, mitParagraph);
        }

        protected override void Write_SoftBreak()
        {
            // Character 11 (vertical tab) acts as a line break inside the current paragraph.
            AppendText('\u000B'.ToString());
        }

        protected override void Write_Text(TextRun kn)
        {
            // Empty or null text, including a placeholder with no configured replacement, is
            // skipped entirely.
            if (string.IsNullOrEmpty(kn.Text)) 
                return;
            
            // Text variables are substituted only when ParseTextVariableValues is set.
            var text = _pp.ParseTextVariableValues
                ? _pp.TextVariables.ReplaceVariableString(kn.Text)
                : kn.Text;

            var range = AppendText(text);
            var par = _document.Paragraphs.Get(range.Start);
            // An unstyled run inside a gap takes the gap formatting. The result is stored on the
            // node itself, so it stays set after this call.
            kn.Style ??= LueckenCharFormat(_aktLuecke);
            SetCharFormat(range, kn.Style);
        }

        /// <summary>
        ///     Fügt das gegebene Bild in das Dokument ein
        /// </summary>
        /// <param name="kn">einzufügendes Bild</param>
        protected override void Write_Image(Tree.Image kn)
        {
            // An image that cannot be loaded is skipped without advancing _imgCount.
            var image = ImageHandler.GetImage(kn.Attributes, _pp.ImageFolderPath, _ae);
            if (image == null)
                return;
            var imageFile = kn.Attributes.Source;

            // URL und Pfad zur Datei bestimmen
            if (!string.IsNullOrEmpty(_pp.ImageFolderPath) && !string.IsNullOrEmpty(imageFile))
            {
                // Only the file name of the HTML-decoded source is kept and looked up in the image
                // folder. Example: "pics/a&amp;b.png" becomes "a&b.png" in that folder. If the
                // file is not there, the original source stays.
                var fileName = Path.GetFileName(HttpUtility.HtmlDecode(imageFile));
                var combinedPath = Path.Combine(_pp.ImageFolderPath, fileName);
                if (File.Exists(combinedPath))
                    imageFile = combinedPath;
            }

            // The resolved path is written back to the node. These same attributes are later
            // stored in the image dictionary.
            kn.Attributes.Source = imageFile;

            // Bild einfügen
            var img = AppendImage(image, imageFile);
            // A null here means graphics are off or the file is missing, and the counter is not
            // advanced.
            if (img == null)
                return;

            img.Uri = HttpUtility.HtmlDecode(imageFile);
            // Width and height from the attributes are treated as millimetres and converted to the
            // document's current unit.
            img.Size = new SizeF(MMtoDocument((float)kn.Attributes.Width),
                MMtoDocument((float)kn.Attributes.Height));

            var par = _document.BeginUpdateParagraphs(img.Range);
            // An alignment other than left, center or right yields null, leaving the paragraph's
            // alignment as it was.
            par.Alignment = ImageAlignmentToParagraphAlignment(kn.Attributes.Alignment);

            // Only a RichEditDocumentServer exposes a layout to measure. Other servers keep the
            // attribute size even if it is wider than the page.
            if (_richEdit is RichEditDocumentServer rich)
            {
                // Check, ob das Bild breiter als die Seite ist. Wenn ja, Skalierung an Page.Width anpassen
                var inlinePictureBox = rich.DocumentLayout.GetElement<InlinePictureBox>(img.Range.Start);
                if (inlinePictureBox != null)
                {
                    var row = inlinePictureBox.GetParentByType<LayoutColumn>();
                    var pageWidth = _document.Sections[0].Page.Width;
                    var bounds = inlinePictureBox.GetRelativeBounds(row);
                    // Bounds come in twips and are converted so they can be compared with the page
                    // width in Document units.
                    float picWidth = Units.TwipsToDocuments(bounds.Width);
                    if (picWidth > pageWidth)
                    {
                        // Example: page width 2000 and picture width 2500 give scaling 0.8, which
                        // is applied to the current scale times the original size.
                        var scaling = pageWidth / picWidth;
                        img.Size = new SizeF(scaling * img.ScaleX * img.OriginalSize.Width,
                            scaling * img.ScaleY * img.OriginalSize.Height);
                    }
                }
            }

            // store info in UriDictionary to retrieve Attributes.Width/Height at later Processing
            ImageHandler.AddToImageDictionary(_richEdit, kn.Attributes, _imgCount);

            _document.EndUpdateParagraphs(par);
            // Incremented only after a successful insert, so dictionary indexes match the inserted
            // images in order.
            _imgCount++;
        }

        private static ParagraphAlignment? ImageAlignmentToParagraphAlignment(ImageAlignment ia)
        {
            // Maps image alignment to paragraph alignment; any other value gives null.
            return ia switch
            {
                ImageAlignment.Left => ParagraphAlignment.Left,
                ImageAlignment.Center => ParagraphAlignment.Center,
                ImageAlignment.Right => ParagraphAlignment.Right,
                _ => null
            };
        }

        protected override void Write_Luecke(Luecke kn)
        {
            // Abhängig von der Kennung wird ein Platzhalter eingefügt ODER der originale Text im Element
            switch (_pp.Lpm)
            {
                // Placeholder mode replaces the gap's content with the configured replacement
                // text.
                case LueckenParseMode.PlaceHolder:
                    LueckenPlaceHolder(kn);
                    break;
                // These modes keep the gap's own content, written with the gap's formatting.
                case LueckenParseMode.Text:
                case LueckenParseMode.OnlyLueckenAll:
                case LueckenParseMode.OnlyLueckenAusschreiberluecken:
                case LueckenParseMode.OnlyLueckenBieterluecken:
                    LueckenText(kn);
                    break;
                // In TextField mode only gaps that match the configured access become fields. Gaps
                // outside it stay as text. A mode not listed in this switch writes nothing.
                case LueckenParseMode.TextField:
                    // OnlyL... ist NICHT über Text-Schiene aktualisierbar - daher alle "nicht passenden" Lücken
                    // so oder so immer im Text stehen lassen!
                    if ((_pp.LAccess == Positionsluecke.Access.Ausschreiberluecken && !kn.IsAusschreiberluecke()) ||
                        (_pp.LAccess == Positionsluecke.Access.Bieterluecken && !kn.IsBieterluecke()))
                        LueckenText(kn);
                    else
                        LueckenTextField(kn);
                    // Fields register their Kennung in _pp.ParameterKennungen, keyed by the field
                    // code.
                    break;
            }
        }

        protected override void Write_Region(Tree.Region kn)
        {
            // A region adds no paragraph of its own; its children are written in place.
            Write_Children(kn, true);
        }


        protected override void Write_Div(Div kn, bool mitParagraph = false)
        {
            // A div always starts a new plain paragraph at outline level 0 before its children.
            NewParagraph(0);
            Write_Children(kn, mitParagraph);
        }

        /// <summary>
        /// Attachments, page breaks and tab stops produce no output in this writer.
        /// </summary>
        protected override void Write_Attachment(Attachment kn)
        {
        }

        protected override void Write_PageBreak()
        {
        }

        protected override void Write_TabStop(Tree.TabStop kn)
        {
        }

        /// <summary>
        /// List numbering state. Level -1 and Index -1 mean no list is open. Entries counts the
        /// entries of the current list, EntryObjects counts the children of the current entry, and
        /// LevelSet marks the levels CreateList has already configured.
        /// </summary>
        private class ListState
        {
            public int Level;
            public int Index;
            public int Entries;
            public int EntryObjects;

            public readonly bool[] LevelSet;

            public ListState()
            {
                Level = -1;
                Index = -1;
                Entries = 0;
                EntryObjects = 0;
                LevelSet = new bool[MaxListLevel];
                ResetLevel();
            }

            public void ResetLevel()
            {
                for (var i = 0; i < MaxListLevel; i++)
                    LevelSet[i] = false;
            }
        }

        /// <summary>
        /// Position inside the table being written. Row is null until the first row and Cell is
        /// null between rows. NCol counts the cells written so far in the current row.
        /// </summary>
        private class TableState
        {
            public readonly Table Table;
            public TableRow? Row;
            public TableCell? Cell;
            public int NCol;

            public TableState(Table tab) => Table = tab;
        }
    }
}
