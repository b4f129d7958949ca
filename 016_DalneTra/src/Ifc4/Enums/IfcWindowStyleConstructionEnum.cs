/*
 * Names the materials a window style is built from. Zero is not_set.
 */
namespace DalneTra.Ifc4.Enums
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
        /// <summary>
        /// There is no USERDEFINED here; OTHER_CONSTRUCTION takes that place before NOTDEFINED.
        /// </summary>
        OTHER_CONSTRUCTION = 7,
        NOTDEFINED = 8,
    }
}
