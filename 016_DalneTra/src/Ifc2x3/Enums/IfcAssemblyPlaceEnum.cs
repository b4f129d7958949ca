/*
 * Assembly place values, with not_set as 0 and NOTDEFINED as 3.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcAssemblyPlaceEnum
    {
        not_set,
        SITE,
        FACTORY,
        NOTDEFINED,
    }   
}
