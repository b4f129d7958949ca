/*
 * Sequence links: START_START is 1, START_FINISH 2, FINISH_START 3 and FINISH_FINISH 4, then
 * USERDEFINED is 5.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSequenceEnum
    {
        not_set = 0, //descriptive only
        START_START,
        START_FINISH,
        FINISH_START,
        FINISH_FINISH,
        USERDEFINED,
        NOTDEFINED
    }
}
