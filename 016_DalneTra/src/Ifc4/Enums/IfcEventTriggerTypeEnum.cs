/*
 * Event trigger kinds: EVENTRULE is 1 and NOTDEFINED 6, with not_set as the zero default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcEventTriggerTypeEnum
    {
        not_set = 0, //descriptive only
        EVENTRULE,
        EVENTMESSAGE,
        EVENTTIME,
        EVENTCOMPLEX,
        USERDEFINED,
        NOTDEFINED
    }
}
