/*
 * Gives FACTORY and SITE the values 1 and 2 and NOTDEFINED the value 3; there is no USERDEFINED
 * member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAssemblyPlaceEnum
    {
        not_set = 0,
        FACTORY = 1,
        SITE = 2,
        NOTDEFINED = 3,
    }
}
