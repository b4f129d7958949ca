/*
 * Benchmark comparisons with not_set as 0 and no NOTDEFINED member.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcBenchmarkEnum
    {
        not_set,
        GREATERTHAN,
        GREATERTHANOREQUALTO,
        LESSTHAN,
        LESSTHANOREQUALTO,
        EQUALTO,
        NOTEQUALTO,
    }   
}
