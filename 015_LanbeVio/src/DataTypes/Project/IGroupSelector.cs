/*
 * Gives access to a project's group collections and positions; the groups can be set, but
 * Positions cannot be replaced through it.
 */
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;

namespace LanbeVio.DataTypes.Project;

public interface IGroupSelector
{
    HauptgruppeCollection Hauptgruppen { get; set; }
    ObergruppeCollection Obergruppen { get; set; }
    PositionCollection Positions { get; }
    bool IsOgUnitedProject { get; }
}
