/*
 * Builds lookup tables over a set of IFC files: content by full file path or by file name plus
 * project and element id, each object's parent links within its own file, and which building
 * element parts hang under which host. The constructor fills every dictionary, file by file, and
 * the query methods only read them. A part is attached to its direct host only when its chain of
 * part-to-host links reaches a supported host category. GetParts, DescendantParts and
 * DescribeParts walk the resulting attachment tree, while Ancestors walks the parent links.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc.Stair;

namespace LanbeVio.DataTypes.Ifc;

/// <summary>
/// Cross-file index over assembly parents within one model tree.
///
/// References carry IFC GUIDs, so they hold across separate exports; the index resolves
/// {file, project, element} triples and plain element links, and attaches building element
/// parts to the host they are aggregated or nested in, once a supported host is reached.
/// </summary>
public sealed class IfcAssemblyIndex
{
    readonly Dictionary<IfcContent, List<IfcContent>> _parts = new();
    readonly HashSet<IfcContent>                     _nestedParts = [];
    /// <summary>
    /// Parents of each object, kept only when the parent id exists in the same file and project,
    /// with the IFC relationship name kept so Ancestors can filter on it.
    /// </summary>
    readonly Dictionary<IfcContent, List<(IfcContent Parent, string Relationship)>> _parents = new();
    /// <summary>
    /// Keyed by upper-cased file name, for IfcElementLink lookups, whereas _content uses the
    /// upper-cased full path; a later file with the same key overwrites an earlier entry.
    /// </summary>
    readonly Dictionary<(string File, Guid ProjectId, Guid ElementId), IfcContent> _links = [];
    readonly Dictionary<(string File, Guid ProjectId, Guid ElementId), IfcContent> _content = [];
    
    public IfcAssemblyIndex(IEnumerable<IfcFile> files)
    {
        foreach (IfcFile file in files)
        {
            // Duplicate (project, element) pairs within one file collapse to their first
            // occurrence.
            var objects = file.FileContent
                              .GroupBy(c => (c.ProjectId, c.ElementId))
                              .ToDictionary(g => g.Key, g => g.First());
            Dictionary<IfcContent, IfcContent> hosts = new();
            foreach (IfcContent content in objects.Values)
            {
                _content[(file.FileInfo.FilePath.ToUpperInvariant(), content.ProjectId, content.ElementId)] = content;
                _links[(file.FileName.ToUpperInvariant(), content.ProjectId, content.ElementId)] = content;
                _parents[content] = content.Assembly.Parents.Where(p => objects.ContainsKey((content.ProjectId, p.ElementId)))
                    .Select(p => (Parent: objects[(content.ProjectId, p.ElementId)], p.Relationship)).ToList();
                if (content.IfcEntity != "IFCBUILDINGELEMENTPART")
                {
                    continue;
                }

                // A part qualifies only with exactly one distinct aggregate or nest parent that is
                // present in this file and is not the part itself; zero or several such parents
                // leave it unattached.
                var ids = content.Assembly.Parents.Where(p => p.Relationship is "IFCRELAGGREGATES" or "IFCRELNESTS").Select(p => p.ElementId).Distinct().ToArray();
                if (ids.Length == 1 && objects.TryGetValue((content.ProjectId, ids[0]), out IfcContent host) && !ReferenceEquals(host, content))
                {
                    hosts[content] = host;
                }
            }

            // Follows part to host to host's host until a supported host appears, but attaches the
            // part to its direct host. Example: A hosted by part B, B hosted by wall W: A checks B
            // (not supported), then W, so A lands under B; B lands under W. Only parts are keys in
            // hosts, so the walk stops at the first non-part that is not supported.
            foreach (var (part, host) in hosts)
            {
                IfcContent? candidate = host;
                // Seeding with the part stops cycles such as A to B to A: Add fails and the part
                // stays unattached.
                HashSet<IfcContent> seenHosts = [part];
                while (seenHosts.Add(candidate!))
                {
                    if (IsSupportedHost(candidate!))
                    {
                        if (!_parts.TryGetValue(host, out var list)) _parts[host] = list = [];
                        list.Add(part);
                        _nestedParts.Add(part);
                        break;
                    }

                    if (!hosts.TryGetValue(candidate!, out candidate))
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Null content is never a host; a stair counts only when it is not an assembly, and the
    /// category name must be in the list below, so a null category fails.
    /// </summary>
    public static bool IsSupportedHost(IfcContent content) => content is { Category: var category } &&
                                                              (content is not StairIfcContent stair || !stair.IsAssembly) && IsSupportedHostCategory(category);

    public static bool IsSupportedHostCategory(ElementCategory? category) => category?.Name is "Wall" or "Slab" or "Roof" or "Beam" or "Covering" or "Window" or "CurtainWall" or "Stair";

    public IfcContent? Find(string filePath, Guid projectId, Guid elementId) => _content.GetValueOrDefault((filePath.ToUpperInvariant(), projectId, elementId));

    /// <summary>Direct attachment parts of a supported host.</summary>
    public IReadOnlyList<IfcContent> GetParts(IfcContent? content) => content is not null && _parts.TryGetValue(content, out var parts) ? parts : [];

    /// <summary>
    /// Indexed content without file paths resolves to itself; otherwise each of its file paths is
    /// looked up with its ids, misses are dropped and duplicates removed. An element link resolves
    /// by file name, with a null file treated as empty; any other input yields nothing.
    /// </summary>
    public IEnumerable<IfcContent> Resolve(IfcContentInfo content)
    {
        if (content is IfcContent ioc)
        {
            return ioc.FilePaths.Count == 0 && _parents.ContainsKey(ioc)
                ? new[] { ioc }
                : ioc.FilePaths.Select(f => Find(f.FilePath, ioc.ProjectId, ioc.ElementId)).Where(c => c is not null).Distinct()!;
        }

        return content is IfcElementLink link
            ? _links.TryGetValue(((link.IfcFile ?? "").ToUpperInvariant(), link.ProjectId, link.ElementId), out IfcContent? linked) ? [linked] : []
            : [];
    }

    /// <summary>
    /// Depth-first walk up the parent links, yielding each ancestor once and never the start.
    /// relation is a space-separated list of relationship names; null or empty accepts all, and
    /// parents reached only through other relationships are neither yielded nor followed.
    /// </summary>
    public IEnumerable<IfcContent> Ancestors(IfcContent content, string? relation = null)
    {
        HashSet<IfcContent> visited = [content];
        Stack<IfcContent>   pending = new([content]);
        while (pending.TryPop(out IfcContent? current))
        {
            foreach (var (parent, rel) in _parents.GetValueOrDefault(current!) ?? [])
            {
                if ((string.IsNullOrEmpty(relation) || relation.Split(' ').Contains(rel)) && visited.Add(parent))
                {
                    yield return parent;
                    pending.Push(parent);
                }
            }
        }
    }

    /// <summary>All parts deposited at or below this content (recursively, across assembly levels).</summary>
    public IEnumerable<IfcContent> DescendantParts(IfcContent content)
    {
        // Pre-order: each direct part comes before the parts attached beneath it.
        foreach (IfcContent part in GetParts(content))
        {
            yield return part;
            foreach (IfcContent deeper in DescendantParts(part))
            {
                yield return deeper;
            }
        }
    }

    /// <summary>
    /// Description of the attached parts, separated by semicolons: each part's name, its materials in parentheses
    /// when they differ from the name, and its own attached parts in brackets.
    /// </summary>
    public string DescribeParts(IfcContent content) => string.Join("; ", GetParts(content).Select(part =>
    {
        // Example: part "Layer" with materials Steel and Zinc gives "Layer (Steel; Zinc)"; a
        // single material equal to the name gives just the name, and a part's own parts are
        // appended in brackets.
        var    materials = string.Join("; ", part.Assembly.Materials);
        string label     = string.IsNullOrEmpty(materials) || materials == part.Name ? part.Name : $"{part.Name} ({materials})";
        string nested    = DescribeParts(part);
        return nested.Length == 0 ? label : $"{label} [{nested}]";
    }));

    /// <summary>Whether the content was attached as a part of a supported host.</summary>
    public bool IsNestedPart(IfcContent? content) => content is not null && _nestedParts.Contains(content);
}
