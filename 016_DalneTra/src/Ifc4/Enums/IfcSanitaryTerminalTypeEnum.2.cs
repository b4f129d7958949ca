/*
 * Sanitary terminal kinds: BATH is 1, SINK 5 and WCSEAT 10, then USERDEFINED is 11 and NOTDEFINED
 * 12. SANITARYFOUNTAIN breaks the alphabetical order.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSanitaryTerminalTypeEnum
    {
        not_set = 0, //descriptive only
        BATH,
        BIDET,
        CISTERN,
        SHOWER,
        SINK,
        SANITARYFOUNTAIN,
        TOILETPAN,
        URINAL,
        WASHHANDBASIN,
        WCSEAT,
        USERDEFINED,
        NOTDEFINED
    }
}
