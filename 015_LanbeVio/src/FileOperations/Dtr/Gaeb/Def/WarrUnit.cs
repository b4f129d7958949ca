/*
 * Two warranty units: Years, the default 0, and Months, 1.
 */
namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    public enum WarrUnit
    {
        Years,
        Months
    }
}
