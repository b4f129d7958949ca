/*
 * Numbers audio-visual appliances 1 to 13 alphabetically, then USERDEFINED and NOTDEFINED; an
 * unassigned field reads as the zero member, not as NOTDEFINED.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAudioVisualApplianceTypeEnum
    {
        not_set = 0,
        AMPLIFIER = 1,
        CAMERA = 2,
        COMMUNICATIONTERMINAL = 3,
        DISPLAY = 4,
        MICROPHONE = 5,
        PLAYER = 6,
        PROJECTOR = 7,
        RECEIVER = 8,
        RECORDINGEQUIPMENT = 9,
        SPEAKER = 10,
        SWITCHER = 11,
        TELEPHONE = 12,
        TUNER = 13,
        USERDEFINED = 14,
        NOTDEFINED = 15,
    }
}
