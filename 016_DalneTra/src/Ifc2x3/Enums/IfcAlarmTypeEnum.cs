/*
 * Alarm type values, where not_set is the zero default followed by the kinds.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcAlarmTypeEnum
    {
        not_set,
        BELL,
        BREAKGLASSBUTTON,
        LIGHT,
        MANUALPULLBOX,
        SIREN,
        WHISTLE,
        USERDEFINED,
        NOTDEFINED,
    }
}
