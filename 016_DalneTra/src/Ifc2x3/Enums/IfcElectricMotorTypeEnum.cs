/*
 * Electric motor type values, with not_set as 0 and NOTDEFINED as 7.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcElectricMotorTypeEnum
    {
        not_set,
        DC,
        INDUCTION,
        POLYPHASE,
        RELUCTANCESYNCHRONOUS,
        SYNCHRONOUS,
        USERDEFINED,
        NOTDEFINED,
    }   
}
