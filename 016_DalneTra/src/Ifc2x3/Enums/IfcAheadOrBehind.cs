/*
 * Ahead or behind choice, with not_set as the zero default.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcAheadOrBehind
    {
        not_set,
        AHEAD,
        BEHIND,
    }
}
