/*
 * Which side of a surface applies; not_set 0 is the default and BOTH is 3.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSurfaceSide
    {
        // Fields
        not_set = 0,
        POSITIVE = 1,
        NEGATIVE = 2,
        BOTH = 3
    }

}
