/*
 * FINNED is the only concrete tube bundle kind besides USERDEFINED and NOTDEFINED; not_set is 0.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcTubeBundleTypeEnum
    {
        // Fields
        not_set = 0,
        FINNED = 1,
        USERDEFINED = 2,
        NOTDEFINED = 3
    }
}
