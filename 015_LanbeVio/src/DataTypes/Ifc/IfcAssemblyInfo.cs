using System.Xml.Linq;

namespace LanbeVio.DataTypes.Ifc;

public class IfcAssemblyInfo
{
    public record Parent(Guid ElementId, string Relationship);

    public List<Parent> Parents = [];
    public List<string> Materials = [];

    public bool IsEmpty => Parents.Count == 0 && Materials.Count == 0;

    public XElement ToXml() =>
        new XElement("Assembly", Parents.Select(p => new XElement("Parent", new XAttribute("id", p.ElementId.ToString()), new XAttribute("relationship", p.Relationship))),
            Materials.Select(m => new XElement("Material", m)));

    public static IfcAssemblyInfo FromXml(XElement element)
    {
        IfcAssemblyInfo info = new();
        foreach (var p in element.Elements("Parent"))
        {
            if (Guid.TryParse((string?)p.Attribute("id"), out Guid id) && id != Guid.Empty)
            {
                info.Parents.Add(new Parent(id, (string?)p.Attribute("relationship") ?? "IFCRELAGGREGATES"));
            }
        }

        info.Materials = element.Elements("Material").Select(m => m.Value).ToList();
        return info;
    }
}
