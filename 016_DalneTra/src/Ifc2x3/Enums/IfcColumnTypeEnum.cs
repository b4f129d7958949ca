/*
 * Column type values: not_set, COLUMN, USERDEFINED and NOTDEFINED.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcColumnTypeEnum
    {
        not_set,
        COLUMN,
        USERDEFINED,
        NOTDEFINED,
    }   
}
