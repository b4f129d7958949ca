/*
 * Furniture element kinds; not_set at 0 is what an unassigned field holds.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSystemFurnitureElementTypeEnum
    {
        // Fields
        not_set = 0,
        PANEL = 1,
        WORKSURFACE = 2,
        USERDEFINED = 3,
        NOTDEFINED = 4
    }
}
