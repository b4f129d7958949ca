/*
 * Holds four optional fuel measures after the inherited material property attributes: combustion
 * temperature, carbon content, and lower and higher heating values. ReadStep reads them in that
 * order after the base attributes, and DoDebug prints them in the same order. Both raise the
 * nesting counter around the base call, so only the outermost call closes the record or the debug
 * line.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    /** ENTITY IfcFuelProperties; Ifc2x3. **/
    public class IfcFuelProperties : IfcMaterialProperties {
        private IfcThermodynamicTemperatureMeasure combustionTemperature;
        private IfcPositiveRatioMeasure carbonContent;
        private IfcHeatingValueMeasure lowerHeatingValue;
        private IfcHeatingValueMeasure higherHeatingValue;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Each measure is printed through IfcType.DebugType with firstAttrib passed by ref, so
            // the helper can update it for the next value.
            IfcType.DebugType(combustionTemperature, ref ds.firstAttrib);
            IfcType.DebugType(carbonContent, ref ds.firstAttrib);
            IfcType.DebugType(lowerHeatingValue, ref ds.firstAttrib);
            IfcType.DebugType(higherHeatingValue, ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCFUELPROPERTIES";
        }

        public IfcThermodynamicTemperatureMeasure CombustionTemperature {
            get { return combustionTemperature; }
        }

        public IfcPositiveRatioMeasure CarbonContent {
            get { return carbonContent; }
        }

        public IfcHeatingValueMeasure LowerHeatingValue {
            get { return lowerHeatingValue; }
        }

        public IfcHeatingValueMeasure HigherHeatingValue {
            get { return higherHeatingValue; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Komma is used for the first three measures whatever the nesting, since more
            // attributes always follow them.
            RStepDelimiter close=RStepDelimiter.Komma;
            // A field is set only when the optional attribute is present; when it is absent, the
            // field keeps its previous value.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, close, out string strVal)) {
                combustionTemperature=new IfcThermodynamicTemperatureMeasure(strVal);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, close, out strVal)) {
                carbonContent=new IfcPositiveRatioMeasure(strVal);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, close, out strVal)) {
                lowerHeatingValue=new IfcHeatingValueMeasure(strVal);
            }
            // Switched just before higherHeatingValue, the last attribute: at nesting 0 it is read
            // up to the closing parenthesis, while under a subclass Komma is kept because the
            // subclass's attributes come after it.
            if (rs.reader.nesting==0) close=RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, close, out strVal)) {
                higherHeatingValue=new IfcHeatingValueMeasure(strVal);
            }
        }
    } // IfcFuelProperties
}
