/*
 * Furniture kinds: CHAIR is 1 through SOFA 7, then USERDEFINED is 8 and NOTDEFINED 9.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcFurnitureTypeEnum
    {
        not_set = 0, //descriptive only
        CHAIR,
        TABLE,
        DESK,
        BED,
        FILECABINET,
        SHELF,
        SOFA,
        USERDEFINED,
        NOTDEFINED
    }
}
