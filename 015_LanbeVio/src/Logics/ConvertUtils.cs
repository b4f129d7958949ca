using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using LanbeVio.Config.Output;
using LanbeVio.AvaText;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics.Parser;

namespace LanbeVio.Logics;

/// <summary>
/// Conversions between the program's numbers, texts, paths and pictures and their string forms.
/// Numbers are shown with the German separators of a <see cref="NumberFormatParams"/>; the
/// internal form (files) uses a dot and no groups.
/// </summary>
public static class ConvertUtils
{
    private static readonly Regex XmlInvalidChars = new(@"[^\x09\x0A\x0D\x20-\uD7FF\uE000-\uFFFD]");
    private static readonly Regex ConsecutiveBr = new(@"(<br\s*/?>\s*){2,}", RegexOptions.IgnoreCase);
    private static readonly Regex Digits = new(@"\d+");

    #region numbers

    /// <param name="digits">Decimal places; null takes those of <paramref name="nfp"/>.</param>
    public static string DecimalToString(this decimal value, NumberFormatParams nfp, int? digits)
    {
        nfp ??= NumberFormatParams.DefaultMengenParams();
        int d = digits ?? nfp.DecimalDigits;
        var nfi = new NumberFormatInfo
        {
            NumberDecimalSeparator = string.IsNullOrEmpty(nfp.DecimalSeparator) ? "." : nfp.DecimalSeparator,
            NumberGroupSeparator = nfp.GroupSeparator ?? "",
            NumberGroupSizes = string.IsNullOrEmpty(nfp.GroupSeparator) ? [0] : [3],
            NumberDecimalDigits = Math.Max(0, d)
        };
        var s = Math.Round(value, Math.Max(0, d), MidpointRounding.AwayFromZero).ToString("N", nfi);
        // An empty decimal separator gives the digits without a point (the reader knows their count).
        return string.IsNullOrEmpty(nfp.DecimalSeparator) && d > 0 ? s.Replace(".", "") : s;
    }

    public static string DecimalToString(this decimal value, NumberFormatParams nfp) => DecimalToString(value, nfp, nfp?.DecimalDigits ?? 2);

    public static string DecimalToString(this decimal value, int digits) => DecimalToString(value, NumberFormatParams.DefaultMengenParams(), digits);

    public static string DecimalToString(this decimal value) => DecimalToString(value, NumberFormatParams.DefaultMengenParams(), 2);

    /// <summary>A value that may be missing (e.g. a percentage without reference): empty when missing.</summary>
    public static string DecimalToString(this decimal? value, NumberFormatParams nfp, int? digits = null) =>
        value.HasValue ? DecimalToString(value.Value, nfp, digits) : "";

    /// <summary>
    /// Reads a number as the user types it: comma or dot as decimal separator, dots, spaces and
    /// apostrophes as groups. An empty or unreadable text gives 0 and <paramref name="success"/> false.
    /// </summary>
    public static decimal StringToDecimal(this string s, out bool success, NumberFormatParams nfp = null)
    {
        success = false;
        if (string.IsNullOrWhiteSpace(s)) return 0;
        var t = s.Trim().Replace("\u00A0", "").Replace(" ", "").Replace("'", "");
        if (nfp != null && !string.IsNullOrWhiteSpace(nfp.GroupSeparator) && nfp.GroupSeparator != nfp.DecimalSeparator)
            t = t.Replace(nfp.GroupSeparator.Trim(), "");
        var lastComma = t.LastIndexOf(',');
        var lastDot = t.LastIndexOf('.');
        if (lastComma >= 0 && lastDot >= 0)
        {
            // the later one of the two is the decimal separator
            t = lastComma > lastDot ? t.Replace(".", "").Replace(',', '.') : t.Replace(",", "");
        }
        else if (lastComma >= 0)
        {
            t = t.Replace(',', '.');
        }
        success = decimal.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out var d);
        return success ? d : 0;
    }

    public static decimal StringToDecimal(this string s) => StringToDecimal(s, out _);

    /// <summary>
    /// Reads a number written in the internal form (dot as decimal separator).
    /// </summary>
    public static decimal StringToDecimalInternal(this string s, NumberFormatParams nfp = null)
    {
        if (string.IsNullOrWhiteSpace(s)) return 0;
        return decimal.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : StringToDecimal(s, out _, nfp);
    }

    public static double StringToDouble(this string s) => (double)StringToDecimal(s, out _);

    public static int StringToInt(this string s, out bool success)
    {
        success = int.TryParse(s?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var i);
        return success ? i : 0;
    }

    public static int StringToInt(this string s) => StringToInt(s, out _);

    /// <summary>An integer as the user types it (groups allowed); 0 when unreadable.</summary>
    public static int StringToInt(this string s, NumberFormatParams nfp) => (int)Math.Truncate(StringToDecimal(s, out _, nfp));

    public static decimal DoubleToDecimal(this double d)
    {
        if (double.IsNaN(d) || double.IsInfinity(d)) return 0;
        if (d >= (double)decimal.MaxValue) return decimal.MaxValue;
        if (d <= (double)decimal.MinValue) return decimal.MinValue;
        return (decimal)d;
    }

    /// <summary>
    /// The first run of digits in a text such as "Column12" (12); 0 when there is none.
    /// </summary>
    public static int GetNumberFromMixedString(this string s)
    {
        var m = Digits.Match(s ?? "");
        return m.Success && int.TryParse(m.Value, out var i) ? i : 0;
    }

    /// <summary>
    /// The number written with subscript digits (₁, ₂, …), as used in formula labels.
    /// </summary>
    public static string SubScriptStringFromNumber(int number)
    {
        var sb = new StringBuilder();
        foreach (var c in number.ToString(CultureInfo.InvariantCulture))
            sb.Append(c == '-' ? '\u208B' : (char)('\u2080' + (c - '0')));
        return sb.ToString();
    }

    /// <summary>
    /// 1 → "A", 26 → "Z", 27 → "AA", as spreadsheets name their columns.
    /// </summary>
    public static string CapitalLetterFromNumber(int number)
    {
        var s = "";
        while (number > 0)
        {
            number--;
            s = (char)('A' + number % 26) + s;
            number /= 26;
        }
        return s;
    }

    /// <summary>
    /// "A" → 1, "AA" → 27; the reverse of <see cref="CapitalLetterFromNumber"/>. 0 for text that is no letter sequence.
    /// </summary>
    public static int NumberFromCapitalLetter(string s)
    {
        var n = 0;
        foreach (var c in (s ?? "").Trim().ToUpperInvariant())
        {
            if (c < 'A' || c > 'Z') return 0;
            n = n * 26 + (c - 'A' + 1);
        }
        return n;
    }

    #endregion

    #region texts

    /// <summary>
    /// Removes the characters XML can't hold. With <paramref name="escape"/> the markup characters
    /// are escaped; with <paramref name="keepLineBreaks"/> false, line breaks become spaces.
    /// </summary>
    public static string CleanInvalidXmlChars(this string s, bool escape = false, bool keepLineBreaks = true)
    {
        if (string.IsNullOrEmpty(s)) return s ?? "";
        var r = XmlInvalidChars.Replace(s, "");
        if (!keepLineBreaks) r = r.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
        return escape ? System.Security.SecurityElement.Escape(r) : r;
    }

    public static string XmlDecode(this string s) => s == null ? null : WebUtility.HtmlDecode(s);

    /// <summary>
    /// A text in one Unicode form (composed), trimmed, for comparisons.
    /// </summary>
    public static string NormalizeString(this string s) => s?.Normalize(NormalizationForm.FormC).Trim();

    /// <summary>
    /// A text of a spreadsheet cell as the XML body of a text: markup escaped, lines as &lt;br/&gt;.
    /// </summary>
    public static string ExcelCellTextToXml(string s)
    {
        if (string.IsNullOrEmpty(s)) return "";
        var escaped = CleanInvalidXmlChars(s, true);
        return escaped.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "<br/>");
    }

    public static string CleanConsecutiveBrTags(string s) => s == null ? null : ConsecutiveBr.Replace(s, "<br/>");

    /// <summary>
    /// Cuts a text into lines of at most <paramref name="length"/> characters, at spaces where
    /// possible. Line breaks of the text start a new line; with <paramref name="keepEmptyLines"/>
    /// empty lines are kept.
    /// </summary>
    public static List<string> SplitTextToLinePortions(string text, int length, bool keepEmptyLines = false)
    {
        var result = new List<string>();
        if (text == null) return result;
        foreach (var rawLine in text.Replace("\r\n", "\n").Split('\n'))
        {
            var line = rawLine.TrimEnd();
            if (line.Length == 0)
            {
                if (keepEmptyLines) result.Add("");
                continue;
            }
            while (line.Length > length)
            {
                var cut = line.LastIndexOf(' ', length);
                if (cut <= 0) cut = length;
                result.Add(line.Substring(0, cut).TrimEnd());
                line = line.Substring(cut).TrimStart();
            }
            if (line.Length > 0) result.Add(line);
        }
        return result;
    }

    /// <summary>
    /// Cuts or fills a text to exactly <paramref name="length"/> characters.
    /// </summary>
    public static string StringToExactLength(this string s, int length, char filler = ' ', bool fillFront = false)
    {
        s ??= "";
        if (s.Length > length) return s.Substring(0, length);
        return fillFront ? s.PadLeft(length, filler) : s.PadRight(length, filler);
    }

    /// <summary>
    /// The numbers of the Leistungsbücher, comma separated.
    /// </summary>
    public static string LbListToString(List<Leistungsbuch> lbs)
    {
        return lbs == null ? "" : string.Join(", ", lbs.Select(lb => lb.ToString()));
    }

    #endregion

    #region paths

    /// <summary>
    /// The full form of a path without a closing separator, so that two spellings of one folder compare equal.
    /// </summary>
    public static string NormalizeFilepath(this string path)
    {
        if (string.IsNullOrWhiteSpace(path)) return "";
        try
        {
            path = Path.GetFullPath(path.Trim());
        }
        catch (Exception)
        {
            path = path.Trim();
        }
        var root = Path.GetPathRoot(path);
        return path.Length > (root?.Length ?? 0) ? path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) : path;
    }

    /// <summary>The text with every character a file name can't hold replaced by '_'.</summary>
    public static string CleanPathString(this string s)
    {
        if (string.IsNullOrEmpty(s)) return s ?? "";
        var invalid = Path.GetInvalidFileNameChars();
        return new string(s.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
    }

    public static bool FilePathEqual(string a, string b)
    {
        return string.Equals(NormalizeFilepath(a), NormalizeFilepath(b), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// True when <paramref name="path"/> is the folder <paramref name="parent"/> or lies below it.
    /// </summary>
    public static bool IsSubDir(string parent, string path)
    {
        var p = NormalizeFilepath(parent);
        var c = NormalizeFilepath(path);
        if (p.Length == 0 || c.Length == 0) return false;
        return c.Equals(p, StringComparison.OrdinalIgnoreCase)
               || c.StartsWith(p.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The path relative to <paramref name="basePath"/>; the full path when it lies elsewhere.
    /// </summary>
    public static string GetRelativePath(string basePath, string path)
    {
        if (!IsSubDir(basePath, path)) return path;
        var normalizedBase = NormalizeFilepath(basePath);
        return NormalizeFilepath(path).Substring(normalizedBase.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
    }

    #endregion

    #region pictures and controls

    public static Image ByteArrayToImage(this byte[] bytes)
    {
        if (bytes == null || bytes.Length == 0) return null;
        using var ms = new MemoryStream(bytes);
        using var read = Image.FromStream(ms);
        // a copy, so the stream may be closed
        return new Bitmap(read);
    }

    public static CheckState BoolToCheckState(bool b) => b ? CheckState.Checked : CheckState.Unchecked;

    /// <summary>An unset value shows as Indeterminate.</summary>
    public static CheckState BoolToCheckState(bool? b) => b.HasValue ? BoolToCheckState(b.Value) : CheckState.Indeterminate;

    public static bool CheckStateToBool(CheckState cs) => cs == CheckState.Checked;

    #endregion

    #region undivided positions in the old file formats

    /// <summary>Folgeposition under which the old formats write an undivided position.</summary>
    private const string UngeteiltFolgeposition = "0";

    /// <summary>
    /// Writes an undivided position the old way: as its basic position with the following position 0.
    /// </summary>
    public static void UngeteiltePositionAddZero(TextIndexClass ti)
    {
        if (ti is { UngeteiltePosition: true } && string.IsNullOrEmpty(ti.Folgepositionsnummer))
            ti.Folgepositionsnummer = UngeteiltFolgeposition;
    }

    /// <summary>True when the project holds undivided positions, which the old formats write with a 0.</summary>
    public static bool ShouldSetUngeteiltePositionToZero(DataControl dc, LvProjectData project, AvaError ae)
    {
        if (project == null) return false;
        return project.Positions.Any(p => p.UngeteiltePosition) || project.Zusatzpositionen.Any(pt => pt.UngeteiltePosition);
    }

    /// <summary>
    /// Texts read from an old format: a following position 0 marks an undivided position, which is
    /// kept as its basic position with the undivided flag.
    /// </summary>
    public static void SetUngeteiltePositionenFromTextInput(DataControl dc, LvProjectData project, PositionstextCollection texts, AvaError ae)
    {
        if (texts == null) return;
        var changed = false;
        foreach (var pt in texts.ToList())
        {
            if (pt.Folgepositionsnummer != UngeteiltFolgeposition) continue;
            pt.Folgepositionsnummer = "";
            pt.UngeteiltePosition = true;
            changed = true;
        }
        if (changed) texts.UpdateIndex();
    }

    /// <summary>The same for the positions of a project read from an old format.</summary>
    public static void SetUngeteiltePositionFromProjectInput(LvProjectData project, DataControl dc, AvaError ae)
    {
        if (project == null) return;
        var changed = false;
        foreach (var pos in project.Positions.ToList())
        {
            if (pos.Folgepositionsnummer != UngeteiltFolgeposition) continue;
            pos.Folgepositionsnummer = "";
            pos.UngeteiltePosition = true;
            changed = true;
        }
        if (!changed) return;
        // the prices are kept under the positions' numbers
        project.Positions.UpdateIndex();
        project.LocalBieter.ProjectPreise.UpdateIndex();
        project.ProjektSchaetzpreise.UpdateIndex();
    }

    #endregion

    /// <summary>
    /// A text of an old text book read into the internal text format: a long text becomes a
    /// paragraph; <paramref name="asLangtext"/> false reads it as a comment (memo). Text that is
    /// not well formed is taken as plain text.
    /// </summary>
    public static string ParseTextAsHtml(LargeString text, bool asLangtext = true, AvaError ae = null, IRefItem refItem = null)
    {
        if (LargeString.IsEmpty(text)) return "";
        var pp = new ParseParams(refItem, ae ?? new AvaError("silent"));
        try
        {
            return asLangtext ? Global.InternalToInternal(Global.PlaintextToInternal(text), pp) : Global.InternalToInternalMemo(text, pp);
        }
        catch (Exception)
        {
            return Global.PlaintextToInternal(text) ?? "";
        }
    }

    /// <summary>The position number as the grids show it.</summary>
    public static string PositionstextToDgvPosition(TextIndexClass ti, bool withoutDots = false) =>
        ti?.PrintPosNumber(false, "Z", withoutDots) ?? "";

    /// <summary>
    /// The position number as the main grid shows it; a position whose index is in
    /// <paramref name="vorbemerkungen"/> (A2063 Vorbemerkungskennzeichen) gets a trailing " V".
    /// </summary>
    public static string LeistungsPositionToDgvPosition(DataControl dc, ILvManagement lvm, TextIndexClass pos, bool printUnitedOg,
        List<string> vorbemerkungen, AvaError ae, decimal contentId = 0)
    {
        if (pos == null) return "";
        var text = pos.PrintPosNumber(printUnitedOg, "Z");
        return pos is LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass pi && vorbemerkungen != null && vorbemerkungen.Contains(pi.PosIndex) ? text + " V" : text;
    }

    /// <summary>Rounds commercially: halves go away from zero (2.345 becomes 2.35, -2.345 becomes -2.35).</summary>
    public static decimal RoundAwayFromZero(this decimal value, int digits) =>
        Math.Round(value, digits, MidpointRounding.AwayFromZero);
    /// <summary>
    /// A text book's texts for the ÖNORM A2063 schema of 2009, which knows no parameters: copies
    /// of the texts whose long-text gaps (al, bl, ab) no longer name a parameter ("kennung"); the
    /// gaps themselves stay.
    /// </summary>
    public static PositionstextCollection ConvertA2063LbContentInto2009Schema(PositionstextCollection texts)
    {
        var result = new PositionstextCollection();
        foreach (Positionstext pt in texts)
        {
            var copy = new Positionstext(pt);
            foreach (var ptc in new[] { copy.GetContentObject(0) }.Concat(copy.GetContentAlternatives()))
                ptc.Langtext = RemoveParameterReferences(ptc.Langtext);
            result.Add(copy);
        }
        return result;
    }

    private static string RemoveParameterReferences(string langtext)
    {
        if (string.IsNullOrEmpty(langtext) || !langtext.Contains("kennung"))
            return langtext;
        var doc = System.Xml.Linq.XElement.Parse("<lt>" + langtext + "</lt>", System.Xml.Linq.LoadOptions.PreserveWhitespace);
        foreach (var gap in doc.Descendants().Where(x => x.Name.LocalName is "al" or "bl" or "ab"))
            gap.Attribute("kennung")?.Remove();
        return string.Concat(doc.Nodes().Select(n => n.ToString(System.Xml.Linq.SaveOptions.DisableFormatting)));
    }
}
