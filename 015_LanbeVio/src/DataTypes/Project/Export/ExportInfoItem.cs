/*
 * Pairs an original and a new position index; the constructor stores both references as given and
 * always sets UsedNorm to Norm.A2063.
 */
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Pos.Structure;

namespace LanbeVio.DataTypes.Project.Export
{
    public class ExportInfoItem
    {
        public Norm UsedNorm;
        public PositionsIndexClass PiOriginal;
        public PositionsIndexClass PiNew;

        public ExportInfoItem(PositionsIndexClass piOriginal, PositionsIndexClass piNew)
        {
            UsedNorm = Norm.A2063;
            PiOriginal = piOriginal;
            PiNew = piNew;
        }
    }
}
