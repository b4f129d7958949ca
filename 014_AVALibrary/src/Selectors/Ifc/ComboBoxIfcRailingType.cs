/*
 * Labels the IfcRailingType selector. The constructor installs an English table in VocMap.
 * InitTranslation replaces it with a German table of the same six keys, and each call creates a
 * new dictionary.
 */
using LanbeVio.DataTypes.Ifc.Railing;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcRailingType : AvaComboBox<IfcRailingType>
    {
        public ComboBoxIfcRailingType()
        {
            // The empty label belongs to NOTDEFINED, while None carries the "not defined" wording,
            // so both keys must stay listed to keep the two entries apart.
            VocMap = new Dictionary<IfcRailingType, string>() {
                { IfcRailingType.NOTDEFINED, "" },
                { IfcRailingType.HANDRAIL, "hand rail" },
                { IfcRailingType.GUARDRAIL, "guard rail" },
                { IfcRailingType.BALUSTRADE, "balustrade"},
                { IfcRailingType.USERDEFINED, "user defined"},
                { IfcRailingType.None, "not defined"}
            };
        }
        /// <summary>
        /// After this runs, HANDRAIL maps to "Handlauf" and None to "Nicht definiert". No English
        /// entry is kept.
        /// </summary>
        public override void InitTranslation()
        {
            VocMap = new Dictionary<IfcRailingType, string>()
            {
                { IfcRailingType.NOTDEFINED, "" },
                { IfcRailingType.HANDRAIL, "Handlauf" },
                { IfcRailingType.GUARDRAIL, "Schutzgeländer" },
                { IfcRailingType.BALUSTRADE, "Brüstung"},
                { IfcRailingType.USERDEFINED, "Benutzerdefiniert"},
                { IfcRailingType.None, "Nicht definiert"}
            };
        }
    }
}
