/*
 * Numbers window frame materials 1 to 8; there is no USERDEFINED member, and OTHER_CONSTRUCTION at
 * 7 precedes NOTDEFINED.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcWindowStyleConstructionEnum
    {
        not_set = 0,
        ALUMINIUM = 1,
        HIGH_GRADE_STEEL = 2,
        STEEL = 3,
        WOOD = 4,
        ALUMINIUM_WOOD = 5,
        PLASTIC = 6,
        OTHER_CONSTRUCTION = 7,
        NOTDEFINED = 8,
    }
}
