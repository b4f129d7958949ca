/*
 * Expand flattens each specification that has additional conditions into a plain list of
 * specifications, and Collapse rebuilds those groups from the list. Expand records each member's
 * group id, position and group size as a marker line at the start of Instructions. Collapse finds
 * that marker, checks that every group is complete, and puts the original instructions back. It
 * then attaches members 1..n-1 to member 0 and drops them from the top-level list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using LanbeVio.DataTypes.Ifc.Ids;

namespace LanbeVio.Logics.Ifc.Ids
{
    public static class IdsConditionGroup
    {
        /// <summary>
        /// Prefix that flags an Instructions value as written by Expand; the full first line is
        /// this prefix plus a 32-hex group id, ':' index, ':' count.
        /// </summary>
        private const string Marker = "SYDANIX:ConditionGroup:v1:";

        /// <summary>
        /// Yields the primary specification first, then its AdditionalConditions in list order, so
        /// in Expand index 0 is always the primary.
        /// </summary>
        public static IEnumerable<Specification> Conditions(Specification spec)
        {
            yield return spec;

            foreach (var additionalCondition in spec.AdditionalConditions)
            {
                yield return additionalCondition;
            }
        }

        public static List<Specification> Expand(IEnumerable<Specification> specifications)
        {
            var expanded = new List<Specification>();

            foreach (var specification in specifications)
            {
                // Ungrouped specifications pass through as the same instance with no marker added.
                if (specification.AdditionalConditions.Count == 0)
                {
                    expanded.Add(specification);
                    continue;
                }

                // A fresh id per group keeps the members of different groups apart when Collapse
                // buckets them by id.
                var groupId = Guid.NewGuid().ToString("N");
                var conditions = Conditions(specification).ToList();
                for (var i = 0; i < conditions.Count; i++)
                {
                    var condition = conditions[i];
                    // The flat marker holds only one level of grouping, so an additional condition
                    // with its own additional conditions is rejected; index 0 is the primary,
                    // whose conditions form this group.
                    if (i > 0 && condition.AdditionalConditions.Count > 0)
                        throw new InvalidOperationException(
                            "Verschachtelte IDS-Bedingungsgruppen werden nicht unterstützt.");

                    // Each condition becomes a new flat specification, with Name and IfcVersion
                    // falling back to the primary's. For example, a primary with two additional
                    // conditions yields three entries marked 0:3, 1:3 and 2:3, and any non-empty
                    // original instructions follow the marker after a newline.
                    expanded.Add(new Specification
                    {
                        Applicability = condition.Applicability,
                        Requirements = condition.Requirements,
                        Name = condition.Name ?? specification.Name,
                        IfcVersion = condition.IfcVersion ?? specification.IfcVersion,
                        Identifier = condition.Identifier,
                        Description = condition.Description,
                        Instructions = Marker + groupId + ":" + i.ToString(CultureInfo.InvariantCulture) + ":" +
                                       conditions.Count.ToString(CultureInfo.InvariantCulture) +
                                       (string.IsNullOrEmpty(condition.Instructions)
                                           ? ""
                                           : "\n" + condition.Instructions)
                    });
                }
            }

            return expanded;
        }

        public static List<Specification> Collapse(List<Specification> specifications)
        {
            var groups = new Dictionary<string, List<(Specification Specification, int Index, int Count, string OriginalInstructions)>>();
            foreach (var specification in specifications)
            {
                // Specifications without the marker prefix are ungrouped and stay in the result
                // unchanged.
                if (specification.Instructions?.StartsWith(Marker, StringComparison.Ordinal) != true)
                    continue;

                // Only the first line holds the marker; the text after the first newline, if any,
                // is the original Instructions.
                var lineEnd = specification.Instructions.IndexOf('\n');
                var marker = (lineEnd < 0
                    ? specification.Instructions
                    : specification.Instructions.Substring(0, lineEnd)).Substring(Marker.Length).Split(':');
                // NumberStyles.None rejects signs and whitespace, so index and count are
                // non-negative; a group needs at least two members and an index below its count.
                if (marker.Length != 3 || !Guid.TryParseExact(marker[0], "N", out _) ||
                    !int.TryParse(marker[1], NumberStyles.None, CultureInfo.InvariantCulture, out var index) ||
                    !int.TryParse(marker[2], NumberStyles.None, CultureInfo.InvariantCulture, out var count) ||
                    count < 2 ||
                    index >= count)
                    throw InvalidGroup();

                if (!groups.TryGetValue(marker[0], out var group))
                    groups[marker[0]] = group = new List<(Specification, int, int, string)>();

                // With no newline the original instructions were empty, so null is restored rather
                // than an empty string.
                group.Add((specification, index, count, lineEnd < 0
                    ? null
                    : specification.Instructions.Substring(lineEnd + 1)));
            }

            foreach (var group in groups.Values)
            {
                var count = group[0].Count;
                // A group is complete only if it has exactly count members, all report the same
                // count and the indices are distinct; since each index is below count, the indices
                // are then exactly 0..count-1.
                if (group.Count != count || group.Any(x => x.Count != count) ||
                    group.Select(x => x.Index).Distinct().Count() != count)
                    throw InvalidGroup();
            }

            var children = new HashSet<Specification>();
            foreach (var group in groups.Values)
            {
                // Sorting by index puts the primary first and re-attaches the additional
                // conditions in their original order.
                var ordered = group.OrderBy(x => x.Index).ToList();
                var primary = ordered[0].Specification;
                foreach (var (specification, index, _, originalInstructions) in ordered)
                {
                    // Instructions are restored on every member, the primary included, which
                    // changes the input specifications in place.
                    specification.Instructions = originalInstructions;
                    if (index == 0)
                        continue;

                    primary.AdditionalConditions.Add(specification);
                    children.Add(specification);
                }
            }

            // Input order is kept minus the attached children, so each group appears once, through
            // its primary.
            return specifications.Where(specification => !children.Contains(specification)).ToList();
        }

        /// <summary>
        /// One shared error for any malformed, partial or inconsistent group marker.
        /// </summary>
        private static InvalidDataException InvalidGroup()
        {
            return new InvalidDataException(
                "Die IDS-Datei enthält eine unvollständige oder ungültige SYDANIX-Bedingungsgruppe.");
        }
    }
}
