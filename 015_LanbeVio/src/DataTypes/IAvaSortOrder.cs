/*
 * Exposes one read-only string, AlternativeSortOrder, for sort handling.
 */
namespace LanbeVio.DataTypes;

public interface IAvaSortOrder
{
    public string AlternativeSortOrder { get; }
}
