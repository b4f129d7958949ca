/*
 * Describes how a material layer set is applied: a reference to the layer set, two enumerated
 * directions and an offset from the reference line. ReadStep reads these four required attributes
 * in order. DoDebug prints them with the enums written by name. GetForLayerSet resolves the
 * referenced layer set from the entity database.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMaterialLayerSetUsage
    // ForLayerSet : IfcMaterialLayerSet
    // LayerSetDirection : IfcLayerSetDirectionEnum
    // DirectionSense : IfcDirectionSenseEnum
    // OffsetFromReferenceLine : IfcLengthMeasure

    public class IfcMaterialLayerSetUsage : IfcEntity
    {
        private IfcId forLayerSet;
        private IfcLayerSetDirectionEnum layerSetDirection;
        private IfcDirectionSenseEnum directionSense;
        private IfcLengthMeasure offsetFromReferenceLine;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(forLayerSet, ref ds.firstAttrib);
            // ToString("G") writes the enum member name, the same text form that ReadStep parses
            // back with Enum.TryParse.
            DebugEnum(layerSetDirection.ToString("G"), ref ds.firstAttrib);
            DebugEnum(directionSense.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(offsetFromReferenceLine, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        // IfcRoot
        public override String TypeString()
        {
            return "IFCMATERIALLAYERSETUSAGE";
        }

        // ATTRIBUTES

        public IfcId ForLayerSet
        {
            get { return forLayerSet; }
        }

        public IfcLayerSetDirectionEnum LayerSetDirection
        {
            get { return layerSetDirection; }
        }

        public IfcDirectionSenseEnum DirectionSense
        {
            get { return directionSense; }
        }

        public IfcLengthMeasure OffsetFromReferenceLine
        {
            get { return offsetFromReferenceLine; }
        }


        // FUNCTIONS

        public IfcMaterialLayerSet GetForLayerSet()
        {
            if (forLayerSet != null)
                return ifcDB.GetEntity(forLayerSet.DbId) as IfcMaterialLayerSet;
            return null;
        }

        // IfcMaterialLayerSetUsage

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref forLayerSet);
            string s;
            // When the text names no member, TryParse sets layerSetDirection to the enum's default
            // value and reading goes on with the next attribute.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
                Enum.TryParse(s, out layerSetDirection);
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
                Enum.TryParse(s, out directionSense);
            // The offset closes the attribute list, so at nesting 0 its delimiter is KommaParen.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
                offsetFromReferenceLine = new IfcLengthMeasure(s);
        }
    }
}
