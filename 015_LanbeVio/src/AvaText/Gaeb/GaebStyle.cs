/*
 * Holds string constants for CSS-style property names, followed by the keyword values those
 * properties can take. The class has no state or behavior, so code that reads or writes style
 * declarations can compare against these names instead of repeating literal text. Because they are
 * const, their values are compiled into any code that references them, so changing one here means
 * those callers must be rebuilt.
 */
namespace LanbeVio.AvaText.Gaeb
{
    public class GaebStyle
    {
        // CSS-Styles
        public const string Fontstyle = "font-style";

        /// <summary>
        /// Font size property; in CSS it accepts the size keywords from XxSmall through Smaller
        /// further down.
        /// </summary>
        public const string Fontsize = "font-size";

        public const string Textwidth = "textWidth";

        public const string Fontweight = "font-weight";

        /// <summary>
        /// Text decoration property, which in CSS accepts Linethrough, Overline, Underline or None
        /// from below.
        /// </summary>
        public const string Textdecoration = "text-decoration";

        public const string Color = "color";

        public const string Background = "background";

        /// <summary>
        /// Vertical alignment property, for which CSS accepts keywords such as Top, Middle, Sub and
        /// Super below.
        /// </summary>
        public const string Vertalign = "vertical-align";

        public const string Textalign = "text-align";

        public const string Fontfamily = "font-family";

        public const string Width = "width";

        public const string Marginleft = "margin-left";

        public const string Marginright = "margin-right";

        public const string Margintop = "margin-top";

        public const string Marginbottom = "margin-bottom";

        /// <summary>
        /// List style property, whose CSS marker keywords include Disc, Circle, Square, Decimal and
        /// the roman and alpha variants below.
        /// </summary>
        public const string Liststyle = "list-style";

        public const string Border = "border";

        public const string Borderleft = "border-left";

        public const string Borderright = "border-right";

        public const string Bordertop = "border-top";

        public const string Borderbottom = "border-bottom";

        public const string Borderstyle = "border-style";

        public const string Align = "align";

        public const string Lineheight = "line-height";

        public const string Textindent = "text-indent";

        public const string Tabstops = "tab-stops";

        public const string Tabinterval = "tab-interval";

        public const string Tabcount = "mso-tab-count";

        /// <summary>
        /// Value keywords begin here; in CSS, Normal is valid for both font-style and font-weight.
        /// </summary>
        public const string Normal = "normal";

        public const string Italic = "italic";

        public const string Bold = "bold";

        public const string XxSmall = "xx-small";

        public const string XSmall = "x-small";

        public const string Small = "small";

        public const string Medium = "medium";

        public const string Large = "large";

        public const string XLarge = "x-large";

        public const string XxLarge = "xx-large";

        public const string Smaller = "smaller";

        public const string Linethrough = "line-through";

        public const string Overline = "overline";

        public const string Underline = "underline";

        public const string None = "none";

        public const string Top = "top";

        public const string Middle = "middle";

        public const string Sub = "sub";

        public const string Super = "super";

        public const string Left = "left";

        public const string Center = "center";

        public const string Right = "right";

        public const string Justify = "justify";

        public const string Disc = "disc";

        public const string Circle = "circle";

        public const string Square = "square";

        public const string Decimal = "decimal";

        public const string LowerRoman = "lower-roman";

        public const string UpperRoman = "upper-roman";

        public const string LowerAlpha = "lower-alpha";

        public const string UpperAlpha = "upper-alpha";

        public const string Bar = "bar";

        public const string Blank = "blank";

        public const string Lined = "lined";
    }
}
