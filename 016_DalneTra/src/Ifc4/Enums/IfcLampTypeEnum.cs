/*
 * Lamp kinds: COMPACTFLUORESCENT is 1, LED 6 and TUNGSTENFILAMENT 9, then USERDEFINED is 10 and
 * NOTDEFINED 11.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcLampTypeEnum
    {
        not_set = 0, //descriptive only
        COMPACTFLUORESCENT,
        FLUORESCENT,
        HALOGEN,
        HIGHPRESSUREMERCURY,
        HIGHPRESSURESODIUM,
        LED,
        METALHALIDE,
        OLED,
        TUNGSTENFILAMENT,
        USERDEFINED,
        NOTDEFINED
    }
}
