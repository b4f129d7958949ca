/*
 * Chiller type values, with not_set as the zero default value.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcChillerTypeEnum
    {
        not_set,
        AIRCOOLED,
        WATERCOOLED,
        HEATRECOVERY,
        USERDEFINED,
        NOTDEFINED,
    }   
}
