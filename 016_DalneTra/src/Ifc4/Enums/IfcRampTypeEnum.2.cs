/*
 * Ramp kinds: STRAIGHT_RUN_RAMP is 1, HALF_TURN_RAMP 5 and SPIRAL_RAMP 6. These values differ from
 * the ramp flight list, where SPIRAL is 2.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcRampTypeEnum
    {
        not_set = 0, //descriptive only
        STRAIGHT_RUN_RAMP,
        TWO_STRAIGHT_RUN_RAMP,
        QUARTER_TURN_RAMP,
        TWO_QUARTER_TURN_RAMP,
        HALF_TURN_RAMP,
        SPIRAL_RAMP,
        USERDEFINED,
        NOTDEFINED
    }
}
