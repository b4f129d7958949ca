/*
 * Door operation types in which SingleSwingLeft is zero and None comes last, so an unset field
 * reads as SingleSwingLeft rather than None. Only the first member is written in mixed case.
 */
namespace LanbeVio.DataTypes.Ifc.Door;

public enum IfcDoorOperationsType
{
    SingleSwingLeft,
    SINGLE_SWING_RIGHT,
    DOUBLE_DOOR_SINGLE_SWING,
    DOUBLE_DOOR_DOUBLE_SWING_LEFT,
    DOUBLE_DOOR_DOUBLE_SWING_RIGHT,
    DOUBLE_DOOR_DOUBLE_SWING,
    DOUBLE_DOOR_SINGLE_SWING_OPPOSITE_LEFT,
    DOUBLE_DOOR_SINGLE_SWING_OPPOSITE_RIGHT,
    SLIDING_TO_LEFT,
    SLIDING_TO_RIGHT,
    DOUBLE_DOOR_SLIDING,
    FOLDING_TO_LEFT,
    FOLDING_TO_RIGHT,
    DOUBLE_DOOR_FOLDING,
    REVOLVING,
    ROLLINGUP,
    SWING_FIXED_LEFT,
    SWING_FIXED_RIGHT,
    USERDEFINED,
    None
}
