/*
 * Converts GAEB 2000 text between RTF and the internal TextContent list, with special handling of
 * gaps (Luecken). On import, RtfToDevX loads the RTF into a DevExpress document and turns each
 * pair of nested gap bookmarks into a field such as AL03, recording the gap text in a list. The
 * document then passes through the tree reader and the export step into TextContent. On export,
 * TextContent is built into a tree and rendered into a DevExpress document, and RtfFromDevX turns
 * fields whose code names a gap into nested bookmarks around the stored text. The field code
 * format written on import is the one GetLuecke parses on export.
 */
using LanbeVio.AvaText;
using LanbeVio.AvaText.DevX;
using LanbeVio.AvaText.Gaeb;
using static LanbeVio.AvaText.ImageHandler;
using LanbeVio.AvaText.Tree;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using LanbeVio.Logics.Parser;
using LanbeVio.Properties;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Export;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000
{
    public partial class File : IDisposable
    {
        /// <summary>
        /// Text und Luecken von Import[D]Devx nach LANG-Tags
        /// </summary>
        public partial class TextConverterImport
        {
            #region Luecken

            /// <summary>
            /// A pair counts as a gap only when GAEBLueckenType assigns the outer bookmark l a
            /// type, the next bookmark k lies within l's range, and TestGAEBLuecke accepts k with
            /// the same number; k's text becomes the gap text. listLuecken is created on the first
            /// match and stays null when the RTF has no gaps.
            /// </summary>
            public static void RtfToDevX(IRichEditDocumentServer richEdit, string text, ref PositionslueckenList listLuecken)
            {
                richEdit.RtfText = text;
                // Each match changes the bookmark collection, so the scan restarts from the first
                // bookmark after every replacement and ends only after a full pass finds nothing.
                while (true)
                {
                    Document doc = richEdit.Document;
                    var bookmarks = doc.Bookmarks;
                    var count = bookmarks.Count;
                    bool found = false;
                    for (int l = 0; l < count; l++)
                    {
                        int k = l+1;
                        if (k < count)
                        {
                            Positionsluecke pl = new Positionsluecke(LueckenType.None, 0);
                            pl.Typ = GAEBLueckenType(bookmarks[l],out pl.Number);
                            if (pl.Typ != LueckenType.None && bookmarks[l].Range.Start<= bookmarks[k].Range.Start && bookmarks[k].Range.End <= bookmarks[l].Range.End && TestGAEBLuecke(bookmarks[k], pl.Number))
                            {
                                pl.Text = (LargeString)doc.GetText(bookmarks[k].Range);
                                if (listLuecken == null)
                                    listLuecken = new PositionslueckenList();
                                
                                // The outer range is kept before the bookmarks are removed; k is
                                // removed first so that index l still names the outer bookmark.
                                var range = bookmarks[l].Range;
                                bookmarks.Remove(bookmarks[k]);
                                bookmarks.Remove(bookmarks[l]);
                                listLuecken.Add(pl);

                                // Deleting the outer range also deletes the inner text. The field
                                // is placed at the range start, e.g. type Al with number 3 gives
                                // code AL03, which GetLuecke reads back.
                                doc.Delete(range);
                                string fieldCode = pl.Typ.ToString().ToUpper() + pl.Number.ToString("00");
                                doc.Fields.Create(range.Start, fieldCode);

                                found = true;
                                break;
                            }
                        }
                    }
                    if (!found)
                        break;
                }
            }

            #endregion

            /// <summary>
            /// es wird hier abgeschätzt, ob der Text ein RTF ist.
            /// </summary>
            public static bool RtfToTextContent(ref String rtf, out List<TextContent> content, IRefItem refItem, AvaError ae)
            {
                // A null rtf returns true with content still null; any exception during conversion
                // returns false.
                content = null;
                if (rtf != null)
                {
                    try
                    {
                        using (RichEditDocumentServer richEdit = new RichEditDocumentServer())
                        {
                            ParseParams ppDevx = new ParseParams(refItem, ae);
                            // The gaps found in the RTF are kept in the parse parameters, which
                            // are passed on to the export step together with the tree.
                            RtfToDevX(richEdit, rtf, ref ppDevx.ListLuecken);
                            DevXToTree dxRead = new DevXToTree(richEdit.Document, null, ae, null);
                            LargeString root = (LargeString)dxRead.GetInternal(true, ppDevx.RefItem);
                            Export.FromInternal(root, ppDevx, out FTextTC t);
                            content = t.content;
                        }
                    }
                    catch
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Text und Luecken von Export nach DevX
        /// </summary>
        public class TextConverterExport
        {
            #region Luecken

            /// <summary>
            /// bestimmt, ob Luecke vorliegt
            /// </summary>
            /// <param name="doc"></param>
            /// <param name="f"></param>
            /// <returns>Luecken: None falls keine vorliegt, Al, Bl ansonsten</returns>
            private static LueckenType GetLuecke(Document doc, Field f, out int nummer)
            {
                LueckenType result = LueckenType.None;
                nummer = 0;
                String str = doc.GetText(f.CodeRange); // [Enum] [number] 
                // The first two characters choose the type case-insensitively and the rest must
                // parse as an integer, e.g. 'BL12' gives Bl and 12. Codes shorter than four
                // characters, other prefixes or an unparsable number give None with nummer 0.
                if (str.Length >= 4)
                {
                    String enumCandidate = str.Remove(2).ToLower();
                    result = enumCandidate switch
                    {
                        "al" => LueckenType.Al,
                        "bl" => LueckenType.Bl,
                        _ => result,
                    };
                    if (result != LueckenType.None)
                    {
                        if (!Int32.TryParse(str[2..], out nummer))
                        {
                            result = LueckenType.None;
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Hilfsroutine: sucht die Luecke in der Liste
            /// </summary>
            /// <param name="lt"></param>
            /// <param name="nummer"></param>
            /// <param name="listLuecken"></param>
            /// <returns></returns>
            private static Positionsluecke FindeLuecke(LueckenType lt, int nummer, PositionslueckenList listLuecken)
            {
                // Returns the first gap that matches both number and type; a null list or no match
                // gives null.
                if (listLuecken != null)
                {
                    foreach (var l in listLuecken)
                    {
                        if (l.Number == nummer && l.Typ == lt)
                        {
                            return l;
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// alle Text-Feld-Codes (Form: <c>AB&lt;num&gt;</c>, &lt;num&gt; zweistellig) werden durch den jeweiligen Text ersetzt
            /// </summary>
            public static String RtfFromDevX(IRichEditDocumentServer richEdit, PositionslueckenList listLuecken)
            {
                Document doc = richEdit.Document;
                // Fields are replaced one at a time: each replacement changes the collection being
                // enumerated, so the foreach stops and the loop restarts until a pass finds no gap
                // field. Fields whose code is not a gap are left in place.
                while (true)
                {
                    FieldCollection fields = doc.Fields;
                    if (fields == null)
                        break;
                    bool found = false;
                    foreach (var f in fields)
                    {
                        LueckenType lt = GetLuecke(doc, f, out int nummer);
                        if (lt != LueckenType.None) // Luecke gefunden
                        {
                            var r = f.Range;
                            // The whole field is deleted; if no stored gap matches, nothing is
                            // inserted and the field simply disappears.
                            doc.Delete(r);
                            var l = FindeLuecke(lt, nummer, listLuecken);
                            if (l != null)
                            {
                                // Builds ' text ': bookmark FeldNN covers the text alone, and TA
                                // or TB plus the number covers it together with both spaces. For
                                // example, gap Al 3 with text '10 m' gives Feld03 over '10 m'
                                // inside TA03 over ' 10 m '.
                                DocumentRange rangeB = doc.InsertText(r.Start,  " ");
                                DocumentRange rangePL = doc.InsertText(rangeB.End, (string)l.Text);
                                // create bookmark
                                doc.Bookmarks.Create(rangePL, "Feld" + nummer.ToString("00"));
                                DocumentRange rangeBM = doc.InsertText(rangePL.End, " ");
                                doc.Bookmarks.Create(doc.CreateRange(rangeB.Start, rangeBM.End.ToInt() - rangeB.Start.ToInt()), (l.Typ == LueckenType.Bl ? "TB" : "TA") + nummer.ToString("00"));
                            }
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        break;
                }
                // The result is the whole document as RTF, without theme data or document
                // properties.
                return doc.GetRtfText(doc.Range, new RtfDocumentExporterOptions() { ExportTheme = false, ExportedDocumentProperties = DocumentPropertyNames.None});
            }

            #endregion

            public static String TextContentToRtf(List<TextContent> content, IRefItem refItem, AvaError ae)
            {
                // Returns null for null content or when any step throws; the failure is reported
                // to ae with the exception message.
                String result = null;
                if (content != null)
                {
                    try
                    {
                        using (RichEditDocumentServer richEdit = new RichEditDocumentServer())
                        {
                            ParseParamsDevX ppDevx = new ParseParamsDevX(new Params(), new PrintFormatObject(),refItem, ae);
                            ppDevx.Lpm = LueckenParseMode.TextField;
                            ppDevx.LAccess = Positionsluecke.Access.All;
                            ppDevx.ParseTextVariableValues = false;
                            GraphicsContainer picList = new GraphicsContainer();
                            Node root = Import.ToTree(new FTextTC() { content = content },ppDevx, picList);
                            // The gap list collected from the tree supplies the texts that
                            // RtfFromDevX writes in place of the gap fields of the rendered
                            // document.
                            ppDevx.ListLuecken = Global.GetLueckenFromTree(root, true, ppDevx);
                            Global.RootToDevX(richEdit, root, ppDevx);
                            result = RtfFromDevX(richEdit, ppDevx.ListLuecken);
                        }
                    }
                    catch (Exception e)
                    {
                        ae.OnError("GAEB 2000", ErrorType.Error, Resources.Gaeb2000_RtfExportFailed, e.Message);
                    }
                }
                return result;
            }

            public static String TextContentToString(List<TextContent> content)
            {
                // Plain-text form of the content, produced by SplitText with both numeric
                // arguments zero; unlike TextContentToRtf, no document server is involved.
                SplitText split = new SplitText();
                split.Split(content, 0, 0);
                return split.GetTextString();
            }
        }
    }
}
