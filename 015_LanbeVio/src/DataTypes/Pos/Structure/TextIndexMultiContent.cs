/*
 * Holds a text index together with a content id and a ContentOrigin, and converts this triple to
 * and from a single pipe-separated string. The string constructor reads what both ToString methods
 * write, and GetContent unpacks such a string into out parameters through that constructor.
 */
using LanbeVio.DataTypes.Pos.Enums;

namespace LanbeVio.DataTypes.Pos.Structure
{
    public class TextIndexMultiContent
    {
        public string TextIndex;
        public int ContentId;
        public ContentOrigin Origin;

        /// <summary>
        /// Takes TextIndex and ContentId from the position; the caller supplies the origin.
        /// </summary>
        public TextIndexMultiContent(Position pos, ContentOrigin origin)
        {
            TextIndex = pos.TextIndex;
            ContentId = pos.ContentId;
            Origin = origin;
            return;
        }
        public TextIndexMultiContent(string textIndex, ContentOrigin origin, int contentId )
        {
            TextIndex = textIndex;
            ContentId = contentId;
            Origin = origin;
            return;
        }

        public TextIndexMultiContent(string s)
        {
            TextIndex = "";
            ContentId = 0;
            Origin = ContentOrigin.Normal;

            // Format "TextIndex|ContentId|Origin". Empty segments keep their position, and an
            // empty id or origin keeps its default. A non-numeric id or an unknown origin
            // name throws.
            var values = s.Split(new char[]{'|'}, System.StringSplitOptions.None);
            if (values.Length is 0)
                return;
            TextIndex = values[0];
            
            if (values.Length <2)
                return;
            if (values[1].Length > 0)
                ContentId = int.Parse(values[1]);
            
            // Any segment after the third is ignored.
            if (values.Length <3)
                return;
            if (values[2].Length > 0)
                Origin = (ContentOrigin)System.Enum.Parse(typeof(ContentOrigin), values[2]);
        }

        public override string ToString()
        {
            // ToString writes the same format that the string constructor reads, so the two
            // round-trip when TextIndex contains no '|'.
            return TextIndex + "|" + ContentId.ToString() + "|" + Origin.ToString();
        }
        /// <summary>
        /// Builds the same string as the instance ToString without creating an instance.
        /// </summary>
        public static string ToString(string textIndex, int contentId, ContentOrigin origin)
        {
            return textIndex + "|" + contentId.ToString() + "|" + origin.ToString();
        }
        
        public static void GetContent (string s, out string textIndex, out int contentId, out ContentOrigin origin)
        {
            
            // Parsing goes through the string constructor, so its defaults and exceptions apply
            // here too.
            var tmt = new TextIndexMultiContent(s);
            textIndex = tmt.TextIndex;
            contentId = tmt.ContentId;
            origin = tmt.Origin;
            return;
        }
    }
}
