/*
 * Labels the IfcElementStatus selector. The constructor assigns English text to VocMap, and the
 * InitTranslation override replaces it with a German table of the same eight keys. The labels
 * match those in ComboBoxIfcStatusType word for word.
 */
using LanbeVio.DataTypes.Ifc;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcElementStatus : AvaComboBox<IfcElementStatus>
    {
        public ComboBoxIfcElementStatus()
        {
            // None maps to an empty string, while NOTKNOWN and UNSET get their own words. This
            // keeps the three "no value" cases distinct in the table.
            VocMap = new Dictionary<IfcElementStatus, string>() {
                { IfcElementStatus.None, "" },
                { IfcElementStatus.NEW, "new" },
                { IfcElementStatus.EXISTING, "existing" },
                { IfcElementStatus.DEMOLISH, "demolish" },
                { IfcElementStatus.TEMPORARY, "temporary" },
                { IfcElementStatus.OTHER, "other" },
                { IfcElementStatus.NOTKNOWN, "not known" },
                { IfcElementStatus.UNSET, "unset" }
            };
        }
        /// <summary>
        /// Assigns a new dictionary rather than updating the old one. For example, EXISTING goes
        /// from "existing" to "Bestand", and None stays empty in both languages.
        /// </summary>
        public override void InitTranslation()
        {
            VocMap = new Dictionary<IfcElementStatus, string>()
            {
                { IfcElementStatus.None, "" },
                { IfcElementStatus.NEW, "Neu" },
                { IfcElementStatus.EXISTING, "Bestand" },
                { IfcElementStatus.DEMOLISH, "Abbruch" },
                { IfcElementStatus.TEMPORARY, "Temporär" },
                { IfcElementStatus.OTHER, "Anderer" },
                { IfcElementStatus.NOTKNOWN, "Unbekannt" },
                { IfcElementStatus.UNSET, "Nicht gesetzt" }
            };
        }
    }
}
