/*
 * Numbers alarm devices 1 to 8 alphabetically, so the two railway devices sit at 5 and 6;
 * USERDEFINED and NOTDEFINED follow.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAlarmTypeEnum
    {
        not_set = 0,
        BELL = 1,
        BREAKGLASSBUTTON = 2,
        LIGHT = 3,
        MANUALPULLBOX = 4,
        RAILWAYCROCODILE = 5,
        RAILWAYDETONATOR = 6,
        SIREN = 7,
        WHISTLE = 8,
        USERDEFINED = 9,
        NOTDEFINED = 10,
    }
}
