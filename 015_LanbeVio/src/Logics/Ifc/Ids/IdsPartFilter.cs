/*
 * Builds and recognises IDS specifications whose applicability selects IFC building element parts
 * that belong to a host of a given element category, optionally narrowed by a case-insensitive
 * substring of the part's Name. Apply writes that applicability and puts a marker line holding the
 * Base64 UTF-8 name at the front of Instructions. TryRead treats a specification as such a filter
 * only when both the marker and the exact applicability shape are present. Matches uses TryRead to
 * choose between a plain applicability check and a search through the parts of resolved hosts in
 * the assembly index.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Ids;
using LanbeVio.Logics.Ifc.Import;
using System.Text;
using Attribute = LanbeVio.DataTypes.Ifc.Ids.Attribute;

namespace LanbeVio.Logics.Ifc.Ids;

public static class IdsPartFilter
{
    /// <summary>
    /// Prefix of the first Instructions line; the rest of that line is the Base64 UTF-8 encoding of
    /// the name filter.
    /// </summary>
    private const string Marker = "SYDANIX:ParentFilter:v1:";

    public static bool SupportsCategory(ElementCategory category) =>
        IfcAssemblyIndex.IsSupportedHostCategory(category);

    public static void Apply(Specification spec, AvaRuleFile mapping, ElementCategory category, string name)
    {
        if (!SupportsCategory(category)) { throw new ArgumentException("Diese Elementkategorie unterstützt keine Bestandteilfilter."); }
        var entities = IdsSimpleConditionMapper.GetEntities(mapping, category);
        if (entities.Count == 0) { throw new ArgumentException("Das Importprofil enthält keine IFC-Zuordnung für diese Elementkategorie."); }
        name = name?.Trim() ?? "";
        // The host is matched by an enumeration of every IFC entity name mapped to the category.
        var hostEntity = new Entity { Name = new IdsValue { Restriction = new XsRestriction { Enumerations = entities.Select(n => new XsEnumeration { Value = n }).ToList() } } };
        // MinOccurs "0" means the specification does not demand that any part exists; the Name
        // attribute is added only for a non-empty trimmed name.
        spec.Applicability = new Applicability
        {
            Entity = new Entity { Name = new IdsValue { SimpleValue = "IFCBUILDINGELEMENTPART" } },
            PartOfList = [new PartOf { Entity = hostEntity }],
            AttributeList = name.Length == 0 ? [] : [new Attribute { Name = new IdsValue { SimpleValue = "Name" }, Value = NameValue(name) }],
            MinOccurs = "0", MaxOccurs = "unbounded"
        };
        spec.IfcVersion = "IFC2X3 IFC4 IFC4X3_ADD2";
        // Removes an earlier marker line so that markers do not stack when Apply runs again, e.g.
        // "marker\nnote" becomes "note" and then "newmarker\nnote".
        ClearPresentation(spec);
        spec.Instructions = Marker + Convert.ToBase64String(Encoding.UTF8.GetBytes(name)) + (string.IsNullOrEmpty(spec.Instructions) ? "" : "\n" + spec.Instructions);
    }

    public static bool TryRead(Specification spec, out Entity parent, out string name)
    {
        // Both outputs stay null on every false return.
        parent = null!; name = null!;
        if (spec?.Instructions?.StartsWith(Marker, StringComparison.Ordinal) != true) { return false; }
        var applicability = spec.Applicability;
        // Any facet beyond the shape that Apply writes means the specification is handled as an
        // ordinary one.
        if (applicability?.AlternativeSources is { Count: > 0 }) { return false; }
        if (applicability?.Entity?.Name?.SimpleValue != "IFCBUILDINGELEMENTPART" || applicability.Entity.Name.Restriction != null || applicability.Entity.PredefinedType != null) { return false; }
        if (applicability.PartOfList is not { Count: 1 } || applicability.PartOfList[0].Relation != null || applicability.PartOfList[0].Entity?.Name == null ||
            applicability.PropertyList is { Count: > 0 } || applicability.ClassificationList is { Count: > 0 } || applicability.MaterialList is { Count: > 0 }) { return false; }
        // Only the text between the marker and the first newline is decoded; invalid Base64 yields
        // false instead of an exception.
        try { name = Encoding.UTF8.GetString(Convert.FromBase64String(spec.Instructions[Marker.Length..].Split('\n')[0])); }
        catch (FormatException) { return false; }
        // An empty name allows no attributes; otherwise exactly one Name attribute must carry a
        // single pattern equal to the one rebuilt from the decoded name, with no other restriction
        // facets.
        if (name.Length == 0) { if (applicability.AttributeList is { Count: > 0 }) { return false; } }
        else if (applicability.AttributeList is not { Count: 1 } || applicability.AttributeList[0] is var attr && (attr.Name?.SimpleValue != "Name" || attr.Name.Restriction != null ||
            attr.Value?.SimpleValue != null || attr.Value?.Restriction?.Patterns is not { Count: 1 } || attr.Value.Restriction.Patterns[0].Value != NameValue(name).Restriction!.Patterns[0].Value ||
            attr.Value.Restriction.Patterns[0].Annotation != null || attr.Value.Restriction.Enumerations is { Count: > 0 } || attr.Value.Restriction.Annotation != null ||
            attr.Value.Restriction.MinLength != null || attr.Value.Restriction.MaxLength != null || attr.Value.Restriction.MinInclusive != null ||
            attr.Value.Restriction.MaxInclusive != null || attr.Value.Restriction.MinExclusive != null || attr.Value.Restriction.MaxExclusive != null)) { return false; }
        // The PartOf entity is the host filter that Apply built.
        parent = applicability.PartOfList[0].Entity!;
        return true;
    }

    public static void ClearPresentation(Specification spec)
    {
        // Drops only the marker line; without a newline the Instructions become null.
        if (spec.Instructions?.StartsWith(Marker, StringComparison.Ordinal) == true) { spec.Instructions = spec.Instructions.Contains('\n') ? spec.Instructions[(spec.Instructions.IndexOf('\n') + 1)..] : null; }
    }

    public static bool Matches(Specification spec, IfcContentInfo content, IfcAssemblyIndex? assemblies)
    {
        // Each additional condition is checked recursively with this same method and must match
        // first.
        if (!spec.AdditionalConditions.All(c => Matches(c, content, assemblies))) { return false; }
        if (!TryRead(spec, out var parent, out _)) { return IdsIfcCheckHandler.IsApplicable(spec.Applicability, content, assemblies); }
        // Without an assembly index a filter specification never matches; otherwise the content
        // must fit the host entity, and some supported host resolved from it must have a
        // descendant part that fits the applicability.
        return assemblies is not null && IdsIfcCheckHandler.IsApplicable(new Applicability { Entity = parent }, content, null) &&
            assemblies.Resolve(content).Where(IfcAssemblyIndex.IsSupportedHost).Any(host =>
                assemblies.DescendantParts(host).Any(part => IdsIfcCheckHandler.IsApplicable(spec.Applicability, part, assemblies)));
    }

    private static IdsValue NameValue(string name)
    {
        // Builds a contains-style pattern, e.g. "Ab" becomes ".*[Aa][Bb].*".
        var pattern = new StringBuilder(".*");
        foreach (var c in name)
        {
            var upper = char.ToUpperInvariant(c);
            var lower = char.ToLowerInvariant(c);
            if (upper != lower) { pattern.Append('[').Append(upper).Append(lower).Append(']'); }
            else { pattern.Append(IdsValueDraft.EscapeLiteral(c.ToString())); }
        }
        pattern.Append(".*");
        return new IdsValue { Restriction = new XsRestriction { Patterns = [new XsPattern { Value = pattern.ToString() }] } };
    }
}
