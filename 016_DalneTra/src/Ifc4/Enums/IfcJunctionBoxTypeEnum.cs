/*
 * Junction box kinds: DATA is 1 and POWER 2, with zero reserved for not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcJunctionBoxTypeEnum
    {
        not_set = 0, //descriptive only
        DATA,
        POWER,
        USERDEFINED,
        NOTDEFINED
    }
}
