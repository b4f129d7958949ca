/*
 * Data origin values, with not_set as the zero default value.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcDataOriginEnum
    {
        not_set,
        MEASURED,
        PREDICTED,
        SIMULATED,
        USERDEFINED,
        NOTDEFINED,
    }   
}
