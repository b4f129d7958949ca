/*
 * Defines value types for character and box formatting, with conversions to and from short
 * CSS-like strings. FontFormat packs eight optional on/off flags into bit pairs of one uint.
 * FontSize and FormatLength each hold a number with a size keyword or unit and parse text into it.
 * Margin and Border group four optional sides, and FontStyle bundles a FontFormat with a size, a
 * family and two colors. Where a type has Unite, it overlays only the values the other instance
 * has set. Difference and Inherit remove values, so that only what differs from the other instance
 * or what carries over remains.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using LanbeVio.DataTypes;

namespace LanbeVio.AvaText;



#region === FontFormat tristate ===


/// <summary>
/// A tristate structure representing the optional character formatting props.
///  The enum values directly operate with the integral field UInt32 dword.
///  If the i-th bit pair in the field is 00, the boolean value behind the i-th enum
///  value is undefined - NULL. Other two states are 01 == false, 10 == true.
/// </summary>
public struct FontFormat
{
    /// <summary>
    /// Only the low sixteen bits are used, two per Format value at the offsets below, so the upper
    /// sixteen bits stay zero.
    /// </summary>
    private uint dword;
    /// <summary>
    /// Any copy taken from Empty starts with every flag undefined, and FromString builds its result
    /// from such a copy.
    /// </summary>
    public static FontFormat Empty = new() { dword = 0 };

    // operations with the integral field - are private
    private const int shiftItalic = 0; // Italic == Bits[0 - 1]
    private const int shiftBold = 2; // Bold == Bits[2 - 3]
    private const int shiftMonospaced = 4; // Monospaced == Bits[4 - 5]
    private const int shiftOverline = 6; // Overline == Bits[6 - 7]
    private const int shiftUnderline = 8; // Underline == Bits[8 - 9]
    private const int shiftStrikethrough = 10; // Striketrough == Bits[10 - 11]
    private const int shiftSuperscript = 12; // Superscript == Bits[12 - 13]
    private const int shiftSubscript = 14; // Subscript == Bits[14 - 15]

    /// <summary>
    /// Constructor of a FontFormat from a Zeichenformat
    /// </summary>
    /// <param name="zf"></param>
    public FontFormat(Zeichenformat zf)
    {
        // Flags absent from zf stay undefined rather than false. For example, EFett|EKursiv makes
        // Bold and Italic true and leaves the other six flags null.
        dword = 0;
        if ((zf & Zeichenformat.EFett) != 0)
        {
            Set(Format.Bold, true);
        }

        if ((zf & Zeichenformat.EKursiv) != 0)
        {
            Set(Format.Italic, true);
        }

        if ((zf & Zeichenformat.EUnterstrich) != 0)
        {
            Set(Format.Underline, true);
        }

        if ((zf & Zeichenformat.EHochgestellt) != 0)
        {
            Set(Format.Superscript, true);
        }

        if ((zf & Zeichenformat.ETiefgestellt) != 0)
        {
            Set(Format.Subscript, true);
        }

        if ((zf & Zeichenformat.EMonospaced) != 0)
        {
            Set(Format.Monospaced, true);
        }

        if ((zf & Zeichenformat.EUeberstrich) != 0)
        {
            Set(Format.Overline, true);
        }

        if ((zf & Zeichenformat.EDurchgestrichen) != 0)
        {
            Set(Format.Strikethrough, true);
        }
    }

    public void SetEmpty()
    {
        dword = 0;
    }

    public bool IsEmpty()
    {
        return dword == 0;
    }

    /// <summary>
    /// Maps a flag to the offset of its bit pair, and any value outside the enum falls back to
    /// offset 0, which is the Italic pair.
    /// </summary>
    private static int GetShift(Format form)
    {
        int shift;

        switch (form)
        {
            case Format.Italic:
                shift = shiftItalic;
                break;
            case Format.Bold:
                shift = shiftBold;
                break;
            case Format.Monospaced:
                shift = shiftMonospaced;
                break;
            case Format.Overline:
                shift = shiftOverline;
                break;
            case Format.Underline:
                shift = shiftUnderline;
                break;
            case Format.Strikethrough:
                shift = shiftStrikethrough;
                break;
            case Format.Superscript:
                shift = shiftSuperscript;
                break;
            case Format.Subscript:
                shift = shiftSubscript;
                break;
            default:
                shift = 0;
                break;
        }

        return shift;
    }

    /// <summary>
    /// Sets the optional boolean value for the given format flag
    /// </summary>
    /// <param name="form"></param>
    /// <param name="set"></param>
    public void Set(Format form, bool set = true)
    {
        uint pair = set ? 2U : 1U; // sets the 10-pair (true) or the 01-pair (false) of the i-th format
        int shift;

        // Example: Set(Format.Bold, false) gives shift 2. It clears bits 2-3 and then ors in 1 <<
        // 2, so the pair reads 01 and Get(Bold) returns false.
        shift = GetShift(form);
        dword &= ~(3u << shift); // First clears the two bits
        dword |= pair << GetShift(form); // Then sets the status to the field
    }

    /// <summary>
    /// Returns the boolean flag, if it is undefined, it returns null
    /// </summary>
    /// <param name="form"></param>
    /// <returns></returns>
    public bool? Get(Format form)
    {
        /* Shift val to position into <0, 1, 2>. Return null when 0, false when 1, true when 2. */
        uint val = dword >> GetShift(form);
        // The mask keeps only the requested pair, because the shift leaves the higher flags above
        // it. Example: dword 0x24 (Monospaced true, Bold false) shifted by 2 gives 9, which masks
        // to 1, so Get(Bold) is false.
        val &= 3;
        if (val == 0)
        {
            return null;
        }

        // A pair of 11, which Set never writes, also reads as true here.
        return val == 1 ? false : true;
    }

    /// <summary>
    /// Clears (sets undefined) the flag
    /// </summary>
    /// <param name="form"></param>
    public void Clear(Format form) // Sets the flag to undefined - thus the clear
    {
        int shift = GetShift(form);
        dword &= ~(3u << shift);
    }

    /// <summary>
    /// Returns true, when the flag is defined and true, false otherwise
    /// </summary>
    /// <param name="form"></param>
    /// <returns></returns>
    public bool IsSet(Format form)
    {
        // Undefined and false both give false here, so only Get can tell those two states apart.
        bool? val = Get(form);
        return val != null && (bool)val == true;
    }

    /// <summary>
    /// Maps back only the true flags. False and undefined flags both leave their Zeichenformat bit
    /// clear, so the tristate is lost.
    /// </summary>
    public Zeichenformat ToZeichenformat()
    {
        Zeichenformat ret = Zeichenformat.ENone;
        if (IsSet(Format.Bold)) { ret |= Zeichenformat.EFett; }
        if (IsSet(Format.Italic)) { ret |= Zeichenformat.EKursiv; }
        if (IsSet(Format.Underline)) { ret |= Zeichenformat.EUnterstrich; }
        if (IsSet(Format.Superscript)) { ret |= Zeichenformat.EHochgestellt; }
        if (IsSet(Format.Subscript)) { ret |= Zeichenformat.ETiefgestellt; }
        if (IsSet(Format.Monospaced)) { ret |= Zeichenformat.EMonospaced; }
        if (IsSet(Format.Overline)) { ret |= Zeichenformat.EUeberstrich; }
        if (IsSet(Format.Strikethrough)) { ret |= Zeichenformat.EDurchgestrichen; }

        return ret;
    }

    /// <summary>
    /// Copies one flag from other only when other defines it. An explicit false in other therefore
    /// overrides a true here, while an undefined flag in other changes nothing.
    /// </summary>
    private void TestUnite(FontFormat other, Format form)
    {
        var otherform = other.Get(form);
        if (otherform != null)
        {
            Set(form, (bool)otherform);
        }
    }

    /// <summary>
    /// Example: this is "b -i" and other is "i u", so after Unite this reads "i b u".
    /// </summary>
    public void Unite(FontFormat other)
    {
        TestUnite(other, Format.Italic);
        TestUnite(other, Format.Bold);
        TestUnite(other, Format.Monospaced);
        TestUnite(other, Format.Overline);
        TestUnite(other, Format.Underline);
        TestUnite(other, Format.Strikethrough);
        TestUnite(other, Format.Superscript);
        TestUnite(other, Format.Subscript);
    }

    /// <summary>
    /// Clears the flag whenever both sides are in the same state, including both undefined, so a
    /// flag that differs keeps this side's value.
    /// </summary>
    private void TestDifference(FontFormat other, Format form)
    {
        var style = Get(form);
        var otherform = other.Get(form);

        if (style == otherform)
        {
            Clear(form);
        }
    }

    /// <summary>
    /// Example: this is "b i" and other is "b -i", so the result is "i": Bold matches and is
    /// cleared, while Italic differs and stays.
    /// </summary>
    public void Difference(FontFormat other)
    {
        TestDifference(other, Format.Italic);
        TestDifference(other, Format.Bold);
        TestDifference(other, Format.Monospaced);
        TestDifference(other, Format.Overline);
        TestDifference(other, Format.Underline);
        TestDifference(other, Format.Strikethrough);
        TestDifference(other, Format.Superscript);
        TestDifference(other, Format.Subscript);
    }

    private void TestInherit(Format form)
    {
        // Clear all tags that are not set to true
        if (!IsSet(form))
        {
            Clear(form);
        }
    }

    /// <summary>
    /// Afterwards only flags set to true remain, and explicit false flags become undefined, so "b
    /// -i" turns into "b".
    /// </summary>
    public void Inherit()
    {
        TestInherit(Format.Italic);
        TestInherit(Format.Bold);
        TestInherit(Format.Monospaced);
        TestInherit(Format.Overline);
        TestInherit(Format.Underline);
        TestInherit(Format.Strikethrough);
        TestInherit(Format.Superscript);
        TestInherit(Format.Subscript);
    }

    /// <summary>
    /// An undefined flag appends nothing. A false flag is written with a leading '-', and a space
    /// separates it from any text already in sb.
    /// </summary>
    public void ToStringHelper(StringBuilder sb, Format form, string tag)
    {
        var bs = Get(form);
        if (bs != null)
        {
            if (sb.Length != 0) sb.Append(' ');
            if (bs == false) sb.Append('-');
            sb.Append(tag);
        }
    }

    /// <summary>
    /// Encodes fontformat struct to string using space-separated tags
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        // Tags come out in this fixed order, whatever order they were set in. For example, Bold
        // false with Superscript true gives "-b sup", and a struct with no flags defined gives an
        // empty string.
        StringBuilder sb = new();
        ToStringHelper(sb, Format.Italic, "i");
        ToStringHelper(sb, Format.Bold, "b");
        ToStringHelper(sb, Format.Monospaced, "tt");
        ToStringHelper(sb, Format.Overline, "o");
        ToStringHelper(sb, Format.Underline, "u");
        ToStringHelper(sb, Format.Strikethrough, "s");
        ToStringHelper(sb, Format.Superscript, "sup");
        ToStringHelper(sb, Format.Subscript, "sub");

        return sb.ToString();
    }

    /// <summary>
    /// Decodes the string of space-separated tags to the fontformat object
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static FontFormat FromString(string? s)
    {
        // ff is a struct copy of Empty, so the Set calls below change only ff.
        FontFormat ff = Empty;
        if (!string.IsNullOrEmpty(s))
        {
            // Splitting on single spaces leaves empty pieces where spaces repeat, and those are
            // skipped below. A later tag for the same flag overwrites an earlier one, so "b -b"
            // ends with Bold false.
            foreach (string? tag in s.Split(' ').Select(p => p.Trim()).ToList())
            {
                if (!string.IsNullOrEmpty(tag))
                {
                    string t = tag.ToLower();
                    // A leading '-' marks the flag false. A lone "-" leaves t empty and is
                    // skipped, tags are matched after lowering, so "B" sets Bold, and unknown tags
                    // fall through the switch without effect.
                    bool bOn = tag[0] != '-';
                    if (!bOn)
                    {
                        t = t[1..];
                    }

                    if (!string.IsNullOrEmpty(t))
                    {
                        switch (t)
                        {
                            case "i":
                                ff.Set(Format.Italic, bOn);
                                break;
                            case "b":
                                ff.Set(Format.Bold, bOn);
                                break;
                            case "u":
                                ff.Set(Format.Underline, bOn);
                                break;
                            case "sup":
                                ff.Set(Format.Superscript, bOn);
                                break;
                            case "sub":
                                ff.Set(Format.Subscript, bOn);
                                break;
                            case "tt":
                                ff.Set(Format.Monospaced, bOn);
                                break;
                            case "o":
                                ff.Set(Format.Overline, bOn);
                                break;
                            case "s":
                                ff.Set(Format.Strikethrough, bOn);
                                break;

                        }
                    }
                }
            }
        }

        return ff;
    }

    /// <summary>
    /// Returns null instead of an empty string when no flag is defined.
    /// </summary>
    public static string? ToString(FontFormat ff)
    {
        string? s = null;
        if (!ff.IsEmpty()) s = ff.ToString();

        return s;
    }

    public enum Format
    {
        Italic,
        Bold,
        Monospaced,
        Overline,
        Underline,
        Strikethrough,
        Superscript,
        Subscript
    }
}
#endregion

#region === FontSize ===

/// <summary>
/// Holds either a size keyword in SizeType with Value 0, or SizeType pointsize with the size in
/// points in Value. default(FontSize) is pointsize 0, which ToString treats as no size.
/// </summary>
public struct FontSize
{
    public decimal Value;
    public Type SizeType;

    public enum Type
    {
        pointsize,
        xx_small,
        x_small,
        small,
        medium,
        large,
        x_large,
        xx_large,
        smaller
    }

    public FontSize(Type a)
    {
        Value = 0;
        SizeType = a;
    }

    public FontSize(decimal ptsize)
    {
        SizeType = Type.pointsize;
        Value = ptsize;
    }

    /// <summary>
    /// Compares Value as well as SizeType. The keyword constructor always stores 0, so sizes built
    /// with it match on SizeType alone.
    /// </summary>
    public bool Equals(FontSize other)
    {
        return Value == other.Value && SizeType == other.SizeType;
    }

    public override bool Equals(object? obj)
    {
        if (obj == null)
        {
            return false;
        }

        return obj is FontSize && Equals((FontSize)obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // Multiplying by 397 spreads the Value hash before the enum is mixed in, and unchecked
            // lets the product wrap instead of throwing in a checked build.
            return (Value.GetHashCode() * 397) ^ (int)SizeType;
        }
    }

    public static bool operator ==(FontSize o1, FontSize o2)
    {
        return o1.Equals(o2);
    }

    public static bool operator !=(FontSize o1, FontSize o2)
    {
        return !o1.Equals(o2);
    }

    public static FontSize? FromString(string? s)
    {
        if (!string.IsNullOrEmpty(s))
        {
            // Lowering first makes the keyword match case-insensitive. Any other text has to parse
            // as a FormatLength given in points.
            s = s.ToLower();
            switch (s)
            {
                case "xx-small":
                    return new FontSize(Type.xx_small);
                case "x-small":
                    return new FontSize(Type.x_small);
                case "small":
                    return new FontSize(Type.small);
                case "medium":
                    return new FontSize(Type.medium);
                case "large":
                    return new FontSize(Type.large);
                case "x-large":
                    return new FontSize(Type.x_large);
                case "xx-large":
                    return new FontSize(Type.xx_large);
                case "smaller":
                    return new FontSize(Type.smaller);
                default:
                {
                    // Only a nonzero length with unit pt is accepted. "12pt" gives pointsize 12,
                    // while "12", "12px" and "0pt" all reach the break and return null.
                    var val = FormatLength.FromString(s);
                    if (!FormatLength.IsNullOrEmpty(val))
                    {
                        if (val != null && val.Value.Unit == FormatLength.Units.pt)
                        {
                            return new FontSize((decimal)val.Value.Value);
                        }
                    }
                }
                    break;
            }
        }

        return null;
    }

    public static string? ToString(FontSize? fs)
    {
        if (fs != null)
        {
            // Keywords are written with hyphens, the same spelling FromString accepts, so keyword
            // sizes round-trip. A point size of 12 gives "12pt".
            switch (fs.Value.SizeType)
            {
                case Type.xx_small:
                    return "xx-small";
                case Type.x_small:
                    return "x-small";
                case Type.small:
                    return "small";
                case Type.medium:
                    return "medium";
                case Type.large:
                    return "large";
                case Type.x_large:
                    return "x-large";
                case Type.xx_large:
                    return "xx-large";
                case Type.smaller:
                    return "smaller";
                case Type.pointsize:
                {
                    if (fs.Value.Value != 0) // All other types will be NULL string
                        return $"{fs.Value.Value}pt";
                    // A point size of 0 breaks out here and yields null.
                    break;
                }
            }
        }

        return null;
    }
}
#endregion

#region === FormatLength ===


/// <summary>
/// Holds a decimal value with an optional unit. A Value of 0 counts as no length, both in
/// IsNullOrEmpty and in the static ToString.
/// </summary>
public struct FormatLength
{
    public decimal Value;
    public Units Unit;

    public enum Units
    {
        none,
        cm,
        mm,
        inch,
        pt,
        pc,
        px,
        percent
    }

    public FormatLength(decimal val, Units u = Units.none)
    {
        Value = val;
        Unit = u;
    }

    public bool Equals(FormatLength other)
    {
        return Value == other.Value && Unit == other.Unit;
    }

    public override bool Equals(object? obj)
    {
        if (obj == null)
        {
            return false;
        }

        return obj is FormatLength && Equals((FormatLength)obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            return (Value.GetHashCode() * 397) ^ (int)Unit;
        }
    }

    public static bool operator ==(FormatLength o1, FormatLength o2)
    {
        return o1.Equals(o2);
    }

    public static bool operator !=(FormatLength o1, FormatLength o2)
    {
        return !o1.Equals(o2);
    }

    /// <summary>
    /// Zero counts as empty whatever the unit, so 0cm is treated the same as a null length.
    /// </summary>
    public static bool IsNullOrEmpty(FormatLength? len)
    {
        return len == null || len.Value.Value == 0;
    }

    /// <summary>
    /// Returns the value only when the length carries exactly unit u. A different unit or null
    /// gives 0, so 5mm asked for in cm gives 0.
    /// </summary>
    public static decimal GetValueUnit(FormatLength? len, Units u)
    {
        if (len != null && len.Value.Unit == u)
        {
            return len.Value.Value;
        }

        return 0;
    }

    /// <summary>
    /// Matching is case-insensitive and "in" selects inch. An unknown or empty suffix keeps none,
    /// so it never causes an error.
    /// </summary>
    private static Units UnitFromString(string? s)
    {
        var res = Units.none;
        if (!string.IsNullOrEmpty(s))
        {
            res = s.ToLower() switch
            {
                "cm" => Units.cm,
                "mm" => Units.mm,
                "in" => Units.inch,
                "pt" => Units.pt,
                "pc" => Units.pc,
                "px" => Units.px,
                "%" => Units.percent,
                _ => res
            };
        }

        return res;
    }

    private static string? UnitToString(Units u)
    {
        return u switch
        {
            Units.none => null,
            Units.cm => "cm",
            Units.mm => "mm",
            Units.inch => "in",
            Units.pt => "pt",
            Units.pc => "pc",
            Units.px => "px",
            Units.percent => "%",
            _ => null
        };
    }

    public static FormatLength? FromString(string? s)
    {
        if (!string.IsNullOrEmpty(s))
        {
            // All spaces are removed first, so "1.5 cm" parses the same as "1.5cm".
            s = Regex.Replace(s, " ", "");
            // Group 1 is an unsigned number with an optional fraction, and group 3 is the rest,
            // read as the unit. A leading sign or a bare ".5" does not match and gives null, while
            // "12xyz" gives 12 with unit none.
            var m = Regex.Match(s, @"^([0-9]+([.][0-9]+)?)(.*)$");
            // InvariantCulture makes '.' the decimal separator, whatever the current culture is.
            if (m.Success && m.Groups.Count == 4 &&
                decimal.TryParse(m.Groups[1].Value, System.Globalization.NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture, out decimal val))
            {
                var u = UnitFromString(m.Groups[3].Value);
                return new FormatLength(val, u);
            }
        }

        return null;
    }

    public static string? ToString(FormatLength? len, Units defaultunit = Units.none)
    {
        string? res = null;
        if (!IsNullOrEmpty(len))
        {
            var u = len.Value.Unit;
            // A unit equal to defaultunit is left out, so 12pt with defaultunit pt is written as
            // "12". A zero or null length returns null before this point.
            if (u == defaultunit)
            {
                u = Units.none;
            }

            var s = UnitToString(u) ?? "";
            res = $"{len.Value.Value}{s}";
        }

        return res;
    }

    /// <summary>
    /// Passes defaultunit none, so any set unit is always written, and a zero value gives null.
    /// </summary>
    public override string ToString()
    {
        return ToString(this);
    }
}
#endregion

#region === MarginRec ===


/// <summary>
/// Holds four optional side lengths, where null means not set, and Unite relies on that.
/// </summary>
public struct Margin
{
    public FormatLength? left;
    public FormatLength? right;
    public FormatLength? top;
    public FormatLength? bottom;

    /// <summary>
    /// True when the margin is null, or when every side is null or zero.
    /// </summary>
    public static bool IsNullOrEmpty(Margin? m)
    {
        return m == null ||
               FormatLength.IsNullOrEmpty(m.Value.left) &&
               FormatLength.IsNullOrEmpty(m.Value.right) &&
               FormatLength.IsNullOrEmpty(m.Value.top) &&
               FormatLength.IsNullOrEmpty(m.Value.bottom);
    }
    /// <summary>
    /// Each side that other sets replaces this side, even when other's value is 0. Null sides in
    /// other leave this margin's sides unchanged.
    /// </summary>
    public void Unite(Margin? other)
    {
        if (other != null)
        {
            if (other.Value.left != null) left = other.Value.left;
            if (other.Value.right != null) right = other.Value.right;
            if (other.Value.top != null) top = other.Value.top;
            if (other.Value.bottom != null) bottom = other.Value.bottom;
        }
    }
}
#endregion

#region === Border ===

/// <summary>
/// Holds optional widths per side, which ToCssValueString writes in px, plus one Style per side in
/// an array indexed by iLeft to iBottom.
/// </summary>
public struct Border
{
    public enum Style
    {
        none,
        dotted,
        dashed,
        solid,
        double_,
    }

    /// <summary>
    /// These indexes select both a side's width in ToCssValueString and its entry in style.
    /// </summary>
    public const int iLeft = 0;
    public const int iRight = 1;
    public const int iTop = 2;
    public const int iBottom = 3;
    /// <summary>The directions under the names the writers use.</summary>
    public static class Side
    {
        public const int Left = iLeft, Right = iRight, Top = iTop, Bottom = iBottom;
    }
    public int? left;
    public int? right;
    public int? top;

    public int? bottom;

    /// <summary>
    /// default(Border) skips the parameterless constructor and leaves style null. The methods below
    /// therefore replace a null array with four solid styles before indexing it.
    /// </summary>
    public Style[] style;

    public Border()
    {
        left = null;
        right = null;
        top = null;
        bottom = null;
        style = new Style[] { Style.solid, Style.solid, Style.solid, Style.solid };
    }

    /// <summary>
    /// A non-null style array in other replaces this array as a whole, taking the reference rather
    /// than its elements. Widths are taken over side by side, only where other sets them.
    /// </summary>
    public void Unite(Border? other)
    {
        if (other != null)
        {
            if (other.Value.style != null)
            {
                style = other.Value.style;
            }
            if (other.Value.left != null) left = other.Value.left;
            if (other.Value.right != null) right = other.Value.right;
            if (other.Value.top != null) top = other.Value.top;
            if (other.Value.bottom != null) bottom = other.Value.bottom;
        }
    }

    /// <summary>
    /// Returns the common width when all four sides match, and null otherwise. Four null sides also
    /// give null. For example, 1,1,1,1 gives 1, while 1,1,2,1 gives null.
    /// </summary>
    public int? AllEqual()
    {
        if (left == right && left == top && left == bottom)
        {
            return left;
        }

        return null;
    }

    /// <summary>
    /// returns the string representation of a single border according to CSS specification:
    ///  border: <border-width> || <border-style> || <border-color>
    /// <param name="direction">direction flag: 0 = left, 1 = right, 2 = top, 3 = bottom</param>
    /// <param name="color">color string</param>
    /// <returns> string <border-width>px <border-style> <color>
    /// return empty string when the length of the border in given direction is null (not set)
    /// </returns>
    public string ToCssValueString(int direction, string? color = null)
    {
        // A negative direction passes this check, but it hits the switch default, so its length is
        // 0 and the result is "".
        if (direction > iBottom)
        {
            return "";
        }

        int length = direction switch
        {
            iLeft => left ?? 0,
            iRight => right ?? 0,
            iTop => top ?? 0,
            iBottom => bottom ?? 0,
            _ => 0
        };

        // An unset or zero width returns "" before the style is looked at.
        if (length == 0) return "";
        if (style == null)
        {
            style = new Style[] { Style.solid, Style.solid, Style.solid, Style.solid };
        }

        // Style.none has no CSS name, so a side with that style also yields "".
        var stylestr = GetStyleString(style[direction]);

        if (string.IsNullOrEmpty(stylestr))
        {
            return "";
        }

        // Example: left is 2 with style solid and color "red", which gives "2px solid red".
        // Without a color, the string ends after the style.
        StringBuilder r = new();

        r.Append(length);
        r.Append("px ");
        r.Append(stylestr);
        if (!string.IsNullOrEmpty(color))
        {
            r.Append(' ');
            r.Append(color);
        }

        return r.ToString();
    }

    public string GetStyleString(int direction)
    {
        // Requires at least one positive width. With no border on any side, every direction gives
        // "" whatever the style array holds.
        if (!HasBorder() || direction > iBottom) return "";
        if (style == null)
        {
            style = new Style[] { Style.solid, Style.solid, Style.solid, Style.solid };
        }

        return GetStyleString(style[direction]);
    }

    private static string GetStyleString(Style styleD)
    {
        return styleD switch
        {
            Style.dotted => "dotted",
            Style.dashed => "dashed",
            Style.solid => "solid",
            Style.double_ => "double",
            _ => ""
        };
    }

    public bool HasBorder()
    {
        // Comparisons on int? are false for null, so only sides with a width above 0 count.
        return left > 0 || right > 0 || top > 0 || bottom > 0;
    }

    /// <summary>
    /// Only null widths count as empty. A border with left set to 0 is not empty here, even though
    /// HasBorder returns false for it.
    /// </summary>
    public static bool IsEmpty(Border? b)
    {
        if (b != null)
        {
            return !(b.Value.left != null || b.Value.right != null ||
                b.Value.top != null || b.Value.bottom != null);
        }

        return true;
    }
}
#endregion

#region === FontStyle object ===

/// <summary>
/// In this class, Color.Empty, a null size or family, and undefined format flags all mean a value
/// is not set. Unite, Difference and IsEmpty rely on that.
/// </summary>
public class FontStyle(FontFormat ff)
{
    public FontFormat fontformat = ff;
    public FontSize? fontsize = null;
    public string? fontfamily = null;
    public Color color = Color.Empty;
    public Color background = Color.Empty;

    public FontStyle() : this(new FontFormat(Zeichenformat.ENone))
    {
    }

    /// <summary>
    /// fontformat and fontsize are structs and copy by value, so changing them on the copy leaves
    /// other as it was.
    /// </summary>
    public FontStyle(FontStyle other)
        : this()
    {
        fontformat = other.fontformat;
        fontsize = other.fontsize;
        fontfamily = other.fontfamily;
        color = other.color;
        background = other.background;
    }

    /// <summary>
    /// Drops what does not carry over: every format flag that is not true, and the background.
    /// Derived classes can override this to clear more.
    /// </summary>
    protected virtual void ClearNotInherited()
    {
        fontformat.Inherit();
        background = Color.Empty;
    }

    /// <summary>
    /// Works on a copy and leaves this object unchanged. Returns null when nothing inheritable
    /// remains, for example for a style that has only a background.
    /// </summary>
    public FontStyle? Inherit()
    {
        FontStyle? other = new(this);
        other.ClearNotInherited();
        if (other.IsEmpty())
        {
            other = null;
        }

        return other;
    }

    public virtual bool IsEmpty()
    {
        return fontformat.IsEmpty() && fontsize == null && string.IsNullOrEmpty(fontfamily) &&
               color.IsEmpty && background.IsEmpty;
    }

    public static bool IsEmpty(FontStyle? fs)
    {
        return (fs == null || fs.IsEmpty());
    }

    public static FontStyle? Copy(FontStyle? style, bool testempty = true)
    {
        // A null style always gives null. With testempty false, an empty style is still copied.
        if (style == null || (testempty && style.IsEmpty())) return null;
        return new FontStyle(style);
    }

    /// <summary>
    /// Values set in other overwrite those in style. Unset values and undefined format flags in
    /// other leave style's values as they are.
    /// </summary>
    public static void Unite(FontStyle style, FontStyle? other)
    {
        if (other != null)
        {
            // fontformat is a field, not a property, so Unite changes the struct stored in style
            // rather than a temporary copy.
            style.fontformat.Unite(other.fontformat);
            if (other.fontsize != null) style.fontsize = other.fontsize;
            if (!string.IsNullOrEmpty(other.fontfamily)) style.fontfamily = other.fontfamily;
            if (!other.color.IsEmpty) style.color = other.color;
            if (!other.background.IsEmpty) style.background = other.background;
        }
    }

    /// <summary>
    /// Removes from style every value equal to other's, so only what differs remains, and values
    /// that are already unset stay unset.
    /// </summary>
    public static void Difference(FontStyle style, FontStyle? other)
    {
        if (other != null)
        {
            style.fontformat.Difference(other.fontformat);
            // The lifted == treats two null sizes as equal, which sets null again and leaves it
            // unchanged.
            if (style.fontsize == other.fontsize) style.fontsize = null;
            // The family is cleared when Helper.CompareNoCase returns 0 for the two names.
            if (Helper.CompareNoCase(style.fontfamily, other.fontfamily) == 0) style.fontfamily = null;
            if (style.color == other.color) style.color = Color.Empty;
            if (style.background == other.background) style.background = Color.Empty;
        }
    }
}
#endregion
