/*
 * Physical or virtual flag: PHYSICAL is 1, VIRTUAL 2 and NOTDEFINED 3.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcPhysicalOrVirtualEnum
    {
        not_set = 0, //descriptive only
        PHYSICAL,
        VIRTUAL,
        NOTDEFINED
    }
}
