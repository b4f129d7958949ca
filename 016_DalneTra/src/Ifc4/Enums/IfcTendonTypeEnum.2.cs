/*
 * Tendon kinds numbered 1 to 6; not_set 0 is the default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcTendonTypeEnum
    {
        // Fields
        not_set = 0,
        BAR = 1,
        COATED = 2,
        STRAND = 3,
        WIRE = 4,
        USERDEFINED = 5,
        NOTDEFINED = 6
    }
}
