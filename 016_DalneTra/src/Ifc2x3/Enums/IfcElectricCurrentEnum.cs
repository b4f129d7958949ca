/*
 * Electric current values, with not_set as 0 and NOTDEFINED as 3.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcElectricCurrentEnum
    {
        not_set,
        ALTERNATING,
        DIRECT,
        NOTDEFINED,
    }   
}
