/*
 * Converts a DevExpress rich-text Document into the node tree held by Builder. A DocumentIterator
 * walks the document elements in order, and Accept dispatches each one to the matching Visit
 * override. Paragraph starts and ends push and pop paragraph nodes. Cell-border elements open and
 * close table, row and cell nodes. Field code starts and ends become Luecke nodes with one counter
 * per type. Inline pictures become Image nodes, taken either from a supplied
 * ImageAttributesCollection or written out to a file. After the walk, Parse sets cell alignment,
 * regroups numbered paragraphs into nested list nodes and drops some empty paragraphs. Get and
 * GetInternal both call Parse, which reuses the Builder, counters and image id created in the
 * constructor.
 */
using LanbeVio.AvaText.Tree;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security;
using Table = LanbeVio.AvaText.Tree.Table;
using TableRow = LanbeVio.AvaText.Tree.TableRow;
using TableCell = LanbeVio.AvaText.Tree.TableCell;
using Paragraph = LanbeVio.AvaText.Tree.Paragraph;
using Image = LanbeVio.AvaText.Tree.Image;
using DxTable = DevExpress.XtraRichEdit.API.Native.Table;
using DxTableRow = DevExpress.XtraRichEdit.API.Native.TableRow;
using DxTableCell = DevExpress.XtraRichEdit.API.Native.TableCell;

namespace LanbeVio.AvaText.DevX
{
    /// <summary>
    /// Überführt einen Dx Richtext in einen Baum
    /// Zum Erhalt von Variablen nutzt man den Konstruktor
    /// </summary>
    public class DevXToTree : ParentVisitor
    {
        #region Traversal
        /// <summary>
        /// DevX Dokument
        /// </summary>
        private readonly Document _doc;

        /// <summary>
        /// Der generierte Baum
        /// </summary>
        protected Builder Builder;
        #endregion

        #region Table Traversal
        /// <summary>
        /// Verschachtelungstiefe von Tabellen
        /// </summary>
        private int _tableNesting;

        /// <summary>
        /// Liste der Tabllen im Dokument
        /// </summary>
        private readonly TableCollection _tables;
        #endregion

        #region Field Traversal
        /// <summary>
        /// Verschachtelungstiefe der Lücken
        /// </summary>
        private int _fieldNesting;

        /// <summary>
        /// Format des aktuellen Texts für die Lückenbreite
        /// </summary>
        private ReadOnlyTextProperties _fieldFormat;

        /// <summary>
        /// Status für Heading
        /// </summary>
        private bool _isHeading;
        #endregion

        #region .Lückennummernkreise
        /// <summary>
        /// Lückennummernkreis für Al
        /// </summary>
        private int _alCount;

        /// <summary>
        /// Lückennummernkreis für Bl
        /// </summary>
        private int _blCount;

        /// <summary>
        /// Lückennummernkreis für Bo
        /// </summary>
        private int _boCount;

        /// <summary>
        /// Lückennummernkreis für Rw
        /// </summary>
        private int _rwCount;

        /// <summary>
        /// Lückennummernkreis für Ab
        /// </summary>
        private int _abCount;
        #endregion

        #region Image Traversal
        /// <summary>
        /// Die ID eines Bildes wird hochgezählt
        /// </summary>
        private int _imageId;

        /// <summary>
        /// Die Bilddaten werden im Dictionary zwischengespeichert
        /// </summary>
        private readonly ImageAttributesCollection _imageDictionary;

        /// <summary>
        /// Bilder werden aus dem Dokument (Zwischenablage) geladen
        /// </summary>
        private readonly bool _insertFromClipboard;
        #endregion

        #region Error Handling
        /// <summary>
        /// Meldungsspeicher
        /// </summary>
        private readonly AvaError _ae;
        #endregion

        #region Lückenkennungen
        /// <summary>
        /// Schlüssel: externe Lückenkennung; Wert: Bezeichnung
        /// wird zum Schreiben/Lesen der Konfig genutzt. Kann defaultmäßig von Stage übergeben werden
        /// Z.B.: "uIR3", "Alg"
        /// </summary>
        private readonly Dictionary<string, string> _lueckenKennungen;
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Erzeugt eine AVA Struktur aus einem DevExpress Dokument
        ///
        /// Hintergrund: Sollen die internen Bilder verwendet werden,
        /// so ist der imageDictionary Parameter relevant. Wird dieser
        /// Parameter auf NULL gesetzt, so lädt der Converter die Bilder direkt
        /// aus der Zwischenablage.
        ///
        /// </summary>
        /// <param name="docIn">Das DevExpress Dokument</param>
        /// <param name="imageDictionary">
        /// ImageDictionary, in dem die Bilder aus der Datei gespeichert sind
        /// Die ID ist die Zahl, in der das Bild in imageDictionary zu finden ist
        /// (Wichtig fuer images aus der Zwischenablage!)
        /// </param>
        /// <param name="ae">Meldungsspeicher</param>
        /// <param name="lueckenKennungen">Lückenkennungen: Key = external, Value = interne Bezeichnung</param>
        public DevXToTree(Document docIn, ImageAttributesCollection imageDictionary, AvaError ae, Dictionary<string, string> lueckenKennungen)
        {
            // The document serves twice: the iterator in Parse walks it, and the handlers query it
            // for tables, fields, images, paragraphs and numbering lists.
            _doc = docIn;
            // Every Visit method adds to Builder.AktKnoten, the top of the Builder's node stack,
            // so pushes and pops must stay paired across the walk.
            Builder = new Builder();

            // Tabellen
            _tables = _doc.Tables;
            // -1 means outside any table. The first table start raises it to 0, which is the value
            // GetTableFromPosition compares with DxTable.NestingLevel for an outermost table.
            _tableNesting = -1;

            // Felder
            _fieldNesting = -1;
            // -1 means outside any field. An outermost field code start raises it to 0, and nested
            // fields go to 1 or higher.
            _fieldFormat = null;
            // Set per paragraph by Visit(DocumentParagraphStart). GetTextFormat reads it to leave
            // Bold off inside headings.
            _isHeading = false;

            // Bilder
            if (imageDictionary == null)
            {
                // With no dictionary, pictures are read from the document itself and collected in
                // this new collection by Visit(DocumentInlinePicture).
                _imageDictionary = new ImageAttributesCollection();
                _insertFromClipboard = true;
            }
            else
            {
                // With a supplied dictionary, pictures are only looked up by the running _imageId;
                // nothing is added to it.
                _imageDictionary = imageDictionary;
                _insertFromClipboard = false;
            }

            // Bilder
            _imageId = 0;

            // Meldungsspeicher
            _ae = ae;

            // Lückenkennungen (für Gew/Eignung, AlgVergleich, Berechnungen)
            _lueckenKennungen = lueckenKennungen ?? new Dictionary<string, string>();
        }
        #endregion


        #region Access Inputdata

        /// <summary>
        /// Holt den Text als internes Format
        /// </summary>
        /// <param name="mitformat">Formatierungen ja/nein</param>
        /// <param name="refItem">Die Referenzen zum Ersetzen der Numerierungslückentexte</param>
        public string GetInternal(bool mitformat, IRefItem refItem)
        {
            // The whole walk and its post-processing run before rendering. mitformat only chooses
            // between ToInternalMemo (without formatting) and ToInternal.
            Parse();
            if (!mitformat)
            {
                return(Builder.Root().ToInternalMemo(_ae, refItem));
            }

            return(Builder.Root().ToInternal(_ae, refItem));
        }

        /// <summary>
        /// Holt den generierten TreeDoc
        /// </summary>
        /// <returns>TreeDoc</returns>
        public Node Get()
        {
            // Parses into the same Builder that was created in the constructor, then returns its
            // root.
            Parse();
            return(Builder.Root());
        }
        #endregion

        #region IDocumentVisitor Members

        /// <summary>
        /// Startet die Analyse des Dokuments
        /// </summary>
        private void Parse()
        {
            // The iterator yields elements in document order. Accept calls back the Visit overload
            // for the element's type, so this order drives every push and pop on the Builder
            // stack.
            var i = new DocumentIterator(_doc, false);
            try
            {
                while (i.MoveNext())
                {
                    // Null elements are skipped.
                    i.Current?.Accept(this);
                }
            }
            catch (Exception e)
            {
                // Any exception ends the walk and is reported with its message. The
                // post-processing below still runs on the partial tree.
                _ae.OnError(
                    "DevX to Tree (intern)",
                    ErrorType.Error,
                    "Interner Textverarbeitungsfehler: " + e.Message);
            }

            // .Prüfung Tabellenalignment
            UpdateTableHorizontalAlignment();

            // .Nummerierte & nicht nummerierte Aufzähldungslisten finden
            DebugBeforeNumbering();
            // Must run after the walk and after the alignment pass, because it regroups paragraphs
            // using the DocumentParagraphStart stored as each paragraph's UserObject. The virtual
            // hooks on either side let a subclass inspect the tree at both points.
            FindNumberings(Builder.Root());
            DebugAfterNumbering();

            // .Leere Absätze hinter verschachtelten Tabellen entfernen
            RemoveEmptyParagraphsAfterNestedTables(Builder.Root(), 0);

            // .Ignoriere leeren Abschluss des letzten Absatzes
            RemoveLastEmptyParagraph();
        }

        /// <summary>
        /// Wandelt den leeren Absatz am Ende eines Textes in einen Texteingabeknoten
        /// bzw. Achtung: nicht wieder einfügen (überflüssiger Absatz am Ende)
        /// </summary>
        private void RemoveLastEmptyParagraph()
        {
            // Only the root's last direct child is examined. An empty paragraph at the end of a
            // list or table cell is left in place.
            var kn = Builder.Root().LastChild();
            if (kn != null)
            {
                if (kn.Type == Node.NodeType.Paragraph)
                {
                    // ReSharper disable once InvertIf
                    if (!kn.HasChildren())
                    {
                        // The paragraph is dropped only when it has no children at all: no text
                        // run, soft break, field or image.
                        Builder.Root().RemoveLastChild();
                    }
                }
            }
        }

        /// <summary>
        /// Gibt die Tabelle zu einer CellPosition mit gegebenem Verschachtelungsgrad zurück
        /// </summary>
        /// <param name="position">Position der TableCell</param>
        /// <param name="nesting">Verschachtelungsgrad</param>
        /// <returns>Tabelle oder NULL</returns>
        private DxTable GetTableFromPosition(int position, int nesting)
        {
            // Linear scan over all document tables. It returns the first table whose nesting level
            // matches and whose range covers the position, with Start inclusive and End exclusive.
            // For example, a table spanning 40..90 matches positions 40 through 89.
            foreach (DxTable tab in _tables)
            {
                if ((tab.NestingLevel == nesting)
                    && (tab.Range.Start.ToInt() <= position)
                    && (tab.Range.End.ToInt() > position))
                {
                    return(tab);
                }
            }

            // No table at that level covers the position.
            return(null);
        }

        /// <summary>
        /// Ermittelt die vorgegebene Zellenbreite einer Tabelle
        /// </summary>
        /// <param name="pwt">DxWidthType</param>
        /// <param name="pw">zugehörige Breite</param>
        /// <returns>relative Breite [Zelle/Tabelle]</returns>
        private static FormatLength? GetWidthFromPreferred(WidthType? pwt, float? pw)
        {
            // Initialisierungen
            FormatLength? width = null;

            // A width is produced only when both the type and the value are present. Otherwise
            // null is returned, and the cell style gets no preferred width.
            if ((pwt != null) && (pw != null))
            {
                switch (pwt.Value)
                {
                    // None, Auto and Fixed widths are not carried over, so only percentage widths
                    // reach the cell style.
                    case WidthType.None:
                    case WidthType.Auto:
                    case WidthType.Fixed:
                        break;
                    case WidthType.FiftiethsOfPercent: // eine 50-stel Prozent
                        // DPO bei relativen Breiten in 1 Prozent angeben
                        var value = (decimal)(int)(pw.Value / 50f + 0.5);
                        width = new FormatLength(value, FormatLength.Units.percent);
                        break;
                    // Every other width type also leaves the width null.
                    default:
                        // Wandlung noch nicht enthalten (siehe DPS)
                        break;
                }
            }

            return(width);
        }

        //
        // TABLE BORDER (TB) Analyse
        // z.B: Wenn auch nur eine untere Tabellenlinie existiert,
        // dann ist für ALLE Zellen Tabellenrahmen erforderlich!
        //

        /// <summary>
        /// Gibt an ob die aktuelle Table eine DevExRahmenlinie aufweisst
        /// </summary>
        /// <param name="b">Kantenobjekt</param>
        /// <returns>True, falls Table Border enthalten ist</returns>
        private static bool HasTableBorder(TableCellBorder b)
        {
            // A cell edge counts as a border only when its line style is neither None nor the raw
            // value -1.
            return b.LineStyle != BorderLineStyle.None && (int)b.LineStyle != -1;
        }

        /// <summary>
        /// Quellformat Table to Zielformat Table
        /// </summary>
        /// <returns>neue Tabelle</returns>
        private static Table FromTable(DxTable table)
        {
            // Tabellenstyle aus DCX
            var ts = new TableStyle();

            // Tabellenrasterlinien ja/nein?
            // bzw. jede Zelle überprüfen
            var rasterflag = true;
            // Stops at the first cell with any bordered edge. The inner break only leaves the cell
            // loop, so the check below is needed to leave the row loop too.
            foreach (DxTableRow tr in table.Rows)
            {
                foreach (DxTableCell tc in tr.Cells)
                {
                    if (HasTableBorder(tc.Borders.Left)
                        || HasTableBorder(tc.Borders.Right)
                        || HasTableBorder(tc.Borders.Top)
                        || HasTableBorder(tc.Borders.Bottom))
                    {
                        rasterflag = false;
                        break;
                    }
                }

                if (!rasterflag)
                {
                    break;
                }
            }

            // rasterflag is false once a bordered cell was found, which gives SetBorder(1). A
            // table with no bordered edge anywhere gets SetBorder(0).
            ts.SetBorder(!rasterflag ? 1 : 0);
            return (new Table(ts));
        }

        /// <summary>
        /// quellformat TableCell in Zielformat TableCell
        /// </summary>
        /// <param name="tcb">Tabellenzelle</param>
        /// <returns>neue Tabellenzelle</returns>
        private static TableCell FromTableCell(DocumentTableCellBorder tcb)
        {
            // All cell style values come from the cell-border element's properties. Horizontal
            // alignment starts as left and may be changed later by TableHorizontal_Cell.
            var ptp = tcb.TableCellBorderProperties;

            // Tabllenzellenstyle erzeugen
            var tcs = new TableCellStyle
            {
                width = GetWidthFromPreferred(ptp.PreferredWidthType, ptp.PreferredWidth),
                horizalign = CellAlign.AlignLeft,
                vertalign = CellAlign.AlignTop
            };

            // Without a vertical alignment the defaults stay in place: left and top.
            if (ptp.VerticalAlignment == null)
            {
                return(new TableCell(tcs));
            }

            // Only Center and Bottom are mapped. Top and any other value keep AlignTop.
            tcs.vertalign = ptp.VerticalAlignment switch
            {
                TableCellVerticalAlignment.Center => CellAlign.AlignVCenter,
                TableCellVerticalAlignment.Bottom => CellAlign.AlignBottom,
                _ => tcs.vertalign
            };

            return(new TableCell(tcs));
        }

        /// <summary>
        /// Erzeugt ein DCX Tabellenelement und setzt es als akt. Element
        /// </summary>
        /// <param name="e">CellBorderElement</param>
        /// <param name="type">ParseTreeNodeType</param>
        private void StartTableElement(DocumentElementBase e, Node.NodeType type)
        {
            // kn stays null for any node type other than Table, TableRow and TableCell.
            Node kn = null;

            switch (type)
            {
                case Node.NodeType.Table:
                    // The nesting level is raised before the lookup so it matches
                    // DxTable.NestingLevel. The outermost table is searched with level 0, a table
                    // inside one of its cells with level 1.
                    _tableNesting++;
                    var tab = GetTableFromPosition(e.Position, _tableNesting);
                    kn = FromTable(tab);
                    // The DevExpress table stays attached to the node. FindNumbering_TestTable
                    // later compares its Indent with a list level's indent.
                    kn.UserObject = tab;
                    break;

                case Node.NodeType.TableRow:
                    kn = new TableRow();
                    break;

                case Node.NodeType.TableCell:
                    kn = FromTableCell((DocumentTableCellBorder)e);
                    // The cell-border element is kept as UserObject, like the source elements of
                    // paragraphs, runs and fields.
                    kn.UserObject = e;
                    break;
            }

            Builder.SwapAktKnoten(ref kn);
            // The new node becomes a child of the current node and is then pushed. Paragraphs and
            // nested tables that follow land inside it until EndTableElement runs.
            Builder.AddChild(kn);
            Builder.PushKnoten(kn);
        }

        /// <summary>
        /// DCX Tabellenelement beenden und akt. auf dessen Elternelement zurücksetzen
        /// </summary>
        /// <param name="type">ParseTreeNodeType</param>
        private void EndTableElement(Node.NodeType type)
        {
            // Only closing a table lowers the nesting level. Closing a row or cell leaves it as it
            // is.
            if (type == Node.NodeType.Table)
            {
                _tableNesting--;
            }

            // The current node is saved and popped. Then the last child of the node below it is
            // removed, that node is popped too, and the saved node is added to the next node down
            // and pushed again. The calls in Visit(DocumentTableCellBorder) rely on this exact
            // pop, remove, pop, add and push order.
            var kn = Builder.AktKnoten;
            Builder.PopKnoten();
            Builder.AktKnoten.RemoveLastChild();
            Builder.PopKnoten();
            Builder.AddChild(kn);
            Builder.PushKnoten(kn);
        }

        /// <summary>
        /// Kann von anderen Klassen gen. werden um beispielsweise an einem
        /// bestimmten Absatz einen Breakpoint zu caputen. Aber auch Abfragemöglichkeiten
        /// das Dx Dokument zu überprüfen.
        /// </summary>
        protected virtual void DebugBeforeNumbering()
        {
            // Kann für spezielle Zwecke (DebugZwecke) genutzt werden, z.B.
            // Vor der Umwandlung von Aufzählungen/Nummerierungen sollen
            // Abfragen durchgeführt werden
        }

        /// <summary>
        /// Kann von anderen Klassen gen. werden um beispielsweise an einem
        /// bestimmten Absatz einen Breakpoint zu caputen
        /// </summary>
        protected virtual void DebugAfterNumbering()
        {
            // Kann für spezielle Zwecke (DebugZwecke) genutzt werden, z.B.
            // Nach der Umwandlung von Aufzählungen/Nummerierungen sollen
            // Abfragen durchgeführt werden
        }

        // von ParentVisitor zu überschreibende Methoden

        /// <summary>
        /// Akt. Absatz wird gestartet (Attribute abfragen)
        /// auch für die Überschriften
        /// </summary>
        /// <param name="paragraphStart"></param>
        public override void Visit(DocumentParagraphStart paragraphStart)
        {
            // Wert von 0 bis 3 (oder 4)
            var ol = paragraphStart.ParagraphProperties.ParagraphStyle?.OutlineLevel
                     ?? paragraphStart.ParagraphProperties.OutlineLevel;
            // A level set on the paragraph style takes priority over the paragraph's own
            // OutlineLevel. Values outside 0..3 fall back to 0, so a level of 5 is treated as a
            // body paragraph.
            if (ol is < 0 or > 3)
            {
                ol = 0;
            }

            // Any level from 1 to 3 marks the paragraph as a heading for the runs inside it.
            _isHeading = ol != 0;

            // The paragraph-start element is kept as UserObject. Both TableHorizontal_Cell and the
            // numbering pass read its ParagraphProperties later.
            var kn = new Paragraph(ol)
            {
                UserObject = paragraphStart
            };

            // The paragraph is pushed so that text runs, soft breaks, fields and images go inside
            // it until the matching paragraph end pops it.
            var paraNode = Builder.AddChild(kn);
            Builder.PushKnoten(paraNode);
        }

        /// <summary>
        /// Absatz beenden
        /// </summary>
        /// <param name="paragraphEnd">DX Absatzende parameter</param>
        public override void Visit(DocumentParagraphEnd paragraphEnd)
        {
            // The heading flag is cleared together with the pop, so it never carries over to the
            // next paragraph.
            Builder.PopKnoten();
            _isHeading = false;
        }

        /// <summary>
        /// DxFieldCodeStart (Zeichengruppe auf) signalisiert den Beginn einer Lücke
        /// </summary>
        /// <param name="fieldCodeStart">Feldanfang</param>
        public override void Visit(DocumentFieldCodeStart fieldCodeStart)
        {
            // The level rises at every field code start and only falls at DocumentFieldResultEnd.
            // That is why the code end of an outermost field is still seen at level 0.
            _fieldNesting++;

            // Only outermost fields create a node. Nested fields are absorbed into the outer one.
            if (_fieldNesting == 0)
            {
                // Cleared so that the first text run inside this field's code supplies the gap
                // format.
                _fieldFormat = null;
                var kn = new Luecke(LueckenType.None)
                {
                    UserObject = fieldCodeStart
                };
                // The node is added but not pushed. It remains the current paragraph's last child,
                // which is how Visit(DocumentFieldCodeEnd) finds it with LastChild.
                Builder.AddChild(kn);
            }
        }

        /// <summary>
        /// DxFieldCodeEnd (Zeichengruppe zu) signalisiert das Ende einer Lücke
        /// </summary>
        /// <param name="fieldCodeEnd">Feldende</param>
        public override void Visit(DocumentFieldCodeEnd fieldCodeEnd)
        {
            // SourceData innerhalb eines FieldCode kann ignoriert werden
            if (_fieldNesting == 0)
            {
                // Text inside the field code is not added to the tree, so nothing comes between
                // this node and the code end. The cast below relies on the last child still being
                // the node created at code start.
                var kn = Builder.AktKnoten.LastChild();
                if (kn != null)
                {
                    var fcs = (DocumentFieldCodeStart)kn.UserObject;

                    // The range runs from the code start up to and including the code end, so its
                    // length is end - start + 1. For example, start 10 and end 25 give 16
                    // characters.
                    var fcode = _doc.Fields.Get(
                        _doc.CreateRange(
                            fcs.Position,
                            fieldCodeEnd.Position - fcs.Position + 1));

                    // If zero fields or more than one field are found in that range, the node
                    // keeps LueckenType.None.
                    if (fcode.Count == 1)
                    {
                        // Text im Feld abfragen
                        string fieldText = _doc.GetText(fcode[0].CodeRange);

                        // aktuellen Lückentext verarbeiten
                        if (fieldText.Length < 4)
                        {
                            // The code is reported as invalid, and the node stays
                            // LueckenType.None.
                            _ae.OnError("Textfeldanalyse", ErrorType.Error, "Ungültiger Lückenwert {0} - muss aus 4 Zeichen bestehen", fieldText);
                        }
                        else
                        {
                            // The first two characters, lower-cased, choose the gap type. For
                            // example, "AL01" gives "al".
                            string tOT = fieldText.Substring(0, 2).ToLower();

                            LueckenType lType;
                            int number;
                            // Each gap type has its own counter, pre-incremented, so numbers run
                            // 1, 2, 3 separately per type in document order. For example, al, bo,
                            // al gives Al 1, Bo 1, Al 2.
                            switch (tOT)
                            {
                                case "al":
                                    lType = LueckenType.Al;
                                    number = ++_alCount;
                                    break;

                                case "bl":  // Reservierung für Verwendung von Lückentexten in DPF
                                    lType = LueckenType.Bl;
                                    number = ++_blCount;
                                    break;

                                case "ab":
                                    lType = LueckenType.Ab;
                                    number = ++_abCount;
                                    break;

                                case "bo":
                                    lType = LueckenType.Bo;
                                    number = ++_boCount;
                                    break;

                                case "rw":
                                    lType = LueckenType.Rw;
                                    number = ++_rwCount;
                                    break;

                                default:
                                    // An unknown prefix is reported and the method returns early.
                                    // This skips the _fieldFormat reset below, but the next field
                                    // code start clears it anyway.
                                    _ae.OnError("Textfeldanalyse", ErrorType.Error, "Ungültiger Lückentyp {0}", tOT);
                                    return;
                            }
                            // Suche nach der internen Bezeichnung zur externen Lückenkennung
                            string lueckenKennung = "";
                            // The lookup uses the whole field code text, not the two-letter
                            // prefix. Without a match, Kennung stays empty.
                            if (_lueckenKennungen.TryGetValue(fieldText, out var bezeichnung))
                            {
                                lueckenKennung = bezeichnung;
                            }

                            if (lType != LueckenType.None)
                            {
                                // The node created at code start is updated in place, so it keeps
                                // its position among the paragraph's children.
                                Luecke tfs = (Luecke)kn;
                                tfs.LType = lType;
                                tfs.Kennung = lueckenKennung;
                                tfs.Number = number;
                                // The style comes from the first text run seen inside the field
                                // (see Visit(DocumentText)). If no run was seen, the null format
                                // yields an empty FontFormat.
                                tfs.Style = new FontStyle(GetTextFormat(_fieldFormat));
                                // UserObject changes from the code-start element to the DevExpress
                                // field found in the range.
                                kn.UserObject = fcode[0];
                            }
                        }
                    }
                }

                // Cleared so that the next outermost field starts without a captured format.
                _fieldFormat = null;
            }
        }

        /// <summary>
        /// Akt. Feld wird beendet
        /// </summary>
        /// <param name="fieldResultEnd">Result Code</param>
        public override void Visit(DocumentFieldResultEnd fieldResultEnd)
        {
            // Closes the field opened by a code start. Text between the code end and the result
            // end still counts as inside the field, so only text after this point becomes runs
            // again.
            _fieldNesting--;
        }

        /// <summary>
        /// Holt von einer Rich-Text Zeichengruppe das entsprechende Format
        /// </summary>
        /// <param name="tp">Text mit dem gewünschten Format</param>
        /// <returns>Die übereinstimmenden Formate</returns>
        private FontFormat GetTextFormat(ReadOnlyTextProperties tp)
        {
            // Starts from an empty FontFormat and sets only the flags found. A null tp returns it
            // unchanged.
            FontFormat formatInfo = new FontFormat();

            if (tp != null)
            {
                // Bold is not recorded inside heading paragraphs.
                if (tp.FontBold && !_isHeading)
                {   // Heading ist immer Bold
                    formatInfo.Set(FontFormat.Format.Bold, true);
                }

                if (tp.FontItalic)
                {
                    formatInfo.Set(FontFormat.Format.Italic, true);
                }

                if (tp.UnderlineType != UnderlineType.None)
                {
                    formatInfo.Set(FontFormat.Format.Underline, true);
                }

                // Monospaced is set only when the run uses Courier New and the document's default
                // font is different. A document written entirely in that font therefore does not
                // mark every run.
                if ((tp.FontName == "Courier New") && (_doc.DefaultCharacterProperties.FontName != "Courier New"))
                {
                    formatInfo.Set(FontFormat.Format.Monospaced, true);
                }

                // Script holds a single value, so at most one of Subscript and Superscript is set.
                switch (tp.Script)
                {
                    case CharacterFormattingScript.Subscript:
                        formatInfo.Set(FontFormat.Format.Subscript, true);
                        break;

                    case CharacterFormattingScript.Superscript:
                        formatInfo.Set(FontFormat.Format.Superscript, true);
                        break;

                    default:
                        break;
                }
            }

            return(formatInfo);
        }

        /// <summary>
        /// Textong eines ParseTreeElements wird aktualisiert
        /// </summary>
        /// <param name="text">Dx-Text</param>
        public override void Visit(DocumentText text)
        {
            // Only text outside fields becomes tree content. Text inside a field only supplies
            // _fieldFormat.
            if (_fieldNesting < 0)
            {
                FontFormat fmt = GetTextFormat(text.TextProperties);

                // The run is split at vertical tabs, and a Softbreak goes before every piece after
                // the first. For example, "ab\vcd" gives TextRun "ab", Softbreak, TextRun "cd",
                // and a trailing \v leaves a final Softbreak with no run after it.
                string[] txt = text.Text.Split('\x000B');

                for (int i = 0; i < txt.Length; i++)
                {
                    // Cleaning happens before the emptiness test. A piece that consists only of
                    // removed characters adds no run, but its Softbreak is still added.
                    txt[i] = ConvertUtils.CleanInvalidXmlChars(txt[i], false, false);

                    // Ein Text kann aus mehreren Zeilen bestehen (also auch OL etc)
                    if (i > 0)
                    {
                        Builder.AddChild(new Softbreak());
                    }

                    // Empty pieces, such as those between two consecutive vertical tabs, produce
                    // no TextRun.
                    if (!string.IsNullOrEmpty(txt[i]))
                    {
                        // All pieces of one DocumentText share the same FontFormat and refer to
                        // the same source element.
                        var kn = new TextRun(txt[i], new FontStyle(fmt))
                        {
                            UserObject = text
                        };
                        Builder.AddChild(kn);
                    }
                }
            }
            else
            {
                // Mit die erste RunProperty eines Feldbereiches dient zur Masslogikermittlung
                if (_fieldFormat == null)
                {
                    // Only the first run inside the field is recorded. Later runs with other
                    // formatting are ignored.
                    _fieldFormat = text.TextProperties;
                }
            }
        }

        /// <summary>
        /// Akt. Tabelle wird gestartet (Attribute abfragen
        /// </summary>
        /// <param name="cellBorder">Der DevXpress Tabellencontainer</param>
        public override void Visit(DocumentTableCellBorder cellBorder)
        {
            // Tabellenbeginn
            if (cellBorder.TableCellBorderProperties.IsFirstInTable)
            {
                // One cell-border element comes before each cell. The first cell of a table opens
                // the table, then the row, then the cell.
                StartTableElement(cellBorder, Node.NodeType.Table);
            }

            // eine Tabellenzeile wird gestartet (Attribute abfragen)
            if (cellBorder.TableCellBorderProperties.IsFirstInRow)
            {
                // keine Zeile nach einem TableStart
                if (!cellBorder.TableCellBorderProperties.IsFirstInTable)
                {
                    // The first cell of a later row first closes the previous cell and row, then
                    // opens the new row.
                    EndTableElement(Node.NodeType.TableCell);
                    EndTableElement(Node.NodeType.TableRow);
                }

                StartTableElement(cellBorder, Node.NodeType.TableRow);
            }

            // The element flagged IsLastInTable is only a closing marker. It closes the open cell,
            // row and table and opens no new cell.
            if (cellBorder.TableCellBorderProperties.IsLastInTable)
            {
                EndTableElement(Node.NodeType.TableCell);
                EndTableElement(Node.NodeType.TableRow);
                EndTableElement(Node.NodeType.Table);
            }
            else
            {
                // A cell that is not first in its row closes the previous cell of the same row
                // before opening its own.
                if (!cellBorder.TableCellBorderProperties.IsFirstInRow)
                {
                    EndTableElement(Node.NodeType.TableCell);
                }

                StartTableElement(cellBorder, Node.NodeType.TableCell);
            }
        }

        /// <summary>
        /// Ein Bild wird aus dem Bildspeicher eingefügt
        /// </summary>
        /// <param name="docPic">Bildinformationen</param>
        public override void Visit(DocumentPicture docPic)
        {
            // zugehöriges DX Image einfügen
            var imageIndex = ImageAttributes.IdToIndex(_imageId);

            // Looks up the current _imageId but, unlike the inline-picture handler, does not
            // advance it.
            if (_imageDictionary.Contains(imageIndex))
            {
                // The stored ImageAttributes for that index become the node's data. Without an
                // entry, nothing is added.
                var kn = new Image(_imageDictionary[imageIndex])
                {
                    UserObject = docPic
                };
                Builder.AddChild(kn);
            }
        }

        /// <summary>
        /// Akt. Bild wird gestartet (Attribute abfragen)
        /// </summary>
        /// <param name="inlinePicture">Bildinformationen</param>
        public override void Visit(DocumentInlinePicture inlinePicture)
        {
            // Taken when the constructor received no dictionary: the picture is read from the
            // document and exported to a file.
            if (_insertFromClipboard)
            {
                // The picture occupies the single character at its position, so a range of length
                // 1 finds it.
                var iaf = _doc.Images.Get(_doc.CreateRange(inlinePicture.Position, 1));

                if (iaf.Count >= 1)
                {
                    // Only the first image found at that position is used.
                    var ia = iaf[0];
                    // ImageAttributes erzeugen

                    var tia = new ImageAttributes
                    {
                        Id = _imageId,
                        Width = (int)(FromDocumentToMm(_doc.Unit, ia.Size.Width) + 0.5),
                        Height = (int)(FromDocumentToMm(_doc.Unit, ia.Size.Height) + 0.5),
                        Alignment = ImageAlignment.Left,
                        Source = ia.Uri
                    };

                    // DPO: Bilder in der Zwischenablage erfordern eine gesonderte Behandlung

                    // 1) jedes Bild in der Zwischenablage wird geladen, bevor es geändert wird
                    //    und der Zugriff erfolgt über den Konstruktor
                    _imageDictionary.Add(tia);

                    // 2) Ausrichtung des Bildes aus dem Absatz übernehmen
                    var paragraph = _doc.Paragraphs.Get(_doc.CreatePosition(inlinePicture.Position));
                    if (paragraph != null)
                    {
                        // Right and Center paragraphs align the picture the same way. Every other
                        // alignment keeps Left.
                        tia.Alignment = paragraph.Alignment switch
                        {
                            ParagraphAlignment.Right => ImageAlignment.Right,
                            ParagraphAlignment.Center => ImageAlignment.Center,
                            _ => tia.Alignment
                        };
                    }

                    // 3) initialisieren
                    tia.Reference = ImageReference.Text;

                    // 4) Impex and other things need the picture in a disk file
                    //    therefor we save the clipboard picture inside a file (here))
                    //    and remove it if there are problems
                    var picErg = false;

                    // The target file name comes from DataControl and is used by every branch
                    // below.
                    var fn = DataControl.GetGrafikFileName(_ae, false);
                    // PNG pictures are written as PNG bytes. JPEG and BMP pictures are both
                    // written as JPEG bytes.
                    if (ia.Image?.RawFormat == OfficeImageFormat.Png)
                    {
                        var mb = ia.Image.GetImageBytes(OfficeImageFormat.Png);
                        if (mb != null)
                        {
                            File.WriteAllBytes(fn, mb);
                            picErg = true;
                        }
                    }
                    else if ((ia.Image?.RawFormat is OfficeImageFormat.Jpeg or OfficeImageFormat.Bmp))
                    {
                        var mb = ia.Image.GetImageBytes(OfficeImageFormat.Jpeg);
                        if (mb != null)
                        {
                            File.WriteAllBytes(fn, mb);
                            picErg = true;
                        }
                    }
                    else // download or local file
                    {
                        // if jpeg or jpg or png or tiff or gif then should be downloaded from http
                        if (IsHttpUri(ia.Uri))
                        {
                            try
                            {
                                using var client = new HttpClient();
                                // The download blocks until the response arrives. A non-success
                                // status throws, the catch swallows it, and picErg stays false.
                                var response = client.GetAsync(ia.Uri).Result;
                                response.EnsureSuccessStatusCode();
                                using var fs = new FileStream(fn, FileMode.Create, FileAccess.Write, FileShare.None);
                                // Waits for the whole body to be copied into the file before
                                // picErg is set.
                                response.Content.CopyToAsync(fs).Wait();
                                picErg = true;
                            }
                            catch (Exception)
                            {
                                // ignore
                            }
                        }
                    }

                    // 5) falls dies alles nicht hinhaut
                    // wird versucht, ob eine lokale Datei im Kommandozeilen Sinne vorhanden ist
                    if (!picErg)
                    {
                        // Last attempt: the Uri is read as a local path and that file is copied
                        // over the target. A Uri that cannot be parsed throws and is ignored.
                        try
                        {
                            var uri = new Uri(ia.Uri);
                            if (!string.IsNullOrEmpty(uri.LocalPath) && File.Exists(uri.LocalPath))
                            {
                                File.Copy(uri.LocalPath, fn, true);
                                picErg = true;
                            }
                        }
                        catch
                        {
                            // ignore
                        }
                    }

                    // Source is set to the XML-escaped target name whether or not a file was
                    // produced.
                    tia.Source = SecurityElement.Escape(fn);

                    // The node is added only when one of the branches above produced the file.
                    if (picErg)
                    {
                        var kn = new Image(tia)
                        {
                            UserObject = inlinePicture
                        };

                        Builder.AddChild(kn);
                    }
                }
            }
            else
            {
                // falls die Grafik im Dictionary vorhanden ist, muss sie nicht aus der Zwischenablage geladen werden
                var index = ImageAttributes.IdToIndex(_imageId);
                // Dictionary path: the n-th inline picture in document order is looked up with ID
                // n.
                if (_imageDictionary.Contains(index))
                {
                    var kn = new Image(_imageDictionary[index])
                    {
                        UserObject = inlinePicture
                    };

                    Builder.AddChild(kn);
                }
            }

            // The ID advances once per inline picture, whether or not a node was added. This keeps
            // the IDs tied to the picture order in the document.
            _imageId++;
        }

        /// <summary>
        /// Vergleicht zwei float bis die erste Kommastelle
        /// </summary>
        /// <param name="f1">float 1</param>
        /// <param name="f2">float 2</param>
        /// <returns></returns>
        private static bool IsEqual(float f1, float f2)
        {
            // The tolerance is one whole unit. For example, 720.4 and 721.2 differ by 0.8 and
            // count as equal, while 720.0 and 721.0 do not.
            double difference = (f1 - f2);
            if (difference < 0)
            {
                difference *= -1;
            }

            return difference < 1;
        }

        /// <summary>
        /// Testet, ob die Uri eine http(s)-Adresse ist
        /// </summary>
        /// <param name="uriName">Uri</param>
        /// <returns></returns>
        private static bool IsHttpUri(string uriName)
        {
            // Relative or malformed strings fail TryCreate and return false.
            if (Uri.TryCreate(uriName, UriKind.Absolute, out var uri))
            {
                // Only the http and https schemes count. file and any other scheme return false.
                return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
            }

            return false;
        }

        /// <summary>
        /// Handler convert Values to Values in Twips
        /// </summary>
        /// <param name="value">Wert of doc-document</param>
        /// <returns>Wert in Twips</returns>
        private float FromDocumentToTwips(float? value)
        {
            var pos = 0f;

            if (value != null)
            {
                // Centimeter, Millimeter and Point values pass through document units before
                // reaching twips. Inch converts directly.
                pos = _doc.Unit switch
                {
                    DocumentUnit.Document => Units.DocumentsToTwipsF(value.Value),
                    DocumentUnit.Centimeter => Units.DocumentsToTwipsF(Units.CentimetersToDocumentsF(value.Value)),
                    DocumentUnit.Inch => Units.InchesToTwipsF(value.Value),
                    DocumentUnit.Millimeter => Units.DocumentsToTwipsF(Units.MillimetersToDocumentsF(value.Value)),
                    DocumentUnit.Point => Units.DocumentsToTwipsF(Units.PointsToDocumentsF(value.Value)),
                    _ => pos
                };
            }

            // A null value or an unmapped unit returns 0.
            return(pos);
        }

        /// <summary>
        /// Handler convert Values to Values in Mm
        /// </summary>
        /// <param name="unit">The Document Unit</param>
        /// <param name="value">Wert of doc-document</param>
        /// <returns>Wert in Millimeter</returns>
        public static float FromDocumentToMm(DocumentUnit unit, float? value)
        {
            var pos = 0f;

            if (value != null)
            {
                // Centimeters are scaled directly, so 2.5 cm gives 25 mm. Millimeters pass through
                // unchanged, and the other units go through document units.
                pos = unit switch
                {
                    DocumentUnit.Document => Units.DocumentsToMillimetersF(value.Value),
                    DocumentUnit.Centimeter => 10 * value.Value,
                    DocumentUnit.Inch => Units.DocumentsToMillimetersF(Units.InchesToDocumentsF(value.Value)),
                    DocumentUnit.Millimeter => value.Value,
                    DocumentUnit.Point => Units.DocumentsToMillimetersF(Units.PointsToDocumentsF(value.Value)),
                    _ => pos
                };
            }

            // A null value or an unmapped unit returns 0.
            return(pos);
        }

        /// <summary>
        /// Konvertiert einen möglichen u.U. (float) Wert
        /// bereits zu einem Twip-Wert
        /// </summary>
        /// <param name="value">ein float Wert oder NULL</param>
        /// <returns>am gegebenen float orientierter Twip-Wert</returns>
        private static float FromVisitorToTwips(float? value)
        {
            if (value != null)
            {
                // The value is returned unchanged, taken as already being twips.
                return value.Value;
            }

            return 0;
        }

        /// <summary>
        /// Numberings: Main Function to add TableList
        /// </summary>
        /// <param name="kn">Der Tabellennode</param>
        /// <param name="aktlist">Die Aktuelle Liste</param>
        /// <param name="aktlevel">Der aktuelle level</param>
        /// <returns>Knoten hat den Absatz in die Liste eingefügt ja/nein</returns>
        private bool FindNumbering_TestTable(Node kn, int aktlist, int aktlevel)
        {
            // The -1 wrapper level never takes tables, and a table node without its DxTable cannot
            // be compared.
            if (aktlevel >= 0 && kn.UserObject != null)
            {
                var t = (DxTable)kn.UserObject;

                // aktlist is a NumberingListIndex taken from a paragraph, used directly as an
                // index into the document's numbering lists.
                var nl = _doc.NumberingLists[aktlist];

                // A table counts as part of the list when its indent, in twips, is within one twip
                // of the list level's left indent.
                if (IsEqual(
                    FromDocumentToTwips(nl.Levels[aktlevel].ParagraphProperties.LeftIndent),
                    FromDocumentToTwips(t.Indent)))
                {
                    // For tables, remove is true: a list entry holding only an empty paragraph
                    // loses that paragraph before the table joins it.
                    return(FindNumbering_AddToLastListEntry(kn, true));
                }
            }

            // A table that does not match ends collection at this level.
            return(false);
        }

        /// <summary>
        /// Numberings: Main Function to add p
        /// </summary>
        /// <param name="kn">Der Absatzknoten</param>
        /// <param name="p">Die CheckParagraph Funktion</param>
        /// <param name="aktlist">Die Aktuelle Liste</param>
        /// <param name="aktlevel">Der aktuelle level</param>
        /// <returns>Knoten hat den Absatz in die Liste eingefügt ja/nein</returns>
        private bool FindNumbering_TestParagraph(Node kn, DocumentParagraphStart p, int aktlist, int aktlevel)
        {
            // At the -1 wrapper level, unnumbered paragraphs never join a list.
            if (aktlevel >= 0)
            {
                var nl = _doc.NumberingLists[aktlist];

                // An unnumbered paragraph is treated as a continuation of the previous entry when
                // its left indent is within one twip of the level's indent.
                if (IsEqual(
                    FromDocumentToTwips(nl.Levels[aktlevel].ParagraphProperties.LeftIndent),
                    FromVisitorToTwips(p.ParagraphProperties.LeftIndent)))
                {
                    // Unlike tables, remove is false: an empty paragraph already in the entry is
                    // kept.
                    return(FindNumbering_AddToLastListEntry(kn, false));
                }
            }

            return(false);
        }

        #region auf leeren Absatz vor Liste Testen und diesen ggf aus der Liste entfernen
        /// <summary>
        /// Sicherstellen, dass vor einer Liste kein leerer Absatz in einem Listeintrag
        /// steht. (Der Absatz wird ggf. entfernt)
        /// </summary>
        private void FindNumbering_TestAufLeerenAbsatzVorListe()
        {
            // akt Knoten muss Liste sein
            if (Builder.AktKnoten.Type == Node.NodeType.OrderedList
                || Builder.AktKnoten.Type == Node.NodeType.UnorderedList)
            {
                // letzter Knoten muss bereits Listeneintrag sein
                var kn = Builder.AktKnoten.LastChild();
                // Applies only when the current list already has an entry and that entry holds
                // nothing but one paragraph.
                if (kn != null && kn.Type == Node.NodeType.ListEntry)
                {
                    // Im letzen Listeneintrag darf nur ein Absatz stehen (mehr macht keinen Sinn)
                    if (kn.CountChildren() == 1)
                    {
                        var lastkn = kn.FirstChild();

                        // Test ist es ein Absatz
                        if (lastkn.Type == Node.NodeType.Paragraph)
                        {
                            // Finde Absatz ohne eingegebenem Zeichen
                            // Existiert ein Absatz ohne Children, dann löschen
                            if (!lastkn.HasChildren())
                            {
                                // The whole empty entry is removed from the list, not just its
                                // paragraph. The new entry that holds the deeper list then takes
                                // its place.
                                Builder.AktKnoten.RemoveLastChild();
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Numbering List
        /// </summary>
        /// <param name="aktlist">Die Aktuelle Liste</param>
        /// <param name="aktlevel">Der aktuelle level</param>
        /// <param name="start">Die aktuelle Position</param>
        /// <param name="children">Die Liste der Children</param>
        private void FindNumbering_ListCollect(int aktlist, int aktlevel, ref int start, List<Node> children)
        {
            // Consumes siblings from start onward. Paragraph and Table children are handled: each
            // branch either advances start or returns to the caller, which then continues at that
            // index.
            while (start < children.Count)
            {
                var child = children[start];

                switch (child.Type)
                {
                    // falls Absatz
                    case Node.NodeType.Paragraph:
                        // Cast relies on every paragraph node carrying its DocumentParagraphStart
                        // as UserObject, which Visit(DocumentParagraphStart) ensures.
                        var pKp = (DocumentParagraphStart)child.UserObject;

                        // falls Paragraph einem NumberingListIndex zugeordnet ist
                        if (pKp.ParagraphProperties.NumberingListIndex == aktlist)
                        {
                            // falls Absatz ein höheres Level hat (dann ist er Children!)
                            if (pKp.ParagraphProperties.ListLevel > aktlevel)
                            {
                                // Runs before the new entry is added, so an entry that held only
                                // an empty paragraph is replaced rather than kept next to it.
                                FindNumbering_TestAufLeerenAbsatzVorListe();

                                // Dann neue ListeEntry einfügen
                                var new_kn = new ListEntry();

                                Builder.AddChild(new_kn);
                                Builder.PushKnoten(new_kn);

                                // The recursion consumes paragraphs at deeper levels and stops at
                                // the first one that belongs to a lower level or to no matching
                                // list. The returned list node becomes the only child of the new
                                // entry.
                                var node = FindNumbering_List(aktlist, aktlevel + 1, ref start, children);

                                Builder.AddChild(node);
                                Builder.PopKnoten();
                            }
                                // falls Absatz einem bestimmten Level angehört
                            else if (pKp.ParagraphProperties.ListLevel == aktlevel)
                            {
                                // wenn all time good, dann add an Knoten
                                var new_kn = new ListEntry();

                                // A paragraph at exactly this level gets an entry of its own, with
                                // the paragraph as that entry's child.
                                Builder.AddChild(new_kn);
                                Builder.PushKnoten(new_kn);

                                Builder.AddChild(child);

                                // falls Absatz ein bestimmtes Level hat
                                start++;
                                Builder.PopKnoten();
                            }
                                // falls Absatz ein niedrigeres Level hat (dann bin ich fertig ;-))
                            else if (pKp.ParagraphProperties.ListLevel < aktlevel)
                            {
                                // A lower level ends this sublist without consuming the paragraph,
                                // so the caller's level handles it.
                                return;
                            }
                        }
                        else if (
                            (pKp.ParagraphProperties.NumberingListIndex == -1)
                            && FindNumbering_TestParagraph(child, pKp, aktlist, aktlevel))
                        {
                            // The continuation paragraph was added to the last entry, so it is
                            // consumed.
                            start++;
                        }
                        else
                        {
                            // A paragraph of another list, or an unnumbered one that does not
                            // match, ends the list at this level.
                            return;
                        }

                        break;

                    // falls Tabelle
                    case Node.NodeType.Table:
                        if (FindNumbering_TestTable(child, aktlist, aktlevel))
                        {
                            // The table was placed into the last entry, so it is consumed.
                            start++;
                        }
                        else
                        {
                            return;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Numberings: Main Function to Type of List
        /// </summary>
        /// <param name="doc">Das Dokument</param>
        /// <param name="aktlist">Die Aktuelle Liste</param>
        /// <param name="aktlevel">Der aktuelle level</param>
        /// <returns>Typ der Liste</returns>
        private static Node.NodeType FindNumbering_ListType(Document doc, int aktlist, int aktlevel)
        {
            // Level -1 is the wrapper that FindNumbering_TestList uses for its first call. A Root
            // node is used there instead of a list.
            if (aktlevel == -1)
            {
                return Node.NodeType.Root;
            }

            // Ist Number einer NumberListe zuzuordnen?
            // Abfrage nach AbSatznummerierung ist noch nicht enthalten

            var ln = doc.NumberingLists[aktlist].Levels[aktlevel];

            // Only the Bullet format gives an unordered list. Every other numbering format gives
            // an ordered one.
            return ln.NumberingFormat switch
            {
                NumberingFormat.Bullet => Node.NodeType.UnorderedList,
                _ => Node.NodeType.OrderedList
            };
        }

        /// <summary>
        /// Numbering: Main Function for one List
        /// </summary>
        /// <param name="aktlist">Die Aktuelle Liste</param>
        /// <param name="aktlevel">Der aktuelle level</param>
        /// <param name="start">Die aktuelle Position</param>
        /// <param name="children">Die Liste der Children</param>
        /// <returns>Node List hat eine höhere Hierachiestufe (-1 - 8) </returns>
        private Node FindNumbering_List(int aktlist, int aktlevel, ref int start, List<Node> children)
        {
            // Nummerierungsliste?
            Node kn = FindNumbering_ListType(_doc, aktlist, aktlevel) switch
            {
                Node.NodeType.Root => new Root(),
                Node.NodeType.OrderedList => new OrderedList(),
                Node.NodeType.UnorderedList => new UnorderedList(),
                _ => null
            };

            // Alle Einträge der Liste abarbeiten
            Builder.PushKnoten(kn);

            // The new list node is pushed so that Builder.AddChild in the collect loop fills it.
            // It is popped again before being returned.
            FindNumbering_ListCollect(aktlist, aktlevel, ref start, children);
            Builder.PopKnoten();

            return(kn);
        }

        /// <summary>
        /// Numberings: Main Function for Test if ParagraphStart is inside a List
        /// </summary>
        /// <param name="paragraph">Der Aktuelle Absatz</param>
        /// <param name="children">Die Liste der Children</param>
        /// <param name="start">Die aktuelle Position</param>
        /// <returns>Node ParagraphStart wird Node List </returns>
        private Node FindNumbering_TestList(Node paragraph, List<Node> children, ref int start)
        {
            var p = (DocumentParagraphStart)paragraph.UserObject;

            var listindex = p.ParagraphProperties.NumberingListIndex;
            // Paragraphs without a numbering list stay as they are.
            if (listindex == -1)
            {
                return(paragraph);
            }

            // Worked case: P1 (level 0), P2 (level 1), P3 (level 0), all in the same list. The -1
            // pass wraps a level-0 list with entries [P1], [a level-1 list with entry P2], [P3].
            // Collection stops at the first sibling that does not fit, leaving start on it.
            var listnode = FindNumbering_List(listindex, -1, ref start, children);
            // start points at the first unconsumed sibling. Stepping back one lets the caller's
            // for-loop increment land exactly on it.
            start--; // vor List wird + 1 gerechnet

            // The -1 pass returns as soon as the level-0 pass does. The Root wrapper therefore
            // holds a single entry, and that entry holds the level-0 list, which replaces the
            // consumed paragraphs.
            return(listnode.Children[0].Children[0]);
        }

        /// <summary>
        /// Numberings: Main Function to find start and levels per numbered paragraph
        /// typ... 1. Nummer    - Start der Liste  (StaticNumbering.StartList == true)
        ///      2. Nummaerung einer Liste   (NumberingListIndex > -1)
        ///      3. Nummerierung      der Absätze (NumberingListIndex == -1)
        /// </summary>
        /// <param name="root">Der Wald der Absätze</param>
        private void FindNumberings(Node root)
        {
            // A new children list is built while the loop still reads the original one. Indices
            // advanced through ref i therefore stay valid until the swap at the end.
            var children = new List<Node>();
            for (var i = 0; i < root.Children.Count; i++)
            {
                var child = root.Children[i];
                switch (child.Type)
                {
                    // Table, row and cell nodes are regrouped recursively in place, so numbered
                    // paragraphs inside cells become lists within their cell.
                    case Node.NodeType.Table:
                        FindNumberings(child);
                        break;

                    case Node.NodeType.TableRow:
                        FindNumberings(child);
                        break;

                    case Node.NodeType.TableCell:
                        FindNumberings(child);
                        break;

                    case Node.NodeType.Paragraph:
                        // A numbered paragraph may consume following siblings through i and comes
                        // back as a single list node. An unnumbered paragraph comes back
                        // unchanged.
                        child = FindNumbering_TestList(child, root.Children, ref i);
                        break;
                }

                children.Add(child);
            }

            // The consumed siblings are left out of the new list, so each numbered run of
            // paragraphs now appears as one list node.
            root.Children = children;
        }

        /// <summary>
        /// Entfernt die leeren Absätze, die hinter verschachtelten Tabellen stehen....
        /// </summary>
        /// <param name="node">Der Node</param>
        /// <param name="nesting">NestingLevel</param>
        private static void RemoveEmptyParagraphsAfterNestedTables(Node node, int nesting)
        {
            if (node != null)
            {
                // childCount is lowered below whenever a paragraph is removed, so the loop bound
                // keeps matching the shrinking Children list.
                var childCount = node.CountChildren();
                for (var i = 0; i < childCount; i++)
                {
                    // jede Tabelle
                    if (node.Children[i].Type == Node.NodeType.Table)
                    {
                        // nesting counts the tables above this node. Tables directly under the
                        // root or in plain paragraphs keep the empty paragraph after them, while
                        // tables inside another table lose it.
                        if (nesting > 0)
                        {
                            var next_i = i + 1;

                            if (next_i < childCount)
                            {
                                // anliegender Absatz    und      ohne Kinder ,
                                // dann muss dieser entfernt werden.
                                if ((node.Children[next_i].Type == Node.NodeType.Paragraph)
                 && (node.Children[next_i].CountChildren() == 0))
                                {
                                    // At most one empty paragraph is removed per nested table, and
                                    // only when it directly follows the table.
                                    node.Children.RemoveAt(next_i);
                                    childCount--;
                                }
                            }
                        }

                        // The table's own subtree is searched one nesting level deeper.
                        RemoveEmptyParagraphsAfterNestedTables(node.Children[i], nesting + 1);
                    }
                    else
                    {
                        RemoveEmptyParagraphsAfterNestedTables(node.Children[i], nesting);
                    }
                }
            }
        }

        /// <summary>
        /// Axiome setzen:    Ist Tabellenzelle alignment anders als a) left oder b) bisher gesetztes akt Zell Alignment
        /// dann wird das neue alignment in der Tabelle vermerkt
        /// </summary>
        private static void TableHorizontal_Cell(TableCell kn)
        {
            // Ableitung des H-align Converters
            CellAlign? newalign = null;
            // Only Paragraph children are examined. This runs before the numbering pass, so cell
            // contents are still plain paragraphs carrying their DocumentParagraphStart.
            var childCount = kn.CountChildren();
            for (var i = 0; i < childCount; i++)
            {
                var child = kn.Children[i];
                if (child.Type == Node.NodeType.Paragraph)
                {
                    var p = (DocumentParagraphStart)child.UserObject;

                    var palign = p.ParagraphProperties.Alignment switch
                    {
                        ParagraphAlignment.Right => CellAlign.AlignRight,
                        ParagraphAlignment.Center => CellAlign.AlignCenter,
                        _ => CellAlign.AlignLeft
                    };

                    // The first paragraph that is not left-aligned proposes the cell alignment.
                    // Left-aligned paragraphs before it are ignored.
                    if ((newalign == null) && (palign != CellAlign.AlignLeft))
                    {
                        newalign = palign;
                    }
                    else if ((newalign != null) && (palign != newalign))
                    {
                        // A later paragraph with a different alignment, including left, cancels
                        // the proposal. For example, Left, Center, Center gives Center, while
                        // Center, Right or Center, Left gives none.
                        newalign = null;
                        break;
                    }
                }
            }

            // With no agreed alignment, the cell keeps the AlignLeft set by FromTableCell.
            if (newalign != null)
            {
                kn.Style ??= new TableCellStyle();
                kn.Style.horizalign = newalign.Value;
            }
        }

        /// <summary>
        /// Axiome setzen:    Ist Tabellenzelle alignment anders als a) left oder b) bisher gesetztes akt Zell Alignment
        /// dann wird das neue alignment in der Tabelle vermerkt
        /// </summary>
        /// <param name="kn">Der Node</param>
        private static void TableHorizontal_Knoten(Node kn)
        {
            // Descends only through Table and TableRow nodes. Cells are handed to
            // TableHorizontal_Cell, which does not descend into tables placed inside them.
            var childCount = kn.CountChildren();
            for (var i = 0; i < childCount; i++)
            {
                var child = kn.Children[i];

                switch (child.Type)
                {
                    case Node.NodeType.Table:
                        TableHorizontal_Knoten(child);
                        break;

                    case Node.NodeType.TableRow:
                        TableHorizontal_Knoten(child);
                        break;

                    case Node.NodeType.TableCell:
                        TableHorizontal_Cell((TableCell)child);
                        break;
                }
            }
        }

        /// <summary>
        /// for all Tables:
        ///  Test: to set alignment
        /// Voraussetzung:    Axiome setzen:    Ist Tabellenzelle alignment anders als a) left oder b) bisher gesetztes akt Zell Alignment
        /// dann wird das neue alignment in der Tabelle vermerkt
        /// </summary>
        private void UpdateTableHorizontalAlignment()
        {
            // Starts at the root, so every table directly under it is examined.
            TableHorizontal_Knoten(Builder.Root());
        }

        /// <summary>
        /// Numbering: Main Function to add all types to List
        /// </summary>
        /// <param name="kn">Der Aktuelle Absatzknoten</param>
        /// <returns>Knoten hat den Absatz in die Liste eingefügt ja/nein</returns>
        private bool FindNumbering_AddToLastListEntry(Node kn, bool remove)
        {
            // Listeneintrag analysieren
            var akt = Builder.AktKnoten.LastChild();

            // Works on the list currently being built, which FindNumbering_List pushed. Without a
            // last entry, false is returned and the caller stops collecting at this node.
            if (akt != null)
            {
                // hier kommt jetzt Intelligenz Verkomplizierung
                if (akt.Type == Node.NodeType.ListEntry)
                {
                    // ggf. alten Eintrag bereinigen!
                    if (remove)
                    {
                        // aktuellen Liste-Eintrag analysieren. Hat er nur einen deerartigen Absatz?
                        if (akt.CountChildren() == 1)
                        {
                            // Hat Liste-Eintrag einen unbeschriebenen Absatz?
                            // letzter Listeneintrag muss ein Absatz sein
                            var child = akt.LastChild();
                            // Only an entry made of exactly one paragraph with no children is
                            // emptied before the new node joins it.
                            if (child.Type == Node.NodeType.Paragraph)
                            {
                                // Absatz ohne eingegebenem Zeichen suchen

                                // Existiert ein Absatz ohne Children, dann löschen
                                if (!child.HasChildren())
                                {
                                    akt.RemoveLastChild();
                                }
                            }
                        }
                    }

                    // Absatz in den aktuellen     Listeneintrag packen
                    akt.AddChild(kn);

                    // The node now sits in the entry after any paragraph already there, and the
                    // caller treats it as consumed.
                    return(true);
                }
            }

            // (Kein Listeneintrag)
            return false;
        }
        #endregion
    }
}
