/*
 * Four text directions; not_set is at 0, so no direction is the default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcTextPath
    {
        // Fields
        not_set = 0,
        LEFT = 1,
        RIGHT = 2,
        UP = 3,
        DOWN = 4
    }
}
