using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Ifc.Stair;

/// <summary>
/// Contains logic on how to decompose IFCSTAIR instances to figure out the flights that represent all several individual features of a stair.
/// Because IFCSTAIR does not contain any other information than its flights.
/// </summary>
public static class StairDecomposition
{
    /// <summary>
    /// Resolve all IFCSTAIR from the content into flights
    /// </summary>
    /// <param name="content"></param>
    public static void Resolve(IEnumerable<IfcContent> content)
    {
        // Materialized once because the sequence is walked twice, for the lookup and for the
        // stairs.
        IfcContent[] allContents = content.ToArray();

        // Use a lookup for parent lists for efficiency and
        // so we can regognize if one entity is aggregated
        // by multiple parents.
        var lookup =
            allContents
                .SelectMany(c => c.Assembly.Parents
                    .Where(p => p.Relationship is
                        "IFCRELAGGREGATES" or "IFCRELNESTS")
                    .Select(p => new
                    {
                        Key = (c.ProjectId, p.ElementId),
                        Value = c
                    }))
                .ToLookup(
                    x => x.Key,
                    x => x.Value);

        foreach (StairIfcContent ifcContent in allContents.OfType<StairIfcContent>())
        {
            // Cleared first so repeated calls rebuild flights rather than append to old ones.
            ifcContent.Flights.Clear();

            // Only IFCSTAIR assmblies need to be resolved into their components.
            if (ifcContent.IfcEntity != "IFCSTAIR")
            {
                continue;
            }

            // Use HashSet to track visted IfcContent so we don't run into infinite recursions
            // and use a stack so we don't use recursion (which could lead to performance issues).

            HashSet<IfcContent> visited = [ifcContent];
            // Keyed by project as well as id, since element ids alone may repeat across projects.
            Stack<IfcContent> stack = new Stack<IfcContent>(lookup[(ifcContent.ProjectId, ifcContent.ElementId)]);

            while (stack.TryPop(out IfcContent child))
            {
                if (!visited.Add(child))
                {
                    continue;
                }

                // A flight ends the descent along that branch; only flights of the same category
                // as the stair are kept.
                if (child.IfcEntity == "IFCSTAIRFLIGHT" && child.Category == ifcContent.Category)
                {
                    ifcContent.Flights.Add(child);
                    continue;
                }

                // Any other child, such as an intermediate assembly, is searched further for
                // flights nested below it.
                foreach (var next in lookup[(child.ProjectId, child.ElementId)])
                {
                    stack.Push(next);
                }
            }
        }
    }
}
