/*
 * Concrete material properties: six optional values appended after the attributes of
 * IfcMechanicalMaterialProperties and, through it, the material reference of
 * IfcMaterialProperties. ReadStep reads the inherited attributes first with nesting raised, then
 * these six in schema order, building each measure or text type from the raw attribute string.
 * DoDebug prints in the same order, so the output lines up with the STEP attribute list.
 * Attributes absent from the input leave their fields unset.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMechanicalConcreteMaterialProperties
    //
    // ATTRIBUTES
    // CompressiveStrength : OPTIONAL IfcPressureMeasure
    // MaxAggregateSize : OPTIONAL IfcPositiveLengthMeasure
    // AdmixturesDescription : OPTIONAL IfcText
    // Workability : OPTIONAL IfcText
    // ProtectivePoreRatio : OPTIONAL IfcNormalisedRatioMeasure
    // WaterImpermeability : OPTIONAL IfcText

    public class IfcMechanicalConcreteMaterialProperties : IfcMechanicalMaterialProperties
    {
        private IfcPressureMeasure compressiveStrength;
        private IfcPositiveLengthMeasure maxAggregateSize;
        private IfcText admixturesDescription;
        private IfcText workability;
        private IfcNormalisedRatioMeasure protectivePoreRatio;
        private IfcText waterImpermeability;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // With nesting raised, neither base class prints the closing parenthesis; this method
            // does it once nesting is back at zero.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(compressiveStrength, ref ds.firstAttrib);
            IfcType.DebugType(maxAggregateSize, ref ds.firstAttrib);
            IfcType.DebugType(admixturesDescription, ref ds.firstAttrib);
            IfcType.DebugType(workability, ref ds.firstAttrib);
            IfcType.DebugType(protectivePoreRatio, ref ds.firstAttrib);
            IfcType.DebugType(waterImpermeability, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        // IfcRoot
        public override String TypeString()
        {
            return "IFCMECHANICALCONCRETEMATERIALPROPERTIES";
        }

        // ATTRIBUTES

        public IfcPressureMeasure CompressiveStrength
        {
            get { return compressiveStrength; }
        }

        public IfcPositiveLengthMeasure MaxAggregateSize
        {
            get { return maxAggregateSize; }
        }

        public IfcText AdmixturesDescription
        {
            get { return admixturesDescription; }
        }

        public IfcText Workability
        {
            get { return workability;}
        }

        public IfcNormalisedRatioMeasure ProtectivePoreRatio
        {
            get { return protectivePoreRatio; }
        }

        public IfcText WaterImpermeability
        {
            get { return waterImpermeability; }
        }

        // IfcMechanicalConcreteMaterialProperties

        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting makes the base readers treat their last attribute as followed by a
            // comma, because the concrete attributes come after it.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            string s;
            // Each optional attribute is assigned only when ReadNextAttrib reports a value;
            // otherwise the field keeps its previous state.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                compressiveStrength = new IfcPressureMeasure(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                maxAggregateSize = new IfcPositiveLengthMeasure(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                admixturesDescription = new IfcText(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                workability = new IfcText(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                protectivePoreRatio = new IfcNormalisedRatioMeasure(s);
            // WaterImpermeability is the sixth and last attribute, so only it can need KommaParen,
            // and only when no subclass reader has raised nesting around this one.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                waterImpermeability = new IfcText(s);

        }
    }
}
