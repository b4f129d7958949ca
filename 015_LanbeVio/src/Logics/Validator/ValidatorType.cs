/*
 * Declares four distinct validation kinds, KeineValidierung (0), A2063 (1), B2063 (2) and
 * GaebXml32 (3); every later member aliases one of them.
 */
namespace LanbeVio.Logics.Validator
{
    public enum ValidatorType
    {
        KeineValidierung,
        A2063,
        B2063,
        GaebXml32,

        // other names the callers use for the same checks
        None = KeineValidierung,
        Default = KeineValidierung,
        NORMAL = KeineValidierung,
        BaseEntry = KeineValidierung,
        FullnameRequired = KeineValidierung,
        PositionTable = KeineValidierung,
        WZeProjekt = KeineValidierung,
        Ava = A2063,
        A2063Lax = A2063,
        A2063_2015 = A2063,
        VobSpecific = A2063,
        B2063Lv = B2063,
        VendorSpecific = B2063,
        Gaeb = GaebXml32,
        XmlGaeb = GaebXml32
    }
}
