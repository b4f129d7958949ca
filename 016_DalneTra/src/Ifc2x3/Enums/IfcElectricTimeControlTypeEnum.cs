/*
 * Electric time control type values, with not_set as the zero default.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcElectricTimeControlTypeEnum
    {
        not_set,
        TIMECLOCK,
        TIMEDELAY,
        RELAY,
        USERDEFINED,
        NOTDEFINED,
    }   
}
