/*
 * Extends the mechanical material-property reader with six optional concrete attributes:
 * compressive strength, maximum aggregate size, admixtures description, workability, protective
 * pore ratio and water impermeability. ReadStep reads the base attributes first and then these six
 * in order. Each typed value is created only when the reader returns one; the others stay null.
 * DoDebug prints them in the same order after the base attributes.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMechanicalConcreteMaterialProperties : IfcMechanicalMaterialProperties {
        
        private IfcPressureMeasure compressiveStrength;
        private IfcPositiveLengthMeasure maxAggregateSize;
        private IfcText admixturesDescription;
        private IfcText workability;
        private IfcNormalisedRatioMeasure protectivePoreRatio;
        private IfcText waterImpermeability;
        
        /// <summary>
        /// Nesting is raised for the base call so the base leaves the line open. The six attributes
        /// follow, and only the outermost call prints the closing parenthesis.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // CompressiveStrength (Optional)
            IfcType.DebugType(compressiveStrength, ref ds.firstAttrib);
            // MaxAggregateSize (Optional)
            IfcType.DebugType(maxAggregateSize, ref ds.firstAttrib);
            // AdmixturesDescription (Optional)
            IfcType.DebugType(admixturesDescription, ref ds.firstAttrib);
            // Workability (Optional)
            IfcType.DebugType(workability, ref ds.firstAttrib);
            // ProtectivePoreRatio (Optional)
            IfcType.DebugType(protectivePoreRatio, ref ds.firstAttrib);
            // WaterImpermeability (Optional)
            IfcType.DebugType(waterImpermeability, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMECHANICALCONCRETEMATERIALPROPERTIES";
        }
        
        public IfcPressureMeasure CompressiveStrength {
            get { return compressiveStrength; }
        }
        public IfcPositiveLengthMeasure MaxAggregateSize {
            get { return maxAggregateSize; }
        }
        public IfcText AdmixturesDescription {
            get { return admixturesDescription; }
        }
        public IfcText Workability {
            get { return workability; }
        }
        public IfcNormalisedRatioMeasure ProtectivePoreRatio {
            get { return protectivePoreRatio; }
        }
        public IfcText WaterImpermeability {
            get { return waterImpermeability; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            // Raising nesting during the base read keeps the base from taking the closing
            // delimiter, because six attributes still follow. For example, when read directly,
            // nesting goes from 0 to 1 for the base and back to 0, so only WaterImpermeability
            // uses the comma-or-paren delimiter.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            string attr;
            // Every attribute here is read as optional. One the reader does not return leaves its
            // field null and its property returning null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                compressiveStrength = new IfcPressureMeasure(attr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                maxAggregateSize = new IfcPositiveLengthMeasure(attr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                admixturesDescription = new IfcText(attr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                workability = new IfcText(attr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                protectivePoreRatio = new IfcNormalisedRatioMeasure(attr);
            // Switching here, and not earlier, keeps the first five attributes on plain commas.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                waterImpermeability = new IfcText(attr);
        }
        public IfcMechanicalConcreteMaterialProperties() {
        }
    }
}
