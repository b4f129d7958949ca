/*
 * Holds two settable integers, Id and LineExtender, for sort order management.
 */
namespace LanbeVio.DataTypes;

public interface IAvaSortOrderManagement
{
    public int Id { get; set; }

    public int LineExtender { get; set; }
}
