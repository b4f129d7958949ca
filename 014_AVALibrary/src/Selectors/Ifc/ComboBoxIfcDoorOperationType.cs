/*
 * Supplies the door operation selector with its text: a combo box over IfcDoorOperationsType that
 * hands its enum-to-label table to the base class AvaComboBox through the inherited VocMap
 * property. The constructor fills VocMap with English labels. The InitTranslation override
 * replaces the whole table with German labels for the same twenty keys. Both methods assign a new
 * dictionary rather than editing entries, so whichever ran last decides the labels. A key added to
 * only one table exists in only that language.
 */
using LanbeVio.DataTypes.Ifc.Door;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcDoorOperationType : AvaComboBox<IfcDoorOperationsType>
    {
        /// <summary>
        /// Runs before any translation call, so the English table is the one in place until
        /// InitTranslation is invoked.
        /// </summary>
        public ComboBoxIfcDoorOperationType()
        {
            // A collection initializer calls Add for each pair, so listing the same enum value
            // twice throws ArgumentException when the control is constructed. None is paired with
            // an empty string rather than a word, which gives the unset choice no visible text.
            VocMap = new Dictionary<IfcDoorOperationsType, string>() {
                { IfcDoorOperationsType.None, "" },
                { IfcDoorOperationsType.SingleSwingLeft, "single swing left" },
                { IfcDoorOperationsType.SINGLE_SWING_RIGHT, "single swing right" },
                { IfcDoorOperationsType.DOUBLE_DOOR_SINGLE_SWING, "double door single swing" },
                { IfcDoorOperationsType.DOUBLE_DOOR_DOUBLE_SWING, "double door double swing" },
                { IfcDoorOperationsType.DOUBLE_DOOR_DOUBLE_SWING_LEFT, "double door double swing left" },
                { IfcDoorOperationsType.DOUBLE_DOOR_DOUBLE_SWING_RIGHT, "double door double swing right" },
                { IfcDoorOperationsType.DOUBLE_DOOR_SINGLE_SWING_OPPOSITE_LEFT, "double door double swing opposite left" },
                { IfcDoorOperationsType.DOUBLE_DOOR_SINGLE_SWING_OPPOSITE_RIGHT, "double door double swing opposite reight" },
                { IfcDoorOperationsType.SLIDING_TO_LEFT, "sliding left" },
                { IfcDoorOperationsType.SLIDING_TO_RIGHT, "sliding right" },
                { IfcDoorOperationsType.DOUBLE_DOOR_SLIDING, "double door sliding" },
                { IfcDoorOperationsType.FOLDING_TO_LEFT, "folding left" },
                { IfcDoorOperationsType.FOLDING_TO_RIGHT, "folding right" },
                { IfcDoorOperationsType.DOUBLE_DOOR_FOLDING, "double door folding" },
                { IfcDoorOperationsType.REVOLVING, "revolving" },
                { IfcDoorOperationsType.ROLLINGUP, "rolling up" },
                { IfcDoorOperationsType.SWING_FIXED_LEFT, "swing fixed left" },
                { IfcDoorOperationsType.SWING_FIXED_RIGHT, "swing fixed right" },
                { IfcDoorOperationsType.USERDEFINED, "user defined" },
            };
        }
        /// <summary>
        /// Overrides the base hook by building a fresh dictionary on every call. Repeated calls
        /// therefore give an equal table, and the English table from the constructor is dropped
        /// rather than merged. For example, SLIDING_TO_LEFT changes from "sliding left" to
        /// "Schiebetür links".
        /// </summary>
        public override void InitTranslation()
        {
            // Keep this key list in step with the constructor's. Both list the same twenty values
            // in the same order, with None again paired with an empty label.
            VocMap = new Dictionary<IfcDoorOperationsType, string>()
            {
                { IfcDoorOperationsType.None, "" },
                { IfcDoorOperationsType.SingleSwingLeft, "Flügeltür links" },
                { IfcDoorOperationsType.SINGLE_SWING_RIGHT, "Flügeltür rechts" },
                { IfcDoorOperationsType.DOUBLE_DOOR_SINGLE_SWING, "Doppelflügeltür" },
                { IfcDoorOperationsType.DOUBLE_DOOR_DOUBLE_SWING, "Doppelflügeltür-freischwingend" },
                { IfcDoorOperationsType.DOUBLE_DOOR_DOUBLE_SWING_LEFT, "Doppelflügeltür-freischwingend-links" },
                { IfcDoorOperationsType.DOUBLE_DOOR_DOUBLE_SWING_RIGHT, "Doppelflügeltür-freischwingend-rechts" },
                { IfcDoorOperationsType.DOUBLE_DOOR_SINGLE_SWING_OPPOSITE_LEFT, "Doppelflügeltür-entgegenschwingend-links" },
                { IfcDoorOperationsType.DOUBLE_DOOR_SINGLE_SWING_OPPOSITE_RIGHT, "Doppelflügeltür-entgegenschwingend-rechts" },
                { IfcDoorOperationsType.SLIDING_TO_LEFT, "Schiebetür links" },
                { IfcDoorOperationsType.SLIDING_TO_RIGHT, "Schiebetür rechts" },
                { IfcDoorOperationsType.DOUBLE_DOOR_SLIDING, "Schiebetür beidseitig" },
                { IfcDoorOperationsType.FOLDING_TO_LEFT, "Falttür links" },
                { IfcDoorOperationsType.FOLDING_TO_RIGHT, "Falttür rechts" },
                { IfcDoorOperationsType.DOUBLE_DOOR_FOLDING, "Falttür beidseitig" },
                { IfcDoorOperationsType.REVOLVING, "Drehtür" },
                { IfcDoorOperationsType.ROLLINGUP, "Rolltor" },
                { IfcDoorOperationsType.SWING_FIXED_LEFT, "Doppelflügtur-links-fix" },
                { IfcDoorOperationsType.SWING_FIXED_RIGHT, "Doppelflügtur-rechts-fix" },
                { IfcDoorOperationsType.USERDEFINED, "Benutzerdefiniert" },
            };
        }
    }
}
