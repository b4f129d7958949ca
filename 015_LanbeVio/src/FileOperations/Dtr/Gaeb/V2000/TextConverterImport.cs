/*
 * Converts imported text into the document's text model: plain text becomes one paragraph per
 * line, RTF is recognised by its leading header, and rich-edit bookmarks are matched by name to
 * gap types and numbers.
 */
using LanbeVio.DataTypes.Pos.Text.Luecke;
using DevExpress.XtraRichEdit.API.Native;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000;
public partial class File
{
    public partial class TextConverterImport
    {
        public static List<Def.TextContent> StringToTextContent(ref string text)
        {
            List<Def.TextContent> listC = null;
            // Split always yields at least one piece, so an empty text still gives one paragraph
            // with an empty span, and a trailing "\r" from "\r\n" line ends stays in each span.
            foreach (var s in text.Split('\n'))
            {
                var c = new Def.TextContent.Paragraph()
                {
                    content = [new Def.TextContent.Span(){ text = s }]
                };
                listC ??= [];
                listC.Add(c);
            }
            return listC;
        }

        public static bool IsRtfText(ref string text)
        {
            if (text != null)
            {
                var l = text.Length;
                var i = 0;
                // Leading whitespace is skipped so the header check starts at the first visible
                // character.
                for (; i < l; i++)
                {
                    if (!char.IsWhiteSpace(text[i])) { break; }
                }
                //Ersten 6 Zeichen
                if (i+5 < l)
                {
                    if (string.Compare(@"{\rtf1", text.Substring(i, 6), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static LueckenType GAEBLueckenType(Bookmark bm, out int nummer)
        {
            var lType= LueckenType.None;
            nummer =0;

            var n = bm.Name;
            // A valid name is a two-letter prefix plus a number, e.g. "TA12" gives Al with nummer
            // 12, while "TAx" falls back to None with nummer 0.
            if (n != null && n.Length > 2)
            {
                var s=n.Substring(0, 2);
                if (string.Compare(s, "TA") == 0)
                {
                    lType = LueckenType.Al;
                }
                else if (string.Compare(s, "TB") == 0)
                {
                    lType = LueckenType.Bl;
                }
                if (lType != LueckenType.None)
                {
                    if (!int.TryParse(n.Substring(2), out nummer))
                    {
                        lType = LueckenType.None;
                    }
                }
            }

            return lType;
        }

        private static bool TestGAEBLuecke(Bookmark bm, int nummer)
        {
            // The number is padded to at least two digits, so nummer 5 matches only "Feld05".
            if (string.Compare("Feld"+nummer.ToString("00"), bm.Name) == 0)
            {
                return true;
            }
            return false;
        }
    }
}
