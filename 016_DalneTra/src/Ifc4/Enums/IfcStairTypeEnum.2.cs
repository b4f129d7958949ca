/*
 * Stair kinds, with each winding variant placed just before its turn variant:
 * QUARTER_WINDING_STAIR is 3, QUARTER_TURN_STAIR 4 and SPIRAL_STAIR 11.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcStairTypeEnum
    {
        not_set = 0, //descriptive only
        STRAIGHT_RUN_STAIR,
        TWO_STRAIGHT_RUN_STAIR,
        QUARTER_WINDING_STAIR,
        QUARTER_TURN_STAIR,
        HALF_WINDING_STAIR,
        HALF_TURN_STAIR,
        TWO_QUARTER_WINDING_STAIR,
        TWO_QUARTER_TURN_STAIR,
        THREE_QUARTER_WINDING_STAIR,
        THREE_QUARTER_TURN_STAIR,
        SPIRAL_STAIR,
        DOUBLE_RETURN_STAIR,
        CURVED_RUN_STAIR,
        TWO_CURVED_RUN_STAIR,
        /// <summary>
        /// USERDEFINED is 15 and NOTDEFINED 16. These do not match the stair flight list, where
        /// USERDEFINED is 6.
        /// </summary>
        USERDEFINED,
        NOTDEFINED
    }
}
