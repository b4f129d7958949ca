/*
 * A collection item with a string Index and its own equality check.
 */
namespace LanbeVio.DataTypes;

public interface IAvaCollectionItem
{
    string Index { get; }

    bool IsEqual(IAvaCollectionItem item);
}
