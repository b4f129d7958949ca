/*
 * Numbers three set operations 1 to 3 alphabetically, with zero left unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBooleanOperator
    {
        not_set = 0,
        DIFFERENCE = 1,
        INTERSECTION = 2,
        UNION = 3,
    }
}
