/*
 * Layer set directions: AXIS1 to AXIS3 have the values 1 to 3, matching their digits.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcLayerSetDirectionEnum
    {
        not_set = 0, //descriptive only
        AXIS1,
        AXIS2,
        AXIS3
    }
}
