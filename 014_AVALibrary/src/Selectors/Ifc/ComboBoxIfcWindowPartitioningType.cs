/*
 * Labels the IfcWindowPartitioningType selector with one text per panel layout. The constructor
 * sets eleven English entries in VocMap. The InitTranslation override assigns a new German
 * dictionary over the same eleven keys. Because both methods replace the table, the last call
 * decides the labels. A key added to only one of them is absent from the other language.
 */
using LanbeVio.DataTypes.Ifc.Window;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcWindowPartitioningType : AvaComboBox<IfcWindowPartitioningType>
    {
        public ComboBoxIfcWindowPartitioningType()
        {
            // None is the blank entry, followed by the single, double and triple panel layouts and
            // then USERDEFINED. Listing a layout twice would throw ArgumentException when the
            // collection initializer runs in the constructor.
            VocMap = new Dictionary<IfcWindowPartitioningType, string>() {
                { IfcWindowPartitioningType.None, "" },
                { IfcWindowPartitioningType.SINGLE_PANEL, "single panel"},
                { IfcWindowPartitioningType.DOUBLE_PANEL_VERTICAL, "double panel vertical"},
                { IfcWindowPartitioningType.DOUBLE_PANEL_HORIZONTAL, "double panel horizontal"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_VERTICAL, "triple panel vertical"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_BOTTOM, "triple panel bottom"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_TOP, "triple panel top"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_LEFT, "triple panel left"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_RIGHT, "triple panel right"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_HORIZONTAL, "triple panel horizontal"},
                { IfcWindowPartitioningType.USERDEFINED, "user defined"}
            };
        }

        /// <summary>
        /// Builds a fresh table on every call, so repeated calls give equal results and no English
        /// text is kept. For example, TRIPLE_PANEL_TOP becomes "Drei Flügel - ein Flügel oben" and
        /// SINGLE_PANEL becomes "Ein Flügel".
        /// </summary>
        public override void InitTranslation()
        {
            // Keep these keys matched to the constructor's list: both hold the same eleven values,
            // with None mapped to an empty string.
            VocMap = new Dictionary<IfcWindowPartitioningType, string>()
            {
                { IfcWindowPartitioningType.None, "" },
                { IfcWindowPartitioningType.SINGLE_PANEL, "Ein Flügel"},
                { IfcWindowPartitioningType.DOUBLE_PANEL_VERTICAL, "Zwei Flügel Vertikal"},
                { IfcWindowPartitioningType.DOUBLE_PANEL_HORIZONTAL, "Zwei Flügel Horizontal"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_VERTICAL, "Drei Flügel Vertikal"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_BOTTOM, "Drei Flügel - ein Flügel unten"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_TOP,"Drei Flügel - ein Flügel oben"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_LEFT, "Drei Flügel - ein Flügel links"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_RIGHT, "Drei Flügel - ein Flügel rechts"},
                { IfcWindowPartitioningType.TRIPLE_PANEL_HORIZONTAL, "Drei Flügel Horizontal"},
                { IfcWindowPartitioningType.USERDEFINED, "Benutzerdefiniert"},
            };
        }
    }
}
