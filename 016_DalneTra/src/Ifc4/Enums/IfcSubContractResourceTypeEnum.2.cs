/*
 * Subcontract resource kinds; not_set at 0 marks a value never assigned.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSubContractResourceTypeEnum
    {
        // Fields
        not_set = 0,
        PURCHASE = 1,
        WORK = 2,
        USERDEFINED = 3,
        NOTDEFINED = 4
    }
}
