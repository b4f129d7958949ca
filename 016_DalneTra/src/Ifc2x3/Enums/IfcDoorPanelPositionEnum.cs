/*
 * Door panel position values, with not_set as 0 and NOTDEFINED as 4.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcDoorPanelPositionEnum
    {
        not_set,
        LEFT,
        MIDDLE,
        RIGHT,
        NOTDEFINED,
    }   
}
