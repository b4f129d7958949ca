/*
 * Converts between the simple editor's list of name/value conditions and the IDS applicability of
 * a specification, using the rule file's Map catalogue of IFC entities, attributes and property
 * sets per element category. TryCreateFacet turns one condition into an attribute or property
 * facet. The reverse direction reuses it: ToConditions, AttributeDisplay and PropertyDisplay find
 * catalogue names by regenerating candidate facets and comparing them. IsSimpleEditable decides
 * whether a specification can round-trip, partly by running ToConditions and ApplyToSpecification
 * on a copy, and ApplyToSpecification rewrites entity, attributes, properties and, for stairs, a
 * grid of alternative sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc.Ids;
using LanbeVio.Logics.Ifc.Import;
using Attribute = LanbeVio.DataTypes.Ifc.Ids.Attribute;

namespace LanbeVio.Logics.Ifc.Ids
{
    // Mapping zwischen einfachen Editor-Bedingungen und IDS-Facets.
    public static class IdsSimpleConditionMapper
    {
        /// <summary>
        /// Catalogue entries of one category; the Map keys, which are entity names, are dropped
        /// here.
        /// </summary>
        private static IEnumerable<EntityMapping> Mappings(AvaRuleFile rule, ElementCategory category)
        {
            return rule.Map.Values.Where(m => m.Category == category);
        }

        // Alle IFC-Klassen einer Katalogkategorie, inkl. ihrer Alternativen.
        public static List<string> GetEntities(AvaRuleFile rule, ElementCategory category)
        {
            // Each matching Map key plus its alternative names, de-duplicated ignoring case in
            // first-seen order; e.g. key IfcWall with alternative ifcwall yields only IfcWall.
            return rule.Map
                .Where(m => m.Value.Category == category)
                .SelectMany(m => new[] { m.Key }.Concat(m.Value.AlternativeEntityNames))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        // Ermittelt die AVA-Kategorie anhand der vom EntityEditor generierten Entity-Struktur.
        public static ElementCategory GetCategory(AvaRuleFile rule, Entity entity)
        {
            // Only an enumeration on the entity name identifies a category; a null entity, a plain
            // SimpleValue or an empty list gives Unknown.
            var enums = entity?.Name?.Restriction?.Enumerations;
            if (enums == null || enums.Count == 0)
                return ElementCategory.Unknown;

            // SetEquals uses this set's case-insensitive comparer, so {IFCWALL,
            // IfcWallStandardCase} matches a category whose entities are IfcWall and
            // IfcWallStandardCase; order and duplicates in the enumeration don't matter.
            var names = new HashSet<string>(enums.Select(e => e.Value), StringComparer.OrdinalIgnoreCase);
            // Categories are de-duplicated by Name because several Map entries can share one; a
            // category matches only if the enumeration lists exactly its entities, no more and no
            // fewer.
            var matches = rule.Map.Values.Select(m => m.Category).DistinctBy(c => c.Name).Where(c => names.SetEquals(GetEntities(rule, c))).ToList();

            // Two categories with the same entity set, or none at all, both give Unknown.
            return matches.Count == 1 ? matches[0] : ElementCategory.Unknown;
        }

        /// <summary>
        /// Attribute target names come first, then property target names, compared case-sensitively
        /// so names differing only in case both stay; PropertyDisplay walks this list in this
        /// order.
        /// </summary>
        public static List<string> GetAutoComplete(AvaRuleFile rule, ElementCategory category)
        {
            return Mappings(rule, category)
                .SelectMany(m => m.AttributeMap.Select(a => a.PropertyTargetName).Concat(m.PropertyMaps.Values.SelectMany(p => p.Select(v => v.PropertyTargetName))))
                .Distinct(StringComparer.Ordinal)
                .ToList();
        }

        /// <summary>
        /// On success at most one output is set, and both are null for an empty row; a name that is
        /// both an attribute and a property target yields the attribute.
        /// </summary>
        public static bool TryCreateFacet(AvaRuleFile rule, ElementCategory category, IdsSimpleCondition condition, out Attribute? attribute, out Property? property, out string error)
        {
            attribute = null;
            property = null;
            error = null;

            var name = condition.PropertyName?.Trim() ?? "";
            // An unrestricted condition yields a facet that only requires presence, whatever Value
            // holds.
            var value = condition.RestrictValue ? condition.Value : null;

            if (name.Length == 0)
            {
                // A blank name without a value restriction is an empty row: success with no facet.
                if (!condition.RestrictValue)
                    return true;

                error = "Wert kann nicht beschränkt werden, wenn Property-Name nicht gesetzt ist!";
                return false;
            }

            // Only the first '|' splits, so "A | B | C" gives set A and name "B | C".
            var separator = name.IndexOf('|');

            // Freitext im Format 'Pset | Name'.
            if (separator >= 0)
            {
                var pset = name[..separator].Trim();
                var baseName = name[(separator + 1)..].Trim();

                // If either side is blank, no facet is made and the method ends with the
                // unknown-property error.
                if (pset.Length > 0 && baseName.Length > 0)
                {
                    property = new Property
                    {
                        PropertySet = new IdsValue { SimpleValue = pset },
                        BaseName = new IdsValue { SimpleValue = baseName },
                        Value = value
                    };
                }
            }
            else
            {
                var mappings = Mappings(rule, category).ToList();

                // Target names compare case-sensitively; several catalogue entries may map one
                // display name to different IFC attributes, which then become an enumeration.
                var attributeNames = mappings
                    .SelectMany(m => m.AttributeMap)
                    .Where(a => a.PropertyTargetName == name)
                    .Select(a => a.PropertyName)
                    .Distinct()
                    .ToList();

                if (attributeNames.Count > 0)
                {
                    attribute = new Attribute
                    {
                        Name = Names(attributeNames),
                        Value = value
                    };
                }
                else
                {
                    // Sets and names are collected as pairs but reduced separately by Names, so
                    // entries (A, x) and (B, y) give set {A, B} and name {x, y}, without their
                    // pairing.
                    var propertyNames = mappings
                        .SelectMany(m => m.PropertyMaps.Values)
                        .SelectMany(pm => pm.Where(p => p.PropertyTargetName == name).Select(p => (Pset: pm.PSet, Name: p.PropertyName)))
                        .ToList();

                    if (propertyNames.Count > 0)
                    {
                        property = new Property
                        {
                            PropertySet = Names(propertyNames.Select(p => p.Pset)),
                            BaseName = Names(propertyNames.Select(p => p.Name)),
                            Value = value
                        };
                    }
                }
            }

            // Reached without a facet for a name unknown to the category or a '|' name with a
            // blank side.
            if (attribute != null || property != null)
                return true;

            error = $"Property '{name}' ist für Kategorie '{category.FullDisplay}' nicht bekannt. Format 'PSet | Name' verwenden.";
            return false;
        }

        /// <summary>
        /// True for a plain name: no restriction, not blank, no leading or trailing whitespace;
        /// "Pset_WallCommon" passes, " Pset_WallCommon" does not.
        /// </summary>
        private static bool SimpleName(IdsValue value)
        {
            return !string.IsNullOrWhiteSpace(value?.SimpleValue)
                && value.Restriction == null
                && value.SimpleValue == value.SimpleValue.Trim();
        }

        // Gemeinsamer Kandidat als SimpleValue, sonst als Enumeration.
        private static IdsValue Names(IEnumerable<string> names)
        {
            // Distinct compares ordinally, so "Width" and "width" stay two candidates; one value
            // becomes a SimpleValue, two or more an enumeration.
            var values = names.Distinct().ToArray();
            return values.Length == 1
                ? new IdsValue { SimpleValue = values[0] }
                : new IdsValue { Restriction = new XsRestriction { Enumerations = values.Select(v => new XsEnumeration { Value = v }).ToList() } };
        }

        // SimpleValue und Restriction mit denselben Werten gelten als gleiche Namensauswahl.
        private static bool SameNames(IdsValue first, IdsValue second)
        {
            // A value counts as a name choice when it is a plain name or a pure non-empty
            // enumeration that CanRepresentValue accepts; patterns or bounds disqualify it.
            static bool OnlyNames(IdsValue value) => SimpleName(value)
                || (value?.SimpleValue == null && value?.Restriction?.Enumerations is { Count: > 0 } && CanRepresentValue(value, out _));

            // Order and duplicates are ignored but case is not: SimpleValue "A" equals enumeration
            // {A}, and {A, B} equals {B, A, A}.
            return OnlyNames(first) && OnlyNames(second) && NameCandidates(first).ToHashSet().SetEquals(NameCandidates(second));
        }

        // Sucht den Katalogeintrag, der dieselben PSet- und Namenskandidaten erzeugt.
        private static string PropertyDisplay(AvaRuleFile rule, ElementCategory category, Property property)
        {
            // The first autocomplete name whose regenerated property facet has the same set and
            // base-name candidates wins; names resolving to attributes give a null candidate and
            // are passed over.
            foreach (var name in GetAutoComplete(rule, category))
            {
                if (TryCreateFacet(rule, category, new IdsSimpleCondition { PropertyName = name }, out _, out var candidate, out _)
                    && candidate != null
                    && SameNames(candidate.PropertySet, property.PropertySet)
                    && SameNames(candidate.BaseName, property.BaseName))
                    return name;
            }

            return null;
        }

        #region Reversible Source Grids
        // Der Editor überträgt nur Bedingungen ohne nicht darstellbare Zusatzeigenschaften.
        public static bool CanRepresentValue(IdsValue value, out string reason)
        {
            // The reason is preset so every false return carries it; success clears it.
            reason = "Die Werteinschränkung ist im einfachen Editor nicht darstellbar.";
            if (value == null || value.Restriction == null)
            {
                reason = null;
                return true;
            }

            // Representable: a non-empty enumeration alone, patterns alone, or bounds alone,
            // without annotation, length limits or a SimpleValue beside the restriction.
            var api = value.Restriction;
            var enums = api.Enumerations != null && api.Enumerations.Count > 0;
            var patterns = api.Patterns != null && api.Patterns.Count > 0;
            // E.g. MinInclusive with MaxExclusive passes, but MinInclusive with MinExclusive
            // fails, as do annotated patterns IdsValueDraft.TryGetLiteral can't read, blank
            // enumeration entries and blank patterns.
            var bounds = api.MinInclusive != null || api.MinExclusive != null || api.MaxInclusive != null || api.MaxExclusive != null;

            // Annotationen, Längen, gemischte Enumerationen/Muster/Bereiche, leere Einschränkungen, doppelte Grenzen und leere Werte sind nicht darstellbar.
            if (api.Annotation != null || value.SimpleValue != null || api.MinLength != null || api.MaxLength != null || (enums && patterns || (enums || patterns) && bounds) || ((!enums && !patterns && !bounds) || ((api.MinInclusive != null && api.MinExclusive != null) || (api.MaxInclusive != null && api.MaxExclusive != null))) || ((api.Patterns != null && api.Patterns.Any(p => p?.Annotation != null && !IdsValueDraft.TryGetLiteral(p, out _))) || (api.Enumerations != null && api.Enumerations.Any(e => string.IsNullOrWhiteSpace(e?.Value))) || (api.Patterns != null && api.Patterns.Any(p => string.IsNullOrWhiteSpace(p?.Value)))))
                return false;

            reason = null;
            return true;
        }

        public static bool IsSimpleEditable(Specification spec, AvaRuleFile rule, out string reason)
        {
            // Preset so every false return carries it.
            reason = "Diese Regel enthält Bedingungen, die im einfachen Editor nicht darstellbar sind.";
            var entity = spec?.Applicability?.Entity;
            var nameRestriction = entity?.Name?.Restriction;
            // The entity must be a bare enumeration of IFC classes naming exactly one catalogue
            // category, without SimpleValue, predefined type, pattern, annotation, length or
            // bound, and part-of, classification and material facets must be absent; a null spec
            // or entity fails at the first test.
            if ((!(nameRestriction?.Enumerations is { Count: > 0 })
                || entity.Name.SimpleValue != null
                || entity.PredefinedType != null)
                || (nameRestriction.Patterns is { Count: > 0 } || nameRestriction.Annotation != null || nameRestriction.MinLength != null || nameRestriction.MaxLength != null || nameRestriction.MinInclusive != null || nameRestriction.MinExclusive != null || nameRestriction.MaxInclusive != null || nameRestriction.MaxExclusive != null || GetCategory(rule, entity) == ElementCategory.Unknown)
                || (spec.Applicability.PartOfList is { Count: > 0 } || spec.Applicability.ClassificationList is { Count: > 0 } || spec.Applicability.MaterialList is { Count: > 0 }))
                return false;

            var category = GetCategory(rule, entity);
            var attributes = spec.Applicability.AttributeList ?? new List<Attribute>();
            var properties = spec.Applicability.PropertyList ?? new List<Property>();

            foreach (var attribute in attributes)
            {
                // Each attribute needs a representable value and a catalogue display name;
                // otherwise ToConditions falls back to the raw name, which need not resolve back.
                if (!CanRepresentValue(attribute.Value, out _) || AttributeDisplay(rule, category, attribute) == null)
                    return false;
            }
            foreach (var property in properties)
            {
                // A property outside the catalogue is kept as free text "Pset | Name", so both
                // names must be plain, and a '|' in the set name would move the split point when
                // TryCreateFacet parses it again.
                if (PropertyDisplay(rule, category, property) == null)
                {
                    if (!SimpleName(property.PropertySet) || !SimpleName(property.BaseName) || property.PropertySet.SimpleValue.Contains('|'))
                        return false;
                }
                // Conditions carry no data type, so any DataType makes the rule non-editable.
                if (property.DataType != null || !CanRepresentValue(property.Value, out _))
                    return false;
            }

            // Stored alternative sources must equal what ApplyToSpecification regenerates; the
            // rebuild uses a shell holding only the occurrence bounds, so spec stays untouched.
            if (spec.Applicability.AlternativeSources.Count > 0)
            {
                var shell = new Specification { Applicability = new Applicability { MinOccurs = spec.Applicability.MinOccurs, MaxOccurs = spec.Applicability.MaxOccurs } };
                // ArgumentException means an unresolvable condition or more than eight stair
                // alternatives.
                try { ApplyToSpecification(shell, rule, category, ToConditions(spec, rule)); }
                catch (ArgumentException) { return false; }

                // Sources are compared by serialized form and in order.
                if (!spec.Applicability.AlternativeSources.Select(IdsSourceAlternatives.Serialize).SequenceEqual(shell.Applicability.AlternativeSources.Select(IdsSourceAlternatives.Serialize)))
                    return false;
            }

            reason = null;
            return true;
        }

        /// <summary>
        /// Returns the first target name whose attribute facet has the same IFC attribute
        /// candidates as attr, or null; since TryCreateFacet gathers every attribute behind one
        /// target name, a stored enumeration must list all of them.
        /// </summary>
        private static string AttributeDisplay(AvaRuleFile rule, ElementCategory category, Attribute attr)
        {
            foreach (var mapping in Mappings(rule, category).SelectMany(m => m.AttributeMap))
            {
                var condition = new IdsSimpleCondition { PropertyName = mapping.PropertyTargetName };
                if (TryCreateFacet(rule, category, condition, out var candidate, out _, out _)
                    && candidate != null
                    && SameNames(candidate.Name, attr.Name))
                    return mapping.PropertyTargetName;
            }

            return null;
        }

        public static List<IdsSimpleCondition> ToConditions(Specification spec, AvaRuleFile rule)
        {
            var conditions = new List<IdsSimpleCondition>();
            // If no catalogue entry has this category, every lookup below comes back empty and raw
            // names remain.
            var category = GetCategory(rule, spec?.Applicability?.Entity);

            foreach (var attr in spec?.Applicability?.AttributeList ?? new List<Attribute>())
            {
                // RestrictValue mirrors whether the facet had a value, so ApplyToSpecification
                // restores the same value.
                conditions.Add(new IdsSimpleCondition
                {
                    PropertyName = AttributeDisplay(rule, category, attr) ?? IdsDataTypesToStringHandler.ToContentString(attr.Name),
                    RestrictValue = attr.Value != null,
                    Value = attr.Value
                });
            }

            foreach (var prop in spec?.Applicability?.PropertyList ?? new List<Property>())
            {
                // The default is the free-text form "Pset | Name", which TryCreateFacet parses
                // back.
                var name = IdsDataTypesToStringHandler.ToContentString(prop.PropertySet) + " | " + IdsDataTypesToStringHandler.ToContentString(prop.BaseName);
                var display = PropertyDisplay(rule, category, prop);
                if (display != null)
                {
                    name = display;
                }
                else
                {
                    // Fallback: catalogue entries whose set and name equal the facet's simple
                    // values exactly.
                    var candidates = Mappings(rule, category).SelectMany(m => m.PropertyMaps.Values)
                        .Where(p => p.PSet == prop.PropertySet?.SimpleValue).SelectMany(p => p).Where(p => p.PropertyName == prop.BaseName?.SimpleValue).ToList();
                    // Taken only if exactly one entry matches and its target name regenerates the
                    // same simple set and name; a target name that resolves to an attribute or to
                    // several property entries fails and keeps the free text.
                    if (candidates.Count == 1
                        && TryCreateFacet(rule, category, new IdsSimpleCondition { PropertyName = candidates[0].PropertyTargetName }, out _, out var candidate, out _)
                        && candidate?.PropertySet.SimpleValue == prop.PropertySet?.SimpleValue
                        && candidate?.BaseName.SimpleValue == prop.BaseName?.SimpleValue)
                        name = candidates[0].PropertyTargetName;
                }
                conditions.Add(new IdsSimpleCondition { PropertyName = name, RestrictValue = prop.Value != null, Value = prop.Value });
            }

            return conditions;
        }

        // Setzt Entity, Attribute, Properties und alternative Quellen; übrige Bedingungen bleiben erhalten.
        public static void ApplyToSpecification(Specification spec, AvaRuleFile rule, ElementCategory category, IReadOnlyList<IdsSimpleCondition> conditions)
        {
            // Trimmed target names of stair attribute conditions that also have a property-set
            // mapping, each with the property facet to use in its place.
            var alternatives = new Dictionary<string, Property>();
            if (category == ElementCategory.Stair)
            {
                // Empty rows and free-text '|' conditions can't have alternatives.
                foreach (var condition in conditions.Where(c => !c.IsEmpty && c.PropertyName?.Contains('|') != true))
                {
                    var name = condition.PropertyName?.Trim() ?? "";
                    if (!TryCreateFacet(rule, category, condition, out var attribute, out _, out var error))
                        throw new ArgumentException(error);
                    // Only conditions resolved to an attribute get an alternative; property
                    // conditions are already property facets.
                    if (attribute == null)
                        continue;

                    var candidates = Mappings(rule, category).SelectMany(m => m.PropertyMaps.Values)
                        .SelectMany(pm => pm.Where(p => p.PropertyTargetName == name).Select(p => (Pset: pm.PSet, Name: p.PropertyName))).ToArray();
                    if (candidates.Length > 0)
                        alternatives[name] = new Property { PropertySet = Names(candidates.Select(p => p.Pset)), BaseName = Names(candidates.Select(p => p.Name)) };
                }

                // n alternatives give 2^n − 1 sources, so eight give 255 and nine would give 511.
                if (alternatives.Count > 8)
                    throw new ArgumentException("Diese Regel enthält zu viele Eigenschaften mit alternativen IFC-Zuordnungen.");
            }

            var attrs = new List<Attribute>();
            var props = new List<Property>();

            foreach (var cond in conditions)
            {
                // Any rejected condition throws before spec is modified, since every change comes
                // after this loop.
                if (!TryCreateFacet(rule, category, cond, out var attr, out var prop, out var error))
                    throw new ArgumentException(error);
                if (attr != null) attrs.Add(attr);
                if (prop != null) props.Add(prop);
            }

            // Reusing an existing Applicability keeps its occurrence bounds and part-of,
            // classification and material lists.
            spec.Applicability ??= new Applicability();
            // The full entity enumeration of the category, which GetCategory maps back to the same
            // category when unambiguous.
            spec.Applicability.Entity = new Entity
            {
                Name = new IdsValue
                {
                    Restriction = new XsRestriction
                    {
                        Enumerations = GetEntities(rule, category).Select(e => new XsEnumeration { Value = e }).ToList()
                    }
                }
            };

            spec.Applicability.AttributeList = attrs;
            spec.Applicability.PropertyList = props;

            // Für jede Kombination alternativer Zuordnungen wird eine eigene Quelle erzeugt.
            spec.Applicability.AlternativeSources = BuildGrid(rule, category, conditions, spec.Applicability, alternatives);

            // Bit i of mask picks the property alternative for names[i]; masks run from 1 to 2^n −
            // 1, skipping 0 because the owner already holds the all-attribute variant, and with no
            // alternatives the grid stays empty.
            static List<Applicability> BuildGrid(AvaRuleFile rule, ElementCategory category, IReadOnlyList<IdsSimpleCondition> conditions, Applicability owner, Dictionary<string, Property> alternatives)
            {
                List<Applicability> grid = new();
                var names = alternatives.Keys.ToList();
                var mask = 1;
                while (mask < 1 << names.Count)
                {
                    // Sources share the owner's Entity and list references rather than copies.
                    var source = new Applicability
                    {
                        Entity = owner.Entity,
                        MinOccurs = owner.MinOccurs,
                        MaxOccurs = owner.MaxOccurs,
                        PartOfList = owner.PartOfList,
                        ClassificationList = owner.ClassificationList,
                        MaterialList = owner.MaterialList
                    };

                    foreach (var cond in conditions)
                    {
                        // The result is ignored because the owner loop has already validated every
                        // condition with the same inputs.
                        _ = TryCreateFacet(rule, category, cond, out var attr, out var prop, out _);
                        var name = cond.PropertyName?.Trim() ?? "";
                        // With names [Width, Height], mask 2 replaces only Height and mask 3
                        // replaces both.
                        var index = names.IndexOf(name);
                        if (index >= 0 && (mask & (1 << index)) != 0)
                        {
                            var alternative = alternatives[names[index]];
                            // The alternative holds names only, so the condition's value is
                            // applied here as TryCreateFacet would; several conditions with the
                            // same name are all replaced.
                            prop = new Property { PropertySet = alternative.PropertySet, BaseName = alternative.BaseName, Value = cond.RestrictValue ? cond.Value : null };
                            attr = null;
                        }
                        if (attr != null)
                            source.AttributeList.Add(attr);
                        if (prop != null)
                            source.PropertyList.Add(prop);
                    }

                    grid.Add(source);
                    mask++;
                }

                return grid;
            }
        }
        #endregion

        // Namenskandidaten eines Werts: SimpleValue oder die Werte der Enumeration.
        internal static IEnumerable<string> NameCandidates(IdsValue value)
            => value?.SimpleValue != null ? new[] { value.SimpleValue } : value?.Restriction?.Enumerations?.Select(e => e.Value) ?? [];
    }
}
