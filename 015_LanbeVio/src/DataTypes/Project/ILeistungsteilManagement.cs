/*
 * Holds positions, the Leistungsteil collection and the selected Leistungsteil; only Positions
 * cannot be replaced.
 */
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;

namespace LanbeVio.DataTypes.Project
{
    public interface ILeistungsteilManagement
    {
        PositionCollection Positions { get; }
        LeistungsteilCollection Leistungsteile { get; set; }
        Leistungsteil SelectedLt { get; set; }
    }
}
