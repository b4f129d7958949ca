namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcDoorTypeOperationEnum
    {
        not_set,
        DOUBLE_DOOR_DOUBLE_SWING,
        DOUBLE_DOOR_FOLDING,
        DOUBLE_DOOR_LIFTING_VERTICAL,
        DOUBLE_DOOR_SINGLE_SWING,
        DOUBLE_DOOR_SINGLE_SWING_OPPOSITE_LEFT,
        DOUBLE_DOOR_SINGLE_SWING_OPPOSITE_RIGHT,
        DOUBLE_DOOR_SLIDING,
        DOUBLE_SWING_LEFT,
        DOUBLE_SWING_RIGHT,
        FOLDING_TO_LEFT,
        FOLDING_TO_RIGHT,
        LIFTING_HORIZONTAL,
        LIFTING_VERTICAL_LEFT,
        LIFTING_VERTICAL_RIGHT,
        REVOLVING,
        REVOLVING_VERTICAL,
        ROLLINGUP,
        SINGLE_SWING_LEFT,
        SINGLE_SWING_RIGHT,
        SLIDING_TO_LEFT,
        SLIDING_TO_RIGHT,
        SWING_FIXED_LEFT,
        SWING_FIXED_RIGHT,
        USERDEFINED,
        NOTDEFINED,
    }
}
