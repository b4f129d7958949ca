using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;

namespace LanbeVio.External;

/// <summary>
/// The IFC elements behind positions, as the quantity calculations list them under each position,
/// for the CAD link.
/// </summary>
public static class CadLinkSelection
{
    public static Guid[] ForPositions(IEnumerable<Mengenberechnung> mbs, IEnumerable<Position> positions)
    {
        var indexes = new HashSet<string>(positions.Select(p => p.PosIndex));
        var guids = new List<Guid>();
        foreach (var mb in mbs)
        {
            // Element lines belong to the position line above them.
            var inPosition = false;
            foreach (var line in mb)
            {
                if (line.LType == MbLineType.Position)
                    inPosition = line.GetPosRef(false) is { } pos && indexes.Contains(pos.PosIndex);
                else if (inPosition && line is MblElementFormel { McValues: not null } element)
                    guids.AddRange(element.McValues.Where(v => v.Components != null)
                        .SelectMany(v => v.Components).Select(c => c.IfcGuid));
            }
        }
        return guids.Distinct().ToArray();
    }
}
