/*
 * Space heater kinds: CONVECTOR is 1 and RADIATOR 2, with zero kept for not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSpaceHeaterTypeEnum
    {
        not_set = 0, //descriptive only
        CONVECTOR,
        RADIATOR,
        USERDEFINED,
        NOTDEFINED
    }
}
