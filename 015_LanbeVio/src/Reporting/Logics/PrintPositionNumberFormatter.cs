/*
 * Builds printed position numbers from the group and number parts of a TextIndexClass, each paired
 * with the separator the format puts after it. The public methods choose which parts to include
 * and pass the list to Format, which joins the non-empty parts. A null position gives an empty
 * string.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos.Text;

namespace LanbeVio.Reporting.Logics;

public static class PrintPositionNumberFormatter
{
    public static string FormatTextIndex(TextIndexClass? position, PrintPositionNumberFormat format)
    {
        if (position == null) return "";
        return Format(GetTextIndexParts(position, format));
    }

    /// <summary>
    /// The main group and sub group values come first, each only when its flag is set, followed by
    /// all the index parts.
    /// </summary>
    public static string FormatWithGroups(TextIndexClass? position, string hg, string og, bool includeHg, bool includeOg, PrintPositionNumberFormat format)
    {
        if (position == null) return "";
        var parts = new List<(string Value, string AfterSeparator)>();
        if (includeHg) parts.Add((hg, format.AfterHg));
        if (includeOg) parts.Add((og, format.AfterOg));
        parts.AddRange(GetTextIndexParts(position, format));
        return Format(parts);
    }

    private static List<(string Value, string AfterSeparator)> GetTextIndexParts(TextIndexClass position, PrintPositionNumberFormat format)
    {
        return
        [
            (position.Leistungsgruppe, format.AfterLg),
            (position.Unterleistungsgruppe, format.AfterUlg),
            (position.UUnterleistungsgruppe, format.AfterUUlg),
            (position.UuUnterleistungsgruppe, format.AfterUuUlg),
            (position.UuuUnterleistungsgruppe, format.AfterUuuUlg),
            (position.Grundpositionsnummer, format.AfterGrundposition),
            (position.Folgepositionsnummer, "")
        ];
    }

    /// <summary>
    /// Starts at UUnterleistungsgruppe, so the first two groups are left out.
    /// </summary>
    public static string FormatPositionTail(TextIndexClass? position, PrintPositionNumberFormat format)
    {
        if (position == null) return "";
        return Format(
        [
            (position.UUnterleistungsgruppe, format.AfterUUlg),
            (position.UuUnterleistungsgruppe, format.AfterUuUlg),
            (position.UuuUnterleistungsgruppe, format.AfterUuuUlg),
            (position.Grundpositionsnummer, format.AfterGrundposition),
            (position.Folgepositionsnummer, "")
        ]);
    }

    /// <summary>
    /// The separator is added only for a non-empty value that has a following part; a null value
    /// returns an empty string.
    /// </summary>
    public static string AppendSeparator(string value, string separator, bool hasFollowingPart)
    {
        if (!string.IsNullOrEmpty(value) && hasFollowingPart)
            return value + separator;
        return value ?? "";
    }

    /// <summary>
    /// A part's own separator is written only if some later part is non-empty, so empty gaps and
    /// trailing parts add nothing. Example: "01" with ".", an empty part, "02" and an empty last
    /// part give "01.02".
    /// </summary>
    private static string Format(List<(string Value, string AfterSeparator)> parts)
    {
        var sb = new System.Text.StringBuilder();
        for (var i = 0; i < parts.Count; i++)
        {
            var part = parts[i];
            if (string.IsNullOrEmpty(part.Value)) continue;
            sb.Append(part.Value);
            if (parts.Skip(i + 1).Any(next => !string.IsNullOrEmpty(next.Value)))
                sb.Append(part.AfterSeparator);
        }
        return sb.ToString();
    }
}
