/*
 * Provides the labels for the IfcFurnitureType selector through the inherited VocMap property. The
 * constructor installs English text. InitTranslation later replaces the table with German text
 * over the same ten keys, so the last of the two calls wins.
 */
using LanbeVio.DataTypes.Ifc.Furniture;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcFurnitureType : AvaComboBox<IfcFurnitureType>
    {
        public ComboBoxIfcFurnitureType()
        {
            // NOTDEFINED is the key with the empty label, and None carries the "not defined"
            // wording. Listing any enum value a second time would make the initializer's Add throw
            // ArgumentException during construction.
            VocMap = new Dictionary<IfcFurnitureType, string>() {
                { IfcFurnitureType.NOTDEFINED, "" },
                { IfcFurnitureType.CHAIR, "chair" },
                { IfcFurnitureType.TABLE, "table" },
                { IfcFurnitureType.DESK, "desk" },
                { IfcFurnitureType.BED, "bed" },
                { IfcFurnitureType.FILECABINET, "file cabinet" },
                { IfcFurnitureType.SHELF, "shelf" },
                { IfcFurnitureType.SOFA, "sofa" },
                { IfcFurnitureType.USERDEFINED, "user defined" },
                { IfcFurnitureType.None, "not defined" }
            };
        }
        /// <summary>
        /// Builds a complete new table on each call. For example, CHAIR becomes "Stuhl", while
        /// NOTDEFINED keeps the empty label and None reads "Nicht definiert".
        /// </summary>
        public override void InitTranslation()
        {
            VocMap = new Dictionary<IfcFurnitureType, string>()
            {
                { IfcFurnitureType.NOTDEFINED, "" },
                { IfcFurnitureType.CHAIR, "Stuhl" },
                { IfcFurnitureType.TABLE, "Tisch" },
                { IfcFurnitureType.DESK, "Schreibtisch" },
                { IfcFurnitureType.BED, "Bett" },
                { IfcFurnitureType.FILECABINET, "Schrank" },
                { IfcFurnitureType.SHELF, "Regal" },
                { IfcFurnitureType.SOFA, "Sofa" },
                { IfcFurnitureType.USERDEFINED, "Benutzerdefiniert" },
                { IfcFurnitureType.None, "Nicht definiert" }
            };
        }
    }
}
