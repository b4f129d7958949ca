/*
 * Project order kinds: CHANGEORDER is 1 through WORKORDER 5, then USERDEFINED is 6 and NOTDEFINED
 * 7.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcProjectOrderTypeEnum
    {
        not_set = 0, //descriptive only
        CHANGEORDER,
        MAINTENANCEWORKORDER,
        MOVEORDER,
        PURCHASEORDER,
        WORKORDER,
        USERDEFINED,
        NOTDEFINED
    }
}
