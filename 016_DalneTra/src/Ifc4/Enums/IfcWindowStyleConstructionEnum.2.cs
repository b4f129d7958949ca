/*
 * Window frame materials; OTHER_CONSTRUCTION stands where other enums put USERDEFINED, and not_set
 * is the zero default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWindowStyleConstructionEnum
    {
        // Fields
        not_set = 0,
        ALUMINIUM = 1,
        HIGH_GRADE_STEEL = 2,
        STEEL = 3,
        WOOD = 4,
        ALUMINIUM_WOOD = 5,
        PLASTIC = 6,
        OTHER_CONSTRUCTION = 7,
        NOTDEFINED = 8
    }
}
