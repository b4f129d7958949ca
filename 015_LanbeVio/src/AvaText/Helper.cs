/*
 * Converts between CSS-like style text and the typed values the parser uses. List styles, colors,
 * border styles and alignments each have a FromString and a ToString counterpart. StyleMap splits
 * a declaration string such as "color: red; width: 10" into a case-insensitive map from each key
 * to every value seen for it. Its typed getters take the last value for a key and pass it to a
 * converter such as ColorFromString. Unrecognised or empty input yields null or Color.Empty rather
 * than an exception, so callers must check for those.
 */
using LanbeVio.Logics.Parser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace LanbeVio.AvaText
{
    public class Helper
    {
        #region StyleMap

        /// <summary>
        /// Holds the parsed declarations of one style string. The map is filled once in the
        /// constructor and only read afterwards.
        /// </summary>
        public class StyleMap
        {
            /// <summary>
            /// Maps each key to its values in the order they appeared. It stays null when the style
            /// was null, empty or had no usable entry, and IsEmpty treats that the same as an empty
            /// map.
            /// </summary>
            private Dictionary<string, List<string>> _map;

            public StyleMap(string style)
            {
                if (!String.IsNullOrEmpty(style))
                    SplitStyle(style);
            }

            public bool IsEmpty()
            {
                return (_map == null || _map.Count == 0);
            }
            /// <summary>
            /// Returns the list stored in the map itself, so changes made by the caller alter later
            /// lookups. Returns null when the key is absent or the map is empty.
            /// </summary>
            public List<string> FindEntries(string key)
            {
                if (IsEmpty())
                    return null;

                if (_map.TryGetValue(key, out var list))
                    return list;
                else
                    return null;
            }
            /// <summary>
            /// When a key occurs more than once, the last value wins: "color:red;color:blue" gives
            /// "blue".
            /// </summary>
            public string FindEntry(string key)
            {
                List<string> list = FindEntries(key);
                if (list != null && list.Count > 0)
                    return list.Last();
                else
                    return null;
            }

            /// <summary>
            /// Null means the key is missing. A present value is handed to FormatLength.FromString
            /// unchanged.
            /// </summary>
            public FormatLength? GetLength(string key)
            {
                string value = FindEntry(key);
                if (value != null)
                    return FormatLength.FromString(value);
                else
                    return null;
            }

            /// <summary>
            /// Returns null both when the key is missing and when the value is not a plain integer,
            /// so "12px" gives null rather than 12.
            /// </summary>
            public int? GetInt(string key)
            {
                string value = FindEntry(key);
                if (value != null && int.TryParse(value, out int result))
                    return result;
                else
                    return null;
            }

            /// <summary>
            /// Returns Color.Empty for a missing key as well as for an unreadable value, so callers
            /// cannot tell the two cases apart.
            /// </summary>
            public System.Drawing.Color GetColor(string key)
            {
                string value = FindEntry(key);
                if (value != null)
                    return ColorFromString(value);
                else
                    return System.Drawing.Color.Empty;
            }


            #region private methods

            /// <summary>
            /// Splits on ';' and then on ':', keeping an entry only if it has exactly one colon and
            /// a non-blank key and value after trimming, so "a:b:c" and "a:" are dropped. The map
            /// is created on the first kept entry with OrdinalIgnoreCase, so "Color" and "color"
            /// collect into one list.
            /// </summary>
            private void SplitStyle(string style)
            {
                string[] entries = style.Split(';', StringSplitOptions.RemoveEmptyEntries);
                char[] sep = { ':' };
                foreach (string entry in entries)
                {
                    string[] keyvalue = entry.Split(sep);
                    if (keyvalue.Length == 2)
                    {
                        keyvalue[0] = keyvalue[0].Trim();
                        keyvalue[1] = keyvalue[1].Trim();
                        if (keyvalue.Length == 2 && !String.IsNullOrEmpty(keyvalue[0]) && !String.IsNullOrEmpty(keyvalue[1]))
                        {
                            if (_map == null)
                                _map = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

                            // Duplicate keys append to the existing list instead of overwriting
                            // it, which lets FindEntry pick the last one.
                            if (_map.TryGetValue(keyvalue[0], out var list))
                                list.Add(keyvalue[1]);
                            else
                                _map[keyvalue[0]] = [keyvalue[1]];
                        }
                    }
                }
            }

            #endregion private methods
        }

        #endregion StyleMap


        /// <summary>
        /// These are the only color names ColorToString writes as words. Any other color, even a
        /// known one, is written as rgb(...).
        /// </summary>
        private static readonly string[] Htmlcolors = new string[]
        {    "aqua", "black", "blue", "fuchsia",
             "gray", "green", "lime", "maroon",
             "navy", "olive", "purple", "red",
             "silver", "teal", "white", "yellow"
        };

        /// <summary>
        /// Compares ordinally and ignores case, returning a negative, zero or positive result; null
        /// sorts before any string.
        /// </summary>
        public static int CompareNoCase(string str1, string str2)
        {
            return String.Compare(str1, str2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Matches case-insensitively through ToLower; unknown names and null or empty input give
        /// null. The name "decimal" maps to decimal_ because decimal is a C# keyword.
        /// </summary>
        public static ListStyle? ListStyleFromString(string s)
        {
            if (!String.IsNullOrEmpty(s))
                switch (s.ToLower())
                {
                    case "disc":
                        return ListStyle.disc;
                    case "circle":
                        return ListStyle.circle;
                    case "square":
                        return ListStyle.square;
                    case "decimal":
                        return ListStyle.decimal_;
                    case "lower-roman":
                        return ListStyle.lower_roman;
                    case "upper-roman":
                        return ListStyle.upper_roman;
                    case "lower-alpha":
                        return ListStyle.lower_alpha;
                    case "upper-alpha":
                        return ListStyle.upper_alpha;
                }
            return null;
        }

        /// <summary>
        /// Reverses ListStyleFromString. Null input, or an enum value not listed, gives null.
        /// </summary>
        public static string ListStyleToString(ListStyle? ls)
        {
            if (ls != null)
                switch (ls.Value)
                {
                    case ListStyle.disc:
                        return "disc";
                    case ListStyle.circle:
                        return "circle";
                    case ListStyle.square:
                        return "square";
                    case ListStyle.decimal_:
                        return "decimal";
                    case ListStyle.lower_roman:
                        return "lower-roman";
                    case ListStyle.upper_roman:
                        return "upper-roman";
                    case ListStyle.lower_alpha:
                        return "lower-alpha";
                    case ListStyle.upper_alpha:
                        return "upper-alpha";
                }
            return null;
        }

        /// <summary>
        /// Strips spaces first so that "rgb(1, 2, 3)" matches the pattern. A string containing
        /// "rgb" is tried only against the rgb(r,g,b) pattern, and a failed match leaves
        /// Color.Empty. Any other string goes to ColorTranslator.FromHtml. Components above 255, as
        /// in "rgb(300,0,0)", make FromArgb throw, and every exception becomes Color.Empty.
        /// </summary>
        public static System.Drawing.Color ColorFromString(string s)
        {
            System.Drawing.Color color = System.Drawing.Color.Empty;
            if (!String.IsNullOrEmpty(s))
            {
                s = s.Replace(" ", String.Empty);
                try
                {
                    if (s.IndexOf("rgb", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        Regex rx = new(@"rgb\((?<r>\d{1,3}),(?<g>\d{1,3}),(?<b>\d{1,3})\)", RegexOptions.IgnoreCase);
                        Match match = rx.Match(s);
                        if (match.Success)
                        {
                            int r = int.Parse(match.Groups["r"].Value);
                            int g = int.Parse(match.Groups["g"].Value);
                            int b = int.Parse(match.Groups["b"].Value);
                            color = System.Drawing.Color.FromArgb(r, g, b);
                        }
                    }
                    else
                    {
                        color = System.Drawing.ColorTranslator.FromHtml(s);
                    }
                }
                catch (Exception)
                {
                    color = System.Drawing.Color.Empty;
                }
            }
            return color;
        }

        /// <summary>
        /// An empty color gives null. A known color whose lowercase name is in Htmlcolors is
        /// written as that name, so Color.Red gives "red". Every other color, including any made by
        /// FromArgb, becomes "rgb(r,g,b)" and loses its alpha value.
        /// </summary>
        public static string ColorToString(System.Drawing.Color color)
        {
            string colorStr = null;
            if (!color.IsEmpty)
            {
                if (color.IsKnownColor)
                {
                    colorStr = color.Name.ToLower();
                    foreach (string s in Htmlcolors)
                    {
                        if (s == colorStr)
                            return colorStr;
                    }
                }
                colorStr = $"rgb({color.R},{color.G},{color.B})";
            }
            return colorStr;
        }

        /// <summary>
        /// Matches one token case-insensitively; anything unrecognised becomes none.
        /// </summary>
        private static Border.Style BStyleFromString(string str)
        {
            if (CompareNoCase(str, "dotted") == 0)
                return Border.Style.dotted;
            if (CompareNoCase(str, "dashed") == 0)
                return Border.Style.dashed;
            if (CompareNoCase(str, "solid") == 0)
                return Border.Style.solid;
            if (CompareNoCase(str, "double") == 0)
                return Border.Style.double_;

            return Border.Style.none;
        }

        /// <summary>
        /// Fills a four-slot array from one to four tokens. The first token goes to slot 2, the
        /// second to slot 1, the third to slot 3 and the fourth to slot 0, and shorter forms copy
        /// values across slots. For example, "solid dashed" makes slots 2 and 3 solid and slots 0
        /// and 1 dashed. Five or more tokens leave every slot none.
        /// </summary>
        public static Border.Style[] BorderStyleFromString(string str)
        {
            if (String.IsNullOrEmpty(str))
                return null;
            // Split() without arguments keeps empty entries, so a double space counts as an extra
            // token that reads as none.
            string[] styles = str.Split();
            // Presetting every slot to none means an unmatched token count still returns a
            // complete array.
            Border.Style[] border = new Border.Style[4];
            for (int i = 0; i < 4; i++)
                border[i] = Border.Style.none;
            switch (styles.Length)
            {
                case 1:
                    border[0] = border[1] = border[2] = border[3] = BStyleFromString(styles[0]);
                    break;
                case 2:
                    border[2] = border[3] = BStyleFromString(styles[0]);
                    border[0] = border[1] = BStyleFromString(styles[1]);
                    break;
                case 3:
                    border[2] = BStyleFromString(styles[0]);
                    border[0] = border[1] = BStyleFromString(styles[1]);
                    border[3] = BStyleFromString(styles[2]);
                    break;
                case 4:
                    border[2] = BStyleFromString(styles[0]);
                    border[1] = BStyleFromString(styles[1]);
                    border[3] = BStyleFromString(styles[2]);
                    border[0] = BStyleFromString(styles[3]);
                    break;
            }
            return border;
        }

        /// <summary>
        /// Appends the name of bs to str with one space, or starts a new string when str is null,
        /// so that calls can be chained.
        /// </summary>
        private static string BStyleToString(string str, Border.Style bs)
        {
            string style = bs switch
            {
                Border.Style.dotted => "dotted",
                Border.Style.dashed => "dashed",
                Border.Style.solid => "solid",
                Border.Style.double_ => "double",
                _ => "none",
            };
            if (str == null)
                str = style;
            else
                str = str + " " + style;
            return str;
        }

        /// <summary>
        /// Writes the shortest token list that BorderStyleFromString maps back to the same array.
        /// All four slots equal gives one token; slots 0/1 and 2/3 pairing up gives two; only 0 and
        /// 1 equal gives three. Otherwise it writes four tokens in slot order 2, 1, 3, 0. Null
        /// gives null, and the array needs at least four entries.
        /// </summary>
        public static string BorderStyleToString(Border.Style[] style)
        {
            string border = null;
            if (style != null)
            {
                if (style[0] == style[1])
                {
                    if (style[2] == style[3])
                    {
                        if (style[2] == style[0])
                        {
                            //alle 4 gleich
                            border = BStyleToString(null, style[2]);
                        }
                        else
                        {
                            border = BStyleToString(null, style[2]);
                            border = BStyleToString(border, style[1]);
                        }
                    }
                    else
                    {
                        border = BStyleToString(null, style[2]);
                        border = BStyleToString(border, style[1]);
                        border = BStyleToString(border, style[3]);
                    }
                }
                else
                {
                    border = BStyleToString(null, style[2]);
                    border = BStyleToString(border, style[1]);
                    border = BStyleToString(border, style[3]);
                    border = BStyleToString(border, style[0]);
                }
            }
            return border;
        }

        /// <summary>
        /// Matches exactly and is case-sensitive. "justify" becomes AlignBlock for paragraphs and
        /// AlignJustify otherwise; unknown or empty input gives null.
        /// </summary>
        public static CellAlign? AlignFromString(string str, bool isparagraph = false)
        {
            if (!String.IsNullOrEmpty(str))
                switch (str)
                {
                    case "center":
                        return CellAlign.AlignCenter;
                    case "right":
                        return CellAlign.AlignRight;
                    case "left":
                        return CellAlign.AlignLeft;
                    case "justify":
                        return isparagraph ? CellAlign.AlignBlock : CellAlign.AlignJustify;
                    case "top":
                        return CellAlign.AlignTop;
                    case "middle":
                        return CellAlign.AlignVCenter;
                    case "bottom":
                        return CellAlign.AlignBottom;
                }
            return null;
        }

        /// <summary>
        /// CellAlign values not listed in the switch give null.
        /// </summary>
        public static string AlignToString(CellAlign? align)
        {
            if (align != null)
            {
                switch (align.Value)
                {
                    case CellAlign.AlignCenter:
                        return "center";
                    case CellAlign.AlignRight:
                        return "right";
                    case CellAlign.AlignLeft:
                        return "left";
                    case CellAlign.AlignJustify:
                        return "justify";
                    case CellAlign.AlignTop:
                        return "top";
                    case CellAlign.AlignVCenter:
                        return "middle";
                    case CellAlign.AlignBottom:
                        return "bottom";
                }
            }
            return null;
        }

        public static List<ParagraphStyle.TabStop> TabStopsFromString(string str)
        {
            // not implemented
            return null;
        }

        public static string TabStopsToString(List<ParagraphStyle.TabStop> tabstops)
        {
            // not implemented
            return null;
        }
    }
}
