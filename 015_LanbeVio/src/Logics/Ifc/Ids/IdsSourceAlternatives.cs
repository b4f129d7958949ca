/*
 * Turns specifications whose applicability carries alternative sources into one flat specification
 * per source, and back again. Expand writes each copy's position into the start of Instructions as
 * a header: the marker, a group GUID, the index and the total. Collapse parses that header and
 * checks that every group is complete and consistent. It then folds the copies back into the
 * index-0 specification, so it expects input in the shape Expand produces.
 */
using LanbeVio.DataTypes.Ifc.Ids;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace LanbeVio.Logics.Ifc.Ids;
public static class IdsSourceAlternatives
{
    /// <summary>
    /// Prefix that identifies an Instructions value as carrying a group header; it is matched with
    /// ordinal comparison.
    /// </summary>
    private const string Marker = "ABIS:SourceAlternatives:v1:";
    /// <summary>
    /// Returns the XmlSerializer text of an applicability, written with invariant culture.
    /// </summary>
    public static string Serialize(Applicability applicability)
    {
        using var writer = new StringWriter(CultureInfo.InvariantCulture);
        new XmlSerializer(typeof(Applicability)).Serialize(writer, applicability);
        return writer.ToString();
    }

    public static List<Specification> Expand(IEnumerable<Specification> specifications)
    {
        var result = new List<Specification>();
        foreach (var specification in specifications)
        {
            // Specifications without an applicability or without alternatives pass through as the
            // same instance.
            var alternatives = specification.Applicability?.AlternativeSources;
            if (alternatives == null || alternatives.Count == 0)
            {
                result.Add(specification);
                continue;
            }
            // One GUID per source specification, in "N" format to match the TryParseExact check in
            // Collapse.
            var group = Guid.NewGuid().ToString("N");
            // The primary applicability comes first at index 0, followed by its alternatives; e.g.
            // two alternatives give three variants numbered 0, 1, 2 with total 3.
            var variants = new[] { specification.Applicability }.Concat(specification.Applicability.AlternativeSources).ToArray();
            for (int i = 0; i < variants.Length; i++)
            {
                // Copies share the same Requirements instance, and the original Instructions
                // follow the header after a newline, so Collapse can split them off at the first
                // '\n'.
                result.Add(new Specification
                {
                    Applicability = variants[i],
                    Requirements = specification.Requirements,
                    Name = specification.Name,
                    IfcVersion = specification.IfcVersion,
                    Identifier = specification.Identifier,
                    Description = specification.Description,
                    Instructions = Marker + group + ':' + i.ToString(CultureInfo.InvariantCulture) + ':' + variants.Length.ToString(CultureInfo.InvariantCulture) + (string.IsNullOrEmpty(specification.Instructions) ? "" : "\n" + specification.Instructions)
                });
            }
        }
        return result;
    }

    public static List<Specification> Collapse(List<Specification> specifications)
    {
        // Keyed by the GUID text; each entry keeps the parsed index, the total, and the
        // instructions after the header, or null if there were none.
        var groups = new Dictionary<string, List<(Specification Specification, int Index, int Total, string? Instructions)>>();
        foreach (var specification in specifications)
        {
            // Specifications without the marker are left unchanged and stay in the result.
            if (specification.Instructions?.StartsWith(Marker, StringComparison.Ordinal) != true) continue;
            // Only the first line is the header; e.g. marker + "<guid>:1:3\nCheck" yields tokens
            // guid, "1", "3" and instructions "Check".
            var parts = specification.Instructions.Split('\n', 2);
            var tokens = parts[0][Marker.Length..].Split(':');
            // NumberStyles.None admits digits only, so signed numbers fail; total must be at least
            // 2 and index below it.
            if (tokens.Length != 3 || !Guid.TryParseExact(tokens[0], "N", out _) ||
                !int.TryParse(tokens[1], NumberStyles.None, CultureInfo.InvariantCulture, out var index) ||
                !int.TryParse(tokens[2], NumberStyles.None, CultureInfo.InvariantCulture, out var total) || total < 2 || index >= total)
                throw InvalidGroup();
            if (!groups.TryGetValue(tokens[0], out var group)) groups[tokens[0]] = group = new();
            group.Add((specification, index, total, parts.Length == 2 ? parts[1] : null));
        }
        foreach (var group in groups.Values)
        {
            var first = group[0];
            // A group is valid only with exactly Total members and distinct indexes, which
            // together with index < total means each of 0..Total-1 appears once. Every member must
            // also agree on total, trailing instructions, name, version, identifier, description
            // and serialized requirements, and have an applicability. All groups are checked
            // before any specification is modified.
            if (group.Count != first.Total || group.Select(m => m.Index).Distinct().Count() != first.Total ||
                group.Any(m => m.Total != first.Total || m.Specification.Applicability == null || m.Instructions != first.Instructions ||
                    m.Specification.Name != first.Specification.Name || m.Specification.IfcVersion != first.Specification.IfcVersion ||
                    m.Specification.Identifier != first.Specification.Identifier || m.Specification.Description != first.Specification.Description ||
                    RequirementsXml(m.Specification.Requirements) != RequirementsXml(first.Specification.Requirements)))
                throw InvalidGroup();
        }

        var children = new HashSet<Specification>();
        foreach (var group in groups.Values)
        {
            // The index-0 member becomes the primary: it gets back its original instructions and
            // receives the other members' applicabilities in index order.
            var members = group.OrderBy(m => m.Index).ToArray();
            var primary = members[0].Specification;
            primary.Instructions = members[0].Instructions;
            foreach (var member in members.Skip(1))
            {
                primary.Applicability.AlternativeSources.Add(member.Specification.Applicability);
                children.Add(member.Specification);
            }
        }
        // Drops the folded copies while keeping the order of everything else.
        return specifications.Where(s => !children.Contains(s)).ToList();
    }

    /// <summary>
    /// Compares requirements by their XML text, so copies holding separate but equal requirement
    /// objects still count as matching.
    /// </summary>
    private static string RequirementsXml(Requirements requirements)
    {
        using var writer = new StringWriter(CultureInfo.InvariantCulture);
        new XmlSerializer(typeof(Requirements)).Serialize(writer, requirements);
        return writer.ToString();
    }

    /// <summary>
    /// Thrown for any malformed header or inconsistent group.
    /// </summary>
    private static InvalidDataException InvalidGroup() => new("Die IDS-Datei enthält unvollständige oder widersprüchliche ABIS-Eigenschaftsalternativen.");
}
