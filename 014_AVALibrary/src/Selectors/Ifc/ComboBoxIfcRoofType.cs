/*
 * Gives the IfcRoofType selector its labels through the inherited VocMap property. The constructor
 * fills it with English names for fifteen roof forms. The InitTranslation override assigns a new
 * dictionary with German names for the same keys. Since each method replaces the whole table, the
 * labels in effect are those of the last call. A key present in only one table is missing from the
 * other language.
 */
using LanbeVio.DataTypes.Ifc.Roof;
using LanbeVio.UiControls;
using System.Collections.Generic;

namespace AVALibrary.Selectors.Ifc
{
    public class ComboBoxIfcRoofType : AvaComboBox<IfcRoofType>
    {
        public ComboBoxIfcRoofType()
        {
            // None is the only key with an empty label, and no NOTDEFINED entry is listed. The
            // initializer calls Add for each pair, so a repeated roof type throws
            // ArgumentException when the control is created.
            VocMap = new Dictionary<IfcRoofType, string>() {
                { IfcRoofType.None, "" },
                { IfcRoofType.FLAT_ROOF, "flat roof" },
                { IfcRoofType.SHED_ROOF, "shed roof" },
                { IfcRoofType.GABLE_ROOF, "gable roof" },
                { IfcRoofType.HIP_ROOF, "hip roof" },
                { IfcRoofType.HIPPED_GABLE_ROOF, "hipped gable roof" },
                { IfcRoofType.GAMBREL_ROOF, "gambrel roof" },
                { IfcRoofType.MANSARD_ROOF, "mansard roof" },
                { IfcRoofType.BARREL_ROOF, "barrel roof" },
                { IfcRoofType.RAINBOW_ROOF, "rainbow roof" },
                { IfcRoofType.BUTTERFLY_ROOF, "butterlfy roof" },
                { IfcRoofType.PAVILION_ROOF, "pavilion roof" },
                { IfcRoofType.DOME_ROOF, "dome roof" },
                { IfcRoofType.FREEFORM, "free form" },
                { IfcRoofType.USERDEFINED, "user defined" },
            };
        }
        /// <summary>
        /// Builds the German table from scratch on each call, so calling it twice gives the same
        /// result. For example, FLAT_ROOF changes from "flat roof" to "Flachdach", and GABLE_ROOF
        /// changes from "gable roof" to "Satteldach".
        /// </summary>
        public override void InitTranslation()
        {
            // Keep these fifteen keys in step with the constructor's list, in the same order.
            VocMap = new Dictionary<IfcRoofType, string>()
            {
                { IfcRoofType.None, "" },
                { IfcRoofType.FLAT_ROOF, "Flachdach" },
                { IfcRoofType.SHED_ROOF, "Pultdach" },
                { IfcRoofType.GABLE_ROOF, "Satteldach" },
                { IfcRoofType.HIP_ROOF, "Walmdach" },
                { IfcRoofType.HIPPED_GABLE_ROOF, "gewalmtes Satteldach" },
                { IfcRoofType.GAMBREL_ROOF, "Mansard-Satteldach" },
                { IfcRoofType.MANSARD_ROOF, "Mansarddach" },
                { IfcRoofType.BARREL_ROOF, "Tonnendach" },
                { IfcRoofType.RAINBOW_ROOF, "Spitztonnendach" },
                { IfcRoofType.BUTTERFLY_ROOF, "Schmetterlingsdach" },
                { IfcRoofType.PAVILION_ROOF, "Zeltdach" },
                { IfcRoofType.DOME_ROOF, "Kuppel" },
                { IfcRoofType.FREEFORM, "Freiform" },
                { IfcRoofType.USERDEFINED, "Benutzerdefiniert" },
            };
        }
    }
}
