/*
 * Supplies the IfcWindowType selector's labels via VocMap. The constructor sets five English
 * entries, and InitTranslation replaces them with German text for the same keys.
 */
using LanbeVio.DataTypes.Ifc.Window;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcWindowType : AvaComboBox<IfcWindowType>
    {
        public ComboBoxIfcWindowType()
        {
            // None gets the empty label. A repeated key would make the initializer throw
            // ArgumentException during construction.
            VocMap = new Dictionary<IfcWindowType, string>() {
                { IfcWindowType.None, "" },
                { IfcWindowType.WINDOW, "window" },
                { IfcWindowType.SKYLIGHT, "sky light" },
                { IfcWindowType.LIGHTDOME, "light dome" },
                { IfcWindowType.USERDEFINED, "user defined"}
            };
        }

        /// <summary>
        /// Assigns a new dictionary, so SKYLIGHT reads "Oberlicht" afterwards instead of "sky
        /// light".
        /// </summary>
        public override void InitTranslation()
        {
            VocMap = new Dictionary<IfcWindowType, string>()
            {
                { IfcWindowType.None, "" },
                { IfcWindowType.WINDOW, "Fenster" },
                { IfcWindowType.SKYLIGHT, "Oberlicht" },
                { IfcWindowType.LIGHTDOME, "Lichtkuppel" },
                { IfcWindowType.USERDEFINED, "Benutzerdefiniert"}
            };
        }
    }
}
