/*
 * Trimming preference choices, with UNSPECIFIED at 3 as its own member; not_set is 0.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcTrimmingPreference
    {
        // Fields
        not_set = 0,
        CARTESIAN = 1,
        PARAMETER = 2,
        UNSPECIFIED = 3
    }
}
