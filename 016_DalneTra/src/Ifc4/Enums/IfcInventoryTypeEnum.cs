/*
 * Inventory kinds: the asset, space and furniture inventories take 1 to 3, then USERDEFINED is 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcInventoryTypeEnum
    {
        not_set = 0, //descriptive only
        ASSETINVENTORY,
        SPACEINVENTORY,
        FURNITUREINVENTORY,
        USERDEFINED,
        NOTDEFINED
    }
}
