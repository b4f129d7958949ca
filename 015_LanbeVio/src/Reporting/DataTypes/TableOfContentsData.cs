/*
 * Holds one table-of-contents entry: a position id, its nesting level, and a Caption set after
 * construction.
 */
namespace LanbeVio.Reporting.DataTypes;

public class TableOfContentsData
{
    public TableOfContentsData(int posId, int level)
    {
        PosId = posId;
        Level = level;
    }

    public int PosId { get; set; }
    public string Caption { get; set; }
    public int Level { get; set; }
}
