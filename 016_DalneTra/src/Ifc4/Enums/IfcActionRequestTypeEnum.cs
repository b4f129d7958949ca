/*
 * Numbers request channels 1 to 5 alphabetically, then USERDEFINED and NOTDEFINED, with zero
 * meaning unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcActionRequestTypeEnum
    {
        not_set = 0,
        EMAIL = 1,
        FAX = 2,
        PHONE = 3,
        POST = 4,
        VERBAL = 5,
        USERDEFINED = 6,
        NOTDEFINED = 7,
    }
}
