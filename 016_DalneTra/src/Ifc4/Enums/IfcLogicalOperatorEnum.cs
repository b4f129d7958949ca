/*
 * Logical operators numbered 1 to 5. There is no NOTDEFINED member, so zero not_set is the only
 * unset value.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcLogicalOperatorEnum
    {
        not_set = 0, //descriptive only
        LOGICALAND,
        LOGICALOR,
        LOGICALXOR,
        LOGICALNOTAND,
        LOGICALNOTOR
    }
}
