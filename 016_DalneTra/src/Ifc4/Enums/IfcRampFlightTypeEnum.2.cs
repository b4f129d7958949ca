/*
 * Ramp flight kinds: STRAIGHT is 1, SPIRAL 2, USERDEFINED 3 and NOTDEFINED 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcRampFlightTypeEnum
    {
        not_set = 0, //descriptive only
        STRAIGHT,
        SPIRAL,
        USERDEFINED,
        NOTDEFINED
    }
}
