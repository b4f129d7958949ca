/*
 * Compressor type values, with not_set as 0 and NOTDEFINED as 17. The numbers follow declaration
 * order, so inserting a member shifts USERDEFINED (16) and any stored numbers after it.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcCompressorTypeEnum
    {
        not_set,
        DYNAMIC,
        RECIPROCATING,
        ROTARY,
        SCROLL,
        TROCHOIDAL,
        SINGLESTAGE,
        BOOSTER,
        OPENTYPE,
        HERMETIC,
        SEMIHERMETIC,
        WELDEDSHELLHERMETIC,
        ROLLINGPISTON,
        ROTARYVANE,
        SINGLESCREW,
        TWINSCREW,
        USERDEFINED,
        NOTDEFINED,
    }   
}
