/*
 * Numbers compressor kinds 1 to 15 alphabetically, so related names such as ROTARY 7 and
 * ROTARYVANE 8 sit side by side; USERDEFINED is 16 and NOTDEFINED 17.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCompressorTypeEnum
    {
        not_set = 0,
        BOOSTER = 1,
        DYNAMIC = 2,
        HERMETIC = 3,
        OPENTYPE = 4,
        RECIPROCATING = 5,
        ROLLINGPISTON = 6,
        ROTARY = 7,
        ROTARYVANE = 8,
        SCROLL = 9,
        SEMIHERMETIC = 10,
        SINGLESCREW = 11,
        SINGLESTAGE = 12,
        TROCHOIDAL = 13,
        TWINSCREW = 14,
        WELDEDSHELLHERMETIC = 15,
        USERDEFINED = 16,
        NOTDEFINED = 17,
    }
}
