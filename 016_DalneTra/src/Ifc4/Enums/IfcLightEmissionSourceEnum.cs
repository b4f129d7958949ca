/*
 * Light emission sources, whose values do not line up with the lamp kinds list. FLUORESCENT is 2
 * in both, but METALHALIDE is 9 here against 7 there, so casting between the two by number
 * mismatches. NOTDEFINED is 11, and there is no USERDEFINED member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcLightEmissionSourceEnum
    {
        not_set = 0, //descriptive only
        COMPACTFLUORESCENT,
        FLUORESCENT,
        HIGHPRESSUREMERCURY,
        HIGHPRESSURESODIUM,
        LIGHTEMITTINGDIODE,
        LOWPRESSURESODIUM,
        LOWVOLTAGEHALOGEN,
        MAINVOLTAGEHALOGEN,
        METALHALIDE,
        TUNGSTENFILAMENT,
        NOTDEFINED
    }
}
