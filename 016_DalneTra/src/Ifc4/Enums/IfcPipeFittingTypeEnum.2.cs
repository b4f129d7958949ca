/*
 * Pipe fitting kinds: BEND is 1 through TRANSITION 7, then USERDEFINED is 8 and NOTDEFINED 9, with
 * zero left to not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcPipeFittingTypeEnum
    {
        not_set = 0, //descriptive only
        BEND,
        CONNECTOR,
        ENTRY,
        EXIT,
        JUNCTION,
        OBSTRUCTION,
        TRANSITION,
        USERDEFINED,
        NOTDEFINED
    }
}
