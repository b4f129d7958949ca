/*
 * Supplies the IfcSpaceType selector's labels through VocMap. The constructor uses English text,
 * and the InitTranslation override swaps in a German table over the same seven keys, replacing
 * rather than merging.
 */
using LanbeVio.DataTypes.Ifc.Space;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcSpaceType : AvaComboBox<IfcSpaceType>
    {
        public ComboBoxIfcSpaceType()
        {
            // None maps to an empty label. GFA's English label is simply the lower-cased key.
            VocMap = new Dictionary<IfcSpaceType, string>() {
                { IfcSpaceType.None, "" },
                { IfcSpaceType.SPACE, "space" },
                { IfcSpaceType.PARKING, "parking" },
                { IfcSpaceType.GFA, "gfa" },
                { IfcSpaceType.INTERNAL, "internal" },
                { IfcSpaceType.EXTERNAL, "external" },
                { IfcSpaceType.USERDEFINED, "user defined" },
            };
        }
        /// <summary>
        /// After this call, GFA reads "Bruttogeschoßfläche" and SPACE reads "Raum", and the English
        /// table is no longer held.
        /// </summary>
        public override void InitTranslation()
        {
            VocMap = new Dictionary<IfcSpaceType, string>()
            {
                { IfcSpaceType.None, "" },
                { IfcSpaceType.SPACE, "Raum" },
                { IfcSpaceType.PARKING, "Parkplatz" },
                { IfcSpaceType.GFA, "Bruttogeschoßfläche" },
                { IfcSpaceType.INTERNAL, "Intern" },
                { IfcSpaceType.EXTERNAL, "Extern" },
                { IfcSpaceType.USERDEFINED, "Benutzerdefiniert" },
            };
        }
    }
}
