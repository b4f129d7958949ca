/*
 * Boolean operators, with not_set as 0, then UNION, INTERSECTION and DIFFERENCE.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcBooleanOperator
    {
        not_set,
        UNION,
        INTERSECTION,
        DIFFERENCE,
    }   
}
