/*
 * Stair types with None first as the default. Five more members, from STRAIGHT to FREEFORM, follow
 * NOTDEFINED, so their numbers depend on every member before them, and inserting an earlier member
 * would shift them.
 */
namespace LanbeVio.DataTypes.Ifc.Stair;

public enum IfcStairType
{
    None,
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
    LADDER,
    USERDEFINED,
    NOTDEFINED,
    STRAIGHT,
    WINDER,
    SPIRAL,
    CURVED,
    FREEFORM
}
