/*
 * Labels the IfcStatusType selector. The constructor gives VocMap English text for eight keys, and
 * InitTranslation replaces it with German text for the same keys. The wording matches
 * ComboBoxIfcElementStatus entry for entry, so a label change in one is not carried over to the
 * other.
 */
using LanbeVio.DataTypes.Ifc;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcStatusType : AvaComboBox<IfcStatusType>
    {
        public ComboBoxIfcStatusType()
        {
            // None has the empty label. NOTKNOWN and UNSET stay separate keys with their own
            // words, and a duplicate key would throw ArgumentException during construction.
            VocMap = new Dictionary<IfcStatusType, string>() {
                { IfcStatusType.None, "" },
                { IfcStatusType.NEW, "new" },
                { IfcStatusType.EXISTING, "existing" },
                { IfcStatusType.DEMOLISH, "demolish" },
                { IfcStatusType.TEMPORARY, "temporary" },
                { IfcStatusType.OTHER, "other" },
                { IfcStatusType.NOTKNOWN, "not known" },
                { IfcStatusType.UNSET, "unset" }
            };
        }
        /// <summary>
        /// Builds a new dictionary on each call. For example, DEMOLISH becomes "Abbruch" and NEW
        /// becomes "Neu".
        /// </summary>
        public override void InitTranslation()
        {
            VocMap = new Dictionary<IfcStatusType, string>()
            {
                { IfcStatusType.None, "" },
                { IfcStatusType.NEW, "Neu" },
                { IfcStatusType.EXISTING, "Bestand" },
                { IfcStatusType.DEMOLISH, "Abbruch" },
                { IfcStatusType.TEMPORARY, "Temporär" },
                { IfcStatusType.OTHER, "Anderer" },
                { IfcStatusType.NOTKNOWN, "Unbekannt" },
                { IfcStatusType.UNSET, "Nicht gesetzt" }
            };
        }
    }
}
