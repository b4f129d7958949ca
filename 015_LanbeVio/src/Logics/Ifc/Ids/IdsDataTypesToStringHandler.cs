/*
 * Turns the in-memory IDS model (the Ids root, its Info and Specifications, applicability and
 * requirement facets, values and XSD-style restrictions) into readable text. The ToString
 * overloads build an indented tree: each collects lines prefixed with two spaces per indent level
 * and renders nested objects by calling the overload for their static type at a deeper indent. It
 * then splits that text back into lines and joins everything with CRLF. The Requirements overloads
 * cast to their base type, reuse the base lines and append their extra fields. The ToContentString
 * overloads give a compact, unindented summary of an applicability, with restrictions collapsed to
 * one comma-separated line.
 */
using LanbeVio.DataTypes.Ifc.Ids;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Attribute = LanbeVio.DataTypes.Ifc.Ids.Attribute;

namespace LanbeVio.Logics.Ifc.Ids
{
    /// <summary>
    /// Static class with no fields; every method depends only on its arguments, so the calls can be
    /// made in any order.
    /// </summary>
    public static class IdsDataTypesToStringHandler
    {
        public static string ToString(LanbeVio.DataTypes.Ifc.Ids.Ids ids, int indent)
        {
            // Each indent level is two spaces; indent 3 gives six.
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string> { $"{indentStr}Ids" };

            // The child's text is split on '\n' and its pieces appended; RemoveEmptyEntries drops
            // empty pieces, so an Info whose fields are all empty adds no lines under its label.
            if (ids.Info != null) { lines.Add($"{indentStr}  Info"); lines.AddRange(ToString(ids.Info, indent + 2).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            if (ids.Specifications != null) { lines.Add($"{indentStr}  Specifications"); lines.AddRange(ToString(ids.Specifications, indent + 2).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }

            // Lines are joined with CRLF and no trailing line break, so a caller can embed the
            // result or split it again.
            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Writes one "Label: value" line per non-empty field in a fixed order; no header line is
        /// produced here, the caller adds it. If every field is empty, the result is an empty
        /// string.
        /// </summary>
        public static string ToString(Info info, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>();

            if (!string.IsNullOrEmpty(info.Title)) lines.Add($"{indentStr}Title: {info.Title}");
            if (!string.IsNullOrEmpty(info.Copyright)) lines.Add($"{indentStr}Copyright: {info.Copyright}");
            if (!string.IsNullOrEmpty(info.Version)) lines.Add($"{indentStr}Version: {info.Version}");
            if (!string.IsNullOrEmpty(info.Description)) lines.Add($"{indentStr}Description: {info.Description}");
            if (!string.IsNullOrEmpty(info.Author)) lines.Add($"{indentStr}Author: {info.Author}");
            // Date is tested against null rather than emptiness and formatted with the custom
            // pattern yyyy-MM-dd: a four-digit year, then a two-digit month and day, separated by
            // hyphens.
            if (info.Date != null) lines.Add($"{indentStr}Date: {info.Date:yyyy-MM-dd}");
            if (!string.IsNullOrEmpty(info.Purpose)) lines.Add($"{indentStr}Purpose: {info.Purpose}");
            if (!string.IsNullOrEmpty(info.Milestone)) lines.Add($"{indentStr}Milestone: {info.Milestone}");

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Lists every specification under a zero-based "Specification[n]" header at this indent,
        /// with its body one level deeper.
        /// </summary>
        public static string ToString(Specifications specs, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>();

            // A null list yields an empty string, which the caller's split turns into no lines at
            // all.
            if (specs.SpecificationList != null)
            {
                // Post-increment inside the interpolation numbers the headers 0, 1, 2 in iteration
                // order.
                int _nSpec = 0;
                foreach (var spec in specs.SpecificationList)
                {
                    lines.Add($"{indentStr}Specification[{_nSpec++}]");
                    lines.AddRange(ToString(spec, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Writes the scalar fields first, then the Applicability block, one labelled block per
        /// additional condition, and finally Requirements; the output follows this sequence, not
        /// the field order of the type.
        /// </summary>
        public static string ToString(Specification spec, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>();

            if (!string.IsNullOrEmpty(spec.Name)) lines.Add($"{indentStr}Name: {spec.Name}");
            if (!string.IsNullOrEmpty(spec.IfcVersion)) lines.Add($"{indentStr}IfcVersion: {spec.IfcVersion}");
            if (!string.IsNullOrEmpty(spec.Identifier)) lines.Add($"{indentStr}Identifier: {spec.Identifier}");
            if (!string.IsNullOrEmpty(spec.Description)) lines.Add($"{indentStr}Description: {spec.Description}");
            if (!string.IsNullOrEmpty(spec.Instructions)) lines.Add($"{indentStr}Instructions: {spec.Instructions}");

            // A null Applicability or Requirements leaves out both the block and its label.
            if (spec.Applicability != null)
            {
                lines.Add($"{indentStr}Applicability:");
                lines.AddRange(ToString(spec.Applicability, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            }

            // AdditionalConditions is iterated with no null check, so it must be non-null (an
            // empty collection is fine) or a NullReferenceException is thrown.
            foreach (var andCondition in spec.AdditionalConditions)
            {
                lines.Add($"{indentStr}UND:");
                // Unlike the other nested blocks, this result is added as a single entry without
                // splitting; being already CRLF-joined, it still prints as several lines, and an
                // empty result still adds an empty entry.
                lines.Add(ToString(andCondition, indent + 1));
            }

            if (spec.Requirements != null)
            {
                lines.Add($"{indentStr}Requirements:");
                lines.AddRange(ToString(spec.Requirements, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            }

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Renders occurrence bounds, the entity, then each facet list, and finally the alternative
        /// sources. A facet list that is null or empty is skipped entirely, including its labels.
        /// </summary>
        public static string ToString(Applicability appl, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>();

            // minOccurs and maxOccurs are held as strings and printed verbatim; an empty string
            // counts as absent.
            if (!string.IsNullOrEmpty(appl.MinOccurs)) lines.Add($"{indentStr}minOccurs: {appl.MinOccurs}");
            if (!string.IsNullOrEmpty(appl.MaxOccurs)) lines.Add($"{indentStr}maxOccurs: {appl.MaxOccurs}");

            if (appl.Entity != null) { lines.Add($"{indentStr}Entity:"); lines.AddRange(ToString(appl.Entity, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }

            // Each facet list has its own counter, so indices restart at 0 per list: two
            // attributes and one property print Attribute[0], Attribute[1], Property[0].
            if (appl.PartOfList != null && appl.PartOfList.Count > 0)
            {
                int _nPartOf = 0;
                foreach (var partOf in appl.PartOfList) { lines.Add($"{indentStr}PartOf[{_nPartOf++}]:"); lines.AddRange(ToString(partOf, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            }

            if (appl.ClassificationList != null && appl.ClassificationList.Count > 0)
            {
                int _nClassification = 0;
                foreach (var clas in appl.ClassificationList) { lines.Add($"{indentStr}Classification[{_nClassification++}]:"); lines.AddRange(ToString(clas, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            }

            if (appl.AttributeList != null && appl.AttributeList.Count > 0)
            {
                int _nAttribute = 0;
                foreach (var attr in appl.AttributeList) { lines.Add($"{indentStr}Attribute[{_nAttribute++}]:"); lines.AddRange(ToString(attr, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            }

            if (appl.PropertyList != null && appl.PropertyList.Count > 0)
            {
                int _nProperty = 0;
                foreach (var prop in appl.PropertyList) { lines.Add($"{indentStr}Property[{_nProperty++}]:"); lines.AddRange(ToString(prop, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            }

            if (appl.MaterialList != null && appl.MaterialList.Count > 0)
            {
                int _nMat = 0;
                foreach (var mat in appl.MaterialList) { lines.Add($"{indentStr}Material[{_nMat++}]:"); lines.AddRange(ToString(mat, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            }

            // AlternativeSources, unlike the facet lists, is not null-checked and must be
            // non-null. Each entry gets an "ODER:" label and its rendering one level deeper, added
            // unsplit as in ToString(Specification).
            foreach (var altApplicability in appl.AlternativeSources)
            {
                lines.Add($"{indentStr}ODER:");
                lines.Add(ToString(altApplicability, indent + 1));
            }

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Same layout as the applicability facets, but with a Description line instead of
        /// occurrence bounds, a list of entities instead of a single one, and no alternative
        /// sources. The overload used for each list element is chosen by the element's static type.
        /// </summary>
        public static string ToString(Requirements req, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>();

            if (!string.IsNullOrEmpty(req.Description)) lines.Add($"{indentStr}Description: {req.Description}");

            if (req.EntityList != null && req.EntityList.Count > 0)
            {
                int _nEntity = 0;
                foreach (var entity in req.EntityList) { lines.Add($"{indentStr}Entity[{_nEntity++}]:"); lines.AddRange(ToString(entity, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            }

            if (req.PartOfList != null && req.PartOfList.Count > 0)
            {
                int _nPartOf = 0;
                foreach (var partOf in req.PartOfList) { lines.Add($"{indentStr}PartOf[{_nPartOf++}]:"); lines.AddRange(ToString(partOf, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            }

            if (req.ClassificationList != null && req.ClassificationList.Count > 0)
            {
                int _nClassification = 0;
                foreach (var clas in req.ClassificationList) { lines.Add($"{indentStr}Classification[{_nClassification++}]:"); lines.AddRange(ToString(clas, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            }

            if (req.AttributeList != null && req.AttributeList.Count > 0)
            {
                int _nAttribute = 0;
                foreach (var attr in req.AttributeList) { lines.Add($"{indentStr}Attribute[{_nAttribute++}]:"); lines.AddRange(ToString(attr, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            }

            if (req.PropertyList != null && req.PropertyList.Count > 0)
            {
                int _nProperty = 0;
                foreach (var prop in req.PropertyList) { lines.Add($"{indentStr}Property[{_nProperty++}]:"); lines.AddRange(ToString(prop, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            }

            if (req.MaterialList != null && req.MaterialList.Count > 0)
            {
                int _nMat = 0;
                foreach (var mat in req.MaterialList) { lines.Add($"{indentStr}Material[{_nMat++}]:"); lines.AddRange(ToString(mat, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            }
            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Entity block first, then the relation as a plain line at this indent.
        /// </summary>
        public static string ToString(PartOf partOf, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>();

            if (partOf.Entity != null) { lines.Add($"{indentStr}Entity:"); lines.AddRange(ToString(partOf.Entity, indent + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
            if (!string.IsNullOrEmpty(partOf.Relation)) lines.Add($"{indentStr}Relation: {partOf.Relation}");

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Extends the PartOf rendering: base lines first, then Cardinality and Instructions at the
        /// same indent.
        /// </summary>
        public static string ToString(RequirementsPartOf partOf, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            // The cast to PartOf is what selects the base overload; without it, overload
            // resolution would pick this method again and recurse until the stack overflows. The
            // base text is split into a list so the extra fields can be appended.
            List<string> lines = new List<string>(ToString((PartOf)partOf, indent).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));

            if (!string.IsNullOrEmpty(partOf.Cardinality)) lines.Add($"{indentStr}Cardinality: {partOf.Cardinality}");
            if (!string.IsNullOrEmpty(partOf.Instructions)) lines.Add($"{indentStr}Instructions: {partOf.Instructions}");

            return string.Join("\r\n", lines);
        }


        public static string ToString(Classification classification, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>();

            // Value and System are rendered inline after their label, but the nested call adds its
            // own indentation for indent + 1. With indent 1, a simple value X becomes "  Value:
            // X". A restriction value contributes several lines, the first of which continues the
            // label line.
            if (classification.Value != null) lines.Add($"{indentStr}Value: {ToString(classification.Value, indent + 1)}");
            if (classification.System != null) lines.Add($"{indentStr}System: {ToString(classification.System, indent + 1)}");

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Same pattern as the other Requirements overloads: cast to select the base Classification
        /// rendering, then append Uri, Cardinality and Instructions when they are non-empty.
        /// </summary>
        public static string ToString(RequirementsClassification classification, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>(ToString((Classification)classification, indent).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));

            if (!string.IsNullOrEmpty(classification.Uri)) lines.Add($"{indentStr}Uri: {classification.Uri}");
            if (!string.IsNullOrEmpty(classification.Cardinality)) lines.Add($"{indentStr}Cardinality: {classification.Cardinality}");
            if (!string.IsNullOrEmpty(classification.Instructions)) lines.Add($"{indentStr}Instructions: {classification.Instructions}");

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Name and Value use the same inline label scheme as Classification, including the nested
        /// indentation after the label.
        /// </summary>
        public static string ToString(Attribute attr, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>();

            if (attr.Name != null) lines.Add($"{indentStr}Name: {ToString(attr.Name, indent + 1)}");
            if (attr.Value != null) lines.Add($"{indentStr}Value: {ToString(attr.Value, indent + 1)}");

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Cast to select the base Attribute rendering, then append Cardinality and Instructions at
        /// the same indent.
        /// </summary>
        public static string ToString(RequirementsAttribute attr, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>(ToString((Attribute)attr, indent).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));

            if (!string.IsNullOrEmpty(attr.Cardinality)) lines.Add($"{indentStr}Cardinality: {attr.Cardinality}");
            if (!string.IsNullOrEmpty(attr.Instructions)) lines.Add($"{indentStr}Instructions: {attr.Instructions}");

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// PropertySet, BaseName and Value are value objects rendered inline; DataType is a plain
        /// string and is printed as is.
        /// </summary>
        public static string ToString(Property prop, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>();

            if (prop.PropertySet != null) lines.Add($"{indentStr}PropertySet: {ToString(prop.PropertySet, indent + 1)}");
            if (prop.BaseName != null) lines.Add($"{indentStr}BaseName: {ToString(prop.BaseName, indent + 1)}");
            if (prop.Value != null) lines.Add($"{indentStr}Value: {ToString(prop.Value, indent + 1)}");
            if (!string.IsNullOrEmpty(prop.DataType)) lines.Add($"{indentStr}DataType: {prop.DataType}");

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Base Property lines via the cast, then Uri, Cardinality and Instructions when non-empty.
        /// </summary>
        public static string ToString(RequirementsProperty prop, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>(ToString((Property)prop, indent).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));

            if (!string.IsNullOrEmpty(prop.Uri)) lines.Add($"{indentStr}Uri: {prop.Uri}");
            if (!string.IsNullOrEmpty(prop.Cardinality)) lines.Add($"{indentStr}Cardinality: {prop.Cardinality}");
            if (!string.IsNullOrEmpty(prop.Instructions)) lines.Add($"{indentStr}Instructions: {prop.Instructions}");

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// A material carries only a value; an absent value gives an empty string.
        /// </summary>
        public static string ToString(Material mat, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>();

            if (mat.Value != null) lines.Add($"{indentStr}Value: {ToString(mat.Value, indent + 1)}");

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Base Material lines via the cast, then the three requirement-only fields in the same
        /// order as the other Requirements overloads.
        /// </summary>
        public static string ToString(RequirementsMaterial mat, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>(ToString((Material)mat, indent).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));

            if (!string.IsNullOrEmpty(mat.Uri)) lines.Add($"{indentStr}Uri: {mat.Uri}");
            if (!string.IsNullOrEmpty(mat.Cardinality)) lines.Add($"{indentStr}Cardinality: {mat.Cardinality}");
            if (!string.IsNullOrEmpty(mat.Instructions)) lines.Add($"{indentStr}Instructions: {mat.Instructions}");

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// The value itself must not be null; callers test it before calling.
        /// </summary>
        public static string ToString(IdsValue value, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            // A simple value takes precedence: when SimpleValue is non-empty, any Restriction is
            // ignored.
            if (!string.IsNullOrEmpty(value.SimpleValue)) return $"{indentStr}{value.SimpleValue}";
            if (value.Restriction != null) return ToString(value.Restriction, indent);
            // With neither part present, the result is empty and the caller prints a bare label.
            return string.Empty;
        }

        /// <summary>
        /// Writes a "Restriction" header followed by one line per annotation text, enumeration,
        /// pattern and bound, indented under the header, in the fixed order below.
        /// </summary>
        public static string ToString(XsRestriction restriction, int indent)
        {
            var ind = new string(' ', indent * 2);
            var lines = new List<string> { $"{ind}Restriction" };

            if (restriction.Annotation != null)
            {
                // The null-conditional ?.Count yields null for a missing list, and null > 0 is
                // false, so a missing list is skipped the same way as an empty one.
                if (restriction.Annotation.Documentation?.Count > 0) lines.AddRange(restriction.Annotation.Documentation.Select(d => $"{ind}  Documentation: {d}"));
                if (restriction.Annotation.AppInfo?.Count > 0) lines.AddRange(restriction.Annotation.AppInfo.Select(a => $"{ind}  AppInfo: {a}"));
            }

            // Enumerations and Patterns are iterated without null checks here, so both collections
            // must exist, even if empty.
            foreach (var e in restriction.Enumerations) lines.Add($"{ind} Enum:" + e.Value);
            foreach (var p in restriction.Patterns) lines.Add($"{ind}  Pattern: {p.Value}");
            // MinLength and MaxLength are interpolated directly, while the inclusive and exclusive
            // bounds print their Value member.
            if (restriction.MinLength != null) lines.Add($"{ind}  MinLength: {restriction.MinLength}");
            if (restriction.MaxLength != null) lines.Add($"{ind}  MaxLength: {restriction.MaxLength}");
            if (restriction.MinInclusive != null) lines.Add($"{ind}  MinInclusive: {restriction.MinInclusive.Value}");
            if (restriction.MaxInclusive != null) lines.Add($"{ind}  MaxInclusive: {restriction.MaxInclusive.Value}");
            if (restriction.MinExclusive != null) lines.Add($"{ind}  MinExclusive: {restriction.MinExclusive.Value}");
            if (restriction.MaxExclusive != null) lines.Add($"{ind}  MaxExclusive: {restriction.MaxExclusive.Value}");

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Renders a single enumeration value on its own line at the given indent.
        /// </summary>
        public static string ToString(XsEnumeration enumeration, int indent)
        {
            return $"{new string(' ', indent * 2)}{enumeration.Value}";
        }

        /// <summary>
        /// Wraps the pattern in square brackets after a label: indent 1 and value [A-Z]+ give "
        /// Pattern: [[A-Z]+]".
        /// </summary>
        public static string ToString(XsPattern pattern, int indent)
        {
            return $"{new string(' ', indent * 2)}Pattern: [{pattern.Value}]";
        }

        /// <summary>
        /// Entity name and predefined type, each rendered inline after its label with the nested
        /// indentation.
        /// </summary>
        public static string ToString(Entity entity, int indent)
        {
            var indentStr = new string(' ', indent * 2);
            List<string> lines = new List<string>();

            if (entity.Name != null) lines.Add($"{indentStr}Name: {ToString(entity.Name, indent + 1)}");
            if (entity.PredefinedType != null) lines.Add($"{indentStr}PredefinedType: {ToString(entity.PredefinedType, indent + 1)}");

            return string.Join("\r\n", lines);
        }


        /// <summary>
        /// Compact summary for display: one line for the entity, one per attribute and per
        /// property, and an "ODER:" block per alternative source. Occurrence bounds and the PartOf,
        /// classification and material facets are not included. A null applicability gives an empty
        /// string.
        /// </summary>
        public static string ToContentString(Applicability appl)
        {
            if (appl == null)
                return string.Empty;
            List<string> lines = new List<string>();

            if (appl.Entity != null)
            {
                StringBuilder applSB = new StringBuilder();
                // With simple values, entity name IFCWALL and predefined type SOLIDWALL give
                // "Entity:IFCWALL, Type:SOLIDWALL"; without a predefined type, only the first part
                // is written.
                applSB.Append($"Entity:{ToContentString(appl.Entity?.Name)}");
                if (appl.Entity?.PredefinedType != null)
                {
                    applSB.Append($", Type:{ToContentString(appl.Entity.PredefinedType)}");
                }

                lines.Add(applSB.ToString());
            }

            // Attributes and properties use independent zero-based counters, as in
            // ToString(Applicability).
            if (appl.AttributeList != null && appl.AttributeList.Count > 0)
            {
                int _nAttribute = 0;
                foreach (var attr in appl.AttributeList)
                {
                    lines.Add($"Attribute[{_nAttribute++}]:{ToContentString(attr)}");
                }
            }

            if (appl.PropertyList != null && appl.PropertyList.Count > 0)
            {
                int _nProperty = 0;
                foreach (var prop in appl.PropertyList)
                {
                    lines.Add($"Property[{_nProperty++}]:{ToContentString(prop)}");
                }
            }

            // AlternativeSources must be non-null here as well. The label and the nested summary
            // share one entry separated by CRLF, so the nested lines appear below the label
            // without extra indentation.
            foreach (var altApplicability in appl.AlternativeSources)
            {
                lines.Add($"ODER:\r\n{ToContentString(altApplicability)}");
            }

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Concatenates the name and, if present, ", Wert:" plus the value; with no name, the
        /// result starts with the separator, e.g. ", Wert:5".
        /// </summary>
        public static string ToContentString(Attribute attr)
        {
            StringBuilder str = new StringBuilder();
            if (attr.Name != null) str.Append($"{ToContentString(attr.Name)}");
            if (attr.Value != null) str.Append($", Wert:{ToContentString(attr.Value)}");

            return str.ToString();
        }

        public static string ToContentString(Property prop)
        {
            StringBuilder str = new StringBuilder();
            // The property set is followed by " | " before the base name. With simple values
            // Pset_WallCommon, IsExternal, TRUE and data type IFCBOOLEAN, the result is
            // "Pset_WallCommon | IsExternal, Wert:TRUE [IFCBOOLEAN]".
            if (prop.PropertySet != null) str.Append($"{ToContentString(prop.PropertySet)}" + " | ");
            if (prop.BaseName != null) str.Append($"{ToContentString(prop.BaseName)}");
            if (prop.Value != null) str.Append($", Wert:{ToContentString(prop.Value)}");
            // The data type goes last, in square brackets, only when it is non-empty.
            if (!string.IsNullOrEmpty(prop.DataType)) str.Append($" [{prop.DataType}]");

            return str.ToString();
        }

        /// <summary>
        /// Null-tolerant counterpart of ToString(IdsValue): returns the bare simple value, else the
        /// compact restriction text, else an empty string.
        /// </summary>
        public static string ToContentString(IdsValue value)
        {
            if (value == null) return string.Empty;
            if (!string.IsNullOrEmpty(value.SimpleValue)) return $"{value.SimpleValue}";
            if (value.Restriction != null) return ToContentString(value.Restriction);
            return string.Empty;
        }

        /// <summary>
        /// Builds one comma-separated line of enumerations, patterns and bounds; unlike
        /// ToString(XsRestriction), null Enumerations or Patterns are tolerated. Enumeration and
        /// pattern items are appended through their own string conversion, not their Value member.
        /// </summary>
        public static string ToContentString(XsRestriction restriction)
        {
            var str = new StringBuilder();

            if (restriction.Enumerations != null && restriction.Enumerations.Count > 0)
            {
                foreach (var e in restriction.Enumerations)
                {
                    // The separator is written only when the builder already holds text, so the
                    // first item has no leading comma.
                    if (str.Length > 0) str.Append($", ");
                    str.Append(e);
                }
            }

            if (restriction.Patterns != null && restriction.Patterns.Count > 0)
            {
                foreach (var p in restriction.Patterns)
                {
                    if (str.Length > 0) str.Append($", ");
                    str.Append(p);
                }
            }

            // Length bounds use the [Min] and [Max] prefixes; value bounds use >= and <= when
            // inclusive, > and < when exclusive. MinInclusive 0 with MaxExclusive 100 gives ">=0,
            // <100", and MinLength 2 alone gives "[Min]:2".
            if (restriction.MinLength != null) { if (str.Length > 0) str.Append($", "); str.Append($"[Min]:{restriction.MinLength}"); }
            if (restriction.MaxLength != null) { if (str.Length > 0) str.Append($", "); str.Append($"[Max]:{restriction.MaxLength}"); }
            if (restriction.MinInclusive != null) { if (str.Length > 0) str.Append($", "); str.Append($">={restriction.MinInclusive.Value}"); }
            if (restriction.MaxInclusive != null) { if (str.Length > 0) str.Append($", "); str.Append($"<={restriction.MaxInclusive.Value}"); }
            if (restriction.MinExclusive != null) { if (str.Length > 0) str.Append($", "); str.Append($">{restriction.MinExclusive.Value}"); }
            if (restriction.MaxExclusive != null) { if (str.Length > 0) str.Append($", "); str.Append($"<{restriction.MaxExclusive.Value}"); }

            // A restriction with no items yields an empty string.
            return str.ToString();
        }

    }
}
