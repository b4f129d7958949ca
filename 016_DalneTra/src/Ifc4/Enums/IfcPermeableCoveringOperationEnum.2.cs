/*
 * Permeable covering operations: GRILL is 1, LOUVER 2 and SCREEN 3, then USERDEFINED is 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcPermeableCoveringOperationEnum
    {
        not_set = 0, //descriptive only
        GRILL,
        LOUVER,
        SCREEN,
        USERDEFINED,
        NOTDEFINED
    }
}
