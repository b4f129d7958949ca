/*
 * A collection item that adds two settable strings, ManagerUiKeyCol and ManagerUiDataCol.
 */
namespace LanbeVio.DataTypes;

public interface IManageableAvaCollectionItem : IAvaCollectionItem
{
    string ManagerUiKeyCol { get; set; }

    string ManagerUiDataCol { get; set; }
}
