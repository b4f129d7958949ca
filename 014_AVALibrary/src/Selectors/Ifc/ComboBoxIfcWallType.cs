/*
 * Gives the IfcWallType selector its labels through the inherited VocMap property. The constructor
 * installs English names for eleven keys. The InitTranslation override replaces them with a new
 * German table over the same keys, so the last call decides which text is held.
 */
using LanbeVio.DataTypes.Ifc.Wall;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcWallType : AvaComboBox<IfcWallType>
    {
        public ComboBoxIfcWallType()
        {
            // None is the only empty label. Each wall type appears once, since the initializer's
            // Add throws ArgumentException on a repeated key.
            VocMap = new Dictionary<IfcWallType, string>() {
                { IfcWallType.None, "" },
                { IfcWallType.MOVABLE, "moveable" },
                { IfcWallType.PARAPET, "parabet" },
                { IfcWallType.PARTITIONING, "partioning wall" },
                { IfcWallType.PLUMBINGWALL,"plumbing wall"},
                { IfcWallType.SHEAR, "shear" },
                { IfcWallType.SOLIDWALL, "solid wall" },
                { IfcWallType.STANDARD, "standard" },
                { IfcWallType.POLYGONAL, "polygonal" },
                { IfcWallType.ELEMENTEDWALL,"elemented wall" },
                { IfcWallType.USERDEFINED, "user defined" },
            };
        }
        /// <summary>
        /// Replaces the table wholesale. For example, SOLIDWALL goes from "solid wall" to
        /// "Massivwand". Only the German table marks POLYGONAL as outdated; the English label is
        /// plain "polygonal".
        /// </summary>
        public override void InitTranslation()
        {
            VocMap = new Dictionary<IfcWallType, string>()
            {
                { IfcWallType.None, "" },
                { IfcWallType.MOVABLE, "Beweglich" },
                { IfcWallType.PARAPET, "Brüstung" },
                { IfcWallType.PARTITIONING, "Trennwand" },
                { IfcWallType.PLUMBINGWALL,  "Installationswand"},
                { IfcWallType.SHEAR, "Schubverband" },
                { IfcWallType.SOLIDWALL, "Massivwand" },
                { IfcWallType.STANDARD, "Standard" },
                { IfcWallType.POLYGONAL, "Polygonal (veraltet)" },
                { IfcWallType.ELEMENTEDWALL,"Ständerwand" },
                { IfcWallType.USERDEFINED, "Benutzerdefiniert" },
            };
        }
    }
}
