/*
 * Arithmetic operators with not_set as 0 and no USERDEFINED or NOTDEFINED member.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcArithmeticOperatorEnum
    {
        not_set,
        ADD,
        DIVIDE,
        MULTIPLY,
        SUBTRACT,
    }   
}
