/*
 * Labels the IfcSlabType selector. The constructor sets six English entries in VocMap, and
 * InitTranslation replaces the table with German text for the same six keys.
 */
using LanbeVio.DataTypes.Ifc.Slab;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcSlabType : AvaComboBox<IfcSlabType>
    {
        public ComboBoxIfcSlabType()
        {
            // None is the blank choice. Each value may appear once, because a duplicate key makes
            // the collection initializer throw ArgumentException.
            VocMap = new Dictionary<IfcSlabType, string>() {
                { IfcSlabType.None, "" },
                { IfcSlabType.FLOOR, "floor" },
                { IfcSlabType.ROOF, "roof" },
                { IfcSlabType.LANDING, "landing" },
                { IfcSlabType.BASESLAB, "base slab" },
                { IfcSlabType.USERDEFINED, "user defined" },
            };
        }

        /// <summary>
        /// Assigns a fresh dictionary, so FLOOR reads "Boden" after the call instead of "floor".
        /// </summary>
        public override void InitTranslation()
        {
            VocMap = new Dictionary<IfcSlabType, string>()
            {
                { IfcSlabType.None, "" },
                { IfcSlabType.FLOOR, "Boden" },
                { IfcSlabType.ROOF, "Decke" },
                { IfcSlabType.LANDING, "Rampe" },
                { IfcSlabType.BASESLAB, "Grundplatte" },
                { IfcSlabType.USERDEFINED, "Benutzerdefiniert" },
            };
        }
    }
}
