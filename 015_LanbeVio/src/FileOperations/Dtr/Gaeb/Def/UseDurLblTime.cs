/*
 * Five time units from minute (0) to month (4), shortest first.
 */
namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    public enum UseDurLblTime
    {
        minute,
        hour,
        day,
        week,
        month
    }
}
