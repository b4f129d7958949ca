/*
 * Describes how a layer set is applied: a required reference to an IfcMaterialLayerSet, the
 * layer-set direction, the direction sense and an offset from the reference line, read in that
 * order. Enum attributes arrive from the reader as tokens and are parsed into their enum types.
 * GetForLayerSet resolves the reference through the entity database.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMaterialLayerSetUsage : IfcEntity {
        
        private IfcId forLayerSet;
        private IfcLayerSetDirectionEnum layerSetDirection;
        private IfcDirectionSenseEnum directionSense;
        private IfcLengthMeasure offsetFromReferenceLine;
        
        /// <summary>
        /// Enum values are printed by name through ToString("G"), which falls back to the number
        /// for a value that has no named member.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // ForLayerSet
            DebugIfcId(forLayerSet, ref ds.firstAttrib);
            // LayerSetDirection
            DebugEnum(layerSetDirection.ToString("G"), ref ds.firstAttrib);
            // DirectionSense
            DebugEnum(directionSense.ToString("G"), ref ds.firstAttrib);
            // OffsetFromReferenceLine
            IfcType.DebugType(offsetFromReferenceLine, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMATERIALLAYERSETUSAGE";
        }
        
        public IfcId ForLayerSet {
            get { return forLayerSet; }
        }
        public IfcMaterialLayerSet GetForLayerSet()
        {
            if (forLayerSet != null) {
                return ifcDB.GetEntity(forLayerSet.DbId) as IfcMaterialLayerSet;
            }
            return null;
        }
        public IfcLayerSetDirectionEnum LayerSetDirection {
            get { return layerSetDirection; }
        }
        public IfcDirectionSenseEnum DirectionSense {
            get { return directionSense; }
        }
        public IfcLengthMeasure OffsetFromReferenceLine {
            get { return offsetFromReferenceLine; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref forLayerSet);
            string attr;
            // The result of Enum.TryParse is ignored. A token that matches no member leaves the
            // field at the enum's zero value, and the match is case-sensitive, so the token must
            // equal the member name exactly.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out attr))
                System.Enum.TryParse<IfcLayerSetDirectionEnum>(attr, out layerSetDirection);
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out attr))
                System.Enum.TryParse<IfcDirectionSenseEnum>(attr, out directionSense);
            // Only the offset, the final attribute, switches to the closing delimiter, and only at
            // nesting 0.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attr))
                offsetFromReferenceLine = new IfcLengthMeasure(attr);
        }
        public IfcMaterialLayerSetUsage() {
        }
    }
}
