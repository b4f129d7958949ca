/*
 * Opening kinds: OPENING is 1, RECESS 2, USERDEFINED 3 and NOTDEFINED 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcOpeningElementTypeEnum
    {
        not_set = 0, //descriptive only
        OPENING,
        RECESS,
        USERDEFINED,
        NOTDEFINED
    }
}
