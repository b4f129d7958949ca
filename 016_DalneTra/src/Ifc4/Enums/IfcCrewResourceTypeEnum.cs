/*
 * Gives OFFICE and SITE the values 1 and 2, unlike 3 and 4 in the address enum.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCrewResourceTypeEnum
    {
        not_set = 0,
        OFFICE = 1,
        SITE = 2,
        USERDEFINED = 3,
        NOTDEFINED = 4,
    }
}
