/*
 * Unites stair contents into one output with a Count column followed by every stair property.
 * Stair assemblies are replaced by their flights before quantities are taken. Because
 * StairDecomposition.Resolve fills Flights, a stair seen before that call passes through
 * unchanged.
 */
using LanbeVio.DataTypes.Elements;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Ifc.Stair;
public class StairUnitedIfcContent : UnitedIfcContent
{
    public StairUnitedIfcContent()
    {
        Category = ElementCategory.Stair;

        Properties.Add(new AvaElementProperty(1, AvaElementPropertyStairConst.Count));

        int idx = 2;
        foreach (var prop in AvaElementPropertyStairConst.Properties)
        {
            Properties.Add(new AvaElementProperty(idx++, prop));
        }
    }

    protected override void PopulateProperties(IfcContent content)
    {
        // Each content adds the value "1", tagged with its name and id.
        Properties["Count"].AddValue("1", content.Name, content.ElementId);
    }

    protected override IEnumerable<IfcContent> GetQuantityContent(IfcContentCollection content, List<System.Guid> filteredIds)
    {
        // When filteredIds is null, the ?. expression yields null. Since null != true is true,
        // nothing is excluded.
        IfcContent[] contents = content.Where(c => c.Category == Category && filteredIds?.Contains(c.ElementId) != true).ToArray();
        // These are the ids of the stairs themselves, taken before assemblies are expanded into
        // flights.
        SelectionElementIds = [.. contents.Select(c => c.ElementId).Distinct()];

        return contents.SelectMany(c =>
        {
            // Contents that are no stair assembly are returned as they are
            if (c is not StairIfcContent stairIfcContent || !stairIfcContent.IsAssembly)
            {
                // DistinctBy below ensures that a flight reached both directly and through an
                // assembly is counted only once.
                return [c];
            }

            // A stair assembly is replaced by its flights, which carry the information of the stair
            return stairIfcContent.Flights;
        }).DistinctBy(c => (c.ProjectId, c.ElementId));
    }
}
