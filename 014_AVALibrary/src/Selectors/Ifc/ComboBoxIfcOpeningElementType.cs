/*
 * Labels the IfcOpeningElementType selector. The constructor sets four English entries in VocMap,
 * and InitTranslation overwrites the table with German text for the same four keys.
 */
using LanbeVio.DataTypes.Ifc.OpeningElement;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcOpeningElementType : AvaComboBox<IfcOpeningElementType>
    {
        public ComboBoxIfcOpeningElementType()
        {
            // None is the blank entry here, and no separate NOTDEFINED key appears in either
            // table.
            VocMap = new Dictionary<IfcOpeningElementType, string>() {
                { IfcOpeningElementType.None, "" },
                { IfcOpeningElementType.OPENING, "opening" },
                { IfcOpeningElementType.RECESS, "recess" },
                { IfcOpeningElementType.USERDEFINED, "user defined" },
            };
        }
        /// <summary>
        /// Swaps in a fresh dictionary, so OPENING reads "Öffnung" afterwards instead of "opening".
        /// </summary>
        public override void InitTranslation()
        {
            VocMap = new Dictionary<IfcOpeningElementType, string>()
            {
                { IfcOpeningElementType.None, "" },
                { IfcOpeningElementType.OPENING, "Öffnung" },
                { IfcOpeningElementType.RECESS, "Nische" },
                { IfcOpeningElementType.USERDEFINED, "Benutzerdefiniert" },
            };
        }
    }
}
