/*
 * Three options; Eignungskriterien comes first, so it is the default.
 */
#nullable disable
namespace LanbeVio.DataTypes.Project.Spiegel.Punktebewertung
{
    public enum PunkteOption
    {
        Eignungskriterien,
        Zuschlagskriterien,
        SelectedBieters
    }
}
