/*
 * Event kinds: STARTEVENT is 1, ENDEVENT 2 and INTERMEDIATEEVENT 3, after not_set at 0.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcEventTypeEnum
    {
        not_set = 0, //descriptive only
        STARTEVENT,
        ENDEVENT,
        INTERMEDIATEEVENT,
        USERDEFINED,
        NOTDEFINED
    }
}
