/*
 * Supplies the IfcPlateType selector's labels via VocMap. The constructor uses English text, and
 * the InitTranslation override replaces the table with German text over the same five keys.
 */
using LanbeVio.DataTypes.Ifc.Plate;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcPlateType : AvaComboBox<IfcPlateType>
    {
        public ComboBoxIfcPlateType()
        {
            // NOTDEFINED gets the empty label, while None gets the "not defined" text. A repeated
            // key would throw ArgumentException during construction.
            VocMap = new Dictionary<IfcPlateType, string>() {
                { IfcPlateType.NOTDEFINED, "" },
                { IfcPlateType.CURTAIN_PANEL, "curtain panel" },
                { IfcPlateType.SHEET, "sheet" },
                { IfcPlateType.USERDEFINED, "user defined" },
                { IfcPlateType.None, "not defined" }
            };
        }
        /// <summary>
        /// Replaces the table outright. For example, SHEET moves from "sheet" to "Scheibe".
        /// </summary>
        public override void InitTranslation()
        {
            VocMap = new Dictionary<IfcPlateType, string>()
            {
                { IfcPlateType.NOTDEFINED, "" },
                { IfcPlateType.CURTAIN_PANEL, "Wandscheibe" },
                { IfcPlateType.SHEET, "Scheibe" },
                { IfcPlateType.USERDEFINED, "Benutzerdefiniert" },
                { IfcPlateType.None, "Nicht definiert" }
            };
        }
    }
}
