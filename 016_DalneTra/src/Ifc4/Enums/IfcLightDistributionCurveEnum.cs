/*
 * Distribution curve kinds: TYPE_A, TYPE_B and TYPE_C are 1 to 3, and NOTDEFINED is 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcLightDistributionCurveEnum
    {
        not_set = 0, //descriptive only
        TYPE_A,
        TYPE_B,
        TYPE_C,
        NOTDEFINED
    }
}
