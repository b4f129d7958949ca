/*
 * Numbers cost schedule kinds 1 to 7 alphabetically, with USERDEFINED at 8, NOTDEFINED at 9 and
 * zero meaning unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCostScheduleTypeEnum
    {
        not_set = 0,
        BUDGET = 1,
        COSTPLAN = 2,
        ESTIMATE = 3,
        PRICEDBILLOFQUANTITIES = 4,
        SCHEDULEOFRATES = 5,
        TENDER = 6,
        UNPRICEDBILLOFQUANTITIES = 7,
        USERDEFINED = 8,
        NOTDEFINED = 9,
    }
}
