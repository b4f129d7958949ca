/*
 * Pipe segment kinds: CULVERT is 1 through SPOOL 5, then USERDEFINED is 6 and NOTDEFINED 7.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcPipeSegmentTypeEnum
    {
        not_set = 0, //descriptive only
        CULVERT,
        FLEXIBLESEGMENT,
        RIGIDSEGMENT,
        GUTTER,
        SPOOL,
        USERDEFINED,
        NOTDEFINED
    }
}
