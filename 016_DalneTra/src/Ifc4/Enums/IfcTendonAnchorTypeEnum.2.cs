/*
 * Tendon anchor kinds numbered 1 to 5; not_set 0 is the default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcTendonAnchorTypeEnum
    {
        // Fields
        not_set = 0,
        COUPLER = 1,
        FIXED_END = 2,
        TENSIONING_END = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5
    }
}
