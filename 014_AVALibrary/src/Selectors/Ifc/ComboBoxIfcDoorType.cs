/*
 * Gives the IfcDoorType selector its labels. The constructor sets VocMap to English text, and
 * InitTranslation swaps in a new German dictionary over the same six keys.
 */
using LanbeVio.DataTypes.Ifc.Door;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcDoorType : AvaComboBox<IfcDoorType>
    {
        public ComboBoxIfcDoorType()
        {
            // NOTDEFINED and None are separate keys here. NOTDEFINED gets the empty label, while
            // None gets the "not defined" wording, so the two carry different text. A duplicate
            // key would throw ArgumentException in the constructor.
            VocMap = new Dictionary<IfcDoorType, string>() {
                { IfcDoorType.NOTDEFINED, "" },
                { IfcDoorType.DOOR, "door" },
                { IfcDoorType.GATE, "gate" },
                { IfcDoorType.TRAPDOOR, "trap door" },
                { IfcDoorType.USERDEFINED, "user defined" },
                { IfcDoorType.None, "not defined" }
            };
        }
        /// <summary>
        /// Replaces the table as a whole, so the English entries do not survive the call.
        /// </summary>
        public override void InitTranslation()
        {
            VocMap = new Dictionary<IfcDoorType, string>()
            {
                { IfcDoorType.NOTDEFINED, "" },
                { IfcDoorType.DOOR, "Tür" },
                { IfcDoorType.GATE, "Tor" },
                { IfcDoorType.TRAPDOOR, "Falltür" },
                { IfcDoorType.USERDEFINED, "Benutzerdefiniert" },
                { IfcDoorType.None, "nicht definiert" }
            };
        }
    }
}
