/*
 * Describes how a material layer set is applied. It stores a reference to the layer set, two
 * direction enums, an offset from the reference line and an optional reference extent. ReadStep
 * takes these in that order after the base reader. Only the last one may end at the record's
 * closing parenthesis. GetForLayerSet resolves the reference to the actual IfcMaterialLayerSet.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMaterialLayerSetUsage : IfcMaterialUsageDefinition
    {
        private IfcId forLayerSet;
        private IfcLayerSetDirectionEnum layerSetDirection;
        private IfcDirectionSenseEnum directionSense;
        private IfcLengthMeasure offsetFromReferenceLine;
        private IfcPositiveLengthMeasure? referenceExtent;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            DebugIfcId(forLayerSet, ref ds.firstAttrib);
            // Enums print by their member names, using the "G" format.
            DebugEnum(layerSetDirection.ToString("G"), ref ds.firstAttrib);
            DebugEnum(directionSense.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(offsetFromReferenceLine, ref ds.firstAttrib);
            IfcType.DebugType(referenceExtent, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCMATERIALLAYERSETUSAGE";
        }

        public IfcId ForLayerSet { get { return forLayerSet; } }

        public IfcMaterialLayerSet? GetForLayerSet()
        {
            // Null is returned if no id was read or the entity is not an IfcMaterialLayerSet.
            return forLayerSet != null ? ifcDB.GetEntity(forLayerSet.DbId) as IfcMaterialLayerSet : null;
        }

        public IfcLayerSetDirectionEnum LayerSetDirection { get { return layerSetDirection; } }
        public IfcDirectionSenseEnum DirectionSense { get { return directionSense; } }
        public IfcLengthMeasure OffsetFromReferenceLine { get { return offsetFromReferenceLine; } }
        public IfcPositiveLengthMeasure? ReferenceExtent { get { return referenceExtent; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The layer set reference is required and comes first among this class's own fields.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref forLayerSet);
            // Both enums are required, yet an unmatched string still lets the read go on, leaving
            // the enum default in the field.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string n_layerSetDirection))
                _ = Enum.TryParse(n_layerSetDirection, out layerSetDirection);
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string n_directionSense))
                _ = Enum.TryParse(n_directionSense, out directionSense);
            // The offset is a signed length. The reference extent that follows is a positive
            // length and may be absent.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string n_offsetFromReferenceLine))
                offsetFromReferenceLine = new IfcLengthMeasure(n_offsetFromReferenceLine);
            // The extent is the final field, so at top level it closes the record.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_referenceExtent))
                referenceExtent = new IfcPositiveLengthMeasure(n_referenceExtent);
        }
    }
}
