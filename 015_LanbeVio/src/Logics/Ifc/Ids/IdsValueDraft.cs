/*
 * Holds an editable form of an IDS value and converts between it and IdsValue. FromValue
 * classifies a value as simple text, a list of enumeration and pattern rows, or a numeric range.
 * TryGetValue validates the draft, builds a new IdsValue and reports the first problem as an error
 * message. When a list mixes literal text with patterns, literals are stored as escaped patterns
 * tagged with a marker annotation. TryGetLiteral recognizes those tagged patterns, so a round trip
 * shows them as plain text rows again.
 */
using LanbeVio.DataTypes.Ifc.Ids;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace LanbeVio.Logics.Ifc.Ids
{
    public sealed class IdsValueDraft
    {
        /// <summary>
        /// Prefix written into a pattern's AppInfo ahead of the original literal text.
        /// </summary>
        private const string LiteralMarker = "ABIS:IdsValueDraft:Literal:v1:";

        public string Text { get; set; } = "";
        public IdsValueMode Mode { get; set; }
        public List<IdsValueRow> Rows { get; set; } = new List<IdsValueRow>();
        public bool HasMinimum { get; set; }
        public bool HasMaximum { get; set; }
        /// <summary>
        /// In numeric mode these flags choose between the Inclusive and Exclusive bound elements.
        /// </summary>
        public bool MinimumInclusive { get; set; } = true;
        public bool MaximumInclusive { get; set; } = true;
        public string Minimum { get; set; } = "";
        public string Maximum { get; set; } = "";

        public static IdsValueDraft FromValue(IdsValue? value)
        {
            // Text is always copied; without a restriction the draft keeps its default mode and
            // holds only that text.
            var d = new IdsValueDraft { Text = value?.SimpleValue ?? "" };
            var r = value?.Restriction;
            if (r == null) return d;
            // Any enumeration or pattern makes the value a list; enumeration rows are added before
            // pattern rows, whatever their order in the source.
            if (r.Enumerations?.Count > 0 || r.Patterns?.Count > 0)
            {
                d.Mode = IdsValueMode.List;
                d.Rows.AddRange((r.Enumerations ?? new List<XsEnumeration>()).Select(e => new IdsValueRow { Text = e.Value }));
                // Marked literal patterns become plain rows with their original text, and any
                // other pattern is kept as a regex row.
                d.Rows.AddRange((r.Patterns ?? new List<XsPattern>()).Select(p => TryGetLiteral(p, out var l)
                    ? new IdsValueRow { Text = l }
                    : new IdsValueRow { Text = p.Value, IsPattern = true }));
                return d;
            }
            d.Mode = IdsValueMode.Numeric;
            // A bound counts as set if either its inclusive or its exclusive element is present;
            // the inclusive element's value is preferred.
            d.HasMinimum = r.MinInclusive != null || r.MinExclusive != null;
            d.HasMaximum = r.MaxInclusive != null || r.MaxExclusive != null;
            d.MinimumInclusive = r.MinExclusive == null;
            d.MaximumInclusive = r.MaxExclusive == null;
            d.Minimum = (r.MinInclusive ?? r.MinExclusive)?.Value ?? "";
            d.Maximum = (r.MaxInclusive ?? r.MaxExclusive)?.Value ?? "";
            return d;
        }

        public bool TryGetValue(out IdsValue? value, out string? error)
        {
            value = null; error = null;
            // Simple mode ignores rows and bounds.
            if (Mode == IdsValueMode.Simple)
            {
                value = new IdsValue { SimpleValue = Text };
                return true;
            }

            var r = new XsRestriction();
            if (Mode == IdsValueMode.List)
            {
                if (Rows.Count == 0 || Rows.Any(row => string.IsNullOrWhiteSpace(row.Text)))
                {
                    error = "Werteliste ist leer oder enthält eine leere Zeile.";
                    return false;
                }
                // Once any row is a pattern, every row goes into Patterns; otherwise all rows
                // become enumerations.
                bool containsInfrastructure = Rows.Any(row => row.IsPattern);
                foreach (var row in Rows)
                {
                    if (row.IsPattern)
                    {
                        // The Regex is built only to check its syntax, and an ArgumentException
                        // becomes the error message.
                        try { _ = new Regex(row.Text, RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(250)); }
                        catch (ArgumentException ex)
                        {
                            error = "Ungültiges Regex-Muster: '" + row.Text + "'. " + ex.Message;
                            return false;
                        }
                    }
                    // Literal rows are escaped and annotated with the marker plus the raw text;
                    // e.g. "a.b" is stored as pattern "a\.b" with AppInfo marker + "a.b".
                    if (containsInfrastructure)
                        r.Patterns.Add(new XsPattern
                        {
                            Value = row.IsPattern ? row.Text : EscapeLiteral(row.Text),
                            Annotation = row.IsPattern ? null : new XsRestriction.XsAnnotation
                            {
                                AppInfo = new List<string> { LiteralMarker + row.Text }
                            }
                        });
                    else r.Enumerations.Add(new XsEnumeration { Value = row.Text });
                }
            }
            else
            {
                // Any mode other than Simple or List is treated as numeric and needs at least one
                // bound.
                if (!HasMinimum && !HasMaximum) { error = "Mindestens eine Grenze muss gesetzt sein."; return false; }
                // Both strings are parsed up front, but a parse result only matters for a bound
                // whose Has flag is set.
                var min = ConvertUtils.StringToDecimal(Minimum, out var hasMin, null!);
                var max = ConvertUtils.StringToDecimal(Maximum, out var hasMax, null!);
                if ((HasMinimum && !hasMin) || (HasMaximum && !hasMax)) { error = "Die numerische Grenze ist ungültig."; return false; }
                // The range is empty when min exceeds max, or when the bounds are equal and either
                // side is exclusive, e.g. min 5 exclusive with max 5 inclusive.
                if (HasMinimum && HasMaximum && (min > max || (min == max && (!MinimumInclusive || !MaximumInclusive)))) { error = "Der Wertebereich ist leer."; return false; }
                if (HasMinimum)
                {
                    // Bounds are written back as invariant-culture decimal text, not as the string
                    // that was typed.
                    var v = new XsRestriction.XsValueElement { Value = min.ToString(CultureInfo.InvariantCulture) };
                    if (MinimumInclusive) r.MinInclusive = v; else r.MinExclusive = v;
                }
                if (HasMaximum)
                {
                    var v = new XsRestriction.XsValueElement { Value = max.ToString(CultureInfo.InvariantCulture) };
                    if (MaximumInclusive) r.MaxInclusive = v; else r.MaxExclusive = v;
                }
            }
            value = new IdsValue { Restriction = r };
            return true;
        }

        internal static bool TryGetLiteral(XsPattern? pattern, out string? literal)
        {
            literal = null;
            var annotation = pattern?.Annotation;
            // Accepts only an annotation with exactly one AppInfo entry and no Documentation.
            if (annotation?.AppInfo?.Count != 1 || annotation.Documentation?.Count > 0) return false;
            var marker = annotation.AppInfo[0];
            if (marker == null || !marker.StartsWith(LiteralMarker, StringComparison.Ordinal)) return false;
            var candidate = marker.Substring(LiteralMarker.Length);
            // The pattern value must still equal the escaped candidate, so a pattern changed after
            // it was written falls back to being a regex row.
            if (string.IsNullOrWhiteSpace(candidate) || EscapeLiteral(candidate) != pattern!.Value) return false;
            literal = candidate;
            return true;
        }

        /// <summary>
        /// Escapes regex metacharacters: ^ and $ become the character classes [\^] and [$], and \ .
        /// ? * + { } ( ) [ ] | each get a backslash. For example, "a.b$" gives "a\.b[$]", while
        /// characters such as '-' are copied unchanged.
        /// </summary>
        internal static string EscapeLiteral(string text)
        {
            var result = new StringBuilder();
            foreach (char character in text)
            {
                if (character == '^' || character == '$') result.Append('[').Append(character == '^' ? "\\^" : "$").Append(']');
                else { if ("\\.?*+{}()[]|".Contains(character)) result.Append('\\'); result.Append(character); }
            }
            return result.ToString();
        }
    }

    /// <summary>
    /// One list entry: plain text, or a regex when IsPattern is set.
    /// </summary>
    public sealed class IdsValueRow
    {
        public string Text { get; set; } = "";
        public bool IsPattern { get; set; }
    }
}
